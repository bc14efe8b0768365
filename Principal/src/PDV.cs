/*
 * Holds the state of a point-of-sale form: helper objects built as the form is created, settings
 * kept mostly as string flags, running counters, two colour palettes with the chosen pair, and the
 * WinForms controls it shows. The constructor first runs the designer setup. It then stores the
 * receipt printer and scale objects the caller passes in, rather than creating its own, and
 * subscribes Form_Resize to Resize. A KeyPress handler swallows Enter, and a timer tick writes the
 * current time into the clock box. Flags and counters start at fixed defaults: empty strings, "N",
 * 0, 1 or false.
 */
using ACBrLib.BAL;
using ACBrLib.Core;
using ACBrLib.NFe;
using ACBrLib.PosPrinter;
using Centralizador;
using FoxLearn.License;
using iTextSharp.text;
using iTextSharp.text.pdf;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Microsoft.Reporting.WinForms;
using Microsoft.Toolkit.Uwp.Notifications;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Principal.Classes;
using QRCoder;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Management;
using System.Security.Policy;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Text.Json;
using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.StartPanel;
using static System.Windows.Forms.LinkLabel;
using System.Security.Cryptography;

namespace Principal
{
    public partial class PDV : Form
    {
        Conexao conn = new Conexao();// crio um objeto da classe Conexao
        SqlCommand comando = new SqlCommand();
        BuscaProdutoCadastro buscaProd = new BuscaProdutoCadastro();
        ImpressaoACBR acbr = new ImpressaoACBR();
        BuscaCampoTabela campo = new BuscaCampoTabela();
        Estoque est = new Estoque();
        BuscaParametroDinamico parametrodinamico = new BuscaParametroDinamico();
        /// <summary>
        /// Declared without an initializer, so it is null until something assigns it, and any
        /// member access before then throws NullReferenceException.
        /// </summary>
        ACBrNFe ACBrNFe;
        Cashback cash = new Cashback();
        /// <summary>
        /// Environment.CurrentDirectory is the process working directory, not the executable's
        /// folder. If the program is started from another directory, this path, and the one below,
        /// point at a different Parametros.ini.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
        IniFile iniCentralizador = new IniFile(Environment.CurrentDirectory.ToString() + "\\Centralizador.ini");
        /// <summary>
        /// Starts at 0, the default before any seller is chosen, since the field is an int and
        /// cannot be null.
        /// </summary>
        int codigoVendedor = 0;

        VerificaComponentes componentes = new VerificaComponentes();

        /// <summary>
        /// Starts empty rather than null, so it can be added to or counted without a null check.
        /// </summary>
        List<PagamentoPDV> listaPagamento = new List<PagamentoPDV>();


        bool produtoGeladoF1 = false;

        /// <summary>
        /// These two bools have no initializer and so start false; the strings and decimals below
        /// without one start null and 0.
        /// </summary>
        bool emitesat;
        bool emitenfce;


        string CodigoCaixa;
        decimal quantidade;
        decimal valorvenda;
        decimal desconto;

        /// <summary>
        /// Starts false, but the constructor overwrites it with the caller's value, so this
        /// initializer never survives construction.
        /// </summary>
        bool balancaPDVIniciada = false;
        string utilizaobservacao;
        string pdUtilizaBalancaPDV = "";

        bool abriuCaixaAgora = false;
        string pdBaixaChequeVistaAutomatico = "";
        string documentointegracao = "";
        string pdPerguntaImpressaoPDV = "";
        string pdUtilizaVendedorPDV = "";
        string descontoCashBack = "";
        /// <summary>
        /// Default of 4 held until some other value is loaded. Unlike the string settings around
        /// it, this one is an int.
        /// </summary>
        int pdQuantidadeDigitoCodigoProdutoBalanca = 4;

        DocumentosEletronicos doc = new DocumentosEletronicos();

        string cnpjEmpresa = "";

        string pdUtilizaCaixaCego = "";

