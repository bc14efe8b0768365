/*
 * Manages one receivable row (table ContaReceber) and any bank movement tied to it: load it by
 * code, fill or edit it, save it with an INSERT or UPDATE, or archive and delete it. Typing a code
 * and pressing Enter or leaving the code box runs BuscaReceber, which fills every field and locks
 * the code. The Leave handlers turn a typed code or part of a name into a customer, an account
 * type or a bank account. On save, an INSERT or UPDATE runs first; then, depending on whether a
 * bank account is set and a movement already exists, MovimentacaoBancaria is used to create,
 * update or reverse that movement. All queries share conn and comando, and the static parametros
 * carries the company, the user and values handed back by dialogs, so Load must run before any
 * save or delete.
 */
using Principal.Classes_TextBox;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal
{
    public partial class ContasReceber : Form
    {


        /// <summary>
        /// These controls are created, positioned and wired to the handlers below by
        /// InitializeComponent in the designer part of this class; only their use is in this file.
        /// </summary>
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem salvarToolStripMenuItem;
        private ToolStripMenuItem excluirToolStripMenuItem;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private ToolStripMenuItem sairToolStripMenuItem;
        private MenuStrip menuStrip1;
        private ToolStripButton toolGravar;
        private ToolStripButton toolBuscar;
        private ToolStripButton toolExcluir;
        private ToolStripButton toolLimpar;
        private ToolStrip toolStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel toolUsuariodata;
        private StatusStrip statusStrip1;
        private Label label2;
        private Label label6;
        /// <summary>
        /// Disabled in the designer, so it is filled only by the customer lookup in
        /// txbFornecedor_Leave or by BuscaReceber; save refuses to run while it is empty.
        /// </summary>
        private TextBox txbCodCliente;
        private TextBox txbCodigo;
        private Label label4;
        private Label label7;
        private TextBox txbParcela;
        private Label label8;
        private TextBox txbObservacao;
        private Button button1;
        private Label label9;
        private Label label5;
        private TextBox txbTotalParcela;
        private Label label1;
        /// <summary>
        /// Holds the amount as text with a comma decimal; save removes dots and turns the comma
        /// into a point before sending it as a parameter.
        /// </summary>
        private txtValor txbValor2;
        private Label label12;
        private Label label11;
        private txtValor txbValorPago;
        private Label label10;
        private Panel panel9;
        private TextBox txbNomeCliente;
        /// <summary>
        /// A DropDownList whose items are fixed in the designer; "CRE" is the only code the save
        /// logic treats differently, and "CRD" is the default set on load and on every clear.
        /// </summary>
        private ComboBox cmbTipoPagamento;
        private Label label13;
        private TextBox txbNomeTipoConta;
        private TextBox txbCodTipoConta;
        private Label label3;
        private Button button2;
        private TextBox txbVenda;
        private Label label16;
        private TextBox txbOS;
        private Label label17;
        /// <summary>
        /// Used only by BuscaReceber, to turn the stored type, customer and bank account codes back
        /// into the names shown beside them.
        /// </summary>
        private Classes.BuscaCampoTabela campo = new Classes.BuscaCampoTabela();
        private Panel panel3;
        private Label label14;
        /// <summary>
        /// An empty box means no payment; save chooses between the INSERT or UPDATE with or without
        /// DataPagamento and ValorPago based on this text alone.
        /// </summary>
        private Classes_TextBox.txtDataBranco txbDataPagamento;
        private txtData txbDataMovimento;
        private txtData txbDataVencimento;
        /// <summary>
        /// Disabled in the designer, so only txbNomeConta_Leave and BuscaReceber fill it; a
        /// non-empty, nonzero value is what makes save record a payment and a bank movement.
        /// </summary>
        private TextBox txbCodConta;
        private TextBox txbNomeConta;
        private Label label18;
        /// <summary>
        /// The five cheque boxes are not validated; their text goes straight into the CPFCNPJ,
        /// Agencia, Conta, NumeroCheque and NomeCheque columns on every insert and update.
        /// </summary>
        private TextBox txbContaCHV;
        private TextBox txbNomeCHV;
        private TextBox txbChequeCHV;
        private TextBox txbAgenciaCHV;
        private TextBox txbCPFCHV;
        private Label label15;
        private Label label19;
        private Label label20;
        private Label label21;
        private Label label22;
        private GroupBox groupBox1;
        /// <summary>
        /// Shared instance used for the deadline checks, for finding the bank movement linked to a
        /// receivable, and for reversing it on delete; the insert paths create their own instances
        /// instead.
        /// </summary>
        Classes.MovimentacaoBancaria movimentacaobancaria = new Classes.MovimentacaoBancaria();

        /// <summary>
        /// comando is reused by save and delete; its Connection is assigned only in
        /// ContasReceber_Load, and later code just calls conn.conectar() before each command, so
        /// every command relies on that assignment.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Only builds the controls; the defaults and the command's connection are applied in
        /// ContasReceber_Load.
        /// </summary>
        public ContasReceber()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Opens the customer form without waiting for it and reads nothing back, so a customer
        /// created there still has to be looked up by typing in the name box afterwards.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            frmCliente sc = new frmCliente(parametros.CodEmpresa, "");
            sc.Show();
        }

        /// <summary>
        /// Sets the defaults a new entry starts with (type CRD, both dates today, installment 1 of
        /// 1) and gives comando its connection, which every save and delete later depends on.
        /// </summary>
        private void ContasReceber_Load(object sender, EventArgs e)
        {
            txbCodigo.Focus();
            cmbTipoPagamento.Text = "CRD";
            txbDataMovimento.Text = DateTime.Now.ToShortDateString();
            txbDataVencimento.Text = DateTime.Now.ToShortDateString();
            txbParcela.Text = "1";
            txbTotalParcela.Text = "1";
            // If conectar throws a SqlException, the assignment never happens, comando keeps no
            // connection and the error text is only shown in a message box.
            try
            {
                comando.Connection = conn.conectar();
            }
            catch (SqlException ec)
            {
                MessageBox.Show("Falha ao efetuar a conexão. Erro: " + ec);
            }

            // The connection is closed right after it is attached; each later operation calls
            // conn.conectar() again before running comando.
            conn.desconectar();
        }



        /// <summary>
        /// Save, reached from the F3 menu item and the Gravar toolbar button. The date checks and
        /// required-field checks form one if/else-if chain, so at most one message is shown and
        /// nothing is written unless every check passes. After that, it either inserts a new row
        /// (empty code) or updates the loaded one, and then keeps the linked bank movement in step
        /// with the bank account and payment fields.
        /// </summary>
        private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both dates, and the payment date when filled, must parse in the current culture;
            // otherwise a message stops the save.
            DateTime d1;
            DateTime d2;
            DateTime d3;
            if (!DateTime.TryParse(txbDataMovimento.Text, out d1) || !DateTime.TryParse(txbDataVencimento.Text, out d2) || (txbDataPagamento.Text != "" && !DateTime.TryParse(txbDataPagamento.Text, out d3)))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A movement date later than the due date shows a message and, because the rest of the
            // chain is skipped, nothing is saved.
            if (DateTime.Compare(Convert.ToDateTime(d1), d2) > 0)
            {

                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


            }
            else if (txbCodCliente.Text == "")
            {

                // The code box is filled only by a successful lookup, so a name typed but never
                // resolved leaves it empty and stops the save here.
                MessageBox.Show("Cliente não pode ficar em branco", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbNomeCliente.Focus();
                return;

            }
            else if (txbNomeCliente.Text == "")
            {

                MessageBox.Show("Cliente não pode ficar em branco", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbNomeCliente.Focus();
                return;

            } else if (txbValor2.Text == "")
            {

                // An empty value stops the save; focus is moved to the value box so it can be
                // filled in.
                MessageBox.Show("Valor não pode ficar em branco", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbValor2.Focus();

            }  else if (txbCodTipoConta.Text == "")
            {

                // The type code also comes only from the lookup in txbNomeTipoConta_Leave, so an
                // unresolved type name ends here.
                MessageBox.Show("Tipo de conta não pode ficar em branco", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbNomeTipoConta.Focus();

            }
            else
            {
                // An existing record can be changed only while its bank movement is inside the
                // allowed period; a false result from verificaMovimentacaoDentroPrazo aborts
                // before anything is written.
                if (txbCodigo.Text != "")
                {
                    if (movimentacaobancaria.verificaMovimentacaoDentroPrazo(txbCodigo.Text, "", parametros.CodEmpresa, "", "", "") == false)
                    {
                        MessageBox.Show("Movimentação não pode ser alterada por estar fora do prazo na movimentação bancária!!!");
                        return;
                    }
                }
                // A credit entry needs an extra confirmation; the dialog result is compared as
                // text, so answering No returns without saving.
                if (cmbTipoPagamento.Text == "CRE")
                {
                    if (MessageBox.Show("O título que está gravando é de Crédito, deseja continuar", "Excluir", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "NO")
                    {
                        return;
                    }
                }
                // Every entry is written as a debit "D" unless the payment type is CRE, which
                // switches it to "C".
                string DebitoCredito = "D";
                string DataVencimento;
                string DataMovimento;
                string DataPagamento;
                // Se for crédito então coloca negativo!
                if (cmbTipoPagamento.Text == "CRE")
                {
                    DebitoCredito = "C";
                    // Only positive amounts are negated, so saving an already negative credit
                    // again leaves its sign as it is. Example, in a culture with comma decimals:
                    // "150,00" parses to 150, becomes -150, and is written back as "-150,00".
                    if (float.Parse(txbValor2.Text) > 0)
                    {
                            float Valor = -float.Parse(txbValor2.Text);
                            txbValor2.Text = Valor.ToString("N2");
                    }
                    // The paid value gets the same treatment, but only when it has been filled in.
                    if (txbValorPago.Text != "")
                    {
                        if (float.Parse(txbValorPago.Text) > 0)
                        {
                            float Valor = -float.Parse(txbValorPago.Text);
                            txbValorPago.Text = Valor.ToString("N2");
                        }
                    }

                }

                DataMovimento = txbDataMovimento.Text;
                // The text is parsed again in the current culture and rewritten as yyyy-MM-dd, the
                // form passed to SQL Server; the earlier assignment from the raw text is
                // overwritten at once.
                DataMovimento = DateTime.Parse(txbDataMovimento.Text).ToString("yyyy-MM-dd");
                DataVencimento = txbDataVencimento.Text;
                DataVencimento = DateTime.Parse(txbDataVencimento.Text).ToString("yyyy-MM-dd");
                // A selected bank account means the receivable is being settled into that account,
                // which brings its own deadline check and default payment fields.
                if (txbCodConta.Text != "")
                {
                    Classes.MovimentacaoBancaria mb = new Classes.MovimentacaoBancaria();  
                        // The deadline check is run on the payment date; a false result aborts the
                        // save before any row is touched.
                        if (mb.verificaMovimentacaoDentroPrazo("", "", parametros.CodEmpresa, "", "", txbDataPagamento.Text) == false)
                        {
                            MessageBox.Show("Movimentação não pode ser alterada por estar fora do prazo na movimentação bancária!!!");
                            return;
                        }

                    MessageBox.Show("Existe conta para pagamento, a data de pagamento e valor pago serão alterados");
                    // Filling the date and paid value here means that, later in this method, both
                    // are always non-empty whenever an account is set, and the paid branches can
                    // parse the date without a further check.
                    if (txbDataPagamento.Text == "") txbDataPagamento.Text = DateTime.Now.ToShortDateString();
                    if (txbValorPago.Text == "") txbValorPago.Text = txbValor2.Text;
                    
                }
                
                // An empty code means a new receivable; a loaded record has a code and a disabled
                // code box.
                if (txbCodigo.Text == "")
                {
                    // A bank movement is created only when the account code is present and not
                    // zero.
                    bool CompensarValor = false;
                    if (txbCodConta.Text != "")
                        if (int.Parse(txbCodConta.Text) != 0)
                            CompensarValor = true;
                    // The displayed form is converted to a point decimal with no grouping, for
                    // example "1.234,56" becomes "1234.56" and "-150,00" becomes "-150.00".
                    string Valor = txbValor2.Text;
                    Valor = Valor.Replace(".", "");
                    Valor = Valor.Replace(',', '.');
                    string ValorPago = txbValorPago.Text;
                    ValorPago = ValorPago.Replace(".", "");
                    ValorPago = ValorPago.Replace(',', '.');
                    int codigo;
                    // Without a payment date the row is inserted with no DataPagamento or
                    // ValorPago, leaving both columns to the table's default.
                    if (txbDataPagamento.Text == "")
                    {
                   
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodTipoConta", txbCodTipoConta.Text);
                        comando.Parameters.AddWithValue("@NomeTipoConta", txbNomeTipoConta.Text);
                        comando.Parameters.AddWithValue("@DataMovimento", DataMovimento);
                        comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                        comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                        comando.Parameters.AddWithValue("@Valor", Valor);
                        comando.Parameters.AddWithValue("@Parcela", txbParcela.Text);
                        comando.Parameters.AddWithValue("@TotalParcela", txbTotalParcela.Text);
                        comando.Parameters.AddWithValue("@Observacao", txbObservacao.Text);
                        comando.Parameters.AddWithValue("@TipoPagamento", cmbTipoPagamento.Text);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuario);
                        comando.Parameters.AddWithValue("@DebitoCredito", DebitoCredito);
                        comando.Parameters.AddWithValue("@CPFCNPJ", txbCPFCHV.Text);
                        comando.Parameters.AddWithValue("@Agencia", txbAgenciaCHV.Text);
                        comando.Parameters.AddWithValue("@Conta", txbContaCHV.Text);
                        comando.Parameters.AddWithValue("@NumeroCheque", txbChequeCHV.Text);
                        comando.Parameters.AddWithValue("@NomeCheque", txbNomeCHV.Text);
                        // The batch inserts the row, stamps the server time and the current user,
                        // and selects SCOPE_IDENTITY() cast to int, which returns the identity
                        // generated by this insert.
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, DebitoCredito, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque) VALUES (@CodTipoConta, @NomeTipoConta, @DataMovimento, @DataVencimento, @CodCliente, @NomeCliente, @Valor, @Parcela, @TotalParcela, @Observacao, @TipoPagamento, @CodEmp, getdate(), @Usuario, @DebitoCredito, @CPFCNPJ, @Agencia, @Conta, @NumeroCheque, @NomeCheque); SELECT CAST(SCOPE_IDENTITY() AS INT)";
                        // The new row's Codigo is kept so the payment update and the bank movement
                        // below can refer to it.
                        codigo = Convert.ToInt32(comando.ExecuteScalar());
                        conn.desconectar();
                    }
                    else
                    {
                        DataPagamento = txbDataPagamento.Text;
                        // The payment date was already checked to parse, so this conversion
                        // matches the one done for the other two dates.
                        DataPagamento = DateTime.Parse(txbDataPagamento.Text).ToString("yyyy-MM-dd");
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodTipoConta", txbCodTipoConta.Text);
                        comando.Parameters.AddWithValue("@NomeTipoConta", txbNomeTipoConta.Text);
                        comando.Parameters.AddWithValue("@DataMovimento", DataMovimento);
                        comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                        comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                        comando.Parameters.AddWithValue("@Valor", Valor);
                        comando.Parameters.AddWithValue("@Parcela", txbParcela.Text);
                        comando.Parameters.AddWithValue("@TotalParcela", txbTotalParcela.Text);
                        comando.Parameters.AddWithValue("@Observacao", txbObservacao.Text);
                        comando.Parameters.AddWithValue("@DataPagamento", DataPagamento);
                        comando.Parameters.AddWithValue("@ValorPago", ValorPago);
                        comando.Parameters.AddWithValue("@TipoPagamento", cmbTipoPagamento.Text);
                        comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuario);
                        comando.Parameters.AddWithValue("@DebitoCredito", DebitoCredito);
                        comando.Parameters.AddWithValue("@CPFCNPJ", txbCPFCHV.Text);
                        comando.Parameters.AddWithValue("@Agencia", txbAgenciaCHV.Text);
                        comando.Parameters.AddWithValue("@Conta", txbContaCHV.Text);
                        comando.Parameters.AddWithValue("@NumeroCheque", txbChequeCHV.Text);
                        comando.Parameters.AddWithValue("@NomeCheque", txbNomeCHV.Text);
                        // Same insert as above, with the payment date and paid value added as
                        // columns.
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, DebitoCredito, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque) VALUES (@CodTipoConta, @NomeTipoConta, @DataMovimento, @DataVencimento, @CodCliente, @NomeCliente, @Valor, @Parcela, @TotalParcela, @Observacao, @DataPagamento, @ValorPago, @TipoPagamento, @CodEmp, getdate(), @Usuario, @DebitoCredito, @CPFCNPJ, @Agencia, @Conta, @NumeroCheque, @NomeCheque); SELECT CAST(SCOPE_IDENTITY() AS INT)";
                        codigo = Convert.ToInt32(comando.ExecuteScalar());
                        conn.desconectar();
                    }
                    // Settles the new receivable into the chosen account and records a matching
                    // bank movement.
                    if (CompensarValor)
                    {
                        string cb = "N";
                        if (txbCodConta.Text != "")
                        {
                            // Asks whether the amount should be cleared in the bank now; only an
                            // opcao of "S" sets the flag to "S", and anything else, including
                            // closing the dialog, leaves "N".
                            Aplicacoes.MensagemCompensarBanco cm = new Aplicacoes.MensagemCompensarBanco();
                            cm.ShowDialog();
                            if (cm.opcao == "S") cb = "S";
                            else cb = "N";
                        }
                        // Never empty here, because the payment date was defaulted to today
                        // earlier in this method whenever an account is set.
                        DataPagamento = txbDataPagamento.Text;
                        DataPagamento = DateTime.Parse(txbDataPagamento.Text).ToString("yyyy-MM-dd");
                  
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // This update sets DataPagamento to the server's current date and
                        // ValorPago to the full Valor, whatever was typed in the paid fields, and
                        // links the row to the account.
                        comando.Parameters.AddWithValue("@ValorPago", Valor);
                        comando.Parameters.AddWithValue("@CodConta", txbCodConta.Text);
                        comando.Parameters.AddWithValue("@Codigo", codigo.ToString());
                        comando.CommandText = "update ContaReceber set DataPagamento = getdate(), ValorPago = @ValorPago, CodConta = @CodConta where Codigo = @Codigo";
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        Classes.MovimentacaoBancaria mv = new Classes.MovimentacaoBancaria();
                        // Creates the bank movement with the account, customer name, the
                        // compensate flag chosen above, the converted dates and the paid value;
                        // the last argument is the new receivable's code, which links the movement
                        // to this row.
                        int mmb = mv.insereMovimentacaoBancaria(txbCodConta.Text, txbNomeCliente.Text,"-1","1","C",DataMovimento, DataPagamento, cb, "N", DataPagamento, ValorPago, "", "", "S", "", "1", codigo.ToString());
                                                             
                    }
                    // The screen is cleared before the success message, so the code box is empty
                    // and focused when the message closes.
                    limpaTela();
                        MessageBox.Show("Cadastro Realizado com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Editing a loaded record: the same conversions as for a new one, applied to
                    // the current box contents.
                    string Valor = txbValor2.Text;
                    Valor = Valor.Replace(".", "");
                    Valor = Valor.Replace(',', '.');
                    string ValorPago = txbValorPago.Text;
                    ValorPago = ValorPago.Replace(".", "");
                    ValorPago = ValorPago.Replace(',', '.');
                    bool CompensarValor = false;
                    if (txbCodConta.Text != "")
                        if (int.Parse(txbCodConta.Text) != 0)
                            CompensarValor = true; 
                    // Stays as raw text when no payment date is given; only the paid branch below
                    // rewrites it as yyyy-MM-dd.
                    DataPagamento = txbDataPagamento.Text;
                                    
                    
                    // With no payment date, the update explicitly sets DataPagamento and ValorPago
                    // to null, so clearing the date on screen marks the receivable as unpaid
                    // again.
                    if (txbDataPagamento.Text == "")
                    {
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodTipoConta", txbCodTipoConta.Text);
                        comando.Parameters.AddWithValue("@NomeTipoConta", txbNomeTipoConta.Text);
                        comando.Parameters.AddWithValue("@DataMovimento", DataMovimento);
                        comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                        comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                        comando.Parameters.AddWithValue("@Valor", Valor);
                        comando.Parameters.AddWithValue("@Parcela", txbParcela.Text);
                        comando.Parameters.AddWithValue("@TotalParcela", txbTotalParcela.Text);
                        comando.Parameters.AddWithValue("@Observacao", txbObservacao.Text);
                        comando.Parameters.AddWithValue("@TipoPagamento", cmbTipoPagamento.Text);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuario);
                        comando.Parameters.AddWithValue("@DebitoCredito", DebitoCredito);
                        comando.Parameters.AddWithValue("@CPFCNPJ", txbCPFCHV.Text);
                        comando.Parameters.AddWithValue("@Agencia", txbAgenciaCHV.Text);
                        comando.Parameters.AddWithValue("@Conta", txbContaCHV.Text);
                        comando.Parameters.AddWithValue("@NumeroCheque", txbChequeCHV.Text);
                        comando.Parameters.AddWithValue("@NomeCheque", txbNomeCHV.Text);
                        // The update matches on codigo only; CodEmp is neither used as a filter
                        // nor changed, so the row keeps its company.
                        comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                        comando.CommandText = "update ContaReceber set CodTipoConta = @CodTipoConta, NomeTipoConta = @NomeTipoConta, DataMovimento = @DataMovimento, DataVencimento = @DataVencimento, CodCliente = @CodCliente, NomeCliente = @NomeCliente, Valor = @Valor, Parcela = @Parcela, TotalParcela = @TotalParcela, Observacao = @Observacao, TipoPagamento = @TipoPagamento,  DataPagamento = null, ValorPago = null, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, DebitoCredito = @DebitoCredito, CPFCNPJ = @CPFCNPJ, Agencia = @Agencia, Conta = @Conta, NumeroCheque = @NumeroCheque, NomeCheque = @NomeCheque  where codigo = @Codigo";
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    else
                    {
                        // Reached only with a date that parsed during validation, so this
                        // conversion cannot fail here.
                        DataPagamento = DateTime.Parse(txbDataPagamento.Text).ToString("yyyy-MM-dd");
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodTipoConta", txbCodTipoConta.Text);
                        comando.Parameters.AddWithValue("@NomeTipoConta", txbNomeTipoConta.Text);
                        comando.Parameters.AddWithValue("@DataMovimento", DataMovimento);
                        comando.Parameters.AddWithValue("@DataVencimento", DataVencimento);
                        comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                        comando.Parameters.AddWithValue("@Valor", Valor);
                        comando.Parameters.AddWithValue("@Parcela", txbParcela.Text);
                        comando.Parameters.AddWithValue("@TotalParcela", txbTotalParcela.Text);
                        comando.Parameters.AddWithValue("@Observacao", txbObservacao.Text);
                        comando.Parameters.AddWithValue("@DataPagamento", DataPagamento);
                        comando.Parameters.AddWithValue("@ValorPago", ValorPago);
                        comando.Parameters.AddWithValue("@TipoPagamento", cmbTipoPagamento.Text);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuario);
                        comando.Parameters.AddWithValue("@DebitoCredito", DebitoCredito);
                        comando.Parameters.AddWithValue("@CPFCNPJ", txbCPFCHV.Text);
                        comando.Parameters.AddWithValue("@Agencia", txbAgenciaCHV.Text);
                        comando.Parameters.AddWithValue("@Conta", txbContaCHV.Text);
                        comando.Parameters.AddWithValue("@NumeroCheque", txbChequeCHV.Text);
                        comando.Parameters.AddWithValue("@NomeCheque", txbNomeCHV.Text);
                        comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                        // Same update, but writing the given payment date and paid value instead
                        // of nulls.
                        comando.CommandText = "update ContaReceber set CodTipoConta = @CodTipoConta, NomeTipoConta = @NomeTipoConta, DataMovimento = @DataMovimento, DataVencimento = @DataVencimento, CodCliente = @CodCliente, NomeCliente = @NomeCliente, Valor = @Valor, Parcela = @Parcela, TotalParcela = @TotalParcela, Observacao = @Observacao, TipoPagamento = @TipoPagamento, DataPagamento = @DataPagamento, ValorPago = @ValorPago, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, DebitoCredito = @DebitoCredito, CPFCNPJ = @CPFCNPJ, Agencia = @Agencia, Conta = @Conta, NumeroCheque = @NumeroCheque, NomeCheque = @NomeCheque where codigo = @Codigo";
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    if (txbValorPago.Text == "" || txbDataPagamento.Text == "")
                        if (txbCodConta.Text != "")
                        {
                            MessageBox.Show("Existe conta para pagamento, a data de pagamento e valor pago serão alterados");
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@ValorPago", Valor);
                            comando.Parameters.AddWithValue("@CodConta", txbCodConta.Text);
                            comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                            comando.CommandText = "update ContaReceber set DataPagamento = getdate(), ValorPago = @ValorPago, CodConta = @CodConta where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                     } 
                    // A result of 0 from verificaMovimentacaoBancariaRecebimento is taken to mean
                    // that no bank movement is linked to this receivable yet; any other value is
                    // the linked movement's code.
                    if (movimentacaobancaria.verificaMovimentacaoBancariaRecebimento(txbCodigo.Text) == 0)
                    {
                        // With no movement yet and an account set, the receivable is marked paid
                        // and a first movement is created, just as for a new record.
                        if (CompensarValor)
                        {
                            string cb = "N";
                            if (txbCodConta.Text != "")
                            {
                                Aplicacoes.MensagemCompensarBanco cm = new Aplicacoes.MensagemCompensarBanco();
                                cm.ShowDialog();
                                if (cm.opcao == "S") cb = "S";
                                else cb = "N";
                            }
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@DataPagamento", DataPagamento);
                            comando.Parameters.AddWithValue("@ValorPago", ValorPago);
                            comando.Parameters.AddWithValue("@CodConta", txbCodConta.Text);
                            comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                            // Unlike the insert path, this writes the typed payment date and paid
                            // value rather than the server date and the full amount.
                            comando.CommandText = "update ContaReceber set DataPagamento = @DataPagamento, ValorPago = @ValorPago, CodConta = @CodConta where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            Classes.MovimentacaoBancaria movi = new Classes.MovimentacaoBancaria();
                            // The movement is linked to the existing receivable through its code.
                            int mmi = movi.insereMovimentacaoBancaria(txbCodConta.Text, txbNomeCliente.Text, "-1", "1", "C", DataMovimento, DataPagamento, cb, "N", DataPagamento, ValorPago, "", "", "S", "", "1", txbCodigo.Text);
                             
                        }
                    }
                    else
                    {
                        // The movement code is looked up again and kept, so the updates below can
                        // target that movement row directly.
                        int codigoMovimentação = movimentacaobancaria.verificaMovimentacaoBancariaRecebimento(txbCodigo.Text);
                        // The account was removed on screen: the linked movement is flagged
                        // Estornado = 'S' and the receivable's CodConta is cleared, which detaches
                        // the two.
                        if (txbCodConta.Text == "")
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@Codigo", codigoMovimentação.ToString());
                            comando.CommandText = "update MovimentacaoBancaria set Estornado = 'S' where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                            comando.CommandText = "update ContaReceber set CodConta = null where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        else
                        {
                            // If the linked movement was already reversed, a new movement is
                            // created instead of reviving the old one.
                            if (movimentacaobancaria.verificaMovimentacaoBancariaEstornadaRecebimento(txbCodigo.Text) == true)
                            {
                                string cb = "N";
                                if (txbCodConta.Text != "")
                                {
                                    Aplicacoes.MensagemCompensarBanco cm = new Aplicacoes.MensagemCompensarBanco();
                                    cm.ShowDialog();
                                    if (cm.opcao == "S") cb = "S";
                                    else cb = "N";
                                }

                                Classes.MovimentacaoBancaria movi = new Classes.MovimentacaoBancaria();
                                int mmk = movi.insereMovimentacaoBancaria(txbCodConta.Text, txbNomeCliente.Text, "-1", "1", "C", DataMovimento, DataPagamento, cb, "N", DataPagamento, ValorPago,"","","S", "", "1", txbCodigo.Text);
                               
                            }
                            else
                            {
                                // Otherwise the existing movement is edited in place: its
                                // DataVencimento takes the payment date, and its amount and
                                // account follow the receivable.
                                conn.desconectar();
                                conn.conectar();
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@DataVencimento", DataPagamento);
                                comando.Parameters.AddWithValue("@ValorMovimento", ValorPago);
                                comando.Parameters.AddWithValue("@CodConta", txbCodConta.Text);
                                comando.Parameters.AddWithValue("@Codigo", codigoMovimentação.ToString());
                                comando.CommandText = "update MovimentacaoBancaria set DataVencimento = @DataVencimento, ValorMovimento = @ValorMovimento, CodConta = @CodConta  where Codigo = @Codigo";
                                comando.ExecuteNonQuery();
                                conn.desconectar();

                            }


                            // In both cases the receivable is then pointed at the account now on
                            // screen.
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@CodConta", txbCodConta.Text);
                            comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                            comando.CommandText = "update ContaReceber set CodConta = @CodConta where Codigo = @Codigo";
                            comando.ExecuteNonQuery();
                            conn.desconectar();

                        }
                    }
                   
                    // As with a new record, the screen is cleared before the success message.
                    limpaTela();
                    MessageBox.Show("Alteração Realizado com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
        }

        /// <summary>
        /// KeyPreview is on in the designer, so this handler sees keys before the focused control.
        /// Escape closes the form when no record is loaded and otherwise only clears it.
        /// </summary>
        private void ContasReceber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (txbCodigo.Text == "")
                    Close();
                else
                    limpaTela();
            }
            // Enter moves focus forward with a Tab, and Shift+Enter moves back with Shift+Tab.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Delete, from the F6 menu item and the Excluir toolbar button. After confirmation and a
        /// permission check with separately entered credentials, the row is copied to
        /// ContaReceberCancelamento, deleted, and any linked bank movement is reversed.
        /// </summary>
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja realmente excluir?", "Excluir", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
            {
                // The permission globals are reset before the login dialog, so a dialog closed
                // without input still reads as empty and is treated as cancelled.
                parametros.permissaousuario = "";
                parametros.permissaosenha = "";
                UsuarioSenha us = new UsuarioSenha("Excluir Receber");
                us.ShowDialog();

                // The dialog hands back the typed user and password through parametros; both being
                // empty ends the delete without a message.
                string usuario = Principal.parametros.permissaousuario;
                string senha = Principal.parametros.permissaosenha;
                if (usuario == "" && senha == "") return;

                string Codigo;
          

                Classes.buscaPermissaoUsuario cc = new Classes.buscaPermissaoUsuario();
                // Only a result of "N" blocks the delete; any other return value from
                // permissaoUsuario lets it continue.
                if (cc.permissaoUsuario("PermiteExcluirReceber", "PERMISSAO", "EXCLUIR_RECEBER", usuario, senha, "FINANCEIRO", "PERMITE EXCLUIR CONTAS A RECEBER") == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão para excluir!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                
                // The archive copy is an INSERT ... SELECT from the live row, so it must run
                // before the delete or there would be nothing left to copy; it stamps the cancel
                // date and time from the server and the logged-in user.
                try
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Usuario", parametros.usuario);
                    comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                    comando.CommandText = "insert into ContaReceberCancelamento(CodContaReceber, CodCliente, NomeCliente, Valor, ValorPago, DataMovimento, DataVencimento, DataPagamento, CodEmp, Observacao, TipoPagamento, CodVendaC, DataCancelamento, DataHoraCancelamento, UsuarioCancelamento) select Codigo, CodCliente, NomeCliente, Valor, ValorPago, DataMovimento, DataVencimento, DataPagamento, CodEmp, Observacao, TipoPagamento, CodVendaC, getdate(), getdate(), @Usuario from ContaReceber as prd where prd.Codigo = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception ce)
                {
                    // A failure while archiving is caught and only its message is stored, so the
                    // delete below still runs.
                    string ret = ce.Message;
                }

                // The code is kept in a local because limpaTela clears the box at the end, while
                // the movement lookup still needs it.
                Codigo = txbCodigo.Text;
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                // The delete filters on Codigo only, with no CodEmp condition.
                comando.CommandText = "delete from ContaReceber where Codigo = @Codigo";
                comando.ExecuteNonQuery();
                conn.desconectar();

                // A linked movement code other than 0 is handed to estornaMovimentacaoBancaria.
                int codigoMB = movimentacaobancaria.verificaMovimentacaoBancariaRecebimento(Codigo);
                if (codigoMB != 0)
                {
                    movimentacaobancaria.estornaMovimentacaoBancaria(codigoMB);
                }
                limpaTela();
            }
            else
            {
                // Answering No only shows a caution message; nothing is changed.
                MessageBox.Show("Cuidado, você pode perder informações", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Search, from the F2 menu item and the Buscar toolbar button. parametros.codigo is reset
        /// to 0 first, so a search closed without a choice leaves it at 0 and the screen untouched.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.codigo = 0;
            BuscaContaReceber bf = new BuscaContaReceber();
            bf.ShowDialog();

            // Only the code is filled in; the record itself loads through BuscaReceber when Enter
            // is pressed in the code box or focus leaves it.
            if (parametros.codigo != 0)
            {
                limpaTela();
                txbCodigo.Text = parametros.codigo.ToString();
            }
        }

        private void txbCodFornecedor_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// The Enter character is marked handled, so the focused box never receives it; navigation
        /// is done by the Tab sent in ContasReceber_KeyDown.
        /// </summary>
        private void ContasReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (int)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Escape here repeats the form-level rule (close when empty, otherwise clear); Enter loads
        /// the record whose code was typed.
        /// </summary>
        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Escape)
            {
                if (txbCodigo.Text == "")
                {
                    Close();
                }
                else
                {
                    limpaTela();
                }
            }
            if (e.KeyCode == Keys.Return)
            {
                BuscaReceber();
            }
        }

        /// <summary>
        /// Loads the receivable whose code is in txbCodigo for the current company into every
        /// field, then locks the code box. An empty code does nothing, and any failure, including a
        /// code with no matching row, clears the screen and reports that the record was not found.
        /// </summary>
        private void BuscaReceber()
        {
            if (txbCodigo.Text == "")
            {

            }
            else
            {
                try
                {
                    conn.desconectar();
                    // Dates come back as dd/mm/yyyy text (style 103), and the amounts have their
                    // decimal point replaced by a comma, so a value read as 1234.50 fills the box
                    // as 1234,50. The last-save stamp combines style 103 with the first 8
                    // characters of style 14, giving the date followed by hh:mi:ss.
                    string sql = "select Codigo, CodTipoConta, NomeTipoConta, convert(varchar, DataMovimento, 103), convert(varchar, DataVencimento, 103 ), CodCliente, NomeCliente, REPLACE(Valor, '.', ','), Parcela, TotalParcela, Observacao, convert(varchar, DataPagamento, 103 ), REPLACE(ValorPago, '.', ',') as ValorPago, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, UsuarioUltimaGravacao, TipoPagamento, CodVendaC, CodOrdemServicoC, CodConta, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque  FROM ContaReceber WHERE codigo = @Codigo and CodEmp = @CodEmp";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                    cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    conn.conectar();

                    using (IDataReader reader = cmd.ExecuteReader())
                    {
                        // Read's result is not checked; when no row matches, the first column
                        // access throws and the catch below handles it as "not found".
                        reader.Read();
                        txbCodTipoConta.Text = reader[1].ToString();
                        // The names shown are looked up again from their own tables through campo,
                        // instead of using the NomeTipoConta and NomeCliente columns stored in the
                        // row.
                        txbNomeTipoConta.Text = campo.buscaCampoTabela("TipoContaPagar", "TipoContaPagar", txbCodTipoConta.Text);
                        txbDataMovimento.Text = reader[3].ToString();
                        txbDataVencimento.Text = reader[4].ToString();
                        txbCodCliente.Text = reader[5].ToString();
                        txbNomeCliente.Text = campo.buscaCampoTabela("Nome", "Cliente", txbCodCliente.Text);
                        txbValor2.Text = reader[7].ToString();
                        txbParcela.Text = reader[8].ToString();
                        txbTotalParcela.Text = reader[9].ToString();
                        txbObservacao.Text = reader[10].ToString();
                        txbDataPagamento.Text = reader[11].ToString();
                        txbValorPago.Text = reader[12].ToString();
                        // The status bar shows the user who last saved the row, followed by the
                        // date and time of that save.
                        toolUsuariodata.Text = reader[14].ToString() + " " + reader[13].ToString();
                        // From here on, columns are read by name; in the select list only
                        // ValorPago and DataHoraUltimaGravacao carry aliases, and the rest are
                        // plain column names.
                        cmbTipoPagamento.Text = reader["TipoPagamento"].ToString();
                        txbVenda.Text =  reader["CodVendaC"].ToString();
                        txbOS.Text = reader["CodOrdemServicoC"].ToString();
                        txbCodConta.Text = reader["CodConta"].ToString();
                        // Filling the account code here is what lets a later save see
                        // CompensarValor as true and keep the bank movement in step.
                        txbNomeConta.Text = campo.buscaCampoTabela("Descricao", "ContaBancaria", txbCodConta.Text);
                        txbCPFCHV.Text = reader["CPFCNPJ"].ToString();
                        txbAgenciaCHV.Text = reader["Agencia"].ToString();
                        txbContaCHV.Text = reader["Conta"].ToString();
                        txbChequeCHV.Text = reader["NumeroCheque"].ToString();
                        txbNomeCHV.Text = reader["NomeCheque"].ToString();
                    }
                    // Locking the code box stops a loaded record from being switched to another
                    // code; limpaTela is the only place it is enabled again.
                    txbCodigo.Enabled = false;
                }
                catch (Exception)
                {
                    // Clearing first also re-enables and empties the code box, so the user can
                    // type another code straight away.
                    limpaTela();
                    MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbCodigo.Focus();
                }

            }

            conn.desconectar();
        }

        /// <summary>
        /// Leaving the code box also loads the record, so typing a code and tabbing away has the
        /// same effect as pressing Enter.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            BuscaReceber();
        }

        private void txbCodFornecedor_Leave(object sender, EventArgs e)
        {

        }

        private void txbFornecedor_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Returns the form to the new-entry state: every box empty, both dates today, type CRD,
        /// installment 1 of 1, and the code box enabled and focused. After this, save treats the
        /// next entry as a new record.
        /// </summary>
        private void limpaTela()
        {
            txbOS.Text = "";
            txbCPFCHV.Text = "";
            txbAgenciaCHV.Text = "";
            txbContaCHV.Text = "";
            txbChequeCHV.Text = "";
            txbNomeCHV.Text = "";
            txbVenda.Text = "";
            txbCodConta.Text = "";
            txbNomeConta.Text = "";
            txbCodigo.Enabled = true;
            txbCodigo.Text = "";
            txbCodigo.Focus();
            txbCodTipoConta.Text = "";
            txbNomeTipoConta.Text = "";
            txbDataMovimento.Text = DateTime.Now.ToShortDateString();
            txbDataVencimento.Text = DateTime.Now.ToShortDateString();
            txbCodCliente.Text = "";
            txbNomeCliente.Text = "";
            cmbTipoPagamento.Text = "CRD";
            txbValor2.Text = "";
            txbParcela.Text = "1";
            txbTotalParcela.Text = "1";
            txbObservacao.Text = "";
            txbDataPagamento.Text = "";
            txbValorPago.Text = "";
            toolUsuariodata.Text = "";
        }

        private void txbNomeTipoConta_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Opens the account type form modally and reads nothing back; the type still has to be
        /// chosen in the name box afterwards.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            TipoContasPagar tp = new TipoContasPagar();
            tp.ShowDialog();
        }

        private void toolLimpar_Click(object sender, EventArgs e)
        {
            limpaTela();
        }

        /// <summary>
        /// Resolves the account type from what was typed in its name box. A leading digit means a
        /// code: an exact match fills both boxes, and no match clears them and reports it.
        /// Otherwise the text is searched inside the type names: no hit clears the boxes, exactly
        /// one fills them, and several open a search dialog. Both queries only look at types with
        /// TipoConta = 'R'.
        /// </summary>
        private void txbNomeTipoConta_Leave(object sender, EventArgs e)
        {
            try
            {
                // Clearing the name also clears the code, which makes the next save stop at the
                // type check.
                if (txbNomeTipoConta.Text == "")
                {
                    txbCodTipoConta.Text = "";
                    return;
                }
                // Only the first character is checked, so text such as "1ABC" is still treated as
                // a code.
                if (Char.IsDigit(txbNomeTipoConta.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string sql = "SELECT Codigo, TipoContaPagar FROM TipoContaPagar WHERE codigo = @Codigo and TipoConta = 'R'";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@Codigo", txbNomeTipoConta.Text);

                        conn.conectar();

                        using (IDataReader reader = cmd.ExecuteReader())
                        {
                            // Read's result is not checked; with no matching row, the column
                            // access throws and the inner catch clears both boxes.
                            reader.Read();
                            txbCodTipoConta.Text = reader[0].ToString();
                            txbNomeTipoConta.Text = reader[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbCodTipoConta.Focus();
                        txbCodTipoConta.Text = "";
                        txbNomeTipoConta.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeTipoConta.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    // The parameter is wrapped in wildcards, so typing "VEN" matches every
                    // receivable type whose name contains VEN anywhere.
                    string sql = "SELECT Codigo, TipoContaPagar FROM TipoContaPagar WHERE TipoContaPagar like  '%' + @Nome + '%' and TipoConta = 'R'";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@Nome", txbNomeTipoConta.Text);
                    conn.conectar();

                    SqlDataReader reader = cmd.ExecuteReader();

                    // With no hits, both boxes are cleared and focus returns to the name box.
                    if (!reader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeTipoConta.Text = "";
                        txbCodTipoConta.Text = "";
                        conn.desconectar();
                        txbNomeTipoConta.Focus();
                        return;
                    }
                    int encontra = 0;
                    int cod = 0;
                    string nom = "";

                    // All rows are counted, while cod and nom keep only the last row, which is
                    // used only when the count is exactly 1.
                    while (reader.Read())
                    {
                        cod = Convert.ToInt32(reader[0].ToString());
                        nom = reader[1].ToString();
                        encontra++;
                    }
                    // With more than one hit, the search dialog opens with the typed text as its
                    // starting filter; it hands back the chosen code in parametros.codigo (0 when
                    // nothing is chosen) and the name in parametros.pesquisa.
                    if (encontra != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeTipoConta.Text;
                        PesquisaTipoContaReceber busca = new PesquisaTipoContaReceber();
                        busca.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeTipoConta.Text = parametros.pesquisa;
                            txbCodTipoConta.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodTipoConta.Text = "";
                            txbNomeTipoConta.Focus();
                        }

                    }
                    else
                    {
                        // A single hit replaces the partial text with the full stored name and
                        // fills its code.
                        txbNomeTipoConta.Text = nom.ToString();
                        txbCodTipoConta.Text = cod.ToString();
                    }
                }

                conn.desconectar();
            }
            catch (Exception ret)
            {
                // Any other error, such as a failed connection, is shown with its message and the
                // boxes are left as they were.
                MessageBox.Show(ret.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Resolves the customer from the name box using the same rules as the type lookup: a
        /// leading digit means a code, otherwise the text is searched inside customer names, and
        /// with several hits the customer search dialog lets the user choose. Neither query filters
        /// by company.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    return;
                }
                // As with the type lookup, only the first character decides between a code search
                // and a name search.
                if (Char.IsDigit(txbNomeCliente.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string sql = "SELECT Codigo, Nome FROM Cliente WHERE codigo = @Codigo";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@Codigo", txbNomeCliente.Text);

                        conn.conectar();

                        using (IDataReader reader = cmd.ExecuteReader())
                        {
                            // A code with no matching customer makes the column access throw, and
                            // the catch clears both boxes and shows "not found".
                            reader.Read();
                            txbCodCliente.Text = reader[0].ToString();
                            txbNomeCliente.Text = reader[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbNomeCliente.Focus();
                        txbCodCliente.Text = "";
                        txbNomeCliente.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCliente.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    // Matches every customer whose name contains the typed text anywhere.
                    string sql = "SELECT Codigo, Nome FROM Cliente WHERE nome like  '%' + @Nome + '%'";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@Nome", txbNomeCliente.Text);
                    conn.conectar();

                    SqlDataReader reader = cmd.ExecuteReader();

                    if (!reader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCliente.Text = "";
                        txbCodCliente.Text = "";
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }
                    int encontra = 0;
                    int cod = 0;
                    string nom = "";

                    // The count decides what happens next; cod and nom hold the last row read and
                    // are used only for a single match.
                    while (reader.Read())
                    {
                        cod = Convert.ToInt32(reader[0].ToString());
                        nom = reader[1].ToString();
                        encontra++;
                    }
                    if (encontra != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeCliente.Text;
                        // The false argument is passed as it stands; the choice comes back through
                        // parametros.codigo and parametros.pesquisa, and a code of 0 leaves the
                        // customer unset.
                        PesquisaCliente busca = new PesquisaCliente(false);
                        busca.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeCliente.Text = parametros.pesquisa;
                            txbCodCliente.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodCliente.Text = "";
                            txbNomeCliente.Focus();
                        }

                    }
                    else
                    {
                        txbNomeCliente.Text = nom.ToString();
                        txbCodCliente.Text = cod.ToString();
                    }
                }

                conn.desconectar();
            }
            catch (Exception ret)
            {
                MessageBox.Show(ret.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Resolves the bank account used to settle the receivable, with the same
        /// code-or-partial-name rules as the other lookups; both queries skip accounts whose
        /// Inativo flag is set, treating null as not inactive. Whatever this leaves in txbCodConta
        /// decides whether save records a payment and a bank movement.
        /// </summary>
        private void txbNomeConta_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeConta.Text == "")
                {
                    // Clearing the account name also clears its code, which a later save on a
                    // loaded record treats as a request to reverse the linked movement.
                    txbCodConta.Text = "";
                    return;
                }
                if (Char.IsDigit(txbNomeConta.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string sql = "SELECT Codigo, Descricao FROM ContaBancaria WHERE codigo = @Codigo and isnull(Inativo,'N') = 'N'";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@Codigo", txbNomeConta.Text);

                        conn.conectar();

                        using (IDataReader reader = cmd.ExecuteReader())
                        {
                            // The account code box is disabled, so this handler and BuscaReceber
                            // are the only ways it gets a value.
                            reader.Read();
                            txbCodConta.Text = reader[0].ToString();
                            txbNomeConta.Text = reader[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbNomeConta.Focus();
                        txbCodConta.Text = "";
                        txbNomeConta.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeConta.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    // Matches every active account whose description contains the typed text
                    // anywhere.
                    string sql = "SELECT Codigo, Descricao FROM ContaBancaria WHERE Descricao like  '%' + @Descricao + '%' and isnull(Inativo,'N') = 'N'";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@Descricao", txbNomeConta.Text);
                    conn.conectar();

                    SqlDataReader reader = cmd.ExecuteReader();

                    if (!reader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbCodConta.Text = "";
                        txbNomeConta.Text = "";
                        conn.desconectar();
                        txbNomeConta.Focus();
                        return;
                    }
                    int encontra = 0;
                    int cod = 0;
                    string nom = "";

                    while (reader.Read())
                    {
                        cod = Convert.ToInt32(reader[0].ToString());
                        nom = reader[1].ToString();
                        encontra++;
                    }
                    // Several hits open the account search dialog, and its result comes back
                    // through parametros in the same way as for the other lookups.
                    if (encontra != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeConta.Text;
                        PesquisaContaBancaria busca = new PesquisaContaBancaria();
                        busca.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeConta.Text = parametros.pesquisa;
                            txbCodConta.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodConta.Text = "";
                            txbNomeConta.Focus();
                        }

                    }
                    else
                    {
                        // A single match fills the full description and its code.
                        txbNomeConta.Text = nom.ToString();
                        txbCodConta.Text = cod.ToString();
                    }
                }

                conn.desconectar();
            }
            catch (Exception ret)
            {
                MessageBox.Show(ret.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }        

    }
}
