/*
 * Builds a grid that sets monthly sales against monthly amounts received, for the company in
 * Principal.parametros.CodEmpresaPainel and the years ticked in chkbAno. btnBuscar_Click turns the
 * ticked years into a quoted list in anoselecionado, then calls buscaVendas and buscarRecebimento
 * in that order. buscaVendas clears the grid, adds the Venda row and leaves the monthly sale sums
 * in the mes fields. buscarRecebimento reads those fields to build the Receber, Diferença and
 * Variação rows, so it must run second. dgvVendas_CellFormatting colours rows by their
 * first-column text, and the key handlers make Escape close the form and Enter move focus.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Painel
{
    public partial class VendasReceber : Form
    {
        /// <summary>
        /// Both queries pass the connection returned by conectar to their SqlCommand, call conectar
        /// again before ExecuteReader, and call desconectar once the reader has been consumed.
        /// </summary>
        Principal.Conexao conn = new Principal.Conexao();
        SqlCommand comando = new SqlCommand();
        SqlDataReader dr;
        /// <summary>
        /// Set from any row labelled TOTAL MES, in either query.
        /// </summary>
        float totalgeral = 0;
        //Total por mês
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
        /// Sales total from the Venda row. buscarRecebimento uses it for diftotal and vartotal, so
        /// it has to be filled by buscaVendas first.
        /// </summary>
        float vendatotal = 0;

        /// <summary>
        /// Per-month percentage of received over sold, shown in the Variação row.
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
        float vartotal = 0;

        /// <summary>
        /// Per-month received amounts, read from the Receber row of the second query.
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
        /// Per-month received minus sold, shown in the Diferença row.
        /// </summary>
        float dif1 = 0;
        float dif2 = 0;
        float dif3 = 0;
        float dif4 = 0;
        float dif5 = 0;
        float dif6 = 0;
        float dif7 = 0;
        float dif8 = 0;
        float dif9 = 0;
        float dif10 = 0;
        float dif11 = 0;
        float dif12 = 0;
        float diftotal = 0;
        /// <summary>
        /// Holds the ticked years as a quoted, comma-separated list such as '2018','2019'. It is
        /// pasted inside the IN (...) of both queries.
        /// </summary>
        string anoselecionado = "";

        public VendasReceber()
        {
            // The designer code wires Load, KeyDown and KeyPress. With KeyPreview on, the form
            // sees keys before the focused control does.
            InitializeComponent();
        }

        private void VendasReceber_Load(object sender, EventArgs e)
        {
            //Cria o objeto para exibição das dicas
            ToolTip infoApp = new ToolTip();
            //Configurações de tempo
            infoApp.AutoPopDelay = 5000;
            // Delays are in milliseconds: the tip appears after 1 s, stays for 5 s, and takes 0.5
            // s to reappear when moving between controls.
            infoApp.InitialDelay = 1000;
            infoApp.ReshowDelay = 500;
            // ShowAlways lets the tip show even when the form is not the active window.
            infoApp.ShowAlways = true;
            // This tip is held by the local infoApp, not by the designer's toolInformacao.
            infoApp.SetToolTip(imagemInterrogacao, "Vendas por data de movimento (venda).");

        }//Fim Load

        /// <summary>
        /// Checks every year when CheckThem is true and unchecks every year otherwise; nothing
        /// happens on an empty list.
        /// </summary>
        private void SelecionaTodosAnos(bool CheckThem)
        {
            //for each item in the checked list box set its checked value indicated by the checkthem passed in value.
            for (int i = 0; i <= (chkbAno.Items.Count - 1); i++)
            {
                if (CheckThem == true)
                {
                    chkbAno.SetItemCheckState(i, CheckState.Checked);
                }
                else
                {
                    chkbAno.SetItemCheckState(i, CheckState.Unchecked);
                }
            }
        }//Fim SelecionaTodosAnos

        /// <summary>
        /// Only column 0 is inspected, because it holds the row label (the Totais column, header
        /// ".").
        /// </summary>
        private void dgvVendas_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //Altera a cor da linha DIFERENÇA
            if (e.Value != null && e.ColumnIndex == 0 && e.Value.Equals("Diferença"))
            {
                // Whole-row styling: setting the row's DefaultCellStyle colours every cell of the
                // Diferença row, not only the label cell.
                DataGridViewRow row = dgvVendas.Rows[e.RowIndex];
                row.DefaultCellStyle.BackColor = Color.Yellow;
                row.DefaultCellStyle.ForeColor = Color.Black;
            }//Fim Diferença

            //Altera a cor da linha VARIAÇÃO
            if (e.Value != null && e.ColumnIndex == 0 && e.Value.Equals("Variação"))
            {
                // Same whole-row approach for the Variação row, in green with white text.
                DataGridViewRow row = dgvVendas.Rows[e.RowIndex];
                row.DefaultCellStyle.BackColor = Color.Green;
                row.DefaultCellStyle.ForeColor = Color.White;
            }//Fim Variação

            //Altera a cor da linha PAGO
            if (e.Value != null && e.ColumnIndex == 0 && e.Value.Equals("PAGO"))
            {
                // Unlike the two rows above, only the current cell is recoloured here, because
                // e.CellStyle applies to that single cell.
                e.CellStyle.BackColor = Color.Blue;
                e.CellStyle.ForeColor = Color.White;
            }//Fim PAGO
        }

        private void VendasReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Código dos botões
            switch (e.KeyChar)
            {
                //Enter
                case (char)Keys.Return:
                    // Marks Enter as handled so the key press is not passed on as a character to
                    // the focused control. KeyDown does the focus move.
                    e.Handled = true; //Usando o enter como tab
                    break;
            }//Fim switch
        }//Fim KeyPress

        private void VendasReceber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) // ESC - Fecha a tela
            {
                // Escape closes the form from any control, since KeyPreview routes keys here
                // first.
                this.Close();
            }

            //Usando enter como tabulação
            if (e.KeyCode == Keys.Enter)
            {
                // Sends Tab, or Shift+Tab when Shift is held ("+" is SendKeys notation for Shift),
                // so Enter moves focus forward or back.
                SendKeys.Send((e.Shift == true ? "+" : "") + "{TAB}");
            }
        }//Fim KeyDown

        /// <summary>
        /// Must be reset each time, or years from the previous search would stay in the list.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            //Limpa as variáveis antes de receber o CheckedItems
            anoselecionado = "";

            //Pega os valores CheckedItems e adiciona na variável anoselecionado
            foreach (var item in chkbAno.CheckedItems)
            {
                // Each year becomes ,'YYYY'. int.Parse rejects any item that is not whole-number
                // text. Ticking 2018 and 2020 gives ,'2018','2020'.
                anoselecionado = anoselecionado + ",'" + int.Parse(item.ToString()).ToString() + "'";
            }//Fim Foreach

            //Se a variável anoselecionado estiver vazia, não realiza nada
            if (anoselecionado == "")
            {
                // With no year ticked, no query runs and the grid keeps its current contents.
                MessageBox.Show("Deve selecionar pelo menos um ano!");
            }
            else
            {
                //Remove a vírgula do início da variável
                string primeiro = anoselecionado[0].ToString();

                // Every appended piece starts with a comma, so a non-empty list always begins with
                // one. Trimming it gives '2018','2020'.
                if(primeiro == ",")
                {
                    anoselecionado = anoselecionado.Substring(1);
                }//Fim if primeiro

                // The order matters: buscaVendas clears the grid and fills the mes fields and
                // vendatotal, which buscarRecebimento needs for its difference and percentage
                // rows.
                buscaVendas();
                buscarRecebimento();
            }//Fim if anoselecionado
        }//Fim btnBuscar_Click

        /// <summary>
        /// Runs first in a search. It empties the grid, then adds one Venda row with twelve monthly
        /// sums and the total.
        /// </summary>
        private void buscaVendas()
        {
            //Limpa o DataGrid
            this.dgvVendas.DataSource = null;
            // Rows.Clear is what empties the grid here, since rows are added by hand, not through
            // DataSource.
            this.dgvVendas.Rows.Clear();
            this.dgvVendas.Refresh();

            // The inner query sums TotalVenda per month of DataMovimento, plus a grand-total row
            // from the empty grouping set, where the month is null and becomes 'Total Cliente'.
            // PIVOT turns those rows into columns 1..12 and Total Cliente.
            string sql = "select * from ( select";
            sql += " coalesce(cast(MONTH(DataMovimento)as varchar(50)), 'Total Cliente') as Mes,";
            // COALESCE of two non-null literals yields 'Venda'. Since every row has the same
            // label, the PIVOT collapses them into one row.
            sql += " coalesce('Venda', 'TOTAL MES') as NomeCliente,";
            sql += " SUM(TotalVenda) as Valor";
            sql += " from VendaC";
            // Only the company code is a parameter. The year list is inserted as text from
            // anoselecionado.
            sql += " where CodEmp = @CodEmp and YEAR(DataMovimento) in (" + anoselecionado + ")";
            sql += " group by";
            sql += " GROUPING sets(";
            sql += " (MONTH(DataMovimento)),";
            sql += " ()";
            sql += " )";
            sql += " ) em_linhas pivot (";
            sql += " sum(Valor)";
            sql += " for Mes in";
            sql += " ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])";
            sql += " ) em_colunas order by [Total Cliente] desc";

            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            // The company code is passed as a string.
            cmd.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaPainel.ToString());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();

            // When the reader has no rows, a message is shown and the mes fields are left as they
            // are.
            if (!dr.HasRows)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                conn.desconectar();
            }
            else
            {
                float valor = 0;

                //Variáveis
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // A row labelled TOTAL MES only updates totalgeral and adds nothing to the
                        // grid.
                        if (dr["NomeCliente"].ToString() == "TOTAL MES")
                        {
                            totalgeral = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString());
                        }
                        else if (dr["NomeCliente"].ToString() != "TOTAL MES")
                        {
                            // float.Parse uses the current culture. It reads the text produced by
                            // the reader's ToString() in that same culture, so the two formats
                            // match. A null total gives "" and is read as 0.
                            valor = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString());

                            // A month with no sales is null in the pivot. ToString gives "" for
                            // it, which is stored as 0.
                            if (dr["1"].ToString() == "") { mes1 = 0; } else { mes1 = float.Parse(dr["1"].ToString()); } //Mês 1
                            if (dr["2"].ToString() == "") { mes2 = 0; } else { mes2 = float.Parse(dr["2"].ToString()); } //Mês 2
                            if (dr["3"].ToString() == "") { mes3 = 0; } else { mes3 = float.Parse(dr["3"].ToString()); } //Mês 3
                            if (dr["4"].ToString() == "") { mes4 = 0; } else { mes4 = float.Parse(dr["4"].ToString()); } //Mês 4
                            if (dr["5"].ToString() == "") { mes5 = 0; } else { mes5 = float.Parse(dr["5"].ToString()); } //Mês 5
                            if (dr["6"].ToString() == "") { mes6 = 0; } else { mes6 = float.Parse(dr["6"].ToString()); } //Mês 6
                            if (dr["7"].ToString() == "") { mes7 = 0; } else { mes7 = float.Parse(dr["7"].ToString()); } //Mês 7
                            if (dr["8"].ToString() == "") { mes8 = 0; } else { mes8 = float.Parse(dr["8"].ToString()); } //Mês 8
                            if (dr["9"].ToString() == "") { mes9 = 0; } else { mes9 = float.Parse(dr["9"].ToString()); } //Mês 9
                            if (dr["10"].ToString() == "") { mes10 = 0; } else { mes10 = float.Parse(dr["10"].ToString()); } //Mês 10
                            if (dr["11"].ToString() == "") { mes11 = 0; } else { mes11 = float.Parse(dr["11"].ToString()); } //Mês 11
                            if (dr["12"].ToString() == "") { mes12 = 0; } else { mes12 = float.Parse(dr["12"].ToString()); } //Mês 12
                #region total
                            // vendatotal keeps the Venda total for buscarRecebimento. The grid
                            // shows the same figure through valor.
                            if (dr["Total Cliente"].ToString() == "") { vendatotal = 0; } else { vendatotal = float.Parse(dr["Total Cliente"].ToString()); } //Total
                #endregion

                            // Fourteen values in the designer's column order: the label into
                            // Totais, months 1 to 12 into Um..Doze, then Total. N2 gives two
                            // decimals with group separators.
                            dgvVendas.Rows.Add(
                                dr["NomeCliente"].ToString(),
                                mes1.ToString("N2"), mes2.ToString("N2"), mes3.ToString("N2"), mes4.ToString("N2"), mes5.ToString("N2"), mes6.ToString("N2"), mes7.ToString("N2"), mes8.ToString("N2"), mes9.ToString("N2"), mes10.ToString("N2"), mes11.ToString("N2"), mes12.ToString("N2"), //Mês (Venda)
                                valor.ToString("N2") //Total
                                );
                            valor = 0;
                        }//Fim If
                    }//Fim While
                }
                conn.desconectar();
            }//Fim If
        }//Fim buscaVendas

        /// <summary>
        /// Appends three rows to the rows left by buscaVendas: Receber, Diferença and Variação,
        /// giving the grid order Venda, Receber, Diferença, Variação.
        /// </summary>
        private void buscarRecebimento()
        {
            string sql = "select * from ( select";
            sql += " coalesce(cast(MONTH(DataPagamento)as varchar(50)), 'Total Cliente') as Mes,";
            sql += " coalesce('Receber', 'TOTAL MES') as NomeCliente,";
            sql += " SUM(Valor) as Valor";
            sql += " from ContaReceber ";
            // Only receivables with both DataPagamento and ValorPago set are counted. They are
            // grouped by the payment month and year, while the sum is taken over the Valor column.
            sql += " where DataPagamento is not null and ValorPago is not null and CodEmp = @CodEmp and YEAR(DataPagamento) in (" + anoselecionado + ")";
            sql += " group by";
            sql += " GROUPING sets(";
            sql += " (MONTH(DataPagamento)),";
            sql += " ()";
            sql += " )";
            sql += " ) em_linhas pivot (";
            sql += " sum(Valor)";
            sql += " for Mes in";
            sql += " ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])";
            sql += " ) em_colunas order by [Total Cliente] desc";
            
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaPainel.ToString());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();

            if (!dr.HasRows)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                conn.desconectar();
            }
            else
            {
                float valor = 0;

                //Variáveis
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        if (dr["NomeCliente"].ToString() == "TOTAL MES")
                        {
                            totalgeral = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString());
                        }
                        else if (dr["NomeCliente"].ToString() != "TOTAL MES")
                        {
                            // For this row the Receber total is the same figure as cmvtotal below.
                            valor = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString()); //Total

                            // Each month gives received minus sold and received as a percentage of
                            // sold. With sales 1000 and receipts 800, dif1 is -200 and var1 is 80.
                            // An empty month is set to 0 before the difference and percentage are
                            // computed.
                            if (dr["1"].ToString() == "") { cmv1 = 0; dif1 = cmv1 - mes1; var1 = (cmv1 / mes1) * 100; } else { cmv1 = float.Parse(dr["1"].ToString()); dif1 = cmv1 - mes1; var1 = (cmv1 / mes1) * 100; } //Mês 1
                            if (dr["2"].ToString() == "") { cmv2 = 0; dif2 = cmv2 - mes2; var2 = (cmv2 / mes2) * 100; } else { cmv2 = float.Parse(dr["2"].ToString()); dif2 = cmv2 - mes2; var2 = (cmv2 / mes2) * 100; } //Mês 2
                            if (dr["3"].ToString() == "") { cmv3 = 0; dif3 = cmv3 - mes3; var3 = (cmv3 / mes3) * 100; } else { cmv3 = float.Parse(dr["3"].ToString()); dif3 = cmv3 - mes3; var3 = (cmv3 / mes3) * 100; } //Mês 3
                            if (dr["4"].ToString() == "") { cmv4 = 0; dif4 = cmv4 - mes4; var4 = (cmv4 / mes4) * 100; } else { cmv4 = float.Parse(dr["4"].ToString()); dif4 = cmv4 - mes4; var4 = (cmv4 / mes4) * 100; } //Mês 4
                            if (dr["5"].ToString() == "") { cmv5 = 0; dif5 = cmv5 - mes5; var5 = (cmv5 / mes5) * 100; } else { cmv5 = float.Parse(dr["5"].ToString()); dif5 = cmv5 - mes5; var5 = (cmv5 / mes5) * 100; } //Mês 5
                            if (dr["6"].ToString() == "") { cmv6 = 0; dif6 = cmv6 - mes6; var6 = (cmv6 / mes6) * 100; } else { cmv6 = float.Parse(dr["6"].ToString()); dif6 = cmv6 - mes6; var6 = (cmv6 / mes6) * 100; } //Mês 6
                            if (dr["7"].ToString() == "") { cmv7 = 0; dif7 = cmv7 - mes7; var7 = (cmv7 / mes7) * 100; } else { cmv7 = float.Parse(dr["7"].ToString()); dif7 = cmv7 - mes7; var7 = (cmv7 / mes7) * 100; } //Mês 7
                            if (dr["8"].ToString() == "") { cmv8 = 0; dif8 = cmv8 - mes8; var8 = (cmv8 / mes8) * 100; } else { cmv8 = float.Parse(dr["8"].ToString()); dif8 = cmv8 - mes8; var8 = (cmv8 / mes8) * 100; } //Mês 8
                            if (dr["9"].ToString() == "") { cmv9 = 0; dif9 = cmv9 - mes9; var9 = (cmv9 / mes9) * 100; } else { cmv9 = float.Parse(dr["9"].ToString()); dif9 = cmv9 - mes9; var9 = (cmv9 / mes9) * 100; } //Mês 9
                            if (dr["10"].ToString() == "") { cmv10 = 0; dif10 = cmv10 - mes10; var10 = (cmv10 / mes10) * 100; } else { cmv10 = float.Parse(dr["10"].ToString()); dif10 = cmv10 - mes10; var10 = (cmv10 / mes10) * 100; } //Mês 10
                            if (dr["11"].ToString() == "") { cmv11 = 0; dif11 = cmv11 - mes11; var11 = (cmv11 / mes11) * 100; } else { cmv11 = float.Parse(dr["11"].ToString()); dif11 = cmv11 - mes11; var11 = (cmv11 / mes11) * 100; } //Mês 11
                            if (dr["12"].ToString() == "") { cmv12 = 0; dif12 = cmv12 - mes12; var12 = (cmv12 / mes12) * 100; } else { cmv12 = float.Parse(dr["12"].ToString()); dif12 = cmv12 - mes12; var12 = (cmv12 / mes12) * 100; } //Mês 12
                #region total
                            if (dr["Total Cliente"].ToString() == "") { cmvtotal = 0; } else { cmvtotal = float.Parse(dr["Total Cliente"].ToString()); } //Total
                            // Uses the Venda total saved by buscaVendas. For sales 12000 and
                            // receipts 9000, diftotal is -3000.
                            diftotal = cmvtotal - vendatotal;
                            // With the same numbers, vartotal is 9000 / 12000 * 100 = 75, shown as
                            // 75.00.
                            vartotal = ((cmvtotal / vendatotal) * 100);
                #endregion

                            dgvVendas.Rows.Add(
                                dr["NomeCliente"].ToString(),
                                cmv1.ToString("N2"), cmv2.ToString("N2"), cmv3.ToString("N2"), cmv4.ToString("N2"), cmv5.ToString("N2"), cmv6.ToString("N2"), cmv7.ToString("N2"), cmv8.ToString("N2"), cmv9.ToString("N2"), cmv10.ToString("N2"), cmv11.ToString("N2"), cmv12.ToString("N2"), //Mês (Receber)
                                valor.ToString("N2") //Total
                                );
                            // The label text must equal "Diferença" exactly for
                            // dgvVendas_CellFormatting to paint this row yellow.
                            dgvVendas.Rows.Add(
                            "Diferença",
                            dif1.ToString("N2"), dif2.ToString("N2"), dif3.ToString("N2"), dif4.ToString("N2"), dif5.ToString("N2"), dif6.ToString("N2"), dif7.ToString("N2"), dif8.ToString("N2"), dif9.ToString("N2"), dif10.ToString("N2"), dif11.ToString("N2"), dif12.ToString("N2"), //Mês
                            diftotal.ToString("N2")
                            );
                            // The label text must equal "Variação" exactly for
                            // dgvVendas_CellFormatting to paint this row green. The values are
                            // percentages, though no % sign is added.
                            dgvVendas.Rows.Add(
                            "Variação",
                            var1.ToString("N2"), var2.ToString("N2"), var3.ToString("N2"), var4.ToString("N2"), var5.ToString("N2"), var6.ToString("N2"), var7.ToString("N2"), var8.ToString("N2"), var9.ToString("N2"), var10.ToString("N2"), var11.ToString("N2"), var12.ToString("N2"), //Mês
                            vartotal.ToString("N2")
                            );
                            valor = 0;
                        }//Fim If
                    }//Fim While
                }
                conn.desconectar();
            }//Fim If
        }//Fim buscarRecebimento

        private void chkTodosAnos_Click(object sender, EventArgs e)
        {
            if (chkTodosAnos.Checked == true)
            {
                SelecionaTodosAnos(true);
            }
            else
            {
                SelecionaTodosAnos(false);
            }
        }//Fim chkTodosAnos
    }
}
