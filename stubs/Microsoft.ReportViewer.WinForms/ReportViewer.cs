// Stand-in for the ReportViewer control (Microsoft.Reporting.WinForms). No report layout (.rdlc)
// is read or rendered: RefreshReport shows the parameters the form gave as text and each data
// source as a read-only grid, and the toolbar's PDF button saves that same content through
// LocalReport.Render("PDF").
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }

    public enum ZoomMode
    {
        PageWidth,
        Percent
    }

    public class ServerReport
    {
        public string BearerToken { get; set; }
    }

    public class ReportViewer : UserControl
    {
        private readonly ToolStrip barra = new ToolStrip();
        private readonly TextBox txtParametros = new TextBox();
        private readonly TabControl abasDados = new TabControl();

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            ServerReport = new ServerReport();
            txtParametros.Multiline = true;
            txtParametros.ReadOnly = true;
            txtParametros.ScrollBars = ScrollBars.Vertical;
            txtParametros.Dock = DockStyle.Top;
            txtParametros.Height = 90;
            abasDados.Dock = DockStyle.Fill;
            barra.Items.Add("Exportar PDF", null, (s, e) => ExportarPdf());
            Controls.Add(abasDados);
            Controls.Add(txtParametros);
            Controls.Add(barra);
        }

        public LocalReport LocalReport { get; }
        public ServerReport ServerReport { get; }
        public DisplayMode DisplayMode { get; private set; }
        /// <summary>
        /// Kept but never applied to the view.
        /// </summary>
        public ZoomMode ZoomMode { get; set; }

        /// <summary>
        /// Only stores the mode; the view stays the same, whereas the ReportViewer control switches
        /// to a print-preview page layout.
        /// </summary>
        public void SetDisplayMode(DisplayMode mode)
        {
            DisplayMode = mode;
        }

        /// <summary>Shows the report's current parameters and data sources.</summary>
        public void RefreshReport()
        {
            txtParametros.Text = LocalReport.TextoParametros().Replace("\n", Environment.NewLine);
            abasDados.TabPages.Clear();
            foreach (ReportDataSource fonte in LocalReport.DataSources)
            {
                TabPage aba = new TabPage(fonte.Name);
                DataGridView grade = new DataGridView
                {
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    RowHeadersVisible = false,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells,
                    DataSource = fonte.Value
                };
                aba.Controls.Add(grade);
                abasDados.TabPages.Add(aba);
            }
        }

        private void ExportarPdf()
        {
            using (SaveFileDialog dialogo = new SaveFileDialog { Filter = "PDF|*.pdf", FileName = "Relatorio.pdf" })
            {
                if (dialogo.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllBytes(dialogo.FileName, LocalReport.Render("PDF"));
            }
        }
    }
}
