/*
 * Lists one client's invoices from FaturamentoC for the company in `parametros.CodEmpresa` and a
 * date range, and lets the user reverse ("desfaturar") the selected one. Loading fills the grid
 * and resets the selection fields. CellClick and KeyUp copy the chosen row's code, order list and
 * status into those fields, and the button handler reads them. Reversing sets the invoice's status
 * to 'D', unlinks its orders in VendaC, and restores the receivables kept in
 * FaturamentoReceberOriginal. It then reloads the grid. Each query is wrapped in
 * `conn.desconectar()`/`conn.conectar()` calls, and the shared `comando` is used for every write.
 */
using FoxLearn.License;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplic_Busca
{
    public partial class BuscaFaturamento : Form
    {
        /// <summary>
        /// Connection helper shared by every query in the form. Its `conectar()` result becomes the
        /// connection for each new SqlCommand and for `comando`.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared command for all UPDATE, INSERT and DELETE statements. Its connection is set once
        /// in Load, so its Parameters must be cleared before each new statement.
        /// </summary>
        System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();
        /// <summary>
        /// Code of the selected invoice, where 0 means nothing is selected. The button handler
        /// refuses to run while it is 0, and each reload sets it back to 0.
        /// </summary>
        private int codigoFatura = 0;
        /// <summary>
        /// Comma-separated order codes from the selected row's Pedidos cell (column 6), split apart
        /// when the orders are unlinked.
        /// </summary>
        private string pedidos = "";
        /// <summary>
        /// Status text of the selected row (column 4), already mapped to "FATURADO" or
        /// "DESFATURADO" when the code was F or D.
        /// </summary>
        private string statusFaturamento = "";
        Principal.Classes.BuscaCampoTabela campo = new Principal.Classes.BuscaCampoTabela();

        /// <summary>
        /// The date strings are stored as they are and parsed with DateTime.Parse only when the
        /// form loads, so text the current culture cannot parse makes Load throw.
        /// </summary>
        public BuscaFaturamento(string codCliente, string nomeCliente, string dataInicio, string DataFinal)
        {
            InitializeComponent();
            txbCodCliente.Text = codCliente;
            txbNomeCliente.Text = nomeCliente;
            dateInicio.Text = dataInicio;
            dateFim.Text = DataFinal;
        }

        private void BuscaFaturamento_Load(object sender, EventArgs e)
        {
            // Gives the shared command its connection before any handler can run
            // `comando.ExecuteNonQuery`.
            comando.Connection = conn.conectar();

            buscaFaturamento();
        }

        /// <summary>
        /// Rebuilds the grid from the database and clears the selection state, so the user must
        /// pick a row again after every reload.
        /// </summary>
        private void buscaFaturamento()
        {
            codigoFatura = 0;
            pedidos = "";
            dgvFaturas.Rows.Clear();
            statusFaturamento = "";
            // The "yyy" format gives the year with at least three digits, so a four-digit year
            // prints in full, the same as "yyyy", for the BETWEEN parameters.
            string dataInicio = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
            string dataFim = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

            conn.desconectar();
            // SQL Server style 103 gives dd/mm/yyyy and style 14 gives hh:mi:ss:mmm, cut to 8
            // characters as hh:mi:ss. TotalFatura goes through isnull, so a missing total reads as
            // 0 rather than an empty value.
            string vSQL = String.Format("select Codigo, CONVERT(VARCHAR(10), DataHoraFaturamento, 103) + ' '  + convert(VARCHAR(8), DataHoraFaturamento, 14) as DataHoraFaturamento, UsuarioFaturamento, CodNotaFiscalC, NumeroNota, " +
                                        "isnull(TotalFatura,0) TotalFatura, Status, Pedidos " +
                                        "from FaturamentoC " +
                                        "where CodEmp = @CodEmp and " +
                                        "CodCliente = @CodCliente and " +
                                        "DataFaturamento between @DataInicio and @DataFim");
            SqlCommand cmd = new SqlCommand(vSQL, conn.conectar());
            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            cmd.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
            cmd.Parameters.AddWithValue("@DataInicio", dataInicio);
            cmd.Parameters.AddWithValue("@DataFim", dataFim);
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // float.Parse follows the current culture, and "N2" shows the total with two
                    // decimals and group separators.
                    float vtotalFat = float.Parse(dr["TotalFatura"].ToString());
                    string status = dr["Status"].ToString();
                    // Only F and D are renamed. Any other status code is shown exactly as stored.
                    if (status == "F")
                        status = "FATURADO";
                    else if (status == "D")
                        status = "DESFATURADO";

                    // The value order must match the grid columns, because the selection handlers
                    // read cells by index: 0 invoice code, 4 status, 6 orders. Column 5 shows
                    // NumeroNota, not CodNotaFiscalC.
                    dgvFaturas.Rows.Add(dr["Codigo"].ToString(), vtotalFat.ToString("N2"), dr["DataHoraFaturamento"].ToString(), dr["UsuarioFaturamento"].ToString(), status, dr["NumeroNota"].ToString(),
                                                dr["Pedidos"].ToString());

                    // Clears the grid's automatic selection, so no row looks selected while
                    // `codigoFatura` is still 0.
                    dgvFaturas.ClearSelection();
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Header clicks arrive with RowIndex -1, and the check skips them.
        /// </summary>
        private void dgvFaturas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvFaturas.Rows.Count > 0 && e.RowIndex >= 0)
            {
                codigoFatura = int.Parse(dgvFaturas.Rows[e.RowIndex].Cells[0].Value.ToString());
                pedidos = dgvFaturas.Rows[e.RowIndex].Cells[6].Value.ToString();
                statusFaturamento = dgvFaturas.Rows[e.RowIndex].Cells[4].Value.ToString();
            }
        }

        /// <summary>
        /// Also records the selection after keyboard navigation, using the grid's current row
        /// instead of an event row index.
        /// </summary>
        private void dgvFaturas_KeyUp(object sender, KeyEventArgs e)
        {
            if (dgvFaturas.Rows.Count > 0)
            {
                int i = dgvFaturas.CurrentRow.Index;
                codigoFatura = int.Parse(dgvFaturas.Rows[i].Cells[0].Value.ToString());
                pedidos = dgvFaturas.Rows[i].Cells[6].Value.ToString();
                statusFaturamento = dgvFaturas.Rows[i].Cells[4].Value.ToString();
            }
        }

        /// <summary>
        /// Runs its checks in order: something selected, no paid credit receivable, status not
        /// already DESFATURADO, no linked note with status ENVIADA. Then it writes the invoice
        /// status, the order links and the receivables in turn. The writes do not share a
        /// transaction.
        /// </summary>
        private void btnDesfaturar_Click(object sender, EventArgs e)
        {
            try
            {
                if (codigoFatura == 0)
                {
                    MessageBox.Show("Selecione uma fatura para desfaturar!");
                    return;
                }

                if (verificaAlteracaoReceber())
                {
                    MessageBox.Show("Houve alteração no receber gerado da fatura, verifique!");
                    return;
                }

                conn.desconectar();
                int vTemNota = 0;
                // COUNT always returns one row, so `vTemNota` ends up as the number of linked
                // NotaFiscalC rows with status ENVIADA.
                string vSQL1 = String.Format("select COUNT(c.Codigo) Codigo from FaturamentoC as fat inner join NotaFiscalC c on c.Codigo = fat.CodNotaFiscalC where fat.Codigo = @Codigo and c.Status = 'ENVIADA'");
                SqlCommand cmd = new SqlCommand(vSQL1, conn.conectar());
                cmd.Parameters.AddWithValue("@Codigo", codigoFatura);
                conn.conectar();
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        vTemNota = int.Parse(dr["Codigo"].ToString());
                    }
                }
                conn.desconectar();

                // Compares against the mapped grid text, so a stored 'D' is caught here.
                if (statusFaturamento == "DESFATURADO")
                {
                    MessageBox.Show("Faturamento já desfaturado, verifique!");
                    return;
                }

                if (vTemNota != 0)
                {
                    MessageBox.Show("Existem notas fiscais para esta fatura, cancele a nota e em seguida cancele a fatura");
                    return;
                }

                conn.desconectar();

                conn.conectar();
                comando.Parameters.Clear();
                comando.CommandText = "update FaturamentoC set Status = 'D' where Codigo = @Codigo";
                comando.Parameters.AddWithValue("@Codigo", codigoFatura);
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                List<string> paramPedidos = new List<string>();
                // Builds one parameter per order code. For example, "12, 15," gives @Pedido0=12
                // and @Pedido1=15 and the clause IN (@Pedido0, @Pedido1); blank pieces from extra
                // commas are skipped.
                string[] codigosPedidos = pedidos.Split(',');
                for (int j = 0; j < codigosPedidos.Length; j++)
                {
                    string codPedido = codigosPedidos[j].Trim();
                    if (codPedido == "")
                        continue;
                    string nomeParam = "@Pedido" + paramPedidos.Count;
                    paramPedidos.Add(nomeParam);
                    comando.Parameters.AddWithValue(nomeParam, codPedido);
                }
                comando.CommandText = "update VendaC set codfaturamentoc = null, CodNotaFiscalC = null, StatusSAT = null, TipoFiscal = null where Codigo in (" + String.Join(", ", paramPedidos) + ")";
                comando.ExecuteNonQuery();
                conn.desconectar();

                // Errors inside this call are shown by its own catch and do not reach the handler
                // below, so the success message follows either way.
                insereReceberOriginal();


                MessageBox.Show("Desfaturamento realizado com sucesso!", "Desfaturamento", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Reloading shows the new status and resets the selection fields.
                buscaFaturamento();

            }
            catch (Exception ex)
            {

                MessageBox.Show("Não foi possível desfaturar! " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true at the first ContaReceber row of the invoice whose TipoPagamento is "CRD"
        /// and whose DataPagamento is not empty. A database NULL becomes "" through ToString.
        /// Returns false when no such row exists, including when there are no rows.
        /// </summary>
        private bool verificaAlteracaoReceber()
        {
            conn.desconectar();
            string vSQL = String.Format("select TipoPagamento, DataPagamento, ValorPago from ContaReceber where CodFaturamentoC = @CodFaturamentoC");

            SqlCommand cmd = new SqlCommand(vSQL, conn.conectar());
            cmd.Parameters.AddWithValue("@CodFaturamentoC", codigoFatura);
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {

                    string vdataPgto = dr["DataPagamento"].ToString();
                    if (dr["TipoPagamento"].ToString() == "CRD")
                        if (vdataPgto != "")
                            return true;
                }
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Copies every FaturamentoReceberOriginal row of the invoice back into ContaReceber. It
        /// then deletes the invoice's current receivables and finally the stored originals. Nothing
        /// is deleted when there are no originals.
        /// </summary>
        private void insereReceberOriginal()  //INSERE O RECEBER ORIGINAL DA FATURA
        {

            List<CriarNFeVendas.receberOriginal> listaRecebOriginal = new List<CriarNFeVendas.receberOriginal>();

            try
            {
                conn.desconectar();
                string vSQL = String.Format("select CodTipoConta, DataMovimento, DataVencimento, CodCliente, Valor, Parcela, " +
                                            "TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC  " +
                                            "from FaturamentoReceberOriginal " +
                                            "where CodFaturamentoC = @CodFaturamentoC");
                SqlCommand cmd = new SqlCommand(vSQL, conn.conectar());
                cmd.Parameters.AddWithValue("@CodFaturamentoC", codigoFatura);
                conn.conectar();
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        CriarNFeVendas.receberOriginal inserir = new CriarNFeVendas.receberOriginal();
                        // The int.Parse calls throw on NULL or non-numeric columns. The exception
                        // lands in this method's catch, which stops the whole restore.
                        inserir.codTipoConta = int.Parse(dr["CodTipoConta"].ToString());
                        inserir.dataMovimento = dr["DataMovimento"].ToString();
                        inserir.dataVencimento = dr["DataVencimento"].ToString();
                        inserir.CodCliente = int.Parse(dr["CodCliente"].ToString());
                        inserir.valor = dr["Valor"].ToString();
                        inserir.parcela = dr["Parcela"].ToString();
                        inserir.totalParcela = dr["TotalParcela"].ToString();
                        inserir.observacao = dr["Observacao"].ToString();
                        inserir.tipoPagamento = dr["TipoPagamento"].ToString();
                        inserir.codEmp = int.Parse(dr["CodEmp"].ToString());
                        inserir.codVendaC = dr["CodVendaC"].ToString();

                        listaRecebOriginal.Add(inserir);
                    }
                }

                if (listaRecebOriginal.Count > 0)
                {
                    for (int i = 0; i < listaRecebOriginal.Count; i++)
                    {
                        string dataMov = listaRecebOriginal[i].dataMovimento;
                        // Turns the stored date text into yyyy-MM-dd, parsed with the current
                        // culture.
                        dataMov = DateTime.Parse(listaRecebOriginal[i].dataMovimento).ToString("yyyy-MM-dd");
                        string dataVenc = listaRecebOriginal[i].dataVencimento;
                        dataVenc = DateTime.Parse(listaRecebOriginal[i].dataVencimento).ToString("yyyy-MM-dd");
                        string vValor = listaRecebOriginal[i].valor;
                        // Turns a comma-decimal amount into dot-decimal. For example, "1.234,56"
                        // loses its dot to become "1234,56", then "1234.56".
                        vValor = vValor.Replace(".", "");
                        vValor = vValor.Replace(',', '.');

                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, " +
                                              "TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodVendaC) VALUES (@CodTipoConta," +
                                              "@NomeTipoConta, @DataMovimento, " +
                                              "@DataVencimento, @CodCliente, @NomeCliente, " +
                                              "@Valor, @Parcela, @TotalParcela, " +
                                              "@Observacao, @TipoPagamento, @CodEmp, getdate(), " +
                                              "@UsuarioUltimaGravacao, @CodVendaC)";
                        comando.Parameters.AddWithValue("@CodTipoConta", listaRecebOriginal[i].codTipoConta);
                        // A null lookup result becomes an empty string, so the parameter always
                        // has a value.
                        comando.Parameters.AddWithValue("@NomeTipoConta", campo.buscaCampoTabela("TipoContaPagar", "TipoContaPagar", listaRecebOriginal[i].codTipoConta.ToString()) ?? "");
                        comando.Parameters.AddWithValue("@DataMovimento", dataMov);
                        comando.Parameters.AddWithValue("@DataVencimento", dataVenc);
                        comando.Parameters.AddWithValue("@CodCliente", listaRecebOriginal[i].CodCliente);
                        comando.Parameters.AddWithValue("@NomeCliente", campo.buscaCampoTabela("Nome", "Cliente", listaRecebOriginal[i].CodCliente.ToString()) ?? "");
                        comando.Parameters.AddWithValue("@Valor", vValor);
                        comando.Parameters.AddWithValue("@Parcela", listaRecebOriginal[i].parcela);
                        comando.Parameters.AddWithValue("@TotalParcela", listaRecebOriginal[i].totalParcela);
                        comando.Parameters.AddWithValue("@Observacao", listaRecebOriginal[i].observacao);
                        comando.Parameters.AddWithValue("@TipoPagamento", listaRecebOriginal[i].tipoPagamento);
                        comando.Parameters.AddWithValue("@CodEmp", listaRecebOriginal[i].codEmp);
                        // The user recorded as last writer, with null stored as an empty string.
                        comando.Parameters.AddWithValue("@UsuarioUltimaGravacao", parametros.usuario ?? "");
                        comando.Parameters.AddWithValue("@CodVendaC", listaRecebOriginal[i].codVendaC);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    // Runs after the inserts. The INSERT does not set CodFaturamentoC, so the rows
                    // just restored are not removed by this delete.
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "Delete ContaReceber where CodFaturamentoC = @CodFaturamentoC";
                    comando.Parameters.AddWithValue("@CodFaturamentoC", codigoFatura);
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    // Removes the stored originals, so they can only be restored once.
                    comando.CommandText = "Delete FaturamentoReceberOriginal where CodFaturamentoC = @CodFaturamentoC";
                    comando.Parameters.AddWithValue("@CodFaturamentoC", codigoFatura);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Não foi possivel reinserir os pagamentos: " + ex.Message);
            }
        }

        /// <summary>
        /// Colors only the status column (index 4): red for DESFATURADO and blue for FATURADO.
        /// Other values keep the default style.
        /// </summary>
        private void dgvFaturas_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null && (e.ColumnIndex == 4) && e.Value.Equals("DESFATURADO"))
            {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
            }
            else if (e.Value != null && (e.ColumnIndex == 4) && e.Value.Equals("FATURADO"))
            {
                e.CellStyle.BackColor = Color.Blue;
                e.CellStyle.ForeColor = Color.White;
            }
        }
    }
}