        string pdNumeroTermilanTEF = "";
        string pdIPTEF = "";
        string pdEmpresaTEF = "";

        string emitesatpix;
        string emitesatcartao;
        string pdImprimeExtratoClienteVendaCrediario = "";
        string pdDivergenciaPermitidaConferenciaPesoPDV = "";
        string pdUtilizaConferenciaPesoPDV = "";
        string codigoVendasIntegracaoC = "";

        string pdVendaEspera = "";

        bool utilizalogoempresa = false;

        string pdImprimeFichaProduto = "";


        string utilizagaveta = "";
        string gavetaDIN = "";
        string gavetaCHV = "";
        string gavetaCHP = "";
        string gavetaCRC = "";
        string gavetaCRD = "";
        string gavetaPIX = "";
        string pdSolicitaCPFNFCE = "";
        string pdCalculaDescontoAutomatico = "";
        string pdValorAlertaCaixa = "";
        string tipomensagemgelado = "";
        /// <summary>
        /// Decimal field with no initializer, so it starts at 0m.
        /// </summary>
        decimal verificaprecovenda;
        Classes.Vendas vendas = new Classes.Vendas();
        Vasilhame vasilhame = new Vasilhame();

        /// <summary>
        /// Both hardware objects come only from the constructor arguments. The form keeps
        /// references to the caller's instances, so the form and its caller act on the same scale
        /// and printer objects.
        /// </summary>
        ACBrBAL bal;
        ACBrPosPrinter posPrinter;

        /// <summary>
        /// Both start at 0, as plain int fields.
        /// </summary>
        int largura;
        int altura;

        /// <summary>
        /// Auto-properties with no initializer, so each starts as SizeF.Empty, width 0 and height
        /// 0, until set.
        /// </summary>
        private SizeF dimensaoItenNr { get; set; }
        private SizeF dimensaoProduto { get; set; }
        private SizeF dimensaoCodigo { get; set; }
        private SizeF dimensaoValorUnit { get; set; }
        private SizeF dimensaoQtde { get; set; }
        private SizeF dimensaoOBservacao { get; set; }
        private SizeF dimensaoValorTotal { get; set; }
        private SizeF dimensaoOperador { get; set; }

        /// <summary>
        /// Both start null because they have no initializer, so a drawing call that uses them
        /// before assignment would fail.
        /// </summary>
        System.Drawing.Font fonte;
        SolidBrush cor;

        BuscaParametros parametro = new BuscaParametros();

        /// <summary>
        /// Starts at 0.
        /// </summary>
        int novocodigocomanda = 0;


        /// <summary>
        /// Platform invoke into a native library. The DLL is located and loaded on the first call,
        /// not when the form is created, so if it cannot be found the DllNotFoundException appears
        /// at that call. With no CharSet given, the string argument is marshalled as an ANSI
        /// string.
        /// </summary>
        [DllImport("MP2032.dll")]
        public static extern int ComandoTX(string comando, int tComando);

        string emiteNFCECartao = "";
        string emiteNFCEPIX = "";
        /// <summary>
        /// InvariantCulture always formats and parses decimals with a dot. For example,
        /// 12.5m.ToString(CI) gives "12.5", while under a pt-BR culture the same value gives
        /// "12,5".
        /// </summary>
        CultureInfo CI = CultureInfo.InvariantCulture; //USA PARA PONTO ETC
        /// <summary>
        /// One of the few string flags that starts as "N" rather than empty.
        /// </summary>
        string promocao = "N";
        string impressaonfce = "";

        /// <summary>
        /// Starts at 0.
        /// </summary>
        int codigoincentivoaplicado = 0;

        /// <summary>
        /// Starts false.
        /// </summary>
        bool utilizaincentivocliente = false;


        #region CÓDIGO REFERENTE A PERSONALIZAÇÃO DO PDV

