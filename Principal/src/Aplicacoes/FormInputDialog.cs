using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Asks for one line of text. Show returns what was typed, or "" when the dialog is cancelled.
    /// </summary>
    public class FormInputDialog : Form
    {
        private readonly TextBox txbValor = new TextBox();

        /// <summary>
        /// Private, so callers go through Show, which disposes the dialog.
        /// </summary>
        private FormInputDialog(string mensagem, string titulo, string valorPadrao)
        {
            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(380, 110);

            Label lblMensagem = new Label { Text = mensagem, Location = new Point(12, 12), Size = new Size(356, 20) };
            txbValor.Location = new Point(12, 38);
            txbValor.Size = new Size(356, 20);
            txbValor.Text = valorPadrao;
            Button btnOk = new Button { Text = "OK", Location = new Point(212, 74), Size = new Size(75, 26), DialogResult = DialogResult.OK };
            Button btnCancelar = new Button { Text = "Cancelar", Location = new Point(293, 74), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblMensagem, txbValor, btnOk, btnCancelar });
            // Enter confirms and Esc cancels.
            AcceptButton = btnOk;
            CancelButton = btnCancelar;
        }

        public static string Show(string mensagem, string titulo, string valorPadrao)
        {
            using (FormInputDialog dialogo = new FormInputDialog(mensagem, titulo, valorPadrao))
            {
                // Text is read before the using block disposes the dialog. Cancel, Esc and the
                // close box all give "", the same as an empty entry.
                return dialogo.ShowDialog() == DialogResult.OK ? dialogo.txbValor.Text : "";
            }
        }
    }
}
