using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Asks the seller of a PDV sale by code (F2 searches by name) and hands back codigoVendedor
    /// (0 when cancelled or not found).
    /// </summary>
    public class VendedorPDV : Form
    {
        /// <summary>
        /// 0 means no seller: cancelled, not yet confirmed, or not found.
        /// </summary>
        public int codigoVendedor { get; set; }

        private TextBox txbCodigo;
        private Label lblNome;

        public VendedorPDV()
        {
            InitializeComponent();
        }

        /// <summary>Name of an active seller, or "" when there is none with the code.</summary>
        public static string nomeVendedor(string codigo)
        {
            int cod;
            // Non-numeric input returns "" without querying.
            if (!int.TryParse(codigo, out cod)) return "";
            using (SqlConnection con = new Classes.ConexaoNova().Abrir())
            {
                // A null Inativo counts as active.
                SqlCommand cmd = new SqlCommand("select Nome from Vendedor where Codigo = @codigo and isnull(Inativo,'N') = 'N'", con);
                cmd.Parameters.AddWithValue("@codigo", cod);
                // No row and a null Name both come back as "", which callers read as not found.
                return Convert.ToString(cmd.ExecuteScalar() ?? "");
            }
        }

        private void confirma()
        {
            string nome = nomeVendedor(txbCodigo.Text);
            if (nome == "")
            {
                lblNome.Text = "Vendedor não encontrado";
                txbCodigo.SelectAll();
                return;
            }
            // Cannot throw, because a non-empty name means the code already parsed as an int.
            codigoVendedor = int.Parse(txbCodigo.Text);
            Close();
        }

        private void VendedorPDV_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) { codigoVendedor = 0; Close(); }
            else if (e.KeyCode == Keys.Return) { confirma(); e.SuppressKeyPress = true; }
            else if (e.KeyCode == Keys.F2)
            {
                // Reset first so a code left from an earlier search is not taken as a new pick.
                parametros.codigo = 0;
                parametros.pesquisa = "";
                new PesquisaVendedor().ShowDialog();
                if (parametros.codigo > 0) { txbCodigo.Text = parametros.codigo.ToString(); confirma(); }
            }
        }

        private void InitializeComponent()
        {
            Label lbl = new Label { Text = "Código do vendedor (F2 pesquisa)", Location = new Point(12, 12), AutoSize = true };
            this.txbCodigo = new TextBox { Name = "txbCodigo", Location = new Point(12, 32), Size = new Size(120, 20) };
            this.lblNome = new Label { Location = new Point(12, 60), Size = new Size(300, 20) };
            this.Controls.AddRange(new Control[] { lbl, txbCodigo, lblNome });
            this.ClientSize = new Size(326, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Vendedor";
            this.KeyDown += new KeyEventHandler(this.VendedorPDV_KeyDown);
        }
    }
}
