/*
 * Shows the cash-closing report from the embedded Caixa.rdlc in a maximized viewer. The caller
 * computes every figure and passes each one as an already formatted string. The constructor
 * forwards these strings unchanged as report parameters, together with a logo path looked up by
 * company code. The caller's DataTable is only stored in the constructor and is bound as the
 * report's data source in the Load handler, which runs later, when the form is first shown. Esc
 * closes the form.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Data;
using System.Data.SqlClient;
using Principal.Classes;

namespace Principal.Relatorios
{
    public partial class frmCaixa : Form
    {
        /// <summary>
        /// Starts as an empty table and is replaced by the caller's table in the constructor; Load
        /// binds whatever this field holds at that moment.
        /// </summary>
        DataTable dt = new System.Data.DataTable();
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        LogoEmpresa logoempresa = new LogoEmpresa();

        /// <summary>
        /// The path is built from the process's current working directory, so it follows where the
        /// program was started from, not the folder of the executable.
        /// </summary>
        IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + @"\Parametros.ini");

        /// <summary>
        /// Every value is set as text, so the report shows exactly the formatting the caller chose;
        /// each parameter name used below must match one declared in Caixa.rdlc.
        /// </summary>
        public frmCaixa(string terminal, string data, string empresa, string enderecoempresa, string telefoneempresa, string cidadeempresa, string bairroempresa, string ufempresa, string codigo_empresa, string venda_din, string venda_chv, string venda_chp, string venda_crc, string venda_crd, string venda_pix, string total_vendas, string recebimento_din , 
            string recebimento_chv , 
            string recebimento_chp , 
            string recebimento_crc ,
            string recebimento_pix , 
            string total_recebimento , 
            string troco_inicial , 
            string retiradas,
            string acrescimos , 
            string devolucoes , 
            string valor_real_caixa, DataTable dt)
        {
            // Must come first: reportViewer1 is created inside InitializeComponent, and every
            // SetParameters call below would hit a null reference without it.
            InitializeComponent();
            string servidor = ini.IniReadValue("CONEXAO", "Servidor");

            this.dt = dt;

            // Lets the report load an image from an outside path, which the path parameter below
            // supplies for the company logo.
            reportViewer1.LocalReport.EnableExternalImages = true;
            ReportParameter parameter = new ReportParameter();
            parameter.Name = "path";
            parameter.Values.Add(logoempresa.buscaLogoEmpresa(codigo_empresa));
            reportViewer1.LocalReport.SetParameters(parameter);

            
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Terminal", terminal));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Data", data));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("NomeEmpresa", empresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("EnderecoEmpresa", enderecoempresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TelefoneEmpresa", telefoneempresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("CidadeEmpresa", cidadeempresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("UFEmpresa", ufempresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("BairroEmpresa", bairroempresa));

            // SET DAS VENDAS
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("VendaDIN", venda_din));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("VendaCHV", venda_chv));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("VendaCHP", venda_chp));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("VendaCRC", venda_crc));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("VendaCRD", venda_crd));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("VendaPIX", venda_pix));
            // TotalVendas and the other totals are not summed here; the report shows the caller's
            // values as given.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TotalVendas", total_vendas));

            // SET DOS RECEBIMENTOS
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("RecebDIN", recebimento_din));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("RecebCHV", recebimento_chv));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("RecebCHP", recebimento_chp));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("RecebCRC", recebimento_crc));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("RecebPIX", recebimento_pix));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TotalRecebimentos", total_recebimento));

            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TrocoInicial", troco_inicial));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Acrescimos", acrescimos));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Retiradas", retiradas));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Devolucoes", devolucoes));
            // The report's TotalCaixa parameter receives the caller's valor_real_caixa.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TotalCaixa", valor_real_caixa));

            // Print layout with percent zoom shows the page as it will print; this first refresh
            // renders before any data source is attached.
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.Percent;
            reportViewer1.RefreshReport();
        }

        private void frmCaixa_Load(object sender, EventArgs e)
        {
            // Clearing first keeps a repeated Load from stacking a second source; the name
            // DataSet1 must match the dataset declared in the report definition.
            this.reportViewer1.LocalReport.DataSources.Clear();
            this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", dt));
            // Rendering again picks up both the parameters set in the constructor and the attached
            // rows.
            this.reportViewer1.RefreshReport();
            this.reportViewer1.RefreshReport();

        }

        private void frmCaixa_KeyDown(object sender, KeyEventArgs e)
        {
            // Esc closes the form; KeyPreview lets the form see it before the viewer does.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
