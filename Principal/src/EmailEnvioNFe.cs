/*
 * The box opens with the shared address. The confirmado flag is set only by Enviar, and the
 * closing handler blanks the shared address whenever the flag is unset, so Esc and the window's
 * close button land on the same path.
 */
using System;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks for the e-mail address a document goes to. It opens on parametros.emailenvionfe and
    /// hands the confirmed address back there; closing without confirming leaves it "".
    /// </summary>
    public class EmailEnvioNFe : Form
    {
        private TextBox txbEmail;
        private Button btnEnviar;
        private bool confirmado = false;

        public EmailEnvioNFe()
        {
            Text = "E-mail para envio";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(420, 80);
            KeyPreview = true;
            txbEmail = new TextBox { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(396, 20), Text = parametros.emailenvionfe ?? "" };
            btnEnviar = new Button { Location = new System.Drawing.Point(318, 44), Size = new System.Drawing.Size(90, 25), Text = "Enviar" };
            btnEnviar.Click += btnEnviar_Click;
            Controls.Add(txbEmail);
            Controls.Add(btnEnviar);
            AcceptButton = btnEnviar;
            KeyDown += EmailEnvioNFe_KeyDown;
            FormClosing += EmailEnvioNFe_FormClosing;
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            // The flag has to be set before Close, because Close raises FormClosing, which would
            // otherwise blank the address stored on the next line.
            confirmado = true;
            parametros.emailenvionfe = txbEmail.Text.Trim();
            Close();
        }

        private void EmailEnvioNFe_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void EmailEnvioNFe_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close without confirming ends here, whatever the closing reason.
            if (!confirmado)
                parametros.emailenvionfe = "";
        }
    }
}
