/*
 * btnAbrir_Click validates the typed amount, reads the terminal from Parametros.ini in the current
 * directory and calls abreCaixa. abreCaixa refuses when the company already has a register with
 * Status 'A' on that terminal. Otherwise it inserts the CaixaC header and uses the header's new
 * identity as CodCaixaC of the ABERTURA row in CaixaD. codigoCaixa and abriucaixa are set only
 * after abreCaixa returns. Printing follows, and a print failure only warns, because the register
 * is already open.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using ACBrLib.PosPrinter;

namespace Principal
{
    /// <summary>
    /// Opens the cash register of the ini [CAIXA] Terminal: asks the opening cash, writes the CaixaC row
    /// (Status 'A') and its ABERTURA row in CaixaD, prints the opening slip and sets abriucaixa.
    /// </summary>
    public class AberturaCaixa : Form
    {
        public bool abriucaixa { get; set; }
        public string codigoCaixa { get; private set; } = "";

        private readonly int codigoEmpresa;
        private readonly ACBrPosPrinter posPrinter;
        /// <summary>
        /// When false, the slip is not printed even with a printer. The two-argument constructor
        /// passes true.
        /// </summary>
        private readonly bool imprime;
        private TextBox txbValor;
        private Button btnAbrir;

        public AberturaCaixa(int codigoEmpresa, ACBrPosPrinter posPrinter) : this(codigoEmpresa, posPrinter, true) { }

        public AberturaCaixa(int codigoEmpresa, ACBrPosPrinter posPrinter, bool imprime)
        {
            this.codigoEmpresa = codigoEmpresa;
            this.posPrinter = posPrinter;
            this.imprime = imprime;
            InitializeComponent();
        }

        /// <summary>Opens the register for the terminal with the opening cash; returns the CaixaC code.</summary>
        public string abreCaixa(string terminal, decimal valor, string usuario)
        {
            // The check and both inserts run in order on this one connection.
            using (SqlConnection con = new Classes.ConexaoNova().Abrir())
            {
                SqlCommand cmd = new SqlCommand("select count(*) from CaixaC where Terminal = @terminal and Status = 'A' and CodEmp = @codEmp", con);
                cmd.Parameters.AddWithValue("@terminal", terminal);
                cmd.Parameters.AddWithValue("@codEmp", codigoEmpresa);
                // A count above zero means this company's terminal already has an open register.
                // The exception message reaches the user through btnAbrir_Click.
                if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                    throw new InvalidOperationException("Já existe um caixa aberto para o terminal " + terminal);

                // scope_identity() returns the identity generated by this insert in this batch. It
                // is cast to int and kept as a string for the CaixaD row and the caller.
                cmd = new SqlCommand("insert into CaixaC (CodEmp, data, DataHoraAbertura, Status, Terminal, UsuarioAbertura) values (@codEmp, @data, @dataHora, 'A', @terminal, @usuario); select cast(scope_identity() as int)", con);
                cmd.Parameters.AddWithValue("@codEmp", codigoEmpresa);
                // data holds the day only, while DataHoraAbertura gets the full client time. The
                // CaixaD row below uses the server's getdate() instead.
                cmd.Parameters.AddWithValue("@data", DateTime.Today);
                cmd.Parameters.AddWithValue("@dataHora", DateTime.Now);
                cmd.Parameters.AddWithValue("@terminal", terminal);
                cmd.Parameters.AddWithValue("@usuario", usuario ?? "");
                string codigo = Convert.ToString(cmd.ExecuteScalar());

                // The user name fills both NomeCli and Usuario, and DIN holds the opening cash.
                cmd = new SqlCommand("insert into CaixaD (CodCaixaC, Tipo, DIN, Terminal, NomeCli, DataHora, Usuario, Historico) values (@codCaixa, 'ABERTURA', @din, @terminal, @usuario, getdate(), @usuario, 'ABERTURA DE CAIXA')", con);
                cmd.Parameters.AddWithValue("@codCaixa", codigo);
                cmd.Parameters.AddWithValue("@din", valor);
                cmd.Parameters.AddWithValue("@terminal", terminal);
                cmd.Parameters.AddWithValue("@usuario", usuario ?? "");
                cmd.ExecuteNonQuery();
                return codigo;
            }
        }

        private void btnAbrir_Click(object sender, EventArgs e)
        {
            decimal valor;
            // An empty box counts as 0, zero is accepted, and negatives are rejected. TryParse
            // uses the current culture, so the default "0,00" parses as zero under a comma-decimal
            // culture such as pt-BR.
            if (!decimal.TryParse(txbValor.Text == "" ? "0" : txbValor.Text, out valor) || valor < 0)
            {
                MessageBox.Show("Valor de abertura inválido", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbValor.Focus();
                return;
            }
            IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
            string terminal = ini.IniReadValue("CAIXA", "Terminal");
            try
            {
                // The user comes from the shared parametros.usuario, not from a constructor
                // argument.
                codigoCaixa = abreCaixa(terminal, valor, parametros.usuario);
                abriucaixa = true;
            }
            catch (Exception ex)
            {
                // A duplicate open register or a database error lands here. The dialog stays open
                // and abriucaixa stays false.
                MessageBox.Show(ex.Message, "Caixa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (imprime && posPrinter != null)
            {
                // N2 formats with the current culture, so 150.5 prints as "150,50" under pt-BR.
                try { new Classes.ImpressaoACBR().impressaoAberturaCaixa(terminal, valor.ToString("N2"), posPrinter); }
                catch (Exception ex) { MessageBox.Show("Não foi possível imprimir a abertura: " + ex.Message); }
            }
            // Reached only after a successful opening, whether or not printing worked.
            Close();
        }

        private void InitializeComponent()
        {
            Label lbl = new Label { Text = "Valor de abertura (troco inicial)", Location = new Point(12, 14), AutoSize = true };
            this.txbValor = new TextBox { Name = "txbValor", Text = "0,00", Location = new Point(12, 34), Size = new Size(150, 20) };
            this.btnAbrir = new Button { Name = "btnAbrir", Text = "Abrir Caixa", Location = new Point(172, 32), Size = new Size(100, 25) };
            this.btnAbrir.Click += new EventHandler(this.btnAbrir_Click);
            this.Controls.AddRange(new Control[] { lbl, txbValor, btnAbrir });
            this.AcceptButton = btnAbrir;
            this.ClientSize = new Size(286, 72);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Abertura de Caixa";
        }
    }
}
