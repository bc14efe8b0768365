/*
 * Builds the dashboard's notice cards, sales-by-payment grids, margin, purchase and tab-loading
 * logic, all as one part of the Dashboard form. buscaCardAvisos runs six summary queries against
 * the shared conn object and turns each qualifying result into a coloured card through
 * AdicionarAviso, which stacks cards in pnlAvisos. The grid loaders fill DataGridViews row by row
 * from SqlDataReader results, and the cell-formatting handlers colour those rows as they are
 * drawn. Tab data loads lazily: tabPainel_Selecting_1 calls each tab's loader only on the first
 * visit, guarded by per-tab flags. Double-click handlers open detail forms modally and then reload
 * the affected grid.
 */
using ACBrLib.PosPrinter;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Principal;
using Principal.Classes;
using Principal.Aplicacoes;
namespace ZaldeNo.Aplicacoes
{
    public partial class Dashboard : Form
    {
        /// <summary>
        /// Rebuilds the notice panel from scratch. Each block repeats the same sequence on the
        /// shared conn (desconectar, build the command on conectar(), conectar again, read,
        /// desconectar), and all queries are fixed to company code 1. The order of the blocks sets
        /// the top-to-bottom order of the cards.
        /// </summary>
        private void buscaCardAvisos()
        {
            // Clearing first matters because AdicionarAviso positions each card by how many
            // controls pnlAvisos already holds; leftover cards would push the new ones down.
            LimparAvisos();
            conn.desconectar();
            // Groups all sales ever recorded by calendar date and keeps only the single date with
            // the highest total. Only its day of the month is returned, so a record on the 15th of
            // any month matches the 15th of every month.
            string sql = $"SELECT TOP 1 day(CONVERT(DATE, DataMovimento)) AS DiaMaiorVenda, SUM(TotalVenda) AS TotalVendaDia FROM VendaC where CodEmp = 1 GROUP BY CONVERT(DATE, DataMovimento) ORDER BY TotalVendaDia DESC";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    int dia = int.Parse(dr["DiaMaiorVenda"].ToString());
                    string dataAtual = DateTime.Now.ToString("dd");
                    // Example: if the best date ever was a 15th and today is the 15th, one blue
                    // card is added; on any other day nothing is shown.
                    if(int.Parse(dataAtual) == dia)
                    AdicionarAviso("", "Hoje é em média, o dia de maior vendas do mês! Aproveite!!", Color.FromArgb(0, 50,179));
                }
            }   
            conn.desconectar();
            conn.desconectar();
            // Compares month-to-date sales with the same span of days last month. Both sums stop
            // at today's day number, so on the 10th, days 1 to 10 of this month are compared with
            // days 1 to 10 of last month. PercentualDiferenca is NULL when last month's span
            // summed to zero, which avoids dividing by zero.
            string sql2 = $"SELECT SUM(CASE WHEN YEAR(DataMovimento) = YEAR(GETDATE()) AND MONTH(DataMovimento) = MONTH(GETDATE()) AND DAY(DataMovimento) <= DAY(GETDATE()) THEN TotalVenda ELSE 0 END) AS TotalVendaAtual, SUM(CASE WHEN YEAR(DataMovimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataMovimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DAY(DataMovimento) <= DAY(GETDATE()) THEN TotalVenda ELSE 0 END) AS TotalVendaAnterior, CASE WHEN SUM(CASE WHEN YEAR(DataMovimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataMovimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DAY(DataMovimento) <= DAY(GETDATE()) THEN TotalVenda ELSE 0 END) = 0 THEN NULL ELSE ((SUM(CASE WHEN YEAR(DataMovimento) = YEAR(GETDATE()) AND MONTH(DataMovimento) = MONTH(GETDATE()) AND DAY(DataMovimento) <= DAY(GETDATE()) THEN TotalVenda ELSE 0 END) - SUM(CASE WHEN YEAR(DataMovimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataMovimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DAY(DataMovimento) <= DAY(GETDATE()) THEN TotalVenda ELSE 0 END)) / SUM(CASE WHEN YEAR(DataMovimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataMovimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DAY(DataMovimento) <= DAY(GETDATE()) THEN TotalVenda ELSE 0 END)) * 100 END AS PercentualDiferenca FROM VendaC where CodEmp = 1";
            SqlCommand cmd2 = new SqlCommand(sql2, conn.conectar());
            conn.conectar();
            SqlDataReader dr2 = cmd2.ExecuteReader();
            if (dr2.HasRows)
            {
                while (dr2.Read())
                {
                    // A NULL column reads as DBNull, whose ToString is empty, so this skips the
                    // case where last month had no sales in the span.
                    if (dr2["PercentualDiferenca"].ToString() != "")
                    {
                        // Example: 1200 this month against 1000 last month gives (1200 - 1000) /
                        // 1000 * 100 = 20, shown with "N0" as 20. A result of exactly zero matches
                        // neither branch and adds no card.
                        decimal diferenc = decimal.Parse(dr2["PercentualDiferenca"].ToString());
                        if (diferenc < 0)
                        {
                            AdicionarAviso("", "Suas vendas estão " + diferenc.ToString("N0") + "% abaixo do mês passado!", Color.FromArgb(180, 43, 56));
                        }
                        else if (diferenc> 0)
                        {
                            AdicionarAviso("", "Suas vendas estão " + diferenc.ToString("N0") + "% acima do mês passado!", Color.FromArgb(0, 91,179));
                        }
                    }
                }
            }
            conn.desconectar();

