/*
 * Price-check dialog built entirely in code. It shows the code and description, the price text
 * after "R$", and a promotion banner, then closes on the first key pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>The PDV's price check: shows the product, its code and price (and whether it is on promotion); any key closes it.</summary>
    public class ConsultaPreco : Form
    {
        public ConsultaPreco(string descricao, string preco, string promocao, string codigo)
        {
            Label lblDescricao = new Label { Text = codigo + " - " + descricao, Location = new Point(12, 12), Size = new Size(420, 24), Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) };
            Label lblPreco = new Label { Text = "R$ " + preco, Location = new Point(12, 44), Size = new Size(420, 40), Font = new Font("Microsoft Sans Serif", 22F, FontStyle.Bold), ForeColor = Color.DarkBlue };
            // Only the exact value "S" shows the banner. Any other text, empty or null, leaves the
            // label blank.
            Label lblPromocao = new Label { Text = promocao == "S" ? "PRODUTO EM PROMOÇÃO" : "", Location = new Point(12, 90), Size = new Size(420, 20), ForeColor = Color.DarkRed, Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold) };
            this.Controls.AddRange(new Control[] { lblDescricao, lblPreco, lblPromocao });
            this.ClientSize = new Size(444, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // KeyPreview routes every key to the form's handler first, so any key, not only Esc or
            // Enter, dismisses the dialog.
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Consulta de Preço";
            this.KeyDown += (s, e) => { e.SuppressKeyPress = true; Close(); };
        }
    }
}
