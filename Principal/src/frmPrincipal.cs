/*
 * Acts as the parent window that opens other screens inside itself. All its fields are set up with
 * the form, before the constructor body runs: a connection helper and SQL command, two ini
 * readers, helper objects, and the flags, colours and timers for a support dock, a blocked state
 * and a cancellable NCM task. The constructor builds the designer controls and then lays a loading
 * panel over them. The two menu handlers open child screens with this window as their MdiParent.
 * The user screen is created on every click, while the customer screen is created only when no
 * frmCliente is already open.
 */
using ACBrLib.BAL;
using ACBrLib.Boleto;
using ACBrLib.Mail;
using ACBrLib.NFe;
using ACBrLib.PIXCD;
using ACBrLib.PosPrinter;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Principal.Aplicacoes;
using Principal.Classes;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using File = System.IO.File;

namespace Principal
{
    public partial class frmPrincipal : Form
    {

        /// <summary>
        /// Neither has an initializer, so both hold null until assigned, and any call on them
        /// before that throws NullReferenceException.
        /// </summary>
        private ACBrLib.PosPrinter.ACBrPosPrinter posPrinter;
        private ACBrLib.BAL.ACBrBAL bal;
        /// <summary>
        /// Each main window owns its own connection helper and command object. They are created
        /// with the form, before the constructor body runs.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// The command is created with no text and no connection. Its CommandText and Connection
        /// must be set before any Execute call, or SqlCommand throws InvalidOperationException.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Copied from Variaveis.Versao.versao when the form is created. Later changes to that
        /// value are not seen here.
        /// </summary>
        public int versaoatual = Variaveis.Versao.versao;
        /// <summary>
        /// These helpers, like all field initializers, are built before the base Form constructor
        /// and InitializeComponent run. They therefore cannot reach any control of this window, and
        /// an exception in one of their constructors stops the window from being created at all.
        /// </summary>
        DocumentosEletronicos documento = new DocumentosEletronicos();
        LiberacaoAutomatica lib = new LiberacaoAutomatica();
        ImpressaoACBR acbr = new ImpressaoACBR();
        /// <summary>
        /// Holds the two-digit month, for example "07", taken once when the form is created. It
        /// does not change if the window stays open past the end of the month.
        /// </summary>
        public string Date = DateTime.Now.ToString("MM");


        /// <summary>
        /// Unlike Date, these two strings have no initializer and start as null, so string members
        /// called on them throw until a value is assigned.
        /// </summary>
        public string aviso;
        public string mes;

        /// <summary>
        /// Tracks whether the scale used by the point of sale has been started, so it is only
        /// started once.
        /// </summary>
        bool balancaPDVIniciada = false;
        /// <summary>
        /// These three start as empty strings instead of null, so comparisons and string methods on
        /// them work before any value is loaded.
        /// </summary>
        string impressaocentralizador = "";
        string fechamento_venda_separado = "";
        string exibirpainelinicioaplicacao = "";

        /// <summary>
        /// Created once per window and reused for its lifetime, like the other helper fields.
        /// </summary>
        VerificaAtualizacaoVersao verificaversao = new VerificaAtualizacaoVersao();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();

        /// <summary>
        /// Both ini paths are built from the process working directory, not the folder of the
        /// executable. If the program is started with a different working directory, other files,
        /// or none, are read.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
        /// <summary>
        /// This is a separate reader from ini, so a section and key read through it come from
        /// Centralizador.ini, not from Parametros.ini.
        /// </summary>
        IniFile iniCentralizador = new IniFile(Environment.CurrentDirectory.ToString() + "\\Centralizador.ini");
        /// <summary>
        /// Set when the window is meant to close for real, as opposed to other close requests.
        /// </summary>
        bool fechar = false;
        /// <summary>
        /// Starts false, so any check of it treats the connection as unconfirmed until code sets it
        /// true.
        /// </summary>
        bool conexaoOK = false;

