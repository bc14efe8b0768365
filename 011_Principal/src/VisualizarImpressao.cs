using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Shows the text of a receipt before it goes to the printer. Imprimir sets imprimir to true;
    /// closing leaves it false.
    /// </summary>
    public class VisualizarImpressao : Form
    {
        public bool imprimir { get; set; }

        public VisualizarImpressao(string texto)
        {
            TextBox txbTexto = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Font = new Font(FontFamily.GenericMonospace, 9F), Location = new Point(12, 12), Size = new Size(400, 400), Text = (texto ?? "").Replace("\n", "\r\n") };
            Button btnImprimir = new Button { Text = "Imprimir", Location = new Point(224, 420), Size = new Size(88, 27) };
            Button btnFechar = new Button { Text = "Fechar", Location = new Point(324, 420), Size = new Size(88, 27) };
            btnImprimir.Click += (s, e) => { imprimir = true; Close(); };
            btnFechar.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { txbTexto, btnImprimir, btnFechar });
            this.ClientSize = new Size(424, 456);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Visualizar Impressão";
        }
    }
}
