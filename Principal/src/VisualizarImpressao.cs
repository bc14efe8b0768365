/*
 * Shows receipt text read-only in a monospaced box and reports through imprimir whether Imprimir
 * was clicked. Fechar, Escape and the close box leave it false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>Preview of a receipt's text before printing; imprimir is set when the user confirms.</summary>
    public class VisualizarImpressao : Form
    {
        public bool imprimir { get; set; }

        public VisualizarImpressao(string texto)
        {
            // Removes tag-like markup and turns each \n into a Windows line break, because a
            // multiline TextBox does not break on \n alone. For example, "<b>TOTAL</b>\n10,00"
            // shows TOTAL and 10,00 on two lines, and null text shows an empty box.
            TextBox txb = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Font = new Font(FontFamily.GenericMonospace, 9F), Location = new Point(8, 8), Size = new Size(400, 420),
                Text = System.Text.RegularExpressions.Regex.Replace(texto ?? "", "</?[a-zA-Z_0-9]+>", "").Replace("\n", Environment.NewLine) };
            Button btnImprimir = new Button { Text = "Imprimir", Location = new Point(228, 436), Size = new Size(85, 27) };
            Button btnFechar = new Button { Text = "Fechar", Location = new Point(323, 436), Size = new Size(85, 27), DialogResult = DialogResult.Cancel };
            btnImprimir.Click += (s, e) => { imprimir = true; Close(); };
            this.Controls.AddRange(new Control[] { txb, btnImprimir, btnFechar });
            this.CancelButton = btnFechar;
            this.ClientSize = new Size(416, 472);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Visualizar Impressão";
        }
    }
}
