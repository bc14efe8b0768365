using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Notice shown while a fiscal document is being sent.
    /// </summary>
    public class EnviandoSAT : Form
    {
        public EnviandoSAT()
        {
            Controls.Add(new Label { Text = "Enviando documento fiscal...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) });
            ClientSize = new Size(320, 80);
            // Without a border there is no close box for the user to click.
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SAT";
        }
    }
}
