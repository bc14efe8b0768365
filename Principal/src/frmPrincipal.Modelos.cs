/*
 * Holds the service-hour limits and several plain data classes nested in frmPrincipal, plus a
 * helper that truncates strings to a maximum length. It also gives the Motivo_Perdido form its
 * behavior: the user types a reason into an upper-cased multiline box, and clicking OK copies that
 * text into the public motivo field and then closes the form.
 */
using System;
using System.Windows.Forms;

namespace Principal
{
    public partial class frmPrincipal : Form
    {
        #region Fim de expediente
        // Período de atendimento
        private static readonly TimeSpan ATEND_INI_SEMANA = new TimeSpan(8, 0, 0);   // seg–sex 08:00
        private static readonly TimeSpan ATEND_FIM_SEMANA = new TimeSpan(18, 0, 0);  // seg–sex 18:00
        private static readonly TimeSpan ATEND_INI_SABADO = new TimeSpan(8, 0, 0);   // sáb 08:00
        private static readonly TimeSpan ATEND_FIM_SABADO = new TimeSpan(12, 0, 0);  // sáb 12:00
        #endregion
        /// <summary>
        /// Private, so it can only be used inside frmPrincipal. Quantities are float, so stock
        /// totals summed from it carry float precision.
        /// </summary>
        private class produtoEstoque
        {
            public string codProduto { get; set; }
            public float entrada { get; set; }
            public float saida { get; set; }
        }

        #region ControlarCaixa
        public class contaBancaria
        {
            public int codigoConta { get; set; }
            public decimal conciliado { get; set; }
            public decimal naoconciliado { get; set; }
            public decimal compensar { get; set; }

        }
        #endregion

        #region Codigo de Barras
        /// <summary>
        /// Same shape as produtosEAN below, but private to frmPrincipal, while produtosEAN is
        /// public and can be used outside the form.
        /// </summary>
        private class ProdutoEAN
        {
            public string EAN { get; set; }
            public string CodProduto { get; set; }
        }

        public class produtosEAN
        {
            public string ean { get; set; }
            public string codigoProduto { get; set; }
        }
        #endregion
        #region Classe de Tributação
        /// <summary>
        /// A flat record of tax classification data: text fields as strings, and percentages and
        /// dates as nullable types so that a missing value stays null.
        /// </summary>
        public class ClassTributacao
        {
            public string CST { get; set; }

            public string Descricao_CST { get; set; }

            public string cClassTrib { get; set; }

            public string Nome_cClassTrib { get; set; }

            public string Descricao_cClassTrib { get; set; }

            public string LC_Redacao { get; set; }

            public string LC_214_25 { get; set; }

            public string TipoDeAliquota { get; set; }

            /// <summary>
            /// Nullable, so a missing reduction is null rather than 0, and code reading these
            /// values must handle null.
            /// </summary>
            public decimal? pRedIBS { get; set; }

            public decimal? pRedCBS { get; set; }

            public string ind_RedutorBC { get; set; }

            public string ind_gTribRegular { get; set; }

            public string ind_CredPres { get; set; }

            public string indMono { get; set; }

            public string indMonoReten { get; set; }

            public string indMonoRet { get; set; }

            public string indMonoDif { get; set; }

            public string Credito_para { get; set; }

            public DateTime? dIniVig { get; set; }

            public DateTime? dFimVig { get; set; }

            public DateTime? DataAtualizacao { get; set; }

            public string ind_gEstornoCred { get; set; }

            public string indNFeABI { get; set; }

            public string indNFe { get; set; }

            public string indNFCe { get; set; }

            public string indCTe { get; set; }

            public string indCTeOS { get; set; }

            public string indBPe { get; set; }

            public string indBPeTA { get; set; }

            public string indBPeTM { get; set; }

            public string indNF3e { get; set; }

            public string indNFSe { get; set; }

            public string indNFSe_Via { get; set; }

            public string indNFCom { get; set; }

            public string indNFAg { get; set; }

            public string indNFGas { get; set; }

            public string indDERE { get; set; }

            public string ANEXO { get; set; }

            public string Link { get; set; }
        }
        #endregion

        /// <summary>
        /// Cuts value down to at most maxLength characters. For example, "ABCDEF" with 4 gives
        /// "ABCD", and "AB" with 4 comes back as is. maxLength must not be negative once value is
        /// longer than it, or Substring throws.
        /// </summary>
        internal static string oz(string value, int maxLength)
        {
            // A null or empty value is returned unchanged, so a null input gives a null result
            // rather than an empty string.
            if (string.IsNullOrEmpty(value)) return value;
            return value.Length > maxLength ? value.Substring(0, maxLength) : value;
        }
    }

    public partial class Motivo_Perdido : Form
    {
        /// <summary>
        /// Stays null unless OK is clicked, so closing the window any other way leaves it unset.
        /// </summary>
        public string motivo;
        public Motivo_Perdido()
        {
            InitializeComponent();
        }

        private void Motivo_Perdido_Load(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The text is copied before Close so that motivo is already filled in when the form
            // finishes closing.
            this.motivo = txbMotivo.Text;
            Close();
        }

        #region Codigo

        public void txbMessage_TextChanged(object sender, EventArgs e)
        {


        }

        private void Motivo_Perdido_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks Enter as handled in the form's KeyPress event.
            if (e.KeyChar == (char)Keys.Enter)
                e.Handled = true;
        }
        #endregion
    }
}