        /// <summary>
        /// Assigned in the constructor right after InitializeComponent. It is null only while field
        /// initializers run.
        /// </summary>
        LoadingPanel loadingPanel;
        /// <summary>
        /// This timer has no initializer, so it is null until created. _temTicketPendente starts
        /// false, meaning no pending ticket is assumed at startup.
        /// </summary>
        System.Windows.Forms.Timer _timerTicketsPendentes;
        bool _temTicketPendente = false;
        /// <summary>
        /// True while the system is blocked; _timerVerificaBloqueio is the timer that checks this.
        /// </summary>
        bool _sistemaBloqueado = false;
        /// <summary>
        /// Marked nullable, like _ctsNCM, so the compiler warns on use without a null check.
        /// _timerTicketsPendentes above also starts null but carries no such annotation.
        /// </summary>
        System.Windows.Forms.Timer? _timerVerificaBloqueio;

        /// <summary>
        /// Used to cancel a running NCM task. It is null while no such task exists.
        /// </summary>
        CancellationTokenSource? _ctsNCM;

        /// <summary>
        /// The dock controls and both chat timers have no initializer. Each is null until it is
        /// created, so code that touches them must run after that point.
        /// </summary>
        private Panel pnlSuporteDock;
        private Label lblSuporteDock;
        private PictureBox picChatIcon;
        private System.Windows.Forms.Timer _timerAvisoChat;
        private System.Windows.Forms.Timer _timerPiscaChat;
        /// <summary>
        /// Stays null until a support chat is opened.
        /// </summary>
        private ChatSuporte? _chat;
        /// <summary>
        /// Remembers that the user closed the support ticket, so it is not shown again on its own.
        /// </summary>
        bool _ticketFechadoPeloUsuario = false;
        /// <summary>
        /// Starts false, so the dock does not signal a new message until this is set.
        /// </summary>
        bool _temMsgNova = false;
        /// <summary>
        /// Flips on each blink tick so the chat indicator alternates between two colours.
        /// </summary>
        bool _piscaState = false;

        /// <summary>
        /// Status colours for the support dock: online, hover, offline and blinking, as RGB values.
        /// </summary>
        readonly System.Drawing.Color _corOnline = System.Drawing.Color.FromArgb(170, 230, 180);
        /// <summary>
        /// With FromArgb(r, g, b) the alpha is 255, so all four colours are opaque. Hover is
        /// lighter than online in every channel: 200 over 170 for red, 245 over 230 for green and
        /// 210 over 180 for blue. This makes the dock brighten under the mouse.
        /// </summary>
        readonly System.Drawing.Color _corHover = System.Drawing.Color.FromArgb(200, 245, 210);
        readonly System.Drawing.Color _corOffline = System.Drawing.Color.FromArgb(255, 200, 200);
        /// <summary>
        /// This orange differs from the three pale colours, so it stands out against them while the
        /// dock blinks.
        /// </summary>
        readonly System.Drawing.Color _corPisca = System.Drawing.Color.FromArgb(255, 170, 100);
        /// <summary>
        /// Starts as true, so the dock is shown as online until a check says otherwise.
        /// </summary>
        bool _servidorOnline = true;

        /// <summary>
        /// Builds the window in two steps: first the designer controls, then the loading panel
        /// placed above them.
        /// </summary>
        public frmPrincipal()
        {
            // Field initializers have already run by this point, so conn, comando, ini and the
            // helpers exist before any designer control does. The controls themselves exist only
            // after this call returns.
            InitializeComponent();
            // The loading panel is created after InitializeComponent, so it is added on top of the
            // designer controls. BringToFront keeps it above them in the z-order.
            loadingPanel = new LoadingPanel();
            this.Controls.Add(loadingPanel);
            loadingPanel.BringToFront();

        }

