/*
 * Fills a sales and finance dashboard form with grids, totals, a monthly column chart and a
 * thermometer, all read from SQL Server. Loading starts in InicializarDashboardLeveAsync, which
 * blocks re-entry with a flag and then calls executaAsync. That method builds the company filter,
 * runs the grid loaders in AtualizaPainelLeveAsync, and then draws the chart, the warning cards
 * and the thermometer. Each step goes through ExecutarEtapaLeveAsync, which pauses first and skips
 * the step once the form is disposed. Every query shares one Conexao instance, and the text-box
 * totals are summed back from the grid cells the loaders just filled.
 */
using Microsoft.Toolkit.Uwp.Notifications;
using Principal;
using Principal.Classes;
using ServicosWin;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ACBrLib.PosPrinter;

namespace ZaldeNo.Aplicacoes
{
    public partial class Dashboard : Form
    {
        /// <summary>
        /// Printer passed in through the constructor and kept for the whole life of the form.
        /// </summary>
        private readonly ACBrPosPrinter posPrinter;
        /// <summary>
        /// Shared by every query method: each one passes conn.conectar() to its SqlCommand and
        /// calls conn.desconectar() before and after its work.
        /// </summary>
        private Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        BuscaParametros parametro = new BuscaParametros();
        /// <summary>
        /// Holds "S" or "N", set by buscaEmpresa from the TodasEmpresasPainelComercial parameter.
        /// </summary>
        string todasempresapainel = "";
        /// <summary>
        /// SQL fragment appended to the chart queries' WHERE clauses. An empty string means no
        /// company restriction; otherwise it is " and CodEmp = '&lt;current code&gt;'".
        /// </summary>
        string empresa = "";
        /// <summary>
        /// Re-entry guard for InicializarDashboardLeveAsync, so overlapping Load events never run
        /// two loads at the same time.
        /// </summary>
        bool carregandoDashboard = false;
        bool abaLucroCarregada = false;
        bool abaComprasCarregada = false;
        bool abaPerdendoDinheiroCarregada = false;
        decimal? valorAlertaCaixaCache = null;

