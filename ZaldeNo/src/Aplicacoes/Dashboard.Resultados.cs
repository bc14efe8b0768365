/*
 * Fills the dashboard's grids, text boxes and labels with figures read from SQL Server. Each
 * method clears its target, runs one query through the shared conn object, converts the columns to
 * decimal, writes formatted rows and, where there is a total, sums a grid column into a label.
 * Company filtering comes either from the shared empresa fragment appended to a WHERE clause or
 * from an @codEmp parameter built from parametros.CodEmpresa. Some methods wrap their work in
 * Invoke so controls are touched on the UI thread. buscaTicketMedio divides values already written
 * into labels, so it must run after lblQuantidadeVendas and lblTotalVendasMes have been filled.
 */
using Microsoft.Toolkit.Uwp.Notifications;
using Newtonsoft.Json;
using System;
using System.Linq;
using Principal;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Http;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TextBox = System.Windows.Forms.TextBox;
using DataGridView = System.Windows.Forms.DataGridView;

namespace ZaldeNo.Aplicacoes
{
    public partial class Dashboard : Form
    {
        /// <summary>
        /// Compares each day of the current month with the same day of the month over the three
        /// full months before it. MesAtual sums TotalVenda per day this month, and UltimosTresMeses
        /// gives each earlier sale the windowed average for its day of the month. The LEFT JOIN
        /// repeats that average once per earlier sale, so the grouped SUM equals the day's
        /// three-month total, and /3 turns it into a per-month figure. For example, sales of 100
        /// and 200 in one month and 300 in another on day 5 give an average of 200, three copies,
        /// and 600 / 3 = 200.
        /// </summary>
        async private void buscaResultadoFinanceiro()
        {

            // Rows from the previous call are dropped, and the template height is set before any
            // Add so every new row is 18 pixels tall.
            dgvResultadoFinanceiro.Rows.Clear();
            dgvResultadoFinanceiro.Refresh();
            dgvResultadoFinanceiro.RowTemplate.Height = 18;

            // emp must be empty or begin with "and", because it is spliced directly after a date
            // condition inside both CTEs.
            string emp = empresa;
            try
            {
                // Each query method disconnects the shared conn first and then gives its command
                // the connection returned by conectar.
                conn.desconectar();
                string query = "WITH UltimosTresMeses AS (SELECT DAY(DataMovimento) AS DiaVenda, AVG(TotalVenda) OVER (PARTITION BY DAY(DataMovimento)) AS MediaVendaDia FROM VendaC WHERE DataMovimento >= DATEADD(MONTH, -3, DATEADD(MONTH, DATEDIFF(MONTH, 0, GETDATE()), 0)) " + emp + " AND DataMovimento < DATEADD(MONTH, 0, DATEADD(MONTH, DATEDIFF(MONTH, 0, GETDATE()), 0))), MesAtual AS (SELECT DAY(DataMovimento) AS DiaVenda, SUM(TotalVenda) AS VendaDia FROM VendaC WHERE MONTH(DataMovimento) = MONTH(GETDATE()) " + emp + " AND YEAR(DataMovimento) = YEAR(GETDATE()) GROUP BY DAY(DataMovimento)) SELECT m.DiaVenda, sum(isnull(u.MediaVendaDia,0)) / 3 MediaVendaDia, m.VendaDia,  isnull(m.VendaDia - sum(isnull(u.MediaVendaDia,0)) / 3,0) Diferenca FROM MesAtual m LEFT JOIN UltimosTresMeses u ON m.DiaVenda = u.DiaVenda Group BY m.DiaVenda, m.VendaDia, MediaVendaDia ORDER BY  m.DiaVenda;";
                SqlCommand cmd = new SqlCommand(query, conn.conectar());
                conn.conectar();

                SqlDataReader leitor = cmd.ExecuteReader();

                if (leitor.HasRows)
                {
                    while (leitor.Read())
                    {
                        // The values go through ToString and decimal.Parse, both using the current
                        // culture, so the decimal separator survives the round trip.
                        decimal venda = decimal.Parse(leitor["VendaDia"].ToString());
                        decimal mediaVenda = decimal.Parse(leitor["MediaVendaDia"].ToString());
                        // A day with no earlier sales gets an average of 0 from the inner isnull,
                        // so its whole sale shows as the difference: VendaDia 450 with no history
                        // gives a Diferenca of 450.
                        decimal diferenca = decimal.Parse(leitor["Diferenca"].ToString());

                        // The grid columns are, in order: day, three-month average, this month's
                        // total and difference. N0 rounds to whole units with group separators.
                        dgvResultadoFinanceiro.Rows.Add(leitor["DiaVenda"].ToString(),
                                                        mediaVenda.ToString("N0"),
                                                        venda.ToString("N0"),
                                                        diferenca.ToString("N0"));
                        // Clearing the selection after every Add keeps the grid from showing a row
                        // as selected.
                        dgvResultadoFinanceiro.ClearSelection();
                    }
                }

            }
            catch (Exception ee)
            {
                // Rows added before a failure stay in the grid, and this message is the only
                // report of the error.
                MessageBox.Show(ee.Message);
            }
        }
        /// <summary>
        /// Shows this month's totals due to be received and paid, and their difference. The UNION
        /// ALL of two aggregate selects without GROUP BY always returns exactly two rows: ind '1'
        /// for ContaReceber and '2' for ContaPagar. isnull turns a month with no entries into 0.
        /// </summary>
        private void buscaPrevisao()
        {

            try
            {
                decimal valorRecebimento = 0;
                decimal valorPagamento = 0;
                decimal valorResultado = 0;

                conn.desconectar();
                string query = "select '1' ind, isnull(sum(Valor),0) Valor from ContaReceber where year(DataVencimento) = year(getdate()) and month(DataVencimento) = month(getdate()) " + empresa +
                                " union all " +
                                "select '2' ind, isnull(sum(Valor),0) Valor from ContaPagar where year(DataVencimento) = year(getdate()) and month(DataVencimento) = month(getdate()) " + empresa;

                SqlCommand cmd = new SqlCommand(query, conn.conectar());
                conn.conectar();
                SqlDataReader leitor = cmd.ExecuteReader();

                if (leitor.HasRows)
                {
                    while (leitor.Read())
                    {
                        if (leitor["ind"].ToString() == "1")
                            valorRecebimento = decimal.Parse(leitor["Valor"].ToString());

                        if (leitor["ind"].ToString() == "2")
                            valorPagamento = decimal.Parse(leitor["Valor"].ToString());

                        // This is recomputed on every row. After both rows are read it holds
                        // receivable minus payable, whatever their order; for example, 5.000 -
                        // 7.500 = -2.500.
                        valorResultado = valorRecebimento - valorPagamento;
                    }
                    // N2 keeps two decimals with group separators in the current culture.
                    txbPrevisaoRecebimento.Text = valorRecebimento.ToString("N2");
                    txbPrevisaoPagamento.Text = valorPagamento.ToString("N2");
                    txbPrevisaoResultado.Text = valorResultado.ToString("N2");

                    // A zero or negative result is painted dark red and a positive one light blue,
                    // so the -2.500,00 above shows red.
                    if (valorResultado <= 0)
                        txbPrevisaoResultado.ForeColor = Color.DarkRed;
                    else
                        txbPrevisaoResultado.ForeColor = Color.LightBlue;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }
        /// <summary>
        /// Lists active products whose current stock has fallen to or below a positive minimum,
        /// with a suggested purchase quantity, and totals the suggestions. The query computes
        /// EstoqueMaximo - EstoqueAtual. The empresa fragment sits between the minimum test and the
        /// stock test, so it must begin with "and".
        /// </summary>
        private void buscaSugestaoEstoque()
        {
            dgvSugestaoEstoque.Rows.Clear();
            dgvSugestaoEstoque.Refresh();

            try
            {
                conn.desconectar();
                string query = "select CodProduto, Descricao, EstoqueMinimo, EstoqueMaximo, EstoqueAtual, EstoqueMaximo - EstoqueAtual as Sugestao " +
                               "from ProdutoEstoque est " +
                               "inner join Produto prd on prd.Codigo = est.CodProduto " +
                               "where EstoqueMinimo > 0 " + empresa + " and EstoqueAtual <= EstoqueMinimo and prd.Ativo = 'S' order by prd.Descricao";

                SqlCommand cmd = new SqlCommand(query, conn.conectar());
                conn.conectar();

                SqlDataReader leitor = cmd.ExecuteReader();

                if (leitor.HasRows)
                {
                    while (leitor.Read())
                    {
                        decimal estoqueminimo = decimal.Parse(leitor["EstoqueMinimo"].ToString());
                        decimal estoquemaximo = decimal.Parse(leitor["EstoqueMaximo"].ToString());
                        decimal estoqueatual = decimal.Parse(leitor["EstoqueAtual"].ToString());
                        decimal sugestao = decimal.Parse(leitor["Sugestao"].ToString());

                        // When the maximum is not above current stock, the suggestion falls back
                        // to the minimum. For example, a maximum of 0 with a minimum of 10 and
                        // stock of 4 gives 0 - 4 = -4, so the suggestion becomes 10.
                        if (sugestao <= 0)
                            sugestao = estoqueminimo;

                        // Column 0 holds the bare code, column 1 repeats the code before the
                        // description, and columns 2 to 5 hold the quantities as N2 strings.
                        dgvSugestaoEstoque.Rows.Add(leitor["CodProduto"].ToString(),
                                                    leitor["CodProduto"].ToString() + " - " + leitor["Descricao"].ToString(),
                                                    estoqueminimo.ToString("N2"),
                                                    estoquemaximo.ToString("N2"),
                                                    estoqueatual.ToString("N2"),
                                                    sugestao.ToString("N2"));
                        dgvSugestaoEstoque.ClearSelection();
                    }
                }

                // Sums column 5, the suggestion, by converting the N2 strings back with the
                // current culture; ?? 0 covers cells without a value. The result is a total of
                // quantities, not of cost.
                txbTotalEstoqueCompra.Text = dgvSugestaoEstoque.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N2");

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }

        }
        /// <summary>
        /// Lists service orders with status 'A', earliest DataMovimento first, showing the code and
        /// the text form of DataHora.
        /// </summary>
        private void buscaOrdemAberto()
        {
            dgvOrdemAberto.Rows.Clear();
            dgvOrdemAberto.Refresh();

            try
            {
                conn.desconectar();
                string query = "select Codigo, DataHora from OrdemServicoC " +
                        "where status = 'A' " + empresa + " order by OrdemServicoC.DataMovimento";

                SqlCommand cmd = new SqlCommand(query, conn.conectar());
                conn.conectar();

                SqlDataReader leitor = cmd.ExecuteReader();

                if (leitor.HasRows)
                {
                    while (leitor.Read())
                    {                        

                        dgvOrdemAberto.Rows.Add(leitor["Codigo"].ToString(),
                                                    leitor["DataHora"].ToString());
                        dgvOrdemAberto.ClearSelection();
                    }
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }


   
    }
        private void buscaProdutosSemGiro()
        {
            dgvProdutosSemGiro.Rows.Clear();
            dgvProdutosSemGiro.Refresh();

            try
            {
                conn.desconectar();
                string query = "SELECT p.Codigo, p.Descricao, est.EstoqueAtual, pre.PrecoCusto " + 
                                "FROM Produto p " +
                                "inner join VendaD d on d.CodProduto = p.Codigo " +
                                "LEFT JOIN VendaC v ON v.Codigo = d.CodigoVendaC " + 
                                "inner join ProdutoEstoque est on est.CodProduto = p.Codigo " + 
                                "inner join ProdutoPreco pre on pre.CodProduto = p.Codigo " + 
                                "where pre.CodEmp = @codEmp and v.CodEmp = @codEmp  and est.CodEmp = @codEmp and est.EstoqueAtual > 0 " + 
                                "and p.Codigo NOT IN (SELECT DISTINCT CodProduto " + 
                                "FROM VendaC c " +
                                "inner join VendaD d on c.Codigo = d.CodigoVendaC " + 
                                "WHERE DataMovimento >= DATEADD(DAY, -90, GETDATE()) and c.CodEmp = @codEmp) " + 
                                "GROUP BY p.Codigo, p.Descricao, est.EstoqueAtual, pre.PrecoCusto ORDER BY Descricao";

                SqlCommand cmd = new SqlCommand(query, conn.conectar());
                // Every company condition in the query uses this single parameter, so price, sales
                // and stock rows are all filtered by the same company.
                cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                conn.conectar();

                SqlDataReader leitor = cmd.ExecuteReader();

                if (leitor.HasRows)
                {
                    while (leitor.Read())
                    {

                        decimal precocusto = decimal.Parse(leitor["PrecoCusto"].ToString());
                        decimal estoqueatual = decimal.Parse(leitor["EstoqueAtual"].ToString());
                        // This is the value tied up in stock: a cost of 12,50 with 8 units gives
                        // 100,00.
                        decimal totalvalor = precocusto * estoqueatual;

                        // The columns are code with description, cost, stock and tied-up value.
                        // The total label below reads column 3.
                        dgvProdutosSemGiro.Rows.Add(leitor["Codigo"].ToString() + " - " + leitor["Descricao"].ToString(),
                                                    precocusto.ToString("N2"),
                                                    estoqueatual.ToString("N2"),
                                                    totalvalor.ToString("N2"));
                        dgvProdutosSemGiro.ClearSelection();
                    }
                }

                 // Sums the N2 strings of column 3, parsed back with the current culture, into the
                 // label; ?? 0 covers cells without a value.
                 lblValorPerdendoProdutosSemGiro.Text = dgvProdutosSemGiro.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0)).ToString("N2");

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }

        }
        /// <summary>
        /// Lists products that may run out within a week. The daily average is the quantity sold in
        /// the last 30 days divided by 30.0, and coverage is stock divided by that average. HAVING
        /// keeps products with a positive average and coverage of 7 days or less. The date test on
        /// v in WHERE keeps only sale lines from this company's recent sales, and products listed
        /// as CodProdutoBase in ProdutoComponentes are left out.
        /// </summary>
        private void buscaProdutosRuptura()
        {
            dgvProdutosRuptura.Rows.Clear();
            dgvProdutosRuptura.Refresh();

            try
            {
                conn.desconectar();
                // Example: 60 units sold in 30 days gives 2 a day. A stock of 10 covers 5 days and
                // is listed, while a stock of 20 covers 10 days and is not.
                string query = "SELECT p.Codigo, p.Descricao, est.EstoqueAtual, pre.PrecoCusto,  ISNULL(SUM(d.Quantidade) / 30.0, 0) AS MediaVendaDia, CASE WHEN ISNULL(SUM(d.Quantidade) / 30.0, 0) = 0 THEN NULL ELSE est.EstoqueAtual / (SUM(d.Quantidade) / 30.0) END AS DiasCobertura " +
                                "FROM Produto p " +
                                "INNER JOIN ProdutoEstoque est ON est.CodProduto = p.Codigo AND est.CodEmp = @codEmp " +
                                "LEFT JOIN VendaD d ON d.CodProduto = p.Codigo " +
                                "LEFT JOIN VendaC v ON v.Codigo = d.CodigoVendaC AND v.CodEmp = @codEmp " +
                                "inner join ProdutoPreco pre on pre.CodProduto = p.Codigo " +
                                "WHERE pre.Codemp = @codEmp " +
                                "and v.DataMovimento >= DATEADD(DAY, -30, GETDATE()) " +
                                "and p.Codigo not in (select CodProdutoBase from ProdutoComponentes) " +
                                "GROUP BY p.Codigo, p.Descricao, pre.PrecoCusto, est.EstoqueAtual " +
                                "HAVING ISNULL(SUM(d.Quantidade) / 30.0, 0) > 0 AND (est.EstoqueAtual / (SUM(d.Quantidade) / 30.0)) <= 7 order by p.Descricao";
                SqlCommand cmd = new SqlCommand(query, conn.conectar());
                // @codEmp is bound as text from parametros.CodEmpresa and filters the stock, sales
                // and price rows.
                cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                conn.conectar();

                SqlDataReader leitor = cmd.ExecuteReader();

                if (leitor.HasRows)
                {
                    while (leitor.Read())
                    {

                        decimal precocusto = decimal.Parse(leitor["PrecoCusto"].ToString());
                        decimal estoqueatual = decimal.Parse(leitor["EstoqueAtual"].ToString());
                        decimal mediavenda = decimal.Parse(leitor["MediaVendaDia"].ToString());
                        // This is the cost of one average day of sales: a cost of 3,00 at 2 units
                        // a day gives 6,00. It goes to column 4, which the total label sums.
                        decimal preco = precocusto * mediavenda;

                        dgvProdutosRuptura.Rows.Add(leitor["Codigo"].ToString() + " - " + leitor["Descricao"].ToString(),
                                                    precocusto.ToString("N2"),
                                                    estoqueatual.ToString("N2"),
                                                    mediavenda.ToString("N2"),
                                                    preco.ToString("N2"));
                        dgvProdutosRuptura.ClearSelection();
                    }
                }

                // Totals column 4 the same way the other grids are totalled, parsing the N2
                // strings with the current culture.
                lblTotalPerdendoDinheiroRuptura.Text = dgvProdutosRuptura.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[4].Value ?? 0)).ToString("N2");

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }

        }
        /// <summary>
        /// Computes the average ticket as the month's sales total divided by the number of sales,
        /// both read back from label text. For example, 12.000,00 over 40 sales gives 300,00. The
        /// whole body runs through Invoke on the label's thread.
        /// </summary>
        private void buscaTicketMedio()
        {
            lblTicketMedio.Invoke((MethodInvoker)delegate
            {
                // The label is reset first. If a label's text does not parse, the exception leaves
                // "0,00" in place and reaches the caller, because nothing here catches it.
                lblTicketMedio.Text = "0,00";

                decimal valorqtdvenda = 1;

                // Both labels are parsed with the current culture. A count of zero or less keeps
                // the divisor at 1, so an empty month shows the total itself instead of dividing
                // by zero.
                if (decimal.Parse(lblQuantidadeVendas.Text) > 0)
                    valorqtdvenda = decimal.Parse(lblQuantidadeVendas.Text);

                decimal valorticket = decimal.Parse(lblTotalVendasMes.Text) / valorqtdvenda;

                lblTicketMedio.Text = valorticket.ToString("N2");
            });
        }
        /// <summary>
        /// Counts the month's completed sales. The first count takes VendaC rows not in status 'A'
        /// and not tied to a service order; the second takes service orders with status 'F' closed
        /// this month. The outer SELECT adds the two. Year and month come from the client clock as
        /// "yyyy" and "MM" text, which SQL Server converts to compare with YEAR and MONTH, so '03'
        /// matches 3.
        /// </summary>
        private void buscaQuantidadeVendas()
        {
            conn.desconectar();
            string query = "SELECT SUM(QtdVenda) as VALOR FROM " +
                            "( select isnull(COUNT(codigo),0) as QtdVenda from VendaC as c where  c.Status <> 'A' and YEAR(c.DataMovimento) = '" + DateTime.Now.ToString("yyyy") + "' " + empresa + " and MONTH(c.DataMovimento) = '" + DateTime.Now.ToString("MM") + "' and CodOrdemServicoC is null " +
                            "union all " + 
                            "select isnull(count(Codigo),0) as QtdVenda from OrdemServicoC where Status = 'F' " + empresa + " and YEAR(DataFechamento) = '" + DateTime.Now.ToString("yyyy") + "' and MONTH(DataFechamento) = '" + DateTime.Now.ToString("MM") + "' ) T";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            conn.conectar();

            SqlDataReader leitor = cmd.ExecuteReader();

            // SUM without GROUP BY returns one row, so a single Read positions the reader on it.
            if (leitor.HasRows)
            {
                leitor.Read();

                // Invoke runs the delegate synchronously on the UI thread, so the reader is still
                // on its row when it is read there. The sum of the two counts parses as an int.
                lblQuantidadeVendas.Invoke((MethodInvoker)delegate
                {
                    lblQuantidadeVendas.Text = int.Parse(leitor[0].ToString()).ToString();
                });
            }

            // There is no try/catch here, so an exception above skips this call and propagates to
            // the caller.
            conn.desconectar();
        }
        /// <summary>
        /// Builds a year overview with one grid row per category and the twelve months plus a year
        /// total as columns. Each of the ten UNION ALL blocks groups by GROUPING SETS ((name,
        /// month), ()), and the empty set yields the grand total, whose null month becomes 'Total
        /// Cliente'. The coalesce always returns the constant category label, so PIVOT folds each
        /// block into one row keyed by that label. Everything, including the query, runs inside
        /// Invoke on the grid's thread.
        /// </summary>
        private void buscaResultadoMensagel()
        {
            dgvResultadoMensal.Invoke((MethodInvoker)delegate
            {
                // The height is set before Clear and the Adds, so every new row is 19 pixels tall.
                dgvResultadoMensal.RowTemplate.Height = 19;
                dgvResultadoMensal.Rows.Clear();

                string emp;
                // emp applies only to the VENDA, CUSTO, LUCRO and SERVIÇO blocks, which alias
                // their header table as c. "S" drops the company filter from those blocks, while
                // the other blocks always use the shared empresa fragment.
                if (todasempresapainel == "S")
                    emp = "";
                else
                    emp = " and c.CodEmp = @codEmp";

                // i follows the index of the reader row just added, so the CAIXA step can reach
                // that row and the one before it.
                int i = 0;

                // The combo text is sent as @ano and compared with YEAR(...) in every block.
                string ano = cmbAnoBase.Text;
                conn.desconectar();

                // LUCRO per month is the net sale minus the cost. For example, an item with
                // PrecoTotal 100, DescontoTotal 10, PrecoCusto 6 and Quantidade 10 adds 100 - 10 -
                // 60 = 30.
                string query = "select * from " +
                            "(select coalesce(cast(MONTH(DataEmissao)as varchar(50)), 'Total Cliente') as Mes, " +
                                    "coalesce('NFCE', 'TOTAL MES') as NomeCliente, " +
                                    "isnull(SUM(TotalNota),0) as Valor " +
                                "from NotaFiscalC where Status = 'ENVIADA' " + empresa + " AND ModeloNota = 'NFCE' and YEAR(DataEmissao) = @ano " +
                                "group by GROUPING sets( (NomeCliente, MONTH(DataEmissao)),  () )) " +
                            "em_linhas " +
                            "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) " +
                            "em_colunas " +
                            " " +
                            "union all " +
                            "select * from " +
                            "(select coalesce(cast(MONTH(DataMovimento)as varchar(50)), 'Total Cliente') as Mes, " +
                                   "coalesce('SAT', 'TOTAL MES') as NomeCliente, " +
                                   "isnull(SUM(TotalVenda),0) as Valor " +
                                "from VendaC where StatusSAT = 'ENVIADA' " + empresa + " AND TipoFiscal = 'SAT' and YEAR(datamovimento) = @ano " +
                                "group by GROUPING sets( (NomeCliente, MONTH(DataMovimento)),  () )) " +
                            "em_linhas " +
                            "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) " +
                            "em_colunas " +
                            " " +
                            "union all " +
                            "select * from " +
                            "(select coalesce(cast(MONTH(dataemissao)as varchar(50)), 'Total Cliente') as Mes, " +
                                    "coalesce('NFE', 'TOTAL MES') as NomeCliente, " +
                                    "isnull(SUM(TotalNota),0) as Valor " +
                                "from NotaFiscalC where status = 'ENVIADA' " + empresa + " AND ModeloNota = 'NFE' and YEAR(DataEmissao) = @ano " +
                                "group by GROUPING sets( (NomeCliente, MONTH(DataEmissao)),  () ))  " +
                            "em_linhas " +
                            "pivot (sum(Valor) for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente]))  " +
                            "em_colunas " +
                            "union all " +
                            "select * from 	" +
                            "(select coalesce(cast(MONTH(DataPagamento)as varchar(50)), 'Total Cliente') as Mes, " +
                                    "coalesce('PAGOS', 'TOTAL MES') as NomeCliente, " +
                                    "isnull(SUM(ValorPago),0) as Valor " +
                                "from ContaPagar where DataPagamento is not null " + empresa + " and ValorPago is not null and YEAR(DataPagamento) = @ano " +
                                "group by GROUPING sets( (NomeFornecedor, MONTH(DataPagamento)),  () )) " +
                            "em_linhas " +
                            "pivot (sum(Valor) for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente]))  " +
                            "em_colunas " +
                            " " +
                            "union all " +
                            "select * from 	(select coalesce(cast(MONTH(DataPagamento)as varchar(50)), 'Total Cliente') as Mes, " +
                                                   "coalesce('RECEBIDOS', 'TOTAL MES') as NomeCliente, " +
                                                   "isnull(SUM(ValorPago),0) as Valor " +
                                                "from ContaReceber where DataPagamento is not null " + empresa + " and ValorPago is not null and YEAR(DataPagamento) = @ano " +
                                                "group by GROUPING sets( (NomeCliente, MONTH(DataPagamento)),  () )) " +
                            "em_linhas " +
                            "pivot (sum(Valor) for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente]))  " +
                            "em_colunas " +
                            " union all " +

                            "select * from " +
                            "(select coalesce(cast(MONTH(c.DataMovimento)as varchar(50)), 'Total Cliente') as Mes, " +
                                "coalesce('VENDA', 'TOTAL MES') as NomeCliente, " +
                                "isnull(SUM(d.PrecoTotal - d.DescontoTotal),0)  as Valor " +
                             "from VendaC c inner join VendaD d on c.Codigo = d.CodigoVendaC " +
                             "where  YEAR(c.datamovimento) = @ano " + emp + "  " +
                             "group by GROUPING sets( (c.NomeCliente, MONTH(DataMovimento)),  () )) " +
                             "em_linhas " +
                             "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) " +
                             "em_colunas " +
                             " " +
                             "union all " +
                             "select * from " +
                             "(select coalesce(cast(MONTH(c.DataMovimento)as varchar(50)), 'Total Cliente') as Mes, " +
                                 "coalesce('CUSTO', 'TOTAL MES') as   NomeCliente, " +
                                 "isnull(SUM(d.PrecoCusto * d.Quantidade),0) as Valor  " +
                             "from VendaC c inner join VendaD d on c.Codigo = d.CodigoVendaC " +
                             "where  YEAR(c.datamovimento) = @ano " + emp + "  " +
                             "group by GROUPING sets( (c.NomeCliente, MONTH(DataMovimento)),  () )) " +
                             "em_linhas " +
                             "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) " +
                             "em_colunas union all " +

                             "select * from " +
                             "(select coalesce(cast(MONTH(c.DataMovimento)as varchar(50)), 'Total Cliente') as Mes, " +
                                 "coalesce('LUCRO', 'TOTAL MES') as   NomeCliente, " +
                                 "isnull(SUM(d.PrecoTotal - d.DescontoTotal),0) - isnull(SUM(d.PrecoCusto * d.Quantidade),0)  as Valor  " +
                             "from VendaC c inner join VendaD d on c.Codigo = d.CodigoVendaC " +
                             "where  YEAR(c.datamovimento) = @ano " + emp + "  " +
                             "group by GROUPING sets( (c.NomeCliente, MONTH(DataMovimento)),  () )) " +
                             "em_linhas " +
                             "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) " +

                             "em_colunas " +

                             "union all " +
                             "select * from " +
                             "(select coalesce(cast(MONTH(c.DataMovimento)as varchar(50)), 'Total Cliente') as Mes, " +
                                     "coalesce('SERVIÇO', 'TOTAL MES') as NomeCliente, " +
                                     "isnull(SUM(d.PrecoTotal),0)  as Valor " +
                             "from OrdemServicoC c inner join OrdemServicoS d on c.Codigo = d.CodOrdemServicoC " +
                             "where  YEAR(c.datamovimento) = @ano " + emp + " " +
                             "group by GROUPING sets( (c.NomeCliente, MONTH(DataMovimento)),  ())) " +
                             "em_linhas " +
                             "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) " +

                             "em_colunas union all " +

                             "select * from " +
                             "(select coalesce(cast(MONTH(DataEntrada)as varchar(50)), 'Total Cliente') as Mes, " +
                                     "coalesce('COMPRAS', 'TOTAL MES') as NomeCliente, " +
                                     "isnull(SUM(TotalEntrada),0) as Valor " +
                                 "from EntradaC where YEAR(DataEntrada) = @ano " + empresa + " " +
                                 "group by GROUPING sets( (NomeFornecedor, MONTH(DataEntrada)),  () )) " +
                             "em_linhas " +
                             "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) " +
                             "em_colunas ";

                SqlCommand cmd = new SqlCommand(query, conn.conectar());
                cmd.Parameters.AddWithValue("@ano", ano);
                cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                conn.conectar();

                SqlDataReader leitor = cmd.ExecuteReader();

                if (leitor.HasRows)
                {
                    while (leitor.Read())
                    {
                        // All thirteen values reset to 0 on each row. A month with no movement
                        // comes from the pivot as NULL, gives an empty string and stays 0.
                        decimal valornfce = 0;
                        decimal valorsat = 0;
                        decimal valornfe = 0;
                        decimal valorrecebimento = 0;
                        decimal valorpagamento = 0;
                        decimal valorvenda = 0;
                        decimal valorcusto = 0;
                        decimal valorlucro = 0;
                        decimal valorservico = 0;
                        decimal valorcompra = 0;
                        decimal valorcaixa = 0;
                        decimal valorpagoPorMes = 0;
                        decimal totalporano = 0;

                        // Pivot columns "1" to "12" are January to December and "Total Cliente" is
                        // the year total. They fill grid columns 1 to 13 in that order, with
                        // column 0 holding the category label.
                        if (leitor["1"].ToString() != "") valornfce = decimal.Parse(leitor["1"].ToString());
                        if (leitor["2"].ToString() != "") valorsat = decimal.Parse(leitor["2"].ToString());
                        if (leitor["3"].ToString() != "") valornfe = decimal.Parse(leitor["3"].ToString());
                        if (leitor["4"].ToString() != "") valorpagamento = decimal.Parse(leitor["4"].ToString());
                        if (leitor["5"].ToString() != "") valorrecebimento = decimal.Parse(leitor["5"].ToString());
                        if (leitor["6"].ToString() != "") valorvenda = decimal.Parse(leitor["6"].ToString());
                        if (leitor["7"].ToString() != "") valorcusto = decimal.Parse(leitor["7"].ToString());
                        if (leitor["8"].ToString() != "") valorlucro = decimal.Parse(leitor["8"].ToString());
                        if (leitor["9"].ToString() != "") valorservico = decimal.Parse(leitor["9"].ToString());
                        if (leitor["10"].ToString() != "") valorcompra = decimal.Parse(leitor["10"].ToString());
                        if (leitor["11"].ToString() != "") valorcaixa = decimal.Parse(leitor["11"].ToString());
                        if (leitor["12"].ToString() != "") valorpagoPorMes = decimal.Parse(leitor["12"].ToString());
                        if (leitor["Total Cliente"].ToString() != "") totalporano = decimal.Parse(leitor["Total Cliente"].ToString());

                        dgvResultadoMensal.Rows.Add(leitor["NomeCliente"],
                                                    valornfce.ToString("N0"),
                                                    valorsat.ToString("N0"),
                                                    valornfe.ToString("N0"),
                                                    valorpagamento.ToString("N0"),
                                                    valorrecebimento.ToString("N0"),
                                                    valorvenda.ToString("N0"),
                                                    valorcusto.ToString("N0"),
                                                    valorlucro.ToString("N0"),
                                                    valorservico.ToString("N0"),
                                                    valorcompra.ToString("N0"),
                                                    valorcaixa.ToString("N0"),
                                                    valorpagoPorMes.ToString("N0"),
                                                    totalporano.ToString("N0"));
                        dgvResultadoMensal.ClearSelection();

                        // Once RECEBIDOS has been added and a PAGOS row already exists, a CAIXA
                        // row is appended that holds, column by column, RECEBIDOS minus the row
                        // just before it. In the order the query lists its blocks, PAGOS directly
                        // precedes RECEBIDOS. For example, January received 50.000 and paid
                        // 32.000, giving a CAIXA of 18.000.
                        if (leitor["NomeCliente"].ToString() == "RECEBIDOS")
                        {
                            bool temPagos = false;
                            for (int l = 0; l < dgvResultadoMensal.RowCount; l ++)
                            {
                                if (dgvResultadoMensal.Rows[l].Cells[0].Value.ToString() == "PAGOS")
                                    temPagos = true;
                            }

                            if (temPagos == true)
                            {
                                // The subtraction uses the N0 strings already in the grid, parsed
                                // with the current culture, so CAIXA is computed from values
                                // rounded to whole units.
                                valornfce = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[1].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[1].Value.ToString());
                                valorsat = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[2].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[2].Value.ToString());
                                valornfe = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[3].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[3].Value.ToString());
                                valorpagamento = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[4].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[4].Value.ToString());
                                valorrecebimento = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[5].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[5].Value.ToString());
                                valorvenda = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[6].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[6].Value.ToString());
                                valorcusto = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[7].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[7].Value.ToString());
                                valorlucro = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[8].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[8].Value.ToString());
                                valorservico = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[9].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[9].Value.ToString());
                                valorcompra = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[10].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[10].Value.ToString());
                                valorcaixa = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[11].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[11].Value.ToString());
                                valorpagoPorMes = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[12].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[12].Value.ToString());
                                totalporano = decimal.Parse(dgvResultadoMensal.Rows[i].Cells[13].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[i - 1].Cells[13].Value.ToString());

                                dgvResultadoMensal.Rows.Add("CAIXA",
                                                        valornfce.ToString("N0"),
                                                        valorsat.ToString("N0"),
                                                        valornfe.ToString("N0"),
                                                        valorpagamento.ToString("N0"),
                                                        valorrecebimento.ToString("N0"),
                                                        valorvenda.ToString("N0"),
                                                        valorcusto.ToString("N0"),
                                                        valorlucro.ToString("N0"),
                                                        valorservico.ToString("N0"),
                                                        valorcompra.ToString("N0"),
                                                        valorcaixa.ToString("N0"),
                                                        valorpagoPorMes.ToString("N0"),
                                                        totalporano.ToString("N0"));
                                dgvResultadoMensal.ClearSelection();
                            }   

                        }
                        // i counts reader rows only, not the CAIXA row.
                        i++;
                    }
                }
                // This is not reached if the query or a parse throws, since this method has no
                // catch.
                conn.desconectar();
            });
        }
        /// <summary>
        /// Lists unpaid payables that are already due, totals them, and runs inside Invoke on the
        /// grid's thread.
        /// </summary>
        private void buscaPagarGrid()
        {
            dgvPagar.Invoke((MethodInvoker)delegate
            {
                // DataSource is cleared before Rows.Clear because a data-bound DataGridView does
                // not allow its rows to be cleared directly.
                dgvPagar.DataSource = null;
                dgvPagar.Rows.Clear();
                dgvPagar.Refresh();

                conn.desconectar();
                // GetDate() + 1 adds one day, so entries due before this time tomorrow are listed;
                // at 10:00, an entry due tomorrow at 09:00 is included. Convert style 103 gives
                // dd/mm/yyyy text, and REPLACE turns Valor into text with a comma as decimal
                // separator.
                string query = "SELECT Codigo, NomeFornecedor, REPLACE(Valor, '.', ',') as Valor, convert(varchar, DataVencimento, 103) as DataVencimento, Documento FROM ContaPagar WHERE DataVencimento < GetDate() + 1 and DataPagamento is null " + empresa;
                SqlCommand cmd = new SqlCommand(query, conn.conectar());
                conn.conectar();

                SqlDataReader leitor = cmd.ExecuteReader();

                if (leitor.HasRows)
                {
                    while (leitor.Read())
                    {
                        // This parse uses the current culture, so the comma produced by REPLACE
                        // must be the decimal separator there.
                        decimal valor = decimal.Parse(leitor["Valor"].ToString());

                        // The columns are code as int, document, supplier, value as N2 and due
                        // date text. Column 3 feeds the total.
                        dgvPagar.Rows.Add(Convert.ToInt32(leitor["Codigo"]),
                                            leitor["Documento"].ToString(),
                                            leitor["NomeFornecedor"].ToString(),
                                            valor.ToString("N2"),
                                            leitor["DataVencimento"].ToString());
                        dgvPagar.ClearSelection();
                    }
                }
                conn.desconectar();

                // Sums the N2 values of column 3 into lblPagarDia; ?? 0 covers cells without a
                // value.
                lblPagarDia.Text = dgvPagar.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0)).ToString("N2");

                dgvPagar.ClearSelection();
            });
        }
    }
}
