/*
 * Dialog built in code that collects a ticket load's holder and value and returns them through its
 * properties once closed; Enter triggers Confirmar through AcceptButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Takes a new ticket load: the holder's name and CPF (seeded by the caller) and the value to
    /// load. Confirming with a value above zero sets cancelou to false and hands the three back;
    /// closing leaves cancelou true.
    /// </summary>
    public class CargaTicket : Form
    {
        public bool cancelou { get; set; }
        public string nomeCliente { get; set; }
        public string cpfCliente { get; set; }
        public string valor { get; set; }
        private TextBox txbNome;
        private TextBox txbCPF;
        private TextBox txbValor;

        public CargaTicket(string nome, string cpf, string controleTicket)
        {
            InitializeComponent();
            // Set after InitializeComponent; only a valid Confirmar turns it false, so Cancelar or
            // the close box leave it true.
            cancelou = true;
            txbNome.Text = nome;
            txbCPF.Text = cpf;
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            decimal v;
            if (txbNome.Text == "")
            {
                MessageBox.Show("Informe o nome do cliente!");
                txbNome.Focus();
                return;
            }
            // Parsed in the current culture; "0", negative values or plain text are rejected, and
            // focus returns to the value box.
            if (!decimal.TryParse(txbValor.Text, out v) || v <= 0)
            {
                MessageBox.Show("Informe o valor da carga!");
                txbValor.Focus();
                return;
            }
            nomeCliente = txbNome.Text;
            cpfCliente = txbCPF.Text;
            // Two decimals; for example, 50 becomes "50.00", or "50,00" in a comma-decimal
            // culture.
            valor = v.ToString("N2");
            cancelou = false;
            Close();
        }

        private void InitializeComponent()
        {
            this.txbNome = new TextBox { Location = new Point(80, 10), Size = new Size(220, 20) };
            this.txbCPF = new TextBox { Location = new Point(80, 36), Size = new Size(140, 20) };
            this.txbValor = new TextBox { Location = new Point(80, 62), Size = new Size(100, 20) };
            Button btnConfirmar = new Button { Text = "Confirmar", Location = new Point(112, 92), Size = new Size(88, 27) };
            Button btnCancelar = new Button { Text = "Cancelar", Location = new Point(212, 92), Size = new Size(88, 27) };
            btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            btnCancelar.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] {
                new Label { Text = "Nome", Location = new Point(12, 13), AutoSize = true }, txbNome,
                new Label { Text = "CPF", Location = new Point(12, 39), AutoSize = true }, txbCPF,
                new Label { Text = "Valor", Location = new Point(12, 65), AutoSize = true }, txbValor, btnConfirmar, btnCancelar });
            this.AcceptButton = btnConfirmar;
            this.ClientSize = new Size(312, 128);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Carga de Ticket";
        }
    }
}