        private IContainer components = null;
        private PanelPersonalizado panelPersonalizado8;
        private Label label12;
        private DataGridView dgvSecaoLucro;
        private PanelPersonalizado panelPersonalizado7;
        private Label label1;
        private DataGridView dgvProdutosMargem;
        private DataGridViewTextBoxColumn Produtoa;
        private DataGridViewTextBoxColumn Margem;
        private TabPage tbCompras;
        private Label label32;
        private PanelPersonalizado panelPersonalizado16;
        private Label label23;
        private DataGridView dgvProdutos;
        private PanelPersonalizado panelPersonalizado15;
        private Label label22;
        private Panel panel1;
        private TextBox txbTotalEstoqueCompra;
        private Label label7;
        private DataGridView dgvSugestaoEstoque;
        private Label label28;
        private PanelPersonalizado panelPersonalizado17;
        private TextBox txbTotalSaldoCaixa;
        private Label label24;
        private PanelPersonalizado panelPersonalizado18;
        private Label label27;
        private DataGridView dgvSaldoCaixas;
        private DataGridViewTextBoxColumn Term;
        private DataGridViewTextBoxColumn Saldo;
        private DataGridViewTextBoxColumn Usuario;
        private DataGridViewTextBoxColumn DataAbertura;
        private ThermometerControl thermo;
        private TabPage tabLucro;
        private Panel panel13;
        private Label label29;
        private DataGridView dgvProdutosRuptura;
        private Label lblTotalPerdendoDinheiroRuptura;
        private Label label30;
        private Label label31;
        private Panel panel12;
        private DataGridView dgvProdutosSemGiro;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn CustoUni;
        private DataGridViewTextBoxColumn Estoque;
        private DataGridViewTextBoxColumn CustoTotal;
        private Label lblValorPerdendoProdutosSemGiro;
        private Label label25;
        private TabPage tabPerdendoDinheiro;
        private PanelPersonalizado panelPersonalizado19;
        private TextBox txbPrevisaoResultado;
        private TextBox txbPrevisaoPagamento;
        private TextBox txbPrevisaoRecebimento;
        private Panel panel4;
        private Label label5;
        private PanelPersonalizado panelPersonalizado21;
        private Label label26;
        private Panel panel6;
        private Label label8;
        private Panel panel11;
        private Label label9;
        private DataGridViewTextBoxColumn CodConta;
        private DataGridView dgvResultadoFinanceiro;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn Venda;
        private DataGridViewTextBoxColumn Resultado;
        private Panel panel2;
        private TextBox txbTotalConta;
        private Label label2;
        private DataGridView dgvBancos;
        private DataGridViewTextBoxColumn Conta;
        private DataGridViewTextBoxColumn Valor;
        private TabControlPersonanlizado tabPainel;
        private TabPage tabGeral;
        private Panel panelPainel;
        private RJButton btnFechar;
        private UserControl pnlAvisos;
        private ComboBox cmbAnoBase;
        private PanelPersonalizado panelPersonalizado5;
        private TextBox lblTotalVendasMes;
        private PanelPersonalizado panelPersonalizado6;
        private Label label11;
        private PanelPersonalizado panelPersonalizado3;
        private TextBox lblQuantidadeVendas;
        private PanelPersonalizado panelPersonalizado4;
        private Label label4;
        private PanelPersonalizado panelPersonalizado1;
        private TextBox lblTicketMedio;
        private PanelPersonalizado panelPersonalizado2;
        private Label label10;
        private DataGridView dgvResultadoMensal;
        private DataGridViewTextBoxColumn TIPO;
        private DataGridViewTextBoxColumn Janeiro;
        private DataGridViewTextBoxColumn Fevereiro;
        private DataGridViewTextBoxColumn Marco;
        private DataGridViewTextBoxColumn Abril;
        private DataGridViewTextBoxColumn Maio;
        private DataGridViewTextBoxColumn Junho;
        private DataGridViewTextBoxColumn Julho;
        private DataGridViewTextBoxColumn Agosto;
        private DataGridViewTextBoxColumn Setembro;
        private DataGridViewTextBoxColumn Outubro;
        private DataGridViewTextBoxColumn Novembro;
        private DataGridViewTextBoxColumn Dezembro;
        private DataGridViewTextBoxColumn Total;
        private Panel panel9;
        private TextBox lblTotalVendas;
        private Panel panel8;
        private Label label3;
        private TextBox lblPagarDia;
        private Label label6;
        private RJButton btnAtualiza;
        private iTalk_GroupBox iTalk_GroupBox2;
        private Chart graficoVendas;
        private DataGridView dgvVendas;
        private DataGridViewTextBoxColumn PGT;
        private DataGridViewTextBoxColumn TotalVend;
        private DataGridView dgvPagar;
        private Panel panel10;
        private TextBox lblVendasMes;
        private DataGridView dgvVendasMes;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn Documento;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn CodProduto;
        private DataGridViewTextBoxColumn Produto;
        private DataGridViewTextBoxColumn EstoqueMinimo;
        private DataGridViewTextBoxColumn EstoqueMaximo;
        private DataGridViewTextBoxColumn EstoqueAtual;
        private DataGridViewTextBoxColumn Sugestao;
        private DataGridViewTextBoxColumn CodProdutoa;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn MediaVendas;
        private DataGridViewTextBoxColumn SugestaoCompra;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn MediaVendasDiaria;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridView dgvOrdemAberto;
        private DataGridViewTextBoxColumn CodigoOS;
        private DataGridViewTextBoxColumn DataAberturaOS;
        private Panel panel3;
        private Label label13;

