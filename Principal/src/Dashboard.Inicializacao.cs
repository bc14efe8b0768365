using System;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Principal.Classes;

namespace Principal
{
    public partial class Dashboard : Form
    {
        private Conexao conn = new Conexao();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        BuscaParametros parametro = new BuscaParametros();
        string todasempresapainel = "";
        string empresa = "";

        public Dashboard()
        {
            InitializeComponent();
        }

        private void Dashboard_Load(object sender, EventArgs e)
        {
            cmbAnoBase.Text = DateTime.Now.ToString("yyyy");
            executa();
        }

        /// <summary>
        /// Full refresh: the company filter first, since every query pastes it in, then the
        /// panels, the sales chart and the alert cards.
        /// </summary>
        private void executa()
        {
            try
            {
                buscaEmpresa();
                AtualizaPainel();
                geraGraficoVendas();
                buscaCardAvisos();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// With the TodasEmpresasPainelComercial parameter at "S" the panel totals every company;
        /// otherwise empresa is the "and CodEmp = ..." fragment the queries append.
        /// </summary>
        void buscaEmpresa()
        {
            if (parametro.buscaParamentrosString("TodasEmpresasPainelComercial") == "S") todasempresapainel = "S";
            else todasempresapainel = "N";

            if (todasempresapainel == "S")
                empresa = "";
            else
                empresa = " and CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
        }

        /// <summary>
        /// Open registers (Status 'A') of the company with their cash balance: opening, sales,
        /// receipts and additions less withdrawals and returns, cash (DIN) only.
        /// </summary>
        private void buscaSaldoCaixa()
        {
            dgvSaldoCaixas.Rows.Clear();
            txbTotalSaldoCaixa.Text = "0,00";

            try
            {
                conn.desconectar();

                string sql = @"
                    SELECT
                        c.Terminal,
                        c.UsuarioAbertura,
                        CONVERT(varchar, c.Data, 103) AS Data,
                        ISNULL(SUM(CASE WHEN d.Tipo = 'ABERTURA' THEN d.DIN ELSE 0 END), 0) +
                        ISNULL(SUM(CASE WHEN d.Tipo = 'VENDA' THEN d.DIN ELSE 0 END), 0) +
                        ISNULL(SUM(CASE WHEN d.Tipo = 'RECEBIMENTO' THEN d.DIN ELSE 0 END), 0) +
                        ISNULL(SUM(CASE WHEN d.Tipo = 'ACRESCIMO' THEN d.DIN ELSE 0 END), 0) -
                        ISNULL(SUM(CASE WHEN d.Tipo = 'RETIRADA' THEN d.DIN ELSE 0 END), 0) -
                        ISNULL(SUM(CASE WHEN d.Tipo = 'DEVOLUCAO' THEN d.DIN ELSE 0 END), 0) AS Saldo
                    FROM CaixaC c
                    LEFT JOIN CaixaD d ON d.CodCaixaC = c.Codigo AND d.Terminal = c.Terminal
                    WHERE c.Status = 'A' AND c.CodEmp = @CodEmp
                    GROUP BY c.Codigo, c.Terminal, c.UsuarioAbertura, c.Data
                    ORDER BY c.Terminal";

                using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                {
                    cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            decimal saldo = reader["Saldo"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["Saldo"]);

                            dgvSaldoCaixas.Rows.Add(
                                reader["Terminal"].ToString(),
                                saldo.ToString("N2"),
                                reader["UsuarioAbertura"].ToString(),
                                reader["Data"].ToString()
                            );
                        }
                    }
                }

                conn.desconectar();

                txbTotalSaldoCaixa.Text = dgvSaldoCaixas.Rows.Cast<DataGridViewRow>()
                    .Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0))
                    .ToString("N2");

                dgvSaldoCaixas.ClearSelection();
            }
            catch (Exception ex)
            {
                conn.desconectar();
                MessageBox.Show(ex.Message);
            }
        }

        // Stand-ins for the outside AI service (Classes.api.openai) that the Lucro and Compras tabs
        // consult for advice: that service can't be had here, so these do nothing and the tabs
        // show their grids alone.
        private Task buscaIALucroAsync() => Task.CompletedTask;

        private Task buscaIAComprasAsync() => Task.CompletedTask;
    }
}
