/*
 * Drives a product-exchange screen: one grid holds the items the customer returns and the other
 * holds the items sold in exchange, with quantity and value totals for each side. On load it reads
 * system and dynamic parameters that switch price and vendor fields on or off, takes the terminal
 * from Parametros.ini, and caches the company's address, phone and CNPJ from the Empresa table.
 * New return items pass through btnInserir_Click, which first runs verificaDesconto; that method
 * may open a credential dialog and reports its verdict through the shared controladordesconto
 * field. BuscaTroca reloads a saved exchange from TrocaC, TrocaD and TrocaV, then refreshes totals
 * and locks the fields. Database access goes through the single conn helper, which is opened and
 * closed around each query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Principal.Classes;
using Principal.Relatorios;
using Impressao;
using ACBrLib.PosPrinter;

namespace Principal
{
    public partial class Troca : Form
    {
        #region variaveis
        /// <summary>
        /// Shared connection helper: each query below builds its command on conn.conectar() and is
        /// followed by conn.desconectar().
        /// </summary>
        Conexao conn = new Conexao();
        public int codigo = 0;
        /// <summary>
        /// Receives its connection in Troca_Load; the queries shown build their own SqlCommand
        /// objects instead.
        /// </summary>
        System.Data.SqlClient.SqlCommand comando = new SqlCommand();
        string impressao;
        string CodigoCaixa;
        /// <summary>
        /// Placed in the last (cost) column of every row that btnInserir_Click adds to the return
        /// grid.
        /// </summary>
        decimal precocusto;
        /// <summary>
        /// Running sum of the line totals of return items added through btnInserir_Click; editing a
        /// row or loading a saved exchange does not change it.
        /// </summary>
        decimal valortotalvenda = 0;
        /// <summary>
        /// Set to "S" on load when the BaixaCartaoAutomatico parameter is enabled, and left at "N"
        /// otherwise.
        /// </summary>
        string baixacartaoautomatico = "N";
        VerificaComponentes componentes = new VerificaComponentes();
        VerificaCaixaAberto caixaaberto = new VerificaCaixaAberto();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        BuscaProdutoCadastro buscaProd = new BuscaProdutoCadastro();
        BuscaCampoTabela campo = new BuscaCampoTabela();
        /// <summary>
        /// Holds the UTILIZA_VENDEDOR_VENDAS dynamic parameter; "N" hides the vendor code, name and
        /// label on load.
        /// </summary>
        string utiliza_vendedor = "";

        /// <summary>
        /// Company data cached from the Empresa row in Troca_Load; all of these stay empty when no
        /// row matches codigoempresa.
        /// </summary>
        string fantasiaemitente = "";
        string cnpjemitentenfce = "";
        string enderecoemitente = "";
        string telefoneemitente = "";
        string bairroemitente = "";
        string cidadeemitente = "";

        string endereco_cliente = "";
        string cidade_cliente = "";
        string bairro_cliente = "";
        string celular_cliente = "";

        Estoque est = new Estoque();
        /// <summary>
        /// Raw text of the EstoqueNegativo parameter, read once on load.
        /// </summary>
        string estoquenegativo = "";
        /// <summary>
        /// Next item number for the return grid; it starts at 1 and goes up by one per inserted
        /// row. It is written to column 0, which edit mode matches against lblItem.
        /// </summary>
        int iten = 1;
        int itenvenda = 1;
        /// <summary>
        /// Total quantity on the return side; new inserts add to it, and BuscaTroca zeroes it
        /// before summing the saved TrocaD rows.
        /// </summary>
        decimal qtdentrada = 0;
        /// <summary>
        /// Total quantity on the exchange-sale side; BuscaTroca zeroes it before summing the saved
        /// TrocaV rows.
        /// </summary>
        decimal qtdvenda = 0;
        /// <summary>
        /// Incremented with iten on every new return row.
        /// </summary>
        int itenrodape = 0;
        decimal saldocaixa = 0;
        int codigotroca = 0;
        List<parametros.FormaVendas> formasPagamento = new List<parametros.FormaVendas>();
        /// <summary>
        /// Output of verificaDesconto and verificaDescontoVenda; callers read it right after the
        /// call to decide whether the entered price is accepted.
        /// </summary>
        bool controladordesconto = false;
        /// <summary>
        /// Reference price that the discount percentage is measured against in both discount
        /// checks.
        /// </summary>
        decimal precovendadigitado = 0;
        /// <summary>
        /// Discount percentage a price may fall below precovendadigitado without asking for
        /// credentials; read on load from PercentualDescontoVenda.
        /// </summary>
        decimal percentualdescontovendas = 0;
        /// <summary>
        /// Holds the UTILIZA_IMPRESSAO_CENTRALIZADOR dynamic parameter, which defaults to "N".
        /// </summary>
        string impressaocentralizador = "";

        public int sat = 1;
        string formapagamento = "";
        int codigoempresa = 0;
        string aplicacao = "";
        /// <summary>
        /// Parametros.ini is resolved against the process's current directory, not the executable's
        /// folder; Troca_Load reads the Terminal key of the CAIXA section from it.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
        string usuario = "";
        private System.ComponentModel.IContainer components;
        private ACBrPosPrinter posPrinter;
        private System.Windows.Forms.TextBox txbTroca;
        private System.Windows.Forms.TextBox txbCodigo;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.DataGridViewTextBoxColumn Custo;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolGravar;
        private System.Windows.Forms.ToolStripButton toolBuscar;
        private System.Windows.Forms.ToolStripButton toolExcluir;
        private System.Windows.Forms.ToolStripButton toolLimpar;
        private txtData txbDataAtual;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoTotal;
        private System.Windows.Forms.TextBox txbTerminal;
        private System.Windows.Forms.TextBox txbCodVendedor;
        private System.Windows.Forms.TextBox txbNomeVendedor;
        private System.Windows.Forms.TextBox txbCodFornecedor;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodProd;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Un;
        private System.Windows.Forms.TextBox txbFornecedor;
        private System.Windows.Forms.DataGridViewTextBoxColumn Qtd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Produto;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Panel panel7;
        private txtData txbDataVenda;
        private System.Windows.Forms.Label lblVendedor;
        private System.Windows.Forms.DataGridView dgvProduto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Itenn;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;
        private System.Drawing.Printing.PrintDocument ImpressaoCartao;
        private System.Drawing.Printing.PrintDocument ImpressaoChequePrazo;
        private System.Windows.Forms.PrintPreviewDialog previaImpressao;
        private System.Drawing.Printing.PrintDocument ImpressaoVendaVista;
        private System.Drawing.Printing.PrintDocument ImpressaoCrediario;
        private System.Drawing.Printing.PrintDocument ImpressaoChequeVista;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buscarVendaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salvarToolStripMenuItem;
        private System.Windows.Forms.TextBox txbNomeProduto;
        private System.Windows.Forms.Button btnInserir;
        private txtValor txbPrecoVendaTotal;
        private txtValor txbPrecoVenda;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exluirToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private txtQtd txbQuantidade;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbCodProduto;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.Label lblProdutoAlterando;
        private System.Windows.Forms.Panel panelAlterandoItem;
        private System.Windows.Forms.Panel panelAletandoItemVenda;
        private System.Windows.Forms.Label lblProdutoAlterandoVenda;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblItemVenda;
        private TextBox lblQuantidadeVenda;
        private TextBox lblQntEntrada;
        private TextBox lblResultado;
        private TextBox lblValorTotalVenda;
        private TextBox lblValorTotalDevolucao;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripMenuItem imprimirToolStripMenuItem;
        private TextBox txbVendaTroca;
        private Label label14;
        private DataGridView dgvPagamentos;
        private DataGridViewTextBoxColumn CodReceber;
        private DataGridViewTextBoxColumn TipoPagamento;
        private DataGridViewTextBoxColumn Valor;
        private DataGridViewTextBoxColumn DataMovimento;
        private DataGridViewTextBoxColumn DataVencimento;
        private DataGridViewTextBoxColumn Situacao;
        private DataGridViewTextBoxColumn TipoCart;
        private Label label15;
        private Label label20;
        private Label lblDecricaoResultado;
        private Label label13;
        private DataGridView dgvProdutoVenda;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private Panel panel2;
        private TextBox txbNomeProdutoVenda;
        private Button btnInserirVenda;
        private txtValor txbPrecoTotalVenda;
        private txtValor txbPrecoUnitarioVenda;
        private Label label6;
        private Label label10;
        private txtQtd txbQuantidadeVenda;
        private Label label11;
        private Label label12;
        private TextBox txbCodProdutoVenda;
        private Panel panel4;
        private TextBox txbBuscaProdutoDevolucao;
        private TextBox txbBuscaProdutoVenda;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private ToolStripStatusLabel toolStripStatusLabel9;
        private ToolStripStatusLabel toolStripStatusLabel10;
        private ToolStripStatusLabel toolStripStatusLabel11;
        private ToolStripStatusLabel toolUsuariodata;
        private PanelPersonalizado panelPersonalizado10;
        private Label label18;
        private PanelPersonalizado panelPersonalizado1;
        private Label label21;
        private Button btnBuscarVendas;
        #endregion

        /// <summary>
        /// The company code and user come from the caller; the printer instance is shared with it
        /// rather than created here. aplicacao defaults to an empty string.
        /// </summary>
        public Troca(int codigoempresa, string usuario, ACBrPosPrinter posPrinter, string aplicacao = "")
        {
            // Must run before the assignments so the designer-created controls exist when
            // Troca_Load uses them.
            InitializeComponent();
            this.codigoempresa = codigoempresa;
            this.aplicacao = aplicacao;
            this.usuario = usuario;
            this.posPrinter = posPrinter;
        }

        /// <summary>
        /// Applies parameters to the controls, fills the terminal and current date, then loads the
        /// company's contact data used by this screen.
        /// </summary>
        private void Troca_Load(object sender, EventArgs e)
        {

            BuscaParametros parametros = new BuscaParametros();

            // Each disabled flag locks its price box, so the price has to come from somewhere
            // other than typing.
            if (!parametros.buscaParamentros("AlteraPrecoUnitario"))
                txbPrecoVenda.Enabled = false;

            if (!parametros.buscaParamentros("AlteraPrecoTotal"))
                txbPrecoVendaTotal.Enabled = false;


            if (parametros.buscaParamentros("BaixaCartaoAutomatico"))
                baixacartaoautomatico = "S";

            // The call passes a parameter name, company, module, description text and default
            // value; here the default "S" keeps the vendor fields visible.
            utiliza_vendedor = pd.buscaParametroDinamico("UTILIZA_VENDEDOR_VENDAS", codigoempresa, "VENDA", "UTILIZA VENDEDOR NO MÓDULO DE VENDAS, ISSO VAI ALTERAR TAMBÉM OUTROS MODULOS RELACIONADOS S=SIM, N=NÃO, PADRÃO=S", "S");
            impressaocentralizador = pd.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", codigoempresa, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");

            if (utiliza_vendedor == "N")
            {
                txbCodVendedor.Visible = false;
                txbNomeVendedor.Visible = false;
                lblVendedor.Visible = false;
            }

            percentualdescontovendas = parametros.buscaParamentrosValor("PercentualDescontoVenda");
            estoquenegativo = parametros.buscaParamentrosString("EstoqueNegativo");

            // When the INI key is absent, the terminal box shows whatever IniReadValue returns.
            string terminal = ini.IniReadValue("CAIXA", "Terminal");
            txbTerminal.Text = terminal;

            // Shows the date as dd/MM/yyyy, for example 05/03/2024.
            txbDataAtual.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            comando.Connection = conn.conectar();

            #region pegaCNPJSAT
            // Only this probe connection is guarded; a connection failure in the Empresa query
            // below is not caught here.
            try
            {
                conn.conectar();
            }
            catch (System.Data.SqlClient.SqlException erro)
            {
                System.Windows.Forms.MessageBox.Show("Falha ao efetuar a conexão. Erro: " + erro);
            }

            conn.desconectar();

            // The query selects many fiscal columns, but only address, district, city, phone,
            // trade name and CNPJ are read below.
            string comandos = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFCE, IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT FROM Empresa WHERE Codigo = '" + codigoempresa.ToString() + "'";
            SqlCommand cmd = new SqlCommand(comandos, conn.conectar());
            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();

            // Only the first matching row is used; with no row, every emitente field keeps its
            // empty default.
            if (dr.Read() == true)
            {
                enderecoemitente = dr["Endereco"].ToString();
                bairroemitente = dr["Bairro"].ToString();
                cidadeemitente = dr["Cidade"].ToString();
                telefoneemitente = dr["Telefone"].ToString();
                // Strips phone punctuation, so "(11) 1234-5678" becomes "11 12345678"; spaces are
                // kept.
                telefoneemitente = telefoneemitente.Replace(".","");
                telefoneemitente = telefoneemitente.Replace("-", "");
                telefoneemitente = telefoneemitente.Replace("(", "");
                telefoneemitente = telefoneemitente.Replace(")", "");
                fantasiaemitente = dr["Fantasia"].ToString();
                cnpjemitentenfce = dr["Cnpj"].ToString();
                // Keeps the CNPJ digits only, so "12.345.678/0001-90" becomes "12345678000190".
                cnpjemitentenfce = cnpjemitentenfce.Replace(".", "");
                cnpjemitentenfce = cnpjemitentenfce.Replace("-", "");
                cnpjemitentenfce = cnpjemitentenfce.Replace("/", "");
            }

            conn.desconectar();
            #endregion
        }

        #region teclas atalho
        /// <summary>
        /// Form-level shortcuts: Esc either leaves the screen or clears a loaded exchange, and
        /// Enter acts as Tab so keyboard entry moves from field to field.
        /// </summary>
        private void Troca_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 27 is the Escape key.
            if (e.KeyValue.Equals(27))
            {
                // An empty code means no saved exchange is loaded, so Esc offers to close the form
                // instead of resetting it.
                if (txbCodigo.Text == "")
                {
                    // The DialogResult is compared through its upper-cased name, so only Yes
                    // closes the form.
                    if (MessageBox.Show("Confirma Saída de Vendas?", "Vendas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                    {
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("Cuidado, você pode perder a venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    // With an exchange loaded, Esc clears the screen and re-enables the fields
                    // rather than closing.
                    LimpaTela();
                    liberacampos();
                }

            }
            if (e.KeyCode == Keys.Return)
            {
                // Shift+Enter sends Shift+Tab and moves focus backwards.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks the Enter character as handled so it is not processed again after KeyDown has
        /// turned it into a Tab.
        /// </summary>
        private void Troca_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region gerais
        /// <summary>
        /// Checks the return item's unit price against precovendadigitado and sets
        /// controladordesconto. Example: a reference of 100 and a typed 85 give (85/100*100)-100 =
        /// -15, so the discount is 15. With a limit of 10 this opens the credential dialog; with a
        /// limit of 20 it is accepted directly.
        /// </summary>
        private void verificaDesconto()
        {
            decimal vendido = decimal.Parse(txbPrecoVenda.Text);
            // A price above the reference is never treated as a discount and is always accepted.
            if (vendido > precovendadigitado)
            {
                controladordesconto = true;
            }
            else
            {
                decimal desconto = (((vendido / precovendadigitado) * 100) - 100);
                desconto = Math.Abs(desconto);
                if (desconto > percentualdescontovendas)
                {


                    // The static fields are cleared first so that, after the dialog closes, two
                    // empty values mean no credentials were given.
                    parametros.permissaousuario = "";
                    parametros.permissaosenha = "";
                    Principal.UsuarioSenha senha = new Principal.UsuarioSenha("Liberar Desconto");
                    senha.ShowDialog();

                    string usuario = parametros.permissaousuario;
                    string codigouser = parametros.permissaosenha;

                    // No credentials means the discount is refused.
                    if (usuario == "" && codigouser == "")
                    {
                        controladordesconto = false;
                    }
                    else
                    {
                        BuscaPermissao permissao = new BuscaPermissao();
                        // The user's own discount limit is looked up again for each comparison. A
                        // positive limit is compared with the discount, -1 means the user was not
                        // found, and any other result, including zero, grants the discount.
                        if (permissao.buscaPermissaoValor("PercentualDescontoVenda", usuario, codigouser) > 0)
                        {
                            if (desconto > permissao.buscaPermissaoValor("PercentualDescontoVenda", usuario, codigouser))
                            {
                                controladordesconto = false;
                            }
                            else
                                controladordesconto = true;
                        }
                        else if (permissao.buscaPermissaoValor("PercentualDescontoVenda", usuario, codigouser) == -1)
                        {
                            MessageBox.Show("Usuário não encontrado, verifique!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            controladordesconto = false;
                        }
                        else
                            controladordesconto = true;
                    }
                }
                else
                    controladordesconto = true;
            }
        }
        /// <summary>
        /// Same rule as verificaDesconto, but applied to the unit price of the exchange-sale panel.
        /// It uses the same reference price, limit and controladordesconto field.
        /// </summary>
        private void verificaDescontoVenda()
        {
            decimal vendido = decimal.Parse(txbPrecoUnitarioVenda.Text);
            if (vendido > precovendadigitado)
            {
                controladordesconto = true;
            }
            else
            {
                // Example: a reference of 50 and a typed 40 give (40/50*100)-100 = -20, so the
                // discount is 20 percent.
                decimal desconto = (((vendido / precovendadigitado) * 100) - 100);
                desconto = Math.Abs(desconto);

                if (desconto > percentualdescontovendas)
                {


                    parametros.permissaousuario = "";
                    parametros.permissaosenha = "";
                    Principal.UsuarioSenha senha = new Principal.UsuarioSenha("Liberar Desconto");
                    senha.ShowDialog();

                    string usuario = parametros.permissaousuario;
                    string codigouser = parametros.permissaosenha;

                    if (usuario == "" && codigouser == "")
                    {
                        controladordesconto = false;
                    }
                    else
                    {
                        BuscaPermissao permissao = new BuscaPermissao();
                        // A positive limit at or above the discount accepts it; a lower limit
                        // refuses it.
                        if (permissao.buscaPermissaoValor("PercentualDescontoVenda", usuario, codigouser) > 0)
                        {
                            if (desconto > permissao.buscaPermissaoValor("PercentualDescontoVenda", usuario, codigouser))
                            {
                                controladordesconto = false;
                            }
                            else
                                controladordesconto = true;
                        }
                        else if (permissao.buscaPermissaoValor("PercentualDescontoVenda", usuario, codigouser) == -1)
                        {
                            MessageBox.Show("Usuário não encontrado, verifique!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            controladordesconto = false;
                        }
                        else
                            controladordesconto = true;
                    }
                }
                else
                    controladordesconto = true;
            }
        }
        #endregion

        #region inserir_produtos
        /// <summary>
        /// Works in two modes. When panelAlterandoItem is visible, it rewrites the return row whose
        /// item number equals lblItem. Otherwise it validates the product and price, and appends a
        /// new row with running totals.
        /// </summary>
        private void btnInserir_Click(object sender, EventArgs e)
        {
            if (panelAlterandoItem.Visible)
            {
                for (int i = 0; i < dgvProduto.Rows.Count; i++)
                {
                    // Rows are matched on the text of the item-number cell, and every row with
                    // that number is rewritten. The unit column (cell 3) keeps its old value.
                    if (dgvProduto.Rows[i].Cells[0].Value.ToString() == lblItem.Text)
                    {
                        decimal qtd = decimal.Parse(txbQuantidade.Text);

                        dgvProduto.Rows[i].Cells[1].Value = txbCodProduto.Text;
                        dgvProduto.Rows[i].Cells[2].Value = txbNomeProduto.Text;
                        dgvProduto.Rows[i].Cells[4].Value = txbPrecoVenda.Text;
                        // The quantity is stored with two decimals; 2 becomes 2,00 under the
                        // comma-decimal culture that the "0,00" check below relies on.
                        dgvProduto.Rows[i].Cells[5].Value = qtd.ToString("N2");
                        dgvProduto.Rows[i].Cells[6].Value = txbPrecoVendaTotal.Text;

                        txbNomeProduto.Enabled = true;
                        dgvProduto.Enabled = true;
                        // Edit mode recalculates through atualizaTotais only; valortotalvenda and
                        // qtdentrada are not adjusted.
                        atualizaTotais();

                        txbCodProduto.Text = "";
                        txbQuantidade.Text = "";
                        txbPrecoVenda.Text = "";
                        txbNomeProduto.Text = "";
                        txbPrecoVendaTotal.Text = "";
                        txbBuscaProdutoDevolucao.Focus();
                        btnInserir.Text = "Inserir";
                        panelAlterandoItem.Visible = false;
                    }
                }

            }
            else
            {
                // A new item needs a product code before any discount or price checks run.
                if (txbCodProduto.Text == "")
                {
                    MessageBox.Show("Produto não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbCodProduto.Focus();
                }
                else
                {
                    // Must run before controladordesconto is read; it may block on the credential
                    // dialog.
                    verificaDesconto();
                    if (controladordesconto == false)
                    {
                        MessageBox.Show("Desconto não permitido, verifique!");
                        txbPrecoVenda.Focus();
                    }
                    else
                    {
                        // Only the exact text "0,00" is rejected as a missing price.
                        if (txbPrecoVenda.Text == "0,00")
                        {
                            MessageBox.Show("Valor não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbNomeProduto.Text = "";
                            txbCodProduto.Focus();
                        }
                        else
                        {
                            string controladecimal = "";
                            // Finds the product only if it is active and has a price row for this
                            // company. Only its code, description, unit and PermiteDecimal flag
                            // are used; the grid takes the typed price and quantity.
                            string tsql2 = "SELECT prd.Codigo, Descricao, Unidade, REPLACE(PrecoVenda, '.', ',') as PrecoVenda, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, PermiteDecimal FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.Codigo = @codproduto and Ativo = 'S' and pre.CodEmp = '" + codigoempresa.ToString() + "'";
                            SqlCommand cmd2 = new SqlCommand(tsql2, conn.conectar());
                            cmd2.Parameters.AddWithValue("@codproduto", txbCodProduto.Text);
                            conn.conectar();

                            SqlDataReader dr2 = cmd2.ExecuteReader();

                            // When no row matches, nothing is added but the entry fields are still
                            // cleared below.
                            if (dr2.Read() == true)
                            {
                                controladecimal = dr2["PermiteDecimal"].ToString();

                                decimal qnt = decimal.Parse(txbQuantidade.Text);

                                if (controladecimal == "N")
                                {
                                    // A fractional remainder fails for products flagged "N": 1,5 %
                                    // 1 = 0,5 is refused, while 2 % 1 = 0 is accepted. The early
                                    // return leaves the typed values in place.
                                    if (qnt % 1 != 0)
                                    {
                                        MessageBox.Show("Produto não permite decimal, verifique no cadastro!");
                                        txbNomeProduto.Focus();
                                        conn.desconectar();
                                        return;
                                    }
                                }


                                decimal quantidade = decimal.Parse(txbQuantidade.Text);
                                decimal vlrvendaunit = decimal.Parse(txbPrecoVenda.Text);
                                decimal vlrtotalvenda = decimal.Parse(txbPrecoVendaTotal.Text);

                                // Adds this line's total to the running sum; for example, lines of
                                // 30,00 and 12,50 give 42,50.
                                valortotalvenda = vlrtotalvenda + valortotalvenda;

                                qtdentrada += quantidade;
                                // Column order is item, code, description, unit, unit price,
                                // quantity, total and cost. The quantity is stored as typed, while
                                // the prices are formatted with two decimals.
                                dgvProduto.Rows.Add(iten, Convert.ToInt32(dr2["Codigo"]), dr2["Descricao"].ToString(), dr2["Unidade"].ToString(), String.Format("{0:N2}", vlrvendaunit.ToString("N2")), txbQuantidade.Text, String.Format("{0:N2}", vlrtotalvenda.ToString("N2")), precocusto);
                                dgvProduto.ClearSelection();
                                itenrodape++;
                                iten++;
                                // Scrolls so the row just added is visible.
                                dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;
                                atualizaTotais();

                            }
                            // Runs whether or not the product was found. The fields are then
                            // cleared and focus goes back to the return-item search box.
                            conn.desconectar();
                            txbCodProduto.Text = "";
                            txbQuantidade.Text = "";
                            txbPrecoVenda.Text = "";
                            txbNomeProduto.Text = "";
                            txbPrecoVendaTotal.Text = "";
                            txbBuscaProdutoDevolucao.Focus();
                        }
                    }
                }
            }
        }
        #endregion

        #region buscando_dados
        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the code box is caught here but does nothing.
            if (e.KeyCode == Keys.Return)
            {
            }
        }
        /// <summary>
        /// Loads the exchange whose code is in txbCodigo. It reads the header, then the returned
        /// items and the sold items, then the linked payments when there are any; an empty code
        /// does nothing. Both grids and both quantity counters are reset first, so reloading never
        /// duplicates rows.
        /// </summary>
        private void BuscaTroca()
        {
            if (txbCodigo.Text == "")
            {

            }
            else
            {
                conn.desconectar();
                try
                {
                    dgvProduto.Rows.Clear();
                    dgvProdutoVenda.Rows.Clear();
                    qtdentrada = 0;
                    qtdvenda = 0;
                    conn.desconectar();
                    string tsql2 = "select CodCliente, NomeCliente, TotalDevolucao, TotalVenda, convert(varchar, DataMovimento, 103) as DataMovimento, CodVendedor, NomeVendedor, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, UsuarioUltimaGravacao, TotalTroca, TipoTroca, CodVendaC from TrocaC WHERE codigo = @codigo";
                    SqlCommand cmd2 = new SqlCommand(tsql2, conn.conectar());
                    cmd2.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                    conn.conectar();
                    using (IDataReader dr2 = cmd2.ExecuteReader())
                    {
                        // The result of Read is not checked; when no header exists, the column
                        // access below throws and the catch block resets the screen.
                        dr2.Read();
                        // The totals are parsed from their string form, so they follow the current
                        // culture's decimal separator.
                        decimal totaldevolucao = decimal.Parse(dr2["TotalDevolucao"].ToString());
                        decimal totalvenda = decimal.Parse(dr2["TotalVenda"].ToString());
                        decimal totaltroca = decimal.Parse(dr2["TotalTroca"].ToString());

                        txbCodFornecedor.Text = dr2["CodCliente"].ToString();
                        txbFornecedor.Text = dr2["NomeCliente"].ToString();
                        lblValorTotalDevolucao.Text = totaldevolucao.ToString("N2");
                        lblValorTotalVenda.Text = totalvenda.ToString("N2");
                        lblResultado.Text = totaltroca.ToString("N2");
                        txbDataVenda.Text = dr2["DataMovimento"].ToString();
                        txbCodVendedor.Text = dr2["CodVendedor"].ToString();
                        txbNomeVendedor.Text = dr2["NomeVendedor"].ToString();
                        // Style 103 gives dd/mm/yyyy, and style 14 gives hh:mi:ss:mmm cut to 8
                        // characters, so the result reads like "05/03/2024 14:30:15".
                        toolUsuariodata.Text = dr2["UsuarioUltimaGravacao"].ToString() + " " + dr2["DataHoraUltimaGravacao"].ToString();
                        txbVendaTroca.Text = dr2["CodVendaC"].ToString();
                    }
                    // The customer code must parse as an integer; otherwise the exception reaches
                    // the catch block.
                    buscaDadosCliente(int.Parse(txbCodFornecedor.Text));
                    // Returned items are read back in the column order that btnInserir_Click uses,
                    // and their quantities are summed into qtdentrada.
                    string tsql = "SELECT Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal  FROM TrocaD WHERE CodTrocaC  = @codigo";

                    SqlCommand cmd = new SqlCommand(tsql, conn.conectar());
                    cmd.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                    conn.conectar();
                    int cont = 1;
                    SqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        decimal qtd = decimal.Parse(dr["Quantidade"].ToString());
                        decimal vlrTotv = decimal.Parse(dr["PrecoTotal"].ToString());
                        decimal vlrunitv = decimal.Parse(dr["PrecoVenda"].ToString());
                        dgvProduto.Rows.Add(Convert.ToInt32(dr["Iten"]), Convert.ToInt32(dr["CodProduto"]), dr["NomeProduto"].ToString(), dr["Unidade"].ToString(), String.Format("{0:N2}", vlrunitv.ToString("N2")), String.Format("{0:N2}", qtd.ToString("N2")), String.Format("{0:N2}", vlrTotv.ToString("N2")));
                        dgvProduto.ClearSelection();
                        qtdentrada += qtd;
                        cont++;
                    }
                    conn.desconectar();




                    // Exchange-sale items go to the second grid, and their quantities are summed
                    // into qtdvenda.
                    string tsql2v = "SELECT Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal  FROM TrocaV WHERE CodTrocaC  = @codigo";

                    SqlCommand cmd2v = new SqlCommand(tsql2v, conn.conectar());
                    cmd2v.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                    conn.conectar();

                    SqlDataReader dr2v = cmd2v.ExecuteReader();
                    while (dr2v.Read())
                    {
                        decimal qtd = decimal.Parse(dr2v["Quantidade"].ToString());
                        decimal vlrTotv = decimal.Parse(dr2v["PrecoTotal"].ToString());
                        decimal vlrunitv = decimal.Parse(dr2v["PrecoVenda"].ToString());
                        dgvProdutoVenda.Rows.Add(Convert.ToInt32(dr2v["Iten"]), Convert.ToInt32(dr2v["CodProduto"]), dr2v["NomeProduto"].ToString(), dr2v["Unidade"].ToString(), String.Format("{0:N2}", vlrunitv.ToString("N2")), String.Format("{0:N2}", qtd.ToString("N2")), String.Format("{0:N2}", vlrTotv.ToString("N2")));
                        dgvProdutoVenda.ClearSelection();
                        qtdvenda += qtd;
                        cont++;
                    }
                    conn.desconectar();
                    // Payments are looked up only when the exchange is linked to a sale code.
                    if (txbVendaTroca.Text != "")
                    {
                        buscaReceber(txbVendaTroca.Text);
                    }
                    // Totals are recalculated from the loaded rows before bloqueiacampos runs; Esc
                    // later calls LimpaTela and liberacampos.
                    atualizaTotais();
                    bloqueiacampos();
                }
                catch (Exception ex)
                {
                    // On any failure, the return grid, the customer and the entry fields are
                    // reset, and the exception message is shown.
                    dgvProduto.Rows.Clear();
                    txbCodFornecedor.Text = "";
                    txbNomeProduto.Text = "";
                    txbCodProduto.Text = "";
                    txbNomeProduto.Text = "";
                    txbQuantidade.Text = "";
                    txbPrecoVenda.Text = "";
                    lblQntEntrada.Text = "0";
                    lblValorTotalDevolucao.Text = "0,00";
                    txbCodigo.Focus();
                    txbFornecedor.Text = "";
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbCodigo.Focus();
                }
            }
            // Runs on every path, including an empty code.
            conn.desconectar();
        }
        /// <summary>
        /// Esc in the quantity box closes the form at once, without confirmation, when no exchange
        /// is loaded; otherwise it clears the return side. Enter hands over to Quantidade.
        /// </summary>
        private void txbQuantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals(27))
            {
                if (txbCodigo.Text == "")
                {
                    this.Close();
                }
                else
                {
                    dgvProduto.Rows.Clear();
                    txbCodFornecedor.Text = "";
                    txbNomeProduto.Text = "";
                    txbCodProduto.Text = "";
                    txbNomeProduto.Text = "";
                    txbQuantidade.Text = "";
                    txbPrecoVenda.Text = "";
                    lblQntEntrada.Text = "0";
                    lblValorTotalDevolucao.Text = "0,00";
                    txbCodigo.Focus();
                    txbFornecedor.Text = "";
                }
            }
            if (e.KeyCode == Keys.Return)
            {
                Quantidade();
            }
        }
        #endregion
    }
}
