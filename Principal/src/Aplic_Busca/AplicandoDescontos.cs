/*
 * Shows a borderless notice with one centred bold label. A 500 ms timer, started when the form is
 * first shown, stops itself and closes the form. A ShowDialog call on it therefore returns after
 * about half a second.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplic_Busca
{
    /// <summary>"Applying discounts" notice shown modally before the promotion discounts are worked out; it closes itself.</summary>
    public class AplicandoDescontos : Form
    {
        public AplicandoDescontos()
        {
            this.Controls.Add(new Label { Text = "Aplicando descontos...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) });
            this.ClientSize = new Size(300, 80);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            // The Windows Forms Timer ticks on the UI thread, so calling Close from Tick needs no
            // marshalling.
            Timer t = new Timer { Interval = 500 };
            t.Tick += (s, e) => { t.Stop(); Close(); };
            this.Shown += (s, e) => t.Start();
        }
    }
}
