/*
 * Shows, for the years the user ticks, how many entries fall in each month in the VendaC table for
 * one company, with a percentage-change row under each result row. The Buscar button checks that
 * at least one year is ticked and then calls buscaReceber. That method builds a parameterised
 * pivot query, reads it with a SqlDataReader and fills dgvVendas by hand, and
 * dgvVendas_CellFormatting paints the change rows yellow. The month counts, changes and totals are
 * form fields that each result row overwrites. Keyboard handlers make Escape close the form and
 * Enter act like Tab.
 */
using Principal;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Painel
{
    public partial class VendasQuantidade : Form
    {
        /// <summary>
        /// Connection helper shared by every search. buscaReceber opens it through conectar and
        /// releases it through desconectar on both the empty-result path and the filled path.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Replaced with a new SqlCommand on every search, so parameters from an earlier search
        /// never carry over.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        SqlDataReader dr;
        /// <summary>
        /// Set only from a result row whose NomeCliente is "TOTAL MES"; an empty value there is
        /// read as 0.
        /// </summary>
        float totalgeral = 0;
        String anoselecionado = "";

        /// <summary>
        /// Counts for months 1 to 12 of the row being read. Every row assigns all twelve, so values
        /// from an earlier row are always replaced before they are used.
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

        float vendatotal = 0;
        /// <summary>
        /// Percentage change of each month against the month before it in the same row.
        /// buscaReceber computes only variacao2 to variacao12, so variacao1 keeps its initial 0 and
        /// is shown as "0.00".
        /// </summary>
        float variacao1 = 0; float variacao2 = 0;
        float variacao3 = 0; float variacao4 = 0;
        float variacao5 = 0; float variacao6 = 0;
        float variacao7 = 0; float variacao8 = 0;
        float variacao9 = 0; float variacao10 = 0;
        float variacao11 = 0; float variacao12 = 0;

        public VendasQuantidade()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Attaches a tooltip to the question-mark image. It waits 1000 ms before appearing, stays
        /// for 5000 ms and reappears after 500 ms when moving between tooltips. ShowAlways lets it
        /// show even when the form is not active.
        /// </summary>
        private void VendasQuantidade_Load(object sender, EventArgs e)
        {
            ToolTip toolTip1 = new ToolTip();
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(this.imagemInterrogacao, "Vendas por data de movimento (venda).");
        }

        /// <summary>
        /// Only column 0 is checked, because that is where buscaReceber writes the row label ("Var
        /// Mês %" on change rows).
        /// </summary>
        private void dgvVendas_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            if (e.Value != null && e.ColumnIndex == 0 &&
               e.Value.Equals("Var Mês %"))
            {
                // Setting the row's DefaultCellStyle colours every cell in the row, not just
                // column 0, so the whole change row turns yellow on black text.
                DataGridViewRow row = dgvVendas.Rows[e.RowIndex];
                row.DefaultCellStyle.BackColor = Color.Yellow;
                row.DefaultCellStyle.ForeColor = Color.Black;
            }
            else if (e.Value != null && e.ColumnIndex == 0 &&
              e.Value.Equals("PAGO"))
            {
                // Only this one cell is styled, through e.CellStyle, unlike the change-row branch
                // above.
                e.CellStyle.BackColor = Color.Blue;
                e.CellStyle.ForeColor = Color.White;
            }
        }

        private void VendasQuantidade_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking Enter handled keeps the character from reaching the focused control.
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        private void VendasQuantidade_KeyDown(object sender, KeyEventArgs e)
        {

            // Escape closes the form. KeyPreview is on in the designer, so the form sees these keys
            // before its child controls do.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            // In SendKeys syntax a leading "+" means Shift, so Enter moves focus forward like Tab
            // and Shift+Enter moves it back like Shift+Tab.
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // Cleared first so that a second click does not append to the years from the previous
            // search.
            anoselecionado = "";
            foreach (Object itemChecked in this.chkbAno.CheckedItems)
            {
                // Ticking 2019 and 2021 builds ",'2019','2021'". Every item adds a leading comma,
                // so the string is either empty or starts with one.
                anoselecionado = anoselecionado + ",'" + itemChecked.ToString() + "'";
            }

            // An empty string here means no year is ticked, so the query is never run without a
            // year filter.
            if (anoselecionado == "")
            {
                MessageBox.Show("Deve selecionar pelo menos um ano!");
            }
            else
            {

                string primeiroCaractere = anoselecionado[0].ToString();
                if (primeiroCaractere == ",")
                {
                    // Drops the first comma: ",'2019','2021'" becomes "'2019','2021'".
                    anoselecionado = anoselecionado.Substring(1);
                }
                buscaReceber();
            }
        }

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

        private void SelecionaTodosAnos(bool CheckThem)
        {
            // Walks every item by index, whether or not it is already in the wanted state.
            for (int i = 0; i <= this.chkbAno.Items.Count - 1; i++)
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

        private void buscaReceber()
        {
            // DataSource is cleared before Rows.Clear, because a DataGridView refuses to clear its
            // rows while it is data-bound. Rows are then added one by one below.
            dgvVendas.DataSource = null;
            dgvVendas.Rows.Clear();
            dgvVendas.Refresh();

            // Builds one placeholder per checked year, for example "@ano0,@ano1,@ano2" for three
            // years. The loop further down binds values by the same index, so both loops must walk
            // CheckedItems in the same order.
            string listaAnos = "";
            for (int i = 0; i < this.chkbAno.CheckedItems.Count; i++)
            {
                listaAnos = listaAnos + (i > 0 ? "," : "") + "@ano" + i;
            }

            // The GROUPING SETS clause produces detail and subtotal rows. Where MONTH is grouped
            // away, COALESCE labels the row 'Total Cliente'. PIVOT then counts the non-null Valor
            // values that land under each label, giving columns "1" to "12" and "Total Cliente".
            // The result is sorted by that total, largest first.
            string comandosql = "select * from ( select coalesce(cast(MONTH(DataMovimento)as varchar(50)), 'Total Cliente') as Mes, " +
                  "coalesce('Total', 'TOTAL MES') as NomeCliente, Codigo as Valor from VendaC " +
                  "where CodEmp = @codemp and YEAR(DataMovimento) in (" + listaAnos + ") " +
                  "group by GROUPING  sets( (Codigo, MONTH(DataMovimento)), (MONTH(DataMovimento)), " +
                  "(Codigo), () ))  em_linhas pivot (count(Valor) for Mes in " +
                  "([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas  " +
                  "order by [Total Cliente] desc";

            comando = new SqlCommand(comandosql, conn.conectar());
            // The company code comes from parametros.CodEmpresaPainel and is passed as text.
            comando.Parameters.AddWithValue("@codemp", parametros.CodEmpresaPainel.ToString());
            for (int i = 0; i < this.chkbAno.CheckedItems.Count; i++)
            {
                // Binds each checked year to @anoN by the same index the placeholder loop used.
                // With 2019 and 2021 ticked, @ano0 gets "2019" and @ano1 gets "2021".
                comando.Parameters.AddWithValue("@ano" + i, this.chkbAno.CheckedItems[i].ToString());
            }
            conn.conectar();
            dr = comando.ExecuteReader();

            // With no rows, the user is told and the connection is released before leaving. The
            // grid stays empty because it was cleared above.
            if (!dr.HasRows)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso",
                 MessageBoxButtons.OK, MessageBoxIcon.Information);

                conn.desconectar();
                return;
            }
            else
            {
                float totalmes = 0;
                float total = 0;

                if (dr.HasRows)
                {
                    total = 0;

                    while (dr.Read())
                    {

                        // A "TOTAL MES" row only updates totalgeral and adds nothing to the grid.
                        // Every other row adds a count row and a change row.
                        if (dr["NomeCliente"].ToString() == "TOTAL MES")
                        {
                            totalgeral = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString());
                        }
                        else if (dr["NomeCliente"].ToString() != "TOTAL MES")
                        {

                            // A NULL pivot cell comes back as DBNull, whose ToString is "", so it
                            // counts as 0 instead of making float.Parse throw.
                            totalmes = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString());
                            total = total + totalmes;


                            // Each month is parsed the same way: empty becomes 0, otherwise
                            // float.Parse. Each mesN must be set before variacao(N+1) is computed
                            // from it.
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
                                // Change against the previous month: with mes1 = 40 and mes2 = 50,
                                // 50 / 40 * 100 - 100 = 25. With mes1 = 0, float division gives
                                // Infinity, or NaN when mes2 is also 0, and that text is what
                                // ToString("N2") prints.
                                variacao2 = mes2 / mes1 * 100 - 100;
                            }
                            else
                            {
                                mes2 = float.Parse(dr["2"].ToString());
                                variacao2 = mes2 / mes1 * 100 - 100;
                            }

                            if (dr["3"].ToString() == "")
                            {
                                mes3 = 0;
                                variacao3 = mes3 / mes2 * 100 - 100;
                            }
                            else
                            {
                                mes3 = float.Parse(dr["3"].ToString());
                                variacao3 = mes3 / mes2 * 100 - 100;
                            }

                            if (dr["4"].ToString() == "")
                            {
                                mes4 = 0;
                                variacao4 = mes4 / mes3 * 100 - 100;
                            }
                            else
                            {
                                mes4 = float.Parse(dr["4"].ToString());
                                variacao4 = mes4 / mes3 * 100 - 100;
                            }

                            if (dr["5"].ToString() == "")
                            {
                                mes5 = 0;
                                variacao5 = mes5 / mes4 * 100 - 100;
                            }
                            else
                            {
                                mes5 = float.Parse(dr["5"].ToString());
                                variacao5 = mes5 / mes4 * 100 - 100;
                            }

                            if (dr["6"].ToString() == "")
                            {
                                mes6 = 0;
                                variacao6 = mes6 / mes5 * 100 - 100;
                            }
                            else
                            {
                                mes6 = float.Parse(dr["6"].ToString());
                                variacao6 = mes6 / mes5 * 100 - 100;
                            }

                            if (dr["7"].ToString() == "")
                            {
                                mes7 = 0;
                                variacao7 = mes7 / mes6 * 100 - 100;
                            }
                            else
                            {
                                mes7 = float.Parse(dr["7"].ToString());
                                variacao7 = mes7 / mes6 * 100 - 100;
                            }

                            if (dr["8"].ToString() == "")
                            {
                                mes8 = 0;
                                variacao8 = mes8 / mes7 * 100 - 100;
                            }
                            else
                            {
                                mes8 = float.Parse(dr["8"].ToString());
                                variacao8 = mes8 / mes7 * 100 - 100;
                            }

                            if (dr["9"].ToString() == "")
                            {
                                mes9 = 0;
                                variacao9 = mes9 / mes8 * 100 - 100;
                            }
                            else
                            {
                                mes9 = float.Parse(dr["9"].ToString());
                                variacao9 = mes9 / mes8 * 100 - 100;
                            }

                            if (dr["10"].ToString() == "")
                            {
                                mes10 = 0;
                                variacao10 = mes10 / mes9 * 100 - 100;
                            }
                            else
                            {
                                mes10 = float.Parse(dr["10"].ToString());
                                variacao10 = mes10 / mes9 * 100 - 100;
                            }

                            if (dr["11"].ToString() == "")
                            {
                                mes11 = 0;
                                variacao11 = mes11 / mes10 * 100 - 100;
                            }
                            else
                            {
                                mes11 = float.Parse(dr["11"].ToString());
                                variacao11 = mes11 / mes10 * 100 - 100;
                            }

                            if (dr["12"].ToString() == "")
                            {
                                mes12 = 0;
                                variacao12 = mes12 / mes11 * 100 - 100;
                            }
                            else
                            {
                                mes12 = float.Parse(dr["12"].ToString());
                                variacao12 = mes12 / mes11 * 100 - 100;
                            }

                            if (dr["Total Cliente"].ToString() == "")
                            {
                                vendatotal = 0;
                            }
                            else
                            {
                                vendatotal = float.Parse(dr["Total Cliente"].ToString());
                            }

                            // Passes fourteen values in column order. NomeCliente goes under the
                            // "." column, the twelve months go under 1 to 12, and totalmes goes
                            // under Total.
                            dgvVendas.Rows.Add(dr["NomeCliente"].ToString(), mes1, mes2, mes3, mes4, mes5, mes6,
                               mes7, mes8, mes9, mes10, mes11, mes12, totalmes);

                            // Passes only thirteen values, so the Total cell of the change row
                            // stays empty. The "Var Mês %" label in column 0 is what makes
                            // dgvVendas_CellFormatting colour this row.
                            dgvVendas.Rows.Add("Var Mês %", variacao1.ToString("N2"), variacao2.ToString("N2"), variacao3.ToString("N2"), variacao4.ToString("N2"),
                                variacao5.ToString("N2"), variacao6.ToString("N2"), variacao7.ToString("N2"), variacao8.ToString("N2"), variacao9.ToString("N2"), variacao10.ToString("N2"),
                                variacao11.ToString("N2"), variacao12.ToString("N2"));

                            // Reset so that the next row starts from its own Total Cliente value.
                            totalmes = 0;
                        }
                    }
                }
                // Reached after the reader loop ends, releasing the connection on the filled path
                // as the early return does on the empty one.
                conn.desconectar();
            }
        }
    }
}