        /// <summary>
        /// None of the control fields below has an initializer. Each is null until
        /// InitializeComponent or other code assigns it, so no field initializer or code that runs
        /// earlier may use them.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem cadastrosToolStripMenuItem;
        private ToolStripMenuItem menuCliente;
        private ToolStripMenuItem menuUsuario;
        private ToolStripMenuItem configuraçãoToolStripMenuItem;
        private ToolStripMenuItem menuEmpresa;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel toolStripStatusLabel9;
        private ToolStripStatusLabel lbEmpresa;
        private ToolStripMenuItem menuLog;
        /// <summary>
        /// This is the only public control field in this group besides the form's other public
        /// fields, so code outside the class can reach this status label directly.
        /// </summary>
        public ToolStripStatusLabel lbUsuario;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem financeiroToolStripMenuItem;
        private ToolStripMenuItem contasAPagarToolStripMenuItem;
        private ToolStripMenuItem contasAReceberToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem tipoDeContasAPagarToolStripMenuItem;
        private ToolStripMenuItem fornecedorToolStripMenuItem;
        private ToolStripMenuItem VenderToolStripMenuItem;
        private ToolStripMenuItem pedidoDeVendaToolStripMenuItem;
        private ToolStripMenuItem produtosToolStripMenuItem;
        private ToolStripMenuItem cartãoToolStripMenuItem;
        private ToolStripMenuItem baixaDePagarToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem baixaDeReceberToolStripMenuItem;
        private ToolStripMenuItem estoqueToolStripMenuItem;
        private ToolStripMenuItem entradaDeMercadoriaToolStripMenuItem;
        private ToolStripMenuItem lancRápidoToolStripMenuItem;
        private ToolStripMenuItem lancRápidoPagarToolStripMenuItem;
        private ToolStripMenuItem listarContasAPagarToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem parâmetrosToolStripMenuItem;
        private ToolStripMenuItem marketingToolStripMenuItem;
        private ToolStripMenuItem agendarPostToolStripMenuItem;
        private ToolStripMenuItem backupToolStripMenuItem;
        private ToolStripMenuItem restaurarBackupToolStripMenuItem;
        private ToolStripMenuItem consultarEstoqueToolStripMenuItem;
        private ToolStripMenuItem vendasToolStripMenuItem;
        private ToolStripMenuItem condicionalToolStripMenuItem;
        private ToolStripMenuItem estornoBaixaReceberToolStripMenuItem;
        private ToolStripMenuItem impressorasToolStripMenuItem;
        private ToolStripMenuItem fiscalToolStripMenuItem;
        private ToolStripMenuItem nFeToolStripMenuItem;
        private ToolStripMenuItem emitirNFeToolStripMenuItem;
        private ToolStripMenuItem sATToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem nCMToolStripMenuItem1;
        private ToolStripMenuItem cFOPToolStripMenuItem1;
        private ToolStripMenuItem vendedorToolStripMenuItem;
        private ToolStripMenuItem orçamentoToolStripMenuItem;
        private ToolStripMenuItem relatorioDeVendasToolStripMenuItem;
        private ToolStripMenuItem vendasNoPeríodoToolStripMenuItem;
        private ToolStripMenuItem vendasComLucratividadeToolStripMenuItem;
        private ToolStripMenuItem caixaToolStripMenuItem;
        private ToolStripMenuItem buscarCaixaToolStripMenuItem;
        private ToolStripMenuItem acertoDeEstoqueToolStripMenuItem;
        private ToolStripMenuItem relatóriosDeReceberToolStripMenuItem;
        private ToolStripMenuItem receberPorPeríodoToolStripMenuItem;
        private ToolStripMenuItem baixaCartãoToolStripMenuItem;
        private ToolStripMenuItem bancosToolStripMenuItem;
        private ToolStripMenuItem cadastroContaToolStripMenuItem;
        private ToolStripMenuItem movimentaçãoBancáriaToolStripMenuItem;
        private ToolStripMenuItem operaçõesToolStripMenuItem;
        private ToolStripMenuItem cidadeToolStripMenuItem;
        private ToolStripMenuItem tributaçãoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tipoDeNotaFiscalToolStripMenuItem;
        private ToolStripMenuItem tipoDeContribuinteToolStripMenuItem;
        private ToolStripMenuItem gerarCargaBalançaToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem controleMensalistaToolStripMenuItem;
        /// <summary>
        /// Declared as a WinForms timer, so its Tick events run on the UI thread and may touch
        /// controls directly. The same holds for the other System.Windows.Forms.Timer fields.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem exportarXMLToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem relatóriosToolStripMenuItem;
        private ToolStripMenuItem relatórioFiscalToolStripMenuItem;
        private ToolStripMenuItem ordemDeServiçoToolStripMenuItem;
        private ToolStripMenuItem serviçoToolStripMenuItem;
        private ToolStripMenuItem criarNFeDeVendasToolStripMenuItem1;
        private ToolStripMenuItem criarAnúncioToolStripMenuItem;
        private ToolStripMenuItem pIXToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolVersao;
        private ToolStripMenuItem emissãoDeEtiquetaToolStripMenuItem;
        private ToolStripMenuItem transportadoraToolStripMenuItem;
        private ToolStripMenuItem devoluçãoDeProdutosToolStripMenuItem;
        private ToolStripMenuItem trocaDeProdutosToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem vendasPorClienteToolStripMenuItem;
        private ToolStripMenuItem relatóriosToolStripMenuItem1;
        private ToolStripMenuItem estoqueDeUmDiaToolStripMenuItem;
        private ToolStripMenuItem centroDeCustoToolStripMenuItem;
        private ToolStripMenuItem planoDeContasToolStripMenuItem;
        private ToolStripMenuItem parâmetroDinâmicoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripMenuItem cashbackToolStripMenuItem;
        private ToolStripMenuItem carteiraDoClienteToolStripMenuItem;
        private ToolStripMenuItem fechamentoVendasToolStripMenuItem;
        private ToolStripMenuItem convênioToolStripMenuItem1;
        private ToolStripMenuItem cadastrarConvênioToolStripMenuItem;
        private ToolStripMenuItem gerarVendasToolStripMenuItem;
        private ToolStripMenuItem comissãoToolStripMenuItem;
        private ToolStripMenuItem comissãoPorPeríodoToolStripMenuItem;
        private ToolStripMenuItem aBCDeVendasToolStripMenuItem;
        private ToolStripMenuItem relatóriosToolStripMenuItem2;
        private ToolStripMenuItem aniversariantesToolStripMenuItem;
        private ToolStripMenuItem relatórioDeOrdemServiçoToolStripMenuItem;
        private ToolStripMenuItem lucratividadeToolStripMenuItem;
        private ToolStripMenuItem porClienteToolStripMenuItem;
        private ToolStripMenuItem relGeralDeClientesToolStripMenuItem;
        private ToolStripMenuItem precificaçãoToolStripMenuItem;
        private ToolStripMenuItem incentivoToolStripMenuItem1;
        private ToolStripMenuItem produtosToolStripMenuItem1;
        private ToolStripMenuItem famíliaToolStripMenuItem;
        private ToolStripMenuItem promoçãoToolStripMenuItem;
        private ToolStripMenuItem precificaçãoToolStripMenuItem1;
        private ToolStripMenuItem bonificaçãoToolStripMenuItem;
        private ToolStripMenuItem seçãoToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel lblBanco;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel lblServidor;
        private ToolStripMenuItem consultaProdutoToolStripMenuItem;
        private ToolStripMenuItem críticaDeVendasToolStripMenuItem;
        private ToolStripMenuItem críticaToolStripMenuItem;
        private ToolStripMenuItem emailsEnviadoParaOContadorToolStripMenuItem;
        private ToolStripMenuItem produtosSemNCMETributaçãoToolStripMenuItem;
        private ToolStripMenuItem manifestaçãoDoDestinatárioToolStripMenuItem;
        /// <summary>
        /// These panels and buttons are plain fields like the menu items. Their position and
        /// visibility come from whatever code creates and arranges them, not from these
        /// declarations.
        /// </summary>
        private Panel panel1;
        private ImageList imgListAtalhos;
        private Button btnProduto;
        private Button btnCliente;
        private Button btnPDV;
        private Button btnFornecedor;
        private Button btnVendas;
        private Button btnEntradaMercadoria;
        private Button btnBancos;
        private Button btnBaixaPagar;
        private Button btnBaixaReceber;
        private Button btnNotaFiscal;
        private ToolStripMenuItem mudarEmpresaToolStripMenuItem;
        private TextBox lblEmpresaReduzido;
        private TextBox lblUsuario;
        private ToolStripMenuItem estoquePorQuantidadeToolStripMenuItem;
        private ToolStripMenuItem boletoBancárioToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem envioDeRelatórioToolStripMenuItem;
        private ToolStripMenuItem mercadoPagoToolStripMenuItem;
        private ToolStripMenuItem conciliaçãoMercadoPagoToolStripMenuItem;
        private ToolStripMenuItem exportaXMLFornecedorToolStripMenuItem;
        private ToolStripMenuItem inventárioToolStripMenuItem;
        private ToolStripMenuItem iniciaInventárioToolStripMenuItem;
        private ToolStripMenuItem lançamentoDeIventárioToolStripMenuItem;
        private ToolStripMenuItem finalizaInventárioToolStripMenuItem;
        private ToolStripMenuItem relatórioDeDivergênciaToolStripMenuItem;
        private ToolStripMenuItem pontoDeImpressãoToolStripMenuItem;
        private ToolStripMenuItem vasilhameToolStripMenuItem;
        private ToolStripMenuItem controleDeVasilhameToolStripMenuItem;
        private ToolStripMenuItem integraçõesToolStripMenuItem;
        private ToolStripMenuItem ifoodToolStripMenuItem;
        private ToolStripMenuItem configuraçãoIfoodToolStripMenuItem;
        private ToolStripMenuItem integraçãoDeVendasToolStripMenuItem;
        private ToolStripMenuItem comprasToolStripMenuItem;
        private ToolStripMenuItem sugestãoToolStripMenuItem;
        private ToolStripMenuItem rupturaToolStripMenuItem;
        private ToolStripMenuItem feriadoToolStripMenuItem;
        private ToolStripMenuItem cotaçãoToolStripMenuItem;
        private ToolStripMenuItem criarCotaçãoToolStripMenuItem;
        private ToolStripMenuItem agenteVendedorToolStripMenuItem;
        private ToolStripMenuItem conferênciaDeEstoqueToolStripMenuItem;
        private ToolStripMenuItem verificarAtualizaçãoToolStripMenuItem;
        private ToolStripMenuItem complementoToolStripMenuItem;
        private ToolStripMenuItem cobrançaToolStripMenuItem;
        private ToolStripMenuItem relatoriosBancárioToolStripMenuItem;
        private ToolStripMenuItem extratoToolStripMenuItem;
        private ToolStripMenuItem ticketToolStripMenuItem;
        private ToolStripMenuItem boletoMercadoPagoToolStripMenuItem;
        private Button btnSugestaoCompra;
        private ToolStripMenuItem produtosEmFaltaToolStripMenuItem;
        private Button btnLiberacaoAutomatica;
        private ToolStripMenuItem produtosPorValidadeToolStripMenuItem;
        private ToolStripMenuItem relatóriosDePagarToolStripMenuItem;
        private ToolStripMenuItem pagarPorCentroDeCustosToolStripMenuItem;
        private ToolStripMenuItem perdasToolStripMenuItem;
        private ToolStripMenuItem lançamentoDePerdasToolStripMenuItem;
        private ToolStripMenuItem relatórioDePerdasToolStripMenuItem;
        private ToolStripMenuItem produtosPorFornecedorToolStripMenuItem;
        private ToolStripMenuItem receberPorClienteToolStripMenuItem;
        private ToolStripMenuItem vendasPorFornecedorToolStripMenuItem;
        private ToolStripMenuItem listagemGeralDeProdutosToolStripMenuItem;
        private ToolStripMenuItem depósitoDeChequeToolStripMenuItem;
        private ToolStripMenuItem cargaTicketToolStripMenuItem;
        private ToolStripMenuItem extratoTicketToolStripMenuItem;
        private ToolStripMenuItem pagarPorPlanoDeContasToolStripMenuItem;
        private ToolStripMenuItem listagemDeProdutosPorSeçãoToolStripMenuItem;
        private ToolStripMenuItem receitaToolStripMenuItem;
        private ToolStripMenuItem transformaçãoDeProdutoToolStripMenuItem;
        private ToolStripMenuItem boletoToolStripMenuItem1;
        private ToolStripMenuItem retornoDeBoletoToolStripMenuItem;
        private ToolStripMenuItem receitaToolStripMenuItem1;
        private ToolStripMenuItem produçãoToolStripMenuItem;
        private ToolStripMenuItem relatóriosToolStripMenuItem3;
        private ToolStripMenuItem receitasToolStripMenuItem;
        private ToolStripMenuItem mDFeToolStripMenuItem;
        private ToolStripMenuItem veículoToolStripMenuItem;
        private ToolStripMenuItem motoristaToolStripMenuItem;
        private ToolStripMenuItem emitirMDFeToolStripMenuItem;
        private ToolStripMenuItem entradaDeMercadoriaToolStripMenuItem1;
        private Button btnOS;
        private Button btnAlertaOS;
        private ToolStripMenuItem alertaDeOSToolStripMenuItem;
        private Panel panelNotificacoes;
        private Button button1;
        private Button btnAlertaValidade;
        private ToolStripMenuItem scanntechToolStripMenuItem;
        private Button btnProdutoSemGiro;
        private Button btnReceberAtraso;
        private ToolStripMenuItem emissãoDeBoletoToolStripMenuItem;
        private Button btnAniversariantes;
        private ToolStripMenuItem vendasCanceladasToolStripMenuItem;
        private ToolStripMenuItem movimentaçãoDeEstoqueToolStripMenuItem;
        private ToolStripMenuItem movimentaçãoDeEstoqueToolStripMenuItem1;
        private ToolStripMenuItem criarMovimentaçãoToolStripMenuItem;
        private ToolStripMenuItem transferênciaToolStripMenuItem;
        private ToolStripMenuItem transferirProdutosToolStripMenuItem;
        private ToolStripMenuItem descontoProgressivoToolStripMenuItem;
        private ToolStripMenuItem giroDeProdutosToolStripMenuItem;
        private System.Windows.Forms.Panel panel2;
        private Principal.PanelPersonalizado panelPersonalizado19;
        private Principal.PanelPersonalizado panelPersonalizado21;
        private ToolStripMenuItem osPorTécnicoToolStripMenuItem;
        private ToolStripMenuItem desmembramentoToolStripMenuItem;
        private ToolStripMenuItem desmembramentoToolStripMenuItem1;
        private ToolStripMenuItem relatóriosToolStripMenuItem4;
        private ToolStripMenuItem listaDeDesmembramentoToolStripMenuItem;
        private ToolStripMenuItem pDVToolStripMenuItem;
        private ToolStripMenuItem lucratividadeProdutoServiçoToolStripMenuItem;
        private ToolStripMenuItem rankingPorMecânicoToolStripMenuItem;
        private Button btnFechamentoVendas;
        private ToolStripMenuItem baixasRealizadasToolStripMenuItem;
        private ToolStripMenuItem comprasPorFornecedorToolStripMenuItem;
        private ToolStripMenuItem iAToolStripMenuItem;
        private ToolStripMenuItem resumoDeFaturaToolStripMenuItem;
        private ToolStripMenuItem conferênciaCaixaCegoToolStripMenuItem;
        private ToolStripMenuItem agendamentoToolStripMenuItem;
        private ToolStripMenuItem fechamentoPedidoClienteToolStripMenuItem;
        private System.Windows.Forms.PictureBox picLogo;
        /// <summary>
        /// A table adapter manager from the typed dataset. Like the other fields in this block, it
        /// is null until assigned.
        /// </summary>
        private crmDataSet1TableAdapters.TableAdapterManager tableAdapterManager1;
        private ToolStripMenuItem controleDePagamentoToolStripMenuItem;
        private ToolStripMenuItem componentesToolStripMenuItem;
        private ToolStripMenuItem controleDeTranspoToolStripMenuItem;
        private ToolStripMenuItem painelDeCotaçãoToolStripMenuItem;
        private ToolStripMenuItem pedidoDeCompraToolStripMenuItem;
        private ToolStripMenuItem pedidoDeCompraToolStripMenuItem1;
        private ToolStripMenuItem relatóriosToolStripMenuItem5;
        private ToolStripMenuItem movimentaçãoToolStripMenuItem;
        private ToolStripMenuItem comissãoPorTécnicoToolStripMenuItem;
        private ToolStripMenuItem formaPagamentoAFVToolStripMenuItem;
        private ToolStripMenuItem spedFiscalToolStripMenuItem;
        private ToolStripMenuItem suporteToolStripMenuItem;
        private ToolStripMenuItem acessoRemotoToolStripMenuItem;
        private ToolStripMenuItem mapaDeCalorToolStripMenuItem;
        private ToolStripMenuItem curvaABCToolStripMenuItem;
        private ToolStripMenuItem solicitarSuporteToolStripMenuItem;
        private ToolStripMenuItem centralDeTicketsToolStripMenuItem;
        private ToolStripMenuItem obvaNoToolStripMenuItem;
        private ToolStripMenuItem importarProdutosToolStripMenuItem;
        private ToolStripMenuItem acertaSaldoBancosToolStripMenuItem;
        private ToolStripMenuItem acertaSaldoEstoqueToolStripMenuItem;
        private ToolStripMenuItem importarClientesXMLToolStripMenuItem;
        private ToolStripMenuItem atualizarNCMPeloEANToolStripMenuItem;
        private ToolStripMenuItem importarJSONClassTribToolStripMenuItem;
        private ToolStripMenuItem queryToolStripMenuItem;
        private ToolStripMenuItem chatToolStripMenuItem;
        private ToolStripMenuItem parametrosToolStripMenuItem;
        private ToolStripMenuItem parametrosDinâmicosToolStripMenuItem;
        private ToolStripMenuItem desigerEtiquetaNovaToolStripMenuItem;
        private ToolStripMenuItem selecionarProdutoEtiquetaNovaToolStripMenuItem;
        private ToolStripMenuItem importarClientesToolStripMenuItem;
        private ToolStripStatusLabel toolMensagem;
        private ToolStripMenuItem configuraçõesToolStripMenuItem;


