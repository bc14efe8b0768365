/*
 * Offers two ways to start a goods receipt from an NF-e and leaves the choice in
 * parametros.chavenfeentradamercadoria: either the typed access key or the marker "XML" for a file
 * import. Escape stores "" before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks where the goods receipt's NF-e comes from: an access key typed or read (44 digits) or
    /// an XML file ("XML"). The answer goes to parametros.chavenfeentradamercadoria; "" when closed.
    /// </summary>
    public class ChaveNFEEntradaMercadoria : Form
    {
        private TextBox txbChave;
        private Button btnChave;
        private Button btnArquivoXML;

        public ChaveNFEEntradaMercadoria()
        {
            Text = "Entrada por NF-e";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(440, 90);
            KeyPreview = true;
            Controls.Add(new Label { Text = "Chave de acesso da NF-e:", Location = new Point(12, 9), AutoSize = true });
            // MaxLength stops typing at 44 characters, the size of an access key.
            txbChave = new TextBox { Location = new Point(12, 28), Size = new Size(416, 20), MaxLength = 44 };
            btnChave = new Button { Text = "Buscar pela chave", Location = new Point(12, 56), Size = new Size(200, 25) };
            btnArquivoXML = new Button { Text = "Importar arquivo XML", Location = new Point(228, 56), Size = new Size(200, 25) };
            btnChave.Click += btnChave_Click;
            btnArquivoXML.Click += btnArquivoXML_Click;
            KeyDown += ChaveNFEEntradaMercadoria_KeyDown;
            Controls.Add(txbChave);
            Controls.Add(btnChave);
            Controls.Add(btnArquivoXML);
            // AcceptButton makes Enter run btnChave_Click, so a key typed or read and followed by
            // Enter is checked at once.
            AcceptButton = btnChave;
        }

        private void btnChave_Click(object sender, EventArgs e)
        {
            string chave = txbChave.Text.Trim();
            // The trimmed text must be exactly 44 characters long. A 43-character key warns,
            // returns focus to the box and leaves the shared value unchanged.
            if (chave.Length != 44)
            {
                MessageBox.Show("A chave de acesso deve ter 44 dígitos!");
                txbChave.Focus();
                return;
            }
            parametros.chavenfeentradamercadoria = chave;
            Close();
        }

        private void btnArquivoXML_Click(object sender, EventArgs e)
        {
            // "XML" is not 44 characters long, so it cannot be taken for an access key stored by
            // btnChave_Click.
            parametros.chavenfeentradamercadoria = "XML";
            Close();
        }

        private void ChaveNFEEntradaMercadoria_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Escape clears the shared value; closing by the title bar leaves whatever value
            // it already held.
            if (e.KeyCode == Keys.Escape)
            {
                parametros.chavenfeentradamercadoria = "";
                Close();
            }
        }
    }
}
