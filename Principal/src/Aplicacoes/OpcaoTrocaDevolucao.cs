/*
 * Builds a fixed two-button dialog in code. Each button stores its option and closes, and the
 * caller reads opcaoretornado after the window shuts.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Asks how the value owed to the customer is given back: 1 = cash from the register,
    /// 2 = store credit. Closing leaves opcaoretornado at 0 (cancel).
    /// </summary>
    public class OpcaoTrocaDevolucao : Form
    {
        /// <summary>
        /// Only the two button handlers set this property. There is no CancelButton, so closing by
        /// any other way, such as the title-bar X, leaves the default 0.
        /// </summary>
        public int opcaoretornado { get; set; }

        public OpcaoTrocaDevolucao()
        {
            Button btnCaixa = new Button { Text = "Dinheiro do caixa", Location = new Point(12, 40), Size = new Size(140, 30) };
            Button btnCredito = new Button { Text = "Crédito para o cliente", Location = new Point(164, 40), Size = new Size(140, 30) };
            btnCaixa.Click += (s, e) => { opcaoretornado = 1; Close(); };
            btnCredito.Click += (s, e) => { opcaoretornado = 2; Close(); };
            this.Controls.AddRange(new Control[] { new Label { Text = "Como devolver o valor ao cliente?", Location = new Point(12, 12), AutoSize = true }, btnCaixa, btnCredito });
            this.ClientSize = new Size(316, 84);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Troca / Devolução";
        }
    }
}
