/*
 * A yes/no prompt for printing the NFC-e that can be answered from the keyboard. S or Enter means
 * yes, and N or Escape means no. Each button also sets imprimir explicitly before closing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Asks whether to print the DANFE of the NFC-e just issued; the answer is in imprimir.
    /// </summary>
    public class ImprimirNFCE : Form
    {
        public bool imprimir { get; set; }

        public ImprimirNFCE()
        {
            Label lblPergunta = new Label { Text = "Imprimir a NFC-e?", Location = new Point(12, 14), AutoSize = true, Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) };
            Button btnSim = new Button { Name = "btnSim", Text = "Sim (S)", Location = new Point(12, 48), Size = new Size(100, 30) };
            Button btnNao = new Button { Name = "btnNao", Text = "Não (N)", Location = new Point(122, 48), Size = new Size(100, 30) };
            btnSim.Click += (s, e) => { imprimir = true; Close(); };
            btnNao.Click += (s, e) => { imprimir = false; Close(); };
            KeyDown += (s, e) =>
            {
                // Return is treated like S and Escape like N, so both key pairs give the same
                // answer.
                if (e.KeyCode == Keys.S || e.KeyCode == Keys.Return) { imprimir = true; Close(); }
                else if (e.KeyCode == Keys.N || e.KeyCode == Keys.Escape) { imprimir = false; Close(); }
            };
            Controls.AddRange(new Control[] { lblPergunta, btnSim, btnNao });
            ClientSize = new Size(236, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // KeyPreview sends key presses to the form's KeyDown first, so the S/N shortcuts work
            // while a button has focus.
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "NFC-e";
        }
    }
}
