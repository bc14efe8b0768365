using System;
using System.Data;
using System.Drawing.Text;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using Principal;
using System.Data.SqlClient;
using System.Windows.Forms.DataVisualization.Charting;

namespace Painel
{
    public partial class PagarPagosConta : Form
    {
        /// <summary>
        /// Its conectar result is handed to the command in buscaReceber, and desconectar is called
        /// after reading ends.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Rebuilt on every search as a comma-separated list of quoted years. Here it is only used
        /// to check that some year is ticked, because the query binds each year from chkbAno as its
        /// own parameter.
        /// </summary>
        string anoselecionado = "";
        SqlDataReader dr;

        public PagarPagosConta()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the hint to the question-mark image: the report counts only bills that have been
        /// paid.
        /// </summary>
        private void PagarPagosConta_Load(object sender, EventArgs e)
        {
            ToolTip toolTipMensagem = new ToolTip();
            toolTipMensagem.AutoPopDelay = 5000;
            toolTipMensagem.InitialDelay = 1000;
            toolTipMensagem.ReshowDelay = 500;
            toolTipMensagem.ShowAlways = true;

            toolTipMensagem.SetToolTip(this.imagemInterrogacao, "Contempla somente títulos pagos");
        }

        /// <summary>
        /// Sets every year in chkbAno to the same state.
        /// </summary>
        private void SelecionaTodosAnos(bool CheckThem)
        {
            for (int x = 0; x <= chkbAno.Items.Count - 1; x++)
            {
                if (CheckThem)
                    chkbAno.SetItemCheckState(x, CheckState.Checked);
                else
                    chkbAno.SetItemCheckState(x, CheckState.Unchecked);
            }
        }

        private void chkTodosAnos_KeyDown(object sender, KeyEventArgs e)
        {
            if (chkTodosAnos.Checked)
                SelecionaTodosAnos(true);
            else
                SelecionaTodosAnos(false);
        }

        /// <summary>
        /// Runs the search, then adds the TOTAL row. The row must be added after the sums are
        /// taken, or it would be counted in its own totals.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            anoselecionado = "";
            foreach (Object anoitemselecionado in chkbAno.CheckedItems)
            {
                anoselecionado += ",'" + anoitemselecionado.ToString() + "'";
            }

            string verificaInicioString;

            // No year ticked: the search is not run and the grid is left as it was.
            if (anoselecionado == "")
            {
                MessageBox.Show("Deve selecionar pelo menos um ano!");
            }

