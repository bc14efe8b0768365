/*
 * A borderless, centered 300 by 80 notice holding one bold label that fills it; it has no buttons
 * or title bar, so the code that shows it has to close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>"Applying discounts" notice the PDV shows while it recalculates a sale.</summary>
    public class AplicandoDesconto : Form
    {
        public AplicandoDesconto()
        {
            this.Controls.Add(new Label { Text = "Aplicando descontos...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) });
            this.ClientSize = new Size(300, 80);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