        /// <summary>
        /// Fixed list of darker colour choices. Color.FromArgb(r, g, b) sets alpha to 255, so every
        /// entry is fully opaque. The inline names are labels only; the RGB triple alone decides
        /// the colour.
        /// </summary>
        private Color[] coresEscuras =
        {
            Color.FromArgb(15, 76, 117),    // Azul Marinho Escuro
            Color.FromArgb(0, 65, 106),     // Azul Escuro Suave
            Color.FromArgb(3, 37, 65),      // Azul Petróleo
            Color.FromArgb(0, 82, 122),     // Azul Escuro Elegante
            Color.FromArgb(0, 95, 115),     // Azul Profundo
            Color.FromArgb(10, 56, 90),     // Azul Marinho Suave
            Color.FromArgb(0, 66, 37),      // Verde Escuro
            Color.FromArgb(0, 102, 79),     // Verde Escuro Profundo
            Color.FromArgb(1, 68, 33),      // Verde Floresta
            Color.FromArgb(0, 51, 25),      // Verde Militar Escuro
            Color.FromArgb(15, 85, 57),     // Verde Escuro Elegante
            Color.FromArgb(25, 111, 61),    // Verde Médio Escuro
            Color.FromArgb(50, 0, 70),      // Roxo Escuro Forte
            Color.FromArgb(70, 20, 100),    // Roxo Profundo
            Color.FromArgb(90, 24, 154),    // Roxo Vibrante Escuro
            Color.FromArgb(56, 0, 100),     // Roxo Escuro Intenso
            Color.FromArgb(73, 35, 135),    // Roxo Médio Escuro
            Color.FromArgb(84, 0, 150),     // Roxo Forte
            Color.FromArgb(90, 0, 0),       // Vermelho Escuro
            Color.FromArgb(120, 10, 20),    // Vermelho Profundo
            Color.FromArgb(130, 0, 30),     // Vermelho Sangue
            Color.FromArgb(140, 0, 50),     // Vermelho Morango Escuro
            Color.FromArgb(100, 30, 30),    // Vermelho Escuro Suave
            Color.FromArgb(180, 50, 50),    // Vermelho Escuro Profundo
            Color.FromArgb(120, 60, 0),     // Marrom Escuro
            Color.FromArgb(160, 80, 0),     // Laranja Escuro
            Color.FromArgb(190, 100, 0),    // Laranja Queimado
            Color.FromArgb(90, 50, 0),      // Marrom Terroso
            Color.FromArgb(130, 60, 10),    // Marrom Escuro Suave
            Color.FromArgb(170, 80, 20),    // Laranja Escuro
            Color.FromArgb(25, 25, 25),     // Cinza Escuro
            Color.FromArgb(40, 40, 40),     // Cinza Profundo
            Color.FromArgb(60, 60, 60),     // Cinza Escuro Suave
            Color.FromArgb(90, 90, 90),     // Cinza Escuro
            Color.FromArgb(35, 35, 45),     // Cinza Escuro Azulado
            Color.FromArgb(45, 45, 55),     // Cinza Escuro Roxo
            Color.FromArgb(10, 10, 30),     // Preto Escuro Azulado
            Color.FromArgb(20, 20, 20),     // Preto Escuro
            Color.FromArgb(0, 0, 0),        // Preto
            Color.FromArgb(60, 0, 5),       // Vermelho Escuro Suave
            Color.FromArgb(75, 0, 12),      // Vermelho Escuro Vibrante
            Color.FromArgb(90, 0, 15),      // Vermelho Escuro Forte
            Color.FromArgb(110, 0, 20),     // Vermelho Escuro Suave
            Color.FromArgb(120, 0, 24),     // Vermelho Escuro Profundo
            Color.FromArgb(135, 0, 28),     // Vermelho Escuro Médio
            Color.FromArgb(150, 0, 35),     // Vermelho Escuro Forte
            Color.FromArgb(165, 20, 45),    // Vermelho Escuro Intenso
            Color.FromArgb(180, 30, 50),    // Vermelho Escuro Suave
            Color.FromArgb(200, 40, 60),    // Vermelho Escuro Médio
            Color.FromArgb(139, 0, 0),      // Vermelho Escuro (Dark Red)
            Color.FromArgb(165, 42, 42),    // Vermelho Marrom (Brown Red)
            Color.FromArgb(178, 34, 34),    // Vermelho Fogo (Fire Brick)
            Color.FromArgb(200, 50, 50),    // Vermelho Escuro Forte
            Color.FromArgb(210, 60, 60),    // Vermelho Escuro Vibrante
            Color.FromArgb(220, 70, 70),    // Vermelho Escuro Brilhante
            Color.FromArgb(255, 0, 0),      // Vermelho Puro
            Color.FromArgb(255, 20, 20),    // Vermelho Escuro Vibrante
            Color.FromArgb(255, 60, 60),    // Vermelho Escuro Suave
            Color.FromArgb(255, 80, 80),    // Vermelho Escuro Médio
        };