        /// <summary>
        /// InitializeComponent runs first so all the designer controls exist before any loader
        /// touches them.
        /// </summary>
        public Dashboard(ACBrPosPrinter posPrinter)
        {
            InitializeComponent();
            this.posPrinter = posPrinter;
        }

        /// <summary>
        /// Both Load handlers go to the same initializer, and its guard flag drops a second call
        /// while the first is still running.
        /// </summary>
        private async void Dashboard_Load(object sender, EventArgs e)
        {
            await InicializarDashboardLeveAsync();
        }

        private async void Painel_Load(object sender, EventArgs e)
        {
            await InicializarDashboardLeveAsync();
        }

        /// <summary>
        /// Prepares the controls, yields briefly so the form can paint, and then runs the full
        /// load. Any exception is shown in a message box instead of leaving the async void handler.
        /// </summary>
        private async Task InicializarDashboardLeveAsync()
        {
            // A call that arrives during a load returns at once and is not queued, so it is simply
            // lost.
            if (carregandoDashboard)
                return;

            carregandoDashboard = true;

            try
            {
                // Removing the handler before adding it keeps exactly one subscription, even when
                // initialization runs again; otherwise every reload would attach the formatter one
                // more time.
                dgvResultadoFinanceiro.CellFormatting -= dgvResultadoFinanceiro_CellFormatting;
                dgvResultadoFinanceiro.CellFormatting += dgvResultadoFinanceiro_CellFormatting;

                // Puts the current four-digit year into the year selector before any data is
                // loaded.
                cmbAnoBase.Text = DateTime.Now.ToString("yyyy");

                // The short await hands control back to the message loop, so the empty form is
                // drawn before the queries start.
                await Task.Delay(50);

                await executaAsync();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
            finally
            {
                // Clearing the flag in finally means a failed load does not block every later
                // load.
                carregandoDashboard = false;
            }
        }

        /// <summary>
        /// Fire-and-forget wrapper for callers that cannot await; executaAsync catches and shows
        /// its own exceptions.
        /// </summary>
        private async void executa()
        {
            await executaAsync();
        }

        /// <summary>
        /// Order matters here. buscaEmpresa must run before geraGraficoVendas because the chart SQL
        /// reads the empresa field. The grid loaders run before the chart, warnings and
        /// thermometer, and each of those is spaced by ExecutarEtapaLeveAsync.
        /// </summary>
        private async Task executaAsync()
        {
            try
            {
                buscaEmpresa();

                // comando gets the connection returned by conectar, and desconectar is called
                // right after, so each loader that follows opens its own connection.
                comando.Connection = conn.conectar();

                conn.desconectar();

                await AtualizaPainelLeveAsync();

                await ExecutarEtapaLeveAsync(() =>
                {
                    geraGraficoVendas();
                });

                await ExecutarEtapaLeveAsync(() =>
                {
                    buscaCardAvisos();
                });

                await ExecutarEtapaLeveAsync(() =>
                {
                    buscaDadosTermometro();
                });
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// The action runs after the await on the caller's context (the UI thread for these form
        /// events), so actions may use controls directly. IsDisposed is checked both before and
        /// after the 80 ms wait because the user can close the form during the pause.
        /// </summary>
        private async Task ExecutarEtapaLeveAsync(Action acao)
        {
            if (this.IsDisposed)
                return;

            await Task.Delay(80);

            if (this.IsDisposed)
                return;

            acao();
        }

        /// <summary>
        /// Sets the thermometer's goal to the average monthly sales of the six full months before
        /// the current one, and its value to the sales so far this month. For example, six months
        /// summing to 600000 give a goal of 100000, and 85000 this month reaches 0.85 of it. Both
        /// queries always filter by parametros.CodEmpresa, whatever the empresa field says. If
        /// either figure is zero, the thermometer is left as it was.
        /// </summary>
        public void buscaDadosTermometro()
        {
            float MetaVendas = 0;
            float MetaVendaAtual = 0;

            conn.desconectar();

            // The window runs from the first day of the month six months back up to, but not
            // including, the first day of this month. Months with no sales form no group, so AVG
            // divides only by the months that had sales.
            string consulta = "SELECT isnull(AVG(VendaMes),0) AS MetaVendasUltimos6Meses FROM (SELECT YEAR(DataMovimento) AS Ano, MONTH(DataMovimento) AS Mes, SUM(TotalVenda) AS VendaMes FROM VendaC WHERE CodEmp = @CodEmp and DataMovimento >= DATEADD(MONTH,-6,DATEADD(DAY,1-DAY(GETDATE()),CAST(GETDATE() AS DATE))) AND DataMovimento < DATEADD(DAY,1-DAY(GETDATE()),CAST(GETDATE() AS DATE)) GROUP BY YEAR(DataMovimento), MONTH(DataMovimento)) AS VendasPorMes ";

            SqlCommand cmd = new SqlCommand(consulta, conn.conectar());
            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            conn.conectar();

            SqlDataReader reader = cmd.ExecuteReader();

            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // The aggregate returns a single row, and ISNULL turns an empty window into 0,
                    // so the loop reads one value.
                    MetaVendas = float.Parse(reader["MetaVendasUltimos6Meses"].ToString());
                }
            }
            conn.desconectar();

            // With no sales history there is no goal, so the query for the current month is
            // skipped.
            if (MetaVendas > 0)
            {
                conn.desconectar();
                // This query counts from the first day of the current month up to, but not
                // including, the first day of the next month.
                string consulta1 = "SELECT isnull(SUM(TotalVenda),0) AS VendaMesAtual FROM VendaC WHERE DataMovimento >= DATEADD(DAY,1-DAY(GETDATE()),CAST(GETDATE() AS DATE))" +
                                         " AND DataMovimento < DATEADD(MONTH,1,DATEADD(DAY,1-DAY(GETDATE()),CAST(GETDATE() AS DATE))) and CodEmp = @CodEmp";

                SqlCommand cmd1 = new SqlCommand(consulta1, conn.conectar());
                cmd1.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                conn.conectar();

                SqlDataReader reader1 = cmd1.ExecuteReader();

                if (reader1.HasRows)
                {
                    while (reader1.Read())
                    {
                        MetaVendaAtual = float.Parse(reader1["VendaMesAtual"].ToString());
                    }
                }
                conn.desconectar();

                // Limits and colours are applied only when this month already has sales, so an
                // empty month keeps whatever the control showed before.
                if (MetaVendaAtual > 0)
                {
                    // --- CONFIGURANDO TERMÔMETRO ---
                    thermo.Maximum = MetaVendas;
                    thermo.Value = MetaVendaAtual;

                    // Limites
                    thermo.GreenThreshold = 0.80f;
                    thermo.YellowThreshold = 0.50f;

                    // Cores Personalizadas
                    thermo.ColorLow = Color.FromArgb(178, 34, 34);     // Vermelho (Recuo)
                    thermo.ColorMid = Color.FromArgb(204, 153, 0);     // Amarelo (Atenção)
                    thermo.ColorHigh = Color.FromArgb(21, 100, 148);
                }

            }

        }

        /// <summary>
        /// Lists each open cash register (Status 'A') of the current company with its cash (DIN)
        /// balance. The balance is opening + sales + receipts + additions − withdrawals − returns;
        /// for example 100 + 450 + 0 + 0 − 200 − 0 = 350. The LEFT JOIN keeps registers that have
        /// no movements, and they show 0.
        /// </summary>
        private void buscaSaldoCaixa()
        {
            // The grid and total are reset first, so an exception leaves an empty grid and 0,00
            // rather than stale figures.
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
                    // Unlike the chart, this query always uses the current company, passed as a
                    // parameter.
                    cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Defensive DBNull check so the row still shows 0,00 if the saldo
                            // comes back null.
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

                // The total sums column 1, which holds strings already formatted with N2. Reading
                // them back with Convert.ToDecimal relies on the same current culture that
                // formatted them.
                txbTotalSaldoCaixa.Text = dgvSaldoCaixas.Rows.Cast<DataGridViewRow>()
                    .Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0))
                    .ToString("N2");

