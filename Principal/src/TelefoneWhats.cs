/*
 * Prompts for a phone number and keeps only its digits in numeroTelefone. The value stays empty if
 * the window is closed without pressing Enviar or Enter.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>Asks the WhatsApp number a receipt goes to; numeroTelefone holds its digits ("" when cancelled).</summary>
    public class TelefoneWhats : Form
    {
        public string numeroTelefone { get; set; } = "";

        public TelefoneWhats()
        {
            Label lbl = new Label { Text = "Telefone (DDD + número)", Location = new Point(12, 12), AutoSize = true };
            TextBox txb = new TextBox { Location = new Point(12, 32), Size = new Size(180, 20) };
            Button btn = new Button { Text = "Enviar", Location = new Point(202, 30), Size = new Size(80, 25) };
            // Strips every non-digit, so "(11) 98765-4321" becomes "11987654321". Text with no
            // digits yields an empty string, the same result as cancelling.
            btn.Click += (s, e) => { numeroTelefone = new string(txb.Text.Where(char.IsDigit).ToArray()); Close(); };
            this.Controls.AddRange(new Control[] { lbl, txb, btn });
            this.AcceptButton = btn;
            this.ClientSize = new Size(296, 68);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WhatsApp";
        }
    }
}
