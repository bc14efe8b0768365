using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Asks for the WhatsApp number the receipt is sent to; the number is in numeroTelefone ("" when
    /// cancelled).
    /// </summary>
    public class TelefoneWhats : Form
    {
        public string numeroTelefone { get; set; }

        public TelefoneWhats()
        {
            numeroTelefone = "";
            Label lblTelefone = new Label { Text = "Telefone com DDD (Enter confirma)", Location = new Point(12, 12), AutoSize = true };
            TextBox txbTelefone = new TextBox { Name = "txbTelefone", Location = new Point(12, 34), Size = new Size(200, 26), Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold) };
            KeyPreview = true;
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return) { e.SuppressKeyPress = true; numeroTelefone = txbTelefone.Text.Trim(); Close(); }
                else if (e.KeyCode == Keys.Escape) Close();
            };
            Controls.AddRange(new Control[] { lblTelefone, txbTelefone });
            ClientSize = new Size(300, 74);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "WhatsApp";
        }
    }
}
