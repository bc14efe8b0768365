/*
 * Builds a fixed-size dialog with a text box and a key box. The button, or Enter through
 * AcceptButton, passes both strings to Seguranca.Criptografar and writes the returned string into
 * a read-only result box. Nothing is kept between clicks, so each press encrypts whatever the two
 * boxes hold at that moment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ferramentas
{
    /// <summary>
    /// Encrypt tile: encrypts a text (a password for the ini files) under the given key with the
    /// cipher the connections decrypt with, and shows the result to copy.
    /// </summary>
    public class Criptografar : Form
    {
        /// <summary>
        /// The three boxes and the button are created with the form; the constructor only positions
        /// them and wires the handler.
        /// </summary>
        private readonly TextBox txbTexto = new TextBox();
        private readonly TextBox txbChave = new TextBox();
        private readonly TextBox txbResultado = new TextBox();
        private readonly Button btnCriptografar = new Button();

        public Criptografar()
        {
            Text = "Criptografar";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 170);

            Label lblTexto = new Label { Text = "Texto", Location = new Point(12, 15), Size = new Size(70, 20) };
            Label lblChave = new Label { Text = "Chave", Location = new Point(12, 47), Size = new Size(70, 20) };
            Label lblResultado = new Label { Text = "Resultado", Location = new Point(12, 115), Size = new Size(70, 20) };
            txbTexto.Location = new Point(90, 12);
            txbTexto.Size = new Size(318, 20);
            txbChave.Location = new Point(90, 44);
            txbChave.Size = new Size(318, 20);
            btnCriptografar.Text = "Criptografar";
            btnCriptografar.Location = new Point(308, 74);
            btnCriptografar.Size = new Size(100, 26);
            btnCriptografar.Click += btnCriptografar_Click;
            txbResultado.Location = new Point(90, 112);
            txbResultado.Size = new Size(318, 20);
            // The result box is read-only, so it can be selected and copied but not edited.
            txbResultado.ReadOnly = true;
            Controls.AddRange(new Control[] { lblTexto, txbTexto, lblChave, txbChave, btnCriptografar, lblResultado, txbResultado });
            // Makes Enter in either input box run the same click handler as the button.
            AcceptButton = btnCriptografar;
        }

        private void btnCriptografar_Click(object sender, EventArgs e)
        {
            txbResultado.Text = CriptografiaValdir.Seguranca.Criptografar(txbTexto.Text, txbChave.Text);
            // Focus comes before SelectAll, so the whole result is highlighted in the focused box
            // and Ctrl+C copies it at once.
            txbResultado.Focus();
            txbResultado.SelectAll();
        }
    }
}
