/*
 * Shows a profitability report for products, internal services and external services over a date
 * range, filled only from text parameters. The constructor turns each caller string into a named
 * report parameter, prefixing money with "R$ " and percentages with "% ", then sets the display
 * mode and renders. When the form is shown, the Load handler clears the viewer's data sources and
 * renders again, so the page holds only the parameter values set in the constructor.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Principal.Relatorios
{
    public partial class frmRelLucratividadeProdutoServico : Form
    {
        IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
        Conexao conn = new Conexao();
        System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();

        /// <summary>
        /// Callers pass bare numbers as text; the symbols are added here, e.g. "150,00" becomes "R$
        /// 150,00" and "12,5" becomes "% 12,5".
        /// </summary>
        public frmRelLucratividadeProdutoServico(string nomeEmpresa, 
        string dataInicio, 
        string dataFim, 
        string totalBrutoProduto, 
        string descontosProduto, 
        string totalLiquidoProduto, 
        string totalCustoProduto, 
        string totalLucroProduto, 
        string PercentualLucroProduto, 
        string totalInterna, 
        string descontoInterna, 
        string totalLiquidoInterna, 
        string salariosInterna, 
        string despesasInterna, 
        string lucroInterna, 
        string percentualLucroInterna, 
        string totalExterna, 
        string custoTerceiroExterna, 
        string lucroExterna, 
        string percentualLucroExterna, 
        string totalGeral, 
        string descontoGeral, 
        string totalLiquidoGeral, 
        string custoGeral, 
        string lucroGeral, 
        string percentualLucroGeral)
        {
            // Creates the designer controls, reportViewer1 among them, so it has to run before any
            // SetParameters call below.
            InitializeComponent();
            
            // Any failure is shown as a message and the form still opens; parameters set before
            // the failure keep their values.
            try
            {
                // Dates and the company name pass through unchanged, so whatever format the caller
                // used is what prints.
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("NomeEmpresa", nomeEmpresa));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("DataInicio", dataInicio));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("DataFim", dataFim));
                // The prefix is added even to empty input: an empty totalBrutoProduto prints as
                // "R$ " alone, and a null one gives the same, since string concatenation treats
                // null as empty.
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalBrutoProduto", "R$ " + totalBrutoProduto));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("DescontosProduto", "R$ " + descontosProduto));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalLiquidoProduto", "R$ " + totalLiquidoProduto));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalCustoProduto", "R$ " + totalCustoProduto));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalLucroProduto", "R$ " + totalLucroProduto));
                // The percent sign is placed before the number, matching the currency prefix
                // style.
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("PercentualLucroProduto", "% " + PercentualLucroProduto));
                // Internal services carry two cost lines, salaries and expenses, where products
                // have a single cost total.
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalInterna", "R$ " + totalInterna));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("DescontoInterna", "R$ " + descontoInterna));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalLiquidoInterna", "R$ " + totalLiquidoInterna));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("SalariosInterna", "R$ " + salariosInterna));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("DespesasInterna", "R$ " + despesasInterna));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("LucroInterna", "R$ " + lucroInterna));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("PercentualLucroInterna", "% " + percentualLucroInterna));
                // External services have no discount or net-total parameter; their cost is one
                // third-party figure.
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalExterna", "R$ " + totalExterna));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("CustoTerceiroExterna", "R$ " + custoTerceiroExterna));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("LucroExterna", "R$ " + lucroExterna));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("PercentualLucroExterna", "% " + percentualLucroExterna));
                // The general block is taken as computed by the caller; nothing here sums the
                // three sections or checks them against it.
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalGeral", "R$ " + totalGeral));
                // The report parameter is named DescontosGeral, plural, unlike the argument; the
                // name must match the rdlc exactly.
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("DescontosGeral", "R$ " + descontoGeral));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalLiquidoGeral", "R$ " + totalLiquidoGeral));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("CustoGeral", "R$ " + custoGeral));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("LucroGeral", "R$ " + lucroGeral));
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("PercentualLucroGeral", "% " + percentualLucroGeral));

                // Print layout with Percent zoom, as in the other report forms.
                reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
                reportViewer1.ZoomMode = ZoomMode.Percent;
                // This first render uses parameters alone; the Load handler renders again once the
                // data sources are cleared.
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // Only the message text is shown, and every call after the failing one is skipped,
                // including the display mode, zoom and refresh.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs after the constructor has finished, when the form is first shown.
        /// </summary>
        private void frmRelLucratividadeProdutoServico_Load(object sender, EventArgs e)
        {
            // No data source is added; this report is driven only by parameters.
            this.reportViewer1.LocalReport.DataSources.Clear();
            // Clearing data sources leaves the parameter values set in the constructor in place
            // for this render.
            this.reportViewer1.RefreshReport();
        }

        private void frmRelLucratividadeProdutoServico_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc closes the form; KeyPreview lets the form handle it before the viewer.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
