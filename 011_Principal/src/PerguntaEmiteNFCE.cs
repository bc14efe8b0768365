using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks: Deseja emitir a NFC-e desta venda? Yes sets opcao to true; No or closing leaves it false.
    /// </summary>
    public class PerguntaEmiteNFCE : Form
    {
        public bool opcao { get; set; }

        public PerguntaEmiteNFCE()
        {
            Button btnSim = new Button { Text = "Sim", Location = new Point(60, 70), Size = new Size(90, 27) };
            Button btnNao = new Button { Text = "Não", Location = new Point(170, 70), Size = new Size(90, 27) };
            btnSim.Click += (s, e) => { opcao = true; Close(); };
            btnNao.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { new Label { Text = "Deseja emitir a NFC-e desta venda?", Location = new Point(12, 12), Size = new Size(300, 20) }, btnSim, btnNao });

            this.AcceptButton = btnSim;
            this.CancelButton = btnNao;
            this.ClientSize = new Size(320, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "NFC-e";
        }
    }
}