            conn.desconectar();
            // Sums the current stock of every product of company 1 into one figure, so positive
            // and negative items offset each other.
            string sql3 = $"select sum(EstoqueAtual) EstoqueAtual from ProdutoEstoque where CodEmp = 1";
            SqlCommand cmd3 = new SqlCommand(sql3, conn.conectar());
            conn.conectar();
            SqlDataReader dr3 = cmd3.ExecuteReader();
            if (dr3.HasRows)
            {
                while (dr3.Read())
                {
                    if (dr3["EstoqueAtual"].ToString() != "")
                    {
                        decimal estoque = decimal.Parse(dr3["EstoqueAtual"].ToString());
                        // Negative totals get the red card and positive totals the blue one; a
                        // total of exactly zero shows nothing.
                        if (estoque < 0)
                        {
                            AdicionarAviso("\u008F", "Seu estoque est\u00E3o¡ " + estoque.ToString("N0") + " negativo! Verifique! ", Color.FromArgb(180, 43, 56));
                        }
                        else if (estoque > 0)
                        {
                            AdicionarAviso("", "Seu estoque est\u00E3o¡ " + estoque.ToString("N0") + " positivo!", Color.FromArgb(0, 91, 179));
                        }
                    }
                }
            }
            conn.desconectar();



            conn.desconectar();
            // Covers receivables due in the current calendar month. PercentualRecebido is the
            // share of that amount already carrying a payment date, e.g. 2000 paid of 5000 due
            // gives 40. It is NULL when nothing is due this month, which avoids dividing by zero.
            string sql4 = $"SELECT SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) THEN Valor ELSE 0 END) AS TotalVencido, SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END) AS TotalPago, CASE WHEN SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) THEN Valor ELSE 0 END) = 0 THEN NULL ELSE (SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END) / SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) THEN Valor ELSE 0 END)) * 100 END AS PercentualRecebido FROM ContaReceber where CodEmp = 1";
            SqlCommand cmd4 = new SqlCommand(sql4, conn.conectar());
            conn.conectar();
            SqlDataReader dr4 = cmd4.ExecuteReader();
            if (dr4.HasRows)
            {
                while (dr4.Read())
                {
                    // Same DBNull check as above: no card when nothing falls due this month.
                    if (dr4["PercentualRecebido"].ToString() != "")
                    {
                        decimal percentual = decimal.Parse(dr4["PercentualRecebido"].ToString());
                        // Both branches show the same text and differ only in colour: red below
                        // zero, blue above. Zero adds no card.
                        if (percentual < 0)
                        {
                            AdicionarAviso("", "Você recebeu " + percentual.ToString("N0") + "% do total em aberto do mês!", Color.FromArgb(180, 43, 56));
                        }
                        else if (percentual > 0)
                        {
                            AdicionarAviso("", "Você recebeu " + percentual.ToString("N0") + "% do total em aberto do mês!", Color.FromArgb(0, 91, 179));
                        }
                    }
                }
            }
            conn.desconectar();

