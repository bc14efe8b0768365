/*
 * Shows unpaid payables as one row per chart-of-accounts entry, with one column per due month and
 * a grand-total row, for the checked years. btnBuscar_Click turns the checked years into SQL
 * placeholders and stores them in anoselecionado. It then calls buscaReceber, which runs a
 * GROUPING SETS query and fills the grid from the per-account subtotal rows. Back in the click
 * handler, each month column is summed across those rows to add a TOTAL line. The key handlers let
 * Escape close the form and make Enter move focus like Tab.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Principal;

namespace Painel
{
    public partial class PagarTipoConta : Form
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        string anoselecionado = "";
        /// <summary>
        /// Reader shared by the form. It is opened in buscaReceber and only used inside that
        /// method.
        /// </summary>
        SqlDataReader dr;
        public PagarTipoConta()
        {
            InitializeComponent();
        }

        private void PagarTipoConta_Load(object sender, EventArgs e)
        {
            ToolTip toolTip = new ToolTip();
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;

            // This text matches the query filter, which keeps only rows with no DataPagamento and
            // no ValorPago.
            toolTip.SetToolTip(imagemInterrogacao, "Contempla somente títulos em aberto.");
        }

        private void SelecionaTodosAnos(bool CheckThem)
        {
            for (int i = 0; i <= chkbAno.Items.Count - 1; i++)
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
        }

        private void chkTodosAnos_Click(object sender, EventArgs e)
        {
            // For a CheckBox, Click fires after the box has toggled, so Checked already holds the
            // new state.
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
            string primeiroCaractere = "";
            anoselecionado = "";
            int indiceAno = 0;
            // The item values are not used here, only the count. For example, with 2019 and 2021
            // checked, the loop gives ",@ano0,@ano1". buscaReceber later binds the values under
            // the same indices.
            foreach (object itemChecked in chkbAno.CheckedItems)
            {
                anoselecionado = anoselecionado + "," + "@ano" + indiceAno.ToString();
                indiceAno++;
            }
            if (anoselecionado == "")
            {
                MessageBox.Show("Deve selecionar pelo menos um ano!");
            }
            else
            {
                // Drops the leading comma so the list is valid inside SQL "in (...)".
                primeiroCaractere = anoselecionado.Substring(0, 1);
                if (primeiroCaractere == ",")
                {
                    anoselecionado = anoselecionado.Substring(1);
                }
                // buscaReceber clears and refills the grid, so the sums below see only the
                // per-account rows. If no data is found, a TOTAL row of 0.00 values is still
                // added.
                buscaReceber();
                
                // The cells hold strings formatted with "N2". Convert.ToDecimal reads them back
                // using the same current culture, and a null cell counts as zero. Column 13
                // (TotalGeral) is not summed; it gets "<<<" instead.
                string um = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[1].Value == null ? 0 : i.Cells[1].Value)).ToString("N2");
                string dois = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[2].Value == null ? 0 : i.Cells[2].Value)).ToString("N2");
                string tres = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[3].Value == null ? 0 : i.Cells[3].Value)).ToString("N2");
                string quatro = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[4].Value == null ? 0 : i.Cells[4].Value)).ToString("N2");
                string cinco = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[5].Value == null ? 0 : i.Cells[5].Value)).ToString("N2");
                string seis = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value == null ? 0 : i.Cells[6].Value)).ToString("N2");
                string sete = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[7].Value == null ? 0 : i.Cells[7].Value)).ToString("N2");
                string oito = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[8].Value == null ? 0 : i.Cells[8].Value)).ToString("N2");
                string nove = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[9].Value == null ? 0 : i.Cells[9].Value)).ToString("N2");
                string dez = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[10].Value == null ? 0 : i.Cells[10].Value)).ToString("N2");
                string onze = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[11].Value == null ? 0 : i.Cells[11].Value)).ToString("N2");
                string doze = dgvReceber.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[12].Value == null ? 0 : i.Cells[12].Value)).ToString("N2");                
                dgvReceber.Rows.Add("TOTAL >>", um, dois, tres, quatro, cinco, seis, sete, oito, nove, dez, onze, doze, "<<<");
                dgvReceber.ClearSelection();
            }
        }

        void buscaReceber()
        {
            // Clearing the DataSource first lets Rows.Clear work on an unbound grid.
            dgvReceber.DataSource = null;
            dgvReceber.Rows.Clear();
            dgvReceber.Refresh();
            decimal Mes1 = 0;
            decimal Mes2 = 0;
            decimal Mes3 = 0;
            decimal Mes4 = 0;
            decimal Mes5 = 0;
            decimal Mes6 = 0;
            decimal Mes7 = 0;
            decimal Mes8 = 0;
            decimal Mes9 = 0;
            decimal Mes10 = 0;
            decimal Mes11 = 0;
            decimal Mes12 = 0;
            string sqlreceber;
            // The GROUPING SETS clause returns four kinds of rows. Detail rows are per account,
            // month and day. Month subtotals have a null day, which shows as 33. Account subtotals
            // have a null month and day, which show as 53 and 33. The grand total has a null
            // account, which shows as 63. Ordering by PlanoContas, MES puts each account's 53 row
            // after its months 1 to 12.
            sqlreceber = "SELECT isnull(pc.Codigo + '-' + pc.Descricao, 63) as PlanoContas, isnull(month(DataVencimento), 53) as MES, " +
                         "isnull(day(DataVencimento), 33) DIA, " +
                         "SUM(Valor) VALOR " +
                         "FROM ContaPagar cp " +
                         "inner join PlanoContas pc on cp.CodPlanoContas = pc.Codigo " + 
                         "where CodEmp = @CodEmp and year(DataVencimento) in (" + anoselecionado + ") " +
                         "and DataPagamento is null and ValorPago is null " +
                         "GROUP BY GROUPING SETS( " +
                         "( pc.Codigo + '-' + pc.Descricao, month(DataVencimento), day(DataVencimento) ), "+
                         "(pc.Codigo + '-' + pc.Descricao, month(DataVencimento) ), " +
                         "(pc.Codigo + '-' + pc.Descricao), " +
                         "() ) " +
                         "ORDER BY PlanoContas, MES";
            comando = new SqlCommand(sqlreceber, conn.conectar());
            comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresaPainel.ToString());
            int indiceAno = 0;
            // CheckedItems is walked in the same order as in btnBuscar_Click, so @anoN here
            // matches the placeholder built there. The year is sent as the item's text.
            foreach (object itemChecked in chkbAno.CheckedItems)
            {
                comando.Parameters.AddWithValue("@ano" + indiceAno.ToString(), itemChecked.ToString());
                indiceAno++;
            }
            conn.conectar();
            dr = comando.ExecuteReader();
            // When no rows come back, the grid is left empty after the message.
            if (!dr.HasRows)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                conn.desconectar();
            }
            else
            {
                decimal totalgeral = 0;
                if (dr.HasRows == true)
                {

                    while (dr.Read())
                    {
                        decimal totallinha = 0;
                        // Only detail rows feed the month accumulators. Month subtotals (DIA 33)
                        // are skipped so they are not counted twice. For example, day rows of 100
                        // and 50 in March make Mes3 equal 150, and the March subtotal row is
                        // ignored.
                        if (Convert.ToInt32(dr["Dia"].ToString()) != 33)
                        {
                            totallinha = decimal.Parse(dr["VALOR"].ToString());
                            if (dr["MES"].ToString() == "1")
                            {
                                Mes1 = Mes1 + totallinha;
                            }
                            if (dr["MES"].ToString() == "2")
                            {
                                Mes2 = Mes2 + totallinha;
                            }
                            if (dr["MES"].ToString() == "3")
                            {
                                Mes3 = Mes3 + totallinha;
                            }
                            if (dr["MES"].ToString() == "4")
                            {
                                Mes4 = Mes4 + totallinha;
                            }
                            if (dr["MES"].ToString() == "5")
                            {
                                Mes5 = Mes5 + totallinha;
                            }                            
                            if (dr["MES"].ToString() == "6")
                            {
                                Mes6 = Mes6 + totallinha;
                            }
                            if (dr["MES"].ToString() == "7")
                            {
                                Mes7 = Mes7 + totallinha;
                            }
                            if (dr["MES"].ToString() == "8")
                            {
                                Mes8 = Mes8 + totallinha;
                            }
                            if (dr["MES"].ToString() == "9")
                            {
                                Mes9 = Mes9 + totallinha;
                            }
                            if (dr["MES"].ToString() == "10")
                            {
                                Mes10 = Mes10 + totallinha;
                            }
                            if (dr["MES"].ToString() == "11")
                            {
                                Mes11 = Mes11 + totallinha;
                            }
                            if (dr["MES"].ToString() == "12")
                            {
                                Mes12 = Mes12 + totallinha;
                            }
                            // The account's running total is recomputed after every detail row, so
                            // it holds the sum of all twelve months when the subtotal row arrives.
                            totalgeral = Mes1 + Mes2 + Mes3 + Mes4 + Mes5 + Mes6 + Mes7 + Mes8 + Mes9 + Mes10 + Mes11 + Mes12;
                        }
                        // The account-subtotal row (MES 53) marks the end of one account's group
                        // and emits the accumulated row. The grand-total row also has MES 53 but
                        // PlanoContas "63", so it is excluded here; btnBuscar_Click adds its own
                        // TOTAL line instead.
                        if (Convert.ToInt32(dr["MES"].ToString()) == 53 && dr["PlanoContas"].ToString() != "63")
                        {
                            dgvReceber.Rows.Add(dr["PlanoContas"].ToString(), Mes1.ToString("N2"), Mes2.ToString("N2"), Mes3.ToString("N2"), Mes4.ToString("N2"),
                                Mes5.ToString("N2"), Mes6.ToString("N2"), Mes7.ToString("N2"), Mes8.ToString("N2"), Mes9.ToString("N2"), Mes10.ToString("N2"),
                                Mes11.ToString("N2"), Mes12.ToString("N2"), totalgeral.ToString("N2"));
                                // Resetting the accumulators after each emitted row keeps one
                                // account's values from carrying into the next account.
                                totalgeral = 0;
                            Mes1 = 0;
                            Mes2 = 0;
                            Mes3 = 0;
                            Mes4 = 0;
                            Mes5 = 0;
                            Mes6 = 0;
                            Mes7 = 0;
                            Mes8 = 0;
                            Mes9 = 0;
                            Mes10 = 0;
                            Mes11 = 0;
                            Mes12 = 0;
                        }
                    }
                }
                conn.desconectar();
            }
        }

        private void PagarTipoConta_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Escape closes the window.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            // With KeyPreview on, the form sees keys before the focused control. Enter moves focus
            // forward, and Shift+Enter moves it back, by sending Tab or Shift+Tab.
            if (e.KeyCode == Keys.Enter)
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
        }

        private void PagarTipoConta_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks Enter as handled so the focused control does not also process the key press
            // after KeyDown has turned it into a Tab.
            if (e.KeyChar == (char)Keys.Enter)
                e.Handled = true;
        }
    }
}
