using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// A yes/no question: Sim sets opcao to true; Não or closing leaves it false.
    /// </summary>
    public class PerguntaSimNao : Form
    {
        public bool opcao { get; set; }

        public PerguntaSimNao(string titulo, string pergunta)
        {
            Button btnSim = new Button { Text = "Sim", Location = new Point(60, 70), Size = new Size(90, 27) };
            Button btnNao = new Button { Text = "Não", Location = new Point(170, 70), Size = new Size(90, 27) };
            btnSim.Click += (s, e) => { opcao = true; Close(); };
            btnNao.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { new Label { Text = pergunta, Location = new Point(12, 12), Size = new Size(300, 20) }, btnSim, btnNao });

            this.AcceptButton = btnSim;
            this.CancelButton = btnNao;
            this.ClientSize = new Size(320, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = titulo;
        }
    }
}
