/*
 * Collects a CPF or CNPJ for the fiscal document: KeyPreview sends every key to the form handler,
 * which reduces the text to its digits and stores them in cpfCliente only on a valid Enter, while
 * Escape leaves it "".
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks for the customer's CPF or CNPJ to print on the fiscal document and hands back its
    /// digits in cpfCliente ("" when left blank or cancelled).
    /// </summary>
    public class CPFClientePDV : Form
    {
        public string cpfCliente { get; set; }
        private TextBox txbCPF;

        public CPFClientePDV(string cpf)
        {
            InitializeComponent();
            cpfCliente = "";
            txbCPF.Text = cpf;
        }

        private void CPFClientePDV_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) { cpfCliente = ""; Close(); }
            if (e.KeyCode != Keys.Return) return;
            e.SuppressKeyPress = true;
            string digitos = new string(txbCPF.Text.Where(char.IsDigit).ToArray());
            // A blank entry passes as "no CPF". Otherwise 11 digits (CPF) or 14 (CNPJ) are
            // required, so "123.456.789-09" gives 12345678909 and closes, while 10 digits warn and
            // keep the window open.
            if (digitos != "" && digitos.Length != 11 && digitos.Length != 14)
            {
                MessageBox.Show("CPF/CNPJ inválido", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            cpfCliente = digitos;
            Close();
        }

        private void InitializeComponent()
        {
            Label lblCPF = new Label { Text = "CPF/CNPJ na nota (Enter confirma, em branco sem CPF)", Location = new Point(12, 12), AutoSize = true };
            this.txbCPF = new TextBox { Name = "txbCPF", Location = new Point(12, 34), Size = new Size(220, 26), Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) };
            this.Controls.AddRange(new Control[] { lblCPF, txbCPF });
            this.ClientSize = new Size(330, 74);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CPF do cliente";
            this.KeyDown += new KeyEventHandler(this.CPFClientePDV_KeyDown);
        }
    }
}
