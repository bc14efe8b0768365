/*
 * Holds the state of a Windows Forms sales screen. That state includes text settings, running
 * numbers and counters, helper objects from Principal.Classes, a database command and connection
 * wrapper, a reader for Parametros.ini and the form's controls. Construction happens in a fixed
 * order. Every field initializer runs first, in declaration order. The constructor then calls
 * InitializeComponent, and only after that stores the ACBrPosPrinter and ACBrBAL instances it
 * receives. The form never creates those two devices itself; the caller owns them and passes them
 * in.
 */
using ACBrLib.Core.BAL;
using ACBrLib.PosPrinter;
using iTextSharp.text.pdf;
using MarketPlace;
using Microsoft.Toolkit.Uwp.Notifications;
using ParametroForm;
using Principal.Classes;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace Principal
{
    public partial class Vendas : Form
    {
        /// <summary>
        /// Both start at zero. An int field with no initializer would also start at zero, so these
        /// initializers only make the default visible.
        /// </summary>
        private int largura = 0;
        private int altura = 0;
        /// <summary>
        /// No initializer is given, so fonte starts as null. Any member called on it before a Font
        /// is assigned throws NullReferenceException.
        /// </summary>
        private Font fonte;
        /// <summary>
        /// Starts as null for the same reason as fonte. A SolidBrush holds a GDI+ handle, so it
        /// needs Dispose once it is no longer used.
        /// </summary>
        private SolidBrush cor;
        /// <summary>
        /// These string fields have no initializer, so each starts as null rather than "". A
        /// comparison with == is fine on null, but calling an instance method such as Trim or
        /// Length throws.
        /// </summary>
        private string CodigoCaixa;
        private string impressao;
        private string precovenda;
        /// <summary>
        /// Two decimal fields are declared together, both starting at 0. Decimal stores base-10
        /// fractions exactly: 0.10m + 0.20m equals 0.30m, which the same sum in double would not.
        /// </summary>
        private decimal precocusto = 0, precovendadigitado = 0;
        private int resultadoprodutos = 0;
        private string cpfcliente;
        private int resultadoparcelas = 0;
        private string utilizaobservacao;
        /// <summary>
        /// Starts as false, which is also the default for bool.
        /// </summary>
        private bool controladordesconto = false;
        /// <summary>
        /// Unlike the fields above, these strings start as "" instead of null. Concatenation,
        /// Length and Trim therefore work on them before any value is assigned.
        /// </summary>
        private string codigoVendasIntegracaoC = "";
        private string codigoclientepadrao = "";
        private string endereco_cliente = "";
        private string cidade_cliente = "";
        private string bairro_cliente = "";
        private string celular_cliente = "";


        /// <summary>
        /// The SqlCommand is created with no connection and no command text. Both must be set
        /// before it runs, or the execute methods throw InvalidOperationException. The one command
        /// object is reused for the form's whole lifetime.
        /// </summary>
        private SqlCommand comando = new SqlCommand();
        /// <summary>
        /// A single Conexao instance is created for each form instance.
        /// </summary>
        private Conexao conn = new Conexao();
        /// <summary>
        /// Set only by the constructor, from its argument. The form receives this printer rather
        /// than building its own.
        /// </summary>
        private ACBrLib.PosPrinter.ACBrPosPrinter posPrinter;
        /// <summary>
        /// Has no initializer and the constructor does not set it, so it stays null until something
        /// assigns it.
        /// </summary>
        private ACBrLib.NFe.ACBrNFe ACBrNFe;
        /// <summary>
        /// Each helper object is built while the form is constructed, before the constructor body
        /// runs. If any of these constructors throws, creating the form fails before
        /// InitializeComponent is reached.
        /// </summary>
        private Principal.Classes.BuscaProdutoCadastro buscaProd = new BuscaProdutoCadastro();
        private Principal.Classes.CriticaVenda critica = new CriticaVenda();
        private Principal.Classes.VerificaComponentes componentes = new VerificaComponentes();
        private Principal.Classes.DocumentosEletronicos doc = new DocumentosEletronicos();
        private Estoque est = new Estoque();
        private Principal.Classes.Cashback cash = new Cashback();
        /// <summary>
        /// Set only by the constructor, like posPrinter.
        /// </summary>
        private ACBrLib.BAL.ACBrBAL bal;
        /// <summary>
        /// Public, so code holding a reference to the form can read or change it. It starts at 0.
        /// </summary>
        public int codigo = 0;
        /// <summary>
        /// The running amount is kept as decimal and starts at 0.
        /// </summary>
        private decimal valortotalvenda = 0;
        /// <summary>
        /// Starts at 1 rather than 0.
        /// </summary>
        private int iten = 1;
        private decimal qtdentrada = 0;
        /// <summary>
        /// Five int fields are declared on one line. y starts at 50, num_frase starts at 1, and
        /// itenrodape, pagina and paginas_criadas start at 0.
        /// </summary>
        private int y = 50, itenrodape = 0, num_frase = 1, pagina = 0, paginas_criadas = 0;
        private string descontoCashBack = "";
        /// <summary>
        /// The list exists and is empty from construction on, so Add, Clear and Count never meet a
        /// null reference.
        /// </summary>
        private List<parametros.FormaVendas> formasPagamento = new List<parametros.FormaVendas>();
        private int codigovenda = 0;
        /// <summary>
        /// Starts as "N", while the other text settings declared near it start empty.
        /// </summary>
        private string baixacartaoautomatico = "N";
        private string emitesat = "", emitenfce = "";
        /// <summary>
        /// Public and starts at 1, so a caller can change it after creating the form.
        /// </summary>
        public int sat = 1;
        private string utilizacashback = "";
        private string impressaonfce = "";
        private string fantasiaemitente = "";
        private string cnpjemitentenfce = "";
        private string enderecoemitente = "";
        private string telefoneemitente = "";
        private string bairroemitente = "";
        private string cidadeemitente = "";
        private string precovistaprazo = "", utilizaprecoprazo = "";
        /// <summary>
        /// Starts at 0 and is held as decimal, like the other amounts.
        /// </summary>
        private decimal percentualdescontovendas = 0;
        /// <summary>
        /// Starts as false.
        /// </summary>
        private bool emitenfefinalvenda = false;
        private string utiliza_vendedor = "";
        private string utiliza_impressao_vendas = "", utiliza_fechamento_vendas_separado = "", pdFormaPagamentoFechamentoVendaSeparado = "";
        private string inserepixmovimentacaobancaria = "";
        private string utilizacodigotelavendas = "", formapagamento = "";
        private string pdInformarDataVenda = "";
        private string impressaocentralizador = "";
        private Principal.Classes.BuscaCampoTabela tb = new BuscaCampoTabela();
        private Principal.Classes.BuscaParametroDinamico parametrodinamico = new BuscaParametroDinamico();
        /// <summary>
        /// The full name is needed here. Inside this form class, which is named Vendas in namespace
        /// Principal, a bare Vendas would refer to the form itself. The qualified name selects the
        /// class from Principal.Classes instead.
        /// </summary>
        private Principal.Classes.Vendas vend = new Principal.Classes.Vendas();
        private Principal.Classes.LogoEmpresa logoempresa = new LogoEmpresa();
        private string pdEmiteBoletoVenda = "";
        private string pdUtilizaBalancaVendas = "";
        /// <summary>
        /// An int setting that starts at 0.
        /// </summary>
        private int pdQuantidadeDigitoCodigoProdutoBalanca = 0;
        private string venda_vista_pendente_fechamento_vendas = "";
        /// <summary>
        /// Without an access modifier this field is private. The path is fixed once, when the field
        /// initializer runs, and it uses the process working directory rather than the executable's
        /// folder. Example: with a working directory of C:\Loja, the file read is
        /// C:\Loja\Parametros.ini. If the form is launched with a different start directory, a
        /// different file is read.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
        #region variaveis de configuracao fonte - cor- margem - imagens
        /// <summary>
        /// SizeF is a struct, so each of these private auto-properties starts as SizeF.Empty, with
        /// width and height 0, until it is set.
        /// </summary>
        private SizeF dimensaoItenNr { get; set; }
        private SizeF dimensaoProduto { get; set; }
        private SizeF dimensaoCodigo { get; set; }
        private SizeF dimensaoValorUnit { get; set; }
        private SizeF dimensaoQtde { get; set; }
        private SizeF dimensaoOBservacao { get; set; }
        private SizeF dimensaoValorTotal { get; set; }
        private SizeF dimensaoOperador { get; set; }
        #endregion

        #region controles
        private IContainer components = null;
        private Label label8;
        private Label txbValorTotalVenda;
        private Label label36;
        private Label label28;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem excluirToolStripMenuItem;
        private ToolStripMenuItem sairToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private Button btnInserir;
        private txtValor txbPrecoVendaTotal;
        private txtValor txbPrecoVenda;
        private Label label9;
        private Label label4;
        private txtQtd txbQuantidade;
        private Label label2;
        private Label label1;
        private TextBox txbCodProduto;
        private TextBox txbNomeProduto;
        private TextBox txbCodigo;
        private TextBox txbCodFornecedor;
        private Label lblCodigoVenda;
        private TextBox txbFornecedor;
        private Label label17;
        private DataGridView dgvProduto;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem dinheiroToolStripMenuItem;
        private Label label26;
        private TextBox txbVenda;
        private ToolStripMenuItem caixaToolStripMenuItem;
        private ToolStripMenuItem fecharCaixaToolStripMenuItem;
        private ToolStripMenuItem acréscimoNoCaixaToolStripMenuItem;
        private ToolStripMenuItem retiradaDoCaixaToolStripMenuItem;
        private ToolStripMenuItem buscarVendaToolStripMenuItem;
        private ToolStripMenuItem condicionalToolStripMenuItem;
        private ToolStripMenuItem criarCondicionalToolStripMenuItem;
        private PrintDocument ImpressaoChequeVista;
        private PrintDocument ImpressaoVendaVista;
        private PrintPreviewDialog previaImpressao;
        private PrintDocument ImpressaoChequePrazo;
        private PrintDocument ImpressaoCartao;
        private PrintDocument ImpressaoCrediario;
        private txtData txbDataVenda;
        private Label label27;
        private Label lblVendedor;
        private TextBox txbCodVendedor;
        private TextBox txbNomeVendedor;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private Label lblSAT;
        private TabPage formaCrediario;
        private Button btnGerar;
        private DataGridView dgvParcelas;
        private DataGridViewTextBoxColumn DataVencimento;
        private DataGridViewTextBoxColumn Valor;
        private DataGridViewTextBoxColumn Parcela;
        private DataGridViewTextBoxColumn TotalParcela;
        private Label label25;
        private Button btnCRD;
        private Label label30;
        private TextBox txbParcela;
        private Label label31;
        private txtValor txbValorTotalCrediario;
        private txtData txbVencimentoCrediario;
        private TabPage formaCartao;
        private TextBox txbVencCartaoPadrao;
        private Button btnCRC;
        private Label lblTipo;
        private Label label23;
        private Label label24;
        private TextBox txbCodCartao;
        private TextBox txbNomeCartao;
        private txtData txbVencimentoCartao;
        private TabPage formaChequePrazo;
        private Button btnCHP;
        private TextBox txbContaCHP;
        private Label label15;
        private TextBox txbNomeCHP;
        private Label label16;
        private Label label18;
        private TextBox txbChequeCHP;
        private Label label19;
        private TextBox txbAgenciaCHP;
        private Label label20;
        private TextBox txbCPFCHP;
        private Label label22;
        private txtData txbBomPara;
        private TabPage formaChequeVista;
        private Button btnCHV;
        private TextBox txbContaCHV;
        private Label label10;
        private TextBox txbNomeCHV;
        private Label label11;
        private TextBox txbChequeCHV;
        private Label label12;
        private TextBox txbAgenciaCHV;
        private Label label13;
        private TextBox txbCPFCHV;
        private Label label14;
        private TabPage formaDinheiro;
        private Label label3;
        private Label label6;
        private Label label39;
        private Button btnDin;
        private Label txbTroco;
        private Label label29;
        private txtValor txbTotalVenda;
        private txtValor txbValorPago;
        private TabPage formaAtalhos;
        private Button button14;
        private Button button10;
        private Button button6;
        private Button button13;
        private Button button12;
        private Button button9;
        private Button btnCancelaIten;
        private Button button11;
        private Button button5;
        private Button button7;
        private Button button4;
        private Button button3;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private Button btnCriarCondicional;
        private Button btnImportarCondicional;
        private Button btnCriarOrçamento;
        private Button btnImportarOrçamento;
        private DataGridView dgvCondicional;
        private Panel panel4;
        private Label label34;
        private DataGridView dgvReceberAtrasado;
        private Label label38;
        private TextBox txbDataUltimaCompra;
        private Label label40;
        private TextBox txbValorUltimaCompra;
        private Panel panel6;
        private Label label42;
        private TextBox txbDataPagamentoUltimaCompra;
        private Panel panel8;
        private Label label41;
        private Panel panel10;
        private Label label46;
        private Panel panel11;
        private Label label49;
        private TextBox txbQuantidadeComprasEfetuadas;
        private Label label47;
        private TextBox txbCodigoUltimaVenda;
        private ToolStripMenuItem importarCondicionalToolStripMenuItem;
        private ToolStripMenuItem orçamentoToolStripMenuItem;
        private ToolStripMenuItem criarOrçamentoToolStripMenuItem;
        private ToolStripMenuItem importarOrçamentoToolStripMenuItem;
        private Button btnParcelasVenda;
        private RadioButton radioPrecoPrazo;
        private RadioButton radioPrecoVista;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem devoluçãoDeProdutosToolStripMenuItem;
        private Button btnBaixaReceber;
        private ToolStrip toolStrip1;
        private ToolStripButton toolGravar;
        private ToolStripButton toolBuscar;
        private ToolStripButton toolExcluir;
        private ToolStripButton toolLimpar;
        private txtQtd txbEstoque;
        private Label label45;
        private ToolStripMenuItem trocaDeProdutosToolStripMenuItem;
        private Panel panelAlterandoItem;
        private Label lblProdutoAlterando;
        private Label label48;
        private Label lblItem;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private Label label50;
        private DataGridViewTextBoxColumn Itenn;
        private DataGridViewTextBoxColumn CodProd;
        private DataGridViewTextBoxColumn Produto;
        private DataGridViewTextBoxColumn Un;
        private DataGridViewTextBoxColumn PrecoUnit;
        private DataGridViewTextBoxColumn Qtd;
        private DataGridViewTextBoxColumn PrecoTotal;
        private DataGridViewTextBoxColumn Custo;
        private DataGridViewTextBoxColumn Condicional;
        private DataGridViewTextBoxColumn Orcamento;
        private DataGridViewTextBoxColumn EAN2;
        private DataGridViewTextBoxColumn DescontoUni;
        private TextBox lblDesconto;
        private TextBox lblQntEntrada;
        private TextBox lblQuantidade;
        private TextBox txbBuscaProduto;
        private Label label21;
        private TextBox txbTerminal;
        private TextBox lblUsuario;
        private txtData txbDataAtual;
        private Label label52;
        private Label label53;
        private ToolStripStatusLabel toolStripStatusLabel9;
        private ToolStripStatusLabel toolStripStatusLabel10;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel toolStripStatusLabel12;
        private ToolStripStatusLabel toolStripStatusLabel13;
        private ToolStripStatusLabel toolStripStatusLabel14;
        private ToolStripStatusLabel toolUsuarioData;
        private Panel panel2;
        private Label label43;
        private Panel panelLogo;
        private Panel panel12;
        private TextBox txbCustoRodape;
        private Label label33;
        private Label label35;
        private TextBox txbValorVendaRodape;
        private TextBox txbMargemRodape;
        private Label label54;
        private Panel panelCustoVendaMargem;
        private TextBox txbCodAgenteVendedor;
        private TextBox txbNomeAgenteVendedor;
        private Label lblAgenteVendedor;
        private ToolStripMenuItem aFVToolStripMenuItem;
        private ToolStripMenuItem vendasPendentesToolStripMenuItem;
        private TextBox txbNumeroAFV;
        private Label lblAFV;
        private ToolStripMenuItem enviarCargaToolStripMenuItem;
        private Panel panelFiscal;
        private txtValor lblBaseICMS;
        private Label label75;
        private txtValor lblValorICMS;
        private Label label76;
        private txtValor lblBaseICMSST;
        private Label label79;
        private txtValor lblValorICMSST;
        private Label label80;
        private DataGridViewTextBoxColumn CodigoReceber;
        private DataGridViewTextBoxColumn ValorReceber;
        private DataGridViewTextBoxColumn Vencimento;
        private DataGridViewTextBoxColumn Codigoo;
        private DataGridViewTextBoxColumn DataCriação;
        private DataGridViewTextBoxColumn ValorCondicional;
        private PanelPersonalizado panelPersonalizado1;
        private PanelPersonalizado panelPersonalizado2;
        private PanelPersonalizado panelPersonalizado19;
        private PanelPersonalizado panelPersonalizado21;
        private Label label5;
        private PanelPersonalizado panelPersonalizado3;
        private Label label7;
        private Label label37;
        private Panel panel5;
        private PanelPersonalizado panelPersonalizado4;
        private Label label44;
        private ToolStripMenuItem produtosPorClienteToolStripMenuItem;
        private ToolStripMenuItem históricoDoClienteToolStripMenuItem;
        private ToolStripMenuItem consultarLimiteDoClienteToolStripMenuItem;
        private PanelPersonalizado panelPersonalizado5;
        private PanelPersonalizado panelPersonalizado6;
        private Label label55;
        private PanelPersonalizado panelPersonalizado7;
        private PanelPersonalizado panelPersonalizado8;
        private Label label57;
        private PanelPersonalizado panelPersonalizado9;
        private PanelPersonalizado panelPersonalizado10;
        private Label label58;
        private Label lblEmpresa;
        private Panel panelImagemProduto;
        #endregion

        /// <summary>
        /// The caller passes in the POS printer and the ACBrBAL instance. The form keeps references
        /// to them but does not create them.
        /// </summary>
        public Vendas(ACBrPosPrinter posPrinter, ACBrLib.BAL.ACBrBAL bal)
        {
            // InitializeComponent runs after every field initializer and before the two
            // assignments below. Any code it triggers therefore still sees posPrinter and bal as
            // null.
            InitializeComponent();
            // Both references are stored exactly as given, with no null check. A null argument
            // leaves the matching field null.
            this.posPrinter = posPrinter;
            this.bal = bal;
        }
    }
}