        /// <summary>
        /// Fixed list of lighter colour choices, built the same way as coresEscuras and so fully
        /// opaque. It includes pure white at 255, 255, 255.
        /// </summary>
        private Color[] coresClaras =
        {
            Color.FromArgb(173, 216, 230),   // Azul Claro
            Color.FromArgb(187, 222, 251),   // Azul Celeste
            Color.FromArgb(144, 202, 249),   // Azul Aquarela
            Color.FromArgb(104, 156, 185),   // Azul Claro Tecnológico
            Color.FromArgb(200, 240, 255),   // Azul Suave
            Color.FromArgb(215, 245, 255),   // Azul Glacial
            Color.FromArgb(144, 238, 144),   // Verde Claro
            Color.FromArgb(178, 223, 219),   // Verde Menta
            Color.FromArgb(200, 230, 201),   // Verde Pastel
            Color.FromArgb(220, 245, 230),   // Verde Lavanda Claro
            Color.FromArgb(165, 214, 167),   // Verde Limão Suave
            Color.FromArgb(192, 255, 210),   // Verde Água
            Color.FromArgb(206, 147, 216),   // Roxo Claro
            Color.FromArgb(225, 190, 231),   // Lilás
            Color.FromArgb(230, 210, 250),   // Lilás Suave
            Color.FromArgb(255, 240, 250),   // Lavanda Pálido
            Color.FromArgb(240, 220, 255),   // Roxo Pastel
            Color.FromArgb(248, 187, 208),   // Rosa Claro
            Color.FromArgb(255, 224, 178),   // Pêssego
            Color.FromArgb(255, 241, 118),   // Amarelo Pastel
            Color.FromArgb(255, 249, 196),   // Amarelo Pálido
            Color.FromArgb(255, 228, 181),   // Amarelo Suave
            Color.FromArgb(255, 250, 205),   // Amarelo Muito Suave
            Color.FromArgb(250, 240, 190),   // Amarelo Pastel Claro
            Color.FromArgb(255, 205, 210),   // Vermelho Claro
            Color.FromArgb(255, 182, 193),   // Rosa Antigo
            Color.FromArgb(255, 192, 203),   // Rosa Suave
            Color.FromArgb(255, 160, 180),   // Vermelho Rosado
            Color.FromArgb(255, 200, 210),   // Vermelho Pastel
            Color.FromArgb(255, 230, 240),   // Rosa Pálido
            Color.FromArgb(250, 250, 250),   // Branco Suave
            Color.FromArgb(245, 245, 245),   // Branco Off
            Color.FromArgb(240, 240, 240),   // Branco Suave Cinza
            Color.FromArgb(230, 230, 230),   // Cinza Pastel
            Color.FromArgb(220, 220, 220),   // Cinza Claro
            Color.FromArgb(255, 255, 255),   // Branco
            Color.FromArgb(255, 228, 225),   // Rosa Claro
            Color.FromArgb(255, 218, 218),   // Rosa Claro Intenso
            Color.FromArgb(255, 200, 200),   // Rosa Claro Suave
            Color.FromArgb(255, 190, 190),   // Rosa Claro Pastel
            Color.FromArgb(255, 180, 185),   // Rosa Vermelho Claro
            Color.FromArgb(255, 170, 175),   // Vermelho Claro Suave
            Color.FromArgb(255, 160, 170),   // Vermelho Claro Médio
            Color.FromArgb(255, 150, 165),   // Vermelho Claro Intenso
            Color.FromArgb(255, 140, 150),   // Vermelho Claro Vibrante
            Color.FromArgb(255, 130, 140),   // Vermelho Claro Suave Médio
            Color.FromArgb(255, 160, 122),  // Salmão Claro
            Color.FromArgb(255, 127, 127),  // Vermelho Suave
            Color.FromArgb(255, 112, 112),  // Vermelho Claro Vibrante
            Color.FromArgb(255, 105, 97),   // Vermelho Claro Médio
            Color.FromArgb(255, 160, 145),  // Laranja Claro Suave
            Color.FromArgb(255, 145, 135),  // Rosa Laranja Claro
            Color.FromArgb(255, 245, 240),  // Branco Rosado Suave
            Color.FromArgb(255, 240, 235),  // Branco Bege Claro
            Color.FromArgb(250, 230, 225),  // Branco Bege Rosado Suave
            Color.FromArgb(245, 225, 220),  // Rosa Claro Pastel
            Color.FromArgb(240, 215, 210),  // Bege Rosa Suave
            Color.FromArgb(235, 210, 205)   // Rosa Claro Intenso Suave
        };

