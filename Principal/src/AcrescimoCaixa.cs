/*
 * btnConfirmar_Click requires a positive amount and reads the terminal from Parametros.ini. It
 * finds that terminal's open register through Caixa.caixaAberto and inserts one ACRESCIMO row in
 * CaixaD that points at it, with the typed reason as Historico. acrescentouCaixa is set only after
 * the insert. Printing happens only when a printer was passed, and a print failure is just
 * reported.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using ACBrLib.PosPrinter;

namespace Principal
{
    /// <summary>
    /// Adds cash to the open register of the ini [CAIXA] Terminal: an ACRESCIMO row in CaixaD with the
    /// value and the reason, printed when a printer is given; sets acrescentouCaixa.
    /// </summary>
    public class AcrescimoCaixa : Form
    {
        public bool acrescentouCaixa { get; set; }

        private readonly string usuario;
        private readonly int codigoEmpresa;
        private readonly ACBrPosPrinter posPrinter;
        private TextBox txbValor;
        private TextBox txbMotivo;
        private Button btnConfirmar;

        /// <summary>
        /// Passes no printer, so additions made through this constructor are never printed.
        /// </summary>
        public AcrescimoCaixa(string usuario, int codigoEmpresa) : this(usuario, codigoEmpresa, null) { }

        public AcrescimoCaixa(string usuario, int codigoEmpresa, ACBrPosPrinter posPrinter)
        {
            this.usuario = usuario;
            this.codigoEmpresa = codigoEmpresa;
            this.posPrinter = posPrinter;
            InitializeComponent();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            decimal valor;
            // Unlike the opening dialog, an empty box is not read as 0: empty, zero, negative and
            // unparsable values are all rejected.
            if (!decimal.TryParse(txbValor.Text, out valor) || valor <= 0)
            {
                MessageBox.Show("Informe o valor do acréscimo", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbValor.Focus();
                return;
            }
            IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
            string terminal = ini.IniReadValue("CAIXA", "Terminal");
            string codigoCaixa = Caixa.caixaAberto(codigoEmpresa, terminal);
            // An empty code means the terminal has no open register, so nothing is written.
            if (codigoCaixa == "")
            {
                MessageBox.Show("Nenhum caixa aberto para o terminal " + terminal, "Caixa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (SqlConnection con = new Classes.ConexaoNova().Abrir())
            {
                SqlCommand cmd = new SqlCommand("insert into CaixaD (CodCaixaC, Tipo, DIN, Terminal, NomeCli, DataHora, Usuario, Historico) values (@codCaixa, 'ACRESCIMO', @din, @terminal, @usuario, getdate(), @usuario, @historico)", con);
                cmd.Parameters.AddWithValue("@codCaixa", codigoCaixa);
                cmd.Parameters.AddWithValue("@din", valor);
                cmd.Parameters.AddWithValue("@terminal", terminal);
                cmd.Parameters.AddWithValue("@usuario", usuario ?? "");
                // The reason is stored exactly as typed, even when empty.
                cmd.Parameters.AddWithValue("@historico", txbMotivo.Text);
                // An exception here is not caught. It leaves the handler with acrescentouCaixa
                // unchanged and the dialog open.
                cmd.ExecuteNonQuery();
            }
            acrescentouCaixa = true;
            if (posPrinter != null)
            {
                try { new Classes.ImpressaoACBR().impressaoAcrescimo(terminal, valor.ToString("N2"), txbMotivo.Text, posPrinter); }
                catch (Exception ex) { MessageBox.Show("Não foi possível imprimir o acréscimo: " + ex.Message); }
            }
            Close();
        }

        private void InitializeComponent()
        {
            Label lblValor = new Label { Text = "Valor (R$)", Location = new Point(12, 12), AutoSize = true };
            this.txbValor = new TextBox { Name = "txbValor", Location = new Point(12, 30), Size = new Size(120, 20) };
            Label lblMotivo = new Label { Text = "Motivo", Location = new Point(12, 58), AutoSize = true };
            this.txbMotivo = new TextBox { Name = "txbMotivo", Location = new Point(12, 76), Size = new Size(300, 20) };
            this.btnConfirmar = new Button { Text = "Confirmar", Location = new Point(212, 106), Size = new Size(100, 27) };
            this.btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            this.Controls.AddRange(new Control[] { lblValor, txbValor, lblMotivo, txbMotivo, btnConfirmar });
            this.AcceptButton = btnConfirmar;
            this.ClientSize = new Size(326, 146);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Acréscimo no Caixa";
        }
    }
}
