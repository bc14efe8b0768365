/*
 * Shows, for the company in parametros.CodEmpresaPainel and the years checked in chkbAno, each
 * product's sales per month, its total, its cumulative percentage of all sales and an A/B/C class.
 * The Buscar click checks that a year is selected and calls buscaReceber, which fills the grid
 * with one row per product. It then adds a TOTAL row by summing month columns 1 to 12, converting
 * them back from the grid's strings. buscaReceber reads a SQL pivot ordered by total descending
 * and relies on the grand-total row setting the totalgeral field before product rows divide by it.
 * CellFormatting colours the percentage column with the same 60 and 90 bounds used for the class.
 */
using Principal;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Principal.Relatorios
{
    public partial class CurvaABCProdutos : Form
    {
        #region Variaveis
        //Variaveis Globais
        SqlDataReader dr;
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Grand total of all products for the selected years, taken from the query's TOTAL MES
        /// row. buscaReceber divides every product's running total by it, and it keeps the previous
        /// search's value until that row is read again.
        /// </summary>
        float totalgeral = 0;
        string anoselecionado = "";

        private Label label1;
        private Label label3;
        private CheckedListBox chkbAno;
        private ToolTip toolInformacao;
        private CheckBox chkTodosAnos;
        private DataGridView dgvReceber;
        private Button btnBuscar;
        private PictureBox imagemInterrogacao;
        private Panel panel1;
        /// <summary>
        /// The grid holds its columns in this order, so the index-based code below depends on it: 0
        /// product name, 1 to 12 months, 13 product total, 14 cumulative percentage, 15 class.
        /// </summary>
        private DataGridViewTextBoxColumn Totais;
        private DataGridViewTextBoxColumn Um;
        private DataGridViewTextBoxColumn Dois;
        private DataGridViewTextBoxColumn Tres;
        private DataGridViewTextBoxColumn Quatro;
        private DataGridViewTextBoxColumn Cinco;
        private DataGridViewTextBoxColumn Seis;
        private DataGridViewTextBoxColumn Sete;
        private DataGridViewTextBoxColumn Oito;
        private DataGridViewTextBoxColumn Nove;
        private DataGridViewTextBoxColumn Dez;
        private DataGridViewTextBoxColumn Onze;
        private DataGridViewTextBoxColumn Doze;
        private DataGridViewTextBoxColumn Total;
        private DataGridViewTextBoxColumn Perc;
        private DataGridViewTextBoxColumn Curva;
        #endregion

        public CurvaABCProdutos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Attaches a hover hint to the question-mark image. Delays are in milliseconds, so the
        /// hint appears after 1 s and stays up for 5 s.
        /// </summary>
        private void CurvaABCProdutos_Load(object sender, EventArgs e)
        {
            ToolTip ttDesc = new ToolTip();
            ttDesc.AutoPopDelay = 5000;
            ttDesc.InitialDelay = 1000;
            ttDesc.ReshowDelay = 500;
            ttDesc.ShowAlways = true;
            ttDesc.SetToolTip(this.imagemInterrogacao, "Vendas por data de movimento (venda).");
        }

        /// <summary>
        /// Checks or unchecks every year in chkbAno. It only sets item states, so checking years
        /// one by one never changes chkTodosAnos.
        /// </summary>
        private void SelecionaTodosAnos(bool CheckThem)
        {
            for (int i = 0; i <= chkbAno.Items.Count - 1; i++)
            {
                if (CheckThem)
                {
                    chkbAno.SetItemCheckState(i, CheckState.Checked);
                }
                else
                {
                    chkbAno.SetItemCheckState(i, CheckState.Unchecked);
                }
            }
        }

        /// <summary>
        /// Click is raised after the check box toggles, so Checked already holds the new state,
        /// which is then copied to every year.
        /// </summary>
        private void chkTodosAnos_Click(object sender, System.EventArgs e)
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

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // Reset so that years from the previous search don't remain in the string.
            anoselecionado = "";

            foreach (var ano in chkbAno.CheckedItems)
                anoselecionado = anoselecionado + ",'" + ano.ToString() + "'";

            // Each checked year adds a comma-prefixed quoted value, so an empty string means no
            // year is checked and nothing is queried.
            if (anoselecionado == "")
            {
                MessageBox.Show("Deve selecionar pelo menos um ano!");
            }
            else
            {
                // A non-empty string always starts with a comma; for example 2019 and 2020 give
                // ,'2019','2020', which becomes '2019','2020'.
                string primeiroCaractere = anoselecionado[0].ToString();

                if (primeiroCaractere == ",")
                {
                    anoselecionado = anoselecionado.Substring(1);
                }

                buscaReceber();

                // Grid cells hold N2-formatted strings, so each is converted back to decimal, and
                // empty cells count as 0. Only the month columns 1 to 12 are summed. This also
                // runs when buscaReceber found no data, which gives a TOTAL row of zeros.
                string total1 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0)).ToString("N2");
                string total2 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[2].Value ?? 0)).ToString("N2");
                string total3 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0)).ToString("N2");
                string total4 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[4].Value ?? 0)).ToString("N2");
                string total5 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N2");
                string total6 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
                string total7 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[7].Value ?? 0)).ToString("N2");
                string total8 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[8].Value ?? 0)).ToString("N2");
                string total9 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[9].Value ?? 0)).ToString("N2");
                string total10 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[10].Value ?? 0)).ToString("N2");
                string total11 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[11].Value ?? 0)).ToString("N2");
                string total12 = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[12].Value ?? 0)).ToString("N2");

                // The >>> values fill Total, % and ABC. The % cell then fails to parse, so
                // CellFormatting gives it the DarkCyan style.
                dgvReceber.Rows.Add("TOTAL", total1, total2, total3, total4, total5, total6, total7, total8, total9, total10, total11, total12, ">>>", ">>>", ">>>");
                dgvReceber.ClearSelection();
            }
        }

        /// <summary>
        /// Clears the grid and refills it with one row per product from a pivot query over the
        /// checked years. Rows arrive ordered by total descending, so the cumulative percentage
        /// grows row by row and the class moves from A to B to C.
        /// </summary>
        private void buscaReceber()
        {
            // Unbinding first lets Rows.Clear work, since the rows of a data-bound grid can't be
            // cleared this way.
            dgvReceber.DataSource = null;
            dgvReceber.Rows.Clear();
            dgvReceber.Refresh();

            float m1 = 0f;
            float m2 = 0f;
            float m3 = 0f;
            float m4 = 0f;
            float m5 = 0f;
            float m6 = 0f;
            float m7 = 0f;
            float m8 = 0f;
            float m9 = 0f;
            float m10 = 0f;
            float m11 = 0f;
            float m12 = 0f;

            // One placeholder per checked year keeps the years out of the SQL text; three checked
            // years give @ano0,@ano1,@ano2.
            string anosParametros = "";
            int indiceAno = 0;
            foreach (var ano in chkbAno.CheckedItems)
            {
                anosParametros = anosParametros + (indiceAno == 0 ? "" : ",") + "@ano" + indiceAno;
                indiceAno++;
            }

            //Busca recebimentos
            string selectRecebimentos = "select * from ( select coalesce(cast(MONTH(DataMovimento)as varchar(50)), 'Total Cliente') as Mes, coalesce(d.NomeProduto, 'TOTAL MES') as NomeCliente, SUM(PrecoTotal) as Valor from VendaC c inner join VendaD d on c.Codigo = d.CodigoVendaC where c.CodEmp = @CodEmp and YEAR(DataMovimento) in (" + anosParametros + ") group by GROUPING sets( (NomeProduto, MONTH(DataMovimento)), (MONTH(DataMovimento)), (NomeProduto), () )) em_linhas pivot (sum(Valor) for Mes in ([1],[2],[3],[4],[5],[6],[7],[8],[9],[10],[11],[12], [Total Cliente])) em_colunas order by [Total Cliente] desc";

            // GROUPING SETS yields sums by product and month, by month (product null, named TOTAL
            // MES), by product (month null, named Total Cliente) and the grand total. The pivot
            // turns months into columns 1 to 12 plus Total Cliente. Each product becomes one row,
            // and a single TOTAL MES row carries the month totals and, in Total Cliente, the grand
            // total.
            SqlCommand cmdRecebimentos = new SqlCommand(selectRecebimentos, conn.conectar());
            cmdRecebimentos.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaPainel.ToString());
            // Reset so each value binds to the name built in the same position above, since both
            // loops walk CheckedItems in the same order.
            indiceAno = 0;
            foreach (var ano in chkbAno.CheckedItems)
            {
                cmdRecebimentos.Parameters.AddWithValue("@ano" + indiceAno, ano.ToString());
                indiceAno++;
            }

            conn.conectar();
            SqlDataReader drRecebimentos = cmdRecebimentos.ExecuteReader();
            // Only an empty result shows this notice; the caller still appends its TOTAL row
            // afterwards.
            if (!drRecebimentos.HasRows)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                conn.desconectar();
            }
            else
            {
                float total = 0;
                float valorTotal = 0f;

                if (drRecebimentos.HasRows)
                {
                    valorTotal = 0f;

                    while (drRecebimentos.Read())
                    {

                        // With non-negative sales the grand total is the largest Total Cliente, so
                        // the descending order reads this row first and sets totalgeral before any
                        // product row uses it.
                        if (drRecebimentos["NomeCliente"].ToString() == "TOTAL MES")
                        {
                            // A NULL column converts to an empty string, which is taken as 0;
                            // otherwise the text is parsed with the current culture.
                            totalgeral = drRecebimentos["Total Cliente"].ToString() == "" ? 0 : float.Parse(drRecebimentos["Total Cliente"].ToString());
                        }
                        else if (drRecebimentos["NomeCliente"].ToString() != "TOTAL MES")
                        {
                            total = drRecebimentos["Total Cliente"].ToString() == "" ? 0 : float.Parse(drRecebimentos["Total Cliente"].ToString());

                            string curva = "";

                            // valorTotal accumulates the totals of all products read so far, so
                            // per is a cumulative share and not this product's own share. For
                            // example, a grand total of 1000 and products of 500, 300 and 200 give
                            // 50 (A), 80 (B) and 100 (C).
                            valorTotal = valorTotal + total;

                            // If totalgeral is 0, the division yields NaN or infinity. Neither
                            // passes the first two tests below, so the class becomes C.
                            float per = (valorTotal / totalgeral) * 100.0f;

                            // The bounds match label1: up to 60 is A, above 60 up to 90 is B, and
                            // the rest is C.
                            if (per <= 60)
                                curva = "A";
                            else if (per > 60 && per <= 90)
                                curva = "B";
                            else
                                curva = "C";

                            // Pivot columns are named after month numbers. A month with no sales
                            // for this product is NULL and is read here as 0.
                            if (drRecebimentos["1"].ToString() == "")
                                m1 = 0.00f;
                            else
                                m1 = float.Parse(drRecebimentos["1"].ToString());

                            if (drRecebimentos["2"].ToString() == "")
                                m2 = 0.00f;
                            else
                                m2 = float.Parse(drRecebimentos["2"].ToString());

                            if (drRecebimentos["3"].ToString() == "")
                                m3 = 0.00f;
                            else
                                m3 = float.Parse(drRecebimentos["3"].ToString());

                            if (drRecebimentos["4"].ToString() == "")
                                m4 = 0.00f;
                            else
                                m4 = float.Parse(drRecebimentos["4"].ToString());

                            if (drRecebimentos["5"].ToString() == "")
                                m5 = 0.00f;
                            else
                                m5 = float.Parse(drRecebimentos["5"].ToString());

                            if (drRecebimentos["6"].ToString() == "")
                                m6 = 0.00f;
                            else
                                m6 = float.Parse(drRecebimentos["6"].ToString());

                            if (drRecebimentos["7"].ToString() == "")
                                m7 = 0.00f;
                            else
                                m7 = float.Parse(drRecebimentos["7"].ToString());

                            if (drRecebimentos["8"].ToString() == "")
                                m8 = 0.00f;
                            else
                                m8 = float.Parse(drRecebimentos["8"].ToString());

                            if (drRecebimentos["9"].ToString() == "")
                                m9 = 0.00f;
                            else
                                m9 = float.Parse(drRecebimentos["9"].ToString());

                            if (drRecebimentos["10"].ToString() == "")
                                m10 = 0.00f;
                            else
                                m10 = float.Parse(drRecebimentos["10"].ToString());

                            if (drRecebimentos["11"].ToString() == "")
                                m11 = 0.00f;
                            else
                                m11 = float.Parse(drRecebimentos["11"].ToString());

                            if (drRecebimentos["12"].ToString() == "")
                                m12 = 0.00f;
                            else
                                m12 = float.Parse(drRecebimentos["12"].ToString());

                            // Values are stored as N2 strings, which is why btnBuscar_Click
                            // converts them back to decimal and CellFormatting casts the value to
                            // string.
                            dgvReceber.Rows.Add(drRecebimentos["NomeCliente"].ToString(),
                                                        m1.ToString("N2"),
                                                        m2.ToString("N2"),
                                                        m3.ToString("N2"),
                                                        m4.ToString("N2"),
                                                        m5.ToString("N2"),
                                                        m6.ToString("N2"),
                                                        m7.ToString("N2"),
                                                        m8.ToString("N2"),
                                                        m9.ToString("N2"),
                                                        m10.ToString("N2"),
                                                        m11.ToString("N2"),
                                                        m12.ToString("N2"),
                                                        total.ToString("N2"),
                                                        per.ToString("N2"),
                                                        curva);

                            total = 0.00f;
                            per = 0.00f;

                            m1 = 0.00f;
                            m2 = 0.00f;
                            m3 = 0.00f;
                            m4 = 0.00f;
                            m5 = 0.00f;
                            m6 = 0.00f;
                            m7 = 0.00f;
                            m8 = 0.00f;
                            m9 = 0.00f;
                            m10 = 0.00f;
                            m11 = 0.00f;
                            m12 = 0.00f;
                        }
                    }
                }

                conn.desconectar();
            }
        }

        private void CurvaABCProdutos_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form; KeyPreview is set so the form sees
            // keys before its controls.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            // Enter moves focus to the next control by sending Tab, or to the previous one by
            // sending Shift+Tab when Shift is held.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void CurvaABCProdutos_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking Enter handled keeps the focused control from also acting on the key after
            // KeyDown has already moved focus.
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        private void dgvReceber_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 14 is the % column, coloured with the same 60 and 90 bounds as the class.
            // Text that doesn't parse, such as >>> in the TOTAL row, falls to DarkCyan like class
            // C.
            if (e.ColumnIndex == 14)
            {
                float valor = 0.00f;
                if (float.TryParse((string)e.Value, out valor) && valor <= 60)
                {
                    e.CellStyle.BackColor = Color.Green;
                    e.CellStyle.ForeColor = Color.White;
                }
                else if (float.TryParse((string)e.Value, out valor) && valor > 60 && valor <= 90)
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
