/*
 * A yes/no prompt. Sim sets imprimiu and closes; Não or Escape closes and leaves it false. Enter
 * triggers Sim through AcceptButton.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>Asks whether to print a slip; imprimiu is set when the user says yes.</summary>
    public class Imprimir : Form
    {
        public bool imprimiu { get; set; }

        public Imprimir()
        {
            Label lbl = new Label { Text = "Deseja imprimir o comprovante?", Location = new Point(12, 14), AutoSize = true, Font = new Font("Microsoft Sans Serif", 10F) };
            Button btnSim = new Button { Text = "Sim", Location = new Point(90, 44), Size = new Size(80, 27) };
            // DialogResult.Cancel on Não closes a modally shown dialog without any handler, and
            // imprimiu keeps its default false.
            Button btnNao = new Button { Text = "Não", Location = new Point(180, 44), Size = new Size(80, 27), DialogResult = DialogResult.Cancel };
            btnSim.Click += (s, e) => { imprimiu = true; Close(); };
            this.Controls.AddRange(new Control[] { lbl, btnSim, btnNao });
            this.AcceptButton = btnSim;
            this.CancelButton = btnNao;
            this.ClientSize = new Size(272, 82);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Imprimir";
        }
    }
}