                dgvSaldoCaixas.ClearSelection();
            }
            catch (Exception ex)
            {
                // The connection is also released on failure before the message is shown.
                conn.desconectar();
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// A parameter value of exactly "S" gives an empty filter (all companies); any other value
        /// limits the chart queries to parametros.CodEmpresa, quoted as a string literal.
        /// </summary>
        void buscaEmpresa()
        {

            if (parametro.buscaParamentrosString("TodasEmpresasPainelComercial") == "S") todasempresapainel = "S";
            else todasempresapainel = "N";

            if (todasempresapainel == "S")
                empresa = "";
            else
            {
                empresa = " and CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
            }
        }

        /// <summary>
        /// Draws this year's revenue per month as columns, each labelled with its change from the
        /// previous month. The work is wrapped in Invoke on the chart control, so every query and
        /// control update runs on the chart's UI thread. Any error is shown in a message box, and
        /// the chart may then stay cleared.
        /// </summary>
        void geraGraficoVendas()
        {
            try
            {
                graficoVendas.Invoke(new MethodInvoker(() =>
                {
                    graficoVendas.Series.Clear();
                    graficoVendas.Titles.Clear();
                    graficoVendas.Legends.Clear();
                    // Series, titles, legends and custom labels are cleared so a redraw does not
                    // stack up a second series or old labels.
                    graficoVendas.ChartAreas[0].AxisX.CustomLabels.Clear();
                    graficoVendas.ChartAreas[0].AxisY.CustomLabels.Clear();

                    int AnoAtual = DateTime.Now.Year;
                    int AnoAnterior = AnoAtual - 1;

                    decimal[] vendas = new decimal[12];

                    conn.desconectar();
                    // Revenue is non-'A' sales that have no service order link, plus service
                    // orders by their closing date. A sale tied to a service order is counted
                    // through OrdemServicoC instead. UNION ALL can return two rows for the same
                    // month, and both go into the same array slot.
                    string sql = $@"
                SELECT MONTH(DataMovimento) Mes, SUM(TotalVenda) Total
                FROM VendaC
                WHERE Status <> 'A'
                  AND YEAR(DataMovimento) = {AnoAtual}
                  {empresa} AND CodOrdemServicoC IS NULL
                GROUP BY MONTH(DataMovimento)

                UNION ALL

                SELECT MONTH(DataFechamento) Mes, SUM(TotalOS) Total
                FROM OrdemServicoC
                WHERE YEAR(DataFechamento) = {AnoAtual}
                  {empresa}
                GROUP BY MONTH(DataFechamento)
            ";

                    using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // SQL months 1–12 map to array indices 0–11, so March (3) goes to
                            // index 2.
                            int mes = Convert.ToInt32(dr["Mes"]) - 1;
                            vendas[mes] += Convert.ToDecimal(dr["Total"]);
                        }
                    }

                    conn.desconectar();

                    // The previous December is the baseline for January's percentage label.
                    decimal valorAnoPassadoMes12 = 0;
                    conn.desconectar();
                    string sqlAnoPassado = $@"
                SELECT SUM(Total) AS Total
                FROM (
                    SELECT SUM(TotalVenda) AS Total
                    FROM VendaC
                    WHERE Status <> 'A'
                      AND YEAR(DataMovimento) = {AnoAnterior}
                      AND MONTH(DataMovimento) = 12
                      {empresa} AND CodOrdemServicoC IS NULL

                    UNION ALL

                    SELECT SUM(TotalOS) AS Total
                    FROM OrdemServicoC
                    WHERE YEAR(DataFechamento) = {AnoAnterior}
                      AND MONTH(DataFechamento) = 12
                      {empresa}
                ) X
            ";

                    using (SqlCommand cmd = new SqlCommand(sqlAnoPassado, conn.conectar()))
                    {
                        object res = cmd.ExecuteScalar();
                        // SUM over no rows returns NULL, which comes back as DBNull, so the
                        // baseline then stays 0.
                        if (res != null && res != DBNull.Value)
                            valorAnoPassadoMes12 = Convert.ToDecimal(res);
                    }

                    conn.desconectar();

                    decimal maxValor = vendas.Max();

                    // ----- 🔥 ESTILO MODERNO 🔥 -----

                    graficoVendas.BackColor = Color.White;

                    var area = graficoVendas.ChartAreas[0];
                    area.BackColor = Color.White;
                    area.BorderWidth = 0;

                    area.AxisX.LineColor = Color.FromArgb(200, 200, 200);
                    area.AxisX.MajorGrid.Enabled = false;
                    area.AxisX.LabelStyle.Font = new Font("Segoe UI", 10, FontStyle.Bold);
                    area.AxisX.LabelStyle.ForeColor = Color.FromArgb(50, 50, 50);
                    area.AxisX.MajorTickMark.LineColor = Color.Transparent;

                    area.AxisY.LineWidth = 0;
                    area.AxisY.MajorGrid.LineColor = Color.FromArgb(225, 225, 225);
                    area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                    area.AxisY.LabelStyle.Font = new Font("Segoe UI", 6);
                    area.AxisY.LabelStyle.ForeColor = Color.FromArgb(80, 80, 80);
                    area.AxisY.MajorTickMark.LineColor = Color.Transparent;
                    // The Y axis tops out 5000 above the best month and is split into ten steps. A
                    // best month of 45000 gives a maximum of 50000 with steps of 5000; a year with
                    // no sales gives 5000 with steps of 500. Math.Max keeps the step at least 1.
                    area.AxisY.Maximum = (double)maxValor + 5000;
                    area.AxisY.Interval = Math.Max(1, (double)((maxValor + 5000m) / 10m));
                    area.AxisY.LabelStyle.Format = "N0";

                    var serie = new Series("Vendas")
                    {
                        ChartType = SeriesChartType.Column,
                        Color = Color.FromArgb(0, 140, 160),
                        BorderWidth = 2,
                        ShadowColor = Color.Gray,
                        ShadowOffset = 2,
                        ToolTip = "R$ #VALY{N2}" // <-- Tooltip elegante
                    };

                    serie["PointWidth"] = "0.75";

                    string[] meses = { "Jan", "Fev", "Mar", "Abr", "Mai", "Jun", "Jul", "Ago", "Set", "Out", "Nov", "Dez" };

                    // Exactly 12 points are always added, one per month, including months with
                    // zero revenue.
                    for (int i = 0; i < 12; i++)
                        serie.Points.AddXY(meses[i], vendas[i]);

                    graficoVendas.Series.Add(serie);

                    // --- Percentual Y ---
                    for (int i = 0; i < vendas.Length; i++)
                    {
                        double atual = (double)vendas[i];
                        double anterior = (double)(i == 0 ? valorAnoPassadoMes12 : vendas[i - 1]);

                        string percentual;
                        if (anterior <= 0)
                            percentual = "-";
                        else
                        {
                            double var = (atual - anterior) / anterior * 100;
                            percentual = $"{Math.Round(var)}%";
                        }

                        serie.Points[i].Label = percentual;
                        serie.Points[i].LabelForeColor = Color.Black;
                        serie.Points[i].Font = new Font("Segoe UI", 6, FontStyle.Bold);
                        serie.Points[i].LabelAngle = 0;
                    }
                }));
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// Runs the grid and text loaders one after another, with a pause before each. After each
        /// grid is filled, it writes the totals by summing a fixed column: column 1 for
        /// dgvVendasMes and dgvVendas, column 3 for dgvPagar. If a loader changes its column
        /// layout, these indices must change too.
        /// </summary>
        private async Task AtualizaPainelLeveAsync()
        {
            await ExecutarEtapaLeveAsync(() =>
            {
                buscaVendaMensalGrid();
            });

            // Sums the N2 strings just loaded into column 1 of the monthly sales grid, using the
            // current culture.
            lblVendasMes.Text = dgvVendasMes.Rows.Cast<DataGridViewRow>()
                .Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0)).ToString("N2");

