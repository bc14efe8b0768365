/*
 * The subtotal text is parsed once in the current culture, and the shared discount is reset to 0
 * before the form is built, so Esc or closing the window leaves 0. A percentage turns into a value
 * when its box loses focus or takes Enter. Only the value box is checked and written back on
 * confirm.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks for the discount on a sale, as a value or as a percentage of the subtotal it is given,
    /// and hands the value back in parametros.descontopdv (0 when cancelled).
    /// </summary>
    public class DescontoPDV : Form
    {
        private decimal subtotal;
        private TextBox txbValor;
        private TextBox txbPercentual;
        private Label lblSubTotal;
        private Button btnConfirmar;

        public DescontoPDV(string subtotal)
        {
            // If the text doesn't parse, subtotal stays 0, and every positive discount is then
            // refused as not smaller than the sale.
            decimal.TryParse(subtotal, NumberStyles.Number, CultureInfo.CurrentCulture, out this.subtotal);
            parametros.descontopdv = 0;
            InitializeComponent();
            lblSubTotal.Text = "Subtotal: " + this.subtotal.ToString("N2");
        }

        private void txbPercentual_Leave(object sender, EventArgs e)
        {
            decimal percentual;
            if (txbPercentual.Text != "" && decimal.TryParse(txbPercentual.Text, out percentual))
                txbValor.Text = Math.Round(subtotal * percentual / 100, 2).ToString("N2");
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            decimal valor;
            if (!decimal.TryParse(txbValor.Text == "" ? "0" : txbValor.Text, out valor) || valor < 0)
            {
                MessageBox.Show("Valor de desconto inválido", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbValor.Focus();
                return;
            }
            // A zero discount always passes. Otherwise the value must be below the subtotal: with
            // 100.00, 99.99 is accepted and 100.00 is refused.
            if (valor >= subtotal && valor > 0)
            {
                MessageBox.Show("Desconto não pode ser maior ou igual ao valor da venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbValor.Focus();
                return;
            }
            parametros.descontopdv = valor;
            Close();
        }

        private void DescontoPDV_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.Return && ActiveControl == txbPercentual) { txbPercentual_Leave(sender, e); txbValor.Focus(); e.SuppressKeyPress = true; }
            else if (e.KeyCode == Keys.Return) { btnConfirmar_Click(sender, e); e.SuppressKeyPress = true; }
        }

        private void InitializeComponent()
        {
            this.lblSubTotal = new Label { Location = new Point(12, 12), Size = new Size(260, 20), Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold) };
            Label lblPercentual = new Label { Text = "Desconto (%)", Location = new Point(12, 42), AutoSize = true };
            this.txbPercentual = new TextBox { Name = "txbPercentual", Location = new Point(12, 60), Size = new Size(110, 20) };
            Label lblValor = new Label { Text = "Desconto (R$)", Location = new Point(140, 42), AutoSize = true };
            this.txbValor = new TextBox { Name = "txbValor", Location = new Point(140, 60), Size = new Size(130, 20) };
            this.btnConfirmar = new Button { Text = "Confirmar", Location = new Point(170, 94), Size = new Size(100, 27) };
            this.txbPercentual.Leave += new EventHandler(this.txbPercentual_Leave);
            this.btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            this.Controls.AddRange(new Control[] { lblSubTotal, lblPercentual, txbPercentual, lblValor, txbValor, btnConfirmar });
            this.ClientSize = new Size(286, 134);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Desconto";
            this.KeyDown += new KeyEventHandler(this.DescontoPDV_KeyDown);
        }
    }
}
