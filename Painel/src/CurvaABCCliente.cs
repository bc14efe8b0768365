/*
 * Builds a client ABC sales curve for the selected years. btnBuscar_Click turns the checked years
 * into a SQL year list and calls buscaReceber, then appends a TOTAL row of month sums to the grid.
 * buscaReceber first calls buscaTotal to set totalgeral. It then reads one pivoted row per client,
 * ordered by total, and may replace totalgeral from its grand-total row. Each client's running
 * total divided by totalgeral gives a cumulative percentage and a class A, B or C. Cell formatting
 * colours the percentage column using the same 60 and 90 thresholds that decide the classes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;

namespace Painel
{
    public partial class CurvaABCCliente : Form
    {
        SqlDataReader dr;
        Principal.Conexao conn = new Principal.Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Denominator for the cumulative percentage. buscaTotal resets and rebuilds it, and
        /// buscaReceber overwrites it when it reads the TOTAL MES row; it must hold a value before
        /// the first client row is processed.
        /// </summary>
        float totalgeral = 0;
        /// <summary>
        /// Comma-separated list of quoted years, such as '2019','2020'. It is built by
        /// btnBuscar_Click and placed as is inside the IN (...) of both queries, so it must not be
        /// empty when they run.
        /// </summary>
        string anoselecionado = "";




        public CurvaABCCliente()
        {
            InitializeComponent();
        }

        private void CurvaABCCliente_Load(object sender, EventArgs e)
        {
            // Delays are in milliseconds: the tip appears after 1 s, stays 5 s, and waits 0.5 s
            // when moving between controls. ShowAlways shows it even when the form is not active.
            ToolTip t = new ToolTip();
            t.AutoPopDelay = 5000;
            t.InitialDelay = 1000;
            t.ReshowDelay = 500;
            t.ShowAlways = true;
            t.SetToolTip(this.imagemInterrogacao, "Vendas por data de movimento (venda).");
           
        }

        // Checks or unchecks every year in the list
        private void SelecionaTodosAnos(bool CheckThem)
        {
            for (int index = 0; index <= chkbAno.Items.Count - 1; index++)
            {
                if (CheckThem)
                {
                    chkbAno.SetItemCheckState(index, CheckState.Checked);
                }
                else
                {
                    chkbAno.SetItemCheckState(index, CheckState.Unchecked);
                }

            }
        }


        private void chkTodosAnos_Click(object sender, EventArgs e)
        {
            // A CheckBox toggles its own state before raising Click, so Checked already holds the
            // new value here.
            if (chkTodosAnos.Checked)
            {
                this.SelecionaTodosAnos(true);
            }
            else
            {
                this.SelecionaTodosAnos(false);
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // Cleared first so years from an earlier search do not carry over.
            anoselecionado = "";


            // busca item da ListBox para montagem da SQL
            foreach (object itemChecked in chkbAno.CheckedItems)
            {
                // Each checked item adds a comma and its quoted text, so checking 2019 and 2020
                // gives ",'2019','2020'".
                anoselecionado = anoselecionado + @",'" + itemChecked.ToString() + @"'";
            }


            // With nothing checked the string stays empty and neither query runs.
            if (anoselecionado == "")
            {
                MessageBox.Show("Deve selecionar pelo menos um ano!");
            }


            else
            { 
                string primeiroCaractere;
                 primeiroCaractere = anoselecionado[0].ToString();
                if (primeiroCaractere == ",")
                {
                    // Drops the leading comma, turning the example into "'2019','2020'". Every
                    // item adds a comma first, so a non-empty list always starts with one.
                    anoselecionado = anoselecionado.Substring(1);
                }





                // buscaReceber clears and refills the grid, so the sums below see only this
                // search's client rows.
                buscaReceber();

                #region Divisoria

                string tot1, tot2, tot3, tot4, tot5, tot6, tot7, tot8, tot9, tot10, tot11, tot12;

                // Sums month column 1 over all grid rows. Cells hold N2 strings such as
                // "1,234.50", which Convert.ToDecimal reads back with the current culture, and a
                // null cell counts as 0. Columns 1 to 12 are the months; with an empty grid each
                // total is "0.00".
                tot1 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0)).ToString("N2");
                tot2 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[2].Value ?? 0)).ToString("N2");
                tot3 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0)).ToString("N2");
                tot4 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[4].Value ?? 0)).ToString("N2");
                tot5 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N2");
                tot6 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
                tot7 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[7].Value ?? 0)).ToString("N2");
                tot8 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[8].Value ?? 0)).ToString("N2");
                tot9 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[9].Value ?? 0)).ToString("N2");
                tot10 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[10].Value ?? 0)).ToString("N2");
                tot11 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[11].Value ?? 0)).ToString("N2");
                tot12 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[12].Value ?? 0)).ToString("N2");

                // Columns 13 to 15 (Total, %, ABC) get ">>>" rather than numbers. In column 14
                // that text fails to parse, so dgvReceber_CellFormatting paints it DarkCyan. This
                // row is added even when no client rows were found.
                dgvReceber.Rows.Add("TOTAL", tot1, tot2, tot3, tot4, tot5, tot6, tot7, tot8, tot9, tot10,tot11, tot12,">>>",">>>",">>>");
                dgvReceber.ClearSelection();
                #endregion Divisoria
            }
        }

        private void buscaReceber()
        {
            // The grid is unbound first because rows of a data-bound DataGridView cannot be
            // cleared or added by hand.
            dgvReceber.DataSource = null;
            dgvReceber.Rows.Clear();
            dgvReceber.Refresh();
            float janeiro=0, fevereiro=0, marco=0, abril=0, maio=0, junho=0, julho=0, agosto=0, setembro=0, outubro=0, novembro=0, dezembro=0;
            // Must run before the loop below: it sets totalgeral, which is the denominator for any
            // client row read before the TOTAL MES row.
            buscaTotal();

            // The grouping sets yield four kinds of row: client and month, month only (client
            // null, named TOTAL MES), client only (month null, named Total Cliente) and the grand
            // total. The pivot turns months 1 to 12 and Total Cliente into columns, giving one row
            // per client plus one TOTAL MES row whose Total Cliente is the grand total. Rows with
            // codCliente 1 are left out here but not in buscaTotal. Sorting by total descending
            // puts the largest client first, as a cumulative curve needs.
            string query = "select * from " +
                            "(select coalesce(cast(MONTH(DataMovimento)as varchar(50)), 'Total Cliente') as Mes, " +
                            "coalesce(NomeCliente, 'TOTAL MES') as NomeCliente, " +
                            "SUM(TotalVenda) as Valor " +
                            "from VendaC " +
                            " where codCliente <> 1" + 
                            " and CodEmp = @CodEmp" +
                            " and YEAR(DataMovimento) in (" + anoselecionado + ") " +
                            " group by GROUPING sets( " +
                            "(NomeCliente, MONTH(DataMovimento))," +
                            "(MONTH(DataMovimento))," +
                            "(NomeCliente)," +
                            "()" +
                            ")" +
                            ") em_linhas" +
                            " pivot(sum(Valor) " +
                            "for Mes" +
                            " in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente]) " +
                            ") em_colunas" +
                            " order by [Total Cliente] desc";

            SqlCommand comd = new SqlCommand(query, conn.conectar());
            // The company code is sent as a string parameter; only the year list is concatenated
            // into the text.
            comd.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaPainel.ToString());
            conn.conectar();
            SqlDataReader reader = comd.ExecuteReader();

            if (!reader.HasRows)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                conn.desconectar();
            }
            else

            {
                float totalocorrencia = 0;
                float total = 0;
                if (reader.HasRows)
                {total = 0;
                    while (reader.Read())
                    {
                        // With non-negative sales this row carries the largest Total Cliente, so
                        // it sorts first and replaces totalgeral with this query's grand total
                        // before any client percentage is computed.
                        if (reader["NomeCliente"].ToString() == "TOTAL MES")
                        {
                            totalgeral = reader["Total Cliente"].ToString() == "" ? 0 : float.Parse(reader["Total Cliente"].ToString());
                        }
                        else
                            if (reader["NomeCliente"].ToString() != "TOTAL MES")
                        {
                            // A null pivot cell reads back as an empty string and counts as 0.
                            totalocorrencia = reader["Total Cliente"].ToString() == "" ? 0 : float.Parse(reader["Total Cliente"].ToString());
                            string curva = "";
                            // total is the running sum of all clients read so far, so perc is
                            // cumulative. Example with totalgeral 1000 and clients of 500, 300 and
                            // 200: 50 gives A, 80 gives B, 100 gives C. If totalgeral is 0 the
                            // division gives infinity or NaN; both fail the first two tests, so
                            // the class is C.
                            total = total + totalocorrencia;
                            float perc = (total / totalgeral) * 100;
                            if (perc <= 60)
                                curva = "A";
                            else
                                if (perc > 60 && perc <= 90)
                                curva = "B";
                            else
                                curva = "C";

                            // A month column is null when the client had no sales in that month,
                            // and a blank becomes 0.
                            if (reader["1"].ToString() == "")
                                janeiro = 0;
                            else
                                janeiro = float.Parse(reader["1"].ToString());

                            if (reader["2"].ToString() == "")
                                fevereiro = 0;
                            else
                                fevereiro = float.Parse(reader["2"].ToString());

                            if (reader["3"].ToString() == "")
                                marco = 0;
                            else
                                marco = float.Parse(reader["3"].ToString());

                            if (reader["4"].ToString() == "")
                                abril = 0;
                            else
                                abril = float.Parse(reader["4"].ToString());

                            if (reader["5"].ToString() == "")
                                maio = 0;
                            else
                                maio = float.Parse(reader["5"].ToString());

                            if (reader["6"].ToString() == "")
                                junho = 0;
                            else
                                junho = float.Parse(reader["6"].ToString());

                            if (reader["7"].ToString() == "")
                                julho = 0;
                            else
                                julho = float.Parse(reader["7"].ToString());

                            if (reader["8"].ToString() == "")
                                agosto = 0;
                            else
                                agosto = float.Parse(reader["8"].ToString());

                            if (reader["9"].ToString() == "")
                                setembro = 0;
                            else
                                setembro = float.Parse(reader["9"].ToString());

                            if (reader["10"].ToString() == "")
                                outubro = 0;
                            else
                                outubro = float.Parse(reader["10"].ToString());

                            if (reader["11"].ToString() == "")
                                novembro = 0;
                            else
                                novembro = float.Parse(reader["11"].ToString());

                            if (reader["12"].ToString() == "")
                                dezembro = 0;
                            else
                                dezembro = float.Parse(reader["12"].ToString());

                            // Cell order follows the grid columns: name, twelve months, client
                            // total, percentage, class. Numbers are stored as N2 strings, which
                            // btnBuscar_Click and the cell formatter parse back later.
                            dgvReceber.Rows.Add(reader["NomeCliente"].ToString(),
                                                janeiro.ToString("N2"),
                                                fevereiro.ToString("N2"),
                                                marco.ToString("N2"),
                                                abril.ToString("N2"),
                                                maio.ToString("N2"),
                                                junho.ToString("N2"),
                                                julho.ToString("N2"),
                                                agosto.ToString("N2"),
                                                setembro.ToString("N2"),
                                                outubro.ToString("N2"),
                                                novembro.ToString("N2"),
                                                dezembro.ToString("N2"),
                                                totalocorrencia.ToString("N2"),
                                                perc.ToString("N2"),
                                                curva);

                            totalocorrencia = 0;
                            perc = 0;
                            janeiro = 0;
                            fevereiro = 0;
                            marco = 0;
                            abril = 0;
                            maio = 0;
                            junho = 0;
                            julho = 0;
                            agosto = 0;
                            setembro = 0;
                            outubro = 0;
                            novembro = 0;
                            dezembro = 0;
                        }
                    }
                }
                conn.desconectar();
            }
        }

        private void CurvaABCCliente_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus forward like Tab, and Shift+Enter moves it backward.
                // KeyPreview lets the form see the key before the focused control does.
                System.Windows.Forms.SendKeys.Send((e.Shift == true ? "+" : String.Empty) + "{TAB}");
            }

        }

        private void CurvaABCCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                // Marks the Enter character as handled, so the focused control does not also act
                // on it after KeyDown has sent the Tab.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Rebuilds totalgeral as the sum over every client of their day-level sales for the
        /// selected years and company. The client's month sums are added up row by row and added to
        /// totalgeral when that client's total row arrives.
        /// </summary>
        private void buscaTotal()
        {
            float janeiro = 0;
            float fevereiro = 0;
            float marco = 0;
            float abril = 0;
            float maio = 0;
            float junho = 0;
            float julho = 0;
            float agosto = 0;
            float setembro = 0;
            float outubro = 0;
            float novembro = 0;
            float dezembro = 0;
            totalgeral = 0;

            // isnull fills the nulls of rolled-up grouping levels with 63, 53 and 33. The loop
            // uses DIA 33 to skip every row that is not a day row, and MES 53 with a real client
            // name to find a client's total row.
            string query = "SELECT isnull(NomeCliente, 63) as NomeCliente, isnull(month(DataMovimento), 53) as MES, isnull(day(DataMovimento), 33) DIA, " +
                "SUM(TotalVenda) VALOR FROM VendaC " +
                 "where CodEmp = @CodEmp and year(DataMovimento) in (" + anoselecionado + ") " +
                " GROUP BY GROUPING SETS(" +
                "( NomeCliente, month(DataMovimento), day(DataMovimento))," +
                "( NomeCliente, month(DataMovimento))," +
                "( NomeCliente)," +
                "()" +
                ") ORDER BY NomeCliente, MES";
            
            SqlCommand comd = new SqlCommand(query, conn.conectar());
            comd.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaPainel.ToString());
            conn.conectar();
            SqlDataReader reader = comd.ExecuteReader();

            if (!reader.HasRows)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                conn.desconectar();
            }
            else
            {

                float total = 0;
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        float totalLocal = 0;
                       

                        // Only day-level rows feed the month sums, so each sale is counted once.
                        // Month subtotal, client subtotal and grand-total rows are skipped here.
                        if (Convert.ToInt32(reader["Dia"].ToString()) != 33)
                        {
                            totalLocal = float.Parse(reader["VALOR"].ToString());
                            if (reader["MES"].ToString() == "1")
                            {
                                janeiro = janeiro + totalLocal;
                            }


                            if (reader["MES"].ToString() == "2")
                            {
                                fevereiro = fevereiro + totalLocal;
                            }

                            if (reader["MES"].ToString() == "3")
                            {
                                marco = marco + totalLocal;
                            }

                            if (reader["MES"].ToString() == "4")
                            {
                                abril = abril + totalLocal;
                            }

                            if (reader["MES"].ToString() == "5")
                            {
                                maio = maio + totalLocal;
                            }

                            if (reader["MES"].ToString() == "6")
                            {
                                junho = junho + totalLocal;
                            }

                            if (reader["MES"].ToString() == "7")
                            {
                                julho = julho + totalLocal;
                            }

                            if (reader["MES"].ToString() == "8")
                            {
                                agosto = agosto + totalLocal;
                            }

                            if (reader["MES"].ToString() == "9")
                            {
                                setembro = setembro + totalLocal;
                            }

                            if (reader["MES"].ToString() == "10")
                            {
                                outubro = outubro + totalLocal;
                            }

                            if (reader["MES"].ToString() == "11")
                            {
                                novembro = novembro + totalLocal;
                            }

                            if (reader["MES"].ToString() == "12")
                            {
                                dezembro = dezembro + totalLocal;
                            }


                            // Recomputed after every day row as the sum of the twelve month sums,
                            // which is the current client's total so far.
                            total = janeiro + fevereiro + marco + abril + maio + junho + julho + agosto + setembro + outubro + novembro + dezembro;
                           
                        }

                        // On a client's total row the sum collected for that client is added to
                        // totalgeral and the month sums start again; the query's ORDER BY puts the
                        // detail rows before their client's total row.
                        if (Convert.ToInt32(reader["MES"].ToString()) == 53 && reader["NomeCliente"].ToString() != "63")
                        {
                            totalgeral = totalgeral + total;
                            total = 0;
                            janeiro = 0;
                            fevereiro = 0;
                            marco = 0;
                            abril = 0;
                            maio = 0;
                            junho = 0;
                            julho = 0;
                            agosto = 0;
                            setembro = 0;
                            outubro = 0;
                            novembro = 0;
                            dezembro = 0;
                        }
                        
                    }
                }
                conn.desconectar();
            }
        }

        private void dgvReceber_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 14 is the % column, holding the cumulative percentage as an N2 string.
            if (e.ColumnIndex == 14)
            {
                float valor = 0;

                // At most 60 is green (class A), above 60 up to 90 is yellow (class B). Anything
                // else, including the unparsable ">>>" of the TOTAL row, falls to DarkCyan. The
                // cast works because every cell was filled with a string.
                if (float.TryParse((string)e.Value, out valor) && valor <= 60)
                {
                    e.CellStyle.BackColor = Color.Green;
                }
                else
                    if (float.TryParse((string)e.Value, out valor) && valor > 60 && valor <= 90)
                {
                    e.CellStyle.BackColor = Color.Yellow;
                    e.CellStyle.ForeColor = Color.Black;
                }

                else
                {
                    e.CellStyle.BackColor = Color.DarkCyan;
                    e.CellStyle.ForeColor = Color.White;
                }
            }
        }
    }
}