        // Cores selecionadas (claras quando o mouse está em cima, escuras quando o mouse sai)
        Color corEscuraSelecionada = Color.FromArgb(21, 100, 148);  // Cor inicial: Azul escuro - cor oficial
        /// <summary>
        /// This starting light colour, 104, 156, 185, also appears in coresClaras as "Azul Claro
        /// Tecnológico". The starting dark colour above, 21, 100, 148, matches no entry of
        /// coresEscuras.
        /// </summary>
        Color corClaraSelecionada = Color.FromArgb(104, 156, 185); // Cor inicial: Azul claro - cor oficial

        // Variáveis de controle
        private ToolStripMenuItem botaoAtivo = null; // Armazena o botão ativo
        /// <summary>
        /// Starts null, like botaoAtivo, so any code reading either field has to handle the state
        /// in which nothing has been stored yet.
        /// </summary>
        private Panel paletaAberta = null;

        #endregion
        /// <summary>
        /// The scale and printer objects are taken as arguments, so whoever opens this form decides
        /// which devices it uses and whether the scale was already started.
        /// </summary>
        public PDV(bool abriuCaixaAgora, ACBrPosPrinter posPrinter, ACBrBAL bal, bool balancaPDVIniciada)
        {
            // Must run first, because it creates the controls the rest of the form uses. Any
            // member that touches a control before this call would find it null.
            InitializeComponent();


            // The parameter has the same name as the field, so "this." is needed. Without it, the
            // assignment would copy the parameter into itself and leave the field false.
            this.abriuCaixaAgora = abriuCaixaAgora;

            // Subscribed after InitializeComponent, so any Resize raised while the designer code
            // sets the form's size is not delivered to Form_Resize. Only later resizes reach it.
            this.Resize += new EventHandler(Form_Resize);

            // Stores the caller's printer object as is. No new connection or instance is created
            // here.
            this.posPrinter = posPrinter;

            this.bal = bal;


            // Overwrites the field's initial false with the caller's value.
            this.balancaPDVIniciada = balancaPDVIniciada;

        }   

