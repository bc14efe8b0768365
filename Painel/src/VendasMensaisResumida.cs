/*
 * Builds a yearly summary grid of monthly sales, cost of goods, gross profit and margin for the
 * current company and the years checked in the list. Clicking Buscar first calls buscaReceber,
 * which clears the grid, runs a pivoted sales query and adds the sales row and its
 * month-over-month variation row. It then calls buscaCMV, which runs the matching cost query and
 * adds the cost, gross profit and margin rows. buscaCMV reads the monthly sales left in the mes
 * fields and vendatotal, so it must run after buscaReceber. Both queries take the year list from
 * anosParametros and bind it with adicionaParametros, and dgvVendas_CellFormatting colours rows by
 * the label in their first column.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using Principal;

namespace Painel
{
    public partial class VendasMensaisResumida : Form
    {
        /// <summary>
        /// Database helper whose conectar result is handed to each SqlCommand below as its
        /// connection, and whose desconectar is called once a query's rows have been read.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Reader shared by both queries; each search assigns it again, first in buscaReceber and
        /// then in buscaCMV.
        /// </summary>
        SqlDataReader dr;
        /// <summary>
        /// Set from any row labelled 'TOTAL MES'; neither grid row reads it.
        /// </summary>
        float totalgeral = 0;

        /// <summary>
        /// Rebuilt on every search as a comma-separated, quoted list of the checked years, e.g.
        /// "'2019','2021'", and tested for emptiness before any query runs.
        /// </summary>
        string anoselecionado = "";
        /// <summary>
        /// Monthly sales for months 1 to 12, filled by buscaReceber; buscaCMV divides by these and
        /// subtracts cost from them, so they must hold the current search's values before buscaCMV
        /// runs.
        /// </summary>
        float mes1 = 0;
        float mes2 = 0;
        float mes3 = 0;
        float mes4 = 0;
        float mes5 = 0;
        float mes6 = 0;
        float mes7 = 0;
        float mes8 = 0;
        float mes9 = 0;
        float mes10 = 0;
        float mes11 = 0;
        float mes12 = 0;
        /// <summary>
        /// Sales total for all selected years, taken from the 'Total Cliente' column and used by
        /// buscaCMV for the total profit and margin.
        /// </summary>
        float vendatotal = 0;

        /// <summary>
        /// Month-over-month variation in percent: varN = mesN / mes(N-1) * 100 - 100, e.g. 1000
        /// then 1200 gives 20.00; var1 is written into the grid as it stands.
        /// </summary>
        float var1 = 0;
        float var2 = 0;
        float var3 = 0;
        float var4 = 0;
        float var5 = 0;
        float var6 = 0;
        float var7 = 0;
        float var8 = 0;
        float var9 = 0;
        float var10 = 0;
        float var11 = 0;
        float var12 = 0;

        /// <summary>
        /// Monthly cost of goods read from the cost query, plus its total in cmvtotal.
        /// </summary>
        float cmv1 = 0;
        float cmv2 = 0;
        float cmv3 = 0;
        float cmv4 = 0;
        float cmv5 = 0;
        float cmv6 = 0;
        float cmv7 = 0;
        float cmv8 = 0;
        float cmv9 = 0;
        float cmv10 = 0;
        float cmv11 = 0;
        float cmv12 = 0;
        float cmvtotal = 0;

        /// <summary>
        /// Gross profit per month, sales minus cost, e.g. 1000 - 600 = 400.
        /// </summary>
        float luc1 = 0;
        float luc2 = 0;
        float luc3 = 0;
        float luc4 = 0;
        float luc5 = 0;
        float luc6 = 0;
        float luc7 = 0;
        float luc8 = 0;
        float luc9 = 0;
        float luc10 = 0;
        float luc11 = 0;
        float luc12 = 0;
        float luctotal = 0;

        /// <summary>
        /// Margin in percent, profit over sales times 100, e.g. 400 / 1000 * 100 = 40.00.
        /// </summary>
        float mar1 = 0;
        float mar2 = 0;
        float mar3 = 0;
        float mar4 = 0;
        float mar5 = 0;
        float mar6 = 0;
        float mar7 = 0;
        float mar8 = 0;
        float mar9 = 0;
        float mar10 = 0;
        float mar11 = 0;
        float mar12 = 0;
        float martotal = 0;
        

        public VendasMensaisResumida()
        {
            // Creates the controls and wires the Load, key, click and cell formatting handlers.
            InitializeComponent();
        }

        private void VendasMensaisResumida_Load(object sender, EventArgs e)
        {
            // Gives the question-mark image a hint: it appears after 1 s of hovering, stays up to
            // 5 s, waits 0.5 s when moving between controls, and shows even while the form is
            // inactive.
            ToolTip toolInfo = new ToolTip();
            toolInfo.AutoPopDelay = 5000;
            toolInfo.InitialDelay = 1000;
            toolInfo.ReshowDelay = 500;
            toolInfo.ShowAlways = true;


            toolInfo.SetToolTip(this.imagemInterrogacao, "Vendas por data de movimento (venda).");
        }

        /// <summary>
        /// Checks every year in the list when CheckThem is true and unchecks every year otherwise.
        /// </summary>
        void SelecionaTodosAnos(bool CheckThem)
        {
            // Walks indexes 0 to Count - 1, so it covers every year the list holds.
            for (int i = 0; i <= chkbAno.Items.Count - 1; i++)
            {
                if (CheckThem)
                {
                    this.chkbAno.SetItemCheckState(i, CheckState.Checked);
                }
                else
                {
                    this.chkbAno.SetItemCheckState(i, CheckState.Unchecked);
                }
            }
        }

        /// <summary>
        /// For a CheckBox, Click is raised after Checked has toggled, so Checked already shows the
        /// new state and the list follows it.
        /// </summary>
        private void chkTodosAnos_Click(object sender, EventArgs e)
        {
            if (chkTodosAnos.Checked)
            {
                SelecionaTodosAnos(true);
            }
            else
            {
                SelecionaTodosAnos(false);
            }
        }

        /// <summary>
        /// Runs a search: it requires at least one checked year, then fills the grid with the sales
        /// rows followed by the cost rows.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // Reset on each click so years from an earlier search don't carry over.
            anoselecionado = "";
            foreach (Object item in chkbAno.CheckedItems)
            {
                // Every item adds a leading comma, e.g. 2019 and 2021 give ",'2019','2021'".
                anoselecionado += ",'" + item.ToString() + "'";
                
            }
            // Empty means no year is checked; the message is shown and neither query runs, so the
            // grid keeps its previous rows.
            if (anoselecionado == "")
            {
                MessageBox.Show("Deve selecionar pelo menos um ano!");
            }
            else
            {

                // The string is non-empty here, so index 0 exists; each part starts with a comma,
                // so the first one is removed, giving "'2019','2021'".
                string primeiroCaractere = anoselecionado[0].ToString();
                if (primeiroCaractere == ",")
                {
                    anoselecionado = anoselecionado.Substring(1);
                }
                // The order matters: buscaReceber clears the grid and fills the mes fields and
                // vendatotal, and buscaCMV appends its rows and computes profit and margin from
                // those fields.
                buscaReceber();
                buscaCMV();

            }
        }

        private string anosParametros()
        {
            string nomes = "";
            // Uses the same CheckedItems count and order as adicionaParametros, so each @anoN
            // placeholder gets the value bound at index N.
            for (int i = 0; i < chkbAno.CheckedItems.Count; i++)
            {
                nomes += (i > 0 ? "," : "") + "@ano" + i;
            }
            return nomes;
        }

        private void adicionaParametros(SqlCommand consulta)
        {
            // The company code is sent as a string, like the years below; SQL Server converts such
            // values when they are compared with numeric columns or with YEAR's integer result.
            consulta.Parameters.AddWithValue("@codEmp", parametros.CodEmpresaPainel.ToString());
            for (int i = 0; i < chkbAno.CheckedItems.Count; i++)
            {
                // E.g. with 2019 and 2021 checked, @ano0 = "2019" and @ano1 = "2021".
                consulta.Parameters.AddWithValue("@ano" + i, chkbAno.CheckedItems[i].ToString());
            }
        }

        /// <summary>
        /// Runs the sales query for the chosen company and years and adds two rows: the monthly
        /// sales with the total, then the month-over-month variation.
        /// </summary>
        private void buscaReceber()
        {
            // A DataGridView does not allow Rows.Clear while it is data-bound, so the data source
            // is dropped first; clearing here also removes the cost rows of the previous search.
            dgvVendas.DataSource = null;
            dgvVendas.Rows.Clear();
            dgvVendas.Refresh();


            // Sums TotalVenda per month over all chosen years, plus an empty grouping set whose
            // month is null and so becomes 'Total Cliente'. Because coalesce over a non-null
            // literal returns that literal, every grouped row has the same NomeCliente, so the
            // pivot's sum folds the month rows and the grand total into one row with columns 1 to
            // 12 and 'Total Cliente'. A month with no sales comes out as NULL.
            string sqlVendas = "select * from ( select coalesce(cast(MONTH(DataMovimento)as varchar(50)), 'Total Cliente') as Mes, coalesce('Venda', 'TOTAL MES') as NomeCliente, SUM(TotalVenda) as Valor from VendaC where CodEmp = @codEmp and YEAR(DataMovimento) in (" + anosParametros() + ") group by GROUPING sets( (NomeCliente, MONTH(DataMovimento)), () )) em_linhas pivot (sum(Valor) for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas order by [Total Cliente] desc";
            // Only placeholders are concatenated into the SQL text; the year values themselves
            // travel as parameters.
            SqlCommand consultaVendas = new SqlCommand(sqlVendas, conn.conectar());
            adicionaParametros(consultaVendas);
                conn.conectar();
                dr = consultaVendas.ExecuteReader();

                // With no rows the method shows the notice, disconnects and leaves the mes fields
                // and vendatotal holding whatever they had before; buscaCMV still runs afterwards.
                if (dr.HasRows == false)
                {
                    MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    conn.desconectar();
                }
                else
                {
                    // val holds the current row's total for the Total column; tot accumulates
                    // those totals and is not shown.
                    float val = 0;
                    float tot = 0;

                    if (dr.HasRows)
                    {
                        tot = 0;
                        while (dr.Read())
                        {
                            // The label column decides whether the row is taken as a grand total
                            // or as a sales row to display.
                            if (dr["NomeCliente"].ToString() == "TOTAL MES")
                            {
                                totalgeral = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString());
                            }
                            else if (dr["NomeCliente"].ToString() != "TOTAL MES")
                            {
                            // float.Parse uses the current culture, and the database value's
                            // ToString also uses it, so the two agree. An empty 'Total Cliente'
                            // (the grand-total row of years with no sales) is read as 0.
                            val = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString());
                            tot = tot + val;


                            // A NULL pivot cell reads as an empty string, so a month without sales
                            // becomes 0 rather than reaching float.Parse.
                            if (dr["1"].ToString() == "")
                            {
                                mes1 = 0;
                            }
                            else
                            {
                                mes1 = float.Parse(dr["1"].ToString());
                            }

                            if (dr["2"].ToString() == "")
                            {
                                mes2 = 0;
                                // Each month's variation uses the previous month just read; when
                                // that month is 0, float division gives Infinity or NaN instead of
                                // throwing, and N2 formatting shows that as text in the cell.
                                var2 = mes2 / mes1 * 100 - 100;
                            }
                            else
                            {
                                mes2 = float.Parse(dr["2"].ToString());
                                var2 = mes2 / mes1 * 100 - 100;
                            }

                            if (dr["3"].ToString() == "")
                            {
                                mes3 = 0;
                                var3 = mes3 / mes2 * 100 - 100;
                            }
                            else
                            {
                                mes3 = float.Parse(dr["3"].ToString());
                                var3 = mes3 / mes2 * 100 - 100;
                            }

                            if (dr["4"].ToString() == "")
                            {
                                mes4 = 0;
                                var4 = mes4 / mes3 * 100 - 100;
                            }
                            else
                            {
                                mes4 = float.Parse(dr["4"].ToString());
                                var4 = mes4 / mes3 * 100 - 100;
                            }

                            if (dr["5"].ToString() == "")
                            {
                                mes5 = 0;
                                var5 = mes5 / mes4 * 100 - 100;
                            }
                            else
                            {
                                mes5 = float.Parse(dr["5"].ToString());
                                var5 = mes5 / mes4 * 100 - 100;
                            }

                            if (dr["6"].ToString() == "")
                            {
                                mes6 = 0;
                                var6 = mes6 / mes5 * 100 - 100;
                            }
                            else
                            {
                                mes6 = float.Parse(dr["6"].ToString());
                                var6 = mes6 / mes5 * 100 - 100;
                            }

                            if (dr["7"].ToString() == "")
                            {
                                mes7 = 0;
                                var7 = mes7 / mes6 * 100 - 100;
                            }
                            else
                            {
                                mes7 = float.Parse(dr["7"].ToString());
                                var7 = mes7 / mes6 * 100 - 100;
                            }

                            if (dr["8"].ToString() == "")
                            {
                                mes8 = 0;
                                var8 = mes8 / mes7 * 100 - 100;
                            }
                            else
                            {
                                mes8 = float.Parse(dr["8"].ToString());
                                var8 = mes8 / mes7 * 100 - 100;
                            }

                            if (dr["9"].ToString() == "")
                            {
                                mes9 = 0;
                                var9 = mes9 / mes8 * 100 - 100;
                            }
                            else
                            {
                                mes9 = float.Parse(dr["9"].ToString());
                                var9 = mes9 / mes8 * 100 - 100;
                            }

                            if (dr["10"].ToString() == "")
                            {
                                mes10 = 0;
                                var10 = mes10 / mes9 * 100 - 100;
                            }
                            else
                            {
                                mes10 = float.Parse(dr["10"].ToString());
                                var10 = mes10 / mes9 * 100 - 100;
                            }

                            if (dr["11"].ToString() == "")
                            {
                                mes11 = 0;
                                var11 = mes11 / mes10 * 100 - 100;
                            }
                            else
                            {
                                mes11 = float.Parse(dr["11"].ToString());
                                var11 = mes11 / mes10 * 100 - 100;
                            }

                            if (dr["12"].ToString() == "")
                            {
                                mes12 = 0;
                                var12 = mes12 / mes11 * 100 - 100;
                            }
                            else
                            {
                                mes12 = float.Parse(dr["12"].ToString());
                                var12 = mes12 / mes11 * 100 - 100;
                            }

                            // The same value as val, kept in a field so buscaCMV can compute total
                            // profit and margin.
                            if (dr["Total Cliente"].ToString() == "")
                            {
                                vendatotal = 0;
                            }
                            else
                            {
                                vendatotal = float.Parse(dr["Total Cliente"].ToString());
                            }

                            // First row of the search: the label from the query, the twelve months
                            // formatted with two decimals and group separators, e.g. 1234.5 as
                            // "1,234.50" in an en-US culture, and the total.
                            dgvVendas.Rows.Add(dr["NomeCliente"].ToString(),
                                mes1.ToString("N2"),
                                mes2.ToString("N2"),
                                mes3.ToString("N2"),
                                mes4.ToString("N2"),
                                mes5.ToString("N2"),
                                mes6.ToString("N2"),
                                mes7.ToString("N2"),
                                mes8.ToString("N2"),
                                mes9.ToString("N2"),
                                mes10.ToString("N2"),
                                mes11.ToString("N2"),
                                mes12.ToString("N2"),
                                val.ToString("N2"));

                            // This label is what dgvVendas_CellFormatting looks for to paint the
                            // row yellow; it has no Total cell, so the last column stays empty.
                            dgvVendas.Rows.Add("Var Mês %",
                                var1.ToString("N2"),
                                var2.ToString("N2"),
                                var3.ToString("N2"),
                                var4.ToString("N2"),
                                var5.ToString("N2"),
                                var6.ToString("N2"),
                                var7.ToString("N2"),
                                var8.ToString("N2"),
                                var9.ToString("N2"),
                                var10.ToString("N2"),
                                var11.ToString("N2"),
                                var12.ToString("N2"));
                            // Cleared so the next row starts from 0.
                            val = 0;
                        }
                    }
                    }
                    // Disconnects after every row has been read; the no-rows branch has already
                    // disconnected by itself.
                    conn.desconectar();
                }
            
        }

        /// <summary>
        /// Colours a whole row when its first cell holds one of the labels added by the two
        /// queries, and only the cell itself for 'PAGO'. Comparison is exact, so renaming a label
        /// in Rows.Add also needs the same change here.
        /// </summary>
        private void dgvVendas_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Checking e.Value for null first keeps Equals from being called on an empty cell.
            if (e.Value != null && e.ColumnIndex == 0 && e.Value.Equals("Var Mês %"))
            {
                DataGridViewRow row = dgvVendas.Rows[e.RowIndex];
                // Setting the row's default style affects every cell in that row, not just the
                // label cell.
                row.DefaultCellStyle.BackColor = Color.Yellow;
                row.DefaultCellStyle.ForeColor = Color.Black;
            }
            else if (e.Value != null && e.ColumnIndex == 0 && e.Value.Equals("Lucro Bruto"))
            {
                DataGridViewRow row = dgvVendas.Rows[e.RowIndex];
                row.DefaultCellStyle.BackColor = Color.Blue;
                row.DefaultCellStyle.ForeColor = Color.White;
            }
            else if (e.Value != null && e.ColumnIndex == 0 && e.Value.Equals("Margem %"))
            {
                DataGridViewRow row = dgvVendas.Rows[e.RowIndex];
                row.DefaultCellStyle.BackColor = Color.Cyan;
                row.DefaultCellStyle.ForeColor = Color.Black;
            }
            else if (e.Value != null && e.ColumnIndex == 0 && e.Value.Equals("PAGO"))
            {
                // Unlike the other labels, this changes only the style of the cell being
                // formatted.
                e.CellStyle.BackColor = Color.Blue;
                e.CellStyle.ForeColor = Color.White;
            }
        }


        private void VendasMensaisResumida_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form. KeyPreview is set on the form, so this fires whichever
            // control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            // Return moves focus like Tab; with Shift held, "+" in SendKeys adds Shift, so it
            // moves backwards.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks Return as handled so the key press is not processed further after KeyDown has
        /// turned it into a Tab.
        /// </summary>
        private void VendasMensaisResumida_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Runs the cost query with the same company and years and adds three rows: cost, gross
        /// profit and margin, computed against the sales that buscaReceber stored.
        /// </summary>
        private void buscaCMV()
        {
            
                // Cost is the sum of VendaD.PrecoCusto times Quantidade over the items joined to
                // their VendaC header for the chosen company and years: one row per month and the
                // grand total, pivoted into the single 'CMV' row.
                string sqlCmv = "select * from ( select coalesce(cast(MONTH(c.DataMovimento)as varchar(50)), 'Total Cliente') as Mes, coalesce('CMV', 'TOTAL MES') as NomeCliente, SUM(d.PrecoCusto * d.Quantidade) as Valor from VendaC c inner join VendaD d on c.Codigo = d.CodigoVendaC where c.CodEmp = @codEmp and YEAR(c.DataMovimento) in (" + anosParametros() + ") group by GROUPING sets( (MONTH(DataMovimento)), () )) em_linhas pivot (sum(Valor) for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas order by [Total Cliente] desc";
            // Uses the same placeholder list and binding as the sales query, so both cover exactly
            // the same years.
            SqlCommand consultaCmv = new SqlCommand(sqlCmv, conn.conectar());
            adicionaParametros(consultaCmv);
                conn.conectar();
                dr = consultaCmv.ExecuteReader();

                // Without cost rows the notice is shown again and no cost, profit or margin row is
                // added, so the grid keeps only the sales rows.
                if (dr.HasRows == false)
                {
                    MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    conn.desconectar();
                }
                else
                {
                    float val = 0;
                    float tot = 0;

                    if (dr.HasRows)
                    {
                        tot = 0;
                        while (dr.Read())
                        {
                        // The same label test as in buscaReceber, applied to the cost query's
                        // rows.
                        if (dr["NomeCliente"].ToString() == "TOTAL MES")
                        {
                            totalgeral = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString());
                        }
                        else if (dr["NomeCliente"].ToString() != "TOTAL MES")
                        {
                            // Here val is the cost total for all selected years.
                            val = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString());
                            tot = tot + val;

                            // Month 1 profit and margin: e.g. sales 1000 and cost 600 give luc1 =
                            // 400 and mar1 = 40; a month with no cost entries counts its cost as
                            // 0, so its margin is 100 when it has sales.
                            if (dr["1"].ToString() == "")
                            {
                                cmv1 = 0;
                                luc1 = mes1 - cmv1;
                                // When that month's sales are 0, float division gives NaN or
                                // Infinity instead of throwing, and the grid shows that text.
                                mar1 = luc1 / mes1 * 100;
                            }
                            else
                            {
                                cmv1 = float.Parse(dr["1"].ToString());
                                luc1 = mes1 - cmv1;
                                mar1 = luc1 / mes1 * 100;
                            }

                            if (dr["2"].ToString() == "")
                            {
                                cmv2 = 0;
                                // Recomputed from the mes fields set by buscaReceber; only the
                                // cost, profit and margin rows are added below.
                                var2 = mes2 / mes1 * 100 - 100;
                                luc2 = mes2 - cmv2;
                                mar2 = luc2 / mes2 * 100;
                            }
                            else
                            {
                                cmv2 = float.Parse(dr["2"].ToString());
                                var2 = mes2 / mes1 * 100 - 100;
                                luc2 = mes2 - cmv2;
                                mar2 = luc2 / mes2 * 100;
                            }

                            if (dr["3"].ToString() == "")
                            {
                                cmv3 = 0;
                                var3 = mes3 / mes2 * 100 - 100;
                                luc3 = mes3 - cmv3;
                                mar3 = luc3 / mes3 * 100;
                            }
                            else
                            {
                                cmv3 = float.Parse(dr["3"].ToString());
                                var3 = mes3 / mes2 * 100 - 100;
                                luc3 = mes3 - cmv3;
                                mar3 = luc3 / mes3 * 100;
                            }

                            if (dr["4"].ToString() == "")
                            {
                                cmv4 = 0;
                                var4 = mes4 / mes3 * 100 - 100;
                                luc4 = mes4 - cmv4;
                                mar4 = luc4 / mes4 * 100;
                            }
                            else
                            {
                                cmv4 = float.Parse(dr["4"].ToString());
                                var4 = mes4 / mes3 * 100 - 100;
                                luc4 = mes4 - cmv4;
                                mar4 = luc4 / mes4 * 100;
                            }

                            if (dr["5"].ToString() == "")
                            {
                                cmv5 = 0;
                                var5 = mes5 / mes4 * 100 - 100;
                                luc5 = mes5 - cmv5;
                                mar5 = luc5 / mes5 * 100;
                            }
                            else
                            {
                                cmv5 = float.Parse(dr["5"].ToString());
                                var5 = mes5 / mes4 * 100 - 100;
                                luc5 = mes5 - cmv5;
                                mar5 = luc5 / mes5 * 100;
                            }

                            if (dr["6"].ToString() == "")
                            {
                                cmv6 = 0;
                                var6 = mes6 / mes5 * 100 - 100;
                                luc6 = mes6 - cmv6;
                                mar6 = luc6 / mes6 * 100;
                            }
                            else
                            {
                                cmv6 = float.Parse(dr["6"].ToString());
                                var6 = mes6 / mes5 * 100 - 100;
                                luc6 = mes6 - cmv6;
                                mar6 = luc6 / mes6 * 100;
                            }

                            if (dr["7"].ToString() == "")
                            {
                                cmv7 = 0;
                                var7 = mes7 / mes6 * 100 - 100;
                                luc7 = mes7 - cmv7;
                                mar7 = luc7 / mes7 * 100;
                            }
                            else
                            {
                                cmv7 = float.Parse(dr["7"].ToString());
                                var7 = mes7 / mes6 * 100 - 100;
                                luc7 = mes7 - cmv7;
                                mar7 = luc7 / mes7 * 100;
                            }

                            if (dr["8"].ToString() == "")
                            {
                                cmv8 = 0;
                                var8 = mes8 / mes7 * 100 - 100;
                                luc8 = mes8 - cmv8;
                                mar8 = luc8 / mes8 * 100;
                            }
                            else
                            {
                                cmv8 = float.Parse(dr["8"].ToString());
                                var8 = mes8 / mes7 * 100 - 100;
                                luc8 = mes8 - cmv8;
                                mar8 = luc8 / mes8 * 100;
                            }

                            if (dr["9"].ToString() == "")
                            {
                                cmv9 = 0;
                                var9 = mes9 / mes8 * 100 - 100;
                                luc9 = mes9 - cmv9;
                                mar9 = luc9 / mes9 * 100;
                            }
                            else
                            {
                                cmv9 = float.Parse(dr["9"].ToString());
                                var9 = mes9 / mes8 * 100 - 100;
                                luc9 = mes9 - cmv9;
                                mar9 = luc9 / mes9 * 100;
                            }

                            if (dr["10"].ToString() == "")
                            {
                                cmv10 = 0;
                                var10 = mes10 / mes9 * 100 - 100;
                                luc10 = mes10 - cmv10;
                                mar10 = luc10 / mes10 * 100;
                            }
                            else
                            {
                                cmv10 = float.Parse(dr["10"].ToString());
                                var10 = mes10 / mes9 * 100 - 100;
                                luc10 = mes10 - cmv10;
                                mar10 = luc10 / mes10 * 100;
                            }

                            if (dr["11"].ToString() == "")
                            {
                                cmv11 = 0;
                                var11 = mes11 / mes10 * 100 - 100;
                                luc11 = mes11 - cmv11;
                                mar11 = luc11 / mes11 * 100;
                            }
                            else
                            {
                                cmv11 = float.Parse(dr["11"].ToString());
                                var11 = mes11 / mes10 * 100 - 100;
                                luc11 = mes11 - cmv11;
                                mar11 = luc11 / mes11 * 100;
                            }

                            if (dr["12"].ToString() == "")
                            {
                                cmv12 = 0;
                                var12 = mes12 / mes11 * 100 - 100;
                                luc12 = mes12 - cmv12;
                                mar12 = luc12 / mes12 * 100;
                            }
                            else
                            {
                                cmv12 = float.Parse(dr["12"].ToString());
                                var12 = mes12 / mes11 * 100 - 100;
                                luc12 = mes12 - cmv12;
                                mar12 = luc12 / mes12 * 100;
                            }

                            // Stores the cost total from the current row; the total profit below
                            // is taken from val, which holds the same column's value.
                            if (dr["Total Cliente"].ToString() == "")
                            {
                                cmvtotal = 0;
                            }
                            else
                            {
                                cmvtotal = float.Parse(dr["Total Cliente"].ToString());
                            }

                            // Total profit is total sales minus total cost, e.g. 12000 - 7200 =
                            // 4800, giving a total margin of 40.00.
                            luctotal = vendatotal - val;
                            martotal = luctotal / vendatotal * 100;

                            // Third grid row, labelled by the query, with the monthly costs and
                            // the cost total.
                            dgvVendas.Rows.Add(dr["NomeCliente"].ToString(),
                                cmv1.ToString("N2"),
                                cmv2.ToString("N2"),
                                cmv3.ToString("N2"),
                                cmv4.ToString("N2"),
                                cmv5.ToString("N2"),
                                cmv6.ToString("N2"),
                                cmv7.ToString("N2"),
                                cmv8.ToString("N2"),
                                cmv9.ToString("N2"),
                                cmv10.ToString("N2"),
                                cmv11.ToString("N2"),
                                cmv12.ToString("N2"),
                                val.ToString("N2"));

                            // Fourth row; its label makes dgvVendas_CellFormatting paint it blue
                            // with white text.
                            dgvVendas.Rows.Add("Lucro Bruto",
                                luc1.ToString("N2"),
                                luc2.ToString("N2"),
                                luc3.ToString("N2"),
                                luc4.ToString("N2"),
                                luc5.ToString("N2"),
                                luc6.ToString("N2"),
                                luc7.ToString("N2"),
                                luc8.ToString("N2"),
                                luc9.ToString("N2"),
                                luc10.ToString("N2"),
                                luc11.ToString("N2"),
                                luc12.ToString("N2"),
                                luctotal.ToString("N2"));

                            // Fifth row; its label makes dgvVendas_CellFormatting paint it cyan.
                            dgvVendas.Rows.Add("Margem %",
                                mar1.ToString("N2"),
                                mar2.ToString("N2"),
                                mar3.ToString("N2"),
                                mar4.ToString("N2"),
                                mar5.ToString("N2"),
                                mar6.ToString("N2"),
                                mar7.ToString("N2"),
                                mar8.ToString("N2"),
                                mar9.ToString("N2"),
                                mar10.ToString("N2"),
                                mar11.ToString("N2"),
                                mar12.ToString("N2"),
                                martotal.ToString("N2"));
                            // Cleared so the next row starts from 0.
                            val = 0;
                        }
                    }
                    }
                    // Disconnects once the cost rows have been read; the no-rows branch above has
                    // already disconnected by itself.
                    conn.desconectar();
                }



        }
    }
}
