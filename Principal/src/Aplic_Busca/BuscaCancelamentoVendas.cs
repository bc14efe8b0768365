/*
 * Lists a company's cancelled sales with their product lines and receivables, and resolves a typed
 * customer into a code used as a search filter. Load attaches the shared connection and sets
 * today's date in both period boxes. The search button runs buscaVenda, which fills the sales grid
 * and then loads the details of the first sale through buscaProdutos and buscaReceber. Clicking a
 * sales row, or releasing a key in that grid, loads the details of the chosen row again. Every
 * query disconnects the one Conexao instance before building its command and again after reading.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;

namespace Principal.Aplic_Busca
{
    /// <summary>
    /// Lists cancelled sales of one company, filtered by period, customer, value range and
    /// terminal, with the products and receivables of the selected sale in two detail grids.
    /// </summary>
    public class BuscaCancelamentoVendas : Form
    {
        #region Declarações
        /// <summary>
        /// Single connection object shared by every query in the form; each query method calls
        /// desconectar before building its command and after it finishes reading.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        private Panel panel1;
        private GroupBox groupBox1;
        private txtValor txbValorPesquisa;
        private Label label11;
        private Label label6;
        private txtValor txbValorPesquisaAte;
        private Label label10;
        private txtInteiro txbTerminalBusca;
        private Button btnBuscar;
        private GroupBox groupBox2;
        private txtData dateFim;
        private txtData dateInicio;
        private Label label2;
        private Label label1;
        private Label label17;
        private TextBox txbNomeCliente;
        private TextBox txbCodCliente;
        private DataGridView dgvPagamentos;
        private DataGridViewTextBoxColumn CodReceber;
        private DataGridViewTextBoxColumn TipoPagamento;
        private DataGridViewTextBoxColumn Valor;
        private DataGridViewTextBoxColumn DataMovimento;
        private DataGridViewTextBoxColumn DataVencimento;
        private DataGridViewTextBoxColumn Situacao;
        private DataGridViewTextBoxColumn TipoCart;
        private DataGridView dgvProdutos;
        private DataGridViewTextBoxColumn CodProd;
        private DataGridViewTextBoxColumn Produto;
        private DataGridViewTextBoxColumn Quantidade;
        private DataGridViewTextBoxColumn PrecoVendaa;
        private DataGridViewTextBoxColumn PrecoTotal;
        private DataGridViewTextBoxColumn Unidade;
        private DataGridView dgvVendas;
        private Label label4;
        private Label label3;
        private Label label8;
        private DataGridViewTextBoxColumn Venda;
        private DataGridViewTextBoxColumn Cliente;
        private DataGridViewTextBoxColumn Total;
        private DataGridViewTextBoxColumn Movimento;
        private DataGridViewTextBoxColumn Desc;
        private DataGridViewTextBoxColumn SubTot;
        private DataGridViewTextBoxColumn Acrescimo;
        private DataGridViewTextBoxColumn Terminal;
        private DataGridViewTextBoxColumn DataCancelamento;
        private DataGridViewTextBoxColumn UsuarioCancelamento;
        /// <summary>
        /// Set once by the constructor and written as text into the CodEmp condition of the sales
        /// query.
        /// </summary>
        int codigoEmpresa = 0;
        /// <summary>
        /// Holds the CodVendaC of the row last chosen by click or key; the two grid handlers write
        /// it and pass it to both detail loaders.
        /// </summary>
        int codigovenda = 0;
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary>
        /// codigoEmpresa limits every sale search to that company's rows.
        /// </summary>
        public BuscaCancelamentoVendas(int codigoEmpresa)
        {
            // Creates the controls and wires every event handler, so Load, the key handlers and
            // the grid handlers can fire only after this call.
            InitializeComponent();
            this.codigoEmpresa = codigoEmpresa;
        }
        private void BuscaCancelamentoVendas_Load(object sender, EventArgs e)
        {
            try 
            {
                // If conectar throws, the catch shows the message and the date boxes keep whatever
                // text they already had.
                comando.Connection = conn.conectar();
                // Both dates start at today, so the first search covers only today's movement.
                dateInicio.Text = DateTime.Now.ToShortDateString();
                dateFim.Text = DateTime.Now.ToShortDateString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void BuscaCancelamentoVendas_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the screen.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter acts as Tab, and Shift+Enter as Shift+Tab, because KeyPreview sends keys
                // to the form first.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }
        private void BuscaCancelamentoVendas_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the Enter character as handled so it never reaches the focused control.
            if (e.KeyChar == (char)Keys.Return)
                e.Handled = true;
        }
        /// <summary>
        /// Checks the period, clears all three grids, builds the sales query from the optional
        /// filters and fills dgvVendas. Each filter adds a clause only when its box has text, and a
        /// parameter is added only when its clause exists.
        /// </summary>
        private void buscaVenda()
        {
            DateTime data1;
            DateTime data2;
            // Both dates must parse; otherwise the warning shows and no grid is touched.
            if (!DateTime.TryParse(dateInicio.Text, out data1) || !DateTime.TryParse(dateFim.Text, out data2))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Returns before any grid is cleared, so the previous results stay on screen when the
            // period is reversed.
            if (DateTime.Compare(data1, data2) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            dgvVendas.DataSource = null;
            dgvVendas.Rows.Clear();
            dgvVendas.Refresh();
            dgvProdutos.Rows.Clear();
            dgvPagamentos.Rows.Clear();
            String dataEmissaoFormatadoDe = dateInicio.Text;
            // The dates are written in year-month-day order and placed inside quotes in the
            // BETWEEN condition, which includes both bounds.
            dataEmissaoFormatadoDe = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
            String dataEmissaoFormatadoAte = dateFim.Text;
            dataEmissaoFormatadoAte = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");
            string sqlCliente = "";
            // The filter reads the disabled code box, which only the customer lookup fills. A
            // typed name that was never resolved adds no customer filter.
            if (txbCodCliente.Text != "")
                sqlCliente = " and CodCliente = @codCliente ";
            string sqlTerminal = "";
            if (txbTerminalBusca.Text != "")
                sqlTerminal = " and Terminal = @terminal";
            string sqlValor = "";
            string valor1 = "";
            string valor2 = "";
            // An empty lower-bound box skips the value filter entirely, even when the upper bound
            // has text.
            if (txbValorPesquisa.Text != "")
            {
                // A lower bound of zero or less turns off the whole value filter, including the
                // upper bound.
                if (float.Parse(txbValorPesquisa.Text) > 0)
                {
                    // An empty upper bound leaves the value range open above.
                    bool semLimiteSuperior = txbValorPesquisaAte.Text == "";
                    valor1 = txbValorPesquisa.Text;
                    // Turns the displayed number into a dot-decimal string. For example,
                    // "1.234,56" becomes "1234.56".
                    valor1 = valor1.Replace(".", "");
                    valor1 = valor1.Replace(',', '.');
                    valor2 = txbValorPesquisaAte.Text;
                    valor2 = valor2.Replace(".", "");
                    valor2 = valor2.Replace(',', '.');
                    sqlValor = " and TotalVenda >= @valor1 " + (semLimiteSuperior ? "" : "and TotalVenda <= @valor2 ");
                }
            }
            // The connection is dropped before the new command is built; conectar is then called
            // both for the command and again just before execution.
            conn.desconectar();
            // Only rows with Status 'F' are listed. REPLACE gives the amounts a comma decimal, and
            // a null Terminal is shown as 1.
            String sql = "SELECT CodVendaC, CodCliente, NomeCliente, UsuarioCancelamento, CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataMovimento,  CONVERT(VARCHAR(10), DataHoraCancelamento, 103) + ' '  + convert(VARCHAR(8), DataHoraCancelamento, 14) as DataHoraCancelamento, REPLACE(TotalVenda, '.', ',') as TotalVenda, isnull(Desconto,0) Desconto, isnull(REPLACE(SubTotal, '.', ','),0) as SubTotal, CodOrdemServicoC, isnull(Terminal,1) Terminal, isnull(Acrescimo,0) Acrescimo FROM VendaCancelamentoC where DataMovimento Between '" + dataEmissaoFormatadoDe + "' and '" + dataEmissaoFormatadoAte + "' and CodEmp = '" + codigoEmpresa.ToString() + "' " +
            sqlCliente + " " + sqlValor + " " + sqlTerminal + " and Status = 'F'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            if (sqlCliente != "")
                cmd.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
            if (sqlTerminal != "")
                cmd.Parameters.AddWithValue("@terminal", txbTerminalBusca.Text);
            if (sqlValor != "")
            {
                // @valor2 is added even when the clause has no upper bound; in that case it holds
                // an empty string and the query text does not refer to it.
                cmd.Parameters.AddWithValue("@valor1", valor1);
                cmd.Parameters.AddWithValue("@valor2", valor2);
            }
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            // With no rows, neither the loop nor the detail loads run, so the cleared grids stay
            // empty.
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // float.Parse here expects the comma decimal produced by the REPLACE in the
                    // query.
                    float totalVenda = float.Parse(dr["TotalVenda"].ToString());
                    float desconto = float.Parse(dr["Desconto"].ToString());
                    float subTotal = float.Parse(dr["SubTotal"].ToString());
                    float acrescimo = float.Parse(dr["Acrescimo"].ToString());
                    // When the total exceeds the subtotal, the difference is shown as the
                    // surcharge instead of the stored Acrescimo. For example, total 105,00 and
                    // subtotal 100,00 show 5,00. Otherwise the stored value is shown.
                    if (totalVenda > subTotal)
                        acrescimo = totalVenda - subTotal;
                    // The ten values follow the column order of dgvVendas. Column 0 receives
                    // CodVendaC as text, which the grid handlers later read back with int.Parse.
                    // Cliente shows code and name joined by a hyphen, for example "12-NAME".
                    dgvVendas.Rows.Add(dr["CodVendaC"].ToString(), dr["CodCliente"].ToString() + "-" + dr["NomeCliente"].ToString(), totalVenda.ToString("N2"), dr["DataMovimento"].ToString(), desconto.ToString("N2"), subTotal.ToString("N2"), acrescimo.ToString("N2"), dr["Terminal"].ToString(), dr["DataHoraCancelamento"].ToString(), dr["UsuarioCancelamento"] );
                }
                // The first listed sale's products and payments are loaded at once. With no rows,
                // the detail grids stay empty because they were cleared above.
                buscaProdutos(int.Parse(dgvVendas.Rows[0].Cells[0].Value.ToString()));
                buscaReceber(int.Parse(dgvVendas.Rows[0].Cells[0].Value.ToString()));
            }
            conn.desconectar();
        }
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            buscaVenda();
        }
        /// <summary>
        /// Replaces the products grid with the lines of VendaCancelamentoD for one sale code. It is
        /// called by buscaVenda and by both sales-grid handlers, and unlike buscaReceber it still
        /// queries when the code is 0.
        /// </summary>
        private void buscaProdutos(int codigo)
        {
            dgvProdutos.DataSource = null;
            dgvProdutos.Rows.Clear();
            dgvProdutos.Refresh();
            conn.desconectar();
            // Product lines come only from the cancelled sale's code, not from the date period.
            String sql = "SELECT CodProduto, NomeProduto,  Quantidade, isnull(REPLACE(PrecoVenda, '.', ','),0) as PrecoVenda, isnull(REPLACE(PrecoTotal, '.', ','),0) as PrecoTotal, Unidade FROM VendaCancelamentoD where CodVendaC = '" + codigo.ToString() + "' ";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // The query's REPLACE turns the price's decimal point into a comma before
                    // parsing, and isnull makes a null price read as 0.
                    float precoVenda = float.Parse(dr["PrecoVenda"].ToString());
                    float precoTotal = float.Parse(dr["PrecoTotal"].ToString());
                    float quantidade = float.Parse(dr["Quantidade"].ToString());
                    // Quantity is shown with three decimals and both prices with two, in the
                    // current culture's number format.
                    dgvProdutos.Rows.Add(Convert.ToInt32(dr["CodProduto"]), dr["NomeProduto"].ToString(), quantidade.ToString("N3"), precoVenda.ToString("N2"), precoTotal.ToString("N2"), dr["Unidade"].ToString());
                    // Keeps the products grid without a highlighted row while it fills.
                    dgvProdutos.ClearSelection();
                }
            }
            conn.desconectar();
        }
        /// <summary>
        /// Replaces the payments grid with the receivables of one cancelled sale. The inner join to
        /// Cliente supplies the card type, so a receivable whose CodCliente has no Cliente row is
        /// not listed. Situacao is ABERTO when DataPagamento is null and PAGO otherwise.
        /// </summary>
        private void buscaReceber(int codigo)
        {
            dgvPagamentos.DataSource = null;
            dgvPagamentos.Rows.Clear();
            dgvPagamentos.Refresh();
            // Code 0 leaves the payments grid empty without querying.
            if (codigo == 0)
                return;
            conn.desconectar();
            String sql = "select a.Codigo, TipoPagamento, Valor, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103) as DataVencimento, " +
            "case when DataPagamento IS null then 'ABERTO' else 'PAGO' end as Situacao, " +
            "case when c.TipoCartao = 'C' then 'CRÉDITO' when c.TipoCartao = 'D' then 'DÉBITO' else '' end as TipoCartao from ContaReceberCancelamento a inner join " +
            "Cliente c on a.CodCliente = c.codigo where CodVendaC = '" + codigo.ToString() + "'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    float valor = float.Parse(dr["Valor"].ToString());
                    // Visibility is set once per row, so the last row read decides whether the
                    // card type column shows.
                    if (dr["TipoPagamento"].ToString() != "CRC")
                        TipoCart.Visible = false;
                    else
                        TipoCart.Visible = true;
                    // The seven values match the seven columns of dgvPagamentos in order.
                    dgvPagamentos.Rows.Add(Convert.ToInt32(dr["Codigo"]), dr["TipoPagamento"].ToString(), valor.ToString("N2"), dr["DataMovimento"].ToString(), dr["DataVencimento"].ToString(), dr["Situacao"].ToString(), dr["TipoCartao"].ToString());
                    dgvPagamentos.ClearSelection();
                }
            }
            conn.desconectar();
        }
        /// <summary>
        /// A header click arrives with RowIndex -1, and the guard ignores it.
        /// </summary>
        private void dgvVendas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvVendas.Rows.Count > 0 && e.RowIndex >= 0)
            {
                // Column 0 of the sales grid holds CodVendaC, the key for both detail queries.
                codigovenda = int.Parse(dgvVendas.Rows[e.RowIndex].Cells[0].Value.ToString());
                dgvVendas.EndEdit();
                buscaProdutos(codigovenda);
                buscaReceber(codigovenda);
                // Clears the products highlight again after both loads have finished.
                dgvProdutos.ClearSelection();
            }
        }
        /// <summary>
        /// Fires after arrow and page keys too, so moving through rows by keyboard reloads the
        /// details of the current row.
        /// </summary>
        private void dgvVendas_KeyUp(object sender, KeyEventArgs e)
        {
            if (dgvVendas.Rows.Count > 0)
            {
                // The handler runs after the key has moved the current cell, so pressing Down on
                // row 0 loads the sale in row 1.
                int posicao = dgvVendas.CurrentRow.Index;
                codigovenda = int.Parse(dgvVendas.Rows[posicao].Cells[0].Value.ToString());
                dgvVendas.EndEdit();
                buscaProdutos(codigovenda);
                buscaReceber(codigovenda);
                dgvProdutos.ClearSelection();
            }
        }
        /// <summary>
        /// Turns the text of the name box into a customer code for the sales filter. Empty text
        /// clears the code. Text starting with a digit is looked up by exact code. Any other text
        /// is searched by name: no match clears both boxes, one match fills them, and several
        /// matches open PesquisaCliente. Exceptions outside the code lookup end in the error
        /// message in the outer catch.
        /// </summary>
        private void txbNomeCliente_Leave(object sender, EventArgs e)
        {
            try
            {
                // Clearing the name also clears the code, which removes the customer filter.
                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    return;
                }
                // Text starting with a digit is looked up as a customer code, and anything else as
                // part of the name.
                if (Char.IsDigit(txbNomeCliente.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string sql = "SELECT Codigo, Nome FROM Cliente WHERE codigo = @codigo";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        // The whole text is passed as the code, so text such as "12ABC" fails when
                        // the query runs and lands in the catch below with the not-found message.
                        cmd.Parameters.AddWithValue("@codigo", txbNomeCliente.Text);
                        conn.conectar();
                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            // When no customer has that code, reading dr[0] throws, and the catch
                            // below clears both boxes and shows the not-found message.
                            dr.Read();
                            txbCodCliente.Text = dr[0].ToString();
                            txbNomeCliente.Text = dr[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        // Both boxes are cleared, which removes the customer filter from the next
                        // search.
                        txbNomeCliente.Focus();
                        txbCodCliente.Text = "";
                        txbNomeCliente.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeCliente.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    string sql = "SELECT Codigo, Nome FROM Cliente WHERE nome like  @nome";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    // The name fragment is wrapped in % on both sides, so it matches anywhere in
                    // Nome.
                    cmd.Parameters.AddWithValue("@nome", "%" + txbNomeCliente.Text + "%");
                    conn.conectar();
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (!dr.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeCliente.Text = "";
                        txbCodCliente.Text = "";
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }
                    // The loop counts the matches and keeps the last row's code and name, which
                    // are used only when there is exactly one match.
                    int registros = 0;
                    int codigo = 0;
                    string nome = "";
                    while (dr.Read())
                    {
                        codigo = Convert.ToInt32(dr[0].ToString());
                        nome = dr[1].ToString();
                        registros = registros + 1;
                    }
                    // Zero matches returned earlier, so this branch means more than one customer
                    // matched and the user picks one in PesquisaCliente.
                    if (registros != 1)
                    {
                        conn.desconectar();
                        // parametros.codigo is reset to 0 so that a dialog closed without a choice
                        // is seen as no choice.
                        parametros.codigo = 0;
                        // parametros.pesquisa carries the typed text into the dialog; after a
                        // choice, its value is copied into the name box.
                        parametros.pesquisa = txbNomeCliente.Text;
                        PesquisaCliente pesquisa = new PesquisaCliente(false);
                        pesquisa.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeCliente.Text = parametros.pesquisa;
                            txbCodCliente.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            // When no customer was chosen, the boxes are not changed here and
                            // focus returns to the name box.
                            txbNomeCliente.Focus();
                        }
                    }
                    else
                    {
                        txbNomeCliente.Text = nome;
                        txbCodCliente.Text = codigo.ToString();
                    }
                }
                // Runs after each branch that does not return early; the empty-name return happens
                // before any connection is made.
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Releases the designer components first and then lets the base Form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the filter panel and the three read-only grids, and wires Load, KeyDown,
        /// KeyPress, the button click, the grid's CellClick and KeyUp, and the name box's Leave
        /// event. The grid column order must match the value order of each Rows.Add call.
        /// KeyPreview sends keys to the form before the focused control. The code box is disabled,
        /// so only the customer lookup fills it.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Principal.Aplic_Busca.BuscaCancelamentoVendas));
            this.panel1 = new global::System.Windows.Forms.Panel();
            this.groupBox1 = new global::System.Windows.Forms.GroupBox();
            this.txbValorPesquisa = new global::Principal.txtValor();
            this.label11 = new global::System.Windows.Forms.Label();
            this.label6 = new global::System.Windows.Forms.Label();
            this.txbValorPesquisaAte = new global::Principal.txtValor();
            this.label10 = new global::System.Windows.Forms.Label();
            this.txbTerminalBusca = new global::Principal.txtInteiro();
            this.btnBuscar = new global::System.Windows.Forms.Button();
            this.groupBox2 = new global::System.Windows.Forms.GroupBox();
            this.dateFim = new global::Principal.txtData();
            this.dateInicio = new global::Principal.txtData();
            this.label2 = new global::System.Windows.Forms.Label();
            this.label1 = new global::System.Windows.Forms.Label();
            this.label17 = new global::System.Windows.Forms.Label();
            this.txbNomeCliente = new global::System.Windows.Forms.TextBox();
            this.txbCodCliente = new global::System.Windows.Forms.TextBox();
            this.dgvPagamentos = new global::System.Windows.Forms.DataGridView();
            this.CodReceber = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipoPagamento = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valor = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataMovimento = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataVencimento = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Situacao = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipoCart = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvProdutos = new global::System.Windows.Forms.DataGridView();
            this.CodProd = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Produto = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantidade = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoVendaa = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoTotal = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unidade = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvVendas = new global::System.Windows.Forms.DataGridView();
            this.Venda = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cliente = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Movimento = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Desc = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SubTot = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Acrescimo = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Terminal = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataCancelamento = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UsuarioCancelamento = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new global::System.Windows.Forms.Label();
            this.label3 = new global::System.Windows.Forms.Label();
            this.label8 = new global::System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.dgvPagamentos).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dgvProdutos).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dgvVendas).BeginInit();
            this.SuspendLayout();
            this.panel1.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
            this.panel1.BackColor = global::System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.txbTerminalBusca);
            this.panel1.Controls.Add(this.btnBuscar);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.txbNomeCliente);
            this.panel1.Controls.Add(this.txbCodCliente);
            this.panel1.Location = new global::System.Drawing.Point(19, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new global::System.Drawing.Size(963, 81);
            this.panel1.TabIndex = 1;
            this.groupBox1.Controls.Add(this.txbValorPesquisa);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txbValorPesquisaAte);
            this.groupBox1.ForeColor = global::System.Drawing.Color.White;
            this.groupBox1.Location = new global::System.Drawing.Point(44, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new global::System.Drawing.Size(203, 37);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Valor";
            this.txbValorPesquisa.Location = new global::System.Drawing.Point(32, 11);
            this.txbValorPesquisa.Name = "txbValorPesquisa";
            this.txbValorPesquisa.Size = new global::System.Drawing.Size(63, 20);
            this.txbValorPesquisa.TabIndex = 6;
            this.label11.AutoSize = true;
            this.label11.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.label11.ForeColor = global::System.Drawing.Color.White;
            this.label11.Location = new global::System.Drawing.Point(98, 16);
            this.label11.Name = "label11";
            this.label11.Size = new global::System.Drawing.Size(23, 13);
            this.label11.TabIndex = 617;
            this.label11.Text = "Até";
            this.label6.AutoSize = true;
            this.label6.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.label6.ForeColor = global::System.Drawing.Color.White;
            this.label6.Location = new global::System.Drawing.Point(9, 15);
            this.label6.Name = "label6";
            this.label6.Size = new global::System.Drawing.Size(21, 13);
            this.label6.TabIndex = 613;
            this.label6.Text = "De";
            this.txbValorPesquisaAte.Location = new global::System.Drawing.Point(127, 11);
            this.txbValorPesquisaAte.Name = "txbValorPesquisaAte";
            this.txbValorPesquisaAte.Size = new global::System.Drawing.Size(63, 20);
            this.txbValorPesquisaAte.TabIndex = 7;
            this.label10.AutoSize = true;
            this.label10.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.label10.ForeColor = global::System.Drawing.Color.White;
            this.label10.Location = new global::System.Drawing.Point(262, 55);
            this.label10.Name = "label10";
            this.label10.Size = new global::System.Drawing.Size(47, 13);
            this.label10.TabIndex = 615;
            this.label10.Text = "Terminal";
            this.txbTerminalBusca.Location = new global::System.Drawing.Point(313, 51);
            this.txbTerminalBusca.Name = "txbTerminalBusca";
            this.txbTerminalBusca.Size = new global::System.Drawing.Size(44, 20);
            this.txbTerminalBusca.TabIndex = 8;
            this.txbTerminalBusca.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.btnBuscar.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscar.ForeColor = global::System.Drawing.Color.White;
            this.btnBuscar.Location = new global::System.Drawing.Point(381, 48);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new global::System.Drawing.Size(199, 23);
            this.btnBuscar.TabIndex = 9;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new global::System.EventHandler(this.btnBuscar_Click);
            this.groupBox2.Controls.Add(this.dateFim);
            this.groupBox2.Controls.Add(this.dateInicio);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.ForeColor = global::System.Drawing.SystemColors.ButtonFace;
            this.groupBox2.Location = new global::System.Drawing.Point(433, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new global::System.Drawing.Size(235, 36);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período de Movimento";
            this.dateFim.Location = new global::System.Drawing.Point(140, 11);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new global::System.Drawing.Size(84, 20);
            this.dateFim.TabIndex = 4;
            this.dateInicio.Location = new global::System.Drawing.Point(27, 12);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new global::System.Drawing.Size(84, 20);
            this.dateInicio.TabIndex = 3;
            this.label2.AutoSize = true;
            this.label2.Location = new global::System.Drawing.Point(115, 14);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(23, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Até";
            this.label1.AutoSize = true;
            this.label1.Location = new global::System.Drawing.Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(21, 13);
            this.label1.TabIndex = 89;
            this.label1.Text = "De";
            this.label17.AutoSize = true;
            this.label17.ForeColor = global::System.Drawing.SystemColors.ButtonHighlight;
            this.label17.Location = new global::System.Drawing.Point(3, 19);
            this.label17.Name = "label17";
            this.label17.Size = new global::System.Drawing.Size(39, 13);
            this.label17.TabIndex = 132;
            this.label17.Text = "Cliente";
            this.txbNomeCliente.BackColor = global::System.Drawing.SystemColors.Window;
            this.txbNomeCliente.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeCliente.Location = new global::System.Drawing.Point(93, 15);
            this.txbNomeCliente.Name = "txbNomeCliente";
            this.txbNomeCliente.Size = new global::System.Drawing.Size(334, 20);
            this.txbNomeCliente.TabIndex = 1;
            this.txbNomeCliente.Leave += new global::System.EventHandler(this.txbNomeCliente_Leave);
            this.txbCodCliente.BackColor = global::System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodCliente.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodCliente.Enabled = false;
            this.txbCodCliente.Location = new global::System.Drawing.Point(44, 15);
            this.txbCodCliente.Name = "txbCodCliente";
            this.txbCodCliente.Size = new global::System.Drawing.Size(53, 20);
            this.txbCodCliente.TabIndex = 1;
            this.dgvPagamentos.AllowUserToAddRows = false;
            this.dgvPagamentos.AllowUserToDeleteRows = false;
            this.dgvPagamentos.Anchor = (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
            this.dgvPagamentos.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvPagamentos.BackgroundColor = global::System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPagamentos.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPagamentos.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPagamentos.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[]{this.CodReceber, this.TipoPagamento, this.Valor, this.DataMovimento, this.DataVencimento, this.Situacao, this.TipoCart});
            this.dgvPagamentos.Location = new global::System.Drawing.Point(19, 506);
            this.dgvPagamentos.Name = "dgvPagamentos";
            this.dgvPagamentos.ReadOnly = true;
            this.dgvPagamentos.RowHeadersVisible = false;
            this.dgvPagamentos.RowHeadersWidth = 51;
            this.dgvPagamentos.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPagamentos.Size = new global::System.Drawing.Size(587, 111);
            this.dgvPagamentos.TabIndex = 159;
            this.CodReceber.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CodReceber.HeaderText = "Cod Rec";
            this.CodReceber.MinimumWidth = 6;
            this.CodReceber.Name = "CodReceber";
            this.CodReceber.ReadOnly = true;
            this.CodReceber.Width = 80;
            this.TipoPagamento.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TipoPagamento.HeaderText = "Pagamento";
            this.TipoPagamento.MinimumWidth = 6;
            this.TipoPagamento.Name = "TipoPagamento";
            this.TipoPagamento.ReadOnly = true;
            this.TipoPagamento.Width = 86;
            this.Valor.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Valor.HeaderText = "Valor";
            this.Valor.MinimumWidth = 6;
            this.Valor.Name = "Valor";
            this.Valor.ReadOnly = true;
            this.Valor.Width = 70;
            this.DataMovimento.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DataMovimento.HeaderText = "Data Movimento";
            this.DataMovimento.MinimumWidth = 6;
            this.DataMovimento.Name = "DataMovimento";
            this.DataMovimento.ReadOnly = true;
            this.DataMovimento.Width = 120;
            this.DataVencimento.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DataVencimento.HeaderText = "Data Vencimento";
            this.DataVencimento.MinimumWidth = 6;
            this.DataVencimento.Name = "DataVencimento";
            this.DataVencimento.ReadOnly = true;
            this.DataVencimento.Width = 120;
            this.Situacao.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Situacao.HeaderText = "Situação";
            this.Situacao.MinimumWidth = 6;
            this.Situacao.Name = "Situacao";
            this.Situacao.ReadOnly = true;
            this.Situacao.Width = 125;
            this.TipoCart.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TipoCart.HeaderText = "Tipo Cartão";
            this.TipoCart.MinimumWidth = 6;
            this.TipoCart.Name = "TipoCart";
            this.TipoCart.ReadOnly = true;
            this.TipoCart.Width = 120;
            this.dgvProdutos.AllowUserToAddRows = false;
            this.dgvProdutos.AllowUserToDeleteRows = false;
            this.dgvProdutos.Anchor = (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
            this.dgvProdutos.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvProdutos.BackgroundColor = global::System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProdutos.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvProdutos.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProdutos.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[]{this.CodProd, this.Produto, this.Quantidade, this.PrecoVendaa, this.PrecoTotal, this.Unidade});
            this.dgvProdutos.Location = new global::System.Drawing.Point(19, 272);
            this.dgvProdutos.Name = "dgvProdutos";
            this.dgvProdutos.ReadOnly = true;
            this.dgvProdutos.RowHeadersVisible = false;
            this.dgvProdutos.RowHeadersWidth = 51;
            this.dgvProdutos.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProdutos.Size = new global::System.Drawing.Size(963, 215);
            this.dgvProdutos.TabIndex = 155;
            this.CodProd.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CodProd.HeaderText = "Codigo";
            this.CodProd.MinimumWidth = 6;
            this.CodProd.Name = "CodProd";
            this.CodProd.ReadOnly = true;
            this.CodProd.Width = 80;
            this.Produto.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Produto.HeaderText = "Produto";
            this.Produto.MinimumWidth = 6;
            this.Produto.Name = "Produto";
            this.Produto.ReadOnly = true;
            this.Produto.Width = 270;
            this.Quantidade.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Quantidade.HeaderText = "Quantidade";
            this.Quantidade.MinimumWidth = 6;
            this.Quantidade.Name = "Quantidade";
            this.Quantidade.ReadOnly = true;
            this.Quantidade.Width = 80;
            this.PrecoVendaa.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PrecoVendaa.HeaderText = "Preço Unit";
            this.PrecoVendaa.MinimumWidth = 6;
            this.PrecoVendaa.Name = "PrecoVendaa";
            this.PrecoVendaa.ReadOnly = true;
            this.PrecoVendaa.Width = 125;
            this.PrecoTotal.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PrecoTotal.HeaderText = "Preço Total";
            this.PrecoTotal.MinimumWidth = 6;
            this.PrecoTotal.Name = "PrecoTotal";
            this.PrecoTotal.ReadOnly = true;
            this.PrecoTotal.Width = 125;
            this.Unidade.HeaderText = "Unidade";
            this.Unidade.MinimumWidth = 6;
            this.Unidade.Name = "Unidade";
            this.Unidade.ReadOnly = true;
            this.Unidade.Width = 72;
            this.dgvVendas.AllowUserToAddRows = false;
            this.dgvVendas.AllowUserToDeleteRows = false;
            this.dgvVendas.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
            this.dgvVendas.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvVendas.BackgroundColor = global::System.Drawing.SystemColors.ButtonHighlight;
            this.dgvVendas.BorderStyle = global::System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvVendas.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVendas.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[]{this.Venda, this.Cliente, this.Total, this.Movimento, this.Desc, this.SubTot, this.Acrescimo, this.Terminal, this.DataCancelamento, this.UsuarioCancelamento});
            this.dgvVendas.Location = new global::System.Drawing.Point(19, 133);
            this.dgvVendas.Name = "dgvVendas";
            this.dgvVendas.ReadOnly = true;
            this.dgvVendas.RowHeadersVisible = false;
            this.dgvVendas.RowHeadersWidth = 51;
            this.dgvVendas.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvVendas.Size = new global::System.Drawing.Size(963, 121);
            this.dgvVendas.TabIndex = 156;
            this.dgvVendas.CellClick += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVendas_CellClick);
            this.dgvVendas.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.dgvVendas_KeyUp);
            this.Venda.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Venda.HeaderText = "Venda";
            this.Venda.MinimumWidth = 6;
            this.Venda.Name = "Venda";
            this.Venda.ReadOnly = true;
            this.Cliente.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Cliente.HeaderText = "Cliente";
            this.Cliente.MinimumWidth = 6;
            this.Cliente.Name = "Cliente";
            this.Cliente.ReadOnly = true;
            this.Cliente.Width = 250;
            this.Total.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Total.HeaderText = "Total";
            this.Total.MinimumWidth = 6;
            this.Total.Name = "Total";
            this.Total.ReadOnly = true;
            this.Movimento.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Movimento.HeaderText = "Movimento";
            this.Movimento.MinimumWidth = 6;
            this.Movimento.Name = "Movimento";
            this.Movimento.ReadOnly = true;
            this.Movimento.Width = 120;
            this.Desc.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Desc.HeaderText = "Desconto";
            this.Desc.MinimumWidth = 6;
            this.Desc.Name = "Desc";
            this.Desc.ReadOnly = true;
            this.SubTot.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SubTot.HeaderText = "SubTotal";
            this.SubTot.MinimumWidth = 6;
            this.SubTot.Name = "SubTot";
            this.SubTot.ReadOnly = true;
            this.Acrescimo.HeaderText = "Acréscimo";
            this.Acrescimo.MinimumWidth = 6;
            this.Acrescimo.Name = "Acrescimo";
            this.Acrescimo.ReadOnly = true;
            this.Acrescimo.Width = 81;
            this.Terminal.HeaderText = "Terminal";
            this.Terminal.Name = "Terminal";
            this.Terminal.ReadOnly = true;
            this.Terminal.Width = 72;
            this.DataCancelamento.HeaderText = "Data Cancelamento";
            this.DataCancelamento.Name = "DataCancelamento";
            this.DataCancelamento.ReadOnly = true;
            this.DataCancelamento.Width = 115;
            this.UsuarioCancelamento.HeaderText = "Usuario Cancela";
            this.UsuarioCancelamento.Name = "UsuarioCancelamento";
            this.UsuarioCancelamento.ReadOnly = true;
            this.UsuarioCancelamento.Width = 101;
            this.label4.Anchor = (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left);
            this.label4.AutoSize = true;
            this.label4.BackColor = global::System.Drawing.Color.Transparent;
            this.label4.ForeColor = global::System.Drawing.Color.Black;
            this.label4.Location = new global::System.Drawing.Point(19, 255);
            this.label4.Name = "label4";
            this.label4.Size = new global::System.Drawing.Size(49, 13);
            this.label4.TabIndex = 157;
            this.label4.Text = "Produtos";
            this.label3.AutoSize = true;
            this.label3.BackColor = global::System.Drawing.Color.Transparent;
            this.label3.ForeColor = global::System.Drawing.Color.Black;
            this.label3.Location = new global::System.Drawing.Point(19, 117);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size(43, 13);
            this.label3.TabIndex = 158;
            this.label3.Text = "Vendas";
            this.label8.Anchor = (global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left);
            this.label8.AutoSize = true;
            this.label8.BackColor = global::System.Drawing.Color.Transparent;
            this.label8.ForeColor = global::System.Drawing.Color.Black;
            this.label8.Location = new global::System.Drawing.Point(16, 492);
            this.label8.Name = "label8";
            this.label8.Size = new global::System.Drawing.Size(66, 13);
            this.label8.TabIndex = 162;
            this.label8.Text = "Pagamentos";
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new global::System.Drawing.Size(994, 629);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dgvPagamentos);
            this.Controls.Add(this.dgvProdutos);
            this.Controls.Add(this.dgvVendas);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((global::System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "BuscaCancelamentoVendas";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Busca Cancelamento de Vendas";
            this.WindowState = global::System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new global::System.EventHandler(this.BuscaCancelamentoVendas_Load);
            this.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.BuscaCancelamentoVendas_KeyDown);
            this.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.BuscaCancelamentoVendas_KeyPress);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.dgvPagamentos).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dgvProdutos).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)this.dgvVendas).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