            // The month total is shown in two places, and the second text box copies the first
            // one's text.
            lblTotalVendasMes.Text = lblVendasMes.Text;

            await ExecutarEtapaLeveAsync(() =>
            {
                buscaPagarGrid();
            });

            await ExecutarEtapaLeveAsync(() =>
            {
                buscaVendaDiariaGrid();
            });

            await ExecutarEtapaLeveAsync(() =>
            {
                buscaQuantidadeVendas();
            });

            await ExecutarEtapaLeveAsync(() =>
            {
                buscaTicketMedio();
            });
           
            await ExecutarEtapaLeveAsync(() =>
            {
                buscaResultadoMensagel();
            });

            await ExecutarEtapaLeveAsync(() =>
            {
                buscaSaldoBancario();
            });

            await ExecutarEtapaLeveAsync(() =>
            {
                buscaResultadoFinanceiro();
            });

            await ExecutarEtapaLeveAsync(() =>
            {
                buscaPrevisao();
            });

            await ExecutarEtapaLeveAsync(() =>
            {
                buscaSaldoCaixa();
            });
            
            await ExecutarEtapaLeveAsync(() =>
            {
                buscaOrdemAberto();
            });

            // These totals are computed only after every loader has finished, and the selections
            // are then cleared so no row shows as highlighted.
            lblPagarDia.Text = dgvPagar.Rows.Cast<DataGridViewRow>()
                .Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0)).ToString("N2");

            lblTotalVendas.Text = dgvVendas.Rows.Cast<DataGridViewRow>()
                .Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0)).ToString("N2");

            dgvPagar.ClearSelection();
            dgvVendas.ClearSelection();
        }

        /// <summary>
        /// Lists active bank accounts (a null Inativo counts as 'N') in name order, shows each
        /// reconciled balance with N2, and totals column 2 into txbTotalConta. No company filter is
        /// applied to this query.
        /// </summary>
        private void buscaSaldoBancario()
        {
            dgvBancos.Rows.Clear();
            dgvBancos.Refresh();

            try
            {
                conn.desconectar();

                string sql = "select Codigo, Descricao, isnull(SaldoConciliado,0) SaldoConciliado, isnull(SaldoNaoConciliado,0) SaldoNaoConciliado, isnull(SaldoCompensar,0) SaldoCompensar from ContaBancaria where isnull(Inativo, 'N') = 'N' order by Descricao";

                SqlCommand comandos = new SqlCommand(sql, conn.conectar());
                conn.conectar();

                SqlDataReader reader = comandos.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // The ISNULL calls in the SQL ensure these parses never see an empty
                        // value; the text is parsed with the current culture.
                        decimal DinConciliado = decimal.Parse(reader["SaldoConciliado"].ToString());
                        decimal DinNConciliado = decimal.Parse(reader["SaldoNaoConciliado"].ToString());
                        decimal DinCompensar = decimal.Parse(reader["SaldoCompensar"].ToString());

                        if (DinCompensar == 0)
                            DinNConciliado = 0;

                        dgvBancos.Rows.Add(reader["Codigo"].ToString(), reader["Descricao"].ToString(), DinConciliado.ToString("N2"));
                        dgvBancos.ClearSelection();
                    }
                }
                // If the account query fails, the catch skips this line and txbTotalConta keeps
                // its previous text.
                txbTotalConta.Text = dgvBancos.Rows.Cast<DataGridViewRow>()
                .Sum(i => Convert.ToDecimal(i.Cells[2].Value ?? 0)).ToString("N2");
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

       
    }

}