            conn.desconectar();
            // Compares payables paid this month with payables paid last month, both by due month
            // and both counting only rows with a payment date. PercentualDiferenca is NULL when
            // last month's paid total is zero. Example: 3000 paid now against 2000 last month
            // gives 50.
            string sql5 = $"SELECT SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) THEN Valor ELSE 0 END) AS TotalPrevisto, SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END) AS TotalPago, SUM(CASE WHEN YEAR(DataVencimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataVencimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END) AS TotalPagoMesAnterior, CASE WHEN SUM(CASE WHEN YEAR(DataVencimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataVencimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END) = 0 THEN NULL ELSE ((SUM(CASE WHEN YEAR(DataVencimento) = YEAR(GETDATE()) AND MONTH(DataVencimento) = MONTH(GETDATE()) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END) - SUM(CASE WHEN YEAR(DataVencimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataVencimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END)) / SUM(CASE WHEN YEAR(DataVencimento) = YEAR(DATEADD(MONTH, -1, GETDATE())) AND MONTH(DataVencimento) = MONTH(DATEADD(MONTH, -1, GETDATE())) AND DataPagamento IS NOT NULL THEN Valor ELSE 0 END)) * 100 END AS PercentualDiferenca FROM ContaPagar\r\n where CodEmp = 1";
            SqlCommand cmd5 = new SqlCommand(sql5, conn.conectar());
            conn.conectar();
            SqlDataReader dr5 = cmd5.ExecuteReader();
            if (dr5.HasRows)
            {
                while (dr5.Read())
                {
                    if (dr5["PercentualDiferenca"].ToString() != "")
                    {
                        decimal pago = decimal.Parse(dr5["PercentualDiferenca"].ToString());
                        // The colours are the reverse of the sales card: paying less than last
                        // month is shown in blue and paying more in red.
                        if (pago < 0)
                        {
                            AdicionarAviso("", "Seu pagamento estão " + pago.ToString("N0") + "% abaixo do mês anterior!", Color.FromArgb(0, 91, 179));
                        }
                        else if (pago > 0)
                        {
                            AdicionarAviso("", "Seu pagamento estão " + pago.ToString("N0") + "% acima do mês anterior!", Color.FromArgb(180, 43, 56));
                        }
                    }
                }
            }
            conn.desconectar();
            conn.desconectar();
            // This limits the search to last month, then picks its best-selling calendar day. The
            // range runs from the first day of last month up to the first day of this month, so in
            // January it covers December of the previous year.
            string sql6 = $"SELECT TOP 1 day(CONVERT(DATE, DataMovimento)) AS DiaMaiorVenda, SUM(TotalVenda) AS TotalVendaDia FROM VendaC WHERE DataMovimento >= DATEADD(month, DATEDIFF(month, 0, GETDATE()) - 1, 0) AND DataMovimento < DATEADD(month, DATEDIFF(month, 0, GETDATE()), 0) and CodEmp = 1 GROUP BY CONVERT(DATE, DataMovimento) ORDER BY TotalVendaDia DESC ";
            SqlCommand cmd6 = new SqlCommand(sql6, conn.conectar());
            conn.conectar();
            SqlDataReader dr6 = cmd6.ExecuteReader();
            if (dr6.HasRows)
            {
                while (dr6.Read())
                {
                    // TOP 1 yields at most one row. If last month had no sales, HasRows is false
                    // and no card is added.
                    int dia = int.Parse(dr6["DiaMaiorVenda"].ToString());                   
                    AdicionarAviso("", "O dia de maior venda no mês passado foi: " + dia.ToString(), Color.FromArgb(0, 91, 179));
                }
            }
            conn.desconectar();

        }

        /// <summary>
        /// Fills the daily sales grid with one row per payment type for today's date. The body runs
        /// through Invoke, so it executes on the thread that owns dgvVendas even when this method
        /// is called from another thread.
        /// </summary>
        private void buscaVendaDiariaGrid()
        {
            dgvVendas.Invoke(new MethodInvoker(() =>
            {
                // DataSource is cleared before Rows.Clear so the grid accepts manually added rows.
                dgvVendas.DataSource = null;
                dgvVendas.Rows.Clear();
                dgvVendas.Refresh();
                string EmpresaColluns = "";
                // The company filter is added to the query only when the empresa field is not
                // empty, and @CodEmp is then bound from Principal.parametros.CodEmpresa.
                if (empresa != "")
                    EmpresaColluns = " vc.CodEmp = @CodEmp ";
                try
                {
                    conn.desconectar();
                    // Each payment type's net amount is its Valor minus any change given (Troco,
                    // counted as 0 when NULL). Example: a 50.00 cash payment with 10.00 change
                    // adds 40.00. Rows are ordered by that net value, largest first.
                    string sql = "select rec.TipoPagamento, sum(rec.Valor - isnull(rec.Troco,0)) as Valor from ContaReceber rec inner join VendaC vc on vc.Codigo = rec.CodVendaC where " + EmpresaColluns + " and day(vc.DataMovimento) = day(GetDate()) and month(vc.DataMovimento) =  month(GetDate()) and YEAR(vc.DataMovimento) = year(GETDATE()) group by rec.TipoPagamento order by 2 desc";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresa.ToString());
                    conn.conectar();
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                        while (dr.Read())
                        {
                            decimal valorVenda = decimal.Parse(dr["Valor"].ToString());
                            dgvVendas.Rows.Add(dr["TipoPagamento"].ToString(), valorVenda.ToString("N2"));
                            // Clearing the selection after each add keeps the grid from showing
                            // the first row as selected.
                            dgvVendas.ClearSelection();

                        }
                }
                catch (Exception ex)
                {
                    // Any failure in connecting, querying or parsing is reported to the user and
                    // ends the fill; the rows added so far stay in the grid.
                    MessageBox.Show(ex.Message + "Não atualizou as vendas");
                }
                // Runs after the try/catch, so the connection is released on both the success path
                // and the error path.
                conn.desconectar();
            }));


        }

        /// <summary>
        /// Same as buscaVendaDiariaGrid but fills dgvVendasMes, and the filter keeps only month and
        /// year, so it totals the whole current month by payment type.
        /// </summary>
        private async void buscaVendaMensalGrid()
        {
            dgvVendasMes.Invoke(new MethodInvoker(() =>
            {
                dgvVendasMes.DataSource = null;
                dgvVendasMes.Rows.Clear();
                dgvVendasMes.Refresh();
                string EmpresaColluns = "";
                if (empresa != "")
                    EmpresaColluns = " vc.CodEmp = @CodEmp ";



                try
                {
                    conn.desconectar();
                    // Without the day condition, every sale from day 1 of this month through now
                    // is included in the sums.
                    string sql = "select rec.TipoPagamento, sum(rec.Valor - isnull(rec.Troco,0)) as Valor from ContaReceber rec inner join VendaC vc on vc.Codigo = rec.CodVendaC where " + EmpresaColluns + " and month(vc.DataMovimento) =  month(GetDate()) and YEAR(vc.DataMovimento) = year(GETDATE()) group by rec.TipoPagamento order by 2 desc";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresa.ToString());
                    conn.conectar();
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                        while (dr.Read())
                        {
                            decimal valorVenda = decimal.Parse(dr["Valor"].ToString());
                            dgvVendasMes.Rows.Add(dr["TipoPagamento"].ToString(), valorVenda.ToString("N2"));
                            dgvVendasMes.ClearSelection();

                        }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "Não atualizou as vendas");
                }
                conn.desconectar();
            }));

        }

        /// <summary>
        /// Highlights the value in column 3 of the financial result grid.
        /// </summary>
        private void dgvResultadoFinanceiro_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 3)
            {
                // TryParse guards against empty cells and non-numeric text; such cells fall to the
                // else branch and are painted white.
                if (e.Value != null && decimal.TryParse(e.Value.ToString(), out decimal valor) && valor < 0)
                {
                    e.CellStyle.BackColor = Color.LightBlue; // Fundo azul para valores negativos
                    e.CellStyle.ForeColor = Color.Black; // Texto preto
                }
                else
                {
                    e.CellStyle.BackColor = Color.White; // Fundo branco para valores não negativos
                    e.CellStyle.ForeColor = Color.Black; // Texto preto
                }
            }
        }

        /// <summary>
        /// Appends one rounded, coloured card to pnlAvisos. The first argument goes into a small
        /// icon label and the second into a wrapped message label. Cards are never repositioned
        /// after they are added, so their order follows the order of the calls.
        /// </summary>
        private void AdicionarAviso(string emoji, string mensagem, Color corFundo)
        {
            int espacamento = 3; // Espaçamento vertical entre os cards
            // Fixed card height in pixels; both labels use it to centre themselves vertically.
            int altura = 60;

            Panel card = new Panel
            {
                Width = pnlAvisos.Width - 10,
                Height = altura,
                BackColor = corFundo,
                BorderStyle = BorderStyle.None,
                Padding = new Padding(10),
                Left = 5
            };

            // The count of cards already present becomes this card's slot. Example: with two cards
            // present, Top = (60 + 3) * 2 = 126.
            int indiceCard = pnlAvisos.Controls.Count;
            card.Top = (altura + espacamento) * indiceCard;

            // Desenhar bordas arredondadas
            card.Paint += (sender, e) =>
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.AntiAlias;

                using (GraphicsPath path = new GraphicsPath())
                {
                    // This value is the diameter of each corner ellipse passed to AddArc. The four
                    // arcs run clockwise from the top-left corner starting at 180 degrees, and
                    // CloseFigure joins them with straight edges.
                    int raio = 15;
                    path.AddArc(0, 0, raio, raio, 180, 90);
                    path.AddArc(card.Width - raio, 0, raio, raio, 270, 90);
                    path.AddArc(card.Width - raio, card.Height - raio, raio, raio, 0, 90);
                    path.AddArc(0, card.Height - raio, raio, raio, 90, 90);
                    path.CloseFigure();

                    using (SolidBrush brush = new SolidBrush(corFundo))
                    {
                        g.FillPath(brush, path);
                    }
                    // The outline is a 3-pixel black pen with alpha 100, so it shows as a
                    // translucent dark border over the fill colour.
                    using (Pen pen = new Pen(Color.FromArgb(100, 0, 0, 0), 3))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            };

            Label lblEmoji = new Label
            {
                Text = emoji,
                AutoSize = false,
                Width = 30,
                Height = 30,
                Font = new Font("Segoe UI", 12, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.White,
                Left = 5,
                Top = (altura - 30) / 2
            };

            Label lblMensagem = new Label
            {
                Text = mensagem,
                AutoSize = false,
                Width = card.Width - 50,
                Height = altura,
                Font = new Font("Segoe UI", 8, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = Color.White,
                Left = 35,
                Top = (altura - 60) / 2
            };

            card.Controls.Add(lblEmoji);
            card.Controls.Add(lblMensagem);
            // The card is added to the panel last, after its Top has been computed from the
            // pre-add count.
            pnlAvisos.Controls.Add(card);
        }

        /// <summary>
        /// Empties pnlAvisos so the next AdicionarAviso call starts again at slot 0.
        /// </summary>
        private void LimparAvisos()
        {
            pnlAvisos.Controls.Clear();
            pnlAvisos.Refresh();
        }

        /// <summary>
        /// Loads both grids on the profit tab; tabPainel_Selecting_1 calls it only on the first
        /// visit to that tab.
        /// </summary>
        private void buscaDadosAbaLucro()
        {
            buscaProdutosMargemMenor();
            buscaSecoesMargemLucro();
        }
        private void buscaDadosAbaCompras()
        {
            buscaSugestaoEstoque();
            // The 10 sets how many days of average sales the purchase suggestion should cover.
            buscaProdutos(10);
        }
        private void buscaDadosAbaPerdendoDinheiro()
        {
            buscaProdutosSemGiro();
            buscaProdutosRuptura();
        }
        private void buscaProdutosMargemMenor()
        {
            dgvProdutosMargem.Rows.Clear();
            conn.desconectar();
            // Lists active products whose margin on sale price is below 15%, lowest first.
            // Example: cost 9, price 10 gives (10 - 9) / 10 * 100 = 10. NULLIF turns a zero price
            // into NULL; the comparison with 15 is then not true, so those products are left out.
            string sql = $@"SELECT CodProduto, Descricao, PrecoCusto, PrecoVenda, ((PrecoVenda - PrecoCusto) / NULLIF(PrecoVenda, 0)) * 100 AS MargemLucro FROM ProdutoPreco pre  inner join Produto prd on prd.Codigo = pre.CodProduto WHERE ((PrecoVenda - PrecoCusto) / NULLIF(PrecoVenda, 0)) * 100 < 15 and CodEmp = @CodEmp and prd.Ativo = 'S' order by MargemLucro";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    decimal margem = decimal.Parse(dr["MargemLucro"].ToString());
                    // The first column combines code and description as "code - description"; the
                    // second shows the margin to two decimals.
                    dgvProdutosMargem.Rows.Add(dr["CodProduto"].ToString() + " - " + dr["Descricao"].ToString(), margem.ToString("N2"));
                    dgvProdutosMargem.ClearSelection();
                }
            }
            conn.desconectar();
        }
        private void buscaSecoesMargemLucro()
        {
            dgvSecaoLucro.Rows.Clear();
            conn.desconectar();
            // Averages the margin of every product in each section, counting only prices above
            // zero, and orders sections from the lowest average margin up.
            string sql = $@"SELECT S.Codigo AS CodSecao, S.Descricao AS NomeSecao, AVG((PP.PrecoVenda - PP.PrecoCusto) / NULLIF(PP.PrecoVenda, 0) * 100) AS MargemMedia FROM Secao S JOIN Produto P ON S.Codigo = P.CodSecao JOIN ProdutoPreco PP ON P.Codigo = PP.CodProduto WHERE PP.PrecoVenda > 0 and pp.CodEmp = @CodEmp GROUP BY S.Codigo, S.Descricao ORDER BY MargemMedia ASC;  ";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    decimal margem = decimal.Parse(dr["MargemMedia"].ToString());
                    dgvSecaoLucro.Rows.Add(dr["CodSecao"].ToString() + " - " + dr["NomeSecao"].ToString(), margem.ToString("N2"));
                    dgvSecaoLucro.ClearSelection();
                }
            }
            conn.desconectar();
        }
        /// <summary>
        /// Fills the purchase-suggestion grid with products whose current stock is below their
        /// average sales. diasCompras is the number of days of average sales the suggestion should
        /// cover.
        /// </summary>
        private void buscaProdutos(int diasCompras)
        {

            dgvProdutos.DataSource = null;
            dgvProdutos.Rows.Clear();
            dgvProdutos.Refresh();
            conn.desconectar();
            // Only products with a positive sales average and stock below that average are
            // returned, ordered by description.
            string sql = "select prd.Codigo, prd.Descricao, isnull(est.EstoqueAtual,0) EstoqueAtual, isnull(est.MediaVendas,0) MediaVendas from Produto as prd inner join ProdutoEstoque est on est.CodProduto = prd.Codigo and est.CodEmp = @CodEmp and est.EstoqueAtual < isnull(est.MediaVendas,0) and ISNULL(est.MediaVendas,0) > 0 order by prd.Descricao";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    decimal estoqueAtual = decimal.Parse(dr["EstoqueAtual"].ToString());
                    decimal mediaVendas = decimal.Parse(dr["MediaVendas"].ToString());
                    decimal sugestao = 0;
                    if (mediaVendas > 0)
                        sugestao = (mediaVendas * diasCompras) - estoqueAtual;
                    // The column header is rewritten for each row but always with the same day
                    // count, so the final header reflects diasCompras.
                    SugestaoCompra.HeaderText = "Sugestão de compra para " + diasCompras.ToString() + " dias";
                    // Column 0 holds the bare product code that the double-click handler reads
                    // back to open the supplier purchase form.
                    dgvProdutos.Rows.Add(dr["Codigo"].ToString(), dr["Codigo"].ToString() + " - " + dr["Descricao"].ToString(), estoqueAtual.ToString("N2"), mediaVendas.ToString("N2"), sugestao.ToString("N2"));
                    dgvProdutos.ClearSelection();
                }
            }
            conn.desconectar();
        }

        private void btnFechar_Click_2(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the supplier purchase form for the selected product, using the code stored in
        /// column 0. The form is modal, so this handler waits until it closes.
        /// </summary>
        private void dgvProdutos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvProdutos.RowCount > 0)
            {
                string codProduto = dgvProdutos.SelectedRows[0].Cells[0].Value.ToString();
                Principal.Aplicacoes.ComprasFornecedor comprasFornecedor = new Principal.Aplicacoes.ComprasFornecedor(codProduto);
                comprasFornecedor.ShowDialog();
            }
        }

        /// <summary>
        /// Same as the dgvProdutos handler, but reads the product code from dgvSugestaoEstoque.
        /// </summary>
        private void dgvSugestaoEstoque_DoubleClick_1(object sender, EventArgs e)
        {
            if (dgvSugestaoEstoque.RowCount > 0)
            {
                string codProduto = dgvSugestaoEstoque.SelectedRows[0].Cells[0].Value.ToString();
                Principal.Aplicacoes.ComprasFornecedor comprasFornecedor = new Principal.Aplicacoes.ComprasFornecedor(codProduto);
                comprasFornecedor.ShowDialog();
            }
        }

        /// <summary>
        /// Paints a cash register row red when its balance, read from column 1, has reached the
        /// withdrawal alert threshold.
        /// </summary>
        private void dgvSaldoCaixas_CellFormatting_1(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The event also fires for header cells and out-of-range indexes; those are ignored
            // before any row is read.
            if (e.RowIndex < 0 || e.RowIndex >= dgvSaldoCaixas.Rows.Count)
                return;

            // The threshold is read from the dynamic parameter once and then kept in
            // valorAlertaCaixaCache, so later cell formats skip the lookup. The call also passes a
            // description and a default of "0".
            if (valorAlertaCaixaCache == null)
            {
                valorAlertaCaixaCache = Convert.ToDecimal(pd.buscaParametroDinamico("VALOR_ALERTA_RETIRADA_CAIXA", Principal.parametros.CodEmpresa, "PDV",
                    "VALOR PADRAO PARA ALERTA DE RETIRADA (SANGRIA) NO CAIXA, 0=NAO VERIFICA, PADRAO:0 PD RELACIONADO: BLOQUEIA_VENDA_ALERTA_RETIRADA_CAIXA", "0"));
            }
            decimal valorMinimoCache = valorAlertaCaixaCache.Value;
            var valor = dgvSaldoCaixas.Rows[e.RowIndex].Cells[1].Value;
            if (valor != null && decimal.TryParse(valor.ToString(), out decimal saldo))
            {
                // A threshold of 0 turns the alert off. Example: threshold 500, balance 650 makes
                // the row red; balance 400 leaves it unchanged.
                if (saldo >= valorMinimoCache && valorMinimoCache != 0)
                {
                    dgvSaldoCaixas.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.IndianRed;
                    dgvSaldoCaixas.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Loads a tab's data the first time that tab is selected. The flag is set before loading,
        /// so switching back to the same tab later never reloads it. Tab 0 is not handled here.
        /// </summary>
        private void tabPainel_Selecting_1(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == tabPainel.TabPages[1] && !abaLucroCarregada)
            {
                abaLucroCarregada = true;
                buscaDadosAbaLucro();
            }
            else if (e.TabPage == tabPainel.TabPages[2] && !abaComprasCarregada)
            {
                abaComprasCarregada = true;
                buscaDadosAbaCompras();
            }
            else if (e.TabPage == tabPainel.TabPages[3] && !abaPerdendoDinheiroCarregada)
            {
                abaPerdendoDinheiroCarregada = true;
                buscaDadosAbaPerdendoDinheiro();
            }
        }

        /// <summary>
        /// Changing the base year reloads the monthly result grid.
        /// </summary>
        private void cmbAnoBase_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            buscaResultadoMensagel();
        }

        /// <summary>
        /// Opens bank movements for the selected account, passing columns 0 and 1 of the row.
        /// Balances are reloaded after the modal form closes, so any movement made there is
        /// reflected.
        /// </summary>
        private void dgvBancos_DoubleClick(object sender, EventArgs e)
        {
            if (dgvBancos.SelectedRows.Count > 0)
            {
                Principal.MovimentacaoBancaria movimentacaoBancaria = new Principal.MovimentacaoBancaria(dgvBancos.SelectedRows[0].Cells[0].Value.ToString(), dgvBancos.SelectedRows[0].Cells[1].Value.ToString());
                movimentacaoBancaria.ShowDialog();
                buscaSaldoBancario();
            }
        }

        private void dgvPagar_DoubleClick(object sender, EventArgs e)
        {
            if (dgvPagar.Rows.Count > 0)
            {
                Principal.Classes.buscaPermissaoUsuario buscaPermissao = new Principal.Classes.buscaPermissaoUsuario();
                // The accounts payable form opens only when the permission check returns "S"; any
                // other result does nothing and shows no message.
                if (buscaPermissao.permissaoUsuario("ContaPagar", "MODULO", "CONTAS_PAGAR", Principal.parametros.usuario, Principal.parametros.senhausuario, "FINANCEIRO", "ACESSAR APLICAÃ‡ÃƒO DE CONTAS A PAGAR") == "S")
                {
                    string codContaPagar = dgvPagar.SelectedRows[0].Cells[0].Value.ToString();
                    Principal.ContasPagar contasPagar = new Principal.ContasPagar(Principal.parametros.usuario, Principal.parametros.CodEmpresa, codContaPagar);
                    contasPagar.ShowDialog();
                    // Reloads the payables grid after the modal form closes, so edits made there
                    // are reflected.
                    buscaPagarGrid();
                }
            }
        }

        /// <summary>
        /// For each month cell, highlights the row's largest value in light blue and its smallest
        /// non-zero value in coral, both in a smaller font. It also styles the current month's
        /// column and the description column.
        /// </summary>
        private void dgvResultadoMensal_CellFormatting_1(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only columns 1 up to the second-to-last are compared, which skips the description
            // column at 0 and the total column at the end.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0 && e.ColumnIndex < dgvResultadoMensal.ColumnCount - 1)
            {
                DataGridView dgv = (DataGridView)sender;


                // Coletar os valores da linha (exceto colunas de Descrição e Total)
                decimal maiorValor = decimal.MinValue;
                decimal menorValor = decimal.MaxValue;

                // The row is rescanned for every cell formatted. Zeros are left out of the
                // minimum, so months without activity never count as the worst. Example: values
                // 100, 0, 40, 250 give a maximum of 250 and a minimum of 40.
                for (int i = 1; i < dgv.ColumnCount - 1; i++)
                {
                    if (decimal.TryParse(dgv.Rows[e.RowIndex].Cells[i].Value?.ToString(), out decimal valor))
                    {
                        if (valor > maiorValor) maiorValor = valor;
                        if (valor != 0 && valor < menorValor) menorValor = valor;

                    }
                }


                // Aplicar cores com base nos valores
                if (decimal.TryParse(e.Value?.ToString(), out decimal cellValue))
                {
                    // Every cell equal to the maximum is highlighted, so a tie marks more than one
                    // month.
                    if (cellValue == maiorValor)
                    {
                        e.CellStyle.BackColor = Color.LightBlue;
                        e.CellStyle.Font = new System.Drawing.Font(dgv.Font.FontFamily, 7, FontStyle.Regular); // Define o tamanho menor para a célula
                    }
                    else if (cellValue == menorValor && cellValue != 0)
                    {                       
                        e.CellStyle.BackColor = Color.LightCoral;
                        e.CellStyle.Font = new System.Drawing.Font(dgv.Font.FontFamily, 7, FontStyle.Regular); // Define o tamanho menor para a célula
                    }
                    else
                    {
                        e.CellStyle.BackColor = dgv.DefaultCellStyle.BackColor;
                        e.CellStyle.Font = dgv.DefaultCellStyle.Font;
                    }
                }
            }

            string mesAtual = DateTime.Now.ToString("MM");
            // Assumes month columns are numbered 1 to 12 from the left, so in March column 3 is
            // tinted. The style is set on the whole column, not only on this cell.
            if (e.Value != null && e.ColumnIndex == Int32.Parse(mesAtual)) // Coluna do mês atual
            {
                DataGridViewColumn coluna = dgvResultadoMensal.Columns[e.ColumnIndex];
                coluna.DefaultCellStyle.BackColor = Color.LightCyan;
                coluna.DefaultCellStyle.ForeColor = Color.Black; // Texto preto para boa legibilidade
            }

            // Estilizar a coluna "Descrição"
            if (e.Value != null && e.ColumnIndex == 0) // Coluna "Descrição"
            {
                DataGridViewColumn coluna = dgvResultadoMensal.Columns[e.ColumnIndex];
                coluna.DefaultCellStyle.BackColor = Color.FromArgb(21, 100, 148);
                coluna.DefaultCellStyle.ForeColor = Color.White; // Texto branco
            }
        }

        /// <summary>
        /// The refresh button simply calls executa.
        /// </summary>
        private void btnAtualiza_Click(object sender, EventArgs e)
        {
            executa();

        }

        /// <summary>
        /// Checks the service order permission before opening the selected order. Only an explicit
        /// "N" is refused with a warning; any other result lets the order open.
        /// </summary>
        private void dgvOrdemAberto_DoubleClick(object sender, EventArgs e)
        {
            Principal.Classes.buscaPermissaoUsuario buscaPermissao = new Principal.Classes.buscaPermissaoUsuario();
            string user = Principal.parametros.usuario;
            string senha = Principal.parametros.senhausuario;
            if (buscaPermissao.permissaoUsuario("OrdemServico", "MODULO", "ORDEM_SERVICO", user, senha, "VENDER", "ACESSAR APLICAÇÃO DE ORDEM DE SERVIÇO") == "N")
            {
                MessageBox.Show("Usuário sem permissão para acessar a ordem de serviço!", "Acesso negado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (dgvOrdemAberto.Rows.Count > 0)
                {                   
                    // The form gets posPrinter and the order code from column 0. The open-order
                    // grid is reloaded after the modal form closes.
                    Principal.Aplicacoes.OrdemServico ordemServico = new Principal.Aplicacoes.OrdemServico(posPrinter, dgvOrdemAberto.SelectedRows[0].Cells[0].Value.ToString());
                    ordemServico.ShowDialog();
                    buscaOrdemAberto();
                }
            }
        }

        /// <summary>
        /// Disposes the designer's components container when called with disposing true, then
        /// passes the call to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
