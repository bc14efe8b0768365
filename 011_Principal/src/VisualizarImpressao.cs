using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Shows the text of a receipt before it goes to the printer; Imprimir sets imprimir, closing
    /// the window prints nothing.
    /// </summary>
    public class VisualizarImpressao : Form
    {
        public bool imprimir { get; set; }

        public VisualizarImpressao(string texto)
        {
            TextBox txbTexto = new TextBox { Name = "txbTexto", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Font = new Font(FontFamily.GenericMonospace, 9F), Location = new Point(12, 12), Size = new Size(360, 400), Text = (texto ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n") };
            Button btnImprimir = new Button { Name = "btnImprimir", Text = "Imprimir", Location = new Point(272, 420), Size = new Size(100, 27) };
            btnImprimir.Click += (s, e) => { imprimir = true; Close(); };
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            Controls.AddRange(new Control[] { txbTexto, btnImprimir });
            ClientSize = new Size(384, 458);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Visualizar impressão";
        }
    }
}
