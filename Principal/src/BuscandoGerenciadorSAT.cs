/*
 * Builds a small borderless window, centered on screen, whose only content is a bold label
 * carrying the searching-for-SAT-manager message.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Notice shown while the SAT manager is being looked for.
    /// </summary>
    public class BuscandoGerenciadorSAT : Form
    {
        public BuscandoGerenciadorSAT()
        {
            // Dock Fill with middle-center alignment keeps the message centered across the whole
            // 320 by 80 client area.
            Controls.Add(new Label { Text = "Buscando gerenciador SAT...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) });
            ClientSize = new Size(320, 80);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SAT";
        }
    }
}