        /// <summary>
        /// These settings all start as empty strings, except pedirclientepdv, which starts as "N".
        /// </summary>
        string obrigatorio_sat = "";
        string pdBloqueiaVendaRetiradaObrigatoria = "";
        string fantasiaemitente = "";
        string cnpjemitentenfce = "";
        string telefoneemitente = "";
        string estoquenegativo = "";
        string pedirclientepdv = "N";
        string obrigatorioNFCE = "";
        string pdModeloBuscaProduto = "";
        string pdModoEtiquetaBalanca = "";
        string impressaocentralizador = "";
        string pdControleTicket = "";
        string utilizacontrolevasilhame = "";
        string pdImprimeDuasViasCrediario = "";
        string pdGravaLogCancelamentoItem = "";
        string pdTipoLeituraEtiquetaBalanca = "";


        /// <summary>
        /// Item numbering starts at 1, while the footer counter starts at 0.
        /// </summary>
        int iten = 1;
        int itenrodape = 0;

        int y = 50;

        // Contador para rastrear o número da frase atual
        int num_frase = 1;
        /// <summary>
        /// Both page counters start at 0.
        /// </summary>
        int pagina = 0;

        int paginas_criadas = 0;

        /// <summary>
        /// Starts false.
        /// </summary>
        bool utilizaprecovistaprazo = false;

        string fechavendaconsumer = "N";

        string controlavendacpf = "";

        /// <summary>
        /// Starts at 0.
        /// </summary>
        int codigovenda = 0;

        /// <summary>
        /// Public, so code outside the form can read or set it. It starts false.
        /// </summary>
        public bool validouPeso = false;

        /// <summary>
        /// Starts as "N", like promocao and fechavendaconsumer.
        /// </summary>
        string baixacartaoautomatico = "N";

        string pedirsenhaabrirgaveta = "";

        /// <summary>
        /// Public int that starts at 1 and can be set from outside the form.
        /// </summary>
        public int sat = 1;



        /// <summary>
        /// Starts at 1.
        /// </summary>
        int indicadorDelivery = 1;



        /// <summary>
        /// Character 13 is the carriage return produced by Enter. Setting Handled marks the
        /// character as processed so it is not handled further, while every other character passes
        /// through untouched.
        /// </summary>
        void PDV_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Starts at 1, like sat and indicadorDelivery.
        /// </summary>
        int nfce = 1;

        /// <summary>
        /// Both start as empty strings.
        /// </summary>
        string inserepixmovimentacaobancaria = "";
        string utilizacashback = "";

        #region FORM CONFIGURACÕES GERAIS
        /// <summary>
        /// A Windows Forms Timer raises Tick on the UI thread, so the text box can be written
        /// directly without Invoke. The "HH" pattern gives 24-hour local time, such as 14:05:09 for
        /// five past two in the afternoon, and the display only changes when the timer ticks.
        /// </summary>
        private void TimerRelogio_Tick(object sender, EventArgs e)
        {
            txbRelogio.Text = DateTime.Now.ToString("HH:mm:ss");
        }
        #endregion

