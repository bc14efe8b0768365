/*
 * Records product returns against an earlier sale, and can reload, reprint or delete a saved
 * return. To build a return, btnBuscarVendas or Enter in txbCodVenda runs buscaVenda, which fills
 * the customer, seller and agent from the sale and adds the lines picked in ProdutosDevolvidos to
 * dgvProduto. gravaDevolucao then inserts the DevolucaoC header through insereDevolucaoC, and the
 * code that insert returns, kept in codigovenda, keys the till or credit rows, the DevolucaoD
 * items, the Estoque entries and the receipt, so these steps must run after it. A saved return is
 * loaded by BuscaDevolucao when focus leaves txbCodigo, and exluirToolStripMenuItem_Click undoes
 * it from the data still on screen. The steps share the form's comando, the CodigoCaixa found for
 * this terminal and the fixed column order of dgvProduto.
 */
using Principal.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Screen for returning items from one earlier sale, refunded from the open till or credited to
    /// the customer, and for reprinting or deleting saved returns.
    /// </summary>
    public class DevolucaoProdutos : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the CaixaC code of the open till on this terminal, set by VerificaCaixa and
        /// buscaSaldoCaixa and written as CodCaixaC in the CaixaD inserts. Neither method clears it
        /// when no till is open, so the delete handler sets it to null first and treats a null
        /// afterwards as "no open till".
        /// </summary>
        private string CodigoCaixa;
        /// <summary>
        /// Only ImpressaoCrediario_PrintPage writes it, overwriting it with each row's total cell
        /// text as that row is drawn.
        /// </summary>
        private string precovenda;
        private decimal precocusto;
        /// <summary>
        /// Holds the format chosen in ImpressaoVendas. impressaocrediario acts only on "GRÁFICA" or
        /// "CUPOM".
        /// </summary>
        private string impressao;
        /// <summary>
        /// These four emitente fields are filled once in DevolucaoProdutos_Load from the Empresa
        /// row and passed to the graphic receipt. They stay null if that row is not found.
        /// </summary>
        private string enderecoemitente;
        private string bairroemitente;
        private string cidadeemitente;
        private string telefoneemitente;
        private PrintDocument ImpressaoChequeVista;
        private PrintDocument ImpressaoVendaVista;
        /// <summary>
        /// The cupom path reuses this dialog when the ini's VISUALIZA value is "Sim". It gets a
        /// fresh PrintDocument on each print.
        /// </summary>
        private PrintPreviewDialog previaImpressao;
        private PrintDocument ImpressaoChequePrazo;
        private PrintDocument ImpressaoCartao;
        private PrintDocument ImpressaoCrediario;
        private Panel panel2;
        private Panel panel3;
        private Label label7;
        private Label label28;
        private Label label36;
        private Label txbValorTotalVenda;
        private Label label8;
        private Label lblQuantidade;
        private Label lblQntEntrada;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem salvarToolStripMenuItem;
        private ToolStripMenuItem buscarVendaToolStripMenuItem;
        private ToolStripMenuItem sairToolStripMenuItem;
        private DataGridViewTextBoxColumn Itenn;
        private DataGridViewTextBoxColumn Produto;
        private DataGridViewTextBoxColumn Un;
        private DataGridViewTextBoxColumn PrecoUnit;
        private DataGridViewTextBoxColumn CodProd;
        private System.Windows.Forms.TextBox txbCodVendedor;
        private System.Windows.Forms.TextBox txbNomeVendedor;
        private System.Windows.Forms.TextBox txbNomeCliente;
        private TextBox txbTerminal;
        private DataGridViewTextBoxColumn PrecoTotal;
        private DataGridViewTextBoxColumn Custo;
        private TextBox txbVenda;
        private TextBox txbCodigo;
        private txtData txbDataVenda;
        private Label label27;
        private TextBox txbCodCliente;
        /// <summary>
        /// Every query takes its connection from conn.conectar(). The code calls desconectar before
        /// and after most steps, so each step runs on its own connection cycle and not inside one
        /// shared unit of work.
        /// </summary>
        private Conexao conn = new Conexao();
        private Label lblVendedor;
        private DataGridViewTextBoxColumn Qtd;
        private Label label5;
        private Label label21;
        private Label label17;
        private Label label26;
        private Label label43;
        private Panel panel7;
        private DataGridView dgvProduto;
        private txtData txbDataAtual;
        private Label label3;
        private SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Handles stock in and out for products built from components, in place of the plain
        /// Estoque insert.
        /// </summary>
        private Classes.VerificaComponentes componentes = new Classes.VerificaComponentes();
        public int codigo = 0;
        /// <summary>
        /// gravaDevolucao converts it to a dot-decimal string, and it is set back to 0 after each
        /// successful save.
        /// </summary>
        private decimal valortotalvenda = 0;
        /// <summary>
        /// LimpaTela sets it back to 1.
        /// </summary>
        private int iten = 1;
        /// <summary>
        /// Holds the running quantity added while rows are loaded in BuscaDevolucao and buscaVenda.
        /// The footer label is not taken from it; atualizaTotais recomputes that label from the
        /// grid.
        /// </summary>
        private decimal qtdentrada = 0;
        private int itenrodape = 0;
        private Classes.BuscaProdutoCadastro buscaProd = new Classes.BuscaProdutoCadastro();
        private string endereco_cliente = "";
        private string cidade_cliente = "";
        private string bairro_cliente = "";
        private string celular_cliente = "";
        private string fantasiaempresa = "";
        /// <summary>
        /// Filled by buscaSaldoCaixa and compared with the return total before a cash refund is
        /// allowed. buscaSaldoCaixa zeroes it first, so it never keeps an earlier till's figure.
        /// </summary>
        private decimal saldocaixa = 0;
        /// <summary>
        /// Holds the DevolucaoC code of the return being saved. gravaDevolucao sets it to 0, and
        /// insereDevolucaoC then sets it from the identity the insert returns. Until the next save
        /// it keys the DevolucaoD, Estoque, CaixaD and ContaReceber rows and the receipt header.
        /// </summary>
        private int codigovenda = 0;
        /// <summary>
        /// The delete handler asks it whether a return's refund reached a till
        /// (VerificaCaiuNoCaixa) and whether that till is still open (buscaStatusCaixa), both keyed
        /// by CodDevolucaoC.
        /// </summary>
        private Classes.VerificaCaixaAberto caixaaberto = new Classes.VerificaCaixaAberto();
        private Classes.BuscaParametroDinamico pd = new Classes.BuscaParametroDinamico();
        /// <summary>
        /// Reads one column by table and code. buscaVenda uses it to turn the sale's customer,
        /// seller and agent codes into names, and the agent commission uses it for the linked
        /// customer's name.
        /// </summary>
        private Classes.BuscaCampoTabela campo = new Classes.BuscaCampoTabela();
        /// <summary>
        /// Set at Load to the UTILIZA_VENDEDOR_VENDAS value. "N" hides the seller fields, and "S"
        /// makes a seller mandatory on save. Any other value does neither.
        /// </summary>
        private string utiliza_vendedor = "";
        private bool controladordesconto = false;
        private decimal precovendadigitado = 0;
        private decimal percentualdescontovendas = 0;
        /// <summary>
        /// Set at Load. Only "S" sends the cupom through ACBr; anything else prints through a
        /// PrintDocument.
        /// </summary>
        private string impressaocentralizador = "";
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolGravar;
        private System.Windows.Forms.ToolStripButton toolBuscar;
        private System.Windows.Forms.ToolStripButton toolExcluir;
        private System.Windows.Forms.ToolStripButton toolLimpar;
        private ToolStripMenuItem exluirToolStripMenuItem;
        public int sat = 1;
        /// <summary>
        /// Read from the ini at Load and handed to the ACBr receipt routine. The till queries
        /// filter on txbTerminal.Text instead, which Load sets to this same value.
        /// </summary>
        private string Terminal = "";
        /// <summary>
        /// Scopes the Empresa, till, DevolucaoC and Estoque queries. Some statements use
        /// parametros.CodEmpresa instead: the till-open check and the CodEmp of the ContaReceber
        /// rows.
        /// </summary>
        private int codigoempresa = 0;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripMenuItem imprimirToolStripMenuItem;
        /// <summary>
        /// The path is built from the process's current directory when the form is constructed, so
        /// Parametros.ini is looked for wherever the program was started from.
        /// </summary>
        private IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
        private Panel panel4;
        private Label label13;
        private ToolStripStatusLabel toolUsuariodata;
        /// <summary>
        /// Used only by the ACBr branch of impressaocrediario, which receives it on every copy
        /// printed.
        /// </summary>
        private ACBrLib.PosPrinter.ACBrPosPrinter posPrinter;
        private Label label6;
        /// <summary>
        /// Holds the code of the sale being returned. buscaVenda uses it to load items, and
        /// insereDevolucaoC stores it as CodVendaC, which later blocks a second return of the same
        /// sale.
        /// </summary>
        private txtInteiro txbCodVenda;
        private System.Windows.Forms.TextBox txbCodAgenteVendedor;
        private System.Windows.Forms.TextBox txbNomeAgenteVendedor;
        private Label lblAgenteVendedor;
        private Button btnBuscarVendas;
        /// <summary>
        /// Released by Dispose when the form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// codigoempresa scopes the company, till and stock queries. posPrinter is used only when
        /// the centralizer prints through ACBr.
        /// </summary>
        public DevolucaoProdutos(int codigoempresa, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            // This builds the controls and wires Load, KeyDown and the menu handlers. Load runs
            // only when the form is shown, so codigoempresa and posPrinter are already set by the
            // time Load reads them.
            InitializeComponent();
            this.codigoempresa = codigoempresa;
            this.posPrinter = posPrinter;
        }

        /// <summary>
        /// Reads the company and terminal settings once when the form opens. buscaParametroDinamico
        /// takes a default value, which applies when a parameter has not been set.
        /// </summary>
        private void DevolucaoProdutos_Load(object sender, EventArgs e)
        {
            utiliza_vendedor = pd.buscaParametroDinamico("UTILIZA_VENDEDOR_VENDAS", codigoempresa, "VENDA", "UTILIZA VENDEDOR NO MÓDULO DE VENDAS, ISSO VAI ALTERAR TAMBÉM OUTROS MODULOS RELACIONADOS S=SIM, N=NÃO, PADRÃO=S","S");

            // Only an exact "N" hides the seller fields. The default "S", or any other text,
            // leaves them visible.
            if (utiliza_vendedor == "N")
            {
                txbCodVendedor.Visible = false;
                txbNomeVendedor.Visible = false;
                lblVendedor.Visible = false;
            }

            // 'S' sends the cupom print through ACBr and not through PrintDocument.
            impressaocentralizador = pd.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", parametros.CodEmpresa, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");
            // Hiding the agent fields changes only what is visible. buscaVenda still fills
            // txbCodAgenteVendedor from the sale, and gravaDevolucao still generates the
            // commission when that code is set.
            if (pd.buscaParametroDinamico("UTILIZA_AGENTE_VENDEDOR", parametros.CodEmpresa, "VENDA", "UTILIZA AGENTE VENDEDOR NO VENDAS. S=SIM N=NÃO, PADRÃO:N","N") == "N")
            {
                lblAgenteVendedor.Visible = false;
                txbCodAgenteVendedor.Visible = false;
                txbNomeAgenteVendedor.Visible = false;
            }

            // The terminal comes from Parametros.ini in the current directory. Every till query
            // filters by it.
            this.Terminal = ini.IniReadValue("CAIXA", "Terminal");
            txbTerminal.Text = Terminal;

            // gravaDevolucao and both stock routines parse this text back with DateTime.Parse and
            // reformat it as yyyy-MM-dd, so it must stay a parseable date.
            txbDataAtual.Text = DateTime.Now.ToString("dd/MM/yyyy");

            // The shared comando keeps this connection for every later CommandText it runs: the
            // till-open check, the balance sums, the header insert and the delete statements.
            this.comando.Connection = conn.conectar();

            // Only this connection attempt is guarded. A failure shows the error, but Load goes
            // on, and the Empresa query below runs outside any try.
            try
            {
                conn.conectar();
            }
            catch (SqlException ex)
            {
                MessageBox.Show("Falha ao efetuar a conexão. Erro: " + ex);
            }
            conn.desconectar();

            // Of the many columns selected, only Fantasia, Endereco, Bairro, Cidade and Telefone
            // are read below. codigoempresa is compared as a quoted literal.
            string consulta = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFCE, IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT FROM Empresa WHERE Codigo = '" + codigoempresa.ToString() + "'";
            SqlCommand comando = new SqlCommand(consulta, conn.conectar());
            conn.conectar();
            SqlDataReader registros = comando.ExecuteReader();

            // When no Empresa row matches, fantasiaempresa stays "" and the emitente fields stay
            // null, and the graphic receipt receives those values.
            if (registros.Read())
            {
                fantasiaempresa = registros["Fantasia"].ToString();
                enderecoemitente = registros["Endereco"].ToString();
                bairroemitente = registros["Bairro"].ToString();
                cidadeemitente = registros["Cidade"].ToString();
                telefoneemitente = registros["Telefone"].ToString();
                // The phone number is stripped of dots, dashes and parentheses before it goes on
                // the receipt.
                telefoneemitente = telefoneemitente.Replace(".", "");
                // Spaces are not removed, so "(11) 3333-4444" ends as "11 33334444".
                telefoneemitente = telefoneemitente.Replace("-", "");
                telefoneemitente = telefoneemitente.Replace("(", "");
                telefoneemitente = telefoneemitente.Replace(")", "");
            }
            // The reader is left as is. The disconnect ends the company lookup before the operator
            // starts typing.
            conn.desconectar();
        }

        /// <summary>
        /// Esc on an empty screen asks to close the form, and on a loaded return it just clears the
        /// screen. Enter moves focus like Tab, or back with Shift.
        /// </summary>
        private void DevolucaoProdutos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Only txbCodigo is tested. A new return still being built, with rows in the grid
                // but no saved code, also gets the exit prompt; only a loaded return is cleared
                // instead.
                if (txbCodigo.Text == "")
                {

                    // The DialogResult name is upper-cased, so the two branches below compare
                    // against "YES" and "NO".
                    string resposta = MessageBox.Show("Confirma Saída de Vendas?", "Vendas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper();

                    if (resposta == "YES")
                    {
                        this.Close();
                    }
                    // Answering No keeps the form open and only shows a warning. Nothing is
                    // cleared.
                    if (resposta == "NO")
                    {
                        MessageBox.Show("Cuidado, você pode perder a venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    this.LimpaTela();
                }
            }
            if (e.KeyCode == Keys.Return)
            {
                // KeyPreview is on, so this runs before the focused control's own KeyDown. Enter
                // therefore also triggers txbCodVenda's search, and the queued Tab then moves
                // focus on.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Swallowing '\r' keeps Enter from reaching the focused control as a character, so it only
        /// moves focus.
        /// </summary>
        private void DevolucaoProdutos_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Nothing happens here on Enter. The form-level handler turns Enter into Tab, and leaving
        /// txbCodigo is what triggers BuscaDevolucao.
        /// </summary>
        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
            }
        }

        /// <summary>
        /// One returned line as handed back by ProdutosDevolvidos. QuantidadeDevolvida and
        /// PrecoUnitario give the line total shown in the grid.
        /// </summary>
        public class produtosDevolucao
        {
            /// <summary>
            /// Keeps the item number from the sale. It goes into grid column 0 and is stored as
            /// DevolucaoD.Iten.
            /// </summary>
            public string Iten { get; set; }
            public string CodProduto { get; set; }
            public string  NomeProduto { get; set; }  
            public string Unidade { get; set; }
            public decimal QuantidadeDevolvida { get; set; }    
            public decimal PrecoUnitario { get; set; }
            /// <summary>
            /// buscaVenda does not read this value. It computes the line total itself from quantity
            /// and unit price.
            /// </summary>
            public decimal PrecoTotal { get; set; }
            /// <summary>
            /// Goes to the hidden Custo column, index 7, and from there to DevolucaoD.PrecoCusto.
            /// </summary>
            public decimal PrecoCusto { get; set; }
        }

        /// <summary>
        /// Loads a saved return by txbCodigo, header first and then items. Any failure, including a
        /// code with no header row, resets the fields and shows the message.
        /// </summary>
        private void BuscaDevolucao()
        {
            // An empty code leaves the screen untouched. This is what happens on every Leave of an
            // empty txbCodigo.
            if (txbCodigo.Text == "")
            {
                return;
            }
            else
            {
                conn.desconectar();
                try
                {
                    // Clearing raises RowsRemoved, so the footer is zeroed before the new rows
                    // arrive. qtdentrada is reset by hand because atualizaTotais does not touch
                    // it.
                    dgvProduto.Rows.Clear();
                    qtdentrada = 0;

                    conn.desconectar();

                    // DataMovimento uses style 103 (dd/MM/yyyy), and DataHora joins style 103 with
                    // style 14 (hh:mi:ss:mmm) cut to 8 characters.
                    string consulta = "select CodCliente, NomeCliente, TotalDevolucao, convert(varchar, DataMovimento, 103) as DataMovimento, FormaPagamento, CodVendedor, NomeVendedor, CONVERT(VARCHAR(10), DataHora, 103) + ' '  + convert(VARCHAR(8), DataHora, 14) as DataHora, Usuario, isnull(CodVendaC,0) CodVendaC from DevolucaoC WHERE codigo = @Codigo";
                    SqlCommand comando = new SqlCommand(consulta, conn.conectar());
                    // The raw box text is the parameter. A non-numeric code fails at the server,
                    // and the catch below resets the screen.
                    comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                    conn.conectar();
                 
                    using (IDataReader registros = comando.ExecuteReader())
                    {
                        // Read is not checked. When no row matches, the column read that follows
                        // throws and the catch resets the screen.
                        registros.Read();
                        // The decimal is turned into text and parsed back with the current culture
                        // before it is shown as "N2".
                        decimal valor = decimal.Parse(registros["TotalDevolucao"].ToString());
                      
                        txbCodCliente.Text = registros["CodCliente"].ToString();
                        txbNomeCliente.Text = registros["NomeCliente"].ToString();
                        txbValorTotalVenda.Text = valor.ToString("N2");
                        txbDataVenda.Text = registros["DataMovimento"].ToString();
                        txbCodVendedor.Text = registros["CodVendedor"].ToString();
                        txbNomeVendedor.Text = registros["NomeVendedor"].ToString();
                        toolUsuariodata.Text = registros["Usuario"].ToString() + " " + registros["DataHora"].ToString();
                        // A loaded return locks the sale-code box and its search button, so no
                        // sale's items can be added onto it. LimpaTela re-enables both.
                        txbCodVenda.Text = registros["CodVendaC"].ToString();
                        txbCodVenda.Enabled = false;
                        btnBuscarVendas.Enabled = false;
                    }
                    // The customer's address fields are needed by the graphic receipt when a
                    // loaded return is reprinted.
                    if (txbCodCliente.Text != "")
                        buscaDadosCliente(int.Parse(txbCodCliente.Text));

                    // Item rows show quantity as "N3", as a fresh load from a sale does, so the
                    // three decimals of DevolucaoD reach the stock reversal on delete.
                    string buscaItens = "SELECT Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal " +
                        " FROM DevolucaoD WHERE CodigoDevolucaoC  = @Codigo";
                    SqlCommand cmd = new SqlCommand(buscaItens, conn.conectar());
                    cmd.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                    conn.conectar();
                    // itenn only counts the loop. The item number shown comes from each row's Iten
                    // column.
                    int itenn = 1;
                    SqlDataReader rreg = cmd.ExecuteReader();
                    while (rreg.Read())
                    {
                        decimal qtd = decimal.Parse(rreg["Quantidade"].ToString());
                        decimal precototal = decimal.Parse(rreg["PrecoTotal"].ToString());
                        decimal precoUnit = decimal.Parse(rreg["PrecoVenda"].ToString());
                        // Seven values are added, so the hidden Custo cell stays empty for a
                        // loaded return. This is harmless for printing, and a loaded return is
                        // never saved again.
                        dgvProduto.Rows.Add(Convert.ToInt32(rreg["Iten"]), Convert.ToInt32(rreg["CodProduto"]),
                           rreg["NomeProduto"].ToString(), rreg["Unidade"].ToString(),
                           precoUnit.ToString("N2"), qtd.ToString("N3"), precototal.ToString("N2"));

                        dgvProduto.ClearSelection();
                        // Each added row refreshes the totals, so the footer always matches the
                        // grid as it stands.
                        qtdentrada = qtdentrada + qtd;

                        atualizaTotais();
                        itenn++;
                    }
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    // The grid clear below already raises RowsRemoved. The labels are also set by
                    // hand so the footer reads zero whatever atualizaTotais produced.
                    this.dgvProduto.Rows.Clear();
                    txbCodCliente.Text = "";
                    lblQntEntrada.Text = "0";
                    lblQuantidade.Text = "0";
                    txbValorTotalVenda.Text = "0,00";
                    // txbCodigo keeps the code that failed. Esc will then clear the screen rather
                    // than offer to close, and saving is refused as "already saved" until the
                    // screen is cleared.
                    txbCodigo.Focus();
                    txbNomeCliente.Text = "";
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbCodigo.Focus();
                }
            }
            // This runs after both the normal path and the catch. It does not run after the early
            // return for an empty code.
            conn.desconectar();
        }

        /// <summary>
        /// Resets the screen for a new return. Clearing the rows also raises RowsRemoved, which
        /// zeroes the totals through atualizaTotais.
        /// </summary>
        public void LimpaTela()
        {
            // Clearing the rows first lets RowsRemoved zero the totals. The labels below are then
            // set to zero again directly.
            dgvProduto.Rows.Clear();
            txbCodAgenteVendedor.Text = "";
            txbNomeAgenteVendedor.Text = "";
            // The sale search button and txbCodVenda are unlocked again, because a loaded return
            // had disabled them.
            btnBuscarVendas.Enabled = true;
            txbCodVenda.Text = "";
            txbDataVenda.Text = "";
            txbValorTotalVenda.Text = "0,00";
            txbCodVenda.Enabled = true;
            lblQuantidade.Text = "0";
            txbVenda.Text = "";
            txbCodCliente.Text = "";
            txbNomeCliente.Text = "";
            lblQntEntrada.Text = "0";
            iten = 1;
            // Focus returns to an empty, enabled txbCodigo. Leaving it later calls BuscaDevolucao,
            // which returns at once on empty text. codigovenda, CodigoCaixa and qtdentrada are not
            // reset here.
            txbCodigo.Text = "";
            txbCodigo.Enabled = true;
            txbCodigo.Focus();
            txbNomeVendedor.Text = "";
            txbCodVendedor.Text = "";
            toolUsuariodata.Text = "";
        }

        /// <summary>
        /// Puts returned quantities back into stock as 'E' movements, noting the return code in
        /// Observacao and CodDevolucaoC. It relies on codigovenda already holding the new header's
        /// code.
        /// </summary>
        public void InsereEstoque()
        {
            // DataHora comes from the server clock through getdate(), while Data comes from the
            // screen date.
            string insereestoque = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, CodDevolucaoC, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodDevolucaoC, getdate(), @Usuario)";

            try
            {
                // Each grid row gets its own command. A failure at any row stops the loop, and the
                // rows already written stay, since no transaction wraps them.
                conn.conectar();

                for (int n = 0; n < this.dgvProduto.RowCount; n++)
                {
                    SqlCommand comandoestoque = new SqlCommand(insereestoque, conn.conectar());

                    // The quantity cell is "N3" text when loaded from a sale, so "2,500" becomes
                    // "2.500".
                    string quantidade1 = Convert.ToString(dgvProduto.Rows[n].Cells[5].Value);
                    quantidade1 = quantidade1.Replace(".", "");
                    quantidade1 = quantidade1.Replace(",", ".");

                    String valorData = txbDataAtual.Text;
                    // This gives the same yyyy-MM-dd value on every pass, since txbDataAtual does
                    // not change during the loop.
                    valorData = (DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd"));
                    // Products with components take their entry through the components routine.
                    // The plain insert below runs only for the rest.
                    if (componentes.verificaSeComponentes(int.Parse(dgvProduto.Rows[n].Cells[1].Value.ToString())) == "S")
                    {
                        // The components routine receives the quantity cell text as shown, for
                        // example "2,500", not the converted "2.500" used by the plain insert.
                        componentes.entradaEstoqueProdutosComponentesDevolucao(int.Parse(dgvProduto.Rows[n].Cells[1].Value.ToString()), dgvProduto.Rows[n].Cells[5].Value.ToString(), "", valorData, codigoempresa, "DEVOLUÇÃO: " + codigovenda.ToString(), codigovenda);
                    }
                    else
                    {
                        comandoestoque.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[n].Cells[1].Value);
                        comandoestoque.Parameters.AddWithValue("@TipoMovimento", "E");
                        comandoestoque.Parameters.AddWithValue("@Quantidade", quantidade1);
                        // Entrada and Venda are sent as empty strings here. The delete path sends
                        // 0 for the same columns.
                        comandoestoque.Parameters.AddWithValue("@Entrada", "");
                        comandoestoque.Parameters.AddWithValue("@Venda", "");
                        comandoestoque.Parameters.AddWithValue("@CodEmp", codigoempresa);
                        comandoestoque.Parameters.AddWithValue("@Data", valorData);
                        comandoestoque.Parameters.AddWithValue("@Observacao", "DEVOLUÇÃO: " + codigovenda.ToString());
                        comandoestoque.Parameters.AddWithValue("@CodDevolucaoC", codigovenda);
                        comandoestoque.Parameters.AddWithValue("@Usuario", parametros.usuario);

                        comandoestoque.CommandText = insereestoque;
                        comandoestoque.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e1)
            {
                // After this message gravaDevolucao still goes on to print the receipt, because
                // this method reports no result.
                MessageBox.Show(e1.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes one DevolucaoD row per grid row under codigovenda, all in one transaction: on any
        /// failure none is kept, the error is shown and it returns false. The cell indices follow
        /// the column order set in InitializeComponent: 0 item, 1 product code, 2 name, 3 unit, 4
        /// unit price, 5 quantity, 6 total, 7 cost. Reordering the columns would shift every value
        /// written.
        /// </summary>
        public bool InsereDevolucaoD()
        {

            string InsereVenda = "insert into DevolucaoD(CodigoDevolucaoC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, Iten, CodEmp, PrecoTotal, PrecoCusto) values (@CodigoDevolucaoC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @Iten, @CodEmp, @PrecoTotal, @PrecoCusto)";

            // Starting from null lets the catch call Rollback with ?. even when BeginTransaction
            // itself is what failed.
            SqlTransaction transacao = null;
            try
            {
                // SqlCommand requires the connection it runs on to be the one the transaction was
                // begun on. Each command below is built with conn.conectar() and transacao
                // together.
                transacao = conn.conectar().BeginTransaction();

                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    SqlCommand comando = new SqlCommand(InsereVenda, conn.conectar(), transacao);

                    // Each numeric cell holds formatted text such as "1.234,50". Dropping the dots
                    // and then turning the comma into a dot gives "1234.50", which the server
                    // accepts.
                    string preco1 = Convert.ToString(dgvProduto.Rows[i].Cells[6].Value);
                    preco1 = preco1.Replace(".", "");
                    preco1 = preco1.Replace(",", ".");

                    string preco0 = Convert.ToString(dgvProduto.Rows[i].Cells[4].Value);
                    preco0 = preco0.Replace(".", "");
                    preco0 = preco0.Replace(",", ".");

                    string preco3 = Convert.ToString(dgvProduto.Rows[i].Cells[7].Value);
                    preco3 = preco3.Replace(".", "");
                    preco3 = preco3.Replace(",", ".");

                    string quantidade = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);
                    quantidade = quantidade.Replace(".", "");
                    quantidade = quantidade.Replace(",", ".");
                    // Every value is passed as a string or cell object, so the server converts
                    // them to the column types.
                    comando.Parameters.AddWithValue("@CodigoDevolucaoC", codigovenda);
                    comando.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value);
                    comando.Parameters.AddWithValue("@NomeProduto", dgvProduto.Rows[i].Cells[2].Value);
                    comando.Parameters.AddWithValue("@Quantidade", quantidade);
                    comando.Parameters.AddWithValue("@PrecoVenda", preco0);
                    comando.Parameters.AddWithValue("@Unidade", dgvProduto.Rows[i].Cells[3].Value);
                    // Cell 0 carries the sale's item number, so a return line keeps the item
                    // number it had in the sale.
                    comando.Parameters.AddWithValue("@Iten", dgvProduto.Rows[i].Cells[0].Value);
                    comando.Parameters.AddWithValue("@CodEmp", codigoempresa);
                    comando.Parameters.AddWithValue("@PrecoTotal", preco1);
                    // The cost comes from the hidden cell 7, which only buscaVenda fills.
                    comando.Parameters.AddWithValue("@PrecoCusto", preco3);

                    comando.CommandText = InsereVenda;
                    comando.ExecuteNonQuery();
                }
                // The commit happens only after every grid row has been inserted. An empty grid
                // commits nothing, but gravaDevolucao never calls this with zero rows.
                transacao.Commit();
                return true;
            }
            catch (System.Exception erroOrigem)
            {
                // Any error from Rollback itself is ignored, so the message shows the original
                // failure.
                try { transacao?.Rollback(); } catch (Exception) { }
                MessageBox.Show(erroOrigem.Message, "Erro");
                return false;
            }
        }

        /// <summary>
        /// Sets CodigoCaixa to the open till on this terminal. When no till is open, the previous
        /// value is kept.
        /// </summary>
        public void VerificaCaixa()
        {
            // The terminal comes from txbTerminal and the company from codigoempresa, both as
            // quoted literals. buscaSaldoCaixa refreshes txbTerminal from the ini before this is
            // called.
            string consulta1 = "SELECT Codigo from CaixaC where Terminal = '" + txbTerminal.Text + "' and Status = 'A' and CodEmp = '" + codigoempresa.ToString() + "'";

            SqlCommand cmd1 = new SqlCommand(consulta1, conn.conectar());
            conn.conectar();
            SqlDataReader reg1 = cmd1.ExecuteReader();

            // With no open till the disconnect inside this block is skipped. Both callers
            // disconnect immediately afterwards.
            if (reg1.HasRows)
            {
                while (reg1.Read())
                {
                    this.CodigoCaixa = Convert.ToString(reg1["Codigo"]);
                }
                conn.desconectar();
            }
        }

        /// <summary>
        /// Wired to txbNomeCliente.KeyDown; it does nothing. The customer lookup runs on Leave.
        /// </summary>
        private void txbFornecedor_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Wired to txbNomeVendedor.KeyDown; it does nothing. The seller lookup runs on Leave.
        /// </summary>
        private void txbNomeVendedor_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Reads the highest DevolucaoC code across all rows and stores it in codigovenda and
        /// txbVenda. On an empty table, isnull makes it 0.
        /// </summary>
        private void BuscaCodigoDevolucao()
        {
            // This reads the highest existing code in DevolucaoC, without filtering by company. It
            // does not reserve a new code; insereDevolucaoC takes the new code from
            // scope_identity.
            string consulta3 = "select isnull(max(codigo),0) as Codigo from DevolucaoC";
            SqlCommand cmd3 = new SqlCommand(consulta3, conn.conectar());
            conn.conectar();
            SqlDataReader reg3 = cmd3.ExecuteReader();
            if (reg3.HasRows)
            {
                while (reg3.Read())
                {
                    txbVenda.Text = Convert.ToString(reg3["Codigo"]);
                    this.codigovenda = Convert.ToInt32(reg3["Codigo"]);
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Deletes a sale along with its items, receivables and till rows, after asking for a user
        /// and password. An empty user and password means the login dialog was cancelled.
        /// </summary>
        private void excluirVenda()
        {
            // Both values are cleared before the dialog opens, so values left by an earlier login
            // are not read as this one.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";
            UsuarioSenha usu = new UsuarioSenha("");
            usu.ShowDialog();

            string usuario = parametros.permissaousuario;
            string senha = parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            Classes.buscaPermissaoUsuario buscaperm = new Classes.buscaPermissaoUsuario();

            // 'N' covers both an unknown user and a user without the CANCELAR_VENDA permission.
            if (buscaperm.permissaoUsuario("PermCancelarVenda", "PERMISSAO", "CANCELAR_VENDA", usuario, senha, "VENDAS", "PERMITE CANCELAR (EXCLUIR) DEFINITIVAMENTE UMA VENDA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para cancelar venda!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (MessageBox.Show("Confirma Exclusão da Venda Selecionada?", "Venda", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    // @Codigo takes the text of txbCodigo, and each delete below matches it
                    // against the sale tables, running one statement at a time with no
                    // transaction. The order is items, header, receivables, then till rows.
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);

                    conn.conectar();
                    comando.CommandText = "delete from VendaD where CodigoVendaC = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.conectar();
                    comando.CommandText = "delete from VendaC where Codigo = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.conectar();
                    comando.CommandText = "delete from ContaReceber where CodVendaC = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.conectar();
                    comando.CommandText = "delete from CaixaD where CodVenda = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    Variaveis.InsereLog log = new Variaveis.InsereLog();
                    // The log line concatenates code, value and customer with no spaces between
                    // the labels and the values.
                    log.insereLog("VENDAS", "VENDAS", "DELETE", "DELETOU VENDA: " + txbCodigo.Text + "VALOR: " + txbValorTotalVenda.Text + "DO CLIENTE: " + txbNomeCliente.Text);
                    LimpaTela();
                    MessageBox.Show("Venda Excluida com Sucesso!", "Venda", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                else
                {
                    MessageBox.Show("Cuidado, você pode perder a venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Saves a new return. The order is: header, then the cash refund or the customer credit,
        /// then the agent commission, then items, stock and receipt. Each of these steps opens and
        /// closes its own connection, with no shared transaction.
        /// </summary>
        private void gravaDevolucao()
        {
            // A filled txbCodigo means a saved return is loaded, and saving it again would
            // duplicate it.
            if (txbCodigo.Text != "")
            {
                MessageBox.Show("Devolução já gravada, não pode gravar novamente!");
                return;
            }

            // The customer code box is disabled, so focus goes to the name box, whose Leave
            // handler fills the code.
            if (txbCodCliente.Text == "")
            {
                MessageBox.Show("Cliente não pode ficar vazio!");
                txbNomeCliente.Focus();
                return;
            }

            // The seller is required only when UTILIZA_VENDEDOR_VENDAS is 'S'.
            if (utiliza_vendedor == "S")
            {
                // This checks only the code box. The name can be set without a code only if the
                // lookup failed, and that lookup clears both.
                if (txbCodVendedor.Text == "")
                {
                    MessageBox.Show("Vendedor não pode ficar vazio!");
                    txbNomeVendedor.Focus();
                    return;
                }
            }



            // The grid total is shown with pt-BR style separators. It becomes a dot-decimal string
            // for the SQL literals, so "1.234,56" becomes "1234.56".
            String preco = txbValorTotalVenda.Text;
            preco = preco.Replace(".", "");
            preco = preco.Replace(",", ".");
            String valorData = txbDataAtual.Text;
            // The date is sent as yyyy-MM-dd so the server reads it the same way under any
            // language setting.
            valorData = (DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd"));
         

            string precoreplace = Convert.ToString(valortotalvenda);
            precoreplace = precoreplace.Replace(".", "");
            precoreplace = precoreplace.Replace(",", ".");

            // Reset here so that a failed header insert does not reuse the code of the previous
            // return.
            this.codigovenda = 0;

            // A return needs at least one row. Without rows nothing is written, and the message at
            // the end of the method is shown.
            if (this.dgvProduto.RowCount >= 1)
            {
                // opcaoretornado is 1 for a cash refund from the till, 2 for a credit on the
                // customer's account, and 0 for cancel.
                Aplicacoes.OpcaoTrocaDevolucao aplOpcao = new Aplicacoes.OpcaoTrocaDevolucao();
                // The dialog is modal, and its choice is read from opcaoretornado once it closes.
                aplOpcao.ShowDialog();
                
                if (aplOpcao.opcaoretornado == 1)
                {
                    // A cash refund needs a till opened today on this terminal.
                    if (verificarcaixaaberto() == false)
                    {
                        MessageBox.Show("Caixa fechado, abra o caixa para continuar!");
                        // Nothing has been written yet, so leaving here leaves no partial return.
                        return;
                    }

                    // This must run before the comparison below, which reads saldocaixa.
                    buscaSaldoCaixa();
                    // The cash refund needs the till to hold strictly more than the return total,
                    // so an equal amount is refused too. With a balance of 100,00, a return of
                    // 100,00 is blocked and one of 99,99 goes through.
                    if (saldocaixa <= decimal.Parse(this.txbValorTotalVenda.Text))
                    {
                        MessageBox.Show("Devolução maior que o valor total disponível em caixa!");
                        return;
                    }
                    // Order matters here. The header is inserted first and its code, read back
                    // from that insert, keys the CaixaD row and every later insert. Without a
                    // header nothing else is written.
                    this.insereDevolucaoC(preco, valorData, codigoempresa);
                    // A code of 0 means the header insert failed and its error has been shown.
                    // Nothing more is written, and the grid stays as it was.
                    if (this.codigovenda == 0) return;
                    // This loads CodigoCaixa for the open till on this terminal. If several rows
                    // are open, the last one read wins.
                    this.VerificaCaixa();

                    conn.desconectar();
                    conn.conectar();
                    // This drops the header parameters insereDevolucaoC left on the shared
                    // command, before the CaixaD insert adds its own.
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodCli", txbCodCliente.Text);
                    comando.Parameters.AddWithValue("@NomeCli", txbNomeCliente.Text);
                    // The history reads "DEVOL. " followed by the customer code, a dash and the
                    // customer name as shown on screen.
                    comando.Parameters.AddWithValue("@Historico", "DEVOL. " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                    // The refund is stored as a positive DIN amount under Tipo 'DEVOLUCAO'.
                    // buscaSaldoCaixa subtracts that type from the balance, so later returns see
                    // the lower cash on hand.
                    comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodDevolucaoC, CodCli, NomeCli, DataHora, Historico) " +
                                                "VALUES ('" + this.CodigoCaixa + "', 'DEVOLUCAO','" + preco + "', '" + this.txbTerminal.Text + "', '" + this.codigovenda.ToString() + "', @CodCli, @NomeCli, " +
                                                "getdate(), @Historico)";

                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                else if(aplOpcao.opcaoretornado == 2)
                {
                    this.insereDevolucaoC(preco, valorData, codigoempresa);
                    if (this.codigovenda == 0) return;

                    // The customer credit is written as a negative Valor, so "250.00" becomes
                    // "-250.00". That marks the row as money owed to the customer and not a
                    // receivable.
                    string valorcredito = "-" + preco;
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                    comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                    // A null session user is sent as an empty string rather than DBNull.
                    comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                    // The row gets DebitoCredito 'C' and CodDevolucaoC, and ValorPago is left
                    // null. The delete handler finds this row by those two columns and treats a
                    // non-empty ValorPago as credit already used.
                    comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, " +
                        "Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, DataHoraUltimaGravacao, UsuarioUltimaGravacao, DebitoCredito, CodDevolucaoC) " +
                        " VALUES ('1','VENDA', '" + valorData + "', '" + valorData + "', @CodCliente, @NomeCliente, " +
                                                "'" + valorcredito + "', '1', '1', 'CRÉDITO DA DEVOLUÇÃO: " + this.codigovenda.ToString() + "', null, null, 'CRE', '" + parametros.CodEmpresa.ToString() + "', " +
                                                " getdate(), @Usuario, 'C', '" + this.codigovenda.ToString() + "')";

                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                else if(aplOpcao.opcaoretornado == 0)
                {
                    // Option 0 leaves before anything is written. Options 1 and 2 have already
                    // stored the header by the time execution reaches the agent block below.
                    return;
                }

                // An empty agent code or "0" means the sale had no agent, and no commission credit
                // is generated.
                if (txbCodAgenteVendedor.Text != "")
                {
                    if (txbCodAgenteVendedor.Text != "0")
                    {
                        conn.desconectar();
                        // If no AgenteVendedor row matches, both variables keep these starting
                        // values. An empty customer then means the message below is shown and no
                        // row is written.
                        decimal comissao = 0;
                        string codClienteComissao = "";
                        string consulta7 = "Select Codigo, CodCliente, Comissao from AgenteVendedor where Codigo = '" + txbCodAgenteVendedor.Text + "'";
                        SqlCommand cmd7 = new SqlCommand(consulta7, conn.conectar());
                        conn.conectar();
                        SqlDataReader reg7 = cmd7.ExecuteReader();
                        // If several rows came back, the last one read would set both the
                        // percentage and the customer.
                        while (reg7.Read())
                        {
                            comissao = decimal.Parse(reg7["Comissao"].ToString());
                            codClienteComissao = reg7["CodCliente"].ToString();
                        }
                        conn.desconectar();
                        if (codClienteComissao == "")
                        {
                            // This only informs the operator. The code goes on to build the
                            // command, and the execute below is what checks again.
                            MessageBox.Show("Agente vendedor sem dados do cliente no cadastro para gerar o crédito!\nNão foi gerado o crédito para o agente vendedor!");
                        }
                        string valorDataAgente = "";
                        valorDataAgente = DateTime.Now.ToString();
                        // Turning Now into text and parsing it back keeps only the date, which
                        // becomes the agent row's due date as yyyy-MM-dd.
                        valorDataAgente = DateTime.Parse(valorDataAgente).ToString("yyyy-MM-dd");
                        // The screen total is parsed with the current culture, the same way the
                        // cash-refund check reads it.
                        decimal totalCredito = decimal.Parse(txbValorTotalVenda.Text);
                        // The commission is a percentage of the return total. For a total of
                        // 250,00 and a Comissao of 5, that gives 12.5, formatted "12,50" and sent
                        // as "12.50".
                        decimal valorCredito = (totalCredito * comissao) / 100;
                        // "N2" rounds to two places before the separators are swapped. 33,336
                        // becomes "33,34" and is sent as "33.34".
                        string valorCreditoAgente = valorCredito.ToString("N2");
                        valorCreditoAgente = valorCreditoAgente.Replace(".", "");
                        valorCreditoAgente = valorCreditoAgente.Replace(",", ".");
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@CodCliente", codClienteComissao);
                        // The linked customer's name is looked up by code. A null result is sent
                        // as an empty string.
                        comando.Parameters.AddWithValue("@NomeCliente", campo.buscaCampoTabela("Nome", "Cliente", codClienteComissao) ?? "");
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                        // The agent's credit goes to the customer record linked to the agent, with
                        // TipoPagamento 'CRD' and DebitoCredito 'D'. Its CodDevolucaoC lets the
                        // return's delete remove it along with the customer credit.
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, " +
                            "Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodDevolucaoC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, DebitoCredito) " +
                            " VALUES ('1','VENDA', '" + valorData + "', '" + valorDataAgente + "', @CodCliente, @NomeCliente, " +
                                                    "'" + valorCreditoAgente + "', '1', '1', 'DEVOLUÇÃO DA VENDA: " + txbCodVenda.Text + " DEVOL: " + this.codigovenda.ToString() + "', 'CRD', '" + parametros.CodEmpresa.ToString() + "', '" + this.codigovenda.ToString() + "', " +
                                                    " getdate(), @Usuario, 'D' )";

                        // Without a linked customer the message above stands: no credit row.
                        if (codClienteComissao != "")
                            comando.ExecuteNonQuery();
                        conn.desconectar();                        
                    }                    
                }                

                // Items and stock are written only after the header and the money rows exist. Both
                // use codigovenda, so they must follow insereDevolucaoC. When an item fails the
                // error has been shown, and stock and receipt do not follow.
                if (!this.InsereDevolucaoD()) return;
                // This runs after the DevolucaoD commit and reads the same grid, giving one
                // Estoque entry per row or a components movement.
                this.InsereEstoque();
                // The receipt prints before LimpaTela because it reads the grid, customer and
                // totals straight from the screen.
                impressaocrediario("0",this.codigovenda.ToString());
                // Clearing comes after printing. codigovenda keeps the saved code until the next
                // save resets it.
                this.LimpaTela();
                // valortotalvenda is reset so the next return starts from 0.
                valortotalvenda = 0;
            }
            else
            {
                MessageBox.Show("Insira o produto", "Venda", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Inserts the DevolucaoC header and keeps the code the insert itself returns in
        /// codigovenda and txbVenda; when the insert fails, codigovenda stays 0. FormaPagamento is
        /// left empty whichever payment option was picked. preco must already be dot-decimal
        /// because it is concatenated into the SQL.
        /// </summary>
        private void insereDevolucaoC(string preco, string datamovimento, int codigoempresa)
        {
            // Any failure, whether in connecting, inserting or reading the identity, is shown as a
            // message. codigovenda then keeps the 0 that gravaDevolucao set, and the caller stops.
            try
            {
                conn.desconectar();
                conn.conectar();

                // Clearing first keeps parameters from an earlier use of the shared command out of
                // this insert.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                comando.Parameters.AddWithValue("@NomeVendedor", txbNomeVendedor.Text);
                comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                // The sale code and agent code are sent as box text. An empty agent box stores an
                // empty string.
                comando.Parameters.AddWithValue("@CodVendaC", txbCodVenda.Text);
                comando.Parameters.AddWithValue("@CodAgenteVendedor", txbCodAgenteVendedor.Text);
                comando.CommandText = "INSERT INTO DevolucaoC(CodCliente, NomeCliente, FormaPagamento, TotalDevolucao, " +
                    "DataMovimento,  CodEmp, CodVendedor, NomeVendedor, DataHora, Usuario, CodVendaC, CodAgenteVendedor) VALUES " +
                    "(@CodCliente, @NomeCliente, " +
                    "'', '" + preco + "', " +
                    "'" + datamovimento + "', '" + codigoempresa.ToString() + "', @CodVendedor, @NomeVendedor, " +
                    "getdate(), @Usuario, @CodVendaC, @CodAgenteVendedor); select cast(scope_identity() as int)";

                this.codigovenda = Convert.ToInt32(comando.ExecuteScalar());
                // txbVenda shows the new code on screen until LimpaTela, which clears it.
                txbVenda.Text = this.codigovenda.ToString();
                conn.desconectar();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// A till counts as open only if this terminal has a CaixaC row with Status 'A' and that
        /// row's date is today. A till left open from an earlier day returns false.
        /// </summary>
        private bool verificarcaixaaberto()
        {
            // This reads the terminal from the ini again. It does not use txbTerminal, although
            // both come from the same key.
            IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
            string terminal = ini.IniReadValue("CAIXA", "Terminal");

            conn.conectar();
            // The shared comando runs on the connection set in Load. Its leftover parameters do
            // not affect this text, which has none.
            comando.CommandText = "SELECT count(Terminal) as codigo FROM CaixaC WHERE Terminal = '" + terminal + "' and Status = 'A' and CodEmp = '" + parametros.CodEmpresa.ToString() + "'";

            SqlDataReader registros = comando.ExecuteReader();
            // A count query always returns one row, so this Read always finds a value.
            registros.Read();

            int verificanumero = int.Parse(registros["codigo"].ToString());
            conn.desconectar();

            // A count of zero means this terminal has no open till at all.
            if (verificanumero >= 1)
            {
                conn.conectar();
                comando.CommandText = "SELECT convert(varchar, data, 103) as data FROM CaixaC WHERE Terminal = '" + terminal + "' and Status = 'A' and CodEmp = '" + parametros.CodEmpresa.ToString() + "'";

                SqlDataReader registro = comando.ExecuteReader();
                // Only the first row is read. If several tills were open on this terminal, only
                // the first one's date would be compared.
                registro.Read();
                string datacaixa = registro["data"].ToString();
                conn.desconectar();

                bool data = true;
                {
                    DateTime appDate = System.DateTime.Now;
                    // Both dates are reduced to ddMMyyyy integers. Style 103 gives dd/MM/yyyy, so
                    // removing the slashes yields the same shape as the current date.
                    int dataatual = System.Convert.ToInt32(appDate.ToString("ddMMyyyy"));
                    int converteDatacaixa = System.Convert.ToInt32(datacaixa.Replace("/", ""));

                    // A till opened on any earlier day gives a different ddMMyyyy number and fails
                    // here, even though Status is still 'A'.
                    data = (converteDatacaixa != dataatual) ? false : true;
                }

                if (data == false)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Despite its name, this handler is wired to the Salvar menu item (F3) and to toolGravar,
        /// and what it does is save.
        /// </summary>
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gravaDevolucao();
        }

        /// <summary>
        /// Prints the return receipt in the format chosen in ImpressaoVendas. "GRÁFICA" opens the
        /// report form, and "CUPOM" prints a roll receipt. Any other choice prints nothing.
        /// </summary>
        private void impressaocrediario(string desconto, string codigodevolucao)
        {
            // This is cleared first so that closing the dialog without choosing does not reuse the
            // last format.
            parametros.impressaovenda = "";

            // The dialog sets parametros.impressaovenda and exposes copias. Only the ACBr branch
            // below reads copias.
            ImpressaoVendas impDialog = new ImpressaoVendas(false);
            impDialog.ShowDialog();
            impressao = parametros.impressaovenda.ToString();

            if (impressao == "GRÁFICA")
            {
                String dataVenda = "";

                // A new return has no txbDataVenda, because buscaVenda does not fill it, so the
                // date printed is today. A loaded return shows its DataMovimento.
                if (txbDataVenda.Text == "")
                    dataVenda = System.DateTime.Now.ToShortDateString();
                else
                    dataVenda = txbDataVenda.Text;

                DataTable tabela = GerarDadosRelatorio();

                // The payment text "DINHEIRO" and the state "SP" are fixed strings passed with
                // every graphic receipt, whichever refund option was chosen.
                using (frmComprovanteDevolucao imprimir = new frmComprovanteDevolucao(codigodevolucao, txbNomeCliente.Text, "DINHEIRO", txbNomeVendedor.Text, txbTerminal.Text, txbDataAtual.Text, tabela,
                    txbValorTotalVenda.Text, fantasiaempresa, desconto, false, cidadeemitente, telefoneemitente, "SP", bairroemitente, enderecoemitente, endereco_cliente, bairro_cliente, cidade_cliente, celular_cliente, dataVenda, parametros.CodEmpresa.ToString()))
                    imprimir.ShowDialog();
            }

            if (impressao == "CUPOM")
            {
                PrintDocument pd = new PrintDocument();
                // Printer name and preview choice are read fresh from the ini on every print.
                String impressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                String visualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");

                pd.PrinterSettings.PrinterName = impressora;
                pd.DocumentName = "Cupom";
                // The paper is 285 wide and grows 20 per item, in hundredths of an inch. Five
                // items give 390 + 100 = 490. Outside 1..1000 rows the printer's default size is
                // kept.
                int tamanho = dgvProduto.Rows.Count;
                if (tamanho > 0 && tamanho <= 1000)
                {
                    // PaperSize takes hundredths of an inch. 285 is the width, and the height
                    // grows with the item count.
                    pd.DefaultPageSettings.PaperSize = new PaperSize("Cupom", 285, 390 + (tamanho * 20));
                }

                // With the centralizer on, each copy is sent through ACBr using the return code.
                // The printer, page size and preview settings above are then not used.
                if (impressaocentralizador == "S")
                {
                    string resultadoImpressao = "";
                    // Each copy is printed with a separate call. Zero copies prints nothing, and a
                    // failed copy shows its message and the loop goes on to the next.
                    int copias = impDialog.copias;

                    for (int i = 0; i < copias; i++)
                    {
                        Classes.ImpressaoACBR imprimeacbr = new Classes.ImpressaoACBR();
                        // The ACBr routine receives the return code and the terminal, not the
                        // grid, to build its receipt.
                        resultadoImpressao = imprimeacbr.impressaoDevolucaoACBR(codigodevolucao, posPrinter, Terminal);
                        if (resultadoImpressao != "OK")
                        {
                            MessageBox.Show(resultadoImpressao);
                        }
                    }
                }
                else
                {
                    // "Sim" in the ini shows a preview. Any other value prints straight to the
                    // printer.
                    pd.PrintPage += new PrintPageEventHandler(this.ImpressaoCrediario_PrintPage);
                    if (visualiza == "Sim")
                    {
                        this.previaImpressao.Document = pd;
                        this.previaImpressao.WindowState = FormWindowState.Maximized;
                        this.previaImpressao.ShowDialog();
                    }

                    else
                    {
                        pd.Print();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the seven visible grid columns, as text, into the table the graphic receipt form
        /// expects. The hidden cost column is left out.
        /// </summary>
        private DataTable GerarDadosRelatorio()
        {
            // All columns are untyped, so the receipt form gets the values as the grid shows them,
            // for example "1.234,50".
            DataTable s = new DataTable();
            s.Columns.Add("item");
            s.Columns.Add("codigo");
            s.Columns.Add("produto");
            s.Columns.Add("unidade");
            s.Columns.Add("precounitario");
            s.Columns.Add("quantidade");
            s.Columns.Add("valortotal");

            foreach (DataGridViewRow d in dgvProduto.Rows)
            {
                // Cells 0 to 6 are converted with Value.ToString(). Every row added by buscaVenda
                // and BuscaDevolucao fills all seven.
                s.Rows.Add(d.Cells[0].Value.ToString(), d.Cells[1].Value.ToString(), d.Cells[2].Value.ToString(), d.Cells[3].Value.ToString(), d.Cells[4].Value.ToString(),
                    d.Cells[5].Value.ToString(), d.Cells[6].Value.ToString());
            }
            return s;
        }

        /// <summary>
        /// Draws the roll receipt. Each item takes 30 units: the name at 160 + 30·s, and quantity,
        /// unit price and total at 175 + 30·s. With 3 items the last values sit at 235, and the
        /// footer starts 15 below that.
        /// </summary>
        private void ImpressaoCrediario_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Font Font14b = new Font("Segoe UI", 17, FontStyle.Bold);
            Font Font9b = new Font("Segoe UI", 8, FontStyle.Bold);
            Font Font9 = new Font("Segoe UI", 7, FontStyle.Regular);
            // Every line is placed at a fixed coordinate. Changing one y value without the others
            // would make lines overlap.
            ev.Graphics.DrawString("-----------------------DEVOLUÇÃO-----------------------", Font9b, Brushes.Black, new Point(5, 10));
            ev.Graphics.DrawString(parametros.empresa, Font9b, Brushes.Black, new Point(5, 25));
            ev.Graphics.DrawString("TERMINAL : " + txbTerminal.Text, Font9b, Brushes.Black, new Point(5, 40));
            ev.Graphics.DrawString("USUÁRIO : " + parametros.usuario, Font9b, Brushes.Black, new Point(5, 55));
            // A loaded return prints its own code; a new one the code it was just saved under.
            ev.Graphics.DrawString("DEVOLUÇÃO : " + (txbCodigo.Text != "" ? txbCodigo.Text : codigovenda.ToString()), Font9b, Brushes.Black, new Point(5, 70));
            ev.Graphics.DrawString("DATA DA DEVOLUÇÃO: " + txbDataAtual.Text, Font9b, Brushes.Black, new Point(5, 85));
            ev.Graphics.DrawString("CLIENTE : " + txbNomeCliente.Text, Font9b, Brushes.Black, new Point(5, 100));
            ev.Graphics.DrawString("---------------------------PRODUTOS---------------------------", Font9b, Brushes.Black, new Point(5, 115));
            ev.Graphics.DrawString("Nome", Font9b, Brushes.Black, new Point(5, 130));
            ev.Graphics.DrawString("Qtd.", Font9b, Brushes.Black, new Point(110, 130));
            ev.Graphics.DrawString("VrUnit", Font9b, Brushes.Black, new Point(160, 130));
            ev.Graphics.DrawString("VrTotal", Font9b, Brushes.Black, new Point(220, 130));
            ev.Graphics.DrawString("--------------------------------------------------------------------", Font9b, Brushes.Black, new Point(5, 145));

            int linha = 0;
            for (int s = 0; s < this.dgvProduto.RowCount; s++)
            {
                // The total and the unit price are drawn exactly as the grid formats them.
                precovenda = Convert.ToString(dgvProduto.Rows[s].Cells[6].Value);
                string precoUnitario = Convert.ToString(dgvProduto.Rows[s].Cells[4].Value);

                // A null cell prints as an empty string instead of failing.
                ev.Graphics.DrawString(dgvProduto.Rows[s].Cells[2].Value?.ToString() ?? "", Font9, Brushes.Black, new Point(5, 160 + (s * 30)));
                ev.Graphics.DrawString(dgvProduto.Rows[s].Cells[5].Value?.ToString() ?? "", Font9, Brushes.Black, new Point(110, 175 + (s * 30)));
                ev.Graphics.DrawString(precoUnitario ?? "", Font9, Brushes.Black, new Point(160, 175 + (s * 30)));
                ev.Graphics.DrawString(precovenda ?? "", Font9, Brushes.Black, new Point(220, 175 + (s * 30)));
                // linha keeps the y of the last item's values, which anchors every footer line.
                linha = 175 + (s * 30);
            }

            // With an empty grid linha stays 0, so the footer starts at y 15.
            ev.Graphics.DrawString("------------------------------------------------------------------", Font9b, Brushes.Black, new Point(5, linha + 15));
            ev.Graphics.DrawString("TOTAL DEVOLUÇÃO: " , Font9b, Brushes.Black, new Point(5, linha + 30));
            // The total is drawn at x 180 on the same line as its label.
            ev.Graphics.DrawString("R$ " + txbValorTotalVenda.Text, Font9b, Brushes.Black, new Point(180, linha + 30));
            ev.Graphics.DrawString("------------------------------------------------------------------", Font9b, Brushes.Black, new Point(5, linha + 45));
            ev.Graphics.DrawString("Assinatura:____________________________________________________", Font9b, Brushes.Black, new Point(5, linha + 60));
            // The customer name is drawn under the signature line, as the name of the person who
            // signs.
            ev.Graphics.DrawString(txbNomeCliente.Text, Font9b, Brushes.Black, new Point(100, linha + 70));
            ev.Graphics.DrawString("**********Este não é documento fiscal**********", Font9b, Brushes.Black, new Point(20, linha + 115));
            ev.Graphics.DrawString("OBRIGADO PELA PREFERÊNCIA", Font9b, Brushes.Black, new Point(5, linha + 130));
        }

        /// <summary>
        /// Recomputes the footer from the grid. Money and quantity cells hold formatted text, and
        /// Convert.ToDecimal parses it with the current culture.
        /// </summary>
        private void atualizaTotais()
        {
            // A null cell is replaced by the integer 0, which Convert turns into 0m, so an empty
            // cell adds nothing instead of failing.
            txbValorTotalVenda.Text = dgvProduto.Rows
              .Cast<DataGridViewRow>()
              .Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
            // The quantity total is shown with two decimals while the cells use three, so 2,126
            // shows as 2,13.
            lblQntEntrada.Text = dgvProduto.Rows
              .Cast<DataGridViewRow>()
              .Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N2");
            // The item count is the number of grid rows, not the sum of quantities.
            lblQuantidade.Text = this.dgvProduto.RowCount.ToString();
        }

        /// <summary>
        /// Computes saldocaixa for the till open on this terminal, from CaixaD rows grouped by
        /// Tipo. It also overwrites txbTerminal with the terminal read from the ini file.
        /// </summary>
        private void buscaSaldoCaixa()
        {
            // The balance is reset first so that a failed lookup does not leave the previous
            // figure in place.
            saldocaixa = 0;
            IniFile ini = new IniFile(System.Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
            string terminal = ini.IniReadValue("CAIXA", "Terminal");
            txbTerminal.Text = terminal;

            // Every sum below filters on the CodigoCaixa found here. If no till is open, the value
            // left from an earlier call is used.
            string consulta2 = "SELECT Codigo, convert(varchar, Data, 103) as Data from CaixaC where Terminal = '" + txbTerminal.Text + "' and Status = 'A' and CodEmp = '" + codigoempresa.ToString() + "'";

            SqlCommand cmd2 = new SqlCommand(consulta2, conn.conectar());
            conn.conectar();
            SqlDataReader reg2 = cmd2.ExecuteReader();

            if (reg2.HasRows)
            {
                while (reg2.Read())
                {
                    this.CodigoCaixa = Convert.ToString(reg2["Codigo"]);
                }
                conn.desconectar();
            }

            //Entrada de troco no início do caixa
            conn.conectar();
            // The opening float: DIN summed over the 'ABERTURA' rows of the open till, or 0 when
            // there are none.
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'ABERTURA'";

            // Each sum is read from the first and only row its aggregate returns.
            SqlDataReader registro4 = comando.ExecuteReader();
            registro4.Read();

            decimal valor0 = decimal.Parse(registro4["Valor"].ToString());
            conn.desconectar();

            //Soma em Dinheiro
            conn.conectar();
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'VENDA'";

            SqlDataReader registro = comando.ExecuteReader();
            registro.Read();

            // Cash sales: the DIN of VENDA rows, which the final formula adds.
            decimal valor1 = decimal.Parse(registro["Valor"].ToString());
            conn.desconectar();

            //Soma Crédito 
            conn.conectar();
            comando.CommandText = "select case when sum(CRD) is null then 0 when sum(CRD) > 0 then sum(CRD) when sum(CRD) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'VENDA'";

            SqlDataReader registro1 = comando.ExecuteReader();
            registro1.Read();

            // The CRD, CHV, CHP and CRC sums of sales feed valor99, which is not part of
            // saldocaixa.
            decimal valor2 = decimal.Parse(registro1["Valor"].ToString());
            conn.desconectar();

            //Soma Cheque Vista
            conn.conectar();
            comando.CommandText = "select case when sum(CHV) is null then 0 when sum(CHV) > 0 then sum(CHV) when sum(CHV) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'VENDA'";

            SqlDataReader registro2 = comando.ExecuteReader();
            registro2.Read();

            decimal valor3 = decimal.Parse(registro2["Valor"].ToString());
            conn.desconectar();

            //Soma Cheque Prazo
            conn.conectar();
            comando.CommandText = "select case when sum(CHP) is null then 0 when sum(CHP) > 0 then sum(CHP) when sum(CHP) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'VENDA'";

            SqlDataReader registro3 = comando.ExecuteReader();
            registro3.Read();

            decimal valor4 = decimal.Parse(registro3["Valor"].ToString());
            conn.desconectar();

            //Soma Crediário
            conn.conectar();
            comando.CommandText = "select case when sum(CRC) is null then 0 when sum(CRC) > 0 then sum(CRC) when sum(CRC) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'VENDA'";

            SqlDataReader registro4a = comando.ExecuteReader();
            registro4a.Read();

            decimal valor4a = decimal.Parse(registro4a["Valor"].ToString());
            conn.desconectar();


            conn.conectar();
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'RECEBIMENTO'";

            SqlDataReader registro4b = comando.ExecuteReader();
            registro4b.Read();

            // Cash receipts: the DIN of RECEBIMENTO rows, which the final formula adds.
            decimal valor4b = decimal.Parse(registro4b["Valor"].ToString());
            conn.desconectar();

            //Soma Cheque Vista
            conn.conectar();
            comando.CommandText = "select case when sum(CHV) is null then 0 when sum(CHV) > 0 then sum(CHV) when sum(CHV) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'RECEBIMENTO'";

            SqlDataReader registro5 = comando.ExecuteReader();
            registro5.Read();

            // The cheque and crediário sums of receipts feed valor99a, which is not part of
            // saldocaixa.
            decimal valor5 = decimal.Parse(registro5["Valor"].ToString());
            conn.desconectar();

            //Soma Cheque Prazo
            conn.conectar();
            comando.CommandText = "select case when sum(CHP) is null then 0 when sum(CHP) > 0 then sum(CHP) when sum(CHP) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'RECEBIMENTO'";

            SqlDataReader registro6 = comando.ExecuteReader();
            registro6.Read();

            decimal valor6 = decimal.Parse(registro6["Valor"].ToString());
            conn.desconectar();

            //Soma Crediário
            conn.conectar();
            comando.CommandText = "select case when sum(CRC) is null then 0 when sum(CRC) > 0 then sum(CRC) when sum(CRC) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'RECEBIMENTO'";

            SqlDataReader registro7 = comando.ExecuteReader();
            registro7.Read();

            decimal valor7 = decimal.Parse(registro7["Valor"].ToString());
            conn.desconectar();

            //Soma total de vendas do dia
            decimal valor99 = (valor1 + valor2 + valor3 + valor4 + valor4a);
            decimal valor99a = (valor4b + valor5 + valor6 + valor7);

            //Soma Retirada de Dinheiro do caixa
            conn.conectar();
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'RETIRADA'";

            SqlDataReader registro8 = comando.ExecuteReader();
            registro8.Read();

            // Withdrawals, the DIN of RETIRADA rows, are subtracted in the final formula.
            decimal valor91 = decimal.Parse(registro8["Valor"].ToString());
            conn.desconectar();

            //Soma Acrescimo(Taxa para pagamento no crédito) do caixa
            conn.conectar();
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'ACRESCIMO'";

            SqlDataReader registro9 = comando.ExecuteReader();
            registro9.Read();

            // ACRESCIMO rows add to the balance. This includes the offsets the delete handler
            // writes when it cancels a cash refund from a till that has since closed.
            decimal valor92 = decimal.Parse(registro9["Valor"].ToString());
            conn.desconectar();

            //Soma Devolução de Dinheiro do caixa
            conn.conectar();
            // Refunds are summed with isnull, so a till with no returns counts 0 here.
            comando.CommandText = "select isnull(sum(DIN), 0) as Valor " +
                                  "from CaixaD where Terminal = '" + txbTerminal.Text + "' " +
                                  "and CodCaixaC = '" + this.CodigoCaixa + "' " +
                                  "and Tipo = 'DEVOLUCAO'";

            SqlDataReader registro10 = comando.ExecuteReader();
            registro10.Read();

            // Earlier cash refunds from this till, written by gravaDevolucao as positive DIN, are
            // subtracted here.
            decimal valor93 = decimal.Parse(registro10["Valor"].ToString());
            conn.desconectar();

            // The cash available is the opening float, plus cash sales, cash receipts and
            // ACRESCIMO, less withdrawals and earlier cash refunds. For example, 100 + 500 + 50 +
            // 10 − (200 + 30) = 430. The credit, cheque and crediário sums above are not part of
            // this figure.
            saldocaixa = (valor1 + valor4b + valor0 + valor92) - (valor91 + valor93);
        }

        /// <summary>
        /// The search dialog hands back the chosen code in parametros.codigo, and 0 means nothing
        /// was picked. Setting txbCodigo does not load anything by itself; the load happens on
        /// txbCodigo_Leave.
        /// </summary>
        private void buscarVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Resetting to 0 first lets a dialog closed without a choice be told apart from a real
            // code.
            parametros.codigo = 0;

            BuscaDevolucao busca = new BuscaDevolucao();
            busca.ShowDialog();

            if (parametros.codigo != 0)
            {
                // The screen is cleared before the code is placed. LimpaTela leaves focus in
                // txbCodigo, so the load runs when the operator moves on.
                LimpaTela();
                txbCodigo.Text = parametros.codigo.ToString();
            }
        }

        private void toolLimpar_Click(object sender, EventArgs e)
        {
            // Same reset as Esc on a loaded return, available at any time.
            this.LimpaTela();
        }

        /// <summary>
        /// Deletes a loaded return and undoes its effects: items, customer and agent credits,
        /// header, till entry, and then stock.
        /// </summary>
        private void exluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deleting works only from a loaded return, because every statement below is keyed by
            // txbCodigo and the stock reversal reads the grid.
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Deve buscar uma devolução");
                txbCodigo.Focus();
            }
            else
            {
                if (MessageBox.Show("Confirma Exclusão da Devolução?", "Devolução", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    conn.desconectar();

                    conn.conectar();
                    comando.Parameters.Clear();
                    // This parameter is added once and stays on the shared command through the
                    // credit check, the deletes and the offset insert below.
                    comando.Parameters.AddWithValue("@Codigo", this.txbCodigo.Text);
                    // Only the customer credit row (DebitoCredito 'C') is checked. A null
                    // ValorPago reads as an empty string, which means the credit is unused and
                    // deletion may go on.
                    comando.CommandText = "select Codigo, ValorPago from ContaReceber where CodDevolucaoC = @Codigo and DebitoCredito = 'C'";

                    SqlDataReader registro3 = comando.ExecuteReader();
                    string valor = "";
                    string codContaCredito = "";

                    if (registro3.HasRows)
                    {
                        registro3.Read();
                        valor = registro3["ValorPago"].ToString();
                        codContaCredito = registro3["Codigo"].ToString();
                    }

                    // Once part of the credit has been paid out, the whole delete is refused
                    // before any row is removed.
                    if (valor != "")
                    {
                        MessageBox.Show("Não foi possível excluir a troca, pois já foi utilizado o crédito na conta do cliente!");
                        // This return happens before any delete, so refusing here leaves the
                        // return fully in place.
                        return;
                    }

                    conn.desconectar();

                    // A cash refund whose till has closed is offset in the till open now on this
                    // terminal, so with none open nothing is deleted.
                    if (codContaCredito == "" && caixaaberto.VerificaCaiuNoCaixa("CodDevolucaoC", txbCodigo.Text) && !caixaaberto.buscaStatusCaixa("CodDevolucaoC", txbCodigo.Text))
                    {
                        // Setting null first turns VerificaCaixa's silence, when no till is open,
                        // into a detectable result.
                        this.CodigoCaixa = null;
                        VerificaCaixa();
                        conn.desconectar();
                        if (this.CodigoCaixa == null)
                        {
                            MessageBox.Show("Caixa fechado, abra o caixa para continuar!");
                            return;
                        }
                    }

                    conn.conectar();
                    // The @Codigo parameter added above stays on the shared command. Every delete
                    // and insert below relies on it still being there.
                    comando.CommandText = "delete DevolucaoD where CodigoDevolucaoC = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();



                    conn.desconectar();
                    conn.conectar();
                    // This removes every ContaReceber row with this CodDevolucaoC, the customer
                    // credit ('C') and the agent commission ('D') alike.
                    comando.CommandText = "delete ContaReceber where CodDevolucaoC = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.conectar();
                    // The header goes last among the deletes. Up to this point the till checks
                    // below can still find the return's CaixaD row by code.
                    comando.CommandText = "delete DevolucaoC where Codigo = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    // An empty codContaCredito means the return was refunded in cash, so only then
                    // is the till touched.
                    if(codContaCredito == "")
                    {
                        if (caixaaberto.VerificaCaiuNoCaixa("CodDevolucaoC", txbCodigo.Text) == true)
                        {
                            // While the till that received the refund is still open, the refund
                            // row is simply removed. Once it has closed, the refund is offset by
                            // an ACRESCIMO in the till open now.
                            if (caixaaberto.buscaStatusCaixa("CodDevolucaoC", txbCodigo.Text) == true)
                            {
                                conn.desconectar();
                                conn.conectar();
                                // This deletes every CaixaD row carrying this return's code in the
                                // still-open till, which is the refund row written at save.
                                comando.CommandText = "delete CaixaD where CodDevolucaoC = @Codigo";
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                            else
                            {
                                // The on-screen total "1.234,56" becomes "1234.56" for the SQL
                                // literal.
                                String preco5 = txbValorTotalVenda.Text;
                                preco5 = preco5.Replace(".", "");
                                preco5 = preco5.Replace(",", ".");

                                // This loads CodigoCaixa for the current open till, which may
                                // differ from the one that held the original refund. One is open:
                                // the check before the deletes made sure of it.
                                VerificaCaixa();

                                conn.desconectar();
                                conn.conectar();
                                // These are added next to the @Codigo already on the command,
                                // which the insert also uses for CodDevolucaoC.
                                comando.Parameters.AddWithValue("@NomeCli", "CANCELAMENTO DEVOLUÇÃO CAIXA ANTERIOR, DEVOLUÇÃO: " + txbCodigo.Text);
                                comando.Parameters.AddWithValue("@Historico", "DEVOL. " + txbCodCliente.Text + "-" + txbNomeCliente.Text);
                                // Because buscaSaldoCaixa adds ACRESCIMO, a refund of 80,00
                                // cancelled here raises the current till's balance by 80,00.
                                comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, NomeCli, DataHora, CodDevolucaoC, Historico) " +
                                                            "VALUES ('" + this.CodigoCaixa + "', 'ACRESCIMO','" + preco5 + "', '" + this.txbTerminal.Text + "', " +
                                                            "@NomeCli, getdate(), @Codigo, @Historico)";

                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                        }
                    }
                    conn.desconectar();

                    // Stock is reversed with 'S' movements built from the grid. The return must
                    // still be loaded on screen, so LimpaTela comes only afterwards.
                    string insereestoque = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, CodDevolucaoC, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, @CodDevolucaoC, getdate(), @Usuario)";

                    try
                    {
                        conn.conectar();

                        for (int n = 0; n < dgvProduto.RowCount; n++)
                        {
                            // As in InsereEstoque, each row gets its own command and no
                            // transaction. A failure stops the loop at that row.
                            SqlCommand comandoestoque = new SqlCommand(insereestoque, conn.conectar());
                            string quantidade1 = Convert.ToString(dgvProduto.Rows[n].Cells[5].Value);
                            quantidade1 = quantidade1.Replace(".", "");
                            quantidade1 = quantidade1.Replace(",", ".");
                            String valorData = txbDataAtual.Text;
                            valorData = (DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd"));
                            // Products with components take their exit through the components
                            // routine, keyed by this return's code. The rest get one 'S' row each.
                            if (componentes.verificaComponenteCancelarDevolucaoSaida(int.Parse(dgvProduto.Rows[n].Cells[1].Value.ToString()), txbCodigo.Text))
                            {
                                componentes.retiraEstoqueProdutosComponentesCancelamentoDevolucao(int.Parse(dgvProduto.Rows[n].Cells[1].Value.ToString()), dgvProduto.Rows[n].Cells[5].Value.ToString(), "", valorData, codigoempresa, int.Parse(txbCodigo.Text), "EXLUSÃO DEVOLUÇÃO: " + txbCodigo.Text);
                            }
                            else
                            {
                                comandoestoque.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[n].Cells[1].Value);
                                comandoestoque.Parameters.AddWithValue("@TipoMovimento", "S");
                                comandoestoque.Parameters.AddWithValue("@Quantidade", quantidade1);
                                // Entrada and Venda are sent as 0 here, while the save path sends
                                // empty strings.
                                comandoestoque.Parameters.AddWithValue("@Entrada", 0);
                                comandoestoque.Parameters.AddWithValue("@Venda", 0);
                                comandoestoque.Parameters.AddWithValue("@CodEmp", codigoempresa);
                                comandoestoque.Parameters.AddWithValue("@Data", valorData);
                                comandoestoque.Parameters.AddWithValue("@Observacao", "EXLUSÃO DEVOLUÇÃO " + txbCodigo.Text);
                                comandoestoque.Parameters.AddWithValue("@CodDevolucaoC", txbCodigo.Text);
                                comandoestoque.Parameters.AddWithValue("@Usuario", parametros.usuario);

                                comandoestoque.CommandText = insereestoque;
                                comandoestoque.ExecuteNonQuery();
                            }
                        }
                    }
                    catch (Exception e1)
                    {
                        // After a stock error the method still logs, clears the screen and shows
                        // its closing message.
                        MessageBox.Show(e1.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    Variaveis.InsereLog log = new Variaveis.InsereLog();
                    // The log's first argument is the customer name. The text concatenates code,
                    // value and customer with no separators.
                    log.insereLog(txbNomeCliente.Text, "DEVOLUÇÃO", "DELETE", "DELETOU DEVOLUÇÃO: " + txbCodigo.Text + "VALOR: " + txbValorTotalVenda.Text + "DO CLIENTE: " + txbNomeCliente.Text);
                    this.LimpaTela();
                    MessageBox.Show("Devolução Excluida com Sucesso!", "Devolução", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                else
                {
                    // Answering No deletes nothing and only shows a warning.
                    MessageBox.Show("Cuidado, você pode perder a devolução", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Reprinting needs a loaded return with a customer. It reuses the saved code and the
        /// current screen data.
        /// </summary>
        private void imprimirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both a saved code and a customer are needed, so a return still being typed cannot be
            // reprinted.
            if (txbCodigo.Text == "" || txbCodCliente.Text == "")
            {
                MessageBox.Show("Pesquise um Orçamento para imprimir!");
                txbCodigo.Focus();
            }
            else
                impressaocrediario("0",this.txbCodigo.Text);
        }

        /// <summary>
        /// Looks up the customer typed in the name box. Text starting with a digit is treated as a
        /// code. Anything else searches name and nickname: one match fills both fields, several
        /// open the search dialog, and none clears them.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                // Once a customer has been entered, txbCodigo is locked, so a saved return cannot
                // be loaded over a return being typed.
                txbCodigo.Enabled = false;

                // Emptying the name clears the code too, so saving then stops on the empty
                // customer.
                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    return;
                }

                // Only the first character is checked. "1A" is treated as a code, and the server
                // then fails to match it.
                if (char.IsDigit(txbNomeCliente.Text[0]))
                {
                    try
                    {


                        conn.desconectar();
                        // Only active customers of type NORMAL are found. Read is not checked, so
                        // a missing code makes the column read throw, and the inner catch clears
                        // both boxes.
                        string consulta = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @Codigo and TipoCliente = 'NORMAL'";
                        SqlCommand comando = new SqlCommand(consulta, conn.conectar());
                        comando.Parameters.AddWithValue("@Codigo", this.txbNomeCliente.Text);
                        conn.conectar();
                        using (IDataReader registro = comando.ExecuteReader())
                        {
                            registro.Read();
                            txbCodCliente.Text = registro[0].ToString();
                            txbNomeCliente.Text = registro[1].ToString();

                        }
                    }
                    catch (Exception)
                    {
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
                    // The LIKE pattern wraps the text in %, so it matches anywhere in the name or
                    // nickname. A % or _ typed by the operator also acts as a wildcard.
                    string consulta = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and (nome like @Pesquisa or Apelido like @Pesquisa) and TipoCliente = 'NORMAL'";
                    SqlCommand comando = new SqlCommand(consulta, conn.conectar());
                    comando.Parameters.AddWithValue("@Pesquisa", "%" + txbNomeCliente.Text + "%");
                    conn.conectar();
                    SqlDataReader registro = comando.ExecuteReader();

                    if (registro.HasRows == false)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeCliente.Text = "";
                        txbCodCliente.Text = "";
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }

                    int encontrou = 0;
                    int codigoEncontrado = 0;
                    string nomeEncontrado = "";

                    // Every match is counted and the last one is kept, but it is used only when
                    // exactly one came back.
                    while (registro.Read())
                    {
                        codigoEncontrado = Convert.ToInt32(registro[0].ToString());
                        nomeEncontrado = registro[1].ToString();
                        encontrou++;
                    }

                    // With several matches the search dialog opens with the typed text, and
                    // returns the choice in parametros.codigo and parametros.pesquisa.
                    if (encontrou != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeCliente.Text;
                        PesquisaCliente consCliente = new PesquisaCliente(false);
                        consCliente.ShowDialog();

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
                        txbNomeCliente.Text = nomeEncontrado;
                        txbCodCliente.Text = codigoEncontrado.ToString();
                    }
                }
                // The dialog branch and the single-match branch both reach this disconnect. The
                // not-found branch disconnects itself before returning.
                conn.desconectar();

                // Fetches address and phone for the receipt whenever a customer code has been
                // resolved.
                if (txbCodCliente.Text != "")
                    buscaDadosCliente(int.Parse(txbCodCliente.Text));

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the customer address fields used on the graphic receipt. They are blanked first,
        /// so a customer without a row prints empty address fields.
        /// </summary>
        private void buscaDadosCliente(int codigoCliente)
        {
            endereco_cliente = "";
            cidade_cliente = "";
            bairro_cliente = "";
            celular_cliente = "";

            conn.desconectar();
            // The customer code is compared as a quoted literal.
            string consulta = "select Endereco, NumeroEndereco, NomeCidade, Bairro, Celular from cliente where Codigo = '" + codigoCliente.ToString() + "'";

            SqlCommand comando = new SqlCommand(consulta, conn.conectar());
            conn.conectar();

            SqlDataReader registros = comando.ExecuteReader();

            // With no row the fields stay blank, as set above, and the method returns before the
            // disconnect at its end.
            if (registros.HasRows == false)
            {
                return;
            }

            while (registros.Read())
            {
                // The address joins Endereco, " N° " and NumeroEndereco into one line for the
                // receipt.
                this.endereco_cliente = registros["Endereco"].ToString() + " N° " + registros["NumeroEndereco"].ToString();
                this.cidade_cliente = registros["NomeCidade"].ToString();
                this.bairro_cliente = registros["Bairro"].ToString();
                this.celular_cliente = registros["Celular"].ToString();
            }
            conn.desconectar();
        }

        /// <summary>
        /// Same lookup rules as the customer box, against active sellers by code or name.
        /// </summary>
        private void txbNomeVendedor_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeVendedor.Text == "")
                {
                    txbCodVendedor.Text = "";
                    return;
                }

                if (char.IsDigit(txbNomeVendedor.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        // Sellers need only be active. There is no type filter like the customer's
                        // NORMAL.
                        string consulta = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and codigo = @Codigo";
                        SqlCommand comando = new SqlCommand(consulta, conn.conectar());
                        comando.Parameters.AddWithValue("@Codigo", this.txbNomeVendedor.Text);
                        conn.conectar();
                        using (IDataReader registro = comando.ExecuteReader())
                        {
                            registro.Read();
                            txbCodVendedor.Text = registro[0].ToString();
                            txbNomeVendedor.Text = registro[1].ToString();

                        }
                    }
                    catch (Exception)
                    {
                        txbNomeVendedor.Focus();
                        txbCodVendedor.Text = "";
                        txbNomeVendedor.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeVendedor.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    // Unlike the customer search, this matches only the name, not a nickname.
                    string consulta = "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and nome like @Pesquisa ";
                    SqlCommand comando = new SqlCommand(consulta, conn.conectar());
                    comando.Parameters.AddWithValue("@Pesquisa", "%" + txbNomeVendedor.Text + "%");
                    conn.conectar();
                    SqlDataReader registro = comando.ExecuteReader();

                    if (registro.HasRows == false)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbCodVendedor.Text = "";
                        txbNomeVendedor.Text = "";
                        conn.desconectar();
                        txbNomeVendedor.Focus();
                        return;
                    }

                    int encontrou = 0;
                    int codigoEncontrado = 0;
                    string nomeEncontrado = "";

                    while (registro.Read())
                    {
                        codigoEncontrado = Convert.ToInt32(registro[0].ToString());
                        nomeEncontrado = registro[1].ToString();
                        encontrou++;
                    }

                    // Several matches open PesquisaVendedor with the typed text, which returns the
                    // choice through parametros as the customer search does.
                    if (encontrou != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeVendedor.Text;
                        PesquisaVendedor consVendedor = new PesquisaVendedor();
                        consVendedor.ShowDialog();

                        if (parametros.codigo != 0)
                        {
                            txbNomeVendedor.Text = parametros.pesquisa;
                            txbCodVendedor.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodVendedor.Text = "";
                            txbNomeVendedor.Focus();
                        }
                    }
                    else
                    {
                        txbNomeVendedor.Text = nomeEncontrado;
                        txbCodVendedor.Text = codigoEncontrado.ToString();
                    }
                }
                conn.desconectar();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empty handler; products are never typed in directly and come only from buscaVenda.
        /// </summary>
        private void txbNomeProduto_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This runs every time focus leaves txbCodigo, reloading the return from the database when
        /// a code is present.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            BuscaDevolucao();
        }

        /// <summary>
        /// Wired to txbCodVenda.Leave; it does nothing, so a sale loads only on Enter or through
        /// btnBuscarVendas.
        /// </summary>
        private void txbCodVenda_Leave_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the grid's DoubleClick; it does nothing, so rows cannot be edited or removed
        /// one by one.
        /// </summary>
        private void dgvProduto_DoubleClick(object sender, EventArgs e)
        {

        }

        private void btnBuscarVendas_Click(object sender, EventArgs e)
        {
            parametros.codigo = 0;
            // The last argument is null and the fifth false. The dialog reports the chosen sale
            // through parametros.codigo.
            BuscaVendas busca = new BuscaVendas("vendas", parametros.CodEmpresa, parametros.empresa, parametros.usuario, false, null);
            busca.ShowDialog();
            // If the search is closed without picking, parametros.codigo stays 0. "0" is then
            // looked up and reported as not found.
            txbCodVenda.Text = parametros.codigo.ToString();
            buscaVenda();
        }

        private void txbCodVenda_KeyDown(object sender, KeyEventArgs e)
        {
            // The form's KeyPreview handler runs first and queues a Tab, so after the lookup focus
            // moves to the next control.
            if (e.KeyCode == Keys.Return)
            {
                buscaVenda();
            }
        }

        /// <summary>
        /// Keeps the footer totals in step whenever rows are removed, including by Rows.Clear.
        /// </summary>
        private void dgvProduto_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // atualizaTotais reads the grid as it stands after the removal, so the footer matches
            // the remaining rows.
            atualizaTotais();
        }

        /// <summary>
        /// Loads a sale's returnable items into the grid. A sale that already has any DevolucaoC
        /// row is refused, so each sale can be returned only once.
        /// </summary>
        private void buscaVenda()
        {
            // An empty sale code does nothing, which also covers Enter pressed on an empty box.
            if (txbCodVenda.Text == "")
            {
                return;
            }
            {
                int devolvida = 0;
                conn.desconectar();
                // The count covers every DevolucaoC row with this CodVendaC, whatever the company,
                // so a deleted return frees the sale again.
                string consulta = "select count(Codigo) Codigo from DevolucaoC where CodVendaC = @CodVenda";
                SqlCommand comando = new SqlCommand(consulta, conn.conectar());
                comando.Parameters.AddWithValue("@CodVenda", txbCodVenda.Text);
                conn.conectar();
                SqlDataReader registro = comando.ExecuteReader();
                while (registro.Read())
                {
                    devolvida = int.Parse(registro["Codigo"].ToString());
                }
                conn.desconectar();
                // A count above zero stops the load, and the grid is left as it was.
                if (devolvida > 0)
                {
                    MessageBox.Show("Já foi realizado devolução para essa venda, verifique!");
                }
                else
                {
                    string codigoVenda = "";
                    conn.desconectar();
                    // This fills customer, seller and agent from the sale. The names come from
                    // separate lookups by code.
                    string consultaVenda = "select Codigo, CodVendedor, CodCliente, CodAgenteVendedor from VendaC where Codigo = @CodVenda";
                    SqlCommand comando1 = new SqlCommand(consultaVenda, conn.conectar());
                    comando1.Parameters.AddWithValue("@CodVenda", txbCodVenda.Text);
                    conn.conectar();
                    SqlDataReader registro1 = comando1.ExecuteReader();
                    // Customer, seller and agent are filled only when the VendaC row exists.
                    // Otherwise the boxes keep their previous contents.
                    if (registro1.HasRows)
                    {
                        while (registro1.Read())
                        {
                            codigoVenda = registro1["Codigo"].ToString();
                            txbCodCliente.Text = registro1["CodCliente"].ToString();
                            // Each name is a separate lookup by code, so a seller or agent code of
                            // 0 or an empty code gives whatever buscaCampoTabela returns for it.
                            txbNomeCliente.Text = campo.buscaCampoTabela("Nome", "Cliente", registro1["CodCliente"].ToString());
                            txbCodVendedor.Text = registro1["CodVendedor"].ToString();
                            txbNomeVendedor.Text = campo.buscaCampoTabela("Nome", "Vendedor", registro1["CodVendedor"].ToString());
                            txbCodAgenteVendedor.Text = registro1["CodAgenteVendedor"].ToString();
                            txbNomeAgenteVendedor.Text = campo.buscaCampoTabela("Nome", "AgenteVendedor", registro1["CodAgenteVendedor"].ToString());
                        }
                    }
                    conn.desconectar();
                    if (codigoVenda == "")
                    {
                        MessageBox.Show("Venda não encontrada, verifique!");
                        txbCodVenda.Focus();
                    }
                    else
                    {
                        // The picker receives the sale code and returns the chosen lines in
                        // listProdutos, with the quantity to return and the unit price.
                        Aplicacoes.ProdutosDevolvidos frmDevolucao = new Aplicacoes.ProdutosDevolvidos(codigoVenda);
                        frmDevolucao.ShowDialog();
                        // An empty list from the picker, whether from a cancel or from nothing
                        // being selected, clears the whole screen.
                        if (frmDevolucao.listProdutos.Count <= 0)
                        {
                            MessageBox.Show("Não foi encontrado produtos para adicionar na devolução!");
                            // LimpaTela also clears the customer, seller and agent just filled
                            // from the sale.
                            this.LimpaTela();
                        }
                        else
                        {
                            List<produtosDevolucao> lProdutos = new List<produtosDevolucao>();
                            lProdutos = frmDevolucao.listProdutos;
                            qtdentrada = 0;
                            for (var j = 0; j < lProdutos.Count; j++)
                            {
                                // The sale-code box locks once lines are added, so the same sale
                                // cannot be loaded into the grid again by Enter.
                                txbCodVenda.Enabled = false;
                                // The line total: quantity returned times unit price. For
                                // example, 2,000 × 15,50 = 31,00.
                                var precoTotal = lProdutos[j].QuantidadeDevolvida * lProdutos[j].PrecoUnitario;
                                // Eight values are added, in grid column order. The cost in index
                                // 7 is the one InsereDevolucaoD stores.
                                dgvProduto.Rows.Add(lProdutos[j].Iten, lProdutos[j].CodProduto, lProdutos[j].NomeProduto, lProdutos[j].Unidade, lProdutos[j].PrecoUnitario.ToString("N2"), lProdutos[j].QuantidadeDevolvida.ToString("N3"), precoTotal.ToString("N2"), lProdutos[j].PrecoCusto.ToString("N2"));
                                dgvProduto.ClearSelection();

                                qtdentrada = qtdentrada + lProdutos[j].QuantidadeDevolvida;
                                // The footer is refreshed after each added line, so it matches the
                                // grid even if a later line fails.
                                this.atualizaTotais();
                            }
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here. The fonts and readers created in the
            // methods above are not part of it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid column order set here (item, code, name, unit, unit price, quantity, total,
        /// hidden cost) is the one every Cells[n] index in this form relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevolucaoProdutos));
            this.ImpressaoChequeVista = new PrintDocument();
            this.ImpressaoVendaVista = new PrintDocument();
            this.previaImpressao = new PrintPreviewDialog();
            this.ImpressaoChequePrazo = new PrintDocument();
            this.ImpressaoCartao = new PrintDocument();
            this.ImpressaoCrediario = new PrintDocument();
            this.panel3 = new Panel();
            this.label7 = new Label();
            this.label28 = new Label();
            this.label36 = new Label();
            this.txbValorTotalVenda = new Label();
            this.label8 = new Label();
            this.lblQuantidade = new Label();
            this.lblQntEntrada = new Label();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel4 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.toolUsuariodata = new ToolStripStatusLabel();
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.salvarToolStripMenuItem = new ToolStripMenuItem();
            this.buscarVendaToolStripMenuItem = new ToolStripMenuItem();
            this.sairToolStripMenuItem = new ToolStripMenuItem();
            this.exluirToolStripMenuItem = new ToolStripMenuItem();
            this.imprimirToolStripMenuItem = new ToolStripMenuItem();
            this.Itenn = new DataGridViewTextBoxColumn();
            this.Produto = new DataGridViewTextBoxColumn();
            this.Un = new DataGridViewTextBoxColumn();
            this.PrecoUnit = new DataGridViewTextBoxColumn();
            this.CodProd = new DataGridViewTextBoxColumn();
            this.txbCodVendedor = new TextBox();
            this.txbNomeVendedor = new TextBox();
            this.txbNomeCliente = new TextBox();
            this.txbTerminal = new TextBox();
            this.PrecoTotal = new DataGridViewTextBoxColumn();
            this.Custo = new DataGridViewTextBoxColumn();
            this.txbVenda = new TextBox();
            this.txbCodigo = new TextBox();
            this.label27 = new Label();
            this.txbCodCliente = new TextBox();
            this.lblVendedor = new Label();
            this.Qtd = new DataGridViewTextBoxColumn();
            this.label5 = new Label();
            this.label21 = new Label();
            this.label17 = new Label();
            this.label26 = new Label();
            this.label43 = new Label();
            this.panel7 = new Panel();
            this.txbCodAgenteVendedor = new TextBox();
            this.txbNomeAgenteVendedor = new TextBox();
            this.lblAgenteVendedor = new Label();
            this.label6 = new Label();
            this.panel2 = new Panel();
            this.dgvProduto = new DataGridView();
            this.label3 = new Label();
            this.toolStrip1 = new ToolStrip();
            this.toolGravar = new ToolStripButton();
            this.toolBuscar = new ToolStripButton();
            this.toolExcluir = new ToolStripButton();
            this.toolLimpar = new ToolStripButton();
            this.panel4 = new Panel();
            this.label13 = new Label();
            this.btnBuscarVendas = new Button();
            this.txbDataAtual = new txtData();
            this.txbDataVenda = new txtData();
            this.txbCodVenda = new txtInteiro();
            this.panel3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduto)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel4.SuspendLayout();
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
            // panel3
            // 
            this.panel3.BackColor = Color.Teal;
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label28);
            this.panel3.Controls.Add(this.label36);
            this.panel3.Controls.Add(this.txbValorTotalVenda);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.lblQuantidade);
            this.panel3.Controls.Add(this.lblQntEntrada);
            this.panel3.Location = new Point(16, 493);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(614, 34);
            this.panel3.TabIndex = 205;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = Color.White;
            this.label7.Location = new Point(326, 5);
            this.label7.Name = "label7";
            this.label7.Size = new Size(121, 24);
            this.label7.TabIndex = 123;
            this.label7.Text = "Total Devol:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.BackColor = Color.Transparent;
            this.label28.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = Color.White;
            this.label28.Location = new Point(442, 4);
            this.label28.Name = "label28";
            this.label28.Size = new Size(41, 25);
            this.label28.TabIndex = 124;
            this.label28.Text = "R$";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.BackColor = Color.Transparent;
            this.label36.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label36.ForeColor = Color.White;
            this.label36.Location = new Point(6, 4);
            this.label36.Name = "label36";
            this.label36.Size = new Size(60, 24);
            this.label36.TabIndex = 122;
            this.label36.Text = "Itens:";
            // 
            // txbValorTotalVenda
            // 
            this.txbValorTotalVenda.AutoSize = true;
            this.txbValorTotalVenda.BackColor = Color.Transparent;
            this.txbValorTotalVenda.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txbValorTotalVenda.ForeColor = Color.White;
            this.txbValorTotalVenda.Location = new Point(481, 4);
            this.txbValorTotalVenda.Name = "txbValorTotalVenda";
            this.txbValorTotalVenda.Size = new Size(58, 25);
            this.txbValorTotalVenda.TabIndex = 120;
            this.txbValorTotalVenda.Text = "0,00";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = Color.White;
            this.label8.Location = new Point(108, 5);
            this.label8.Name = "label8";
            this.label8.Size = new Size(102, 24);
            this.label8.TabIndex = 121;
            this.label8.Text = "Qtd Devol";
            // 
            // lblQuantidade
            // 
            this.lblQuantidade.AutoSize = true;
            this.lblQuantidade.BackColor = Color.Transparent;
            this.lblQuantidade.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            this.lblQuantidade.ForeColor = Color.White;
            this.lblQuantidade.Location = new Point(63, 4);
            this.lblQuantidade.Name = "lblQuantidade";
            this.lblQuantidade.Size = new Size(25, 25);
            this.lblQuantidade.TabIndex = 119;
            this.lblQuantidade.Text = "0";
            // 
            // lblQntEntrada
            // 
            this.lblQntEntrada.AutoSize = true;
            this.lblQntEntrada.BackColor = Color.Transparent;
            this.lblQntEntrada.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            this.lblQntEntrada.ForeColor = Color.White;
            this.lblQntEntrada.Location = new Point(211, 4);
            this.lblQntEntrada.Name = "lblQntEntrada";
            this.lblQntEntrada.Size = new Size(25, 25);
            this.lblQntEntrada.TabIndex = 118;
            this.lblQntEntrada.Text = "0";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.White;
            this.statusStrip1.Dock = DockStyle.None;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel5,
            this.toolUsuariodata});
            this.statusStrip1.Location = new Point(0, 533);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(316, 22);
            this.statusStrip1.TabIndex = 210;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new Size(49, 17);
            this.toolStripStatusLabel4.Text = "ESC Sair";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(57, 17);
            this.toolStripStatusLabel2.Text = "F2 Buscar";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(53, 17);
            this.toolStripStatusLabel1.Text = "F3 Salvar";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new Size(56, 17);
            this.toolStripStatusLabel3.Text = "F6 Excluir";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Size = new Size(74, 17);
            this.toolStripStatusLabel5.Text = "F10 Imprimir";
            // 
            // toolUsuariodata
            // 
            this.toolUsuariodata.Name = "toolUsuariodata";
            this.toolUsuariodata.Size = new Size(10, 17);
            this.toolUsuariodata.Text = ".";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = SystemColors.GradientActiveCaption;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(630, 24);
            this.menuStrip1.TabIndex = 211;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.salvarToolStripMenuItem,
            this.buscarVendaToolStripMenuItem,
            this.sairToolStripMenuItem,
            this.exluirToolStripMenuItem,
            this.imprimirToolStripMenuItem});
            this.menuToolStripMenuItem.MergeAction = MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // salvarToolStripMenuItem
            // 
            this.salvarToolStripMenuItem.Name = "salvarToolStripMenuItem";
            this.salvarToolStripMenuItem.ShortcutKeys = Keys.F3;
            this.salvarToolStripMenuItem.Size = new Size(187, 22);
            this.salvarToolStripMenuItem.Text = "Salvar";
            this.salvarToolStripMenuItem.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
            // 
            // buscarVendaToolStripMenuItem
            // 
            this.buscarVendaToolStripMenuItem.Name = "buscarVendaToolStripMenuItem";
            this.buscarVendaToolStripMenuItem.ShortcutKeys = Keys.F2;
            this.buscarVendaToolStripMenuItem.Size = new Size(187, 22);
            this.buscarVendaToolStripMenuItem.Text = "Buscar Devolução";
            this.buscarVendaToolStripMenuItem.Click += new System.EventHandler(this.buscarVendaToolStripMenuItem_Click);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = Keys.F1;
            this.sairToolStripMenuItem.Size = new Size(187, 22);
            this.sairToolStripMenuItem.Text = "Sair";
            // 
            // exluirToolStripMenuItem
            // 
            this.exluirToolStripMenuItem.Name = "exluirToolStripMenuItem";
            this.exluirToolStripMenuItem.ShortcutKeys = Keys.F6;
            this.exluirToolStripMenuItem.Size = new Size(187, 22);
            this.exluirToolStripMenuItem.Text = "Exluir";
            this.exluirToolStripMenuItem.Click += new System.EventHandler(this.exluirToolStripMenuItem_Click);
            // 
            // imprimirToolStripMenuItem
            // 
            this.imprimirToolStripMenuItem.Name = "imprimirToolStripMenuItem";
            this.imprimirToolStripMenuItem.ShortcutKeys = Keys.F10;
            this.imprimirToolStripMenuItem.Size = new Size(187, 22);
            this.imprimirToolStripMenuItem.Text = "Imprimir";
            this.imprimirToolStripMenuItem.Click += new System.EventHandler(this.imprimirToolStripMenuItem_Click);
            // 
            // Itenn
            // 
            this.Itenn.HeaderText = "Iten";
            this.Itenn.Name = "Itenn";
            this.Itenn.ReadOnly = true;
            this.Itenn.Width = 50;
            // 
            // Produto
            // 
            this.Produto.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Produto.HeaderText = "Produto";
            this.Produto.Name = "Produto";
            this.Produto.ReadOnly = true;
            this.Produto.Resizable = DataGridViewTriState.False;
            this.Produto.Width = 300;
            // 
            // Un
            // 
            this.Un.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Un.HeaderText = "UN";
            this.Un.Name = "Un";
            this.Un.ReadOnly = true;
            this.Un.Resizable = DataGridViewTriState.False;
            this.Un.Width = 30;
            // 
            // PrecoUnit
            // 
            this.PrecoUnit.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.PrecoUnit.HeaderText = "Pr Unit";
            this.PrecoUnit.Name = "PrecoUnit";
            this.PrecoUnit.ReadOnly = true;
            this.PrecoUnit.Resizable = DataGridViewTriState.False;
            this.PrecoUnit.Width = 70;
            // 
            // CodProd
            // 
            this.CodProd.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.CodProd.HeaderText = "Cod";
            this.CodProd.Name = "CodProd";
            this.CodProd.ReadOnly = true;
            this.CodProd.Resizable = DataGridViewTriState.False;
            this.CodProd.Width = 50;
            // 
            // txbCodVendedor
            // 
            this.txbCodVendedor.BackColor = SystemColors.GradientActiveCaption;
            this.txbCodVendedor.CharacterCasing = CharacterCasing.Upper;
            this.txbCodVendedor.Enabled = false;
            this.txbCodVendedor.Location = new Point(91, 69);
            this.txbCodVendedor.Name = "txbCodVendedor";
            this.txbCodVendedor.Size = new Size(53, 20);
            this.txbCodVendedor.TabIndex = 3;
            // 
            // txbNomeVendedor
            // 
            this.txbNomeVendedor.BackColor = Color.White;
            this.txbNomeVendedor.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeVendedor.Enabled = false;
            this.txbNomeVendedor.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeVendedor.Location = new Point(144, 69);
            this.txbNomeVendedor.Name = "txbNomeVendedor";
            this.txbNomeVendedor.Size = new Size(307, 20);
            this.txbNomeVendedor.TabIndex = 4;
            this.txbNomeVendedor.KeyDown += new KeyEventHandler(this.txbNomeVendedor_KeyDown);
            this.txbNomeVendedor.Leave += new System.EventHandler(this.txbNomeVendedor_Leave);
            // 
            // txbNomeCliente
            // 
            this.txbNomeCliente.BackColor = Color.White;
            this.txbNomeCliente.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeCliente.Enabled = false;
            this.txbNomeCliente.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeCliente.Location = new Point(144, 43);
            this.txbNomeCliente.Name = "txbNomeCliente";
            this.txbNomeCliente.Size = new Size(307, 20);
            this.txbNomeCliente.TabIndex = 3;
            this.txbNomeCliente.KeyDown += new KeyEventHandler(this.txbFornecedor_KeyDown);
            this.txbNomeCliente.Leave += new System.EventHandler(this.txbFornecedor_Leave);
            // 
            // txbTerminal
            // 
            this.txbTerminal.CharacterCasing = CharacterCasing.Upper;
            this.txbTerminal.Enabled = false;
            this.txbTerminal.Location = new Point(241, 4);
            this.txbTerminal.Name = "txbTerminal";
            this.txbTerminal.Size = new Size(20, 20);
            this.txbTerminal.TabIndex = 201;
            // 
            // PrecoTotal
            // 
            this.PrecoTotal.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.PrecoTotal.HeaderText = "Total";
            this.PrecoTotal.Name = "PrecoTotal";
            this.PrecoTotal.ReadOnly = true;
            this.PrecoTotal.Resizable = DataGridViewTriState.False;
            this.PrecoTotal.Width = 70;
            // 
            // Custo
            // 
            this.Custo.HeaderText = "Custo";
            this.Custo.Name = "Custo";
            this.Custo.ReadOnly = true;
            this.Custo.Visible = false;
            this.Custo.Width = 59;
            // 
            // txbVenda
            // 
            this.txbVenda.CharacterCasing = CharacterCasing.Upper;
            this.txbVenda.Enabled = false;
            this.txbVenda.Location = new Point(440, 4);
            this.txbVenda.Name = "txbVenda";
            this.txbVenda.Size = new Size(54, 20);
            this.txbVenda.TabIndex = 202;
            // 
            // txbCodigo
            // 
            this.txbCodigo.CharacterCasing = CharacterCasing.Upper;
            this.txbCodigo.Location = new Point(91, 17);
            this.txbCodigo.Name = "txbCodigo";
            this.txbCodigo.Size = new Size(53, 20);
            this.txbCodigo.TabIndex = 1;
            this.txbCodigo.KeyDown += new KeyEventHandler(this.txbCodigo_KeyDown);
            this.txbCodigo.Leave += new System.EventHandler(this.txbCodigo_Leave);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = Color.Black;
            this.label27.Location = new Point(267, 8);
            this.label27.Name = "label27";
            this.label27.Size = new Size(61, 13);
            this.label27.TabIndex = 106;
            this.label27.Text = "Data Devol";
            // 
            // txbCodCliente
            // 
            this.txbCodCliente.BackColor = SystemColors.GradientActiveCaption;
            this.txbCodCliente.CharacterCasing = CharacterCasing.Upper;
            this.txbCodCliente.Enabled = false;
            this.txbCodCliente.Location = new Point(91, 43);
            this.txbCodCliente.Name = "txbCodCliente";
            this.txbCodCliente.Size = new Size(53, 20);
            this.txbCodCliente.TabIndex = 2;
            // 
            // lblVendedor
            // 
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.ForeColor = SystemColors.Control;
            this.lblVendedor.Location = new Point(44, 72);
            this.lblVendedor.Name = "lblVendedor";
            this.lblVendedor.Size = new Size(44, 13);
            this.lblVendedor.TabIndex = 100;
            this.lblVendedor.Text = "Vended";
            // 
            // Qtd
            // 
            this.Qtd.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Qtd.HeaderText = "Qtd";
            this.Qtd.Name = "Qtd";
            this.Qtd.ReadOnly = true;
            this.Qtd.Resizable = DataGridViewTriState.False;
            this.Qtd.Width = 50;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = SystemColors.Control;
            this.label5.Location = new Point(48, 21);
            this.label5.Name = "label5";
            this.label5.Size = new Size(40, 13);
            this.label5.TabIndex = 100;
            this.label5.Text = "Código";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = SystemColors.GradientActiveCaption;
            this.label21.ForeColor = Color.Black;
            this.label21.Location = new Point(805, 4);
            this.label21.Name = "label21";
            this.label21.Size = new Size(57, 13);
            this.label21.TabIndex = 206;
            this.label21.Text = "Data Atual";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = SystemColors.Control;
            this.label17.Location = new Point(49, 46);
            this.label17.Name = "label17";
            this.label17.Size = new Size(39, 13);
            this.label17.TabIndex = 100;
            this.label17.Text = "Cliente";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.ForeColor = Color.Black;
            this.label26.Location = new Point(403, 8);
            this.label26.Name = "label26";
            this.label26.Size = new Size(35, 13);
            this.label26.TabIndex = 204;
            this.label26.Text = "Devol";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.ForeColor = Color.Black;
            this.label43.Location = new Point(191, 8);
            this.label43.Name = "label43";
            this.label43.Size = new Size(47, 13);
            this.label43.TabIndex = 203;
            this.label43.Text = "Terminal";
            // 
            // panel7
            // 
            this.panel7.BackColor = Color.FromArgb(1, 150, 170);
            this.panel7.Controls.Add(this.btnBuscarVendas);
            this.panel7.Controls.Add(this.txbCodAgenteVendedor);
            this.panel7.Controls.Add(this.txbNomeAgenteVendedor);
            this.panel7.Controls.Add(this.lblAgenteVendedor);
            this.panel7.Controls.Add(this.txbCodVenda);
            this.panel7.Controls.Add(this.label6);
            this.panel7.Controls.Add(this.txbCodVendedor);
            this.panel7.Controls.Add(this.txbNomeVendedor);
            this.panel7.Controls.Add(this.txbNomeCliente);
            this.panel7.Controls.Add(this.txbCodigo);
            this.panel7.Controls.Add(this.panel2);
            this.panel7.Controls.Add(this.txbCodCliente);
            this.panel7.Controls.Add(this.lblVendedor);
            this.panel7.Controls.Add(this.label5);
            this.panel7.Controls.Add(this.label17);
            this.panel7.Location = new Point(16, 29);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(614, 126);
            this.panel7.TabIndex = 207;
            // 
            // txbCodAgenteVendedor
            // 
            this.txbCodAgenteVendedor.BackColor = SystemColors.GradientActiveCaption;
            this.txbCodAgenteVendedor.CharacterCasing = CharacterCasing.Upper;
            this.txbCodAgenteVendedor.Enabled = false;
            this.txbCodAgenteVendedor.Location = new Point(91, 95);
            this.txbCodAgenteVendedor.Name = "txbCodAgenteVendedor";
            this.txbCodAgenteVendedor.Size = new Size(53, 20);
            this.txbCodAgenteVendedor.TabIndex = 217;
            // 
            // txbNomeAgenteVendedor
            // 
            this.txbNomeAgenteVendedor.BackColor = Color.White;
            this.txbNomeAgenteVendedor.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeAgenteVendedor.Enabled = false;
            this.txbNomeAgenteVendedor.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeAgenteVendedor.Location = new Point(144, 95);
            this.txbNomeAgenteVendedor.Name = "txbNomeAgenteVendedor";
            this.txbNomeAgenteVendedor.Size = new Size(307, 20);
            this.txbNomeAgenteVendedor.TabIndex = 218;
            // 
            // lblAgenteVendedor
            // 
            this.lblAgenteVendedor.AutoSize = true;
            this.lblAgenteVendedor.ForeColor = SystemColors.Control;
            this.lblAgenteVendedor.Location = new Point(4, 98);
            this.lblAgenteVendedor.Name = "lblAgenteVendedor";
            this.lblAgenteVendedor.Size = new Size(84, 13);
            this.lblAgenteVendedor.TabIndex = 219;
            this.lblAgenteVendedor.Text = "Agent Vendedor";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = SystemColors.Control;
            this.label6.Location = new Point(152, 20);
            this.label6.Name = "label6";
            this.label6.Size = new Size(74, 13);
            this.label6.TabIndex = 216;
            this.label6.Text = "Código Venda";
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = ((Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.Location = new Point(460, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(135, 83);
            this.panel2.TabIndex = 214;
            // 
            // dgvProduto
            // 
            this.dgvProduto.AllowUserToAddRows = false;
            this.dgvProduto.AllowUserToDeleteRows = false;
            this.dgvProduto.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvProduto.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduto.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvProduto.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduto.Columns.AddRange(new DataGridViewColumn[] {
            this.Itenn,
            this.CodProd,
            this.Produto,
            this.Un,
            this.PrecoUnit,
            this.Qtd,
            this.PrecoTotal,
            this.Custo});
            this.dgvProduto.GridColor = SystemColors.ActiveCaptionText;
            this.dgvProduto.Location = new Point(16, 161);
            this.dgvProduto.MultiSelect = false;
            this.dgvProduto.Name = "dgvProduto";
            this.dgvProduto.ReadOnly = true;
            this.dgvProduto.RowHeadersVisible = false;
            this.dgvProduto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduto.Size = new Size(614, 322);
            this.dgvProduto.TabIndex = 209;
            this.dgvProduto.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dgvProduto_RowsRemoved);
            this.dgvProduto.DoubleClick += new System.EventHandler(this.dgvProduto_DoubleClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.FromArgb(240, 254, 253);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(500, 8);
            this.label3.Name = "label3";
            this.label3.Size = new Size(57, 13);
            this.label3.TabIndex = 221;
            this.label3.Text = "Data Atual";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.Transparent;
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.ImageScalingSize = new Size(16, 17);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolGravar,
            this.toolBuscar,
            this.toolExcluir,
            this.toolLimpar});
            this.toolStrip1.Location = new Point(0, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new Size(143, 25);
            this.toolStrip1.TabIndex = 228;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolGravar
            // 
            this.toolGravar.BackgroundImage = ((Image)(resources.GetObject("toolGravar.BackgroundImage")));
            this.toolGravar.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolGravar.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolGravar.Image = ((Image)(resources.GetObject("toolGravar.Image")));
            this.toolGravar.ImageTransparentColor = Color.Magenta;
            this.toolGravar.Margin = new Padding(5, 1, 1, 1);
            this.toolGravar.Name = "toolGravar";
            this.toolGravar.Size = new Size(23, 23);
            this.toolGravar.Text = "toolStripButton1";
            this.toolGravar.ToolTipText = "Gravar";
            this.toolGravar.Click += new System.EventHandler(this.excluirToolStripMenuItem_Click);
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
            this.toolBuscar.Click += new System.EventHandler(this.buscarVendaToolStripMenuItem_Click);
            // 
            // toolExcluir
            // 
            this.toolExcluir.BackgroundImage = ((Image)(resources.GetObject("toolExcluir.BackgroundImage")));
            this.toolExcluir.BackgroundImageLayout = ImageLayout.Zoom;
            this.toolExcluir.DisplayStyle = ToolStripItemDisplayStyle.None;
            this.toolExcluir.Image = ((Image)(resources.GetObject("toolExcluir.Image")));
            this.toolExcluir.ImageTransparentColor = Color.Magenta;
            this.toolExcluir.Margin = new Padding(10, 1, 1, 1);
            this.toolExcluir.Name = "toolExcluir";
            this.toolExcluir.Size = new Size(23, 23);
            this.toolExcluir.Text = "toolStripButton3";
            this.toolExcluir.ToolTipText = "Excluir";
            this.toolExcluir.Click += new System.EventHandler(this.exluirToolStripMenuItem_Click);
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
            this.toolLimpar.Click += new System.EventHandler(this.toolLimpar_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.FromArgb(1, 150, 170);
            this.panel4.Controls.Add(this.label13);
            this.panel4.Dock = DockStyle.Right;
            this.panel4.Location = new Point(646, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(25, 556);
            this.panel4.TabIndex = 623;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(5, 195);
            this.label13.Name = "label13";
            this.label13.Size = new Size(17, 144);
            this.label13.TabIndex = 1;
            this.label13.Text = "D\r\nE\r\nV\r\nO\r\nL\r\nU\r\nÇ\r\nÃ\r\nO";
            this.label13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnBuscarVendas
            // 
            this.btnBuscarVendas.BackColor = Color.White;
            this.btnBuscarVendas.FlatStyle = FlatStyle.Flat;
            this.btnBuscarVendas.Location = new Point(338, 14);
            this.btnBuscarVendas.Name = "btnBuscarVendas";
            this.btnBuscarVendas.Size = new Size(113, 23);
            this.btnBuscarVendas.TabIndex = 3;
            this.btnBuscarVendas.Text = "Buscar Vendas";
            this.btnBuscarVendas.UseVisualStyleBackColor = false;
            this.btnBuscarVendas.Click += new System.EventHandler(this.btnBuscarVendas_Click);
            // 
            // txbDataAtual
            // 
            this.txbDataAtual.BackColor = Color.White;
            this.txbDataAtual.Enabled = false;
            this.txbDataAtual.Location = new Point(561, 4);
            this.txbDataAtual.Name = "txbDataAtual";
            this.txbDataAtual.Size = new Size(69, 20);
            this.txbDataAtual.TabIndex = 222;
            // 
            // txbDataVenda
            // 
            this.txbDataVenda.BackColor = Color.White;
            this.txbDataVenda.Enabled = false;
            this.txbDataVenda.Location = new Point(328, 4);
            this.txbDataVenda.Name = "txbDataVenda";
            this.txbDataVenda.Size = new Size(69, 20);
            this.txbDataVenda.TabIndex = 200;
            // 
            // txbCodVenda
            // 
            this.txbCodVenda.Location = new Point(232, 16);
            this.txbCodVenda.Name = "txbCodVenda";
            this.txbCodVenda.Size = new Size(100, 20);
            this.txbCodVenda.TabIndex = 2;
            this.txbCodVenda.TextAlign = HorizontalAlignment.Right;
            this.txbCodVenda.KeyDown += new KeyEventHandler(this.txbCodVenda_KeyDown);
            this.txbCodVenda.Leave += new System.EventHandler(this.txbCodVenda_Leave_1);
            // 
            // DevolucaoProdutos
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(671, 556);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.txbTerminal);
            this.Controls.Add(this.txbDataAtual);
            this.Controls.Add(this.txbVenda);
            this.Controls.Add(this.txbDataVenda);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.dgvProduto);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.label26);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "DevolucaoProdutos";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Devolução de Produtos";
            this.Load += new System.EventHandler(this.DevolucaoProdutos_Load);
            this.KeyDown += new KeyEventHandler(this.DevolucaoProdutos_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.DevolucaoProdutos_KeyPress);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduto)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
