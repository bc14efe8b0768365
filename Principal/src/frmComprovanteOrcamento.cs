/*
 * Shows an orçamento printout in a maximized ReportViewer, using the embedded report set in the
 * designer. The constructor works out a net total from the subtotal and discount strings and keeps
 * both raw strings too. It turns these, the company and client details, vehicle plate, dates,
 * observation and logo location into named report parameters. It also keeps two DataTables in
 * fields, and the Load event binds them as DataSet1 and DataSet2. Escape closes the window because
 * the designer enables KeyPreview.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Principal.Classes;

namespace Principal
{
    public partial class frmComprovanteOrcamento : Form
    {
        /// <summary>
        /// Holds the constructor argument of the same name.
        /// </summary>
        bool utilizaservico;
        System.Data.DataTable dt = new System.Data.DataTable();
        /// <summary>
        /// Bound as DataSet2 in Load; the constructor replaces this empty table with the caller's
        /// second table.
        /// </summary>
        System.Data.DataTable dts = new System.Data.DataTable();
        Conexao conn = new Conexao();
        System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();
        Principal.Classes.LogoEmpresa logoempresa = new Principal.Classes.LogoEmpresa();
        /// <summary>
        /// The path depends on the working directory at the moment the form is created.
        /// </summary>
        IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString()+@"\Parametros.ini");
        public frmComprovanteOrcamento(string pedido, string cliente, string formapagto, string vendedor, string terminal, string data, System.Data.DataTable dt, string totalvenda, string empresa,string desconto, bool utilizaservico, System.Data.DataTable dts, string cidadeempresa, string telefoneempresa, string ufempresa, string bairroempresa, string enderecoempresa, string endereco_cliente, string bairro_cliente, string cidade_cliente, string celular_cliente, string data_movimento, string data_impressao,string codigo_empresa, string totalProduto, string totalServico, string placa, string cnpjEmpresa, string observacao,string email_empresa)
        {
            InitializeComponent();
            this.dt = dt;
            this.dts = dts;
            this.utilizaservico = utilizaservico;
            // float.Parse follows the current culture and throws on null or non-numeric input, so
            // a bad discount stops the form before the viewer is configured; "200.00" minus
            // "15.50" in en-US gives 184.5.
            float totalvenda2 = (float.Parse(totalvenda)) - (float.Parse(desconto));
            string servidor = ini.IniReadValue("CONEXAO", "Servidor");

            // The logo is referenced from outside the report through the path parameter, so
            // external images have to be allowed before the first render.
            this.reportViewer1.LocalReport.EnableExternalImages = true;
            ReportParameter rp = new ReportParameter();
            rp.Name = "path";
            rp.Values.Add(logoempresa.buscaLogoEmpresa(codigo_empresa));
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { rp });

            // Each parameter is set on its own and those set earlier stay in place; the names must
            // match the parameters declared in ComprovanteOrcamento.rdlc.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Pedido", pedido));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TotalProduto", totalProduto));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TotalServico", totalServico));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Cliente", cliente));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Vendedor", vendedor));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Terminal", terminal));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Data", data));
            // Only this value is computed and formatted; with 184.5 it shows "184.50" under en-US.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TotalVenda", totalvenda2.ToString("N2")));
            // Desconto and Subtotal pass through exactly as the caller formatted them, so they may
            // differ in style from TotalVenda.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Desconto",desconto));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Subtotal", totalvenda));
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
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("DataMovimento", data_movimento));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("DataImpressao", data_impressao));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Placa", placa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("CNPJEmpresa", cnpjEmpresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Observacao",observacao));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Email",email_empresa));

            this.reportViewer1.SetDisplayMode(DisplayMode.Normal);
            this.reportViewer1.ZoomMode = ZoomMode.PageWidth;

            // At this point no data source is attached; the tables are added in Load.
            this.reportViewer1.RefreshReport();
        }       

        private void frmComprovanteOrcamento_Load(object sender, EventArgs e)
        {
            
            // Clearing first means only the two tables below are bound, so a reload does not
            // duplicate DataSet entries.
            reportViewer1.LocalReport.DataSources.Clear();
            reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSet1", this.dt));
            // The second table is bound under DataSet2, matching the second dataset the report
            // uses.
            reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSet2", this.dts));
            this.reportViewer1.RefreshReport();
        }

        private void frmComprovanteOrcamento_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape reaches the form first because KeyPreview is set in the designer.
            if (e.KeyCode == Keys.Escape)
            {
                // For a modeless form this disposes it; for a form opened with ShowDialog it ends
                // the dialog.
                this.Close();
            }
        }
    }
}
