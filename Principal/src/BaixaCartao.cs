/*
 * Settles card receivables against a bank account. The user picks a card (a Cliente row) and a
 * bank account through the Leave lookups on their name boxes. A search runs through
 * baseBuscaReceber, which zeroes the totals and checks the inputs, and then buscaReceber, which
 * reads the card's fee rate and fills dgvCliente row by row with gross and net values. Ticking
 * rows updates float running totals held in fields; btnDin_Click checks them before it calls
 * baixaReceber, which marks the ticked ContaReceber rows paid, records a credit bank movement,
 * optionally adds a fee ContaPagar with a debit movement, then clears the screen and reloads the
 * open list. Grid cells are read by position, so the column order built in InitializeComponent is
 * part of the contract between these methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Principal.Aplicacoes;
using Principal.Classes;

namespace Principal
{
    /// <summary>
    /// Lists a card operator's receivables (ContaReceber) by due-date range and marks ticked
    /// installments paid into a bank account. It can also create a ContaPagar entry for the card
    /// fee. Queries share one Conexao, which is closed and reopened around each read.
    /// </summary>
    public class BaixaCartao : Form
    {
        public string CodigoCaixa;
        /// <summary>
        /// The one Conexao behind the queries written in this form. Its conectar result is the
        /// connection that commands are built on, and the pattern desconectar, conectar, execute,
        /// desconectar recurs throughout.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared by the update and insert in baixaReceber. Its parameters are cleared before each
        /// use.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        CurrencyManager cm;
        private PrintDocument ImpressaoFatura;
        private txtData txbDataAtual;
        private PrintDocument ImpressaoCrediario;
        private PrintPreviewDialog previaImpressao;
        private ProgressBar progressBar1;
        private Label label19;
        private Label label37;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem baixarToolStripMenuItem;
        private Label label21;
        private MenuStrip menuStrip1;
        private Label label17;
        private RadioButton radioAbertos;
        private RadioButton radioTodos;
        private TextBox txbNomeCliente;
        private RadioButton radioPagos;
        private TextBox txbCodCliente;
        private GroupBox groupBox1;
        private Label label2;
        private Label label1;
        private Label label22;
        private Button btnBuscar;
        private GroupBox groupBox2;
        private Panel panel9;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private DataGridView dgvCliente;
        /// <summary>
        /// Column 0 of dgvCliente. Its cells hold the tick state that CellContentClick,
        /// chkSelecionarTodos_Click and baixaReceber read through Cells[0].
        /// </summary>
        private DataGridViewCheckBoxColumn x;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private Principal.Classes.BuscaParametroDinamico pd = new BuscaParametroDinamico();
        /// <summary>
        /// Used by baixaReceber to read the Nome of the Fornecedor whose code is set on the card,
        /// for the fee payable and the label of its bank movement.
        /// </summary>
        private Principal.Classes.BuscaCampoTabela busca = new BuscaCampoTabela();
        /// <summary>
        /// Public field. Inside baixaReceber, two locals named codigo hide it, so the title codes
        /// and the new payable code used there do not reach this field.
        /// </summary>
        public int codigo = 0;
        /// <summary>
        /// Running totals of the list and of the selection. The check box handlers keep them in
        /// step with the grid.
        /// </summary>
        float valortotalvenda = 0;
        /// <summary>
        /// Gross sum of the ticked rows, fed from grid column 6. btnDin_Click refuses to settle
        /// while it is zero or less, so it also serves as the test that something is selected.
        /// </summary>
        float valorselecionado = 0;
        /// <summary>
        /// Net sum of the ticked rows, fed from grid column 7. It is shown in
        /// txbTotalLiquidoSelecionado and used to derive the selected fee.
        /// </summary>
        float valorliquidoselecionado = 0;
        /// <summary>
        /// Comma-separated title codes settled in the current run. limpatela empties it.
        /// </summary>
        string codigoselecionado = "";
        private CheckBox chkSelecionarTodos;
        private TextBox lblTotal;
        private TextBox lblValorSelecinado;
        private ToolStrip toolStrip1;
        private ToolStripButton toolGravar;
        private ToolStripButton toolBuscar;
        private ToolStripButton toolLimpar;
        private TextBox txbCodConta;
        private TextBox txbNomeConta;
        private Label label24;
        private Button btnDin;
        private TextBox txbTaxa;
        private Label label3;
        private TextBox txbTotalLiquido;
        private Label label4;
        private TextBox txbTaxaTotal;
        private Label label5;
        private Label label6;
        private Label label7;
        private Panel panel1;
        /// <summary>
        /// Settlement date. baixaReceber writes it as DataPagamento of the settled rows and as the
        /// date of the bank movements and the fee payable, and it must pass the bank period check.
        /// </summary>
        private Principal.Classes_TextBox.txtDataBranco txbDataBaixa;
        private DataGridViewTextBoxColumn Sit;
        private DataGridViewTextBoxColumn Titulo;
        private DataGridViewTextBoxColumn Venda;
        private DataGridViewTextBoxColumn Movimento;
        private DataGridViewTextBoxColumn Vencimento;
        private DataGridViewTextBoxColumn Valor;
        private DataGridViewTextBoxColumn VLLiquido;
        private DataGridViewTextBoxColumn Autorizacao;
        private DataGridViewTextBoxColumn Parcela;
        private DataGridViewTextBoxColumn TotParc;
        private DataGridViewTextBoxColumn Pagamento;
        private DataGridViewTextBoxColumn ValorPago;
        /// <summary>
        /// Editable selected fee. Its Leave handler recomputes the net from it. Its text, converted
        /// to dot-decimal, becomes the value of the fee payable and of the debit bank movement.
        /// </summary>
        private Principal.Classes_TextBox.txtValor txbTaxaTotalSelecionado;
        /// <summary>
        /// Editable selected net. Its Leave handler recomputes the fee from it, so the three
        /// selected boxes keep gross = net + fee after a manual edit.
        /// </summary>
        private Principal.Classes_TextBox.txtValor txbTotalLiquidoSelecionado;
        private Panel panel3;
        private Label label13;
        /// <summary>
        /// End of the inclusive due-date range. Together with dateInicio it is parsed again by
        /// buscaReceber and sent as yyyy-MM-dd.
        /// </summary>
        private txtData dateFim;
        private txtData dateInicio;
        private Label label8;
        private IContainer components = null;
        /// <summary>
        /// Builds the controls only. The shared command gets its connection, and the screen its
        /// default values, in BaixaCartao_Load.
        /// </summary>
        public BaixaCartao()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults: the settlement and current dates are today, the open list is selected, and the
        /// due-date range spans 01/01/2000 to 01/01/2030.
        /// </summary>
        private void BaixaCartao_Load(object sender, EventArgs e)
        {
            // comando is bound to the connection here, once. baixaReceber later reuses it and
            // swaps only its CommandText and parameters.
            comando.Connection = conn.conectar();

            // Parametros.ini is looked for in the process's current directory, which is not
            // necessarily the folder of the executable.
            IniFile iniFile = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
            string terminal = iniFile.IniReadValue("CAIXA", "Terminal");

            // Both date boxes get today as dd/MM/yyyy, the same text form that the later
            // DateTime.Parse calls read back under the current culture.
            txbDataAtual.Text = DateTime.Now.ToString("dd/MM/yyyy");
            txbDataBaixa.Text = DateTime.Now.ToString("dd/MM/yyyy");
            // Setting Checked in code does not raise radioAbertos_Click, so limpatela does not run
            // on load.
            radioAbertos.Checked = true;
            // With these defaults, a search covers due dates from 2000 to the start of 2030 until
            // the user narrows the range.
            dateInicio.Text = "01/01/2000";
            dateFim.Text = "01/01/2030";
        }

        /// <summary>
        /// Reached from the F2 menu item and from the toolbar search button, both of which
        /// InitializeComponent wires to this handler.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            baseBuscaReceber();
        }

        private void BaixaCartao_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, the form sees keys before its controls do.
            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the form from any control, because KeyPreview sends the key here
                // before the focused control sees it.
                this.Close();
            }//esc
            if ((e.KeyCode == Keys.Return))
            {
                // Enter moves focus like Tab, and Shift+Enter like Shift+Tab.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void dgvCliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }//esc
            if ((e.KeyCode == Keys.Return))
            {
            }
            if (e.KeyCode == Keys.Space) // espaço
            {
                MessageBox.Show("Não pode usar o espaço");
            }
        }

        private void BaixaCartao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char)Keys.Return)
            {
                e.Handled = true; //tira som do enter do teclado
            }
        }

        /// <summary>
        /// Same path as F2: baseBuscaReceber validates the inputs and resets the totals before the
        /// grid is reloaded.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            baseBuscaReceber();
        }

        private void txbCodCliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }//esc
            // Enter in the code box runs the code lookup. An empty box opens the client search
            // dialog instead.
            if ((e.KeyCode == Keys.Return))
            {
                BuscaCliente(); 
            }

        }

        /// <summary>
        /// Keeps the selection totals in step with a single check box click.
        /// chkSelecionarTodos_Click sets them in bulk, and baixaReceber resets them after settling.
        /// </summary>
        public void dgvCliente_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks in other columns, and on the header (row index -1), leave the totals alone.
            if (e.ColumnIndex == dgvCliente.Columns["x"].Index && e.RowIndex >= 0) //select a linha com checkbox
            {
                // Commits the pending check so Cells[0] holds the state after the click. Before
                // EndEdit it still holds the previous state.
                dgvCliente.EndEdit();
                // A committed tick reads as the text "True". Any other value goes to the subtract
                // branch.
                if (dgvCliente.Rows[e.RowIndex].Cells[0].Value.ToString() == "True")
                {
                    // Adds the row's gross (column 6) and net (column 7) to the running selection
                    // totals. Unticking subtracts them in the branch below.
                    valorselecionado = valorselecionado + (float.Parse(dgvCliente.Rows[e.RowIndex].Cells[6].Value.ToString()));
                    valorliquidoselecionado = valorliquidoselecionado + (float.Parse(dgvCliente.Rows[e.RowIndex].Cells[7].Value.ToString()));
                    lblValorSelecinado.Text = valorselecionado.ToString("N2");
                    txbTotalLiquidoSelecionado.Text = valorliquidoselecionado.ToString("N2");
                    // Guards the float.Parse calls below against an empty box.
                    if (txbTotalLiquidoSelecionado.Text == "")
                        txbTotalLiquidoSelecionado.Text = "0,00";
                    if (lblValorSelecinado.Text == "")
                        lblValorSelecinado.Text = "0,00";
                    // The selected fee is gross minus net, both read back from the boxes. For
                    // example, 100,00 gross and 97,50 net give a fee of 2,50.
                    txbTaxaTotalSelecionado.Text = (float.Parse(lblValorSelecinado.Text) - float.Parse(txbTotalLiquidoSelecionado.Text)).ToString("N2");
                }
                else
                {
                    // Unticking takes back what ticking added. A row of 100,00 gross and 97,50 net
                    // removes exactly those amounts, so ticking and then unticking one row returns
                    // the totals to where they were.
                    valorselecionado = valorselecionado - (float.Parse(dgvCliente.Rows[e.RowIndex].Cells[6].Value.ToString()));
                    valorliquidoselecionado = valorliquidoselecionado - (float.Parse(dgvCliente.Rows[e.RowIndex].Cells[7].Value.ToString()));
                    lblValorSelecinado.Text = valorselecionado.ToString("N2");
                    txbTotalLiquidoSelecionado.Text = valorliquidoselecionado.ToString("N2");
                    if (txbTotalLiquidoSelecionado.Text == "")
                        txbTotalLiquidoSelecionado.Text = "0,00";
                    if (lblValorSelecinado.Text == "")
                        lblValorSelecinado.Text = "0,00";
                    txbTaxaTotalSelecionado.Text = (float.Parse(lblValorSelecinado.Text) - float.Parse(txbTotalLiquidoSelecionado.Text)).ToString("N2");
                }
            }
        }
        private void baixarToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Marks the ticked installments paid on the settlement date. It requires a bank account, a
        /// date inside the allowed bank period and the open list, and asks for confirmation before
        /// writing.
        /// </summary>
        private void baixaReceber()
        {
            // An empty code means the account lookup did not resolve. Focus goes to the name box
            // because txbCodConta is disabled and takes no input.
            if (txbCodConta.Text == "")
            {
                MessageBox.Show("Insira uma conta para continuar!");
                txbNomeConta.Focus();
            }
            else
            {
                DateTime data;
                // One variable receives all three parses because only success matters here. The
                // first bad date stops the checks, and the values are parsed again later with
                // DateTime.Parse.
                if (!DateTime.TryParse(txbDataBaixa.Text, out data) || !DateTime.TryParse(dateInicio.Text, out data) || !DateTime.TryParse(dateFim.Text, out data))
                {
                    MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Principal.Classes.MovimentacaoBancaria movbanc = new Principal.Classes.MovimentacaoBancaria();
                // The settlement date must fall inside the period allowed for bank movements;
                // otherwise nothing is written.
                bool dentroPrazo = movbanc.verificaMovimentacaoDentroPrazo("", "", parametros.CodEmpresa, "", "", txbDataBaixa.Text);
                if(dentroPrazo == false)
                {
                    MessageBox.Show("Movimentação não pode ser alterada por estar fora do prazo na movimentação bancária!!!");
                    return;
                }
                // Settling is only offered on the open list. The paid and all lists stop here with
                // a message.
                if (radioAbertos.Checked == true)
                {
                    // Yes is the default button, so pressing Enter confirms the settlement.
                    DialogResult alterar = MessageBox.Show("Deseja realmente baixar os cartões selecionados?", "Baixar", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    // DialogResult.Yes prints as "Yes", which ToUpper turns into "YES". Answering
                    // No leaves the grid and the database as they were.
                    if (alterar.ToString().ToUpper() == "YES")
                    {
                        string dataatual = txbDataAtual.Text;
                        // The dd/MM/yyyy text is parsed with the current culture and rewritten as
                        // yyyy-MM-dd for the SQL parameters.
                        dataatual = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");

                        string dataalt = txbDataBaixa.Text;
                        // This yyyy-MM-dd settlement date is what the update, both bank movements
                        // and the payable's three date columns receive.
                        dataalt = DateTime.Parse(txbDataBaixa.Text).ToString("yyyy-MM-dd");

                        // Stays "N" unless the clearance dialog answers "S". Any other answer also
                        // gives "N".
                        string compensado = "N";

                        if (txbCodConta.Text != "")
                        {
                            // Asks whether the bank entries are already cleared. The answer, "S"
                            // or "N", goes into both entries created below.
                            Principal.Aplicacoes.MensagemCompensarBanco msgs = new MensagemCompensarBanco();
                            msgs.ShowDialog();
                            if (msgs.opcao == "S")
                                compensado = "S";
                            else
                                compensado = "N";
                        }

                        // Filled from the card's Cliente row when the fee payable is enabled. The
                        // ContaPagar insert near the end reads these same variables, so both
                        // places depend on this one read.
                        string codigoPlanoContas = "";
                        string codigoCentroCusto = "";
                        string codigoFornecedor = "";
                        string nomeFornecedor = "";
                        // The fee-payable setting is read here, before any update. A card with no
                        // chart of accounts, cost centre or supplier then stops the settlement
                        // while no installment has been marked paid yet. The setting is read again
                        // further down to create the payable.
                        if (pd.buscaParametroDinamico("GERAR_CONTA_PAGAR_TAXA_CARTAO", parametros.CodEmpresa, "FINANCEIRO", "GERAR CONTAS A PAGAR DA TAXA DO CARTÃO QUANDO O CARTÃO FOR BAIXADO (SERÁ GERADO E LANÇADO NA CONTA BANCÁRIA), S=SIM, N=NÃO, PADRÃO:N", "N") == "S")
                        {
                            // A zero selected fee skips these checks, and the identical test
                            // further down skips the payable as well. The fee text is parsed with
                            // the current culture.
                            if (float.Parse(txbTaxaTotalSelecionado.Text) != 0)
                            {
                                conn.desconectar();
                                // isnull turns missing values into '' or 0, so the checks below
                                // see "" or "0" rather than null. The loop keeps the values of the
                                // last row returned.
                                string sql54 = "select isnull(CodPlanoContas, '') as CodPlanoContas, isnull(CodCentroCusto,0) as CodCentroCusto, isnull(CodFornecedor, 0) as CodFornecedor from Cliente where Codigo = @codigo";
                                SqlCommand cmd54 = new SqlCommand(sql54, conn.conectar());
                                // The card code is passed as the text of txbCodCliente and
                                // compared with Codigo by the server.
                                cmd54.Parameters.AddWithValue("@codigo", txbCodCliente.Text);
                                conn.conectar();
                                SqlDataReader dr54 = cmd54.ExecuteReader();
                                if (dr54.HasRows)
                                {
                                    while (dr54.Read())
                                    {
                                        codigoPlanoContas = dr54["CodPlanoContas"].ToString();
                                        codigoCentroCusto = dr54["CodCentroCusto"].ToString();
                                        codigoFornecedor = dr54["CodFornecedor"].ToString();
                                        // The supplier name is looked up while the row is read,
                                        // even for a supplier code of 0. The checks below reject
                                        // that case afterwards.
                                        nomeFornecedor = busca.buscaCampoTabela("Nome", "Fornecedor", codigoFornecedor);
                                    }
                                }
                                conn.desconectar();
                                // These returns happen before the update loop, leaving the ticks,
                                // totals and grid as they were, so the user can complete the card
                                // record and press Baixar again.
                                if (codigoPlanoContas == "")
                                {
                                    MessageBox.Show("Sistema configurado para gerar contas a pagar da taxa, porém não está cadastrado o plano de contas e centro de custo no cartão!");
                                    return;
                                }
                                // codigoCentroCusto comes from isnull(...,0), so it is "0" when no cost
                                // centre is set.
                                if (int.Parse(codigoCentroCusto) == 0)
                                {
                                    MessageBox.Show("Sistema configurado para gerar contas a pagar da taxa, porém não está cadastrado o plano de contas e centro de custo no cartão!");
                                    return;
                                }
                                if (int.Parse(codigoFornecedor) == 0)
                                {
                                    MessageBox.Show("Sistema configurado para gerar contas a pagar da taxa, porém não está cadastrado o Fornecedor no cartão!");
                                    return;
                                }
                            }
                        }

                        string valortot = lblValorSelecinado.Text;
                        // Turns the N2 text into a dot-decimal string for SQL. "1.234,56" first
                        // loses the thousands dot, giving "1234,56", and then the comma becomes a
                        // dot, giving "1234.56". The order matters, because swapping first would
                        // leave both separators as dots.
                        valortot = valortot.Replace(".", "");
                        valortot = valortot.Replace(',', '.');
                        string valortot1 = txbTotalLiquidoSelecionado.Text;
                        valortot1 = valortot1.Replace(".", "");
                        valortot1 = valortot1.Replace(',', '.');
                        // Fee total in dot-decimal form. It becomes Valor and ValorPago of the
                        // ContaPagar and the amount of the debit bank movement.
                        string valortot2 = txbTaxaTotalSelecionado.Text;
                        valortot2 = valortot2.Replace(".", "");
                        valortot2 = valortot2.Replace(',', '.');


                        progressBar1.Minimum = 0;
                        // cont runs from 0 to Count - 1, so Maximum is set to the last row index.
                        progressBar1.Maximum = dgvCliente.Rows.Count - 1;
                        int cont = 0;
                        // Every grid row is visited, ticked or not, so the progress bar moves once
                        // per row.
                        foreach (DataGridViewRow row in dgvCliente.Rows)
                        {
                            // cont stays within 0 to Count - 1, the range set on the bar above.
                            progressBar1.Value = cont;
                            // Cell 0 belongs to the x check box column, and the cast depends on
                            // that column coming first.
                            DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)row.Cells[0];
                            // Inverts every row's check box as it goes, so a row the user ticked
                            // reads false here and an unticked or never-touched row (null) reads
                            // true. The test below therefore treats false as "selected".
                            chk.Value = !(chk.Value != null && (Boolean)chk.Value);
                            object c = chk.Value;
                           
                            // Only rows that were ticked before the inversion reach this branch.
                            // Each one is marked paid with its gross value from column 6, keyed by
                            // the title code in column 2.
                            if (c is bool && (bool)c == false)
                            {
                                codigoselecionado = codigoselecionado + dgvCliente.Rows[chk.RowIndex].Cells[2].Value.ToString() + ",";

                                // Same separator conversion as the totals above: "1.234,56"
                                // becomes "1234.56".
                                string valorSomaBx = dgvCliente.Rows[chk.RowIndex].Cells[6].Value.ToString();
                                valorSomaBx = valorSomaBx.Replace(".", "");
                                valorSomaBx = valorSomaBx.Replace(',', '.');

                                // Column 2 holds the title code, which buscaReceber added to the
                                // grid as an int. It is the key of the update.
                                int codigo = int.Parse(dgvCliente.Rows[chk.RowIndex].Cells[2].Value.ToString());
                                
                                // Each ticked row is written by its own ExecuteNonQuery between
                                // conectar and desconectar. Rows already updated stay paid if a
                                // later row throws.
                                conn.conectar();

                                // comando is shared, so the previous row's parameters are removed
                                // before these are added; otherwise the parameter names would
                                // repeat.
                                comando.Parameters.Clear();
                                comando.CommandText = "update ContaReceber set DataPagamento = @dataPagamento, ValorPago = @valorPago, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @usuario where codigo = @codigo";
                                comando.Parameters.AddWithValue("@dataPagamento", dataalt);
                                // ValorPago receives the row's gross value from column 6, not its
                                // net, as a dot-decimal string.
                                comando.Parameters.AddWithValue("@valorPago", valorSomaBx);
                                // A null user name is sent as an empty string.
                                comando.Parameters.AddWithValue("@usuario", parametros.usuario ?? "");
                                comando.Parameters.AddWithValue("@codigo", codigo);
                                comando.ExecuteNonQuery();

                                conn.desconectar();
                            }
                            cont++;
                        }
                        // Drops the trailing comma the loop appends, so "12,15," becomes "12,15".
                        // This is the list of settled title codes passed to the bank entries.
                        codigoselecionado = codigoselecionado.Remove(codigoselecionado.Length - 1);


                        // Both the account code and its name must be present for the credit
                        // movement to be recorded.
                        if (txbCodConta.Text != "" && txbNomeConta.Text != "")
                        {

                            if (txbCodConta.Text != "" && txbNomeConta.Text != "")
                            {
                                try
                                {
                                    Principal.Classes.MovimentacaoBancaria movimentacao = new Principal.Classes.MovimentacaoBancaria();
                                    // Bank entry for the gross selected total, carrying the list
                                    // of settled title codes. A failure here is only shown to the
                                    // user, and the installments updated above remain paid.
                                    int nota = movimentacao.insereMovimentacaoBancaria(
                                                         txbCodConta.Text, txbNomeCliente.Text, "-1", "1", "C",
                                                         dataalt,
                                                         dataalt, compensado, "N", dataalt, valortot,
                                                         "", "", "S", "", "1", codigoselecionado);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "Não inseriu no banco");
                                }
                            }
                        }
                        // Second reading of the same setting. The fee payable and its bank entry
                        // are created only after every selected installment is marked paid and the
                        // gross entry is recorded.
                        if (pd.buscaParametroDinamico("GERAR_CONTA_PAGAR_TAXA_CARTAO", parametros.CodEmpresa, "FINANCEIRO", "GERAR CONTAS A PAGAR DA TAXA DO CARTÃO QUANDO O CARTÃO FOR BAIXADO (SERÁ GERADO E LANÇADO NA CONTA BANCÁRIA), S=SIM, N=NÃO, PADRÃO:N", "N") == "S")
                        {
                            if (float.Parse(txbTaxaTotalSelecionado.Text) != 0)
                            {
                                conn.desconectar();
                                // Removes the parameters left by the last update before comando is
                                // reused for the insert.
                                comando.Parameters.Clear();

                                conn.conectar();
                                // SELECT SCOPE_IDENTITY() in the same batch returns the identity
                                // of the row just inserted, which ExecuteScalar then picks up.
                                comando.CommandText = "INSERT INTO ContaPagar(DataMovimento, DataVencimento, CodFornecedor, NomeFornecedor, Valor, Parcela, TotalParcela, Observacao, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodCentroCusto, CodPlanoContas, CodConta, NomeConta, DataPagamento, ValorPago) VALUES (@dataBaixa, @dataBaixa, @codFornecedor, @nomeFornecedor, @valorTaxa, 1, 1, 'TAXA DE CARTÃO GERADO DA BAIXA', @codEmp, getdate(), @usuario, @codCentroCusto, @codPlanoContas, @codConta, @nomeConta, @dataBaixa, @valorTaxa); SELECT SCOPE_IDENTITY()";
                                comando.Parameters.AddWithValue("@dataBaixa", dataalt);
                                // The same fee total goes to Valor and ValorPago, and
                                // DataPagamento is the settlement date, so the payable is created
                                // already paid.
                                comando.Parameters.AddWithValue("@valorTaxa", valortot2);
                                comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                                // Supplier, cost centre and chart of accounts are the values read
                                // from the card before the updates.
                                comando.Parameters.AddWithValue("@codFornecedor", codigoFornecedor);
                                comando.Parameters.AddWithValue("@nomeFornecedor", nomeFornecedor ?? "");
                                comando.Parameters.AddWithValue("@usuario", parametros.usuario ?? "");
                                comando.Parameters.AddWithValue("@codCentroCusto", codigoCentroCusto);
                                comando.Parameters.AddWithValue("@codPlanoContas", codigoPlanoContas);
                                comando.Parameters.AddWithValue("@codConta", txbCodConta.Text);
                                comando.Parameters.AddWithValue("@nomeConta", txbNomeConta.Text);
                                // ExecuteScalar returns the first column of the first row, here
                                // the SCOPE_IDENTITY value as a decimal, which Convert.ToInt32
                                // below turns into an int.
                                object novoCodigo = comando.ExecuteScalar();
                                conn.desconectar();

                                // The code returned by the insert above is the code of the
                                // payable just created. It is linked to the fee's bank
                                // entry.
                                int codigo = Convert.ToInt32(novoCodigo);

                                // The credit and debit movements share the account, dates and
                                // clearance flag. This one is labelled with the supplier name
                                // followed by " - TAXA CARTÃO".
                                Principal.Classes.MovimentacaoBancaria movimentacao = new Principal.Classes.MovimentacaoBancaria();
                                // Bank entry for the fee total, linked to the payable found above
                                // and to the same title codes.
                                int nota = movimentacao.insereMovimentacaoBancaria(
                                                     txbCodConta.Text, nomeFornecedor + " - TAXA CARTÃO", codigo.ToString(), "2", "D",
                                                     dataalt,
                                                     dataalt, compensado, "N", dataalt, valortot2,
                                                     "", "", "S", "", "1", codigoselecionado);

                            }
                        }

                        // Clears the form, resets the running totals and reloads the list, so the
                        // installments just settled drop out of the open list. limpatela also
                        // empties the bank account, which must be chosen again for the next
                        // settlement.
                        limpatela();
                        // limpatela leaves valortotalvenda alone, so it is zeroed here before
                        // buscaReceber adds the reloaded rows to it.
                        valortotalvenda = 0;
                        valorselecionado = 0;
                        valorliquidoselecionado = 0;
                        lblValorSelecinado.Text = "0,00";
                        txbTotalLiquidoSelecionado.Text = "0,00";
                        txbTaxaTotalSelecionado.Text = "0,00";
                        // Reloads with the same card, due-date range and open list, none of which
                        // limpatela clears. The baseBuscaReceber checks are not run on this path.
                        buscaReceber();
                        // Clears the selected gross once more and empties the progress bar.
                        mensagemfinal();
                    }
                }
                else
                {
                    MessageBox.Show("Verifique se os títulos já estão baixados!");
                }
            }

        }
        private void txbDataFinal_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Runs as cells are painted and only recolours them. The values stay as buscaReceber added
        /// them.
        /// </summary>
        private void dgvCliente_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null && e.ColumnIndex == 6)
            {
            }
            else if (e.Value != null && e.ColumnIndex == 3 && e.Value.Equals("PAGO"))
            {
                // Cells in column 3 equal to "PAGO" are drawn white on blue.
                e.CellStyle.BackColor = Color.Blue;
                e.CellStyle.ForeColor = Color.White;
            }

            // Status column colours: ATZ on cyan, DIA on dark cyan.
            if (e.Value != null && e.ColumnIndex == 1 && e.Value.Equals("ATZ"))
            {
                e.CellStyle.BackColor = Color.Cyan;
                e.CellStyle.ForeColor = Color.Black;
            }
            else if (e.Value != null && e.ColumnIndex == 1 && e.Value.Equals("DIA"))
            {
                e.CellStyle.BackColor = Color.DarkCyan;
                e.CellStyle.ForeColor = Color.White;
            }
        }
        /// <summary>
        /// Code box lookup. An empty code opens the client search dialog. Otherwise the name comes
        /// from the Cliente row with that code, with no TipoCliente filter, unlike
        /// txbNomeCliente_Leave.
        /// </summary>
        private void BuscaCliente()
        {
            if ((txbCodCliente.Text == ""))
            {
                txbNomeCliente.Text = "";
                // Reset so that a dialog closed without a choice leaves 0 and the code box is not
                // changed.
                Principal.parametros.codigo = 0;
                PesquisaCliente bcli = new PesquisaCliente(false);
                bcli.ShowDialog();
                if (Principal.parametros.codigo != 0)
                    txbCodCliente.Text = Principal.parametros.codigo.ToString();
            }
            else
            {
                try
                {
                    conn.desconectar();
                    // SELECT * ties the name to column position 5 of Cliente, so a change in that
                    // table's column order changes what is shown here.
                    String Sql = "SELECT * FROM Cliente WHERE codigo = @codigo";
                    SqlCommand cmd9 = new SqlCommand(Sql, conn.conectar());
                    cmd9.Parameters.AddWithValue("@codigo", txbCodCliente.Text);
                    conn.conectar();
                    using (IDataReader dr = cmd9.ExecuteReader())
                    {
                        // The result of Read is not checked. With no row, dr[5] throws, and the
                        // catch reports the record as not found.
                        dr.Read();
                        txbNomeCliente.Text = dr[5].ToString();
                    }
                    conn.desconectar();
                }
                catch (Exception)
                {
                    txbCodCliente.Focus();
                    txbNomeCliente.Text = "";
                    MessageBox.Show("Registro Não Encontrado !!!", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Resets the inputs, the totals shown and the selection running totals, but not the grid
        /// rows or the list total. Callers clear those themselves.
        /// </summary>
        private void limpatela() 
        {
            txbNomeCliente.Focus();
            txbTaxa.Text = "0,00";
            txbTotalLiquidoSelecionado.Text = "0,00";
            txbTaxaTotalSelecionado.Text = "0,00";
            chkSelecionarTodos.Checked = false;
            codigoselecionado = "";
            valorselecionado = 0;
            valorliquidoselecionado = 0;
            txbCodConta.Text = "";
            txbNomeConta.Text = "";
            txbTotalLiquido.Text = "0,00";
            lblTotal.Text = "0,00";
            txbTaxaTotal.Text = "0,00";
            
            // The settlement date returns to today, dropping a date typed for an earlier
            // settlement.
            txbDataBaixa.Text = DateTime.Now.ToString("dd/MM/yyyy");

        }

        /// <summary>
        /// Clears the selected gross and the progress bar after a settlement. baixaReceber has
        /// already zeroed the other totals.
        /// </summary>
        private void mensagemfinal()
        {
            valorselecionado = 0;
            progressBar1.Value = 0;
        }
        private void txbNomeCliente_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Fills dgvCliente for the card in txbCodCliente with the list chosen by the radio
        /// buttons, then sets the gross, net and fee totals. The card's rate is read first because
        /// each row's net depends on it. Callers zero valortotalvenda first, since the rows are
        /// added to it.
        /// </summary>
        public void buscaReceber()
        {
            // Columns 1 to 11 are relocked after the grid is unlocked, so their values cannot be
            // edited.
            dgvCliente.ReadOnly = false;
            // Column 0, the x check box, is left out so rows can still be ticked. Column 12 keeps
            // the ReadOnly set on it in InitializeComponent.
            dgvCliente.Columns[1].ReadOnly = true;
            dgvCliente.Columns[2].ReadOnly = true;
            dgvCliente.Columns[3].ReadOnly = true;
            dgvCliente.Columns[4].ReadOnly = true;
            dgvCliente.Columns[5].ReadOnly = true;
            dgvCliente.Columns[6].ReadOnly = true;
            dgvCliente.Columns[7].ReadOnly = true;
            dgvCliente.Columns[8].ReadOnly = true;
            dgvCliente.Columns[9].ReadOnly = true;
            dgvCliente.Columns[10].ReadOnly = true;
            dgvCliente.Columns[11].ReadOnly = true;

            conn.desconectar();
            // isnull gives 0 for a card with no rate. That shows as 0,00 and leaves net equal to
            // gross.
            string sql2 = "select isnull(TaxaCartao,0) as TaxaCartao from Cliente where Codigo = @codigo";
            SqlCommand cmd2 = new SqlCommand(sql2, conn.conectar());
            cmd2.Parameters.AddWithValue("@codigo", txbCodCliente.Text);
            conn.conectar();
            // With no Cliente row, the rate box keeps the 0,00 set by baseBuscaReceber or
            // limpatela, so each net equals its gross.
            SqlDataReader dr2 = cmd2.ExecuteReader();
            if (dr2.HasRows)
            {
                while (dr2.Read())
                {
                    // ToString and float.Parse both use the current culture, so the rate keeps its
                    // decimal separator through the round trip.
                    float taxa = float.Parse(dr2["TaxaCartao"].ToString());
                    // The N2 text stored here is parsed again for each row. A zero rate under a
                    // comma culture gives "0,00", which picks the no-fee path.
                    txbTaxa.Text = taxa.ToString("N2");
                }
            }
            conn.desconectar();
            // The grid is filled row by row, so any bound source is dropped before the rows are
            // cleared.
            dgvCliente.DataSource = null;
            dgvCliente.Rows.Clear();
            dgvCliente.Refresh();
            //TOTOS
            if (radioTodos.Checked == true)
            {

                // The dd/MM/yyyy texts are rewritten as yyyy-MM-dd and placed in the SQL text as
                // literals for the Between.
                string data01 = DateTime.Parse(dateInicio.Text).ToString("yyyy-MM-dd");
                string data02 = DateTime.Parse(dateFim.Text).ToString("yyyy-MM-dd");

                conn.desconectar();
                // Status for this list: unpaid and due later is DIA, and unpaid and due earlier is
                // ATZ. Paid rows are ATZ when paid before or after the due date and DIA when paid
                // on it. The due-date range is inclusive, and the newest due dates come first.
                string sql = "SELECT case when DataPagamento is null and DataVencimento > Getdate() then 'DIA' when DataPagamento is null and DataVencimento < GETDATE() then 'ATZ' when DataPagamento < DataVencimento then 'ATZ' when DataPagamento is not null and DataPagamento > DataVencimento then 'ATZ' when DataPagamento = DataVencimento then 'DIA'  end as Situ, Codigo, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103 ) as DataVencimento, REPLACE(Valor, '.', ',') as Valor, Parcela, TotalParcela, convert(varchar, DataPagamento, 103) as DataPagamento, REPLACE(ValorPago, '.', ',') as ValorPago, isnull(CodVendaC,0) Venda, AutorizacaoCartao FROM ContaReceber "
                           + "where CodCliente = @codCliente and DataVencimento Between '" + data01 + "' and '" + data02 + "' order by ContaReceber.DataVencimento desc";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                conn.conectar();
                // An empty result shows a message and returns with the grid left empty.
                SqlDataReader dr = cmd.ExecuteReader();
                if (!dr.HasRows)
                {
                    MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    conn.desconectar();
                    txbNomeCliente.Focus();
                    return;
                }

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The query swaps the decimal dot for a comma, so the value parses under a
                        // culture with a comma decimal separator. The "0,00" defaults on this
                        // screen assume the same form.
                        float valorBruto = float.Parse(dr["Valor"].ToString());
                        valortotalvenda = valorBruto + valortotalvenda;
                        lblTotal.Text = valortotalvenda.ToString("N2");
                        float valorPago;
                        // A null ValorPago comes back as an empty string and is shown as 0,00.
                        if (dr["ValorPago"].ToString() == "")
                        {
                            valorPago = 0;
                        }
                        else
                        {
                            valorPago = float.Parse(dr["ValorPago"].ToString());
                        }

                        float valortaxa = 0;
                        // Net after the card fee. A gross of 200,00 at a rate of 2,50 gives 200 -
                        // 200 × 2,5 / 100 = 195,00. A rate of "0,00" keeps net equal to gross.
                        if (txbTaxa.Text != "0,00")
                            valortaxa = valorBruto - ((valorBruto * float.Parse(txbTaxa.Text)) / 100);
                        else
                            valortaxa = valorBruto;
                        // The cell order must match the grid columns. They are: 0 check box, 1
                        // status, 2 title code, 3 sale, 4 movement date, 5 due date, 6 gross, 7
                        // net, 8 authorization, 9 installment, 10 total installments, 11 payment
                        // date, 12 amount paid. Other methods read cells 2, 6 and 7 by index.
                        dgvCliente.Rows.Add(null, dr["Situ"].ToString(), Convert.ToInt32(dr["Codigo"]), Convert.ToInt32(dr["Venda"]),
                        dr["DataMovimento"].ToString(), dr["DataVencimento"].ToString(), valorBruto.ToString("N2"), valortaxa.ToString("N2"),
                        dr["AutorizacaoCartao"].ToString(), dr["Parcela"].ToString(), dr["TotalParcela"].ToString(), dr["DataPagamento"].ToString(), valorPago.ToString("N2"));
                        // ClearSelection after each Add leaves no row highlighted, so full-row
                        // selection does not mark the last row added.
                        dgvCliente.ClearSelection();
                    }
                }
            }
            //PAGOS
            else if (radioPagos.Checked == true)
            {

                // Same date conversion as in the all list.
                string data01 = DateTime.Parse(dateInicio.Text).ToString("yyyy-MM-dd");
                string data02 = DateTime.Parse(dateFim.Text).ToString("yyyy-MM-dd");

                conn.desconectar();
                // Paid list: DIA when paid before the due date, otherwise ATZ. Rows are ordered by
                // payment date, newest first.
                string sql = "select case when DataPagamento < DataVencimento then 'DIA' else 'ATZ' end as Situ, Codigo, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103 ) as DataVencimento, REPLACE(Valor, '.', ',') as Valor, Parcela, TotalParcela, convert(varchar, DataPagamento, 103) as DataPagamento, REPLACE(ValorPago, '.', ',') as ValorPago, isnull(CodVendaC,0) Venda, AutorizacaoCartao FROM ContaReceber "
                            + "where CodCliente = @codCliente and DataPagamento is not null and DataVencimento Between '" + data01 + "' and '" + data02 + "' order by ContaReceber.DataPagamento desc";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                conn.conectar();
                SqlDataReader dr = cmd.ExecuteReader();
                if (!dr.HasRows)
                {
                    MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    conn.desconectar();
                    txbNomeCliente.Focus();
                    return;
                }

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Same per-row work as in the all list: gross, running total, paid amount
                        // and net at the card's rate.
                        float valorBruto = float.Parse(dr["Valor"].ToString());
                        valortotalvenda = valorBruto + valortotalvenda;
                        lblTotal.Text = valortotalvenda.ToString("N2");
                        float valorPago;
                        if (dr["ValorPago"].ToString() == "")
                        {
                            valorPago = 0;
                        }
                        else
                        {
                            valorPago = float.Parse(dr["ValorPago"].ToString());
                        }
                        float valortaxa = 0;
                        if (txbTaxa.Text != "0,00")
                            valortaxa = valorBruto - ((valorBruto * float.Parse(txbTaxa.Text)) / 100);
                        else
                            valortaxa = valorBruto;
                        dgvCliente.Rows.Add(null, dr["Situ"].ToString(), Convert.ToInt32(dr["Codigo"]), Convert.ToInt32(dr["Venda"]),
                         dr["DataMovimento"].ToString(), dr["DataVencimento"].ToString(), valorBruto.ToString("N2"), valortaxa.ToString("N2"), dr["AutorizacaoCartao"], dr["Parcela"].ToString(), dr["TotalParcela"].ToString(), dr["DataPagamento"].ToString(), valorPago.ToString("N2"));

                        dgvCliente.ClearSelection();
                    }
                }
            }
            //ABERTOS
            else
            {
                // This branch has no desconectar of its own before the command. The connection was
                // closed by the desconectar after the rate query.
                string data01 = DateTime.Parse(dateInicio.Text).ToString("yyyy-MM-dd");
                string data02 = DateTime.Parse(dateFim.Text).ToString("yyyy-MM-dd");

                // Open list: DIA when the due date is not yet past, otherwise ATZ. Rows are
                // ordered by due date, oldest first.
                string sql = "select CAST ( CASE WHEN DataVencimento >= GETDATE() THEN 'DIA' Else 'ATZ' END AS VARCHAR) AS Sit, Codigo, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103 ) as DataVencimento, REPLACE(Valor, '.', ',') as Valor, Parcela, TotalParcela, convert(varchar, DataPagamento, 103) as DataPagamento, REPLACE(ValorPago, '.', ',') as ValorPago, isnull(CodVendaC,0) Venda, AutorizacaoCartao FROM ContaReceber "
                            + "where CodCliente = @codCliente and DataPagamento is null and DataVencimento Between '" + data01 + "' and '" + data02 + "' order by ContaReceber.DataVencimento ";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@codCliente", txbCodCliente.Text);
                conn.conectar();
                // Open rows have no DataPagamento, so the payment date cell is empty and the paid
                // amount shows 0,00.
                SqlDataReader dr = cmd.ExecuteReader();
                if (!dr.HasRows)
                {
                    MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    conn.desconectar();
                    txbNomeCliente.Focus();
                    return;
                }

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        float valorBruto = float.Parse(dr["Valor"].ToString());
                        valortotalvenda = valorBruto + valortotalvenda;
                        lblTotal.Text = valortotalvenda.ToString("N2");
                        float valorPago;
                        if (dr["ValorPago"].ToString() == "")
                        {
                            valorPago = 0;
                        }
                        else
                        {
                            valorPago = float.Parse(dr["ValorPago"].ToString());
                        }

                        float valortaxa = 0;
                        // For example, a rate of 3,00 on a gross of 50,00 gives 50 - 1,5 = 48,50
                        // net.
                        if (txbTaxa.Text != "0,00")
                            valortaxa = valorBruto - ((valorBruto * float.Parse(txbTaxa.Text)) / 100);
                        else
                            valortaxa = valorBruto;
                        // In this query the status column is named Sit, not Situ as in the other
                        // two lists.
                        dgvCliente.Rows.Add(null, dr["Sit"].ToString(), Convert.ToInt32(dr["Codigo"]), Convert.ToInt32(dr["Venda"]),
                        dr["DataMovimento"].ToString(), dr["DataVencimento"].ToString(), valorBruto.ToString("N2"), valortaxa.ToString("N2"),
                        dr["AutorizacaoCartao"].ToString(), dr["Parcela"].ToString(), dr["TotalParcela"].ToString(), dr["DataPagamento"].ToString(), valorPago.ToString("N2"));
                        dgvCliente.ClearSelection();
                    }
                }
            }
            // Totals are recomputed from the grid cells, replacing the running sum built while
            // reading. An empty cell counts as 0.
            txbTotalLiquido.Text = dgvCliente.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[7].Value ?? 0)).ToString("N2");
            // Gross is summed from column 6 the same way. Convert.ToDecimal parses the N2 text
            // with the current culture, so "1.234,56" counts as 1234,56.
            lblTotal.Text = dgvCliente.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
            // An empty result returned earlier, so this block sees a filled grid. The fee is gross
            // minus net: 1.000,00 gross and 975,00 net give 25,00.
            if (dgvCliente.Rows.Count > 0)
            {
                float taxaTotal = float.Parse(lblTotal.Text) - float.Parse(txbTotalLiquido.Text);
                txbTaxaTotal.Text = taxaTotal.ToString("N2");
                // When the net total is zero, the fee total is shown as 0,00 rather than the full
                // gross.
                if (float.Parse(txbTotalLiquido.Text) == 0)
                    txbTaxaTotal.Text = "0,00";
            }
            // Final desconectar after the list reader.
            conn.desconectar();
        }
        /// <summary>
        /// Starting point of a search. It zeroes the displayed totals and the selection, unticks
        /// the select-all box and checks the inputs, then calls buscaReceber. A failed check leaves
        /// the grid rows as they were.
        /// </summary>
        public void baseBuscaReceber()
        {
            valorselecionado = 0;
            valorliquidoselecionado = 0;
            lblValorSelecinado.Text = "0,00";
            txbTotalLiquidoSelecionado.Text = "0,00";
            txbTaxaTotalSelecionado.Text = "0,00";
            txbTotalLiquido.Text = "0,00";
            txbTaxaTotal.Text = "0,00";
            lblTotal.Text = "0,00";
            txbTaxa.Text = "0,00";
            chkSelecionarTodos.Checked = false;
            // Both dates must parse. A start date after the end date stops the search, and so does
            // an empty card operator name.
            DateTime data1;
            DateTime data2;
            if (!DateTime.TryParse(dateInicio.Text, out data1) || !DateTime.TryParse(dateFim.Text, out data2))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Equal dates pass, so a single-day range is allowed.
            if (DateTime.Compare(data1, data2) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (txbNomeCliente.Text == "")
            {
                MessageBox.Show("Cliente não pode ficar em branco!!!", "Aviso",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbCodCliente.Focus();
            }
            else
            {
                // valortotalvenda is accumulated while reading, so it starts at zero for each
                // search.
                valortotalvenda = 0;
                buscaReceber();
            }
        }
        private void chkSelecionarTodos_Click(object sender, EventArgs e)
        {
            if (chkSelecionarTodos.Checked == true)
            {
                foreach (DataGridViewRow row in dgvCliente.Rows)
                {
                    DataGridViewCheckBoxCell checkBox = row.Cells[0] as DataGridViewCheckBoxCell;
                    // Setting Value in code does not raise CellContentClick, so the totals are set
                    // in bulk below instead of row by row.
                    checkBox.Value = true;
                }
                // Selecting all takes the list totals, so the selection equals the whole grid,
                // with gross minus net as the fee.
                valorselecionado = float.Parse(lblTotal.Text);
                lblValorSelecinado.Text = valorselecionado.ToString("N2");
                valorliquidoselecionado = float.Parse(txbTotalLiquido.Text);
                txbTotalLiquidoSelecionado.Text = valorliquidoselecionado.ToString("N2");
                txbTaxaTotalSelecionado.Text = (float.Parse(lblValorSelecinado.Text) - float.Parse(txbTotalLiquidoSelecionado.Text)).ToString("N2");
            }
            else
            {
                foreach (DataGridViewRow row in dgvCliente.Rows)
                {
                    DataGridViewCheckBoxCell checkBox = row.Cells[0] as DataGridViewCheckBoxCell;
                    checkBox.Value = false;
                }
                // Unticking everything brings the selection back to zero, so the selected fee
                // shows 0,00.
                valorselecionado = float.Parse("0,00");
                lblValorSelecinado.Text = valorselecionado.ToString("N2");
                valorliquidoselecionado = float.Parse("0,00");
                txbTotalLiquidoSelecionado.Text = valorliquidoselecionado.ToString("N2");
                txbTaxaTotalSelecionado.Text = (float.Parse(lblValorSelecinado.Text) - float.Parse(txbTotalLiquidoSelecionado.Text)).ToString("N2");
            }
        }
        /// <summary>
        /// Resolves the typed card text when focus leaves the name box. It fills txbCodCliente,
        /// which buscaReceber and baixaReceber use as the card key.
        /// </summary>
        private void txbNomeCliente_Leave(object sender, EventArgs e)
        {
            try
            {
                // Emptying the name also empties the code.
                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    return;
                }
                // The shared flag parametros.inativo is set to "S" before either lookup, and the
                // dialog path sets it again.
                parametros.inativo = "S";

                // Text starting with a digit is looked up as a code, and any other text as part of
                // the name. Both lookups only match clients of type CARTAO.
                if (Char.IsDigit(txbNomeCliente.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        String Sql = "SELECT Codigo, Nome FROM Cliente WHERE codigo = @codigo and TipoCliente = 'CARTAO'";
                        SqlCommand cmd = new SqlCommand(Sql, conn.conectar());
                        // Text that starts with a digit is passed whole as the code. Something
                        // like "12AB" fails conversion on the server and ends in the catch.
                        cmd.Parameters.AddWithValue("@codigo", txbNomeCliente.Text);
                        conn.conectar();
                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            // With no matching row, reading column 0 throws, and the catch reports
                            // the record as not found.
                            dr.Read();
                            txbCodCliente.Text = dr[0].ToString();
                            txbNomeCliente.Text = dr[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbNomeCliente.Focus();
                        txbCodCliente.Text = "";
                        txbNomeCliente.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeCliente.Focus();
                    }
                }
                else
                {
                    String Sql = "SELECT Codigo, Nome FROM Cliente WHERE nome like @nome and TipoCliente = 'CARTAO'";
                    SqlCommand cmd = new SqlCommand(Sql, conn.conectar());
                    // The text is wrapped in % for a contains match, so "CRED" matches any card
                    // name with CRED inside it.
                    cmd.Parameters.AddWithValue("@nome", "%" + txbNomeCliente.Text + "%");
                    conn.conectar();
                    SqlDataReader dr4 = cmd.ExecuteReader();
                    if (!dr4.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeCliente.Text = "";
                        txbCodCliente.Text = "";
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }
                    // The loop counts the matches and keeps the last code and name. These are used
                    // only when exactly one row came back.
                    int numrow = 0;
                    int codigoCartao = 0;
                    string nomeCartao = "";
                    while (dr4.Read())
                    {
                        codigoCartao = Convert.ToInt32(dr4[0].ToString());
                        nomeCartao = dr4[1].ToString();
                        numrow = numrow + 1;
                    }
                    // Exactly one match fills the code and name directly. More than one opens the
                    // search dialog with the typed text.
                    if (numrow != 1)
                    {
                        conn.desconectar();
                        Principal.parametros.inativo = "S";
                        // The dialog receives the typed text and hands back its choice through
                        // codigoCart and descricaoCart.
                        PesquisaCartao pc = new PesquisaCartao(txbNomeCliente.Text);
                        pc.ShowDialog();
                        // An empty codigoCart means the dialog closed without a choice, and focus
                        // returns to the name box.
                        if (pc.codigoCart != "")
                        {
                            txbNomeCliente.Text = pc.descricaoCart;
                            txbCodCliente.Text = pc.codigoCart;
                        }
                        else
                            txbNomeCliente.Focus();
                    }
                    else
                    {
                        txbNomeCliente.Text = nomeCartao;
                        txbCodCliente.Text = codigoCartao.ToString();
                    }
                }
                // Closes the connection after either branch. The not-found branches close it
                // themselves before returning.
                conn.desconectar();
            }
            catch (Exception ex)
            {
                // Any other failure is shown with its message in an error box.
                MessageBox.Show(ex.Message, "Erro",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Double clicks are refused with a message, both on cell content and on the cell itself.
        /// </summary>
        private void dgvCliente_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            MessageBox.Show("Não é possível clique duplo!");
        }
        /// <summary>
        /// Full reset: limpatela plus the card boxes and the grid rows. The list type and the
        /// due-date range stay as they are.
        /// </summary>
        private void toolLimpar_Click(object sender, EventArgs e)
        {
            limpatela();
            txbCodCliente.Text = "";
            txbNomeCliente.Text = "";
            txbNomeCliente.Focus();
            dgvCliente.Rows.Clear();
        }
        /// <summary>
        /// A click outside the check box column commits any pending edit in the grid. Clicks in
        /// column x are left to CellContentClick.
        /// </summary>
        private void dgvCliente_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvCliente.Columns["x"].Index)
            {
            }
            else
            {
                if (dgvCliente.Rows.Count > 0)
                {
                    dgvCliente.EndEdit();
                }
            }
        }
        private void dgvCliente_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        private void dgvCliente_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            MessageBox.Show("Não é possível clique duplo!");
        }
        /// <summary>
        /// Switching lists clears the rows and totals, so ticks and totals from the previous list
        /// are gone before the next search.
        /// </summary>
        private void radioPagos_Click(object sender, EventArgs e)
        {
            limpatela();
            dgvCliente.Rows.Clear();
            lblTotal.Text = "0,00";
            // limpatela does not touch the selected gross box, so it is zeroed here.
            lblValorSelecinado.Text = "0,00";
        }
        /// <summary>
        /// Same reset as radioPagos_Click.
        /// </summary>
        private void radioTodos_Click(object sender, EventArgs e)
        {
            limpatela();
            dgvCliente.Rows.Clear();
            lblTotal.Text = "0,00";
            lblValorSelecinado.Text = "0,00";
        }
        /// <summary>
        /// Same reset as radioPagos_Click. The open list is the one baixaReceber settles from.
        /// </summary>
        private void radioAbertos_Click(object sender, EventArgs e)
        {
            limpatela();
            dgvCliente.Rows.Clear();
            lblTotal.Text = "0,00";
            lblValorSelecinado.Text = "0,00";
        }
        /// <summary>
        /// Resolves the account text when focus leaves the box. baixaReceber needs both the code
        /// and the name that this leaves in txbCodConta and txbNomeConta.
        /// </summary>
        private void txbNomeConta_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeConta.Text == "")
                {
                    this.txbCodConta.Text = "";
                    return;
                }

                // Same lookup rule for bank accounts: a leading digit means a code, and other text
                // is part of the description. Inactive accounts are excluded.
                if (Char.IsDigit(txbNomeConta.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        String Sql = "SELECT Codigo, Descricao FROM ContaBancaria WHERE codigo = @codigo and isnull(Inativo,'N') = 'N'";
                        SqlCommand cmd = new SqlCommand(Sql, conn.conectar());
                        // A code with letters fails conversion on the server and ends in the
                        // catch, as in the card lookup.
                        cmd.Parameters.AddWithValue("@codigo", txbNomeConta.Text);
                        conn.conectar();
                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            dr.Read();
                            txbCodConta.Text = dr[0].ToString();
                            txbNomeConta.Text = dr[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbNomeConta.Focus();
                        txbCodConta.Text = "";
                        txbNomeConta.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeConta.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    String Sql = "SELECT Codigo, Descricao FROM ContaBancaria WHERE Descricao like @descricao and isnull(Inativo,'N') = 'N'";
                    SqlCommand cmd = new SqlCommand(Sql, conn.conectar());
                    // Contains match on the description, as with card names.
                    cmd.Parameters.AddWithValue("@descricao", "%" + txbNomeConta.Text + "%");
                    conn.conectar();
                    SqlDataReader dr4 = cmd.ExecuteReader();
                    if (!dr4.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbCodConta.Text = "";
                        txbNomeConta.Text = "";
                        conn.desconectar();
                        txbNomeConta.Focus();
                        return;
                    }
                    // Counts the matches and keeps the last one. A single match is taken directly.
                    int numrow = 0;
                    int codconta = 0;
                    string descconta = "";
                    while (dr4.Read())
                    {
                        codconta = Convert.ToInt32(dr4[0].ToString());
                        descconta = dr4[1].ToString();
                        numrow = numrow + 1;
                    }
                    if (numrow != 1)
                    {
                        conn.desconectar();
                        // The search dialog returns its choice through parametros.codigo and
                        // parametros.pesquisa. codigo is reset first, so 0 afterwards means
                        // nothing was chosen.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeConta.Text;
                        PesquisaContaBancaria pesquisaContaBancaria = new PesquisaContaBancaria();
                        pesquisaContaBancaria.ShowDialog();
                        if (Principal.parametros.codigo != 0)
                        {
                            txbNomeConta.Text = Principal.parametros.pesquisa;
                            this.txbCodConta.Text = Principal.parametros.codigo.ToString();
                        }
                        else
                        {
                            this.txbCodConta.Text = "";
                            txbNomeConta.Focus();
                        }
                    }
                    else
                    {
                        txbNomeConta.Text = descconta;
                        this.txbCodConta.Text = codconta.ToString();
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Shared by the Baixar button, the toolbar save button and the F3 menu item, all wired to
        /// this handler in InitializeComponent.
        /// </summary>
        private void btnDin_Click(object sender, EventArgs e)
        {
            // Nothing selected, or a selection summing to zero or less, blocks the settlement.
            if (valorselecionado <= 0)
            {
                MessageBox.Show("Selecione um título para efetuar a baixa!");
            }
            else
            {
                baixaReceber();
            }
        }
        /// <summary>
        /// Runs when focus leaves the net box. An emptied box counts as 0,00, which makes the fee
        /// the whole gross, so 100,00 gross gives a fee of 100,00.
        /// </summary>
        private void txbTotalLiquidoSelecionado_Leave_1(object sender, EventArgs e)
        {
            if (txbTotalLiquidoSelecionado.Text == "")
                txbTotalLiquidoSelecionado.Text = "0,00";
            // Editing the net recomputes the fee from the fixed gross. Gross 100,00 and net 96,00
            // give a fee of 4,00.
            float taxatot = (float.Parse(lblValorSelecinado.Text) - float.Parse(txbTotalLiquidoSelecionado.Text));
            txbTaxaTotalSelecionado.Text = taxatot.ToString("N2");
        }
        /// <summary>
        /// Runs when focus leaves the fee box. An emptied box counts as 0,00, so the net becomes
        /// the whole gross.
        /// </summary>
        private void txbTaxaTotalSelecionado_Leave(object sender, EventArgs e)
        {
            if (txbTaxaTotalSelecionado.Text == "")
                txbTaxaTotalSelecionado.Text = "0,00";
            // Editing the fee recomputes the net the other way. Gross 100,00 and a fee of 3,00
            // give a net of 97,00.
            float taxatot = (float.Parse(lblValorSelecinado.Text) - float.Parse(txbTaxaTotalSelecionado.Text));
            txbTotalLiquidoSelecionado.Text = taxatot.ToString("N2");
        }

        /// <summary>
        /// Designer pattern: the components container is disposed only on an explicit Dispose, and
        /// then the base Form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order added to dgvCliente fixes the cell indexes used across this form: 0 is
        /// the check box, 2 the title code, 6 the gross value and 7 the net value.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BaixaCartao));
            this.ImpressaoFatura = new PrintDocument();
            this.ImpressaoCrediario = new PrintDocument();
            this.previaImpressao = new PrintPreviewDialog();
            this.progressBar1 = new ProgressBar();
            this.label19 = new Label();
            this.label37 = new Label();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.baixarToolStripMenuItem = new ToolStripMenuItem();
            this.label21 = new Label();
            this.menuStrip1 = new MenuStrip();
            this.label17 = new Label();
            this.radioAbertos = new RadioButton();
            this.radioTodos = new RadioButton();
            this.txbNomeCliente = new TextBox();
            this.radioPagos = new RadioButton();
            this.txbCodCliente = new TextBox();
            this.groupBox1 = new GroupBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label22 = new Label();
            this.btnBuscar = new Button();
            this.groupBox2 = new GroupBox();
            this.dateFim = new txtData();
            this.dateInicio = new txtData();
            this.panel9 = new Panel();
            this.txbTaxa = new TextBox();
            this.label3 = new Label();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.dgvCliente = new DataGridView();
            this.x = new DataGridViewCheckBoxColumn();
            this.Sit = new DataGridViewTextBoxColumn();
            this.Titulo = new DataGridViewTextBoxColumn();
            this.Venda = new DataGridViewTextBoxColumn();
            this.Movimento = new DataGridViewTextBoxColumn();
            this.Vencimento = new DataGridViewTextBoxColumn();
            this.Valor = new DataGridViewTextBoxColumn();
            this.VLLiquido = new DataGridViewTextBoxColumn();
            this.Autorizacao = new DataGridViewTextBoxColumn();
            this.Parcela = new DataGridViewTextBoxColumn();
            this.TotParc = new DataGridViewTextBoxColumn();
            this.Pagamento = new DataGridViewTextBoxColumn();
            this.ValorPago = new DataGridViewTextBoxColumn();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.chkSelecionarTodos = new CheckBox();
            this.lblTotal = new TextBox();
            this.lblValorSelecinado = new TextBox();
            this.toolStrip1 = new ToolStrip();
            this.toolGravar = new ToolStripButton();
            this.toolBuscar = new ToolStripButton();
            this.toolLimpar = new ToolStripButton();
            this.txbCodConta = new TextBox();
            this.txbNomeConta = new TextBox();
            this.label24 = new Label();
            this.btnDin = new Button();
            this.txbTotalLiquido = new TextBox();
            this.label4 = new Label();
            this.txbTaxaTotal = new TextBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.panel1 = new Panel();
            this.txbTaxaTotalSelecionado = new Principal.Classes_TextBox.txtValor();
            this.txbTotalLiquidoSelecionado = new Principal.Classes_TextBox.txtValor();
            this.panel3 = new Panel();
            this.label13 = new Label();
            this.label8 = new Label();
            this.txbDataBaixa = new Principal.Classes_TextBox.txtDataBranco();
            this.txbDataAtual = new txtData();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel9.SuspendLayout();
            ((ISupportInitialize)(this.dgvCliente)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // previaImpressao
            // 
            this.previaImpressao.AutoScrollMargin = new Size(0, 0);
            this.previaImpressao.AutoScrollMinSize = new Size(0, 0);
            this.previaImpressao.ClientSize = new Size(400, 300);
            this.previaImpressao.Enabled = true;
            this.previaImpressao.Icon = ((Icon)(resources.GetObject("previaImpressao.Icon")));
            this.previaImpressao.Name = "previaImpressao";
            this.previaImpressao.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(127, 116);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(667, 13);
            this.progressBar1.TabIndex = 132;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = Color.White;
            this.label19.Location = new Point(20, 15);
            this.label19.Name = "label19";
            this.label19.Size = new Size(92, 18);
            this.label19.TabIndex = 121;
            this.label19.Text = "Total Bruto";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label37.ForeColor = Color.Black;
            this.label37.Location = new Point(577, 422);
            this.label37.Name = "label37";
            this.label37.Size = new Size(92, 18);
            this.label37.TabIndex = 122;
            this.label37.Text = "Total Bruto";
            // 
            // clienteToolStripMenuItem
            // 
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.ShortcutKeys = Keys.F2;
            this.clienteToolStripMenuItem.Size = new Size(128, 22);
            this.clienteToolStripMenuItem.Text = "Buscar";
            this.clienteToolStripMenuItem.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.clienteToolStripMenuItem,
            this.baixarToolStripMenuItem});
            this.menuToolStripMenuItem.MergeAction = MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // baixarToolStripMenuItem
            // 
            this.baixarToolStripMenuItem.Name = "baixarToolStripMenuItem";
            this.baixarToolStripMenuItem.ShortcutKeys = Keys.F3;
            this.baixarToolStripMenuItem.Size = new Size(128, 22);
            this.baixarToolStripMenuItem.Text = "Baixar";
            this.baixarToolStripMenuItem.Click += new EventHandler(this.btnDin_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.ForeColor = Color.Black;
            this.label21.Location = new Point(667, 7);
            this.label21.Name = "label21";
            this.label21.Size = new Size(57, 13);
            this.label21.TabIndex = 130;
            this.label21.Text = "Data Atual";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(831, 24);
            this.menuStrip1.TabIndex = 127;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = SystemColors.Control;
            this.label17.Location = new Point(7, 18);
            this.label17.Name = "label17";
            this.label17.Size = new Size(57, 13);
            this.label17.TabIndex = 110;
            this.label17.Text = "Operadora";
            // 
            // radioAbertos
            // 
            this.radioAbertos.AutoSize = true;
            this.radioAbertos.ForeColor = SystemColors.Control;
            this.radioAbertos.Location = new Point(6, 13);
            this.radioAbertos.Name = "radioAbertos";
            this.radioAbertos.Size = new Size(61, 17);
            this.radioAbertos.TabIndex = 3;
            this.radioAbertos.TabStop = true;
            this.radioAbertos.Text = "Abertos";
            this.radioAbertos.UseVisualStyleBackColor = true;
            this.radioAbertos.Click += new EventHandler(this.radioAbertos_Click);
            // 
            // radioTodos
            // 
            this.radioTodos.AutoSize = true;
            this.radioTodos.ForeColor = SystemColors.Control;
            this.radioTodos.Location = new Point(125, 13);
            this.radioTodos.Name = "radioTodos";
            this.radioTodos.Size = new Size(55, 17);
            this.radioTodos.TabIndex = 5;
            this.radioTodos.TabStop = true;
            this.radioTodos.Text = "Todos";
            this.radioTodos.UseVisualStyleBackColor = true;
            this.radioTodos.Click += new EventHandler(this.radioTodos_Click);
            // 
            // txbNomeCliente
            // 
            this.txbNomeCliente.BackColor = SystemColors.Window;
            this.txbNomeCliente.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeCliente.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeCliente.Location = new Point(118, 14);
            this.txbNomeCliente.Name = "txbNomeCliente";
            this.txbNomeCliente.Size = new Size(300, 20);
            this.txbNomeCliente.TabIndex = 1;
            this.txbNomeCliente.KeyDown += new KeyEventHandler(this.txbNomeCliente_KeyDown);
            this.txbNomeCliente.Leave += new EventHandler(this.txbNomeCliente_Leave);
            // 
            // radioPagos
            // 
            this.radioPagos.AutoSize = true;
            this.radioPagos.ForeColor = SystemColors.Control;
            this.radioPagos.Location = new Point(68, 13);
            this.radioPagos.Name = "radioPagos";
            this.radioPagos.Size = new Size(55, 17);
            this.radioPagos.TabIndex = 4;
            this.radioPagos.TabStop = true;
            this.radioPagos.Text = "Pagos";
            this.radioPagos.UseVisualStyleBackColor = true;
            this.radioPagos.Click += new EventHandler(this.radioPagos_Click);
            // 
            // txbCodCliente
            // 
            this.txbCodCliente.BackColor = SystemColors.GradientActiveCaption;
            this.txbCodCliente.CharacterCasing = CharacterCasing.Upper;
            this.txbCodCliente.Enabled = false;
            this.txbCodCliente.Location = new Point(65, 14);
            this.txbCodCliente.Name = "txbCodCliente";
            this.txbCodCliente.Size = new Size(53, 20);
            this.txbCodCliente.TabIndex = 1;
            this.txbCodCliente.KeyDown += new KeyEventHandler(this.txbCodCliente_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioAbertos);
            this.groupBox1.Controls.Add(this.radioTodos);
            this.groupBox1.Controls.Add(this.radioPagos);
            this.groupBox1.ForeColor = SystemColors.Control;
            this.groupBox1.Location = new Point(6, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(191, 36);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Situação";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(130, 14);
            this.label2.Name = "label2";
            this.label2.Size = new Size(23, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Até";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(21, 13);
            this.label1.TabIndex = 89;
            this.label1.Text = "De";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label22.ForeColor = Color.White;
            this.label22.Location = new Point(424, 12);
            this.label22.Name = "label22";
            this.label22.Size = new Size(194, 25);
            this.label22.TabIndex = 116;
            this.label22.Text = "BAIXAR CARTÃO";
            // 
            // btnBuscar
            // 
            this.btnBuscar.Location = new Point(475, 49);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new Size(75, 23);
            this.btnBuscar.TabIndex = 9;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateFim);
            this.groupBox2.Controls.Add(this.dateInicio);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.ForeColor = SystemColors.Control;
            this.groupBox2.Location = new Point(203, 39);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(266, 36);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período de Vencimento";
            // 
            // dateFim
            // 
            this.dateFim.Location = new Point(159, 13);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new Size(84, 20);
            this.dateFim.TabIndex = 8;
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new Point(33, 13);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new Size(84, 20);
            this.dateInicio.TabIndex = 7;
            // 
            // panel9
            // 
            this.panel9.BackColor = Color.FromArgb(1, 150, 170);
            this.panel9.Controls.Add(this.txbTaxa);
            this.panel9.Controls.Add(this.label3);
            this.panel9.Controls.Add(this.label22);
            this.panel9.Controls.Add(this.btnBuscar);
            this.panel9.Controls.Add(this.groupBox2);
            this.panel9.Controls.Add(this.txbCodCliente);
            this.panel9.Controls.Add(this.groupBox1);
            this.panel9.Controls.Add(this.txbNomeCliente);
            this.panel9.Controls.Add(this.label17);
            this.panel9.Location = new Point(12, 32);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(782, 83);
            this.panel9.TabIndex = 117;
            // 
            // txbTaxa
            // 
            this.txbTaxa.Enabled = false;
            this.txbTaxa.Location = new Point(706, 47);
            this.txbTaxa.Name = "txbTaxa";
            this.txbTaxa.Size = new Size(65, 20);
            this.txbTaxa.TabIndex = 183;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(648, 43);
            this.label3.Name = "label3";
            this.label3.Size = new Size(56, 24);
            this.label3.TabIndex = 182;
            this.label3.Text = "Taxa";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(53, 17);
            this.toolStripStatusLabel2.Text = "F3 Baixar";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(57, 17);
            this.toolStripStatusLabel1.Text = "F2 Buscar";
            // 
            // dgvCliente
            // 
            this.dgvCliente.AllowUserToAddRows = false;
            this.dgvCliente.AllowUserToDeleteRows = false;
            this.dgvCliente.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvCliente.BackgroundColor = Color.White;
            this.dgvCliente.BorderStyle = BorderStyle.Fixed3D;
            this.dgvCliente.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCliente.Columns.AddRange(new DataGridViewColumn[] {
            this.x,
            this.Sit,
            this.Titulo,
            this.Venda,
            this.Movimento,
            this.Vencimento,
            this.Valor,
            this.VLLiquido,
            this.Autorizacao,
            this.Parcela,
            this.TotParc,
            this.Pagamento,
            this.ValorPago});
            this.dgvCliente.Location = new Point(12, 133);
            this.dgvCliente.Name = "dgvCliente";
            this.dgvCliente.ReadOnly = true;
            this.dgvCliente.RowHeadersVisible = false;
            this.dgvCliente.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCliente.Size = new Size(782, 279);
            this.dgvCliente.TabIndex = 128;
            this.dgvCliente.CellClick += new DataGridViewCellEventHandler(this.dgvCliente_CellClick);
            this.dgvCliente.CellContentClick += new DataGridViewCellEventHandler(this.dgvCliente_CellContentClick);
            this.dgvCliente.CellContentDoubleClick += new DataGridViewCellEventHandler(this.dgvCliente_CellContentDoubleClick);
            this.dgvCliente.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvCliente_CellDoubleClick);
            this.dgvCliente.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvCliente_CellFormatting);
            this.dgvCliente.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvCliente_CellMouseDoubleClick);
            this.dgvCliente.KeyDown += new KeyEventHandler(this.dgvCliente_KeyDown);
            // 
            // x
            // 
            this.x.HeaderText = "x";
            this.x.Name = "x";
            this.x.Width = 18;
            // 
            // Sit
            // 
            this.Sit.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Sit.HeaderText = "Sit";
            this.Sit.Name = "Sit";
            this.Sit.ReadOnly = true;
            this.Sit.Width = 30;
            // 
            // Titulo
            // 
            this.Titulo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Titulo.HeaderText = "Titulo";
            this.Titulo.Name = "Titulo";
            this.Titulo.ReadOnly = true;
            this.Titulo.Width = 60;
            // 
            // Venda
            // 
            this.Venda.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Venda.HeaderText = "Venda";
            this.Venda.Name = "Venda";
            this.Venda.ReadOnly = true;
            this.Venda.Width = 60;
            // 
            // Movimento
            // 
            this.Movimento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Movimento.HeaderText = "Movimento";
            this.Movimento.Name = "Movimento";
            this.Movimento.ReadOnly = true;
            this.Movimento.Width = 70;
            // 
            // Vencimento
            // 
            this.Vencimento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Vencimento.HeaderText = "Vencimento";
            this.Vencimento.Name = "Vencimento";
            this.Vencimento.ReadOnly = true;
            this.Vencimento.Width = 70;
            // 
            // Valor
            // 
            this.Valor.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Valor.HeaderText = "Valor Bruto";
            this.Valor.Name = "Valor";
            this.Valor.ReadOnly = true;
            // 
            // VLLiquido
            // 
            this.VLLiquido.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.VLLiquido.HeaderText = "Valor Líquido";
            this.VLLiquido.Name = "VLLiquido";
            this.VLLiquido.ReadOnly = true;
            // 
            // Autorizacao
            // 
            this.Autorizacao.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Autorizacao.HeaderText = "Autorização";
            this.Autorizacao.Name = "Autorizacao";
            this.Autorizacao.ReadOnly = true;
            // 
            // Parcela
            // 
            this.Parcela.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Parcela.HeaderText = "Parcela";
            this.Parcela.Name = "Parcela";
            this.Parcela.ReadOnly = true;
            this.Parcela.Width = 50;
            // 
            // TotParc
            // 
            this.TotParc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.TotParc.HeaderText = "TotParc";
            this.TotParc.Name = "TotParc";
            this.TotParc.ReadOnly = true;
            this.TotParc.Width = 50;
            // 
            // Pagamento
            // 
            this.Pagamento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Pagamento.HeaderText = "Pagamento";
            this.Pagamento.Name = "Pagamento";
            this.Pagamento.ReadOnly = true;
            this.Pagamento.Width = 70;
            // 
            // ValorPago
            // 
            this.ValorPago.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ValorPago.HeaderText = "Val Pago";
            this.ValorPago.Name = "ValorPago";
            this.ValorPago.ReadOnly = true;
            this.ValorPago.Width = 80;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.Transparent;
            this.statusStrip1.Dock = DockStyle.None;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3});
            this.statusStrip1.Location = new Point(0, 523);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(176, 22);
            this.statusStrip1.TabIndex = 125;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new Size(49, 17);
            this.toolStripStatusLabel3.Text = "ESC Sair";
            // 
            // chkSelecionarTodos
            // 
            this.chkSelecionarTodos.AutoSize = true;
            this.chkSelecionarTodos.Location = new Point(12, 116);
            this.chkSelecionarTodos.Name = "chkSelecionarTodos";
            this.chkSelecionarTodos.Size = new Size(109, 17);
            this.chkSelecionarTodos.TabIndex = 133;
            this.chkSelecionarTodos.Text = "Selecionar Todos";
            this.chkSelecionarTodos.UseVisualStyleBackColor = true;
            this.chkSelecionarTodos.Click += new EventHandler(this.chkSelecionarTodos_Click);
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = Color.White;
            this.lblTotal.Enabled = false;
            this.lblTotal.Location = new Point(675, 421);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new Size(119, 20);
            this.lblTotal.TabIndex = 134;
            // 
            // lblValorSelecinado
            // 
            this.lblValorSelecinado.Enabled = false;
            this.lblValorSelecinado.Location = new Point(118, 15);
            this.lblValorSelecinado.Name = "lblValorSelecinado";
            this.lblValorSelecinado.Size = new Size(119, 20);
            this.lblValorSelecinado.TabIndex = 135;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.Transparent;
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.ImageScalingSize = new Size(16, 17);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolGravar,
            this.toolBuscar,
            this.toolLimpar});
            this.toolStrip1.Location = new Point(0, 4);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(109, 25);
            this.toolStrip1.TabIndex = 177;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolGravar
            // 
            this.toolGravar.BackgroundImage = ((Image)(resources.GetObject("toolGravar.BackgroundImage")));
            this.toolGravar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolGravar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolGravar.ImageTransparentColor = Color.Magenta;
            this.toolGravar.Margin = new Padding(5, 1, 1, 1);
            this.toolGravar.Name = "toolGravar";
            this.toolGravar.Size = new Size(23, 23);
            this.toolGravar.Text = "toolStripButton1";
            this.toolGravar.ToolTipText = "Gravar";
            this.toolGravar.Click += new EventHandler(this.btnDin_Click);
            // 
            // toolBuscar
            // 
            this.toolBuscar.BackgroundImage = ((Image)(resources.GetObject("toolBuscar.BackgroundImage")));
            this.toolBuscar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolBuscar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolBuscar.Image = ((Image)(resources.GetObject("toolBuscar.Image")));
            this.toolBuscar.ImageTransparentColor = Color.Magenta;
            this.toolBuscar.Margin = new Padding(10, 1, 1, 1);
            this.toolBuscar.Name = "toolBuscar";
            this.toolBuscar.Size = new Size(23, 23);
            this.toolBuscar.Text = "toolStripButton2";
            this.toolBuscar.ToolTipText = "Buscar";
            this.toolBuscar.Click += new EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // toolLimpar
            // 
            this.toolLimpar.BackgroundImage = ((Image)(resources.GetObject("toolLimpar.BackgroundImage")));
            this.toolLimpar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolLimpar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolLimpar.Image = ((Image)(resources.GetObject("toolLimpar.Image")));
            this.toolLimpar.ImageTransparentColor = Color.Magenta;
            this.toolLimpar.Margin = new Padding(10, 1, 1, 1);
            this.toolLimpar.Name = "toolLimpar";
            this.toolLimpar.Size = new Size(23, 23);
            this.toolLimpar.Text = "toolStripButton4";
            this.toolLimpar.ToolTipText = "Limpar Tela";
            this.toolLimpar.Click += new EventHandler(this.toolLimpar_Click);
            // 
            // txbCodConta
            // 
            this.txbCodConta.BackColor = SystemColors.GradientActiveCaption;
            this.txbCodConta.CharacterCasing = CharacterCasing.Upper;
            this.txbCodConta.Enabled = false;
            this.txbCodConta.Location = new Point(312, 463);
            this.txbCodConta.Name = "txbCodConta";
            this.txbCodConta.Size = new Size(53, 20);
            this.txbCodConta.TabIndex = 180;
            // 
            // txbNomeConta
            // 
            this.txbNomeConta.BackColor = SystemColors.Window;
            this.txbNomeConta.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeConta.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeConta.Location = new Point(365, 463);
            this.txbNomeConta.Name = "txbNomeConta";
            this.txbNomeConta.Size = new Size(201, 20);
            this.txbNomeConta.TabIndex = 173;
            this.txbNomeConta.Leave += new EventHandler(this.txbNomeConta_Leave);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ForeColor = Color.Black;
            this.label24.Location = new Point(271, 466);
            this.label24.Name = "label24";
            this.label24.Size = new Size(35, 13);
            this.label24.TabIndex = 181;
            this.label24.Text = "Conta";
            // 
            // btnDin
            // 
            this.btnDin.BackColor = Color.FromArgb(1, 150, 170);
            this.btnDin.FlatStyle = FlatStyle.Flat;
            this.btnDin.Font = new Font("Microsoft Tai Le", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDin.ForeColor = Color.White;
            this.btnDin.Location = new Point(312, 489);
            this.btnDin.Name = "btnDin";
            this.btnDin.Size = new Size(254, 27);
            this.btnDin.TabIndex = 174;
            this.btnDin.Text = "Baixar";
            this.btnDin.UseVisualStyleBackColor = false;
            this.btnDin.Click += new EventHandler(this.btnDin_Click);
            // 
            // txbTotalLiquido
            // 
            this.txbTotalLiquido.BackColor = Color.White;
            this.txbTotalLiquido.Enabled = false;
            this.txbTotalLiquido.Location = new Point(675, 447);
            this.txbTotalLiquido.Name = "txbTotalLiquido";
            this.txbTotalLiquido.Size = new Size(119, 20);
            this.txbTotalLiquido.TabIndex = 183;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(564, 449);
            this.label4.Name = "label4";
            this.label4.Size = new Size(105, 18);
            this.label4.TabIndex = 182;
            this.label4.Text = "Total Líquido";
            // 
            // txbTaxaTotal
            // 
            this.txbTaxaTotal.BackColor = Color.White;
            this.txbTaxaTotal.Enabled = false;
            this.txbTaxaTotal.Location = new Point(675, 473);
            this.txbTaxaTotal.Name = "txbTaxaTotal";
            this.txbTaxaTotal.Size = new Size(119, 20);
            this.txbTaxaTotal.TabIndex = 185;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(582, 473);
            this.label5.Name = "label5";
            this.label5.Size = new Size(87, 18);
            this.label5.TabIndex = 184;
            this.label5.Text = "Taxa Total";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.White;
            this.label6.Location = new Point(25, 66);
            this.label6.Name = "label6";
            this.label6.Size = new Size(87, 18);
            this.label6.TabIndex = 188;
            this.label6.Text = "Taxa Total";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = Color.White;
            this.label7.Location = new Point(7, 40);
            this.label7.Name = "label7";
            this.label7.Size = new Size(105, 18);
            this.label7.TabIndex = 186;
            this.label7.Text = "Total Líquido";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Teal;
            this.panel1.Controls.Add(this.txbTaxaTotalSelecionado);
            this.panel1.Controls.Add(this.txbTotalLiquidoSelecionado);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.lblValorSelecinado);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Location = new Point(12, 418);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(253, 100);
            this.panel1.TabIndex = 150;
            // 
            // txbTaxaTotalSelecionado
            // 
            this.txbTaxaTotalSelecionado.Location = new Point(118, 67);
            this.txbTaxaTotalSelecionado.Name = "txbTaxaTotalSelecionado";
            this.txbTaxaTotalSelecionado.Size = new Size(119, 20);
            this.txbTaxaTotalSelecionado.TabIndex = 171;
            this.txbTaxaTotalSelecionado.Leave += new EventHandler(this.txbTaxaTotalSelecionado_Leave);
            // 
            // txbTotalLiquidoSelecionado
            // 
            this.txbTotalLiquidoSelecionado.Location = new Point(118, 41);
            this.txbTotalLiquidoSelecionado.Name = "txbTotalLiquidoSelecionado";
            this.txbTotalLiquidoSelecionado.Size = new Size(119, 20);
            this.txbTotalLiquidoSelecionado.TabIndex = 170;
            this.txbTotalLiquidoSelecionado.Leave += new EventHandler(this.txbTotalLiquidoSelecionado_Leave_1);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(806, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(25, 543);
            this.panel3.TabIndex = 623;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(4, 175);
            this.label13.Name = "label13";
            this.label13.Size = new Size(17, 192);
            this.label13.TabIndex = 1;
            this.label13.Text = "B\r\nA\r\nI\r\nX\r\nA\r\n\r\nC\r\nA\r\nR\r\nT\r\nÃ\r\nO";
            this.label13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(300, 440);
            this.label8.Name = "label8";
            this.label8.Size = new Size(59, 13);
            this.label8.TabIndex = 625;
            this.label8.Text = "Data Baixa";
            // 
            // txbDataBaixa
            // 
            this.txbDataBaixa.Location = new Point(365, 437);
            this.txbDataBaixa.Name = "txbDataBaixa";
            this.txbDataBaixa.Size = new Size(100, 20);
            this.txbDataBaixa.TabIndex = 172;
            // 
            // txbDataAtual
            // 
            this.txbDataAtual.BackColor = Color.White;
            this.txbDataAtual.Enabled = false;
            this.txbDataAtual.Location = new Point(725, 4);
            this.txbDataAtual.Name = "txbDataAtual";
            this.txbDataAtual.Size = new Size(69, 20);
            this.txbDataAtual.TabIndex = 131;
            // 
            // BaixaCartao
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(831, 543);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txbDataBaixa);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.txbTaxaTotal);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txbTotalLiquido);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txbCodConta);
            this.Controls.Add(this.txbNomeConta);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.btnDin);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.chkSelecionarTodos);
            this.Controls.Add(this.txbDataAtual);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.dgvCliente);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BaixaCartao";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Baixar Cartão";
            this.Load += new EventHandler(this.BaixaCartao_Load);
            this.KeyDown += new KeyEventHandler(this.BaixaCartao_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.BaixaCartao_KeyPress);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            ((ISupportInitialize)(this.dgvCliente)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
