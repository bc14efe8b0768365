/*
 * Hosts the application's child windows as an MDI container and runs a staged start-up behind a
 * loading panel. Menu_Load first probes a remote connection on a background task with a two-second
 * limit, and starts the chat dock, chat monitoring and the periodic block check only if that probe
 * succeeds. It then opens menus, loads the logo, runs several lookups and applies user
 * permissions, reporting each stage to the loading panel, and starts ticket monitoring last if the
 * probe had succeeded. Menu click handlers open child forms parented to this form. A highlight
 * helper finds a control by name anywhere in the control tree, paints it yellow and clears the
 * highlight on that control's first click.
 */
using ACBrLib.PosPrinter;
using Principal;
using Principal.Aplicacoes;
using Principal.Classes;
using Principal.Properties;
using Variaveis = Principal.Variaveis;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZaldeNo
{
    public partial class Menu : Form
    {
        // ─── Estado principal ─────────────────────────────────────
        Conexao conn = new Conexao();
        /// <summary>
        /// One command object created per form instance; nothing in this part of the class reads or
        /// sets it.
        /// </summary>
        System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();
        /// <summary>
        /// Copied from the static value when the form is constructed; being an int it will not
        /// follow later changes to Variaveis.Versao.versao.
        /// </summary>
        public int versaoatual = Variaveis.Versao.versao;
        DocumentosEletronicos documento = new DocumentosEletronicos();
        LiberacaoAutomatica lib = new LiberacaoAutomatica();
        ImpressaoACBR acbr = new ImpressaoACBR();
        /// <summary>
        /// Two-digit month captured once at construction, for example "03" in March; it is not
        /// refreshed if the form stays open past a month change.
        /// </summary>
        public string Date = DateTime.Now.ToString("MM");

        /// <summary>
        /// Device handles start out null here; balancaPDVIniciada starts false and nothing in this
        /// part of the class changes it.
        /// </summary>
        ACBrPosPrinter posPrinter;
        ACBrLib.BAL.ACBrBAL bal;
        bool balancaPDVIniciada = false;
        private string impressaocentralizador = "";

        // ─── Banner de carregamento ───────────────────────────────
        private LoadingPanel loadingPanel;

        // ─── Variáveis de estado do usuário ──────────────────────
        string fechamento_venda_separado = "";
        string exibirpainelinicioaplicacao = "";

        VerificaAtualizacaoVersao verificaversao = new VerificaAtualizacaoVersao();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        /// <summary>
        /// Both INI paths are built from Environment.CurrentDirectory at construction, so they
        /// follow the process working directory, which can differ from the executable's folder.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
        IniFile iniCentralizador = new IniFile(Environment.CurrentDirectory.ToString() + @"\Centralizador.ini");
        public string aviso;
        public string mes;
        bool fechar = false;

        /// <summary>
        /// Both timers are System.Windows.Forms timers (the only Timer type among the imported
        /// namespaces), so their Tick handlers run on the UI thread.
        /// </summary>
        Timer _timerTicketsPendentes;
        Timer _timerVerificaBloqueio;
        bool _temTicketPendente = false;
        bool _sistemaBloqueado = false;
        string pdUtilizaBalancaPDV = "";

        bool _ticketFechadoPeloUsuario = false;

        /// <summary>
        /// Set to true only by the background probe in Menu_Load; read twice later in that method,
        /// once to start the chat and block-check features and once to start ticket monitoring.
        /// </summary>
        bool conexaoOK = false;

        bool liberacaoAberta = false;

        // ─── Dock Chat ────────────────────────────────────────────
        private Panel pnlSuporteDock;
        private Label lblSuporteDock;
        private PictureBox picChatIcon;
        private Timer _timerAvisoChat;
        private Timer _timerPiscaChat;
        private ChatSuporte _chat;
        private bool _temMsgNova = false;
        private bool _piscaState = false;

        /// <summary>
        /// Fixed RGB colours for the chat dock: light green, a paler green, pale red and orange;
        /// readonly, so fixed for the life of the form.
        /// </summary>
        private readonly Color _corOnline = Color.FromArgb(170, 230, 180);
        private readonly Color _corHover = Color.FromArgb(200, 245, 210);
        private readonly Color _corOffline = Color.FromArgb(255, 200, 200);
        private readonly Color _corPisca = Color.FromArgb(255, 170, 100);

        /// <summary>
        /// Starts as true before any server status has been checked.
        /// </summary>
        private bool _servidorOnline = true;

        // ─── Controles ────────────────────────────────────────────
        private System.ComponentModel.IContainer components = null;
        private ToolStripMenuItem menuLog;
        private ToolStripMenuItem menuEmpresa;
        private ToolStripMenuItem configuraçãoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem parâmetrosToolStripMenuItem;
        private ToolStripMenuItem backupToolStripMenuItem;
        private ToolStripMenuItem impressorasToolStripMenuItem;
        private ToolStripMenuItem parâmetroDinâmicoToolStripMenuItem;
        private ToolStripMenuItem verificarAtualizaçãoToolStripMenuItem;
        private ToolStripMenuItem agendamentoToolStripMenuItem;
        private ToolStripMenuItem configuraçõesToolStripMenuItem;
        private ToolStripMenuItem exportarDadosToolStripMenuItem;
        private ToolStripMenuItem extratoToolStripMenuItem;
        private ToolStripMenuItem relatoriosBancárioToolStripMenuItem;
        private ToolStripMenuItem operaçõesToolStripMenuItem;
        private ToolStripMenuItem movimentaçãoBancáriaToolStripMenuItem;
        private ToolStripMenuItem cadastroContaToolStripMenuItem;
        private ToolStripMenuItem validadeDoProdutoToolStripMenuItem;
        private ToolStripMenuItem bancosToolStripMenuItem;
        private ToolStripMenuItem relatóriosToolStripMenuItem1;
        private ToolStripMenuItem estoqueDeUmDiaToolStripMenuItem;
        private ToolStripMenuItem estoquePorQuantidadeToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem conferênciaDeEstoqueToolStripMenuItem;
        private ToolStripMenuItem produtosEmFaltaToolStripMenuItem;
        private ToolStripMenuItem produtosPorValidadeToolStripMenuItem;
        private ToolStripMenuItem produtosPorFornecedorToolStripMenuItem;
        private ToolStripMenuItem entradaDeMercadoriaToolStripMenuItem1;
        private ToolStripMenuItem giroDeProdutosToolStripMenuItem;
        private ToolStripMenuItem comprasPorFornecedorToolStripMenuItem;
        private ToolStripMenuItem movimentaçãoToolStripMenuItem;
        private ToolStripMenuItem comprasToolStripMenuItem;
        private ToolStripMenuItem sugestãoToolStripMenuItem;
        private ToolStripMenuItem rupturaToolStripMenuItem;
        private ToolStripMenuItem pedidoDeCompraToolStripMenuItem1;
        private ToolStripMenuItem finalizaInventárioToolStripMenuItem;
        private ToolStripMenuItem lançamentoDeIventárioToolStripMenuItem;
        private ToolStripMenuItem iniciaInventárioToolStripMenuItem;
        private ToolStripMenuItem inventárioToolStripMenuItem;
        private ToolStripMenuItem relatórioDeDivergênciaToolStripMenuItem;
        private ToolStripMenuItem emissãoDeEtiquetaToolStripMenuItem;
        private ToolStripMenuItem criarMovimentaçãoToolStripMenuItem;
        private ToolStripMenuItem movimentaçãoDeEstoqueToolStripMenuItem1;
        private ToolStripMenuItem relatóriosToolStripMenuItem5;
        private ToolStripMenuItem pedidoDeCompraToolStripMenuItem;
        private ToolStripMenuItem painelDeCotaçãoToolStripMenuItem;
        private ToolStripMenuItem criarCotaçãoToolStripMenuItem;
        private ToolStripMenuItem cotaçãoToolStripMenuItem;
        private ToolStripMenuItem marketingToolStripMenuItem;
        private ToolStripMenuItem criarAnúncioToolStripMenuItem;
        private ImageList imgListAtalhos;
        private Button btnOS;
        private Button btnEntradaMercadoria;
        private Button btnBancos;
        private Button btnBaixaPagar;
        private Button btnNotaFiscal;
        private Panel panel1;
        private Button btnBaixaReceber;
        private Button btnVendas;
        private Button btnFornecedor;
        private Button btnProduto;
        private Button btnCliente;
        private Panel panel2;
        private PanelPersonalizado panelPersonalizado19;
        private PictureBox picLogo;
        private PanelPersonalizado panelPersonalizado21;
        private TextBox lblUsuario;
        private Principal.crmDataSet1TableAdapters.TableAdapterManager tableAdapterManager1;
        private ToolStripStatusLabel toolMensagem;
        private ToolStripStatusLabel lblServidor;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel lblBanco;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private Timer timer1;
        private Button btnAniversariantes;
        private Button btnReceberAtraso;
        private Button btnProdutoSemGiro;
        private Button button1;
        /// <summary>
        /// Hidden as the first step of Menu_Load.
        /// </summary>
        private Panel panelNotificacoes;
        private Button btnAlertaValidade;
        private Button btnAlertaOS;
        private Button btnSugestaoCompra;
        private ToolStripStatusLabel toolVersao;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem pagamentosToolStripMenuItem;
        private ToolStripMenuItem centralDeTicketsToolStripMenuItem;
        private ToolStripMenuItem solicitarSuporteToolStripMenuItem;
        private ToolStripMenuItem acessoRemotoToolStripMenuItem;
        private ToolStripMenuItem suporteToolStripMenuItem;
        private ToolStripMenuItem mudarEmpresaToolStripMenuItem;
        private ToolStripMenuItem precificaçãoToolStripMenuItem1;
        private ToolStripMenuItem precificaçãoToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel9;
        public ToolStripStatusLabel lbUsuario;
        private ToolStripStatusLabel toolStripStatusLabel8;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lbEmpresa;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem boletoToolStripMenuItem1;
        private ToolStripMenuItem retornoDeBoletoToolStripMenuItem;
        private ToolStripMenuItem emissãoDeBoletoToolStripMenuItem;
        private ToolStripMenuItem baixaCartãoToolStripMenuItem;
        private ToolStripMenuItem estornoBaixaReceberToolStripMenuItem;
        private ToolStripMenuItem baixaDeReceberToolStripMenuItem;
        private ToolStripMenuItem lancRápidoToolStripMenuItem;
        private ToolStripMenuItem contasAReceberToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem depósitoDeChequeToolStripMenuItem;
        private ToolStripMenuItem pagarPorPeriodoToolStripMenuItem;
        private ToolStripMenuItem pagarPorCentroDeCustosToolStripMenuItem;
        private ToolStripMenuItem relatóriosDePagarToolStripMenuItem;
        private ToolStripMenuItem pagarPorPlanoDeContasToolStripMenuItem;
        private ToolStripMenuItem baixaDePagarToolStripMenuItem;
        private ToolStripMenuItem listarContasAPagarToolStripMenuItem;
        private ToolStripMenuItem lancRápidoPagarToolStripMenuItem;
        private ToolStripMenuItem contasAPagarToolStripMenuItem;
        private ToolStripMenuItem comissãoPorPeríodoToolStripMenuItem;
        private ToolStripMenuItem comissãoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem tipoDeContasAPagarToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem receberPorPeríodoPorEmpresaToolStripMenuItem;
        private ToolStripMenuItem receberPorClienteComBoletoToolStripMenuItem;
        private ToolStripMenuItem resumoDeFaturaToolStripMenuItem;
        private ToolStripMenuItem baixasRealizadasToolStripMenuItem;
        private ToolStripMenuItem receberPorClienteToolStripMenuItem;
        private ToolStripMenuItem receberPorPeríodoToolStripMenuItem;
        private ToolStripMenuItem relatóriosDeReceberToolStripMenuItem;
        private ToolStripMenuItem financeiroToolStripMenuItem;
        private ToolStripMenuItem cobrançaToolStripMenuItem;
        private ToolStripMenuItem serviçoToolStripMenuItem;
        private ToolStripMenuItem cidadeToolStripMenuItem;
        private ToolStripMenuItem vendedorToolStripMenuItem;
        private ToolStripMenuItem menuUsuario;
        private ToolStripMenuItem cartãoToolStripMenuItem;
        private ToolStripMenuItem fornecedorToolStripMenuItem;
        private ToolStripMenuItem seçãoToolStripMenuItem;
        private ToolStripMenuItem famíliaToolStripMenuItem;
        private ToolStripMenuItem produtosToolStripMenuItem1;
        private ToolStripMenuItem produtosToolStripMenuItem;
        private ToolStripMenuItem menuCliente;
        private ToolStripMenuItem cadastrosToolStripMenuItem;
        private ToolStripMenuItem pIXToolStripMenuItem;
        private ToolStripMenuItem transportadoraToolStripMenuItem;
        private ToolStripMenuItem centroDeCustoToolStripMenuItem;
        private ToolStripMenuItem planoDeContasToolStripMenuItem;
        private ToolStripMenuItem relatóriosToolStripMenuItem2;
        private ToolStripMenuItem aniversariantesToolStripMenuItem;
        private ToolStripMenuItem relGeralDeClientesToolStripMenuItem;
        private ToolStripMenuItem listagemGeralDeProdutosToolStripMenuItem;
        private ToolStripMenuItem listagemDeProdutosPorSeçãoToolStripMenuItem;
        private ToolStripMenuItem exportarDadosEPriceToolStripMenuItem;
        private ToolStripMenuItem boletoBancárioToolStripMenuItem;
        private ToolStripMenuItem feriadoToolStripMenuItem;
        private ToolStripMenuItem movimentaçãoDeEstoqueToolStripMenuItem;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fiscalToolStripMenuItem;
        private ToolStripMenuItem nFeToolStripMenuItem;
        private ToolStripMenuItem emitirNFeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem nCMToolStripMenuItem1;
        private ToolStripMenuItem cFOPToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tributaçãoToolStripMenuItem;
        private ToolStripMenuItem tipoDeNotaFiscalToolStripMenuItem;
        private ToolStripMenuItem tipoDeContribuinteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem exportarXMLToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem relatóriosToolStripMenuItem;
        private ToolStripMenuItem relatórioFiscalToolStripMenuItem;
        private ToolStripMenuItem emailsEnviadoParaOContadorToolStripMenuItem;
        private ToolStripMenuItem produtosSemNCMETributaçãoToolStripMenuItem;
        private ToolStripMenuItem manifestaçãoDoDestinatárioToolStripMenuItem;
        private ToolStripMenuItem exportaXMLFornecedorToolStripMenuItem;
        private ToolStripMenuItem spedFiscalToolStripMenuItem;
        private ToolStripMenuItem spedContribuiçõesToolStripMenuItem;
        private ToolStripMenuItem VenderToolStripMenuItem;
        private ToolStripMenuItem vendasToolStripMenuItem;
        private ToolStripMenuItem condicionalToolStripMenuItem;
        private ToolStripMenuItem orçamentoToolStripMenuItem;
        private ToolStripMenuItem relatorioDeVendasToolStripMenuItem;
        private ToolStripMenuItem vendasNoPeríodoToolStripMenuItem;
        private ToolStripMenuItem vendasComLucratividadeToolStripMenuItem;
        private ToolStripMenuItem vendasPorClienteToolStripMenuItem;
        private ToolStripMenuItem aBCDeVendasToolStripMenuItem;
        private ToolStripMenuItem críticaDeVendasToolStripMenuItem;
        private ToolStripMenuItem vendasPorFornecedorToolStripMenuItem;
        private ToolStripMenuItem vendasCanceladasToolStripMenuItem;
        private ToolStripMenuItem mapaDeCalorToolStripMenuItem;
        private ToolStripMenuItem curvaABCToolStripMenuItem;
        private ToolStripMenuItem compraProgramadaToolStripMenuItem;
        private ToolStripMenuItem caixaToolStripMenuItem;
        private ToolStripMenuItem buscarCaixaToolStripMenuItem;
        private ToolStripMenuItem conferênciaCaixaCegoToolStripMenuItem;
        private ToolStripMenuItem ordemDeServiçoToolStripMenuItem;
        private ToolStripMenuItem criarNFeDeVendasToolStripMenuItem1;
        private ToolStripMenuItem devoluçãoDeProdutosToolStripMenuItem;
        private ToolStripMenuItem trocaDeProdutosToolStripMenuItem;
        private ToolStripMenuItem fechamentoVendasToolStripMenuItem;
        private ToolStripMenuItem relatórioDeOrdemServiçoToolStripMenuItem;
        private ToolStripMenuItem lucratividadeToolStripMenuItem;
        private ToolStripMenuItem porClienteToolStripMenuItem;
        private ToolStripMenuItem alertaDeOSToolStripMenuItem;
        private ToolStripMenuItem osPorTécnicoToolStripMenuItem;
        private ToolStripMenuItem lucratividadeProdutoServiçoToolStripMenuItem;
        private ToolStripMenuItem rankingPorMecânicoToolStripMenuItem;
        private ToolStripMenuItem comissãoPorTécnicoToolStripMenuItem;
        private ToolStripMenuItem estoqueToolStripMenuItem;
        private ToolStripMenuItem entradaDeMercadoriaToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem consultarEstoqueToolStripMenuItem;
        private ToolStripMenuItem acertoDeEstoqueToolStripMenuItem;
        private TextBox lblEmpresaReduzido;
       

        /// <summary>
        /// The loading panel is created after InitializeComponent so that it can be added on top of
        /// the controls that call sets up.
        /// </summary>
        public Menu()
        {
            InitializeComponent();

            // Carregar o banner
            loadingPanel = new LoadingPanel();
            // Adding the panel to the form's own Controls collection makes it cover the whole
            // client area rather than one child container.
            Controls.Add(loadingPanel);
            // Moves the panel to the front of the z-order so the menu, buttons and panels stay
            // behind it until loading ends.
            loadingPanel.BringToFront();
        }

        /// <summary>
        /// Runs every start-up stage on the UI thread in a fixed order; an exception in any stage
        /// skips all later stages and goes to the catch block.
        /// </summary>
        private void Menu_Load(object sender, EventArgs e)
        {
            // Notifications stay hidden until a later step shows them.
            panelNotificacoes.Visible = false;
            // Iniciar carregamento com mais etapas
            loadingPanel.Start(15);

            // Up to fifteen UpdateProgress calls can follow in the try block, the last of them
            // only when the connection probe succeeded.
            try
            {
                loadingPanel.UpdateProgress("Verificando conexão com internet...");

                // 1. Verificar internet primeiro
                

                if (TemInternet())
                {
                    ConexaoNuvem connNuvem = new ConexaoNuvem();
                   

                    // Cleared before each probe so that only a connect and disconnect that finish
                    // inside the task can mark the connection as working.
                    conexaoOK = false;

                    // Wait(2000) blocks the UI thread for at most two seconds; if the task has not
                    // finished by then, conexaoOK is still false at the check below and the form
                    // continues as offline. Exceptions are caught inside the lambda, so a failed
                    // connect never reaches Wait or the outer catch.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            // Opens and closes straight away; only reaching conexaoOK = true
                            // without an exception counts as success.
                            connNuvem.conectar();
                            connNuvem.desconectar();
                            conexaoOK = true;
                        }
                        catch
                        {
                            // ignorar erro de internet
                        }
                    }).Wait(2000); // espera no máximo 2 segundos

                    // Only a probe that both succeeded and finished inside the two seconds turns
                    // on the chat dock, chat monitoring, the status refresh and the block check.
                    if (conexaoOK)
                    {
                        // Internet OK
                        InicializarChatDock();
                        IniciarMonitoramentoChat();
                        AtualizarStatusAtendimentoUI();
                        IniciarMonitoramentoBloqueio();
                    }
                    else
                    {
                        // Sem internet ou falhou a conexão
                        SetAvisoMensagemNova(false);
                    }
                }
                else
                {
                    // The same call as in the failed-probe branch, so the new-message alert is
                    // switched off whether there is no internet or the connection failed.
                    SetAvisoMensagemNova(false);
                }

                // 4. Abrir menus principais
                loadingPanel.UpdateProgress("Configurando interface...");
                // From here on the stages run whether or not the probe succeeded.
                abreMenu();

                // 5. Carregar logo
                loadingPanel.UpdateProgress("Carregando logo da empresa...");
                CarregarLogoDaEmpresa();



                // 7. Buscar dados que podem demorar
                loadingPanel.UpdateProgress("Verificando sugestões de compra...");
                // Each lookup below runs only after its progress message has been shown, so a slow
                // query leaves the matching text on the loading panel.
                buscaSugestaoCompra();

                loadingPanel.UpdateProgress("Verificando títulos vencendo...");
                buscaTitulosVencendo();

                loadingPanel.UpdateProgress("Verificando clientes aniversariantes...");
                buscaClientesAniversariantes();

                loadingPanel.UpdateProgress("Verificando produtos para transferência...");
                buscaProdutosTransferencia();


                // 9. Carregar parâmetros dinâmicos
                loadingPanel.UpdateProgress("Configurando parâmetros dinâmicos...");
               

                // 10. Buscar informações da empresa
                loadingPanel.UpdateProgress("Carregando informações da empresa...");
             

                // 11. Notificações e alertas
                loadingPanel.UpdateProgress("Verificando alertas do sistema...");
           

                // 12. Iniciar processos em background
                loadingPanel.UpdateProgress("Iniciando processos em background...");
              

                // 13. Verificar novidades e parâmetros da versão
                loadingPanel.UpdateProgress("Verificando novidades...");
             

                // 14. Finalizar
                loadingPanel.UpdateProgress("Finalizando...");
              
                // Permissions are applied after menus, logo and lookups, as the last stage that
                // runs in every case.
                loadingPanel.UpdateProgress("Verificando permissões de usuário...");

                // Verificar permissôes do usuário
                permissoes();

                // Checks conexaoOK again, so ticket monitoring starts only in the same online case
                // that started the chat features.
                if (conexaoOK)
                {
                    loadingPanel.UpdateProgress("Verificando tickets pendentes cliente...");
                    IniciarMonitoramentoTickets();
                }

                // Closes the loading panel on the success path.
                loadingPanel.Finish();
            }

                catch (Exception ex)
            {
                // Finish is also called on the error path, so the loading panel gets its closing
                // call before the error box appears.
                loadingPanel.Finish();
                // Shows only the exception message; the remaining start-up stages are not retried.
                MessageBox.Show("Erro ao carregar o sistema: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

     

        /// <summary>
        /// Creates a new user form on every click with no check for one already open, so repeated
        /// clicks open several copies.
        /// </summary>
        private void menuUsuario_Click(object sender, EventArgs e)
        {
            cadUsuario cad = new cadUsuario();
            // Making it an MDI child keeps it inside this form's client area.
            cad.MdiParent = this;
            cad.Show();
        }

        /// <summary>
        /// Allows only one client form: a second click brings the open one forward instead of
        /// creating another.
        /// </summary>
        private void menuCliente_Click(object sender, EventArgs e)
        {
            // The check is by type, so any open frmCliente counts, including one opened from
            // elsewhere.
            if (Application.OpenForms.OfType<frmCliente>().Count() > 0)
            {
                // The indexer looks forms up by their Name property, so this branch relies on the
                // open instance having the Name "frmCliente".
                Application.OpenForms["frmCliente"].BringToFront();
            }
            else
            {
                // The company code comes from parametros.CodEmpresa; the second argument is passed
                // as an empty string.
                frmCliente cad = new frmCliente(parametros.CodEmpresa, "");
                cad.MdiParent = this;
                cad.Show();
            }
        }



        /// <summary>
        /// Marks a named control for attention: it is searched for from the form down, given a
        /// one-shot click handler and painted yellow. If no control has that name, nothing happens.
        /// </summary>
        private void ConfigurarListenerControle(string nomeControle)
        {

            // Only Control objects are searched, so ToolStrip menu items, which are not Controls,
            // can never be found this way.
            Control controle = BuscarControle(this, nomeControle);
            if (controle != null)
            {
                // Removing first means calling this method twice for the same control still leaves
                // a single handler; removing a handler that is not attached does nothing.
                controle.Click -= OnControleClicado; // Garante que não seja duplicado
                controle.Click += OnControleClicado;
                // The highlight is applied only after the handler is attached, so every
                // highlighted control can clear itself on click.
                DestacarControle(controle);
            }
        }

        /// <summary>
        /// One-shot click handler: the first click detaches it and clears the highlight, and later
        /// clicks leave the colour alone; other Click handlers on the control still run as usual.
        /// </summary>
        private void OnControleClicado(object sender, EventArgs e)
        {
            Control controle = sender as Control;
            if (controle != null)
            {
                // Remove o destaque e o evento
                controle.Click -= OnControleClicado;
                // The control ends up with SystemColors.Control as its background, whatever colour
                // it had before it was highlighted.
                RemoverDestaque(controle);
            }
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first control whose Name equals nome,
        /// checking the starting control itself first. Passing the form's own name returns the
        /// form, and a name used twice matches the one met earliest in that order.
        /// </summary>
        private Control BuscarControle(Control parent, string nome)
        {
            // Comparison is case-sensitive string equality.
            if (parent.Name == nome)
                return parent;

            // Children are visited in Controls collection order, each subtree fully before the
            // next sibling.
            foreach (Control child in parent.Controls)
            {
                Control found = BuscarControle(child, nome);
                if (found != null)
                    return found;
            }

            // Null tells ConfigurarListenerControle that the name was not found anywhere below
            // parent.
            return null;
        }

        /// <summary>
        /// Only the background colour changes; the control's other properties and its handlers are
        /// left as they were.
        /// </summary>
        private void DestacarControle(Control controle)
        {
            controle.BackColor = Color.Yellow; // Exemplo: ficar amarelo
           
        }

        /// <summary>
        /// Resets to the fixed system colour and does not restore a stored previous colour.
        /// </summary>
        private void RemoverDestaque(Control controle)
        {
            controle.BackColor = SystemColors.Control; // Volta ao normal
           
        }

        /// <summary>
        /// Runs one block check straight away and then every 21,600,000 ms (6 × 60 × 60 × 1000).
        /// Menu_Load calls it only when the connection probe succeeded.
        /// </summary>
        private void IniciarMonitoramentoBloqueio()
        {
            // The timer and its Tick handler are created only once, so calling this method again
            // does not attach a second handler that would run each check twice.
            if (_timerVerificaBloqueio == null)
            {
                _timerVerificaBloqueio = new Timer();
                _timerVerificaBloqueio.Interval = 21_600_000; // 6 horas
                // The lambda ignores the sender and event arguments and always runs the same
                // check.
                _timerVerificaBloqueio.Tick += (s, ev) => VerificarBloqueioSistema();
            }
            // Calling Start on a timer that is already running keeps it running.
            _timerVerificaBloqueio.Start();
            // Runs the first check now instead of waiting six hours for the first tick; it runs on
            // the UI thread inside Menu_Load.
            VerificarBloqueioSistema();
        }


    }
}
