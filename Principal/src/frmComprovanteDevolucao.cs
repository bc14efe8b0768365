/*
 * Shows a devolução receipt in a maximized ReportViewer, using the embedded report named in the
 * designer. The constructor works out the net total, turns each header value and the company logo
 * location into a named report parameter, and keeps the caller's item table in a field. That table
 * is bound to the report only when the Load event runs, so the parameters are set before the data
 * is attached. KeyPreview is set in the designer, which lets the Escape handler close the window.
 */
using Microsoft.Reporting.WinForms;
using Principal.Classes;
using System;
using System.Windows.Forms;

namespace Principal
{
    public partial class frmComprovanteDevolucao : Form
    {
        /// <summary>
        /// The constructor replaces this with the caller's table, which Load binds as DataSet1.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        Conexao conn = new Conexao();
        System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();
        Principal.Classes.LogoEmpresa logoempresa = new Principal.Classes.LogoEmpresa();
        /// <summary>
        /// The INI path is built from the process working directory, which is not always the folder
        /// that holds the executable.
        /// </summary>
        IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString()+@"\Parametros.ini");
        public frmComprovanteDevolucao(string pedido, string cliente, string formapagto, string vendedor, string terminal, string data, System.Data.DataTable dt, string totalvenda, string empresa,string desconto, bool utilizaservico, string cidadeempresa, string telefoneempresa, string ufempresa, string bairroempresa, string enderecoempresa, string endereco_cliente, string bairro_cliente, string cidade_cliente, string celular_cliente, string data_criacao,string codigo_empresa)
        {
            InitializeComponent();
            this.dt = dt;
            // Both strings are parsed with the current culture, so null throws
            // ArgumentNullException and non-numeric text throws FormatException before any
            // parameter is set; under a comma-decimal culture "150,00" minus "20,00" gives 130.
            float totalvenda2 = (float.Parse(totalvenda)) - (float.Parse(desconto));
            string servidor = ini.IniReadValue("CONEXAO", "Servidor");

            // This must be on before rendering so the report can load an image from outside the
            // report, such as the logo whose location arrives through the path parameter.
            this.reportViewer1.LocalReport.EnableExternalImages = true;
            ReportParameter rp = new ReportParameter();
            rp.Name = "path";
            rp.Values.Add(logoempresa.buscaLogoEmpresa(codigo_empresa));
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { rp });

            // Each call sets one parameter and keeps those set earlier; every name must match a
            // parameter declared in the embedded report.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Pedido", pedido));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Cliente", cliente));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Vendedor", vendedor));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Terminal", terminal));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Data", data));
            // N2 gives two decimals and culture group separators, e.g. 1234.5 becomes "1,234.50"
            // under en-US.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TotalVenda", totalvenda2.ToString("N2")));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("NomeEmpresa", empresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("CidadeEmpresa", cidadeempresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("BairroEmpresa", bairroempresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TelefoneEmpresa", telefoneempresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("UFEmpresa", ufempresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("EnderecoEmpresa", enderecoempresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("EnderecoCliente", endereco_cliente));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("BairroCliente", bairro_cliente));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("CidadeCliente", cidade_cliente));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("CelularCliente", celular_cliente));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("DataCriacao", data_criacao));

            this.reportViewer1.SetDisplayMode(DisplayMode.Normal);
            this.reportViewer1.ZoomMode = ZoomMode.PageWidth;

            this.reportViewer1.RefreshReport();
        }       

        private void frmComprovanteDevolucao_Load(object sender, EventArgs e)
        {
            
            // Clearing first leaves only this table bound; the name DataSet1 must match the
            // dataset in the report definition.
            reportViewer1.LocalReport.DataSources.Clear();
                    reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSet1", this.dt));            
            this.reportViewer1.RefreshReport();
        }

        private void frmComprovanteDevolucao_KeyDown(object sender, KeyEventArgs e)
        {
            // The form sees Escape before the viewer because KeyPreview is set in the
            // designer.
            if (e.KeyCode == Keys.Escape)
            {
                // Closing a form opened with Show also disposes it, while one opened with
                // ShowDialog just ends the dialog.
                this.Close();
            }
        }
    }
}