        /// <summary>
        /// A new user screen is created on every click. Unlike the customer screen, several copies
        /// can be open side by side.
        /// </summary>
        private void usuáriosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No reference to c is kept after this method returns. While the screen is open, the
            // window reaches it only through MdiChildren or Application.OpenForms.
            cadUsuario c = new cadUsuario();
            // Setting MdiParent shows the child inside this window and closes it when this window
            // closes. WinForms throws on this assignment if this form is not an MDI container.
            c.MdiParent = this;
            // Show is non-modal and returns at once. The handler ends while the user screen stays
            // open and usable alongside this window and other children.
            c.Show();

        }

        /// <summary>
        /// Only one customer screen is kept open at a time. A second click brings the existing one
        /// forward instead of creating another, so any unsaved edits in it are kept.
        /// </summary>
        private void clientesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The OpenForms indexer looks forms up by their Name property, not by type. This line
            // relies on the open frmCliente having the Name "frmCliente". If the two ever differ,
            // the type check passes while the name lookup finds nothing.
            if (System.Windows.Forms.Application.OpenForms.OfType<frmCliente>().Count() > 0)
                System.Windows.Forms.Application.OpenForms["frmCliente"].BringToFront();
            else
            {
                // The customer screen opens for the company currently held in
                // parametros.CodEmpresa. If the company is changed later, an already open screen
                // keeps the company it was opened with, because the branch above only brings it to
                // the front.
                frmCliente c = new frmCliente(parametros.CodEmpresa, "");
                // As with the user screen, this window becomes the parent, so the customer screen
                // is shown inside it and closes with it.
                c.MdiParent = this;
                // When this screen is closed it drops out of Application.OpenForms. The next click
                // then takes the else branch and builds a new screen for whatever company
                // parametros.CodEmpresa holds at that moment. For example, after a company change
                // from 1 to 2 and a close, the new screen opens for company 2.
                c.Show();

            }
        }
    }
}
