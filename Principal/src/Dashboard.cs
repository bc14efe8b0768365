/*
 * Loads the dashboard's chart, grids, labels and text boxes from SQL Server queries on sales,
 * service-order, payable, receivable, bank-account, stock and product tables. AtualizaPainel
 * drives a refresh: it fills the monthly sales grid, copies its total into lblTotalVendasMes, then
 * calls the other busca methods in a fixed order. Later steps read labels written by earlier ones,
 * so buscaTicketMedio depends on buscaQuantidadeVendas and lblTotalVendasMes. Each query method
 * calls conn.desconectar() before building a command on conn.conectar(). Filters come from the
 * empresa text spliced into the SQL or from parametros.CodEmpresa passed as @CodEmp.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using System.Runtime.InteropServices;

namespace Principal
{
    public partial class Dashboard : Form
    {
        /// <summary>
        /// Builds a current-year column chart with one bar per month, each labelled with its
        /// percentage change from the month before. The whole body runs inside
        /// graficoVendas.Invoke, so the queries and every chart change happen on the thread that
        /// owns the chart. Control.Invoke rethrows exceptions from the delegate, so any failure
        /// lands in the outer catch and is shown in a MessageBox.
        /// </summary>
        private void geraGraficoVendas()
        {
            try
            {
                graficoVendas.Invoke(new MethodInvoker(() =>
                {

                    // Clearing series, titles, legends and custom labels first lets repeated calls
                    // rebuild the chart instead of stacking a second Vendas series on it.
                    // ChartAreas[0] is reused and must already exist.
                    graficoVendas.Series.Clear();
                    graficoVendas.Titles.Clear();
                    graficoVendas.Legends.Clear();
                    graficoVendas.ChartAreas[0].AxisX.CustomLabels.Clear();
                    graficoVendas.ChartAreas[0].AxisY.CustomLabels.Clear();

                    // --- BUSCA DADOS ---
                    int anoAtual = DateTime.Now.Year;
                    // anoAnterior is used only to fetch last December, which is the comparison
                    // base for January.
                    int anoAnterior = anoAtual - 1;

                    // Index 0 is January. Months with no rows stay at zero.
                    decimal[] vendasMeses = new decimal[12];
                    conn.desconectar();
                    // UNION ALL can return two rows for one month, one from VendaC and one from
                    // OrdemServicoC, and the loop below adds both into the same slot. Sales with
                    // status 'A' or with a CodOrdemServicoC are left out. Example: March sales of
                    // 1000 and March orders of 250 give vendasMeses[2] = 1250. The empresa text is
                    // spliced in as it stands, so it must be SQL that continues the WHERE
                    // condition.
                    string query = $@"
                SELECT MONTH(DataMovimento) Mes, SUM(TotalVenda) Total
                FROM VendaC
                WHERE Status <> 'A'
                  AND YEAR(DataMovimento) = {anoAtual}
                  {empresa} AND CodOrdemServicoC IS NULL
                GROUP BY MONTH(DataMovimento)

                UNION ALL

                SELECT MONTH(DataFechamento) Mes, SUM(TotalOS) Total
                FROM OrdemServicoC
                WHERE YEAR(DataFechamento) = {anoAtual}
                  {empresa}
                GROUP BY MONTH(DataFechamento)
            ";

                    using (SqlCommand cmd = new SqlCommand(query, conn.conectar()))
                    using (SqlDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // MONTH() returns 1 to 12, so subtracting one gives the array index.
                            int m = Convert.ToInt32(r["Mes"]) - 1;
                            vendasMeses[m] += Convert.ToDecimal(r["Total"]);
                        }
                    }
                    conn.desconectar();

                    // Stays zero when last December has no data, and January's label then shows
                    // "-".
                    decimal vendaDezembroAnoPassado = 0;

                    conn.desconectar();
                    // The outer SUM folds the two December subtotals into one value. When both
                    // parts are NULL, the scalar comes back as DBNull.
                    string queryAnoPassado = $@"
                SELECT SUM(Total) AS Total
                FROM (
                    SELECT SUM(TotalVenda) AS Total
                    FROM VendaC
                    WHERE Status <> 'A'
                      AND YEAR(DataMovimento) = {anoAnterior}
                      AND MONTH(DataMovimento) = 12
                      {empresa} AND CodOrdemServicoC IS NULL

                    UNION ALL

                    SELECT SUM(TotalOS) AS Total
                    FROM OrdemServicoC
                    WHERE YEAR(DataFechamento) = {anoAnterior}
                      AND MONTH(DataFechamento) = 12
                      {empresa}
                ) X
            ";

                    using (SqlCommand cmdAnoPassado = new SqlCommand(queryAnoPassado, conn.conectar()))
                    {
                        object resultado = cmdAnoPassado.ExecuteScalar();
                        // ExecuteScalar gives null when there is no row and DBNull for a NULL
                        // value. Both cases keep the zero default.
                        if (resultado != null && resultado != DBNull.Value)
                            vendaDezembroAnoPassado = Convert.ToDecimal(resultado);
                    }
                    conn.desconectar();
                    // The largest month sets the Y scale. It is zero when the year has no sales.
                    decimal maxValor = vendasMeses.Max();

                    // --- ESTILO DO GRÁFICO ---
                    graficoVendas.BackColor = Color.White;

                    // ChartArea
                    ChartArea area = graficoVendas.ChartAreas[0];
                    area.BackColor = Color.White;
                    area.BorderWidth = 0;

                    // --- EIXO X (meses) ---
                    area.AxisX.LineColor = Color.FromArgb(200, 200, 200);
                    area.AxisX.MajorGrid.Enabled = false;

                    area.AxisX.LabelStyle.Font = new Font("Segoe UI", 10, FontStyle.Bold);
                    area.AxisX.LabelStyle.ForeColor = Color.FromArgb(50, 50, 50);
                    area.AxisX.MajorTickMark.LineColor = Color.Transparent;

                    // --- EIXO Y ---
                    area.AxisY.LineWidth = 0;
                    area.AxisY.MajorGrid.LineColor = Color.FromArgb(225, 225, 225);
                    area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;

                    area.AxisY.LabelStyle.Font = new Font("Segoe UI", 6);
                    area.AxisY.LabelStyle.ForeColor = Color.FromArgb(80, 80, 80);
                    area.AxisY.MajorTickMark.LineColor = Color.Transparent;

                    // Adds 5000 of headroom above the tallest bar and splits the axis into ten
                    // steps. Example: maxValor 45000 gives Maximum 50000 and Interval 5000. With
                    // no sales it gives Maximum 5000 and Interval 500. Math.Max keeps the step at
                    // least 1.
                    area.AxisY.Maximum = (double)maxValor + 5000;
                    area.AxisY.Interval = Math.Max(1, (double)((maxValor + 5000) / 10));
                    // N0 shows Y labels as whole numbers with group separators.
                    area.AxisY.LabelStyle.Format = "N0";

                    // --- SÉRIE DE DADOS ---
                    Series s = new Series("Vendas")
                    {
                        ChartType = SeriesChartType.Column,
                        Color = Color.FromArgb(0, 140, 160),
                        BorderWidth = 2,
                        ShadowColor = Color.Gray,
                        ShadowOffset = 2,
                        ToolTip = "R$ #VALY{N2}"
                    };

                    // Largura da barra
                    s["PointWidth"] = "0.75";

                    // Month names used as X values, in the same January-first order as
                    // vendasMeses.
                    string[] mesesNome = { "Jan", "Fev", "Mar", "Abr", "Mai", "Jun", "Jul", "Ago", "Set", "Out", "Nov", "Dez" };

                    // --- CRIAÇÃO DOS PONTOS ---
                    for (int i = 0; i < 12; i++)
                        s.Points.AddXY(mesesNome[i], vendasMeses[i]);

                    graficoVendas.Series.Add(s);

                    // --- VARIAÇÃO mês anterior ---
                    for (int i = 0; i < vendasMeses.Length; i++)
                    {
                        double atualMes = (double)vendasMeses[i];
                        // January compares against last December. Every other month compares
                        // against the previous slot in vendasMeses.
                        double anterior = i == 0 ? (double)vendaDezembroAnoPassado : (double)vendasMeses[i - 1];

                        string label;

                        // A zero base would divide by zero, and a negative base is treated the
                        // same way, so those bars show "-".
                        if (anterior <= 0)
                        {
                            label = "-";
                        }
                        else
                        {
                            // Example: anterior 2000 and atualMes 2500 give 25%, while 1500 gives
                            // -25%. Math.Round on a double rounds halves to the even neighbour.
                            double var = ((atualMes - anterior) / anterior) * 100;
                            label = $"{Math.Round(var)}%";
                        }

                        // Points[i] is the bar for month i, because both loops walk the same
                        // twelve indexes in the same order.
                        s.Points[i].Label = label;
                        s.Points[i].LabelForeColor = Color.Black;
                        s.Points[i].Font = new Font("Segoe UI", 6f, FontStyle.Bold);
                        s.Points[i].LabelAngle = 0;
                    }
                }));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Refreshes the panel by running each loader in a fixed order. It is marked async but
        /// awaits nothing, so the whole body runs synchronously when called. Errors escaping the
        /// later steps go to the outer catch and skip the steps after them.
        /// </summary>
        private async void AtualizaPainel()
        {

            try
            {
                try
                {
                    // After buscaVendaMensalGrid fills dgvVendasMes, its column 1 is summed, with
                    // empty cells counted as zero. A failure here gets its own message, and the
                    // refresh then continues.
                    buscaVendaMensalGrid();
                    
                    lblVendasMes.Text = dgvVendasMes.Rows
                        .Cast<DataGridViewRow>()
                        .Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0))
                        .ToString("N2");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "Não atualizou os valores de vendas mensais");

                }
                conn.desconectar();

                // buscaTicketMedio divides this label's value, so it must be set before that call.
                // Invoke marshals the write to the label's thread.
                lblTotalVendasMes.Invoke(new MethodInvoker(() =>
                {
                    lblTotalVendasMes.Text = lblVendasMes.Text;
                }));
                
                buscaPagarGrid();
                buscaVendaDiariaGrid();
                buscaQuantidadeVendas();
                // Must follow buscaQuantidadeVendas, because it parses lblQuantidadeVendas, which
                // that call writes.
                buscaTicketMedio();
                buscaResultadoMensagel();
                buscaSaldoBancario();
                buscaResultadoFinanceiro();
                buscaPrevisao();
                buscaSaldoCaixa();
                // Totals column 3 of dgvPagar into lblPagarDia and column 1 of dgvVendas into
                // lblTotalVendas, with empty cells counted as zero. It then clears the selection
                // so no row shows highlighted.
                dgvPagar.Invoke(new MethodInvoker(() =>
                {
                    lblPagarDia.Text = dgvPagar.Rows
                    .Cast<DataGridViewRow>()
                    .Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0))
                    .ToString("N2");
                    lblTotalVendas.Text = dgvVendas.Rows
                        .Cast<DataGridViewRow>()
                        .Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0))
                        .ToString("N2");

                    dgvPagar.ClearSelection();
                    dgvVendas.ClearSelection();
                }));
               
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Lists each bank account whose Inativo is NULL or 'N', with its reconciled balance, and
        /// puts the sum of those balances in txbTotalConta. The grid is emptied first, so if the
        /// query fails the grid stays empty and the total keeps its old text.
        /// </summary>
        private void buscaSaldoBancario()
        {
            dgvBancos.Rows.Clear();
            dgvBancos.Refresh();
            try
            {
                
                conn.desconectar();

                string buscaProdutos = "select Codigo, Descricao, isnull(SaldoConciliado,0) SaldoConciliado, isnull(SaldoNaoConciliado,0) SaldoNaoConciliado, "+
                    "isnull(SaldoCompensar,0) SaldoCompensar from ContaBancaria where isnull(Inativo, 'N') = 'N' order by Descricao";

                SqlCommand buscaComand = new SqlCommand(buscaProdutos, conn.conectar());
                conn.conectar();

                SqlDataReader leitor = buscaComand.ExecuteReader();
                if (leitor.HasRows)
                {

                    while (leitor.Read())
                    {
                        
                        // The query wraps every balance in isnull, so Parse always receives a
                        // number. Parse uses the current culture.
                        decimal saldoConciliado = decimal.Parse(leitor["SaldoConciliado"].ToString());
                        decimal saldoNaoConciliado = decimal.Parse(leitor["SaldoNaoConciliado"].ToString());
                        decimal saldoCompensar = decimal.Parse(leitor["SaldoCompensar"].ToString());

                        if (saldoCompensar == 0)
                            saldoNaoConciliado = 0;
                        // The balance goes into column 2 as an N2 string. The total below turns
                        // those strings back into decimals with Convert.ToDecimal, which also uses
                        // the current culture.
                        dgvBancos.Rows.Add(
                            leitor["Codigo"].ToString(),
                            leitor["Descricao"].ToString(),
                            saldoConciliado.ToString("N2")
                        );
                        dgvBancos.ClearSelection();
                    }
                }
                txbTotalConta.Text = 
                    dgvBancos.Rows
                       .Cast<DataGridViewRow>()
                       .Sum(i => Convert.ToDecimal(i.Cells[2].Value ?? 0))
                       .ToString("N2");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Fills dgvResultadoFinanceiro with one row for each current-month day that has sales.
        /// Each row holds the day, the three-month average for that day of the month, the day's
        /// sales and the difference between them.
        /// </summary>
        private async void buscaResultadoFinanceiro()
        {
            dgvResultadoFinanceiro.Rows.Clear();
            dgvResultadoFinanceiro.Refresh();

            // Row height on the template applies to the rows added afterwards.
            dgvResultadoFinanceiro.RowTemplate.Height = 18;

            // emp holds the empresa text that is spliced into both CTEs.
            string emp = empresa;

            try
            {
                conn.desconectar();

                // DATEADD(MONTH, DATEDIFF(MONTH, 0, GETDATE()), 0) is midnight on the first of
                // this month. UltimosTresMeses therefore covers the three whole months before it,
                // up to but not including that date. It keeps one row per sale, carrying the
                // window average for that sale's day of the month. MesAtual sums this month's
                // sales per day.
                string query = @"
                WITH UltimosTresMeses AS ( 
                    SELECT  
                        DAY(DataMovimento) AS DiaVenda, 
                        AVG(TotalVenda) OVER (PARTITION BY DAY(DataMovimento)) AS MediaVendaDia 
                    FROM VendaC
                    WHERE DataMovimento >= DATEADD(MONTH, -3, DATEADD(MONTH, DATEDIFF(MONTH, 0, GETDATE()), 0))
                    " + emp + @"
                      AND DataMovimento < DATEADD(MONTH, 0, DATEADD(MONTH, DATEDIFF(MONTH, 0, GETDATE()), 0))
                ),
                MesAtual AS (
                    SELECT 
                        DAY(DataMovimento) AS DiaVenda, 
                        SUM(TotalVenda) AS VendaDia 
                    FROM VendaC 
                    WHERE MONTH(DataMovimento) = MONTH(GETDATE()) "+emp+ @"
                      AND YEAR(DataMovimento) = YEAR(GETDATE()) 
                    GROUP BY DAY(DataMovimento)
                )
                SELECT 
                    m.DiaVenda, 
                    sum(isnull(u.MediaVendaDia,0)) / 3 MediaVendaDia,
                    m.VendaDia,
                    isnull(m.VendaDia - sum(isnull(u.MediaVendaDia,0)) / 3,0) Diferenca 
                FROM MesAtual m 
                LEFT JOIN UltimosTresMeses u 
                    ON m.DiaVenda = u.DiaVenda 
                Group BY m.DiaVenda, m.VendaDia, MediaVendaDia
                ORDER BY  m.DiaVenda; ";


                // The join brings one copy of the day's average for each earlier sale on that day
                // of the month. Summing those copies and dividing by 3 gives the three months'
                // total for that day divided by three. Example: sales of 100 and 200 on day 5 each
                // carry 150, summing to 300, and 300/3 = 100. Grouping also by MediaVendaDia does
                // not split a day, because every joined row for one day has the same average. Days
                // with no earlier sales get an average of 0.
                SqlCommand cmd = new SqlCommand(query, conn.conectar());

            conn.conectar();

            SqlDataReader leitor = cmd.ExecuteReader();
            if (leitor.HasRows)
            {
                while (leitor.Read())
                {
                        // MediaVendaDia is built from isnull values and Diferenca is wrapped in
                        // isnull, so both reach Parse as numbers. All three values are shown
                        // rounded to whole units with N0.
                        decimal venda = decimal.Parse(leitor["VendaDia"].ToString());
                        decimal mediaVenda = decimal.Parse(leitor["MediaVendaDia"].ToString());
                        decimal diferenca = decimal.Parse(leitor["Diferenca"].ToString());

                        dgvResultadoFinanceiro.Rows.Add(
                            leitor["DiaVenda"].ToString(),
                            mediaVenda.ToString("N0"),
                            venda.ToString("N0"),
                            diferenca.ToString("N0")
                        );
                    dgvResultadoFinanceiro.ClearSelection();

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Shows this month's receivables and payables by due date and their difference. The
        /// difference is coloured dark red when it is zero or negative, and light blue otherwise.
        /// </summary>
        private void buscaPrevisao()
        {
            try
            {
                decimal valorReceber = 0;
                decimal valorPagar = 0;
                decimal valorReultado = 0;

                conn.desconectar();
               
                // Each half of the UNION ALL is an aggregate without GROUP BY, so each returns
                // exactly one row. The ind column ('1' for ContaReceber, '2' for ContaPagar) tells
                // the loop which row is which, whatever order they arrive in.
                string buscaProdutos = "select '1' ind, isnull(sum(Valor),0) Valor from ContaReceber " +
                    "where year(DataVencimento) = year(getdate()) and month(DataVencimento) = month(getdate()) " + empresa +" " +
                    "union all select '2' ind, isnull(sum(Valor),0) Valor from ContaPagar " +
                    "where year(DataVencimento) = year(getdate()) and month(DataVencimento) = month(getdate()) "+empresa;

                SqlCommand buscaComand = new SqlCommand(buscaProdutos, conn.conectar());
                conn.conectar();

                SqlDataReader leitor = buscaComand.ExecuteReader();
                if (leitor.HasRows)
                {

                    while (leitor.Read())
                    {
                        if(leitor["ind"].ToString() =="1")
                            valorReceber = decimal.Parse(leitor["Valor"].ToString());

                        if (leitor["ind"].ToString() == "2")
                            valorPagar = decimal.Parse(leitor["Valor"].ToString());

                        // Recomputed after each row, so once both rows are read it holds
                        // receivable minus payable. Example: 8000 to receive and 9500 to pay give
                        // -1500, shown in dark red.
                        valorReultado = valorReceber - valorPagar;
                    }
                    txbPrevisaoRecebimento.Text = valorReceber.ToString("N2");
                    txbPrevisaoPagamento.Text = valorPagar.ToString("N2");
                    txbPrevisaoResultado.Text = valorReultado.ToString("N2");
                    if (valorReultado <= 0)
                        txbPrevisaoResultado.ForeColor = Color.DarkRed;
                    else
                        txbPrevisaoResultado.ForeColor = Color.LightBlue;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Lists active products whose current stock is at or below a positive minimum, each with a
        /// suggested purchase quantity. The suggestions are totalled in txbTotalEstoqueCompra.
        /// </summary>
        private void buscaSugestaoEstoque()
        {
            dgvSugestaoEstoque.Rows.Clear();
            dgvSugestaoEstoque.Refresh();
            try
            {

                conn.desconectar();

                string buscaProdutos = "select CodProduto, Descricao, EstoqueMinimo, EstoqueMaximo, EstoqueAtual, EstoqueMaximo - EstoqueAtual as Sugestao from ProdutoEstoque est "+
                    "inner join Produto prd on prd.Codigo = est.CodProduto "+
                    "where EstoqueMinimo > 0 "+empresa+
                    " and EstoqueAtual <= EstoqueMinimo and prd.Ativo = 'S' "+
                    "order by prd.Descricao";

                SqlCommand buscaComand = new SqlCommand(buscaProdutos, conn.conectar());
                conn.conectar();

                SqlDataReader leitor = buscaComand.ExecuteReader();
                if (leitor.HasRows)
                {

                    while (leitor.Read())
                    {
                        decimal minimo = decimal.Parse(leitor["EstoqueMinimo"].ToString());
                        decimal maximo = decimal.Parse(leitor["EstoqueMaximo"].ToString());
                        decimal estoque = decimal.Parse(leitor["EstoqueAtual"].ToString());
                        decimal sugestao = decimal.Parse(leitor["Sugestao"].ToString());

                        // Sugestao is maximum minus current stock, and the minimum replaces it
                        // when that is zero or less. Example: minimum 10, maximum 50 and stock 8
                        // give 42. Minimum 10, maximum 0 and stock 5 give 10.
                        if (sugestao <= 0)
                            sugestao = minimo;

                    // Column 1 joins code and description. Column 5 holds the suggestion that the
                    // total below sums.
                    dgvSugestaoEstoque.Rows.Add(
                        leitor["CodProduto"].ToString(),
                        leitor["CodProduto"].ToString() + " - " + leitor["Descricao"].ToString(),
                        minimo.ToString("N2"),
                        maximo.ToString("N2"),
                        estoque.ToString("N2"),
                        sugestao.ToString("N2")
                    );
                        dgvSugestaoEstoque.ClearSelection();
                    }
                }
                txbTotalEstoqueCompra.Text =
                    dgvSugestaoEstoque.Rows
                        .Cast<DataGridViewRow>()
                        .Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0))
                        .ToString("N2");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Lists products for the parametros.CodEmpresa value that have stock above zero and no
        /// sale line in the last 90 days. Each row shows the cost value of that stock, and the
        /// values are totalled in lblValorPerdendoProdutosSemGiro.
        /// </summary>
        private void buscaProdutosSemGiro()
        {
            dgvProdutosSemGiro.Rows.Clear();
            dgvProdutosSemGiro.Refresh();

            try
            {
                conn.desconectar();

                // Only products with at least one sale line whose VendaC matches @CodEmp are
                // listed, because the inner join to VendaD and the filter on v.CodEmp both require
                // such a line. GROUP BY collapses those sale lines into one row per product.
                string query = @"SELECT p.Codigo, p.Descricao, est.EstoqueAtual, pre.PrecoCusto FROM Produto p inner join VendaD d " +
                    "on d.CodProduto = p.Codigo " +
                    "LEFT JOIN VendaC v ON v.Codigo = d.CodigoVendaC " +
                    "inner join ProdutoEstoque est on est.CodProduto = p.Codigo "+
                    "inner join ProdutoPreco pre on pre.CodProduto = p.Codigo "+
                    "where pre.CodEmp = @CodEmp and "+
                    "v.CodEmp = @CodEmp  "+
                    "and est.CodEmp = @CodEmp "+
                    "and est.EstoqueAtual > 0 "+
                    "and p.Codigo NOT IN (SELECT DISTINCT " +
                    "CodProduto FROM VendaC c inner join VendaD d on c.Codigo = d.CodigoVendaC " +
                    "WHERE DataMovimento >= DATEADD(DAY, -90, GETDATE()) and c.CodEmp = @CodEmp) "+
                    "GROUP BY p.Codigo, p.Descricao, est.EstoqueAtual, pre.PrecoCusto ORDER BY Descricao";

                SqlCommand cmd = new SqlCommand(query, conn.conectar());
                // The one string parameter fills every @CodEmp in the query.
                cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                conn.conectar();

                SqlDataReader leitor = cmd.ExecuteReader();
                if (leitor.HasRows)
                {
                    while (leitor.Read())
                    {
                        decimal precoCusto = decimal.Parse(leitor["PrecoCusto"].ToString());
                        decimal estoqueAtual = decimal.Parse(leitor["EstoqueAtual"].ToString());
                        // Example: a cost of 12.50 and a stock of 8 give 100.00 held in unsold
                        // stock.
                        decimal perdendoDinheiro = precoCusto * estoqueAtual;

                        dgvProdutosSemGiro.Rows.Add(
                            leitor["Codigo"].ToString() + " - " + leitor["Descricao"].ToString(),
                            precoCusto.ToString("N2"),
                            estoqueAtual.ToString("N2"),
                            perdendoDinheiro.ToString("N2")
                        );
                        dgvProdutosSemGiro.ClearSelection();
                    }
                }
                lblValorPerdendoProdutosSemGiro.Text = dgvProdutosSemGiro.Rows
                    .Cast<DataGridViewRow>()
                    .Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0))
                    .ToString("N2");
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Lists products not found as CodProdutoBase in ProdutoComponentes whose stock covers
        /// seven days or fewer at the last 30 days' average daily sales. Cost times daily average
        /// is totalled in lblTotalPerdendoDinheiroRuptura.
        /// </summary>
        private void buscaProdutosRuptura()
        {
            dgvProdutosRuptura.Rows.Clear();
            dgvProdutosRuptura.Refresh();

            try
            {
                conn.desconectar();

                // The daily average is the quantity summed over the window divided by 30.0. The
                // filter on v.DataMovimento keeps only sale lines whose sale falls in the last 30
                // days. HAVING keeps products that sold and whose stock divided by the daily
                // average is at most 7. Example: 60 units sold gives 2 per day, so stock 10 (5
                // days) is listed and stock 20 (10 days) is not.
                string query = @"SELECT
                p.Codigo,
                p.Descricao,
                est.EstoqueAtual,
                pre.PrecoCusto,
                ISNULL(SUM(d.Quantidade) / 30.0, 0) AS MediaVendaDia,
            CASE 
                WHEN ISNULL(SUM(d.Quantidade) / 30.0, 0) = 0 THEN NULL
                ELSE est.EstoqueAtual / (SUM(d.Quantidade) / 30.0)
            END AS DiasCobertura
             FROM Produto p
            INNER JOIN ProdutoEstoque est
                ON est.CodProduto = p.Codigo AND est.CodEmp = @CodEmp
            LEFT JOIN VendaD d 
                ON d.CodProduto = p.Codigo
            LEFT JOIN VendaC v
            ON v.Codigo = d.CodigoVendaC AND v.CodEmp = @CodEmp
                inner join ProdutoPreco pre on pre.CodProduto = p.Codigo
                where pre.Codemp = @CodEmp and
                v.DataMovimento >= DATEADD(DAY, -30, GETDATE()) and p.Codigo not in (select CodProdutoBase from ProdutoComponentes)
            GROUP BY p.Codigo, p.Descricao, pre.PrecoCusto, est.EstoqueAtual
            HAVING 
                ISNULL(SUM(d.Quantidade) / 30.0, 0) > 0
                AND (est.EstoqueAtual / (SUM(d.Quantidade) / 30.0)) <= 7 order by p.Descricao";

                SqlCommand cmd = new SqlCommand(query, conn.conectar());
                cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                conn.conectar();

                SqlDataReader leitor = cmd.ExecuteReader();
                if (leitor.HasRows)
                {
                    while (leitor.Read())
                    {
                        decimal precoCusto = decimal.Parse(leitor["PrecoCusto"].ToString());
                        decimal estoqueAtual = decimal.Parse(leitor["EstoqueAtual"].ToString());
                        decimal media = decimal.Parse(leitor["MediaVendaDia"].ToString());
                        // The cost of one average day's sales. Example: a cost of 4.00 times 2 per
                        // day gives 8.00.
                        decimal perdendoDinheiro = precoCusto * media;

                        dgvProdutosRuptura.Rows.Add(
                            leitor["Codigo"].ToString() + " - " + leitor["Descricao"].ToString(),
                            precoCusto.ToString("N2"),
                            estoqueAtual.ToString("N2"),
                            media.ToString("N2"),
                            perdendoDinheiro.ToString("N2")
                        );
                        dgvProdutosRuptura.ClearSelection();
                    }
                }
                lblTotalPerdendoDinheiroRuptura.Text = dgvProdutosRuptura.Rows
                    .Cast<DataGridViewRow>()
                    .Sum(i => Convert.ToDecimal(i.Cells[4].Value ?? 0))
                    .ToString("N2");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Divides the total in lblTotalVendasMes by the count in lblQuantidadeVendas, parsing both
        /// from label text in the current culture. A count of zero falls back to a divisor of 1, so
        /// the label then shows the total itself. Example: a total of 12000 and 40 sales give 300.
        /// Nothing here catches errors, so a parse failure reaches the caller.
        /// </summary>
        private void buscaTicketMedio()
        {
                lblTicketMedio.Invoke(new MethodInvoker(() =>
            {
            lblTicketMedio.Text = "0,00";

            decimal numeroValor = 1;

            if (decimal.Parse(lblQuantidadeVendas.Text) > 0)
                numeroValor = decimal.Parse(lblQuantidadeVendas.Text);
            decimal ticketMedio = decimal.Parse(lblTotalVendasMes.Text) / numeroValor;

            lblTicketMedio.Text = ticketMedio.ToString("N2");
            }));


        }
        private void buscaQuantidadeVendas()
        {
   
            conn.desconectar();
            // Each COUNT subquery returns exactly one row, so the outer SUM adds two counts.
            // Example: 35 sales and 5 orders give 40. Year and month are passed as quoted text
            // from DateTime.Now, and SQL Server converts that text when comparing it with YEAR()
            // and MONTH().
            string buscaCampeTav = "SELECT SUM(QtdVenda) as VALOR FROM ( "+
                "select isnull(COUNT(codigo),0) as QtdVenda from VendaC as c where " +
                " c.Status <> 'A' and " +
                "YEAR(c.DataMovimento) = '" + DateTime.Now.ToString("yyyy") + "' " + empresa + "" +
                " and MONTH(c.DataMovimento) = '" + DateTime.Now.ToString("MM") + "' and CodOrdemServicoC is null " +
                "union all " +
                "select isnull(count(Codigo),0) as QtdVenda from OrdemServicoC where " +
                "Status = 'F' " + empresa + "" +
				" and YEAR(DataFechamento) = '" + DateTime.Now.ToString("yyyy") + "' " +
                "and MONTH(DataFechamento) = '" + DateTime.Now.ToString("MM") + "' " +
				") T";

            SqlCommand cmd = new SqlCommand(buscaCampeTav, conn.conectar());

            conn.conectar();

            SqlDataReader leitor = cmd.ExecuteReader();
            if (leitor.HasRows)
            {
                // Only the first row is read. The reader is used inside the Invoke delegate, which
                // runs before Invoke returns.
                leitor.Read();
                lblQuantidadeVendas.Invoke(new MethodInvoker(() =>
                {
                    // Both summed counts are non-null, so int.Parse receives a whole number.
                    lblQuantidadeVendas.Text = int.Parse(leitor[0].ToString()).ToString();
                }));


            }
            conn.desconectar();

        }
    }
}
