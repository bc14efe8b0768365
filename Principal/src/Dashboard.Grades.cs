/*
 * Fills the dashboard's summary grids and notice cards from SQL Server queries.
 * `buscaResultadoMensagel` builds a year-by-month table for several categories and adds a derived
 * CAIXA row. `buscaPagarGrid` lists unpaid payables due up to tomorrow and totals them into a
 * label. `buscaCardAvisos` runs six separate aggregate queries and turns each result into a notice
 * through `LimparAvisos` and `AdicionarAviso`. The two `buscaVenda*Grid` methods sum receipts by
 * payment type for today and for the current month. Each grid method does its query and grid work
 * inside `Invoke`, and each query is wrapped in `conn.desconectar` and `conn.conectar` calls.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Principal
{
    public partial class Dashboard : Form
    {
        /// <summary>
        /// Builds one row per category for the year typed in `cmbAnoBase`, with the twelve monthly
        /// values and a yearly total, and inserts a CAIXA row right after RECEBIDOS.
        /// </summary>
        private void buscaResultadoMensagel()
        {
            // Every step, including the database query, runs inside this delegate on the grid's
            // owning thread, so the grid can be cleared and filled directly.
            dgvResultadoMensal.Invoke(new MethodInvoker(delegate ()
            {
                dgvResultadoMensal.RowTemplate.Height = 19;
                // Old rows are removed first, so each call rebuilds the table from scratch and the
                // row index `k` lines up with the reader's row order.
                dgvResultadoMensal.Rows.Clear();

                string empresaC = "";

                // When `todasempresapainel` is "S", `empresaC` stays empty and the VENDA, CUSTO,
                // LUCRO and SERVIÇO blocks have no company filter. Otherwise they are limited to
                // `@CodEmp`. The other blocks splice the `empresa` field into their WHERE clauses
                // instead.
                if (todasempresapainel == "S")
                    empresaC = "";
                else
                    empresaC = " and c.CodEmp = @CodEmp";

                // `k` counts reader rows, not grid rows. It is the grid index of the row just
                // added until a CAIXA row has been appended after RECEBIDOS.
                int k = 0;

                // The year is sent as the text of the combo box and compared by SQL Server against
                // `YEAR(...)`, so a non-numeric entry fails at execution.
                string AnoBase = cmbAnoBase.Text;

                conn.desconectar();
                // Each UNION ALL block sums one source by month and pivots the months into columns
                // [1]..[12], with the empty grouping set giving the [Total Cliente] column. The
                // coalesce on a constant always yields the literal label, so each block's pivot
                // groups into a single labelled row. The blocks run in this order: NFCE, SAT, NFE,
                // PAGOS, RECEBIDOS, VENDA, CUSTO, LUCRO, SERVIÇO, COMPRAS. The CAIXA step below
                // depends on PAGOS coming directly before RECEBIDOS.
                string cmd_busca = "select * from ( " +
                                        "select coalesce(cast(MONTH(DataEmissao)as varchar(50)), 'Total Cliente') as Mes, coalesce('NFCE', 'TOTAL MES') as NomeCliente, isnull(SUM(TotalNota),0) as Valor from NotaFiscalC where Status = 'ENVIADA' " + empresa + " AND ModeloNota = 'NFCE' and YEAR(DataEmissao) = @AnoBase group by GROUPING sets( (NomeCliente, MONTH(DataEmissao)),  () )) em_linhas " +
                                        "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas " +

                                        " union all select * from ( " +
                                        "select coalesce(cast(MONTH(DataMovimento)as varchar(50)), 'Total Cliente') as Mes, coalesce('SAT', 'TOTAL MES') as NomeCliente, isnull(SUM(TotalVenda),0) as Valor from VendaC where StatusSAT = 'ENVIADA' " + empresa + " AND TipoFiscal = 'SAT' and YEAR(datamovimento) = @AnoBase group by GROUPING sets( (NomeCliente, MONTH(DataMovimento)),  () )) em_linhas " +
                                        "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas " +

                                        " union all select * from ( " +
                                        "select coalesce(cast(MONTH(dataemissao)as varchar(50)), 'Total Cliente') as Mes,  coalesce('NFE', 'TOTAL MES') as NomeCliente, isnull(SUM(TotalNota),0) as Valor from NotaFiscalC where status = 'ENVIADA' " + empresa + " AND ModeloNota = 'NFE' and YEAR(DataEmissao) = @AnoBase group by GROUPING sets( (NomeCliente, MONTH(DataEmissao)),  () )) em_linhas " +
                                        "pivot (sum(Valor) for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas " +

                                    " union all select * from ( " +
                                        "select coalesce(cast(MONTH(DataPagamento)as varchar(50)), 'Total Cliente') as Mes, coalesce('PAGOS', 'TOTAL MES') as NomeCliente, isnull(SUM(ValorPago),0) as Valor from ContaPagar where DataPagamento is not null " + empresa + " and ValorPago is not null and YEAR(DataPagamento) = @AnoBase group by GROUPING sets( (NomeFornecedor, MONTH(DataPagamento)),  () )) em_linhas " +
                                        "pivot (sum(Valor) for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas " +

                                    " union all select * from ( " +
                                        "select coalesce(cast(MONTH(DataPagamento)as varchar(50)), 'Total Cliente') as Mes, coalesce('RECEBIDOS', 'TOTAL MES') as NomeCliente, isnull(SUM(ValorPago),0) as Valor from ContaReceber where DataPagamento is not null " + empresa + " and ValorPago is not null and YEAR(DataPagamento) = @AnoBase group by GROUPING sets( (NomeCliente, MONTH(DataPagamento)),  () )) em_linhas " +
                                        "pivot (sum(Valor) for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas " +

                                        " union all select * from ( " +
                                        "select coalesce(cast(MONTH(c.DataMovimento)as varchar(50)), 'Total Cliente') as Mes, coalesce('VENDA', 'TOTAL MES') as NomeCliente, isnull(SUM(d.PrecoTotal - d.DescontoTotal),0)  as Valor from VendaC c inner join VendaD d on c.Codigo = d.CodigoVendaC where  YEAR(c.datamovimento) = @AnoBase " + empresaC + " group by GROUPING sets( (c.NomeCliente, MONTH(DataMovimento)),  () )) em_linhas " +
                                        "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas " +

                                        "union all select * from ( " +
                                        "select coalesce(cast(MONTH(c.DataMovimento)as varchar(50)), 'Total Cliente') as Mes,  coalesce('CUSTO', 'TOTAL MES') as   NomeCliente, isnull(SUM(d.PrecoCusto * d.Quantidade),0) as Valor  from VendaC c inner join VendaD d on c.Codigo = d.CodigoVendaC  where  YEAR(c.datamovimento) = @AnoBase " + empresaC + " group by GROUPING sets( (c.NomeCliente, MONTH(DataMovimento)),  () )) em_linhas " +
                                        "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas " +

                                        "union all select * from ( " +
                                        "select coalesce(cast(MONTH(c.DataMovimento)as varchar(50)), 'Total Cliente') as Mes,  coalesce('LUCRO', 'TOTAL MES') as   NomeCliente, SUM(d.PrecoTotal - d.DescontoTotal) - isnull(SUM(d.PrecoCusto * d.Quantidade),0)  as Valor  from VendaC c inner join VendaD d on c.Codigo = d.CodigoVendaC  where  YEAR(c.datamovimento) = @AnoBase " + empresaC + " group by GROUPING sets( (c.NomeCliente, MONTH(DataMovimento)),  () )) em_linhas " +
                                        "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas " +

                                        " union all select * from ( " +
                                        "select coalesce(cast(MONTH(c.DataMovimento)as varchar(50)), 'Total Cliente') as Mes, coalesce('SERVIÇO', 'TOTAL MES') as NomeCliente, isnull(SUM(d.PrecoTotal),0)  as Valor from OrdemServicoC c inner join OrdemServicoS d on c.Codigo = d.CodOrdemServicoC where  YEAR(c.datamovimento) = @AnoBase " + empresaC + " group by GROUPING sets( (c.NomeCliente, MONTH(DataMovimento)),  () )) em_linhas " +
                                        "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas " +

                                        //COMPRAS
                                        "union all select * from ( " +
                                        "select coalesce(cast(MONTH(DataEntrada)as varchar(50)), 'Total Cliente') as Mes, coalesce('COMPRAS', 'TOTAL MES') as NomeCliente, isnull(SUM(TotalEntrada),0) as Valor from EntradaC where YEAR(DataEntrada) = @AnoBase " + empresa + " group by GROUPING sets( (NomeFornecedor, MONTH(DataEntrada)),  () )) em_linhas " +
                                        "pivot (sum(Valor)  for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas ";

                SqlCommand cmd_select = new SqlCommand(cmd_busca, conn.conectar());
                // `@AnoBase` appears in every block, while `@CodEmp` is used only where `empresaC`
                // inserted it. An unused parameter does not cause an error in SQL Server.
                cmd_select.Parameters.AddWithValue("@AnoBase", AnoBase);
                cmd_select.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader dr_select = cmd_select.ExecuteReader();

                // With no rows the grid is left empty, and `conn.desconectar` still runs after the
                // block.
                if (dr_select.HasRows)
                {
                    while (dr_select.Read())
                    {
                        // Each month starts at zero, so a month with no movement (NULL after the
                        // pivot) shows 0 instead of failing to parse.
                        decimal Janeiro = 0;
                        decimal Fevereiro = 0;
                        decimal Marco = 0;
                        decimal Abril = 0;
                        decimal Maio = 0;
                        decimal Junho = 0;
                        decimal Julho = 0;
                        decimal Agosto = 0;
                        decimal Setembro = 0;
                        decimal Outubro = 0;
                        decimal Novembro = 0;
                        decimal Dezembro = 0;
                        decimal Total = 0;

                        // A NULL pivot cell converts to an empty string through `ToString`, so
                        // this check skips parsing for months with no data.
                        if (dr_select["1"].ToString() != "") Janeiro = decimal.Parse(dr_select["1"].ToString());
                        if (dr_select["2"].ToString() != "") Fevereiro = decimal.Parse(dr_select["2"].ToString());
                        if (dr_select["3"].ToString() != "") Marco = decimal.Parse(dr_select["3"].ToString());
                        if (dr_select["4"].ToString() != "") Abril = decimal.Parse(dr_select["4"].ToString());
                        if (dr_select["5"].ToString() != "") Maio = decimal.Parse(dr_select["5"].ToString());
                        if (dr_select["6"].ToString() != "") Junho = decimal.Parse(dr_select["6"].ToString());
                        if (dr_select["7"].ToString() != "") Julho = decimal.Parse(dr_select["7"].ToString());
                        if (dr_select["8"].ToString() != "") Agosto = decimal.Parse(dr_select["8"].ToString());
                        if (dr_select["9"].ToString() != "") Setembro = decimal.Parse(dr_select["9"].ToString());
                        if (dr_select["10"].ToString() != "") Outubro = decimal.Parse(dr_select["10"].ToString());
                        if (dr_select["11"].ToString() != "") Novembro = decimal.Parse(dr_select["11"].ToString());
                        if (dr_select["12"].ToString() != "") Dezembro = decimal.Parse(dr_select["12"].ToString());
                        if (dr_select["Total Cliente"].ToString() != "") Total = decimal.Parse(dr_select["Total Cliente"].ToString());

                        // The first column holds the category label from the query, and the 13
                        // numeric columns are stored as "N0" text. That means whole numbers with
                        // group separators in the current culture, so fractions are rounded here.
                        dgvResultadoMensal.Rows.Add(new Object[]
                        {
                            dr_select["NomeCliente"],
                            Janeiro.ToString("N0"),
                            Fevereiro.ToString("N0"),
                            Marco.ToString("N0"),
                            Abril.ToString("N0"),
                            Maio.ToString("N0"),
                            Junho.ToString("N0"),
                            Julho.ToString("N0"),
                            Agosto.ToString("N0"),
                            Setembro.ToString("N0"),
                            Outubro.ToString("N0"),
                            Novembro.ToString("N0"),
                            Dezembro.ToString("N0"),
                            Total.ToString("N0"),
                        });
                        // `ClearSelection` runs after every `Add` so the grid never shows a
                        // highlighted first row.
                        dgvResultadoMensal.ClearSelection();

                        // The CAIXA row is built from grid cells that are already displayed. It is
                        // added only when a RECEBIDOS row arrives and a PAGOS row exists somewhere
                        // in the grid.
                        if (dr_select["NomeCliente"].ToString() == "RECEBIDOS")
                        {
                            bool existepagos = false;
                            // The loop scans every row instead of stopping at the first match. The
                            // result only controls whether CAIXA is computed; it does not locate
                            // the PAGOS row.
                            for (int i = 0; i < dgvResultadoMensal.RowCount; i++)
                            {
                                if (dgvResultadoMensal.Rows[i].Cells[0].Value.ToString() == "PAGOS")
                                {
                                    existepagos = true;
                                }
                            }

                            if (existepagos)
                            {
                                // CAIXA takes the RECEBIDOS row at index k and subtracts the row
                                // at k-1, which the query order makes PAGOS. The rounded "N0"
                                // strings are parsed back in the current culture. For example,
                                // received 15.300 minus paid 12.800 gives 2.500 for January.
                                Janeiro = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[1].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[1].Value.ToString());
                                Fevereiro = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[2].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[2].Value.ToString());
                                Marco = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[3].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[3].Value.ToString());
                                Abril = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[4].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[4].Value.ToString());
                                Maio = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[5].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[5].Value.ToString());
                                Junho = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[6].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[6].Value.ToString());
                                Julho = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[7].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[7].Value.ToString());
                                Agosto = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[8].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[8].Value.ToString());
                                Setembro = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[9].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[9].Value.ToString());
                                Outubro = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[10].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[10].Value.ToString());
                                Novembro = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[11].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[11].Value.ToString());
                                Dezembro = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[12].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[12].Value.ToString());
                                Total = decimal.Parse(dgvResultadoMensal.Rows[k].Cells[13].Value.ToString()) - decimal.Parse(dgvResultadoMensal.Rows[k - 1].Cells[13].Value.ToString());

                                // The CAIXA row goes directly after RECEBIDOS. From here on, a
                                // grid row index equals `k` plus one.
                                dgvResultadoMensal.Rows.Add(new Object[]
                                {
                                    "CAIXA",
                                    Janeiro.ToString("N0"),
                                    Fevereiro.ToString("N0"),
                                    Marco.ToString("N0"),
                                    Abril.ToString("N0"),
                                    Maio.ToString("N0"),
                                    Junho.ToString("N0"),
                                    Julho.ToString("N0"),
                                    Agosto.ToString("N0"),
                                    Setembro.ToString("N0"),
                                    Outubro.ToString("N0"),
                                    Novembro.ToString("N0"),
                                    Dezembro.ToString("N0"),
                                    Total.ToString("N0"),
                                });
                                dgvResultadoMensal.ClearSelection();
                            }
                        }
                        // `k` advances once per reader row. The extra CAIXA row is not counted, so
                        // later reader rows no longer match grid indexes exactly.
                        k++;
                    }
                }
                // Runs after the reader loop finishes, whether or not any rows came back.
                conn.desconectar();
            }));
        }

        /// <summary>
        /// Lists payables that are unpaid and due before this moment tomorrow, shows them in
        /// `dgvPagar`, and writes their total to `lblPagarDia`.
        /// </summary>
        private void buscaPagarGrid()
        {
            dgvPagar.Invoke(new MethodInvoker(delegate ()
            {
                // `DataSource` is set to null before `Rows.Clear`, because the rows are added by
                // hand and a bound grid would not accept that.
                dgvPagar.DataSource = null;
                dgvPagar.Rows.Clear();
                dgvPagar.Refresh();

                conn.desconectar();
                // `GetDate() + 1` adds one day on the server, so overdue items and items due today
                // are both included. `REPLACE` turns the value's decimal point into a comma before
                // `decimal.Parse` reads it, which matches a culture whose decimal separator is a
                // comma. Style 103 formats the due date as dd/mm/yyyy.
                string CmdF = "SELECT Codigo, NomeFornecedor, REPLACE(Valor, '.', ',') as Valor, convert(varchar, DataVencimento, 103) as DataVencimento, Documento FROM ContaPagar WHERE DataVencimento < GetDate() + 1 and DataPagamento is null " + empresa;
                SqlCommand cmdFo = new SqlCommand(CmdF, conn.conectar());
                conn.conectar();
                SqlDataReader dtrF = cmdFo.ExecuteReader();

                if (dtrF.HasRows)
                {
                    while (dtrF.Read())
                    {
                        // Each row is stored as code, document, supplier, amount as "N2" text, and
                        // due date. The column order matters because the total below reads
                        // `Cells[3]`.
                        decimal Valor = decimal.Parse(dtrF["Valor"].ToString());
                        dgvPagar.Rows.Add(new Object[] {
                        Convert.ToInt32(dtrF["Codigo"]),
                        dtrF["Documento"].ToString(),
                        dtrF["NomeFornecedor"].ToString(),
                        Valor.ToString("N2"),
                        dtrF["DataVencimento"].ToString(),
                    });
                        dgvPagar.ClearSelection();
                    }
                }
                conn.desconectar();

                // The total re-reads the "N2" strings from column 3 and converts them back with
                // `Convert.ToDecimal` in the current culture. A null cell counts as 0, and an
                // empty grid gives 0,00 or 0.00 depending on culture.
                lblPagarDia.Text = dgvPagar.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0)).ToString("N2");
                dgvPagar.ClearSelection();
            }));
        }

        /// <summary>
        /// Clears the notice area, then runs six independent queries in sequence. Each query may
        /// add at most one notice per row it returns, and none of them is filtered by the selected
        /// company; all use `CodEmp = 1`.
        /// </summary>
        private void buscaCardAvisos()
        {
            LimparAvisos();

            conn.desconectar();
            //MELHOR DIA DE VENDAS NO MÊS
            string CmdF = "SELECT TOP 1 day(CONVERT(DATE, DataMovimento)) AS DiaMaiorVenda, SUM(TotalVenda) AS TotalVendaDia FROM VendaC where CodEmp = 1 GROUP BY CONVERT(DATE, DataMovimento) ORDER BY TotalVendaDia DESC";
            SqlCommand cmdFo = new SqlCommand(CmdF, conn.conectar());
            conn.conectar();
            SqlDataReader dtrF = cmdFo.ExecuteReader();

            if (dtrF.HasRows)
            {
                while (dtrF.Read())
                {
                    int melhordiademes = int.Parse(dtrF["DiaMaiorVenda"].ToString());
                    DateTime data = DateTime.Now;
                    string dia = data.ToString("dd");

                    // Compares day numbers only, so month and year do not matter.
                    if (int.Parse(dia) == melhordiademes)
                        AdicionarAviso("📈", "Hoje é, em média, o dia de maior vendas do mês! Aproveite!!", Color.FromArgb(0, 50, 179));
                }
            }
            conn.desconectar();


            // VENDAS PERÍODO - MÊS ATUAL E MÊS ANTERIOR
            conn.desconectar();
            // Compares month-to-date sales with the same day range of the previous month. The
            // result is `(atual - anterior) / anterior * 100`, or NULL when the previous month's
            // range summed to 0. Example: 12000 now against 10000 before gives 20.
            string CmdF2 = "SELECT " +
                                "SUM(CASE WHEN " +
                                    "YEAR(DataMovimento) = YEAR(GETDATE()) " +
                                    "AND MONTH(DataMovimento) = MONTH(GETDATE()) " +
                                    "AND DAY(DataMovimento) <= DAY(GETDATE()) " +
                                "THEN TotalVenda ELSE 0 END) AS TotalVendaAtual, " +
                                "SUM(CASE WHEN " +
                                    "YEAR(DataMovimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) " +
                                    "AND MONTH(DataMovimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) " +
                                    "AND DAY(DataMovimento) <= DAY(GETDATE()) " +
                                "THEN TotalVenda ELSE 0 END) AS TotalVendaAnterior, " +
                                "CASE " +
                                "WHEN SUM(CASE WHEN YEAR(DataMovimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) " +
                                    "AND MONTH(DataMovimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) " +
                                    "AND DAY(DataMovimento) <= DAY(GETDATE()) " +
                                "THEN TotalVenda ELSE 0 END) = 0 " +
                                "THEN NULL " +
                                "ELSE ((SUM(CASE WHEN YEAR(DataMovimento) = YEAR(GETDATE()) " +
                                    "AND MONTH(DataMovimento) = MONTH(GETDATE()) " +
                                    "AND DAY(DataMovimento) <= DAY(GETDATE()) " +
                                "THEN TotalVenda ELSE 0 END) - " +
                                "SUM(CASE WHEN YEAR(DataMovimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) " +
                                    "AND MONTH(DataMovimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) " +
                                    "AND DAY(DataMovimento) <= DAY(GETDATE()) " +
                                "THEN TotalVenda ELSE 0 END)) / " +
                                "SUM(CASE WHEN YEAR(DataMovimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) " +
                                 "AND MONTH(DataMovimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) " +
                                    "AND DAY(DataMovimento) <= DAY(GETDATE()) " +
                                "THEN TotalVenda ELSE 0 END)) * 100 END AS PercentualDiferenca " +
                            "FROM VendaC where CodEmp = 1";
            SqlCommand cmdFo2 = new SqlCommand(CmdF2, conn.conectar());
            conn.conectar();
            SqlDataReader dtrF2 = cmdFo2.ExecuteReader();

            if (dtrF2.HasRows)
            {
                while (dtrF2.Read())
                {
                    // A NULL percentage means there is no base to compare with, so no notice is
                    // added. A result of exactly 0 also adds nothing, because neither branch below
                    // matches.
                    if (dtrF2["PercentualDiferenca"].ToString() != "")
                    {
                        decimal percentual = decimal.Parse(dtrF2["PercentualDiferenca"].ToString());

                        if (percentual < 0)
                        {
                            // A negative value keeps its sign in the text, so a drop of 15 shows
                            // as "-15%".
                            AdicionarAviso("👎", "Suas vendas estão " + percentual.ToString("N0") + "% abaixo do mês passado!", Color.FromArgb(180, 43, 56));
                        }

                        else if (percentual > 0)
                        {
                            AdicionarAviso("🎉", "Suas vendas estão " + percentual.ToString("N0") + "% acima do mês passado!", Color.FromArgb(0, 91, 179));
                        }
                    }
                }
            }
            conn.desconectar();

            //ESTOQUE NEGATIVO
            conn.desconectar();
            // Sums stock across all products of company 1. Only the sign of the total picks the
            // notice, so a sum of 0 or NULL adds none.
            string CmdF3 = "select sum(EstoqueAtual) EstoqueAtual from ProdutoEstoque where CodEmp = 1";
            SqlCommand cmdFo3 = new SqlCommand(CmdF3, conn.conectar());
            conn.conectar();
            SqlDataReader dtrF3 = cmdFo3.ExecuteReader();

            if (dtrF3.HasRows)
            {
                while (dtrF3.Read())
                {
                    if (dtrF3["EstoqueAtual"].ToString() != "")
                    {
                        decimal estoque = decimal.Parse(dtrF3["EstoqueAtual"].ToString());

                        if (estoque < 0)
                        {
                            AdicionarAviso("⚠\uFE0F", "Seu estoque está " + estoque.ToString("N0") + " negativo! Verifique! ", Color.FromArgb(180, 43, 56));
                        }

                        else if (estoque > 0)
                        {
                            AdicionarAviso("✅", "Seu estoque está " + estoque.ToString("N0") + " positivo!", Color.FromArgb(0, 91, 179));
                        }
                    }
                }
            }
            conn.desconectar();

            //VISÃO GERAL DO RECEBIMENTO DE CONTAS A RECEBER
            conn.desconectar();
            // Measures, for payables-to-receive due in the current month, the share already paid
            // as `TotalPago / TotalVencido * 100`. It is NULL when nothing is due this month.
            // Example: 5000 due and 2000 paid gives 40.
            string CmdF4 = "SELECT " +
                                "SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) THEN Valor ELSE 0 END) AS TotalVencido," +
                                "SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE())  AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END) AS TotalPago," +
                                "CASE WHEN SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) THEN Valor ELSE 0 END) = 0 THEN NULL " +
                                "ELSE (SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE())  AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END)" +
                                "/ SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) THEN Valor ELSE 0 END)) * 100 END AS PercentualRecebido" +
                            " FROM ContaReceber where CodEmp = 1";
            SqlCommand cmdFo4 = new SqlCommand(CmdF4, conn.conectar());
            conn.conectar();
            SqlDataReader dtrF4 = cmdFo4.ExecuteReader();

            if (dtrF4.HasRows)
            {
                while (dtrF4.Read())
                {
                    if (dtrF4["PercentualRecebido"].ToString() != "")
                    {
                        decimal recebimento = decimal.Parse(dtrF4["PercentualRecebido"].ToString());

                        // The red-coloured branch is reached only when the computed share is
                        // negative. A value of 0 adds no notice.
                        if (recebimento < 0)
                        {
                            AdicionarAviso("✅", "Você recebeu " + recebimento.ToString("N0") + "% do total em aberto do mês!", Color.FromArgb(180, 43, 56));
                        }

                        else if (recebimento > 0)
                        {
                            AdicionarAviso("👍", "Você recebeu " + recebimento.ToString("N0") + "% do total em aberto do mês!", Color.FromArgb(0, 91, 179));
                        }
                    }
                }
            }
            conn.desconectar();

            //VISÃO GERAL DO PAGAMENTO DE PAGAR
            conn.desconectar();
            // Compares amounts paid on payables due this month with those due last month: `(pago
            // atual - pago anterior) / pago anterior * 100`. It is NULL when nothing due last
            // month was paid. Example: 3000 against 4000 gives -25.
            string CmdF5 = "SELECT " +
                                    "SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) THEN Valor ELSE 0 END) AS TotalPrevisto, " +
                                    "SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END) AS TotalPago, " +
                                    "SUM(CASE WHEN YEAR(DataVencimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataVencimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END) AS TotalPagoMesAnterior, " +
                                    "CASE " +
                                        "WHEN SUM(CASE WHEN YEAR(DataVencimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataVencimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END) = 0 THEN NULL  " +
                                    "ELSE  ((SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END) - " +
                                            "SUM(CASE WHEN YEAR(DataVencimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataVencimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END)) /  " +
                                            "SUM(CASE WHEN YEAR(DataVencimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataVencimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END)) * 100  " +
                                    "END" +

                                    " AS PercentualDiferenca FROM ContaPagar\r\n where CodEmp = 1";
            SqlCommand cmdFo5 = new SqlCommand(CmdF5, conn.conectar());
            conn.conectar();
            SqlDataReader dtrF5 = cmdFo5.ExecuteReader();

            if (dtrF5.HasRows)
            {
                while (dtrF5.Read())
                {
                    if (dtrF5["PercentualDiferenca"].ToString() != "")
                    {
                        decimal pagar = decimal.Parse(dtrF5["PercentualDiferenca"].ToString());

                        // Colours are reversed compared with the sales notice: paying less than
                        // last month uses blue, and paying more uses red.
                        if (pagar < 0)
                        {
                            AdicionarAviso("🔽\u200B", "Seu pagamento está " + pagar.ToString("N0") + "% abaixo do mês anterior!", Color.FromArgb(0, 91, 179));
                        }

                        else if (pagar > 0)
                        {
                            AdicionarAviso("🔼\u200B", "Seu pagamento está " + pagar.ToString("N0") + "% acima do mês anterior!", Color.FromArgb(180, 43, 56));
                        }
                    }
                }
            }
            conn.desconectar();

            //MELHOR DIA DE VENDAS NO MÊS ANTERIOR
            conn.desconectar();
            // Limited to last month's dates. `DATEADD` gets the year right in January, when the
            // previous month falls in the prior year. `TOP 1` with the descending order picks the
            // highest-selling date, and no row means no notice.
            string CmdF6 = "SELECT TOP 1 day(CONVERT(DATE, DataMovimento)) AS DiaMaiorVenda, SUM(TotalVenda) AS TotalVendaDia " +
                            "FROM VendaC " +
                            "WHERE YEAR(DataMovimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataMovimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) and CodEmp = 1 " +
                            "GROUP BY CONVERT(DATE, DataMovimento) " +
                            "ORDER BY TotalVendaDia DESC ";
            SqlCommand cmdFo6 = new SqlCommand(CmdF6, conn.conectar());
            conn.conectar();
            SqlDataReader dtrF6 = cmdFo6.ExecuteReader();

            if (dtrF6.HasRows)
            {
                while (dtrF6.Read())
                {
                    int melhordiademes = int.Parse(dtrF6["DiaMaiorVenda"].ToString());
                    AdicionarAviso("📅\u200B", "O dia de maior venda no mês passado foi: " + melhordiademes.ToString(), Color.FromArgb(0, 91, 179));
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Fills `dgvVendas` with today's received amounts grouped by payment type, with the
        /// largest amount first.
        /// </summary>
        private void buscaVendaDiariaGrid()
        {
            dgvVendas.Invoke(new MethodInvoker(delegate ()
            {
                dgvVendas.DataSource = null;
                dgvVendas.Rows.Clear();
                dgvVendas.Refresh();

                // `" 1 = 1 "` is a predicate that is always true, so the `and ...` conditions that
                // follow stay valid SQL when no company filter applies.
                string empresaC = " 1 = 1 ";

                // The company filter is switched on by whether the `empresa` field is non-empty,
                // not by the `todasempresapainel` flag.
                if (empresa != "")
                {
                    empresaC = " vc.CodEmp = @CodEmp ";
                }

                try
                {
                    conn.desconectar();
                    // Each receipt counts as `Valor` minus `Troco`, with a NULL `Troco` treated as
                    // 0, joined to its sale. Day, month and year are compared separately so only
                    // today's sales match. `order by 2` sorts on the summed value.
                    string CmdF = "select rec.TipoPagamento, sum(rec.Valor - isnull(rec.Troco,0)) as Valor from ContaReceber rec inner join VendaC vc on vc.Codigo = rec.CodVendaC where " + empresaC + " and day(vc.DataMovimento) = day(GetDate()) and month(vc.DataMovimento) =  month(GetDate()) and YEAR(vc.DataMovimento) = year(GETDATE()) group by rec.TipoPagamento order by 2 desc";
                    SqlCommand cmdFo = new SqlCommand(CmdF, conn.conectar());
                    cmdFo.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    conn.conectar();
                    SqlDataReader dtrF = cmdFo.ExecuteReader();

                    if (dtrF.HasRows)
                    {
                        while (dtrF.Read())
                        {
                            // The amount is parsed from the reader's `ToString` output in the
                            // current culture and shown as "N2".
                            decimal Valor = decimal.Parse(dtrF["Valor"].ToString());
                            dgvVendas.Rows.Add(new Object[] {
                            dtrF["TipoPagamento"].ToString(),
                            Valor.ToString("N2"),
                        });
                            dgvVendas.ClearSelection();
                        }

                    }

                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message + "Não atualizou as vendas");
                }

                // This runs after the try/catch, so the disconnect happens on both the success and
                // the error path.
                conn.desconectar();
            }));
        }

        /// <summary>
        /// Same as `buscaVendaDiariaGrid`, but matches the whole current month and year instead of
        /// today's date, and fills `dgvVendasMes`.
        /// </summary>
        private async void buscaVendaMensalGrid()
        {
            dgvVendasMes.Invoke(new MethodInvoker(delegate ()
            {
                dgvVendasMes.DataSource = null;
                dgvVendasMes.Rows.Clear();
                dgvVendasMes.Refresh();

                string empresaC = " 1 = 1 ";

                if (empresa != "")
                {
                    empresaC = " vc.CodEmp = @CodEmp ";
                }

                try
                {
                    conn.desconectar();
                    // The day condition is left out, so every sale from the first of this month up
                    // to now is included.
                    string CmdF = "select rec.TipoPagamento, sum(rec.Valor - isnull(rec.Troco,0)) as Valor from ContaReceber rec inner join VendaC vc on vc.Codigo = rec.CodVendaC where " + empresaC + " and month(vc.DataMovimento) =  month(GetDate()) and YEAR(vc.DataMovimento) = year(GETDATE()) group by rec.TipoPagamento order by 2 desc";
                    SqlCommand cmdFo = new SqlCommand(CmdF, conn.conectar());
                    cmdFo.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    conn.conectar();
                    SqlDataReader dtrF = cmdFo.ExecuteReader();

                    if (dtrF.HasRows)
                    {
                        while (dtrF.Read())
                        {
                            decimal Valor = decimal.Parse(dtrF["Valor"].ToString());
                            dgvVendasMes.Rows.Add(new Object[] {
                            dtrF["TipoPagamento"].ToString(),
                            Valor.ToString("N2"),
                        });
                            dgvVendasMes.ClearSelection();
                        }

                    }

                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message + "Não atualizou as vendas");
                }

                conn.desconectar();
            }));
        }

        /// <summary>
        /// The refresh button simply calls `executa`.
        /// </summary>
        private void btnAtualiza_Click(object sender, EventArgs e)
        {
            executa();
        }
    }
}