            else
            {

                // Drops the leading comma from the first year. For example, ",'2019','2020'"
                // becomes "'2019','2020'".
                verificaInicioString = anoselecionado[0].ToString();
                if (verificaInicioString == ",")
                {
                    anoselecionado = anoselecionado.Substring(1);
                }


                buscaReceber();

                // Each month column (cells 1 to 12) is summed over all account rows. The cells
                // hold strings formatted with "N2", which Convert.ToDecimal parses back under the
                // same current culture. Empty cells count as 0. The row-total column is not
                // summed, so the TOTAL row shows "<<<" there.
                string totalJaneiro = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[1].Value ?? 0)).ToString("N2");
                string totalFevereiro = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[2].Value ?? 0)).ToString("N2");
                string totalMarco = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0)).ToString("N2");
                string totalAbril = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[4].Value ?? 0)).ToString("N2");
                string totalMaio = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N2");
                string totalJunho = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
                string totalJulho = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[7].Value ?? 0)).ToString("N2");
                string totalAgosto = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[8].Value ?? 0)).ToString("N2");
                string totalSetembro = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[9].Value ?? 0)).ToString("N2");
                string totalOutubro = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[10].Value ?? 0)).ToString("N2");
                string totalNovembro = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[11].Value ?? 0)).ToString("N2");
                string totalDezembro = this.dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[12].Value ?? 0)).ToString("N2");

                dgvReceber.Rows.Add("TOTAL >>", totalJaneiro, totalFevereiro, totalMarco, totalAbril, totalMaio, totalJunho, totalJulho, totalAgosto, totalSetembro, totalOutubro, totalNovembro, totalDezembro, "<<<");
                dgvReceber.ClearSelection();
                
            }
        }
    
        /// <summary>
        /// Clears the grid and adds one row per account. Each month cell is the sum of that
        /// account's payments in that month across all ticked years, so the same month in two years
        /// is added together.
        /// </summary>
        private void buscaReceber()//busca os filtros que o usuário selecionou
        {
            // Unbinds any data source before clearing, so the grid can take rows added by hand
            // with Rows.Add.
            dgvReceber.DataSource = null;
            dgvReceber.Rows.Clear();
            dgvReceber.Refresh();

            // Running month buckets for the current account. They are emptied each time an
            // account's subtotal row is written.
            decimal janeiro = 0;
            decimal fevereiro = 0;
            decimal marco = 0;
            decimal abril = 0;
            decimal maio = 0;
            decimal junho = 0;
            decimal julho = 0;
            decimal agosto = 0;
            decimal setembro = 0;
            decimal outubro = 0;
            decimal novembro = 0;
            decimal dezembro = 0;

            string anosParametros = "";
            // One placeholder per checked year, for example "@ano0,@ano1" for two years. The loop
            // that adds the parameters below binds them with the same index, so the two loops
            // must walk CheckedItems in the same order.
            for (int x = 0; x <= chkbAno.CheckedItems.Count - 1; x++)
            {
                anosParametros += (anosParametros == "" ? "" : ",") + "@ano" + x;
            }

            // GROUPING SETS returns four kinds of row. Per-day rows have a real month and day.
            // Month subtotals have the day grouped away, so it shows as 33. Account subtotals show
            // month 53 and day 33. The grand total shows account "63". ORDER BY PlanoContas, MES
            // places each account's day rows before its subtotal row, with month 53 last.
            string sql = "SELECT isnull(pc.Codigo + '-'+ pc.Descricao, 63) as PlanoContas, isnull(month(DataPagamento), 53) as MES, isnull(day(DataPagamento), 33) DIA, SUM(Valor) VALOR FROM ContaPagar cp inner join PlanoContas pc on cp.CodPlanoContas = pc.Codigo where CodEmp = @CodEmp and year(DataPagamento) in (" + anosParametros + ") and DataPagamento is not null and ValorPago is not null GROUP BY GROUPING SETS(( pc.Codigo + '-'+ pc.Descricao, month(DataPagamento), day(DataPagamento)),( pc.Codigo + '-'+ pc.Descricao,  month(DataPagamento)),( pc.Codigo + '-'+ pc.Descricao),()) ORDER BY PlanoContas, MES";
            SqlCommand cmdd = new SqlCommand(sql, conn.conectar());
            // Limits the report to the company held in parametros.CodEmpresaPainel.
            cmdd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaPainel.ToString());
            for (int x = 0; x <= chkbAno.CheckedItems.Count - 1; x++)
            {
                // Year placeholders are bound to the checked items as strings, in the same index
                // order used to build anosParametros.
                cmdd.Parameters.AddWithValue("@ano" + x, chkbAno.CheckedItems[x].ToString());
            }
            conn.conectar();
            SqlDataReader dr = cmdd.ExecuteReader();

            // With no rows, the grid stays empty, but btnBuscar_Click still appends a TOTAL row of
            // 0,00 values.
            if (dr.HasRows == false)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                conn.desconectar();
            }
            else
            {
                decimal total = 0;
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        decimal valorValidacao = 0;
                        // Only per-day rows fill the buckets. Every subtotal row has day 33, so
                        // skipping those rows keeps amounts from being counted twice. For example,
                        // an account paid 100 on 5 January and 50 on 20 January yields two day
                        // rows and a January subtotal of 150. Only the day rows count, so janeiro
                        // becomes 150.
                        if (Convert.ToInt32(dr["Dia"].ToString()) != 33)
                        {
                            valorValidacao = decimal.Parse(dr["VALOR"].ToString());
                            // MES is compared as text, so each day row falls into exactly one
                            // month bucket from "1" to "12".
                            if (dr["MES"].ToString() == "1")
                            {
                                janeiro += valorValidacao;
                            }
                            if (dr["MES"].ToString() == "2")
                            {
                                fevereiro += valorValidacao;
                            }
                            if (dr["MES"].ToString() == "3")
                            {
                                marco += valorValidacao;
                            }
                            if (dr["MES"].ToString() == "4")
                            {
                                abril += valorValidacao;
                            }
                            if (dr["MES"].ToString() == "5")
                            {
                                maio += valorValidacao;
                            }
                            if (dr["MES"].ToString() == "6")
                            {
                                junho += valorValidacao;
                            }
                            if (dr["MES"].ToString() == "7")
                            {
                                julho += valorValidacao;
                            }
                            if (dr["MES"].ToString() == "8")
                            {
                                agosto += valorValidacao;
                            }
                            if (dr["MES"].ToString() == "9")
                            {
                                setembro += valorValidacao;
                            }
                            if (dr["MES"].ToString() == "10")
                            {
                                outubro += valorValidacao;
                            }
                            if (dr["MES"].ToString() == "11")
                            {
                                novembro += valorValidacao;
                            }
                            if (dr["MES"].ToString() == "12")
                            {
                                dezembro += valorValidacao;
                            }

                            // The row total is recomputed from all twelve buckets after each day
                            // row, so it always matches the current account's months.
                            total = janeiro + fevereiro + marco + abril + maio + junho + julho + agosto + setembro + outubro + novembro + dezembro;
                        }
                        // An account subtotal row (month 53) closes the current account: the
                        // buckets filled by its detail rows become one grid row and are then
                        // reset. This relies on the server returning each account's detail rows
                        // before its subtotal row; the query's ORDER BY guarantees that.
                        // The grand total row (account 63) is skipped here, because
                        // btnBuscar_Click adds its own TOTAL row.
                        if (Convert.ToInt32(dr["MES"].ToString()) == 53 && dr["PlanoContas"].ToString() != "63")
                        {
                            dgvReceber.Rows.Add(dr["PlanoContas"].ToString(), janeiro.ToString("N2"), fevereiro.ToString("N2"), marco.ToString("N2"), abril.ToString("N2"), maio.ToString("N2"), junho.ToString("N2"), julho.ToString("N2"), agosto.ToString("N2"), setembro.ToString("N2"), outubro.ToString("N2"), novembro.ToString("N2"), dezembro.ToString("N2"), total.ToString("N2"));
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
                // Closes the connection after the reader has been fully read.
                conn.desconectar();
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach the form before the focused control.
        /// Enter is sent on as Tab to move to the next control, and Shift+Enter as Shift+Tab to
        /// move back.
        /// </summary>
        private void PagarPagosConta_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (e.KeyCode == Keys.Return)//Enter
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks the carriage-return character as handled, so the Enter key that KeyDown already
        /// turned into a Tab is not also delivered as a character.
        /// </summary>
        private void PagarPagosConta_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        private void chkTodosAnos_Click(object sender, EventArgs e)
        {
            if (chkTodosAnos.Checked)
                SelecionaTodosAnos(true);
            else
                SelecionaTodosAnos(false);
        }
    }
}
