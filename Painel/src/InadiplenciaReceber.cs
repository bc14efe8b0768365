/*
 * Builds a month-by-month delinquency table for one company's receivables of type CRD. The user
 * ticks years in chkbAno, where chkTodosAnos ticks or clears them all, and then presses Buscar.
 * btnBuscar_Click turns the ticks into a quoted list in anoselecionado, and buscaReceber splits
 * that list into one SQL parameter per year. The query returns a projected set and an open set,
 * and each row carries a MESES12 flag; buscaReceber sums both sets per calendar month and writes
 * three grid rows: projected, open, and open as a percentage of projected. The Sim/Não choice
 * decides whether only rows flagged SIM are counted.
 */
using Principal;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Painel
{
    public partial class InadiplenciaReceber : Form
    {
        /// <summary>
        /// Connection helper used by buscaReceber, which opens it with conectar and closes it with
        /// desconectar on both result branches.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Year list in SQL-quoted form; for example, ticking 2019 and 2020 gives '2019','2020'.
        /// btnBuscar_Click writes it and buscaReceber reads it, so the click handler must run
        /// first.
        /// </summary>
        string anoselecionado = "";
        SqlDataReader dr;

        public InadiplenciaReceber()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Attaches the help text to the question-mark picture and starts with Sim chosen, so a
        /// first search uses the MESES12 filter unless the user picks Não.
        /// </summary>
        private void InadiplenciaReceber_Load(object sender, EventArgs e)
        {
            // Delays are in milliseconds: the tip appears after 1 s and stays 5 s, and ShowAlways
            // lets it show while the form is not active.
            ToolTip toolTip1 = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true
            };
            toolTip1.SetToolTip(this.imagemInterrogacao, "Ao escolher Meses 12, ele faz uma comparação dos últimos 12 meses e dá o resultado final, se escolher não, vai mostrar os 12 meses do ano selecionado. OBS> se escolher sim, deve ser selecionado o ano atual e o ano anterior.");
            radioSim.Checked = true;
        }
        /// <summary>
        /// Sets every item of chkbAno to checked or unchecked; the loop runs Count times, so an
        /// empty list does nothing.
        /// </summary>
        private void SelecionaTodosAnos(bool CheckThem)
        {
            for (int i = 0; i <= chkbAno.Items.Count - 1; i++)
            {
                if (CheckThem)
                    chkbAno.SetItemCheckState(i, CheckState.Checked);
                else
                    chkbAno.SetItemCheckState(i, CheckState.Unchecked);
            }
        }

        /// <summary>
        /// Click is raised after the check box has toggled, so Checked already holds the new state
        /// and every year follows it. Ticking single years afterwards does not change this box.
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

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            anoselecionado = "";      
            // Each ticked year adds a comma and a quoted value, so ticking 2019 and then 2020
            // yields ,'2019','2020'.
            foreach (Object i in chkbAno.CheckedItems)
            {
                anoselecionado = anoselecionado + ",'" + i.ToString() + "'";
            }
            // With nothing ticked the string stays empty, the query is not run, and the grid keeps
            // what it showed before.
            if (anoselecionado == "")
            {
                MessageBox.Show("Deve selecionar pelo menos um ano!");
            }
            else
            {
                // The first character is always the comma added in the loop, and dropping it turns
                // ,'2019','2020' into '2019','2020'.
                var chardelimitador = anoselecionado[0].ToString();
                if (chardelimitador == ",")
                {
                    anoselecionado = (anoselecionado).Substring(1);
                }
                buscaReceber();
            }
        }

        /// <summary>
        /// Runs the query for the years in anoselecionado and the company in
        /// parametros.CodEmpresaPainel, sums the rows per month and fills dgvReceber. Months are
        /// keyed only by number, so with two years ticked and Não chosen, January of both years
        /// lands in the same column.
        /// </summary>
        private void buscaReceber()
        {
            var sqlsim = "";
            if (radioSim.Checked)
                sqlsim = "and DataVencimento < getdate()";
            else if (radioNao.Checked)
                sqlsim = "and DataVencimento >= getdate()";
            else sqlsim = "";
                       
            // The source is cleared before Rows.Clear because a data-bound grid does not allow
            // Rows.Clear; removing the old rows makes each search replace the table.
            dgvReceber.DataSource = null;
            dgvReceber.Rows.Clear();
            dgvReceber.Refresh();

            // Twelve running sums of projected value, one per month, filled by the read loop.
            float janeirototalProjetado = 0;
            float fevereirototalProjetado = 0;
            float marcototalProjetado = 0;
            float abrilTotalProjetado = 0;
            float maiototalProjetado = 0;
            float junhototalProjetado = 0;
            float julhototalProjetado = 0;
            float agostototalProjetado = 0;
            float setembrototalProjetado = 0;
            float outubrototalProjetado = 0;
            float novembrototalProjetado = 0;
            float dezembrototalProjetado = 0;

            // Twelve running sums of open value, one per month, filled by the same loop.
            float janeirototalAberto = 0;
            float fevereirototalAberto = 0;
            float marcototalAberto = 0;
            float abrilTotalAberto = 0;
            float maiototalAberto = 0;
            float junhototalAberto = 0;
            float julhototalAberto = 0;
            float agostototalAberto = 0;
            float setembrototalAberto = 0;
            float outubrototalAberto = 0;
            float novembrototalAberto = 0;
            float dezembrototalAberto = 0;

            // The list '2019','2020' splits into '2019' and '2020', which become the placeholders
            // @ano0,@ano1 inside the IN list. Only placeholder names enter the SQL text; the year
            // values are bound as parameters below.
            string[] anos = anoselecionado.Split(',');
            string listaAnos = "";
            for (int i = 0; i < anos.Length; i++)
                listaAnos = listaAnos + (i > 0 ? "," : "") + "@ano" + i;

            // Two selects are joined by UNION ALL. Projetado covers every CRD row of the company
            // in the chosen years, and Aberto covers only rows whose DataPagamento and ValorPago
            // are both null, so each Aberto row also appears under Projetado. Because the query
            // also groups by DataVencimento, ValorPago and Valor, it returns several rows per
            // month, and the loop adds them up.
            string sqlReceber = "select CAST (CASE WHEN (MONTH(DataVencimento) >= month(GETDATE()) and YEAR(DataVencimento) >= YEAR(GETDATE()) AND DAY(DataVencimento) > DAY(GETDATE())) " +
                "THEN 'NAO' WHEN (MONTH(DataVencimento) > month(GETDATE()) and YEAR(DataVencimento) >= YEAR(GETDATE())) THEN 'NAO' " +
                "WHEN (MONTH(DataVencimento) <= month(GETDATE()) and YEAR(DataVencimento) < YEAR(GETDATE())) THEN 'NAO' " +
                "WHEN (MONTH(DataVencimento) = month(GETDATE()) and YEAR(DataVencimento) = YEAR(GETDATE()) AND DAY(DataVencimento) = DAY(GETDATE())) THEN 'NAO' " +
                "WHEN (MONTH(DataVencimento) > month(GETDATE()) and YEAR(DataVencimento) < YEAR(GETDATE())) and ValorPago IS null AND " +
                "valor <> 0 THEN 'SIM' WHEN ValorPago = 0 THEN 'SIM' ELSE 'SIM' END AS VARCHAR) " +
                "MESES12,  'Projetado' as Status, SUM(valor) Valor, MONTH(DataVencimento) MES, YEAR(DataVencimento) ANO from ContaReceber where " +
                "TipoPagamento = 'CRD' and codemp = @codemp and YEAR(DataVencimento) in (" + listaAnos + ") " +
                " group by MONTH(DataVencimento), YEAR(DataVencimento), DataVencimento, ValorPago, Valor " +
                    "union all " +
                    "select CAST (CASE WHEN (MONTH(DataVencimento) >= month(GETDATE()) and YEAR(DataVencimento) >= YEAR(GETDATE()) AND DAY(DataVencimento) > DAY(GETDATE())) " +
                " THEN 'NAO' WHEN (MONTH(DataVencimento) > month(GETDATE()) and YEAR(DataVencimento) >= YEAR(GETDATE()))  THEN 'NAO' WHEN (MONTH(DataVencimento) <= month(GETDATE()) and YEAR(DataVencimento) < YEAR(GETDATE())) " +
                "THEN 'NAO' WHEN (MONTH(DataVencimento) = month(GETDATE()) and YEAR(DataVencimento) = YEAR(GETDATE()) AND DAY(DataVencimento) = DAY(GETDATE())) " +
                "THEN 'NAO' WHEN (MONTH(DataVencimento) > month(GETDATE()) and YEAR(DataVencimento) < YEAR(GETDATE())) and ValorPago IS null AND " +
                "valor <> 0 THEN 'SIM' WHEN ValorPago = 0 THEN 'SIM' ELSE 'SIM' END AS VARCHAR) MESES12,  'Aberto' as Status, SUM(valor) Valor, MONTH(DataVencimento) MES, YEAR(DataVencimento) ANO from ContaReceber where" +
                " TipoPagamento = 'CRD' and codemp = @codemp and YEAR(DataVencimento) in (" + listaAnos + ") and DataPagamento is null and ValorPago is null group by MONTH(DataVencimento), " +
                "YEAR(DataVencimento), DataVencimento, ValorPago, Valor  ";

            SqlCommand comandoReceber = new SqlCommand(sqlReceber, conn.conectar());
            // The company code is bound as a string. Each year is bound under its matching @ano
            // index with the quotes trimmed, so '2019' becomes 2019.
            comandoReceber.Parameters.AddWithValue("@codemp", parametros.CodEmpresaPainel.ToString());
            for (int i = 0; i < anos.Length; i++)
                comandoReceber.Parameters.AddWithValue("@ano" + i, anos[i].Trim('\''));

            conn.conectar();

            SqlDataReader dr = comandoReceber.ExecuteReader();

            // When no rows match, the user sees a notice and the connection is closed; the grid
            // stays empty after the clearing above.
            if (!dr.HasRows)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                conn.desconectar();
            }
            else
            {
                // Each row is either projected or open, decided by Status. When radioSim is checked
                // it counts only if its MESES12 flag is "SIM"; otherwise every row counts.
                // Rows that do not match add zero.
                if (dr.HasRows)
                {
                    // float.Parse reads the text form of the SUM. A group whose values are all
                    // NULL sums to NULL, which gives an empty string and makes float.Parse throw.
                    while (dr.Read())
                    {
                        float valorProjetado = 0;
                        float valorAberto = 0;
                        // MESES12 compares month, year and day with today one part at a time. Take
                        // the current month as 3: a due date in an earlier year gets NAO in months
                        // 1–3 and SIM in months 4–12. In the current year, earlier months and
                        // earlier days of this month get SIM, while today and later dates get NAO.
                        if (radioSim.Checked)
                        {
                            if (dr["Status"].ToString() == "Projetado" && dr["MESES12"].ToString() == "SIM")
                                valorProjetado = float.Parse(dr["Valor"].ToString());
                            else if (dr["Status"].ToString() == "Aberto" && dr["MESES12"].ToString() == "SIM")
                                valorAberto = float.Parse(dr["Valor"].ToString());
                        }
                        else
                        {
                            if (dr["Status"].ToString() == "Projetado")
                                valorProjetado = float.Parse(dr["Valor"].ToString());
                            else if (dr["Status"].ToString() == "Aberto")
                                valorAberto = float.Parse(dr["Valor"].ToString());
                        }

                        // MONTH() yields an integer whose text is 1 to 12 with no leading zero, so
                        // exactly one of these twelve tests matches each row. The value not set by
                        // the Status test stays zero and adds nothing.
                        if (dr["MES"].ToString() == "1")
                        {
                            janeirototalAberto = janeirototalAberto + valorAberto;
                            janeirototalProjetado = janeirototalProjetado + valorProjetado;
                        }
                        if (dr["MES"].ToString() == "2")
                        {
                            fevereirototalAberto = fevereirototalAberto + valorAberto;
                            fevereirototalProjetado = fevereirototalProjetado + valorProjetado;
                        }
                        if (dr["MES"].ToString() == "3")
                        {
                            marcototalAberto = marcototalAberto + valorAberto;
                            marcototalProjetado = marcototalProjetado + valorProjetado;
                        }
                        if (dr["MES"].ToString() == "4")
                        {
                            abrilTotalAberto = abrilTotalAberto + valorAberto;
                            abrilTotalProjetado = abrilTotalProjetado + valorProjetado;
                        }
                        if (dr["MES"].ToString() == "5")
                        {
                            maiototalAberto = maiototalAberto + valorAberto;
                            maiototalProjetado = maiototalProjetado + valorProjetado;
                        }
                        if (dr["MES"].ToString() == "6")
                        {
                            junhototalAberto = junhototalAberto + valorAberto;
                            junhototalProjetado = junhototalProjetado + valorProjetado;
                        }
                        if (dr["MES"].ToString() == "7")
                        {
                            julhototalAberto = julhototalAberto + valorAberto;
                            julhototalProjetado = julhototalProjetado + valorProjetado;
                        }
                        if (dr["MES"].ToString() == "8")
                        {
                            agostototalAberto = agostototalAberto + valorAberto;
                            agostototalProjetado = agostototalProjetado + valorProjetado;
                        }
                        if (dr["MES"].ToString() == "9")
                        {
                            setembrototalAberto = setembrototalAberto + valorAberto;
                            setembrototalProjetado = setembrototalProjetado + valorProjetado;
                        }
                        if (dr["MES"].ToString() == "10")
                        {
                            outubrototalAberto = outubrototalAberto + valorAberto;
                            outubrototalProjetado = outubrototalProjetado + valorProjetado;
                        }
                        if (dr["MES"].ToString() == "11")
                        {
                            novembrototalAberto = novembrototalAberto + valorAberto;
                            novembrototalProjetado = novembrototalProjetado + valorProjetado;
                        }
                        if (dr["MES"].ToString() == "12")
                        {
                            dezembrototalAberto = dezembrototalAberto + valorAberto;
                            dezembrototalProjetado = dezembrototalProjetado + valorProjetado;
                        }
                    }
                    float inadijaneiro = 0;
                    float inadifevereiro = 0;
                    float inadimarco = 0;
                    float inadiabril = 0;
                    float inadimaio = 0;
                    float inadijunho = 0;
                    float inadijulho = 0;
                    float inadiagosto = 0;
                    float inadisetembro = 0;
                    float inadioutubro = 0;
                    float inadinovembro = 0;
                    float inadidezembro = 0; 

                    // Each month's rate is open divided by projected, times 100: 250 open of 1000
                    // projected gives 25. In float arithmetic, a month with zero projected gives
                    // NaN when open is also zero and infinity otherwise, and the grid shows that
                    // result.
                    inadijaneiro = janeirototalAberto / janeirototalProjetado * 100;
                    inadifevereiro = fevereirototalAberto / fevereirototalProjetado * 100;
                    inadimarco = marcototalAberto / marcototalProjetado * 100;
                    inadiabril = abrilTotalAberto / abrilTotalProjetado * 100;
                    inadimaio = maiototalAberto / maiototalProjetado * 100;
                    inadijunho = junhototalAberto / junhototalProjetado * 100;
                    inadijulho = julhototalAberto / julhototalProjetado * 100;
                    inadiagosto = agostototalAberto / agostototalProjetado * 100;
                    inadisetembro= setembrototalAberto / setembrototalProjetado * 100;
                    inadioutubro = outubrototalAberto / outubrototalProjetado * 100;
                    inadinovembro = novembrototalAberto / novembrototalProjetado * 100;
                    inadidezembro = dezembrototalAberto / dezembrototalProjetado * 100;

                    float TotalProjetado = 0;
                    float TotalAberto = 0;
                    float TotalGeral = 0;
                    // The year totals add the twelve monthly sums, so they cover every ticked year
                    // together.
                    TotalProjetado = janeirototalProjetado + fevereirototalProjetado + marcototalProjetado + abrilTotalProjetado +
                        maiototalProjetado + junhototalProjetado + julhototalProjetado + agostototalProjetado + setembrototalProjetado +
                        outubrototalProjetado + novembrototalProjetado + dezembrototalProjetado;

                    TotalAberto = janeirototalAberto + fevereirototalAberto + marcototalAberto + abrilTotalAberto +
                        maiototalAberto + junhototalAberto + julhototalAberto + agostototalAberto + setembrototalAberto +
                        outubrototalAberto + novembrototalAberto + dezembrototalAberto;

                    // The overall rate divides summed open by summed projected, which weights
                    // months by their size. For example, 100 of 1000 and 0 of 100 give 100/1100,
                    // about 9.09, not the 5 an average of the two rates would give. Inside this
                    // method the local hides the column field named TotalGeral.
                    TotalGeral = TotalAberto / TotalProjetado * 100;

                    // Each row passes fourteen values in dgvReceber's column order: a label,
                    // months 1 to 12, then the year total. N2 formats each value with two decimals
                    // and group separators in the current culture.
                    dgvReceber.Rows.Add("Total Projetado (R$)", janeirototalProjetado.ToString("N2"), fevereirototalProjetado.ToString("N2"),
                        marcototalProjetado.ToString("N2"),abrilTotalProjetado.ToString("N2"),maiototalProjetado.ToString("N2"),junhototalProjetado.ToString("N2"),
                        julhototalProjetado.ToString("N2"),agostototalProjetado.ToString("N2"),setembrototalProjetado.ToString("N2"),
                        outubrototalProjetado.ToString("N2"),novembrototalProjetado.ToString("N2"),dezembrototalProjetado.ToString("N2"), TotalProjetado.ToString("N2"));
                    dgvReceber.Rows.Add("Total Em Aberto (R$)", janeirototalAberto.ToString("N2"), fevereirototalAberto.ToString("N2"),
                        marcototalAberto.ToString("N2"), abrilTotalAberto.ToString("N2"), maiototalAberto.ToString("N2"), junhototalAberto.ToString("N2"),
                        julhototalAberto.ToString("N2"), agostototalAberto.ToString("N2"), setembrototalAberto.ToString("N2"),
                        outubrototalAberto.ToString("N2"), novembrototalAberto.ToString("N2"), dezembrototalAberto.ToString("N2"), TotalAberto.ToString("N2"));
                    // The Total Geral cell of this row holds the overall rate from above, not a
                    // sum of the monthly rates.
                    dgvReceber.Rows.Add("Total Inadiplência (%)", inadijaneiro.ToString("N2"), inadifevereiro.ToString("N2"),
                        inadimarco.ToString("N2"), inadiabril.ToString("N2"), inadimaio.ToString("N2"), inadijunho.ToString("N2"),
                        inadijulho.ToString("N2"), inadiagosto.ToString("N2"), inadisetembro.ToString("N2"),
                        inadioutubro.ToString("N2"), inadinovembro.ToString("N2"), inadidezembro.ToString("N2"), TotalGeral.ToString("N2"));
                }
                // Closes the connection once all rows have been read and the grid is filled.
                conn.desconectar();
            }
        }

        /// <summary>
        /// The form has KeyPreview set, so it sees keys before the focused control. Escape
        /// closes the form. Enter moves focus to the next control, and Shift+Enter moves it back.
        /// </summary>
        private void InadiplenciaReceber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (e.KeyCode == Keys.Return)
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
        }

        /// <summary>
        /// Enter is marked handled here so its character does not reach the focused control after
        /// KeyDown has already moved focus with SendKeys.
        /// </summary>
        private void InadiplenciaReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
                e.Handled = true;
        }
    }
}