        /// <summary>
        /// Designer-managed container for components that need disposing. It starts null until the
        /// designer code fills it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Drives TimerRelogio_Tick. This is the Windows Forms timer, not System.Threading.Timer,
        /// which is why its ticks arrive on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer timerRelogio;
        private MenuStrip menuStrip2;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripDinheiro;
        private ToolStripMenuItem toolStripChequeVista;
        private ToolStripMenuItem toolStripChequePrazo;
        private ToolStripMenuItem toolStripCartao;
        private ToolStripMenuItem toolStripCrediario;
        private ToolStripMenuItem cancelaItenToolStripMenuItem;
        private ToolStripMenuItem cancelaVendaToolStripMenuItem;
        private ToolStripMenuItem consultarVendasToolStripMenuItem;
        private ToolStripMenuItem caixaToolStripMenuItem;
        private ToolStripMenuItem fecharCaixaToolStripMenuItem;
        private ToolStripMenuItem acréscimoNoCaixaToolStripMenuItem;
        private ToolStripMenuItem retiradaDoCaixaToolStripMenuItem;
        /// <summary>
        /// One PrintDocument per kind of receipt, each with its own PrintPage pipeline, plus a
        /// shared preview dialog.
        /// </summary>
        private PrintDocument ImpressaoVendaVista;
        private PrintPreviewDialog previaImpressao;
        private PrintDocument ImpressaoChequeVista;
        private PrintDocument ImpressaoChequePrazo;
        private PrintDocument ImpressaoCartao;
        private PrintDocument ImpressaoCrediario;
        /// <summary>
        /// The SAT and NFC-e menu entries sit in the same menu as the payment options declared
        /// above.
        /// </summary>
        private ToolStripMenuItem menuEmiteSAT;
        private ToolStripMenuItem descontoNaVendaToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuEmiteNFCe;
        /// <summary>
        /// Status bar labels, with one label declared for each payment kind listed in the menu.
        /// </summary>
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolDinheiro;
        private ToolStripStatusLabel toolChequeVista;
        private ToolStripStatusLabel toolChequePrazo;
        private ToolStripStatusLabel toolCartao;
        private ToolStripStatusLabel toolCrediario;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private ToolStripStatusLabel toolStripStatusLabel9;
        private ToolStripMenuItem toolStripPIX;
        private ToolStripMenuItem trocaDeProdutosToolStripMenuItem;
        private ToolStripStatusLabel toolPIX;
        private Label label48;
        private TextBox txbCodClienteInicioVendas;
        private TextBox txbNomeClienteInivioVendas;
        private Panel panelCliente;
        private Button btnAplicarCashback;
        private Label lblDescricaoItens;
        private TextBox lblQuantidade;
        private TextBox txbValorTotalVenda;
        private TextBox lblSubTotal;
        private TextBox lblDesconto;
        private Label label22;
        private Label label21;
        /// <summary>
        /// Quantity box of the custom txtQtd control type rather than a plain TextBox.
        /// </summary>
        private txtQtd txbQuantidade;
        private Panel panel6;
        private TextBox txbProduto;
        private TextBox lblTrocoFinal;
        private ToolStripMenuItem toolConsultaPreco;
        private Panel panelConsultaPreco;
        private Label label41;
        private ToolStripMenuItem abrirGavetaToolStripMenuItem;
        private TextBox txbPrecoPraticado;
        private ToolStripMenuItem alterarTabelaDePreçoToolStripMenuItem;
        private ToolStripMenuItem comandaToolStripMenuItem;
        private ToolStripMenuItem consultaComandasPendentesToolStripMenuItem;
        /// <summary>
        /// Date box of the custom txtData control type.
        /// </summary>
        private txtData txbDataAtual;
        private Label label43;
        /// <summary>
        /// Metro-styled grid that holds the sale items. Its columns are the
        /// DataGridViewTextBoxColumn fields declared below.
        /// </summary>
        private MetroGrid dgvProdutoaa;
        private Panel panelLogoMilafen;
        private TextBox txbAcrescimo;
        private Label lblPedidoIntegracao;
        private TextBox txbPedidoIntegracao;
        private MetroButton btnMinimizar;
        private MetroButton btnFechar;
        private MetroButton btnMaximizar;
        private ToolStripMenuItem opçõesToolStripMenuItem;
        private PictureBox picPIX;
        private ToolStripMenuItem ticketToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem baixaReceberToolStripMenuItem;
        private PictureBox picRetirada;
        private ToolStripMenuItem transferênciaToolStripMenuItem;
        private ToolStripMenuItem produtoGeladoToolStripMenuItem;
        private ToolStripMenuItem aFVToolStripMenuItem;
        private ToolStripMenuItem vendasPendentesToolStripMenuItem;
        private Label lblAFV;
        private TextBox txbNumeroAFV;
        private ToolStripMenuItem deliveryToolStripMenuItem;
        private Label lblDelivery;
        private ToolStripMenuItem ticketToolStripMenuItem1;
        private ToolStripMenuItem aplicarDescontoToolStripMenuItem;
        private ToolStripMenuItem cadastroDeClienteToolStripMenuItem;
        /// <summary>
        /// PanelPersonalizado instances come in pairs around the totals: subtotal, increase,
        /// discount, total and change each have an outer panel and an inner panel.
        /// </summary>
        private PanelPersonalizado panelPersonalizado7;
        private PanelPersonalizado panelPersonalizado8;
        private Label label7;
        private Label label8;
        private PanelPersonalizado panelSubtotal;
        private PanelPersonalizado panelPersonalizado16;
        private Label label10;
        private PanelPersonalizado panelAcrescimo;
        private PanelPersonalizado panelPersonalizado20;
        private Label label12;
        private PanelPersonalizado panelDesconto;
        private PanelPersonalizado panelPersonalizado18;
        private Label label11;
        private PanelPersonalizado panelTotalVenda;
        private PanelPersonalizado panelPersonalizado21;
        private Label label13;
        private PanelPersonalizado panelTroco;
        private PanelPersonalizado panelPersonalizado22;
        private Label label5;
        private ToolStripMenuItem funçõesToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel10;
        private ToolStripMenuItem tEFToolStripMenuItem;
        private ToolStripMenuItem reimpressãoToolStripMenuItem;
        private ToolStripMenuItem configuraçãoTSLToolStripMenuItem;
        private ToolStripMenuItem menuTEFToolStripMenuItem;
        private ToolStripMenuItem vendasEmEsperaToolStripMenuItem;
        private ToolStripMenuItem aplicarCashBackToolStripMenuItem;
        private Panel panelImagemProduto;
        private Button btnIntegracao;
        private ImageList imageList1;
        private Label label2;
        private PanelPersonalizado panelPersonalizado1;
        private Label lblSAT;
        private PanelPersonalizado panelPersonalizado2;
        /// <summary>
        /// Text columns of the item grid. Only their declarations are here; their order and headers
        /// come from the designer setup.
        /// </summary>
        private DataGridViewTextBoxColumn Iten1;
        private DataGridViewTextBoxColumn Cod1;
        private DataGridViewTextBoxColumn prod;
        private DataGridViewTextBoxColumn UNcd;
        private DataGridViewTextBoxColumn PraUnit;
        private DataGridViewTextBoxColumn Qtdds;
        private DataGridViewTextBoxColumn Totalc;
        private DataGridViewTextBoxColumn Cs;
        private DataGridViewTextBoxColumn proma;
        private DataGridViewTextBoxColumn Com;
        private DataGridViewTextBoxColumn En;
        private DataGridViewTextBoxColumn CodVa;
        private DataGridViewTextBoxColumn Bonifi;
        private DataGridViewTextBoxColumn DescontoPDVA;
        private PanelPersonalizado panelPrecoPraticado;
        private TextBox txbVenda;
        private TextBox txbTerminal;
        private TextBox txbOperador;
        /// <summary>
        /// Overlay panel with a label and a loading-image panel inside it.
        /// </summary>
        private Panel panelProcessando;
        private Label lblProcessando;
        private Panel panelImgLoading;
        private Button btnVendaEspera;
        private CheckBox chkContigencia;
        /// <summary>
        /// Menu entries for the light, dark and default colour choices that go with coresClaras,
        /// coresEscuras and the selected pair of colours.
        /// </summary>
        private ToolStripMenuItem corClaraPDVToolStripMenuItem;
        private ToolStripMenuItem corEscuraPDVToolStripMenuItem;
        private ToolStripMenuItem corPadrãoPDVToolStripMenuItem;
        /// <summary>
        /// Clock box written by TimerRelogio_Tick on each tick.
        /// </summary>
        private TextBox txbRelogio;
        private Label label1;
    }
}
