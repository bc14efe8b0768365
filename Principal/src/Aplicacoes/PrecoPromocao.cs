/*
 * Prompts for a price and parses it with the current culture. On success it sets precoPromocao and
 * DialogResult.OK, then closes. An unparseable entry shows a message and returns focus to the text
 * box. Cancel or Escape close with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Asks for the promotional price of a batch. precoPromocao stays 0 when the window is closed
    /// without a valid price.
    /// </summary>
    public class PrecoPromocao : Form
    {
        /// <summary>
        /// This is a public field rather than a property because TryParse writes into it through
        /// out.
        /// </summary>
        public decimal precoPromocao = 0;
        private TextBox txbPreco;

        public PrecoPromocao()
        {
            Text = "Preço Promoção";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            KeyPreview = true;
            ClientSize = new Size(260, 100);
            Label lblPreco = new Label { Text = "Preço de promoção", Location = new Point(12, 12), AutoSize = true };
            txbPreco = new TextBox { Location = new Point(12, 32), Size = new Size(236, 20), TextAlign = HorizontalAlignment.Right };
            Button btnOk = new Button { Text = "OK", Location = new Point(92, 64), Size = new Size(75, 26) };
            Button btnCancelar = new Button { Text = "Cancelar", Location = new Point(173, 64), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] { lblPreco, txbPreco, btnOk, btnCancelar });
            AcceptButton = btnOk;
            CancelButton = btnCancelar;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // NumberStyles.Number accepts group separators, a decimal point and a leading sign in
            // the current culture, so under pt-BR "1.234,50" parses to 1234.50. A failed TryParse
            // writes 0 here, which keeps the zero result.
            if (!decimal.TryParse(txbPreco.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out precoPromocao))
            {
                MessageBox.Show("Preço inválido!", "Preço Promoção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbPreco.Focus();
                return;
            }
            // Setting DialogResult lets callers of ShowDialog tell OK from Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
