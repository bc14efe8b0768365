using Principal;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Painel
{
    public partial class VendaFormaRecebimento : Form
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        SqlDataReader dr;
        float totalgeral = 0;
        /// <summary>
        /// Quoted, comma-separated list of the checked years, rebuilt from scratch on each search;
        /// the query itself binds the years as parameters instead.
        /// </summary>
        string anoselecionado = "";

        public VendaFormaRecebimento()
        {
            InitializeComponent();
        }

        private void VendaFormaRecebimento_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
            // Delays are in milliseconds: the tip stays up 5 s, appears after 1 s, and 0.5 s
            // passes between tips; ShowAlways keeps it working while the form is inactive.
            ToolTip1.AutoPopDelay = 5000;
            ToolTip1.InitialDelay = 1000;
            ToolTip1.ReshowDelay = 500;
            ToolTip1.ShowAlways = true;

            ToolTip1.SetToolTip(this.imagemInterrogacao, "Vendas por data de movimento (venda).");
        }

        private void SelecionaTodosAnos(bool CheckThem)
        {
            // Walks every index from 0 to Count-1, so every year in the list gets the same state.
            for (int Idx = 0; Idx <= chkbAno.Items.Count - 1; Idx++)
            {
                if (CheckThem == true)
                {
                    chkbAno.SetItemCheckState(Idx, CheckState.Checked);
                }
                else
                {
                    chkbAno.SetItemCheckState(Idx, CheckState.Unchecked);
                }
            }
        }

        private void chkTodosAnos_Click(object sender, EventArgs e)
        {
            // The checkbox has already toggled when Click is raised, so Checked holds the new
            // state.
            if (chkTodosAnos.Checked == true)
            {
                SelecionaTodosAnos(true);
            }
            else
            {
                SelecionaTodosAnos(false);
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            anoselecionado = "";

            // monta a lista dos anos selecionados
            foreach (Object itemChecked in chkbAno.CheckedItems)
            {
                // Each item adds a leading comma; checking 2022 and 2023 gives ",'2022','2023'".
                anoselecionado = anoselecionado + ",'" + itemChecked.ToString() + "'";
            }

            if (anoselecionado == "")
            {
                MessageBox.Show("Deve selecionar pelo menos um ano!");
            }
            else
            {
                // Any non-empty list starts with the comma added above, so it is cut off, leaving
                // "'2022','2023'".
                string virgula = anoselecionado[0].ToString();
                if (virgula == ",")
                {
                    anoselecionado = anoselecionado.Substring(1, anoselecionado.Length - 1);
                }

                // The column totals below read the grid that this call fills, so the order of
                // these steps matters; if no data is found, the TOTAL row is still added, with
                // zeros.
                buscaReceber();

                //totais posição 1
                string totalDIN = dgvReceber.Rows
                                     .Cast<DataGridViewRow>()
                                     .Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0)).ToString("N2");

                //totais posição 2
                string totalCHV = dgvReceber.Rows
                                     .Cast<DataGridViewRow>()
                                     .Sum(i => Convert.ToDecimal(i.Cells[2].Value ?? 0)).ToString("N2");

                //totais posição 3
                string totalCHP = dgvReceber.Rows
                                     .Cast<DataGridViewRow>()
                                     .Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0)).ToString("N2");

                //totais posição 4
                string totalCRC = dgvReceber.Rows
                                     .Cast<DataGridViewRow>()
                                     .Sum(i => Convert.ToDecimal(i.Cells[4].Value ?? 0)).ToString("N2");

                //totais posição 5
                string totalCRD = dgvReceber.Rows
                                     .Cast<DataGridViewRow>()
                                     .Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N2");

                //totais posição 6
                string totalPIX = dgvReceber.Rows
                                     .Cast<DataGridViewRow>()
                                     .Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");

                // colocar totais na última linha
                dgvReceber.Rows.Add("TOTAL", totalDIN, totalCHV, totalCHP, totalCRC, totalCRD, totalPIX);

                // limpar seleção no grid
                dgvReceber.ClearSelection();
            }
        }

        private void buscaReceber()
        {
            // buscar no banco de acordo com o painel de pesquisa
            dgvReceber.DataSource = null;
            // Clears the rows from any earlier search, so pressing Buscar again does not stack a
            // second set of results.
            dgvReceber.Rows.Clear();
            dgvReceber.Refresh();

            decimal DIN = 0;
            decimal CHV = 0;
            decimal CHP = 0;
            decimal CRC = 0;
            decimal CRD = 0;
            decimal PIX = 0;

            string[] anos = chkbAno.CheckedItems.Cast<object>().Select(x => x.ToString()).ToArray();
            // Makes one placeholder per checked year, so two checked years give "@ano0,@ano1",
            // matched by the loop that adds the parameters.
            string parametrosAno = string.Join(",", anos.Select((x, idx) => "@ano" + idx));

            // Rows rolled up over the payment form get 'Total Cliente' as their Mes, and rows
            // rolled up over the month get 33. The pivot turns each form into a column, so a row
            // reads month, DIN, CHV, CHP, CRC, CRD, PIX, Total Cliente. For example, month 3 with
            // DIN 100 and PIX 50 becomes 3 | 100 | null… | 50 | 150.
            string sql = "select * from " +
                            "( " +
                            "  select " +
                            "  coalesce(FormaPagamento, 'Total Cliente') as Mes, coalesce(MONTH(DataMovimento), 33) as NomeCliente, SUM(TotalVenda) as Valor " +
                            "  from VendaC " +
                            "  where codCliente <> 1 and CodEmp = @CodEmp and YEAR(DataMovimento) in (" + parametrosAno + ") " +
                            "  group by GROUPING sets( " +
                            "  (MONTH(DataMovimento), FormaPagamento), " +
                            "  (FormaPagamento), " +
                            "  (MONTH(DataMovimento)), " +
                            "  () " +
                            "  ) " +
                            ") em_linhas " +
                            "pivot " +
                            "(sum(Valor) for Mes in ([DIN],[CHV],[CHP],[CRC],[CRD], [PIX], [Total Cliente])) em_colunas " +
                            " order by [NomeCliente]";

            SqlCommand command = new SqlCommand(sql, conn.conectar());
            command.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaPainel.ToString());
            for (int idx = 0; idx < anos.Length; idx++)
            {
                command.Parameters.AddWithValue("@ano" + idx, anos[idx]);
            }

            conn.conectar();

            SqlDataReader dr = command.ExecuteReader();

            // If no rows come back, the connection is released right here, and the grid stays
            // empty.
            if (!dr.HasRows)
            {
                //se nao tem dados no where
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                conn.desconectar();
            }
            else
            {
                float totalMes = 0;
                float totalFormas = 0;
                if (dr.HasRows)
                {
                    totalFormas = 0;
                    while (dr.Read())
                    {
                        // total receber
                        if (dr["NomeCliente"].ToString() == "TOTAL MES")
                        {
                            totalgeral = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString());
                        }
                        else
                        {
                            // Skips the row whose month is 33, which holds the totals over all
                            // months; the button handler builds its own TOTAL row from the grid
                            // instead.
                            if (dr["NomeCliente"].ToString() != "33")
                            {
                                totalMes = dr["Total Cliente"].ToString() == "" ? 0 : float.Parse(dr["Total Cliente"].ToString());

                                // Reader columns 1 to 6 are the pivoted forms in the order listed
                                // in the query. A null from the pivot (no sales in that form for
                                // the month) turns into an empty string and is shown as 0.
                                if (dr[1].ToString() == "") DIN = 0; else DIN = decimal.Parse(dr[1].ToString());
                                if (dr[2].ToString() == "") CHV = 0; else CHV = decimal.Parse(dr[2].ToString());
                                if (dr[3].ToString() == "") CHP = 0; else CHP = decimal.Parse(dr[3].ToString());
                                if (dr[4].ToString() == "") CRC = 0; else CRC = decimal.Parse(dr[4].ToString());
                                if (dr[5].ToString() == "") CRD = 0; else CRD = decimal.Parse(dr[5].ToString());
                                if (dr[6].ToString() == "") PIX = 0; else PIX = decimal.Parse(dr[6].ToString());

                                dgvReceber.Rows.Add(dr["NomeCliente"].ToString(), DIN.ToString("N2"), CHV.ToString("N2"), CHP.ToString("N2"), CRC.ToString("N2"), CRD.ToString("N2"), PIX.ToString("N2"));
                                totalMes = 0;
                            }
                        }
                    }
                }
                conn.desconectar();
            }
        }

        private void VendaFormaRecebimento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.Close();
            // With Shift held, sends Shift+Tab, so Enter moves focus backward, the same way Tab
            // does. KeyPreview lets the form see the key before the focused control.
            if (e.KeyCode == Keys.Return) SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
        }

        private void VendaFormaRecebimento_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                // Marks the Enter character as handled, so the focused control does not also act
                // on it after KeyDown has already moved focus.
                e.Handled = true;
            }
        }
    }
}
