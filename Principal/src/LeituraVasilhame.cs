using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>Reads the code of the returnable container brought back; codigo is "" when cancelled.</summary>
    public class LeituraVasilhame : Form
    {
        public string codigo { get; set; } = "";

        public LeituraVasilhame()
        {
            Label lbl = new Label { Text = "Leia o código do vasilhame", Location = new Point(12, 12), AutoSize = true };
            TextBox txb = new TextBox { Location = new Point(12, 32), Size = new Size(200, 20) };
            this.Controls.AddRange(new Control[] { lbl, txb });
            this.KeyPreview = true;
            this.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return) { codigo = txb.Text.Trim(); e.SuppressKeyPress = true; Close(); }
                else if (e.KeyCode == Keys.Escape) { codigo = ""; Close(); }
            };
            this.ClientSize = new Size(226, 66);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Vasilhame";
        }
    }
}
