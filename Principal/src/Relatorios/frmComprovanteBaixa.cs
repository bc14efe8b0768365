/*
 * Shows a payment receipt from the embedded ComprovanteBaixa.rdlc. The constructor sets a logo
 * path and reads the company's address, district, city, state and phone from the Empresa table by
 * company code. It passes these, along with the caller's client, date and totals, as text report
 * parameters. The caller's DataTable is kept and bound as DataSet1 when the form loads. Esc closes
 * the form.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Data;
using System.Data.SqlClient;
using Principal.Classes;

namespace Principal.Relatorios
{
    public partial class frmComprovanteBaixa : Form
    {
        
        IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        LogoEmpresa logoempresa = new LogoEmpresa();
        DataTable dt = new System.Data.DataTable();
        /// <summary>
        /// The company name comes from the caller, while the address fields come from the database
        /// query below; cpfCNPJCliente feeds the report's CPF parameter.
        /// </summary>
        public frmComprovanteBaixa(string cliente, DataTable dt, string empresa, string data_impressao, string codigo_empresa, string total_geral, string acrescimo, string desconto, string total_baixa, string cpfCNPJCliente)
        {
            // Runs before anything touches reportViewer1, which it creates.
            InitializeComponent();

            this.dt = dt;
            string servidor = ini.IniReadValue("CONEXAO", "Servidor");

            // Needed for the logo image loaded from the path returned by buscaLogoEmpresa.
            reportViewer1.LocalReport.EnableExternalImages = true;
            ReportParameter parameter = new ReportParameter();
            parameter.Name = "path";
            parameter.Values.Add(logoempresa.buscaLogoEmpresa(codigo_empresa));
            reportViewer1.LocalReport.SetParameters(parameter);

            // Empty defaults: if no company row matches, the report still gets a value for each of
            // these parameters.
            string endereco = "";
            string cidade = "";
            string bairro = "";
            string uf = "";
            string telefone = "";

            conn.desconectar();
            // Many columns are selected, but only Endereco, Estado, Bairro, Cidade and Telefone
            // are read below; the code is passed as a parameter, not joined into the SQL text.
            string select = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFCE, IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT, Estado FROM Empresa WHERE Codigo = @codigo";
            SqlCommand comandoEmpresa = new SqlCommand(select, conn.conectar());
            // A null company code is sent as an empty string.
            comandoEmpresa.Parameters.AddWithValue("@codigo", codigo_empresa ?? "");
            conn.conectar();
            SqlDataReader drEmpresa;
            drEmpresa = comandoEmpresa.ExecuteReader();
            // Only the first matching row is read.
            if (drEmpresa.Read())
            {
                // ToString on a database null gives an empty string, so missing columns show as
                // blank.
                endereco = drEmpresa["Endereco"].ToString();
                uf = drEmpresa["Estado"].ToString();
                bairro = drEmpresa["Bairro"].ToString();
                cidade = drEmpresa["Cidade"].ToString();
                telefone = drEmpresa["Telefone"].ToString();
            }
            conn.desconectar();

            // Each name must match a parameter declared in ComprovanteBaixa.rdlc.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Cliente", cliente));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("NomeEmpresa", empresa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("EnderecoEmpresa", endereco));            
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("CidadeEmpresa", cidade));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("BairroEmpresa", bairro));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("UFEmpresa", uf));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TelefoneEmpresa", telefone));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("DataImpressao", data_impressao));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TotalGeral", total_geral));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Acrescimo", acrescimo));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Desconto", desconto));
            // TotalPago shows the caller's total_baixa as given; acrescimo and desconto are only
            // displayed, not applied here.
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("TotalPago", total_baixa));
            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("CPF", cpfCNPJCliente));

            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.Percent;
            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Runs after the constructor, so dt already holds the caller's table; clearing first
        /// prevents a duplicate DataSet1 source.
        /// </summary>
        private void frmComprovanteBaixa_Load(object sender, EventArgs e)
        {
            this.reportViewer1.LocalReport.DataSources.Clear();
            this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", dt));
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// The handler is wired in the designer but does nothing; Escape is handled in KeyDown.
        /// </summary>
        private void frmComprovanteBaixa_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        private void frmComprovanteBaixa_KeyDown(object sender, KeyEventArgs e)
        {            
            // Esc closes the form; KeyPreview routes the key to the form first.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
