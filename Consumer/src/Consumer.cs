/*
 * Runs the main point-of-sale screen for tables, delivery and balcão orders. On Load it reads
 * terminal settings from Parametros.ini and company parameters, builds one numbered button per
 * table, and starts a polling loop. Every 3 seconds that loop queries the totals, each table's
 * open comanda, the open delivery and balcão orders and the pending integrations, then updates the
 * buttons, the hidden grids, the order cards and the summary badges. The table count lives in the
 * quantidademesas string, which Load, the polling loop, the comanda text box and the quantity
 * dialog all share. The conn helper is shared too, and each query disconnects it before and after
 * use. Dialogs receive their context through Principal.parametros and through the scale, printer
 * and SAT objects decided once in Load, and each one that changes orders is followed by an
 * immediate reload of its list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using MetroFramework.Controls;
using Principal;
using Principal.Classes;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.Linq;
using System.Drawing;
using System.Xml.Linq;
using System.Diagnostics;
using System.Xml;
using ACBrLib.NFe;
using ACBrLib.Core.DFe;
using ACBrLib.Core.NFe;
using ACBrLib.PosPrinter;
using ACBrLib.BAL;
using ACBrLib.Core.BAL;
using ACBrLib.Core.Serial;


namespace Consumer
{

    /// <summary>
    /// Main POS form. It shows the grid of table and comanda buttons, which is refreshed by a
    /// polling loop every 3 seconds, along with delivery and balcão order cards and the side
    /// buttons for cash and other operations.
    /// </summary>
    public class Consumer : Form
    {
        SqlDataReader dr;
        /// <summary>
        /// Created only in centralizer mode, in Load. In every other case it stays null and is
        /// passed as null to ImportarPedidoPDV.
        /// </summary>
        ACBrNFe ACBrNFe;
        /// <summary>
        /// Set to true only when the user confirms exit with ESC.
        /// </summary>
        private bool fechar = false;
        /// <summary>
        /// One connection helper shared by the polling loop, the button handlers and the close
        /// routine. Each query in this form calls desconectar before building its command and again
        /// when it finishes.
        /// </summary>
        private Principal.Conexao conn = new Principal.Conexao();
        /// <summary>
        /// This shared command gets its connection only near the end of Load, and only
        /// verificaCaomandaAbertaFechar runs statements on it. Several methods declare a local
        /// variable with the same name that hides this field.
        /// </summary>
        private SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Holds the number of table buttons as text. It starts at "0", Load sets it to the saved
        /// count, and AplicarQuantidadeMesas changes it. The polling loop, the comanda text box and
        /// the quantity dialog all parse it with int.Parse or TryParse.
        /// </summary>
        private string quantidademesas = "0";
        private Principal.BuscaPermissao permissao = new Principal.BuscaPermissao();
        /// <summary>
        /// Per-terminal settings file in the working directory. It holds the CONSUMER section
        /// flags, the CAIXA Terminal code, the CONEXAO server name and the saved table count.
        /// </summary>
        private IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
        /// <summary>
        /// When false, Load hides the close-cash, acréscimo and retirada buttons.
        /// </summary>
        private bool fecha_venda_comanda = false;
        /// <summary>
        /// Null unless centralizer printing is "S". It is passed to the comanda, cash, sales,
        /// receivables and import dialogs, so they receive null in the other mode.
        /// </summary>
        private ACBrPosPrinter posPrinter;
        /// <summary>
        /// Holds the raw parameter text. Only the exact value "S" creates the printer in Load and
        /// disposes it in FormClosing.
        /// </summary>
        private string impressaocentralizador = "";
        /// <summary>
        /// Used once in Load to write the printer configuration right after the printer object is
        /// created.
        /// </summary>
        private ImpressaoACBR acbr = new ImpressaoACBR();
        /// <summary>
        /// Decided once in Load and then passed to LancamentoComandaMesa and BuscaVendas for the
        /// rest of the session.
        /// </summary>
        private bool emitesat;
        /// <summary>
        /// Centralizador.ini in the working directory. SalvarConfig reads the scale's BALANCA
        /// section from it.
        /// </summary>
        private IniFile iniCentralizador = new IniFile(Environment.CurrentDirectory.ToString() + "\\Centralizador.ini");
        private DocumentosEletronicos documento = new DocumentosEletronicos();  
        /// <summary>
        /// Assigned only when the checkout-scale parameter is "S". Otherwise it stays null, and
        /// null is what LancamentoComandaMesa receives.
        /// </summary>
        private ACBrBAL bal;
        private BuscaParametroDinamico pd = new BuscaParametroDinamico();
        /// <summary>
        /// Card panels that sit over the delivery and balcão grids. PrepararCardsPedidos creates
        /// each one on first use, and AtualizarCardsPedidos picks one by its delivery flag.
        /// </summary>
        private FlowLayoutPanel painelCardsDelivery;
        private FlowLayoutPanel painelCardsBalcao;
        /// <summary>
        /// True only while AbrirPedidoCard has its dialog open. It is reset in a finally block, so
        /// an exception cannot leave it stuck.
        /// </summary>
        private bool abrindoPedidoCard;
        /// <summary>
        /// The summary strip and its three badges are created in AplicarVisualConsumer. Until then
        /// they are null, which PosicionarResumoVisual and AtualizarResumoVisual check before using
        /// them.
        /// </summary>
        private Panel resumoVisual;
        private ResumoVisual resumoLivres;
        private ResumoVisual resumoOcupadas;
        private ResumoVisual resumoContas;
        /// <summary>
        /// True while AjustarGradeComandas is resizing buttons. Resize and control events raised
        /// during that time are ignored.
        /// </summary>
        private bool ajustandoGradeComandas;
        /// <summary>
        /// True from the moment AgendarAjusteComandas posts an adjustment until the posted delegate
        /// runs, so only one adjustment is queued at a time.
        /// </summary>
        private bool ajusteGradeAgendado;
        /// <summary>
        /// InitializeComponent must run first, because the card panels copy the bounds of the grids
        /// it creates and the visual setup restyles its controls.
        /// </summary>
        public Consumer()
        {
            InitializeComponent();
            // The card panels are created before the visual setup, so the restyled tab pages
            // already contain them.
            PrepararCardsPedidos();
            PrepararBotoesNovosPedidos();
            AplicarVisualConsumer();
            // The floPanel events are hooked here, before Load adds the buttons. Buttons added
            // later, in Load or in AplicarQuantidadeMesas, therefore schedule a size adjustment.
            ConfigurarGradeAdaptativa();
            // Adds the quantity entry to menuStrip2. That strip stays visible, while menuStrip1 is
            // hidden in Load.
            ConfigurarMenuQuantidadeMesas();
        }

        /// <summary>
        /// Closing this form ends the whole application.
        /// </summary>
        private void Consumer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Also reached when Load calls Close after the SAT wait times out, so that timeout
            // ends the whole application.
            Application.Exit();
        }
        /// <summary>
        /// ESC asks for confirmation and then exits the application.
        /// </summary>
        private void Consumer_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                if(MessageBox.Show("Confirma saída do sistema?", "ObvaNo", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    fechar = true;                    
                    Application.Exit();
                }
            }
            if(e.KeyCode == Keys.Return)
            {
                
            }
        }
        /// <summary>
        /// Runs once before the form first appears. It restores the terminal flags, builds the
        /// table buttons, starts the polling loop, removes disabled tabs, then applies the scale,
        /// agenda, printer, cash-mode and SAT settings. Every step runs on the UI thread, so the
        /// database queries, the SAT wait and any message box here delay the first display of the
        /// window.
        /// </summary>
        private void Consumer_Load(object sender, EventArgs e)
        {
            // This is only the starting colour. Every polling cycle replaces it through
            // buscaIntegracoes.
            btnIntegracao.BackColor = Color.LightCyan;
            // The status bar shows the company and user already held in Principal.parametros when
            // this form loads.
            lblEmpresa.Text = Principal.parametros.empresaconsumer;
            lblUsuario.Text = Principal.parametros.usuarioConsumer;
            // When DELIVERY is neither S nor N, as on a terminal with no entry yet, all three
            // sections default to enabled.
            if (ini.IniReadValue("CONSUMER", "DELIVERY") == "S" || ini.IniReadValue("CONSUMER", "DELIVERY") == "N")
            {

            }
            else
            {
                ini.IniWriteValue("CONSUMER", "DELIVERY", "S");
                ini.IniWriteValue("CONSUMER", "BALCAO", "S");
                ini.IniWriteValue("CONSUMER", "MESAS", "S");
            }

            // The company-wide table count comes back as text and is parsed just below.
            quantidademesas = pd.buscaParametroDinamico("QUANTIDADE_MESA_APRESENTAR_COMANDA_CONSUMER", Principal.parametros.CodEmpresaConsumer, "CONSUMER",
                "QUANTIDADE DE MESAS/COMANDAS A SEREM APRESENTADAS NA TELA DO CONSUMER. PADRÃO:110", "110");
            // The per-terminal value that AlterarQuantidadeMesas saves to Parametros.ini is read
            // here, with the company parameter passed alongside it. int.Parse throws if that
            // parameter is not numeric.
            int quantidadeSalva = GradeComandas.LerQuantidadeSalva(ini.IniReadValue("CONSUMER", "QUANTIDADE_MESAS_TELA"), int.Parse(quantidademesas));
            // From here on quantidademesas holds the count actually in use, so the first polling
            // cycle looks up exactly the buttons created below.
            quantidademesas = quantidadeSalva.ToString();
            // These settings replace the BackColor that AplicarVisualConsumer gave floPanel in the
            // constructor, because Load runs after the constructor. LeftToRight with wrapping lays
            // the buttons out in rows.
            floPanel.BackColor = Color.FromArgb(236, 242, 250);
            floPanel.Padding = new Padding(2);
            floPanel.WrapContents = true;
            floPanel.FlowDirection = FlowDirection.LeftToRight;
            // Layout is suspended so the buttons are not laid out one by one. ResumeLayout(true)
            // in the finally block forces a single layout pass even if creating a button throws.
            floPanel.SuspendLayout();
            try
            {
                // Each button's Name and Tag hold its table number. The polling loop looks buttons
                // up by Name, and AplicarQuantidadeMesas keys them by Tag.
                for (int i = 1; i <= quantidadeSalva; i++)
                {
                    MesaButton botao = new MesaButton
                    {
                        Name = i.ToString(),
                        Tag = i
                    };
                    // Every table starts as free until the first polling cycle reads the database.
                    botao.Atualizar(i, "", EstadoMesa.Livre, 0);
                    botao.Click += new EventHandler(b_Clique);
                    floPanel.Controls.Add(botao);
                }
            }
            finally
            {
                floPanel.ResumeLayout(true);
            }
            // Sizes the buttons now that they all exist. If none were created, the method returns
            // without doing anything.
            AjustarGradeComandas();

            // The task is not awaited. Because the async method only yields at Task.Delay, its
            // first full cycle runs synchronously right here. That cycle happens before the tabs
            // below are removed and before comando receives its connection.
            var task1 = alteracorcomandaAsync("Task 1", 3000);

            // Mesas is the default page. The checks below may switch to another page before
            // removing it.
            tabComanda.SelectedTab = tabMesas;

            // DELIVERY is read again after the block above may have written "S", so a terminal
            // with no entry yet keeps all three tabs.
            if(ini.IniReadValue("CONSUMER", "DELIVERY") == "N")
            {
                // A removed page is no longer in TabPages. ProcessCmdKey checks that before it
                // acts on F5 or F6.
                this.tabComanda.Controls.Remove(this.tabDelivery);
            }

            if (ini.IniReadValue("CONSUMER", "BALCAO") == "N")
            {
                this.tabComanda.Controls.Remove(this.tabBalcao);
            }

            if (ini.IniReadValue("CONSUMER", "MESAS") == "N")
            {
                // Delivery is selected before Mesas is removed, so the control is not left without
                // a selected page.
                tabComanda.SelectedTab = tabDelivery;
                this.tabComanda.Controls.Remove(this.tabMesas);
                // With the table grid gone, typing a table number is disabled as well.
                txbComandaMesa.Enabled = false;
            }

            string uso_balanca_pdv = pd.buscaParametroDinamico("UTILIZA_BALANCA_PDV", Principal.parametros.CodEmpresaConsumer, "PDV", "UTILIZA BALANÇA LIGADA DIRETAMENTE NO PDV (BALANÇA DE CHECKOUT). S = SIM, N = NÃO. PADRÃO = N", "N");
            if (uso_balanca_pdv == "S")
            {
                configuraBalanca();
            }

            string usa_agenda = pd.buscaParametroDinamico("UTILIZA_AGENDA_CONSUMER", Principal.parametros.CodEmpresaConsumer, "CONSUMER", "UTILIZA OPÇÃO PARA AGENDAMENTO (AGENDA) NO CONSUMER, N=NÃO, S=SIM PADRÃO=N", "N");
            // The button is hidden only for the exact value "N". Any other value leaves it
            // visible.
            if (usa_agenda == "N") btnAgenda.Visible = false;

            // F5 and F6 are handled in ProcessCmdKey, so this strip's shortcut items stay hidden.
            menuStrip1.Visible = false;

            // The shared command gets its connection only now, after the first polling cycle has
            // already run on its own local commands.
            comando.Connection = conn.conectar();

            impressaocentralizador = pd.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", Principal.parametros.CodEmpresaConsumer, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N"); 
            if (impressaocentralizador == "S") // SET PARA USAR NO CONSUMER ; UlTILIZA IMPRESSAO PELO CENTRALIZADOR AGORA
            {
                // The printer and NFe objects exist only in centralizer mode. In every other case
                // posPrinter is passed as null to the dialogs below.
                posPrinter = new ACBrPosPrinter("", "");
                ACBrNFe = new ACBrNFe("", "");
                // The printer settings are written right after the object is created, before any
                // dialog can receive it.
                acbr.salvarConfiguracaoImpressora(posPrinter);
            }            

            // Focus goes to the comanda box, so the operator can type a table number at once.
            txbComandaMesa.Focus();


            try
            {
                string maquina = System.Environment.MachineName;
                string servidor = ini.IniReadValue("CONEXAO", "Servidor");

                // The Tarefas process is started only on the machine whose name matches the server
                // in Parametros.ini, and only if it is not already running. Failures are ignored.
                if (maquina == servidor)
                {
                    if (Process.GetProcessesByName("Tarefas").Length == 0)
                    {                        

                        Process externalProcess = new Process();

                        externalProcess.StartInfo.UseShellExecute = false;
                        externalProcess.StartInfo.FileName = @"C:\ObvaNo\Tarefas.exe";
                        externalProcess.StartInfo.CreateNoWindow = true; 
                        externalProcess.Start();

                    }
                }
            }
            catch { }

            Principal.Classes.BuscaParametrosEmpresa parametroemp = new BuscaParametrosEmpresa();
            Principal.BuscaParametros parametro = new Principal.BuscaParametros();
            // When this parameter is false, Load hides the cash buttons, and SAT is not enabled
            // either, because the condition below requires it too.
            fecha_venda_comanda = parametro.buscaParamentros("FechaVendaConsumer");
            if (fecha_venda_comanda == false)
            {
                btnCaixa.Visible = false;
                btnAcrescimo.Visible = false;
                btnRetirada.Visible = false;
            }
            // SAT emission requires both the company's EmiteSAT flag and FechaVendaConsumer.
            if (parametroemp.buscaParamentrosEmpresa("EmiteSAT", Principal.parametros.CodEmpresaConsumer) && parametro.buscaParamentros("FechaVendaConsumer"))
            {
                // SAT is turned on first and turned off again if the share check below fails.
                emitesat = true;
                string servidor = ini.IniReadValue("CONEXAO", "Servidor");
                // The UNC path is built from the server name in Parametros.ini. For example,
                // server SRV gives \\SRV\Documentos Eletronicos.
                string caminho = "\\\\" + servidor + "\\Documentos Eletronicos";
                // If the shared Documentos Eletronicos folder cannot be reached, SAT stays
                // disabled for the whole session.
                if (!Directory.Exists(caminho))
                {
                    MessageBox.Show("Não foi possível localizar a pasta DOCUMENTOS ELETRONICOS compartilhada, a emissão de SAT foi bloqueado, verifique com o suporte!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    emitesat = false;
                }
                else
                {
                    string verificauni = pd.buscaParametroDinamico("VERIFICA_UNINFE_ESTA_ABERTO", Principal.parametros.CodEmpresaConsumer,
                        "PDV", "VERIFICA SE O UNINFE ESTÁ ABERTO NO SERVIDOR", "N");

                    // The UniNFe check writes a ConsInf request into the server's SAT Envio
                    // folder. It then waits for the matching response file in Retorno, polling
                    // every 100 ms for up to 12 seconds.
                    if (verificauni == "S")
                    {
                        // Criando o XML com o conteúdo especificado
                        XDocument xDocument = new XDocument(
                            new XDeclaration("1.0", "utf-8", null)
                        );

                        XNamespace ns = "http://www.prefeitura.sp.gov.br/nfe";
                        // The request is a single ConsInf root with one xServ child. It is built
                        // with LINQ to XML and then copied into an XmlDocument for saving.
                        XElement consInf = new XElement("ConsInf");
                        consInf.Add(new XElement("xServ", "CONS-INF"));

                        xDocument.Add(consInf);

                        XmlDocument xmldoc = new System.Xml.XmlDocument();
                        using (var xmlReader = xDocument.CreateReader())
                        {
                            xmldoc.Load(xmlReader);
                        }

                        // The XML is reloaded from a UTF-8 byte stream before being saved to the
                        // share.
                        MemoryStream strMain = Consumer.StringXmlToStreamUTF8(xmldoc.OuterXml);

                        XmlDeclaration xmlDeclaracao = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
                        // Load replaces the XmlDocument contents with the document parsed from the
                        // UTF-8 stream. That reparsed document is the one saved to the Envio
                        // folder.
                        xmldoc.Load(strMain);
                        xmldoc.Save("\\\\" + servidor + "\\\\Documentos Eletronicos\\\\SAT\\\\Envio\\\\uninfe-cons-inf.xml");

                        // The response is expected in the Retorno folder, beside Envio, under a
                        // fixed file name.
                        string arquivoretorno = "\\\\" + servidor + "\\\\Documentos Eletronicos\\\\SAT\\\\Retorno\\\\uninfe-ret-cons-inf.xml";

                        // Capturar o horário de início
                        DateTime start = DateTime.Now;

                        // The waiting form is created once and shown again on each pass that does
                        // not find the response.
                        Principal.BuscandoGerenciadorSAT buscandogerencadorsat = new Principal.BuscandoGerenciadorSAT();

                        while (true)
                        {
                            DateTime end = DateTime.Now;

                            // Calcular a diferença de tempo
                            var elapsedTime = end.Subtract(start);
                            // The elapsed time is truncated to whole milliseconds. The 12 000 ms
                            // limit is far below the int range.
                            long elapsedTimeInMilliseconds = (int)elapsedTime.TotalMilliseconds;

                            // Once the response appears, the code waits 3 seconds and then deletes
                            // the file, so a stale response is not found on the next startup.
                            if (File.Exists(arquivoretorno))
                            {
                                // Simule uma espera
                                System.Threading.Thread.Sleep(3000);
                                // Verifique se o arquivo específico existe
                                string caminhoArquivoretorno = "\\\\" + servidor + "\\\\Documentos Eletronicos\\\\SAT\\\\Retorno\\\\uninfe-ret-cons-inf.xml";
                                bool arquivoRetExists = File.Exists(caminhoArquivoretorno);

                                if (arquivoRetExists)
                                {                                    
                                    File.Delete("\\\\" + servidor + "\\\\Documentos Eletronicos\\\\SAT\\\\Retorno\\\\uninfe-ret-cons-inf.xml");
                                }
                                // On success the loop ends here. The request file in Envio is
                                // deleted only on the timeout path.
                                break;
                            }
                            else
                            {
                                // The waiting form is shown while the UI thread sleeps between
                                // checks.
                                buscandogerencadorsat.Show();
                                // Verificar se 12 segundos se passaram
                                if (elapsedTimeInMilliseconds >= 12000)
                                {
                                    buscandogerencadorsat.Hide();
                                    MessageBox.Show("Sistema configurado para utilizar SAT, abra o UniNFe no servidor para que o sistema seja liberado!", "SAT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    File.Delete("\\\\" + servidor + "\\\\Documentos Eletronicos\\\\SAT\\\\Envio\\\\uninfe-cons-inf.xml");
                                    // Closing the form raises FormClosed, which calls
                                    // Application.Exit, so a missing response ends the
                                    // application.
                                    this.Close();
                                    break;
                                }
                            }

                            // Each pass sleeps 100 ms, so the 12 second limit allows about 120
                            // checks before the timeout branch runs.
                            System.Threading.Thread.Sleep(100); // Simule a espera
                        }

                        // The waiting form is hidden again after either way out of the loop.
                        buscandogerencadorsat.Hide();
                    }
                }                
            }
            else emitesat = false;


            string envia_automatico_xml = pd.buscaParametroDinamico("ENVIA_XML_CONTADOR_AUTOMATICAMENTE", Principal.parametros.CodEmpresaConsumer, "GERAL",
                "ENVIA O XML DAS NOTAS FISCAIS PARA O CONTADOR AUTOMATICAMENTE AO ABRIR O SISTEMA. S=SIM N=NÃO PADRÃO:S", "S");

            // The per-user mode is chosen by a company parameter in the CAIXA group. The default
            // passed is "N".
            string terminal_separa_caixa_usuario = pd.buscaParametroDinamico("UTILIZA_CONTROLE_ABERTURA_CAIXA_POR_USUARIO", Principal.parametros.CodEmpresaConsumer, "CAIXA",
               "UTILIZA CONTROLE DE ABERTURA E FECHAMENTO DE CAIXA POR USUARIO, CADA USUÁRIO QUE LOGAR VAI TER SEU PROPRIO CAIXA PARA ABERTURA E FECHAMENTO S=SIM, N=NÃO, PADRÃO=N", "N");

            // In per-user cash mode, the terminal code becomes the logged user's Codigo. If no
            // user is found, an empty string is written.
            if (terminal_separa_caixa_usuario == "S")
            {
                string codusuario = "";
                conn.desconectar();
                string consusuario = "select Codigo from Usuario where Usuario = @usuario";
                SqlCommand comandousuario = new SqlCommand(consusuario, conn.conectar());
                // The user name is sent as a SQL parameter, and a null name becomes an empty
                // string.
                comandousuario.Parameters.AddWithValue("@usuario", Principal.parametros.usuarioConsumer ?? "");
                conn.conectar();
                SqlDataReader drusuario = comandousuario.ExecuteReader();
                if (drusuario.HasRows)
                {
                    while (drusuario.Read())
                    {
                        // If several rows match the user name, the last one read wins.
                        codusuario = drusuario["Codigo"].ToString();
                    }
                }
                conn.desconectar();
                // Salva valores no arquivo .INI
                ini.IniWriteValue("CAIXA", "Terminal", codusuario);
            }

            // Unlike the other parameters in Load, this one is looked up with company code 0.
            string nivelsistema = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");

            if (nivelsistema == "1")
            {
                
            }
            else if (nivelsistema == "2" || nivelsistema =="3")
            {
                
            }
        }
        /// <summary>
        /// Creates the scale object, turns on logging, applies the port settings and activates the
        /// scale. Only ApplicationException is caught and shown. Any other exception propagates out
        /// of Load.
        /// </summary>
        private void configuraBalanca()
        {
            try
            {
                bal = new ACBrBAL("", "");
                // LogNivel 4 with logs written to a Logs folder under the startup path. The folder
                // is created if missing.
                bal.ConfigGravarValor(ACBrLib.Core.ACBrSessao.Principal, "LogNivel", 4);

                string logdirectory = System.IO.Path.Combine(Application.StartupPath, "Logs");
                if (!Directory.Exists(logdirectory))
                    Directory.CreateDirectory(logdirectory);

                bal.ConfigGravarValor(ACBrLib.Core.ACBrSessao.Principal, "LogPath", logdirectory);
                // ConfigGravar saves the log settings first. SalvarConfig then writes the port
                // settings and saves again.
                bal.ConfigGravar();

                // Port settings are saved before Ativar, so the scale is activated with them.
                SalvarConfig();

                bal.Ativar();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show("Não foi possível iniciar a balança!" + ex.Message);
            }
        }
        /// <summary>
        /// Copies the BALANCA section of Centralizador.ini into the scale configuration. bal must
        /// already exist, so this is called only from configuraBalanca.
        /// </summary>
        private void SalvarConfig()
        {
            // Each serial setting is applied only when the INI text parses as the enum. Otherwise
            // the library's current value stays. Porta is always overwritten, even with an empty
            // value.
            if (Enum.TryParse<ACBrBALModelo>(iniCentralizador.IniReadValue("BALANCA", "MODELO"), out ACBrBALModelo modelo))
                bal.Config.Modelo = modelo;
            bal.Config.Porta = iniCentralizador.IniReadValue("BALANCA", "PORTA");
            // The baud rate is read from the key spelled BAUND. Enum.TryParse accepts a member
            // name or a numeric string, and a numeric string parses even when it matches no named
            // member.
            if (Enum.TryParse<SerialBaud>(iniCentralizador.IniReadValue("BALANCA", "BAUND"), out SerialBaud baud))
                bal.Config.Device.Baud = baud;
            if (Enum.TryParse<SerialDataBits>(iniCentralizador.IniReadValue("BALANCA", "DATABITS"), out SerialDataBits bitsDados))
                bal.Config.Device.Data = bitsDados;
            if (Enum.TryParse<SerialParity>(iniCentralizador.IniReadValue("BALANCA", "PARITY"), out SerialParity paridade))
                bal.Config.Device.Parity = paridade;
            if (Enum.TryParse<SerialStopBytes>(iniCentralizador.IniReadValue("BALANCA", "STOPBITS"), out SerialStopBytes bitsParada))
                bal.Config.Device.Stop = bitsParada;
            // Flow control and throttling are fixed here and are not read from the INI.
            bal.Config.Device.HandShake = SerialHandShake.hsNenhum;
            bal.Config.Device.MaxBandwidth = 0;
            bal.Config.Device.SendBytesCount = 0;
            bal.Config.Device.SendBytesInterval = 0;
            bal.Config.Device.SoftFlow = false;
            bal.Config.Device.HardFlow = false;
            // The settings are saved once more after the fixed values, so Ativar in
            // configuraBalanca uses the complete configuration.
            bal.ConfigGravar();
        }
        /// <summary>
        /// Switches whichever Button raised the event to the hand cursor.
        /// </summary>
        private void B_MouseHover(object sender, EventArgs e)
        {
            ((Button)sender).Cursor = Cursors.Hand;
        }
        /// <summary>
        /// Each button's Name is its table number. Clicking table 7, for example, opens comanda
        /// "7".
        /// </summary>
        private void b_Clique(object sender, EventArgs e)
        {           
            string comanda = ((Button)sender).Name;
            abreComanda(comanda);            
        }
        /// <summary>
        /// Encodes the XML text as UTF-8 and wraps it in a MemoryStream. It is static and public,
        /// so Load calls it through the class name. Encoding.GetBytes never adds a byte order mark.
        /// </summary>
        public static MemoryStream StringXmlToStreamUTF8(string strXml)
        {
            // The array allocated first is replaced by GetBytes, and the stream is rewound so
            // readers start at byte 0.
            byte[] bytes = new byte[strXml.Length];

            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();

            bytes = encoding.GetBytes(strXml);

            MemoryStream stream = new MemoryStream(bytes);

            stream.Seek(0, System.IO.SeekOrigin.Begin);

            return stream;
        }
        private void alteracomanda()
        {
            
        }
        
        /// <summary>
        /// This loop never ends. It is started from Load, so after each await it resumes on the UI
        /// thread, and the Invoke calls inside it run inline on that thread.
        /// </summary>
        private async Task alteracorcomandaAsync(string taskName, int interval)
        {
            // Counts the tables found free in the current cycle. It is reset at the start of each
            // cycle.
            int contador = 0;
            // Counts completed cycles across the whole session. It is never reset.
            int contadornfe = 0;

            while (true)
            {
                try
                {
                    // Totals are refreshed first. If this call throws, the catch skips the table,
                    // delivery, balcão and integration updates for this cycle.
                    atualizaTotais();
                    contador = 0;
                    // Starts at zero in every cycle, so the tab caption counts only the tables
                    // that are open now.
                    int mesasocupadas = 0;

                    // quantidademesas is parsed again on every iteration, so a change made through
                    // AlterarQuantidadeMesas takes effect on the next cycle. Each table costs one
                    // query per cycle.
                    for (int i = 1; i <= int.Parse(quantidademesas); i++)
                    {
                        conn.desconectar();
                        // The filter selects open comandas (situacao 'O') of this company whose
                        // number matches the current table, with the number compared as text.
                        string c = "select isnull(NumeroComanda,0) as NumeroComanda, isnull(NomeComanda,'') as NomeComanda, isnull(PediuConta, 'N') PediuConta, isnull(Total, 0) as TotalComanda from comandac where situacao = 'O' and NumeroComanda = '" + i.ToString() + "' and CodEmp = '" + Principal.parametros.CodEmpresaConsumer.ToString() + "'";
                        SqlCommand comando = new SqlCommand(c, conn.conectar());
                        conn.conectar();
                        SqlDataReader dr = comando.ExecuteReader();
                        // No open row for this number means the table is shown as free with a zero
                        // total.
                        if (!dr.HasRows)
                        {
                            string name;
                            MesaButton botao;
                            name = i.ToString();
                            // The lookup by Name relies on each button being named with its table
                            // number, as set in Load and in AplicarQuantidadeMesas.
                            botao = (MesaButton)floPanel.Controls[name];
                            // On the UI thread, Invoke runs the delegate at once. The captured i
                            // is therefore read before the loop moves on.
                            botao.Invoke((MethodInvoker)(() => botao.Atualizar(i, "", EstadoMesa.Livre, 0)));
                            contador = contador + 1;
                        }
                        else
                        {
                            // If several open rows share one number, each row updates the same
                            // button, so the last row read decides its state, and every row adds
                            // to mesasocupadas.
                            while (dr.Read())
                            {
                                // A row whose NumeroComanda is zero or less leaves the button
                                // unchanged.
                                if (Convert.ToInt32(dr["NumeroComanda"].ToString()) > 0)
                                {
                                    // PediuConta = 'S' marks the table as waiting for the bill.
                                    // Any other value marks it as occupied. Both cases count
                                    // toward mesasocupadas.
                                    if (dr["PediuConta"].ToString() == "S")
                                    {
                                        string numcomanda;
                                        MesaButton botao;
                                        numcomanda = dr["NumeroComanda"].ToString();
                                        // The row's number always equals i, because the query
                                        // filters on it. The lookup therefore finds the button
                                        // created for i.
                                        botao = (MesaButton)floPanel.Controls[numcomanda];
                                        // The lambda reads dr while the reader is still on the
                                        // current row. That works because Invoke completes before
                                        // Read moves to the next row.
                                        botao.Invoke((MethodInvoker)(() => botao.Atualizar(Convert.ToInt32(dr["NumeroComanda"]), dr["NomeComanda"].ToString(), EstadoMesa.ContaSolicitada, Convert.ToDecimal(dr["TotalComanda"]))));
                                        mesasocupadas = mesasocupadas + 1;
                                    }
                                    else
                                    {
                                        string numcomanda;
                                        MesaButton botao;
                                        numcomanda = dr["NumeroComanda"].ToString();
                                        botao = (MesaButton)floPanel.Controls[numcomanda];
                                        botao.Invoke((MethodInvoker)(() => botao.Atualizar(Convert.ToInt32(dr["NumeroComanda"]), dr["NomeComanda"].ToString(), EstadoMesa.Ocupada, Convert.ToDecimal(dr["TotalComanda"]))));
                                        mesasocupadas = mesasocupadas + 1;
                                    }
                                }
                                else
                                {
                                    string numcomanda;
                                    MesaButton botao;
                                    numcomanda = i.ToString();
                                    botao = (MesaButton)floPanel.Controls[numcomanda];
                                }
                            }
                        }
                        // The tab caption is rewritten on every table iteration with the running
                        // count of occupied tables, so it shows the final number once the loop
                        // completes.
                        tabMesas.Invoke((MethodInvoker)(() => tabMesas.Text = "          Mesas (" + mesasocupadas.ToString() + ")"));                        
                        // The connection is closed after each table, so the next iteration starts
                        // from a fresh conectar call.
                        conn.desconectar();
                    }
                    // The summary counts are read from the button states, so this call has to come
                    // after all buttons have been updated.
                    AtualizarResumoVisual();

                    // The INI is read again on every cycle, so changing DELIVERY or BALCAO takes
                    // effect without restarting.
                    if (ini.IniReadValue("CONSUMER", "DELIVERY") == "N") { }
                    else                   
                        buscadelivery();
                    
                    if (ini.IniReadValue("CONSUMER", "BALCAO") == "N") { }
                    else                    
                        buscaBalcao();
                    
                    // The button turns light yellow while the count query runs. buscaIntegracoes
                    // then sets the final colour.
                    btnIntegracao.BackColor = Color.LightYellow;
                    // buscaIntegracoes sets the final colour and caption, and plays the sound
                    // while orders are pending.
                    buscaIntegracoes();   

                    // The status bar shows how many polling cycles have completed.
                    toolConsultas.Text = contadornfe.ToString();
                    contadornfe = contadornfe + 1;

                }
                catch (Exception ex)
                {
                    // A failed cycle does not stop the loop. The modal message holds the loop
                    // until it is dismissed, and then the next cycle starts after the delay.
                    MessageBox.Show(ex.Message);
                }
                // The delay starts only after the cycle ends, so the real period is 3 seconds plus
                // the time the queries take.
                await Task.Delay(interval);                
            }
        }
        /// <summary>
        /// Reads how many imported orders are pending for the company and updates btnIntegracao.
        /// COUNT without GROUP BY returns one row, so the loop body runs once per call.
        /// </summary>
        public void buscaIntegracoes()
        {
            conn.desconectar();
            // Counts imported orders with Situacao 'P'. While any are pending, the button turns
            // yellow with the count, and the sound plays again on every polling cycle.
            string ConsInt = "select COUNT(Codigo) as Codigo from VendaIntegracaoC where Situacao = 'P' and CodEmp = '" + Principal.parametros.CodEmpresaConsumer.ToString() + "'";
            conn.conectar();
            SqlCommand comandoConsInt = new SqlCommand(ConsInt, conn.conectar());
            SqlDataReader drConsInt = comandoConsInt.ExecuteReader();
            if (drConsInt.HasRows)
            {
                while (drConsInt.Read())
                {
                    // For example, 3 pending orders set the caption to "Integração ( 3 )" and play
                    // the sound. A count of 0 restores the plain caption and the LightCyan colour.
                    if (int.Parse(drConsInt["Codigo"].ToString()) > 0)
                    {
                        btnIntegracao.BackColor = Color.Yellow;
                        btnIntegracao.Invoke((MethodInvoker)(() => btnIntegracao.Text = "Integração ( " + drConsInt["Codigo"].ToString() + " )"));
                        // SoundPlayer.Play plays asynchronously, so the polling cycle continues
                        // while the sound plays.
                        reproduzirsom();
                    }
                    else
                    {
                        btnIntegracao.BackColor = Color.LightCyan;
                        btnIntegracao.Invoke((MethodInvoker)(() => btnIntegracao.Text = "Integração"));
                    }
                }
            }
            else
            {
                btnIntegracao.BackColor = Color.LightCyan;
            }
            conn.desconectar();
        }
        private void reproduzirsom()
        {
            // The sound file path is fixed. If the file is missing, nothing plays and no error is
            // shown.
            string caminhoSom = @"C:\ObvaNo\novopedido.wav";
            // Verifica se o arquivo existe e reproduz o som
            if (File.Exists(caminhoSom))
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer(caminhoSom);
                player.Play();
            }
        }
        /// <summary>
        /// Called at the start of btnCaixa_Click, before the credentials prompt, so these updates
        /// run even if the operator then cancels the prompt.
        /// </summary>
        private void verificaCaomandaAbertaFechar()
        {
            conn.desconectar();
            int comandasabertas = 0;
            // The automatic close runs only when no table comanda (Tipo 'C') is open and both
            // order lists are empty. The list counts come from the last refresh.
            string c = "select COUNT(Codigo) Codigo from ComandaC where Situacao = 'O' and Tipo = 'C' and CodEmp = '" + Principal.parametros.CodEmpresaConsumer.ToString() + "'";
            conn.conectar();
            SqlCommand comandoconsulta = new SqlCommand(c, conn.conectar());
            SqlDataReader dr = comandoconsulta.ExecuteReader();
            while (dr.Read())
            {
                // COUNT returns a single row, so this loop assigns the count once.
                comandasabertas = int.Parse(dr["Codigo"].ToString());
            }
            conn.desconectar();
            if (comandasabertas == 0)
            {
                // The grids hold what the last refresh loaded. A section disabled in the INI is
                // never loaded, so its empty grid does not block the close.
                if (dgvDelivery.Rows.Count == 0)
                {
                    if (dgvBalcao.Rows.Count == 0)
                    {
                        conn.desconectar();
                        conn.conectar();
                        // Every unfinished comanda of the company is marked finalized first. Then
                        // any delivery ('D') or balcão ('B') comanda still open is set to Situacao
                        // 'L'.
                        comando.CommandText = "update ComandaC set Finalizado = 'S' where Finalizado = 'N' and codEmp = '" + Principal.parametros.CodEmpresaConsumer.ToString() + "'";
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        // para comandas de delivery
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "update ComandaC set Situacao = 'L' where Situacao = 'O' and codEmp = '" + Principal.parametros.CodEmpresaConsumer.ToString() + "' and (Tipo = 'D' or Tipo = 'B')";
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                }
            }
        }
        /// <summary>
        /// Sums SubTotal, Taxa and Total over the company's active comandas and writes each with
        /// two decimals into the three total text boxes. It is called only at the start of each
        /// polling cycle.
        /// </summary>
        private void atualizaTotais()
        {
            conn.desconectar();
            // The totals cover comandas that are either not finalized or still open. SUM over no
            // rows gives NULL, which isnull turns into 0.
            string c = "select isnull(sum(a.SubTotal),0) Produtos, isnull(sum(a.Taxa),0) Taxa, isnull(sum(a.Total),0) Total from comandac a where (a.Finalizado = 'N' or a.Situacao = 'O') and a.CodEmp = '" + Principal.parametros.CodEmpresaConsumer.ToString() + "'";
            SqlCommand comando = new SqlCommand(c, conn.conectar());
            conn.conectar();
            SqlDataReader dr = comando.ExecuteReader();
            while (dr.Read())
            {
                // The values pass through ToString and float.Parse, so parsing follows the current
                // culture's decimal separator.
                float subtotal = float.Parse(dr["Produtos"].ToString());
                float totaltaxa = float.Parse(dr["Taxa"].ToString());
                float totalgeral = float.Parse(dr["Total"].ToString());

                // N2 gives group separators and two decimals. For example, 1234.5 is shown as
                // 1,234.50 under an en-US culture.
                txbTotalProdutos.Invoke((MethodInvoker)(() => txbTotalProdutos.Text = subtotal.ToString("N2")));
                txbTotalTaxa.Invoke((MethodInvoker)(() => txbTotalTaxa.Text = totaltaxa.ToString("N2")));
                txbTotalGeral.Invoke((MethodInvoker)(() => txbTotalGeral.Text = totalgeral.ToString("N2")));
            }
            conn.desconectar();
        }
        /// <summary>
        /// Loads open delivery orders (Tipo 'D', not finalized) into dgvDelivery, updates the tab
        /// caption count and reconciles the card panel. Besides the polling loop, it runs after a
        /// new delivery is created and after a delivery card's dialog closes.
        /// </summary>
        private void buscadelivery()
        {
            // The query and the grid rebuild both run inside Invoke, on the grid's thread.
            dgvDelivery.Invoke((MethodInvoker)(() =>
            {
                // The grid is cleared and refilled each cycle. The cards are then reconciled from
                // it rather than rebuilt.
                dgvDelivery.Rows.Clear();
                int totaldel = 0;
                conn.desconectar();
                // The inner join leaves out comandas with no VendaC row. DataHoraCriacao is
                // formatted as dd/mm/yyyy by style 103, followed by hh:mi:ss, the first 8
                // characters of style 14.
                string c = "select c.Codigo, c.CodCliente, c.NomeCliente, c.Endereco, c.Telefone, CONVERT(VARCHAR(10), DataHoraCriacao, 103) + ' '  + convert(VARCHAR(8), DataHoraCriacao, 14) as DataHoraCriacao, c.CodVendedor, c.NomeVendedor, vc.TotalVenda, vc.TipoFiscal, c.Observacao from ComandaC as c inner join VendaC as vc on c.Codigo = vc.CodComandaC where Finalizado = 'N' and Tipo = 'D' and c.CodEmp = '" + Principal.parametros.CodEmpresaConsumer.ToString() + "'";
                SqlCommand comando = new SqlCommand(c, conn.conectar());
                conn.conectar();
                SqlDataReader dr = comando.ExecuteReader();
                while (dr.Read())
                {               
                    // The total is reformatted with N2 before it reaches the grid, so the cards
                    // and the dialog receive display text rather than a number.
                    float v = float.Parse(dr["TotalVenda"].ToString());
                    totaldel = totaldel + 1;
                    // The column order here is the order read back by index in AbrirPedidoCard and
                    // in the cards.
                    dgvDelivery.Rows.Add(dr["Codigo"].ToString(), Convert.ToInt32(dr["CodCliente"]), dr["NomeCliente"].ToString(), dr["Endereco"].ToString(), dr["Telefone"].ToString(), v.ToString("N2"), dr["DataHoraCriacao"].ToString(), "", dr["Observacao"].ToString(), dr["CodVendedor"].ToString(), dr["NomeVendedor"].ToString());
                    // Clearing the selection after each add keeps a newly added row from being
                    // shown as selected.
                    dgvDelivery.ClearSelection();
                }
                tabDelivery.Text = "          Delivery (" + totaldel.ToString() + ")";
                AtualizarCardsPedidos(dgvDelivery, true);
                conn.desconectar();
            }));
        }
        /// <summary>
        /// Loads open balcão orders (Tipo 'B', not finalized) into dgvBalcao, updates the tab
        /// caption and reconciles the balcão cards. It runs from the polling loop, after a new
        /// balcão order and after a balcão card's dialog closes.
        /// </summary>
        private void buscaBalcao()
        {
            dgvBalcao.Invoke((MethodInvoker)(() =>
            {
                dgvBalcao.Rows.Clear();
                int totalbalcao = 0;
                conn.desconectar();
                // Besides the columns used for delivery, this query also reads NomeComanda, which
                // is used below when there is no client name.
                string c = "select c.Codigo, c.CodCliente, c.NomeCliente, c.Endereco, c.Telefone, CONVERT(VARCHAR(10), DataHoraCriacao, 103) + ' '  + convert(VARCHAR(8), DataHoraCriacao, 14) as DataHoraCriacao, c.CodVendedor, c.NomeVendedor, vc.TotalVenda, vc.TipoFiscal, c.Observacao, c.NomeComanda from ComandaC as c inner join VendaC as vc on c.Codigo = vc.CodComandaC where Finalizado = 'N' and Tipo = 'B' and c.CodEmp = '" + Principal.parametros.CodEmpresaConsumer.ToString() + "'";
                SqlCommand comando = new SqlCommand(c, conn.conectar());
                conn.conectar();
                SqlDataReader dr = comando.ExecuteReader();
                while (dr.Read())
                {
                    float v = float.Parse(dr["TotalVenda"].ToString());
                    totalbalcao = totalbalcao + 1;
                    string nomecliente = dr["NomeCliente"].ToString();
                    // When a balcão order has no client name, the comanda name is shown instead.
                    if (nomecliente == "") nomecliente = dr["NomeComanda"].ToString();

                    // The column order here is the order read back by index in AbrirPedidoCard.
                    dgvBalcao.Rows.Add(dr["Codigo"].ToString(), v.ToString("N2"), dr["CodCliente"].ToString(), nomecliente, dr["DataHoraCriacao"].ToString(), "", dr["Observacao"].ToString());
                    dgvBalcao.ClearSelection();
                }
                tabBalcao.Text = "          Balcão (" + totalbalcao.ToString() + ")";
                AtualizarCardsPedidos(dgvBalcao, false);
                conn.desconectar();
            }));
        }
        /// <summary>
        /// Enter is marked as handled at form level. With KeyPreview on, it does not reach the
        /// focused control as a key press.
        /// </summary>
        private void Consumer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
                return;
            }
        }

        private void txbComandaMesa_KeyDown_1(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Opens the comanda dialog for a table number given as text. Convert.ToInt32 throws on
        /// non-numeric text, and the catch shows that message.
        /// </summary>
        private void abreComanda(string numerocomanda)
        {
            // Only one LancamentoComandaMesa can be open at a time. Lookup by name assumes the
            // form's Name equals its type name.
            if (Application.OpenForms.OfType<LancamentoComandaMesa>().Count() > 0)
                Application.OpenForms["LancamentoComandaMesa"].BringToFront();
            else
            {
                Principal.parametros.qualtelaabriu = "CONSUMER";
                Principal.parametros.nome = "";
                try
                {
                    IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
                    string terminal = ini.IniReadValue("CAIXA", "Terminal");
                    LancamentoComandaMesa lancom = new LancamentoComandaMesa(emitesat, bal, posPrinter, false, false);
                    // The table number is passed through the shared parametros rather than the
                    // constructor, and it is set before ShowDialog.
                    Principal.parametros.codigocomanda = Convert.ToInt32(numerocomanda);
                    lancom.ShowDialog();
                    // Focus returns to the comanda box after the modal dialog closes, ready for
                    // the next number.
                    txbComandaMesa.Focus();
                }
                catch (Exception exe)
                {
                    MessageBox.Show(exe.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// posPrinter is disposed only under the same condition in which Load created it.
        /// </summary>
        private void Consumer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (impressaocentralizador == "S")
            {
                posPrinter.Dispose();
                posPrinter = null;
            }
        }
        private void btnCaixa_Click(object sender, EventArgs e)
        {
            verificaCaomandaAbertaFechar();
            // The shared credential fields are cleared first, so values from an earlier prompt
            // cannot pass as a new entry.
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            Principal.UsuarioSenha usuarioSenha = new Principal.UsuarioSenha("Fechar o Caixa");
            usuarioSenha.ShowDialog();

            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;
            // Both fields empty means the credentials dialog was cancelled.
            if (usuario == "" && senha == "")
                return;
            Principal.Classes.buscaPermissaoUsuario BPU = new Principal.Classes.buscaPermissaoUsuario();
            // Only the exact value "N" is treated as a denial. Any other returned value lets the
            // dialog open.
            string verificapermissao = BPU.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA");
            if (verificapermissao == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The flag is reset before the dialog, so only a close made in this dialog makes
                // the application exit.
                Principal.parametros.fechoucaixa = false;
                Principal.Caixa caixa = new Principal.Caixa(Principal.parametros.CodEmpresaConsumer, Principal.parametros.empresaconsumer, Principal.parametros.usuarioConsumer, posPrinter);
                caixa.ShowDialog();
                // If the cash register was closed in the dialog, the application exits.
                if (Principal.parametros.fechoucaixa)
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Uses the same ABRIR_CAIXA permission as closing the cash register.
        /// </summary>
        private void btnAcrescimo_Click(object sender, EventArgs e)
        {            
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            Principal.UsuarioSenha usuarioSenha = new Principal.UsuarioSenha("Acréscimo no Caixa");
            usuarioSenha.ShowDialog();

            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;
            if (usuario == "" && senha == "")
                return;
            Principal.Classes.buscaPermissaoUsuario BPU = new Principal.Classes.buscaPermissaoUsuario();
            string verificapermissao = BPU.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA");
            if (verificapermissao == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Principal.AcrescimoCaixa acrescimo = new Principal.AcrescimoCaixa(usuario, Principal.parametros.CodEmpresaConsumer, posPrinter);
                // Show opens the dialog modeless, so the main screen and its polling keep running
                // while it is open.
                acrescimo.Show();
            }
        }
        /// <summary>
        /// Asks for credentials and then checks the RETIRADA_CAIXA permission, which is separate
        /// from the one used for opening and closing the cash register.
        /// </summary>
        private void btnRetirada_Click(object sender, EventArgs e)
        {
            Principal.parametros.permissaousuario = "";
            Principal.parametros.permissaosenha = "";
            Principal.UsuarioSenha usuarioSenha = new Principal.UsuarioSenha("Retirada do Caixa");
            usuarioSenha.ShowDialog();

            string usuario = Principal.parametros.permissaousuario;
            string senha = Principal.parametros.permissaosenha;
            if (usuario == "" && senha == "")
                return;
           
            Principal.Classes.buscaPermissaoUsuario BPU = new Principal.Classes.buscaPermissaoUsuario();
            string verificapermissao = BPU.permissaoUsuario("PermRetiradaCaixa", "PERMISSAO", "RETIRADA_CAIXA", usuario, senha, "VENDAS", "PERMITE REALIZAR RETIRADA (SANGRIA) DO CAIXA");
            if (verificapermissao == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Principal.RetiradaCaixa acrescimo = new Principal.RetiradaCaixa(usuario, Principal.parametros.CodEmpresaConsumer, posPrinter);
                // Like acréscimo, the dialog opens modeless.
                acrescimo.Show();
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void dgvDelivery_DoubleClick(object sender, EventArgs e)
        {
            // The selected row is copied into the same structure the cards use, so a double-click
            // and a card click open the same dialog.
            if (dgvDelivery.SelectedRows.Count > 0) AbrirPedidoCard(CopiarPedido(dgvDelivery, dgvDelivery.SelectedRows[0], true));
        }

        private void btnNovoBalcao_Click(object sender, EventArgs e)
        {
        }       

        /// <summary>
        /// This check uses the logged-in user's stored credentials instead of asking for a
        /// password.
        /// </summary>
        private void btnCadCliente_Click(object sender, EventArgs e)
        {
            Principal.Classes.buscaPermissaoUsuario BPU = new Principal.Classes.buscaPermissaoUsuario();
            string verificaPermissao = BPU.permissaoUsuario("cliente", "MODULO", "CLIENTE", Principal.parametros.usuarioConsumer, Principal.parametros.senhaUsuarioConsumer, "CADASTROS", 
                "ACESSAR APLICAÇÃO DE CADASTRO DE CLIENTES");
            if (verificaPermissao == "N")
            {                
                MessageBox.Show("Usuário não tem permissão para acessar o cadastro do cliente!");
            }
            else
            {
                Principal.frmCliente fr = new Principal.frmCliente(Principal.parametros.CodEmpresaConsumer, "");
                fr.ShowDialog();
            }
        }

        private void dgvBalcao_DoubleClick(object sender, EventArgs e)
        {
            // Uses the balcão column layout, by passing false to CopiarPedido.
            if (dgvBalcao.SelectedRows.Count > 0) AbrirPedidoCard(CopiarPedido(dgvBalcao, dgvBalcao.SelectedRows[0], false));
        }

        /// <summary>
        /// Opens the sales search with no permission check, passing "pdv", the current SAT flag and
        /// the printer.
        /// </summary>
        private void btnConsultarVendas_Click(object sender, EventArgs e)
        {
            Principal.BuscaVendas buscavendas = new Principal.BuscaVendas("pdv", Principal.parametros.CodEmpresaConsumer, Principal.parametros.empresaconsumer,
                Principal.parametros.usuarioConsumer, emitesat, posPrinter);
            buscavendas.ShowDialog();
        }

        private void btnCadastroProduto_Click(object sender, EventArgs e)
        {
            Principal.Classes.buscaPermissaoUsuario BPU = new Principal.Classes.buscaPermissaoUsuario();
            string verificaPermissao = BPU.permissaoUsuario("Produtos", "MODULO", "PRODUTOS", Principal.parametros.usuarioConsumer, Principal.parametros.senhaUsuarioConsumer, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE PRODUTOS");
            if (verificaPermissao == "N")
            {                
                MessageBox.Show("Usuário não tem permissão para acessar o cadastro do produto!");
            }
            else
            {
                // The product form is opened with empty arguments and the company code.
                Principal.Produto pr = new Principal.Produto(null, null, null, null, 0, null, Principal.parametros.CodEmpresaConsumer, false);
                pr.ShowDialog();
            }
        }

        /// <summary>
        /// Two checks run in sequence. The first decides access to the module, the second decides
        /// permission to settle receivables, and both must pass.
        /// </summary>
        private void btnBaixaReceber_Click(object sender, EventArgs e)
        {
            Principal.Classes.buscaPermissaoUsuario BPU = new Principal.Classes.buscaPermissaoUsuario();
            string verificaPermissao = BPU.permissaoUsuario("BaixaReceber", "MODULO", "BAIXA_RECEBER", Principal.parametros.usuarioConsumer, Principal.parametros.senhaUsuarioConsumer, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BAIXA A RECEBER");
            if (verificaPermissao == "N")
            {
                MessageBox.Show("Usuário não tem permissão para acessar a aplicação!");
            }
            else
            {
                string verificaPermissaoCadUsuario = BPU.permissaoUsuario("PermBaixarReceber", "PERMISSAO", "BAIXAR_RECEBER", Principal.parametros.usuarioConsumer, Principal.parametros.senhaUsuarioConsumer, 
                    "FINANCEIRO", "PERMITE BAIXAR CONTAS A RECEBER NA TELA DE BAIXA");

                if (verificaPermissaoCadUsuario == "N")
                {
                    MessageBox.Show("Usuário não tem permissão para baixar contas a receber!");
                }
                else
                {
                    Principal.BaixaReceber BR = new Principal.BaixaReceber(Principal.parametros.CodEmpresaConsumer, posPrinter, false);
                    BR.ShowDialog();
                }
            }
        }

        private void btnListarConsumer_Click(object sender, EventArgs e)
        {
            global::Consumer.Aplicacoes.ListagemComanda listagem = new global::Consumer.Aplicacoes.ListagemComanda();
            listagem.ShowDialog();
        }

        private void btnIntegracao_Click(object sender, EventArgs e)
        {
            // The Terminal value comes from CAIXA in Parametros.ini. In per-user cash mode, Load
            // wrote the user's Codigo there.
            string terminal = ini.IniReadValue("CAIXA", "Terminal");
            Principal.Aplicacoes.ImportarPedidoPDV importar = new Principal.Aplicacoes.ImportarPedidoPDV(terminal, posPrinter, ACBrNFe, 
                Principal.parametros.CodEmpresaConsumer, Principal.parametros.usuarioConsumer);
            importar.ShowDialog();
        }

        private void contasAPagarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.ContasPagar contaspagar = new Principal.ContasPagar(Principal.parametros.usuarioConsumer, Principal.parametros.CodEmpresaConsumer, "");
            contaspagar.ShowDialog();
        }

        private void iToolStripMenuItem_Click(object sender, EventArgs e)
        {
            global::Consumer.Aplicacoes.EtiquetaComanda listagem = new global::Consumer.Aplicacoes.EtiquetaComanda();
            listagem.ShowDialog();
        }

        private void txbComandaMesa_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is handled here on KeyDown. Separately, the form's KeyPress handler swallows
            // the Enter character.
            if (e.KeyCode == Keys.Return)
            {
                if (txbComandaMesa.Text != "")
                {                    
                    string comanda = txbComandaMesa.Text;
                    // A leading "$" is stripped, and the rest must be a positive number. For
                    // example, "$12" becomes "12". After that, both forms must be no greater than
                    // the number of tables shown.
                    bool balcao = txbComandaMesa.Text.ToCharArray()[0].ToString() == "$";
                    if (balcao == true)
                    {
                        comanda = txbComandaMesa.Text.Remove(0, 1);
                        try
                        {
                            // Non-numeric input returns silently, and the text is left in the box.
                            if (int.Parse(comanda) <= 0)
                                return;
                        }
                        catch
                        {
                            comanda = "";
                            return;
                        }                                                    
                    }
                    try
                    {
                        // Without "$", text that is not a number reaches this parse and returns
                        // silently, leaving the text in the box.
                        if (int.Parse(comanda) > int.Parse(quantidademesas))
                            return;
                    }
                    catch
                    {
                        comanda = "";
                        return;
                    }

                    if (comanda != "")
                    {
                        // "0" or a negative number passes the check above but stops here. For
                        // example, "0" opens nothing.
                        if (Convert.ToInt32(comanda) >= 1)
                        {
                            if (Convert.ToInt32(comanda) > int.Parse(quantidademesas))
                                return;
                            // Unlike abreComanda, this path does not look for an already open
                            // LancamentoComandaMesa and does not set qualtelaabriu or nome.
                            LancamentoComandaMesa lancom = new LancamentoComandaMesa(emitesat, bal, posPrinter, false, false);
                            Principal.parametros.codigocomanda = Convert.ToInt32(comanda);
                            lancom.ShowDialog();
                            // The box is cleared only after a dialog has been shown. Rejected
                            // entries stay in it.
                            txbComandaMesa.Text = "";
                        }
                    }
                }
            }
        }

        private void btnNovoBalcao_Click_1(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<LancamentoComandaMesa>().Count() > 0)
                Application.OpenForms["LancamentoComandaMesa"].BringToFront();
            else
            {
                // The Balcão page is selected first, so the new order appears in the list the
                // operator is looking at.
                tabComanda.SelectedTab = tabBalcao;
                Principal.parametros.qualtelaabriu = "CONSUMER";
                Principal.parametros.nome = "";
                try
                {

                    IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
                    string terminal = ini.IniReadValue("CAIXA", "Terminal");
                    // The trailing flags differ from the delivery handler. Here the last one is
                    // true, and there the one before it is true.
                    LancamentoComandaMesa lancom = new LancamentoComandaMesa(emitesat, bal, posPrinter, false, true);
                    conn.desconectar();
                    // The new number is MAX(NumeroComanda)+1 across all of ComandaC, with 200 as
                    // the floor. For example, a maximum of 57 gives 58, which becomes 200, while a
                    // maximum of 250 gives 251.
                    string c = "select isnull(MAX(numerocomanda) + 1,1) as NumeroComanda from ComandaC";
                    SqlCommand comanda = new SqlCommand(c, conn.conectar());
                    conn.conectar();
                    SqlDataReader drcomanda = comanda.ExecuteReader();
                    if (drcomanda.Read())
                    {
                        int numcomanda = int.Parse(drcomanda["NumeroComanda"].ToString());
                        if (numcomanda < 200)
                            Principal.parametros.codigocomanda = 200;
                        else
                            Principal.parametros.codigocomanda = numcomanda;
                    }
                    lancom.ShowDialog();
                }
                catch (Exception exe)
                {
                    // After an error is shown, the balcão list is still reloaded below.
                    MessageBox.Show(exe.Message);
                }
                // The list is refreshed after the dialog, so the new balcão order shows without
                // waiting for the polling cycle.
                buscaBalcao();
            }
        }

        private void btnNovoDelivery_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<LancamentoComandaMesa>().Count() > 0)
                Application.OpenForms["LancamentoComandaMesa"].BringToFront();
            else
            {              
                // The Delivery page is selected first, so the new order appears in view once the
                // dialog closes.
                tabComanda.SelectedTab = tabDelivery;
                Principal.parametros.qualtelaabriu = "CONSUMER";
                Principal.parametros.nome = "";
                try
                {

                    IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
                    string terminal = ini.IniReadValue("CAIXA", "Terminal");
                    // This dialog is created before the comanda number is read and stored in
                    // parametros, and it is shown after that.
                    LancamentoComandaMesa lancom = new LancamentoComandaMesa(emitesat, bal, posPrinter, true, false);
                    conn.desconectar();
                    // This uses the same numbering as for balcão: MAX+1 over all of ComandaC,
                    // never below 200.
                    string c = "select isnull(MAX(numerocomanda) + 1,1) as NumeroComanda from ComandaC";
                    SqlCommand comanda = new SqlCommand(c, conn.conectar());
                    conn.conectar();
                    SqlDataReader drcomanda = comanda.ExecuteReader();
                    if (drcomanda.Read())
                    {

                        int numcomanda = int.Parse(drcomanda["NumeroComanda"].ToString());
                        if (numcomanda < 200)
                            Principal.parametros.codigocomanda = 200;
                        else
                            Principal.parametros.codigocomanda = numcomanda;
                    }
                    lancom.ShowDialog();
                }
                catch (Exception exe)
                {
                    // After an error is shown, the delivery list is still reloaded below.
                    MessageBox.Show(exe.Message);
                }
                // The list is refreshed after the dialog, so the new delivery order shows without
                // waiting for the polling cycle.
                buscadelivery();
            }
        }

        /// <summary>
        /// Opens the agenda dialog modally. Load hides this button when the agenda parameter is
        /// "N".
        /// </summary>
        private void btnAgenda_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.Agenda agenda = new Principal.Aplicacoes.Agenda();
            agenda.ShowDialog();
        }

        /// <summary>
        /// Each panel is created only once, so AtualizarCardsPedidos can call this on every
        /// refresh.
        /// </summary>
        private void PrepararCardsPedidos()
        {
            if (painelCardsDelivery == null) painelCardsDelivery = CriarPainelPedidos(dgvDelivery);
            if (painelCardsBalcao == null) painelCardsBalcao = CriarPainelPedidos(dgvBalcao);
        }

        private FlowLayoutPanel CriarPainelPedidos(DataGridView grid)
        {
            FlowLayoutPanel painel = new FlowLayoutPanel();
            // The panel name is the grid name with a prefix, for example cards_dgvDelivery.
            painel.Name = "cards_" + grid.Name;
            // The card panel takes the grid's place, extending to 8 px short of the parent's right
            // edge with a minimum width of 100. The grid stays hidden as the data source for the
            // cards.
            painel.Bounds = new Rectangle(grid.Left, grid.Top, Math.Max(100, grid.Parent.ClientSize.Width - grid.Left - 8), grid.Height);
            // Copying the grid's anchors makes the panel resize with the tab page in the same way.
            painel.Anchor = grid.Anchor;
            painel.AutoScroll = true;
            // TopDown without wrapping gives a single column of cards that scrolls vertically.
            painel.WrapContents = false;
            painel.FlowDirection = FlowDirection.TopDown;
            painel.Padding = new Padding(2);
            painel.BackColor = Color.FromArgb(244, 247, 250);
            grid.Visible = false;
            // The panel goes into the grid's parent, the tab page, so removing a tab page also
            // removes its cards.
            grid.Parent.Controls.Add(painel);
            painel.BringToFront();
            // Card widths are recalculated whenever the panel is resized.
            painel.SizeChanged += (s, a) => AjustarLinhasDelivery(painel);
            return painel;
        }

        /// <summary>
        /// Gives every card on one panel the same width. It runs on panel resize and after each
        /// reconciliation.
        /// </summary>
        private void AjustarLinhasDelivery(FlowLayoutPanel painel)
        {
            // Card width is the panel width minus padding, an 8 px margin and a scrollbar, with a
            // floor of 420. For example, 1000 − 4 − 8 − 17 = 971.
            int larguraCards = Math.Max(420, painel.ClientSize.Width - painel.Padding.Horizontal - 8 - SystemInformation.VerticalScrollBarWidth);
            foreach (PedidoCard card in painel.Controls.OfType<PedidoCard>()) card.AjustarLargura(larguraCards);
        }

        /// <summary>
        /// Copies every cell of one grid row as text, together with its column header. The delivery
        /// flag decides which column layout AbrirPedidoCard assumes.
        /// </summary>
        private static PedidoCardDados CopiarPedido(DataGridView grid, DataGridViewRow linha, bool delivery)
        {
            PedidoCardDados dados = new PedidoCardDados();
            dados.Delivery = delivery;
            dados.Valores = new string[grid.Columns.Count];
            dados.Titulos = new string[grid.Columns.Count];
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                // Each cell is copied as text together with its header. A null cell becomes an
                // empty string.
                dados.Valores[i] = Convert.ToString(linha.Cells[i].Value);
                dados.Titulos[i] = grid.Columns[i].HeaderText;
            }
            return dados;
        }

        /// <summary>
        /// Reconciles one card panel with its grid. Existing cards are matched by key and updated,
        /// new ones are created, and leftovers are removed, so cards are not rebuilt on every 3
        /// second cycle.
        /// </summary>
        private void AtualizarCardsPedidos(DataGridView grid, bool delivery)
        {
            PrepararCardsPedidos();
            FlowLayoutPanel painel = delivery ? painelCardsDelivery : painelCardsBalcao;
            // Cards already on screen are indexed by their Chave so they can be reused. The Chave
            // is unique because each one carries a sequence suffix, which keeps ToDictionary from
            // throwing when the same order code appears twice.
            Dictionary<string, PedidoCard> existentes = painel.Controls.OfType<PedidoCard>().ToDictionary(c => c.Dados.Chave);
            Dictionary<string, int> contador = new Dictionary<string, int>();
            painel.SuspendLayout();
            try
            {
                int ordem = 0;
                foreach (DataGridViewRow linha in grid.Rows)
                {
                    // IsNewRow is skipped so the placeholder row never produces a card.
                    if (linha.IsNewRow) continue;
                    PedidoCardDados dados = CopiarPedido(grid, linha, delivery);
                    // The order code comes from column 0 of either grid.
                    string numero = dados.Valor(0);
                    int seq;
                    // For a code not seen yet, TryGetValue leaves seq at 0.
                    contador.TryGetValue(numero, out seq);
                    contador[numero] = seq + 1;
                    // The key is the order code plus how many times that code has appeared so far.
                    // For example, two rows with code 15 become "15:0" and "15:1", and a single
                    // row with code 16 becomes "16:0".
                    dados.Chave = numero + ":" + seq.ToString();
                    PedidoCard card;
                    // A matched card is updated in place and removed from the dictionary. Whatever
                    // is left in the dictionary after the loop is obsolete.
                    if (existentes.TryGetValue(dados.Chave, out card)) { existentes.Remove(dados.Chave); card.Atualizar(dados); }
                    else
                    {
                        card = new PedidoCard(dados);
                        // The Abrir handler is attached only when the card is created. Reused
                        // cards keep their handler, so it is never attached twice.
                        card.Abrir += (sender, e) => AbrirPedidoCard(((PedidoCard)sender).Dados);
                        painel.Controls.Add(card);
                    }
                    // Keeps the cards in the same order as the grid rows. The index is changed
                    // only when it differs, to avoid needless relayout.
                    if (painel.Controls.GetChildIndex(card) != ordem) painel.Controls.SetChildIndex(card, ordem);
                    ordem++;                    
                }
                // Cards whose key no longer appears in the grid are removed and disposed, so
                // finished orders disappear from the panel.
                foreach (PedidoCard obsoleto in existentes.Values)
                {
                    painel.Controls.Remove(obsoleto);
                    obsoleto.Dispose();
                }
            }
            finally
            {
                painel.ResumeLayout(true);
            }
            // Widths are set after layout resumes, so new cards get the same width as the reused
            // ones.
            AjustarLinhasDelivery(painel);
        }

        /// <summary>
        /// Opens the finalize dialog for one order and reloads its list afterwards. Both the cards
        /// and the grid double-click handlers call it.
        /// </summary>
        private void AbrirPedidoCard(PedidoCardDados dados)
        {
            // Guards against reentry. A second click while FinalizarDelivery is still open would
            // otherwise open another dialog for the same or a different order.
            if (dados == null || abrindoPedidoCard) return;
            abrindoPedidoCard = true;
            try
            {
                // Constructor arguments are taken by grid column index, so they must match the
                // column order used in buscadelivery and buscaBalcao. For delivery, 0 is the code,
                // 1 is CodCliente, 2 is the client name, 5 is the value, 7 is the Pgto column and
                // 10 is NomeVendedor. For balcão, 0 is the code, 1 is the value, 2 is CodCliente,
                // 3 is the client name and 5 is the Pagamento column.
                using (global::Consumer.Aplicacoes.FinalizarDelivery fdel = dados.Delivery
                    ? new global::Consumer.Aplicacoes.FinalizarDelivery(dados.Valor(0), dados.Valor(2), dados.Valor(10), dados.Valor(5), dados.Valor(1), dados.Valor(7), true, false)
                    : new global::Consumer.Aplicacoes.FinalizarDelivery(dados.Valor(0), dados.Valor(3), "", dados.Valor(1), dados.Valor(2), dados.Valor(5), false, true))
                { fdel.ShowDialog(); }
                // The list is reloaded after the dialog closes, so an order finalized there leaves
                // the cards at once instead of on the next polling cycle.
                if (dados.Delivery) buscadelivery(); else buscaBalcao();
            }
            catch (Exception exe) { MessageBox.Show("Não foi possível abrir o pedido: " + exe.Message); }
            finally { abrindoPedidoCard = false; }
        }

        private void PrepararBotoesNovosPedidos()
        {
            // The F5 and F6 hints shown on these buttons match the keys handled in ProcessCmdKey.
            EstiloBotaoNovo.Aplicar(btnNovoDelivery, "Novo Delivery", "F5", Color.FromArgb(37, 99, 235), Color.FromArgb(29, 78, 180));
            EstiloBotaoNovo.Aplicar(btnNovoBalcao, "Novo Balcão", "F6", Color.FromArgb(13, 148, 136), Color.FromArgb(15, 110, 104));
            // The hint label now refers to the cards, which replace the double-click grid.
            label2.Text = "Clique no pedido para abrir";
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F5 and F6 act only when the matching tab page was kept and its button is enabled.
            // Returning true stops the key from going any further.
            if (keyData == Keys.F5 && btnNovoDelivery.Enabled && tabComanda.TabPages.Contains(tabDelivery))
            {
                btnNovoDelivery_Click(btnNovoDelivery, EventArgs.Empty);
                return true;
            }
            if (keyData == Keys.F6 && btnNovoBalcao.Enabled && tabComanda.TabPages.Contains(tabBalcao))
            {
                btnNovoBalcao_Click_1(btnNovoBalcao, EventArgs.Empty);
                return true;
            }
            // Any other key, or F5/F6 when its condition fails, goes on to normal handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Restyles the designer controls and builds the totals panels and the table summary strip.
        /// It runs in the constructor, before Load.
        /// </summary>
        private void AplicarVisualConsumer()
        {
            // Layout is suspended while many controls change, and the finally block resumes it
            // even if a step throws.
            SuspendLayout();
            try
            {
                BackColor = VisualConsumer.Painel;
                VisualConsumer.Lateral(panel1);
                VisualConsumer.Lateral(panel2);
                floPanel.BackColor = VisualConsumer.Painel;
                tabMesas.BackColor = VisualConsumer.Painel;
                tabDelivery.BackColor = VisualConsumer.Painel;
                tabBalcao.BackColor = VisualConsumer.Painel;
                statusStrip1.BackColor = VisualConsumer.AzulLateral;
                statusStrip1.ForeColor = Color.FromArgb(190, 210, 235);
                menuStrip1.BackColor = VisualConsumer.AzulLateral;
                menuStrip2.BackColor = VisualConsumer.AzulLateral;
                foreach (ToolStripMenuItem item in menuStrip1.Items.OfType<ToolStripMenuItem>()) item.ForeColor = Color.White;
                foreach (ToolStripMenuItem item in menuStrip2.Items.OfType<ToolStripMenuItem>()) item.ForeColor = Color.White;

                // The newline splits the caption over two lines above the comanda box.
                label1.Text = "ABRIR\nCOMANDA";
                label1.ForeColor = Color.FromArgb(141, 194, 255);
                txbComandaMesa.BackColor = Color.FromArgb(229, 240, 255);
                txbComandaMesa.ForeColor = Color.FromArgb(23, 53, 91);
                txbComandaMesa.BorderStyle = BorderStyle.FixedSingle;
                
                // Each side button gets a caption, an icon key and a colour. Only Integração
                // passes true as the last argument.
                VisualConsumer.Acao(btnCadCliente, "Clientes", "cliente", Color.FromArgb(8, 145, 178), false);
                VisualConsumer.Acao(btnCadastroProduto, "Produtos", "produto", Color.FromArgb(124, 90, 210), false);
                VisualConsumer.Acao(btnCaixa, "Fechar caixa", "caixa", Color.FromArgb(16, 145, 116), false);
                VisualConsumer.Acao(btnRetirada, "Retirada", "retirada", Color.FromArgb(220, 75, 111), false);
                VisualConsumer.Acao(btnAcrescimo, "Acréscimo", "acrescimo", Color.FromArgb(208, 133, 27), false);
                VisualConsumer.Acao(btnConsultarVendas, "Vendas", "vendas", Color.FromArgb(46, 115, 219), false);
                VisualConsumer.Acao(btnBaixaReceber, "Recebimentos", "receber", Color.FromArgb(20, 154, 128), false);
                VisualConsumer.Acao(btnListarConsumer, "Listar comandas", "lista", Color.FromArgb(135, 91, 214), false);
                VisualConsumer.Acao(btnIntegracao, "Integração", "integracao", Color.FromArgb(225, 124, 42), true);
                VisualConsumer.Acao(btnAgenda, "Agenda", "agenda", Color.FromArgb(12, 153, 177), false);

                // Each total is shown in a new panel that takes over the place of its label and
                // text box.
                AdicionarTotalVisual(txbTotalProdutos, label3, "Produtos", Color.FromArgb(62, 120, 207), false);
                AdicionarTotalVisual(txbTotalTaxa, label4, "Taxas", Color.FromArgb(136, 97, 204), false);
                AdicionarTotalVisual(txbTotalGeral, label5, "Total geral", Color.FromArgb(37, 99, 195), true);

                // The summary strip is added to the form rather than to a tab, so it stays over
                // the tab header row whichever page is selected.
                resumoVisual = new Panel { BackColor = Color.White, Height = 28 };
                resumoLivres = new ResumoVisual(Color.FromArgb(31, 98, 192), Color.FromArgb(224, 238, 255));
                resumoOcupadas = new ResumoVisual(Color.FromArgb(185, 44, 76), Color.FromArgb(255, 228, 234));
                resumoContas = new ResumoVisual(Color.FromArgb(146, 85, 0), Color.FromArgb(255, 238, 198));
                resumoVisual.Controls.Add(resumoLivres);
                resumoVisual.Controls.Add(resumoOcupadas);
                resumoVisual.Controls.Add(resumoContas);
                Controls.Add(resumoVisual);
                resumoVisual.BringToFront();
                // The strip is repositioned whenever the tab control changes size, since it
                // follows the tab control's right edge.
                tabComanda.SizeChanged += (s, e) => PosicionarResumoVisual();
                PosicionarResumoVisual();
                // In the constructor floPanel has no table buttons yet, so all three badges start
                // at 0.
                AtualizarResumoVisual();
            }
            finally { ResumeLayout(true); }
        }

        /// <summary>
        /// Builds one total panel from an existing text box and title. The old box and label stay
        /// in panel2 but are hidden.
        /// </summary>
        private void AdicionarTotalVisual(TextBox campo, Label rotulo, string titulo, Color cor, bool principal)
        {
            TotalVisual total = new TotalVisual(campo, titulo, cor, principal);
            // Each total panel takes the old label's top position and is 47 px high, stretching
            // across panel2 with 8 px margins.
            total.SetBounds(8, rotulo.Top, Math.Max(80, panel2.ClientSize.Width - 16), 47);
            total.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // atualizaTotais keeps writing into this box after it is hidden.
            campo.Visible = false;
            rotulo.Visible = false;
            panel2.Controls.Add(total);
            total.BringToFront();
        }

        /// <summary>
        /// Places the strip and its three badges. With the designer size, tabComanda is at x 106
        /// with width 1115, so Right is 1221 and the strip starts at 723.
        /// </summary>
        private void PosicionarResumoVisual()
        {
            if (resumoVisual == null) return;
            // The summary is hidden when tabComanda is narrower than 920 px. Its 490 px strip sits
            // 8 px from the tab control's right edge.
            resumoVisual.Visible = tabComanda.Width >= 920;
            resumoVisual.SetBounds(tabComanda.Right - 498, tabComanda.Top + 3, 490, 28);
            // Badge widths and the 8 px gaps add up to the strip width: 148 + 8 + 168 + 8 + 158 =
            // 490.
            resumoLivres.SetBounds(0, 0, 148, 28);
            resumoOcupadas.SetBounds(156, 0, 168, 28);
            resumoContas.SetBounds(332, 0, 158, 28);
        }

        private void AtualizarResumoVisual()
        {
            // Also returns after the form is disposed, so a late call cannot touch disposed
            // badges.
            if (resumoVisual == null || resumoVisual.IsDisposed) return;
            // Counts are taken from the button states, so they reflect the last polling cycle.
            MesaButton[] mesas = floPanel.Controls.OfType<MesaButton>().ToArray();
            resumoLivres.Atualizar("LIVRES   " + mesas.Count(b => b.EstadoAtual == EstadoMesa.Livre));
            resumoOcupadas.Atualizar("OCUPADAS   " + mesas.Count(b => b.EstadoAtual == EstadoMesa.Ocupada));
            resumoContas.Atualizar("CONTA PEDIDA   " + mesas.Count(b => b.EstadoAtual == EstadoMesa.ContaSolicitada));
        }

        /// <summary>
        /// Hooks floPanel and form events so the button size follows the panel's size and button
        /// count.
        /// </summary>
        private void ConfigurarGradeAdaptativa()
        {
            // A size change and any button added or removed all route through the scheduler, never
            // straight to the resize.
            floPanel.ClientSizeChanged += (s, e) => AgendarAjusteComandas();
            floPanel.ControlAdded += (s, e) => AgendarAjusteComandas();
            floPanel.ControlRemoved += (s, e) => AgendarAjusteComandas();
            // Shown runs the adjustment again once the maximized window has its final size.
            Shown += (s, e) => AjustarGradeComandas();
        }

        private void AgendarAjusteComandas()
        {
            // The scheduling flag collapses a burst of ControlAdded and resize events into a
            // single deferred adjustment. The other flag ignores events raised while buttons are
            // being resized, since resizing can change scrollbar visibility and therefore
            // ClientSize.
            if (ajustandoGradeComandas || ajusteGradeAgendado || !floPanel.IsHandleCreated || floPanel.IsDisposed) return;
            ajusteGradeAgendado = true;
            // BeginInvoke queues the delegate on the message loop, so it runs after the current
            // burst of events has been handled.
            floPanel.BeginInvoke((MethodInvoker)delegate
            {
                ajusteGradeAgendado = false;
                if (!floPanel.IsDisposed) AjustarGradeComandas();
            });
        }

        /// <summary>
        /// Computes one common button size from the button count and the usable panel area, then
        /// applies it to every button that differs.
        /// </summary>
        private void AjustarGradeComandas()
        {
            if (ajustandoGradeComandas || floPanel.IsDisposed) return;
            MesaButton[] mesas = floPanel.Controls.OfType<MesaButton>().ToArray();
            if (mesas.Length == 0) return;
            // The scrollbar width and height are added back, so the computed size does not depend
            // on whether a scrollbar happens to be visible at this moment. This prevents the grid
            // from flipping between two sizes.
            int largura = floPanel.ClientSize.Width + (floPanel.VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0) - floPanel.Padding.Horizontal;
            int altura = floPanel.ClientSize.Height + (floPanel.HorizontalScroll.Visible ? SystemInformation.HorizontalScrollBarHeight : 0) - floPanel.Padding.Vertical;
            // The first button's margin is taken as the margin of every button.
            Size tamanho = GradeComandas.Calcular(mesas.Length, largura, altura, mesas[0].Margin);
            // Returning early when every button already has the target size ends the event chain
            // that resizing would otherwise restart.
            if (mesas.All(b => b.Size == tamanho)) return;
            ajustandoGradeComandas = true;
            floPanel.SuspendLayout();
            try
            {
                // Scrolling back to the top first lets the flow layout place the resized buttons
                // from the panel origin.
                floPanel.AutoScrollPosition = Point.Empty;
                // For example, a client width of 1058 with a visible 17 px scrollbar and padding 2
                // on each side gives a usable width of 1058 + 17 − 4 = 1071.
                foreach (MesaButton botao in mesas) if (botao.Size != tamanho) botao.Size = tamanho;
            }
            finally
            {
                floPanel.ResumeLayout(true);
                ajustandoGradeComandas = false;
            }
        }

        /// <summary>
        /// Adds the quantity item under the first menu of menuStrip2. If that strip has no menu
        /// item, nothing is added.
        /// </summary>
        private void ConfigurarMenuQuantidadeMesas()
        {
            ToolStripMenuItem opcoes = menuStrip2.Items.OfType<ToolStripMenuItem>().FirstOrDefault();
            if (opcoes == null) return;
            opcoes.DropDownItems.Add(new ToolStripSeparator());
            ToolStripMenuItem item = new ToolStripMenuItem("Quantidade de mesas/comandas...");
            item.Name = "menuQuantidadeMesas";
            item.Click += (s, e) => AlterarQuantidadeMesas();
            opcoes.DropDownItems.Add(item);
        }

        /// <summary>
        /// Asks for a new table count in a dialog built in code, checks that no open table comanda
        /// would fall outside the grid, saves the count to Parametros.ini and rebuilds the buttons.
        /// </summary>
        private void AlterarQuantidadeMesas()
        {
            int atual;
            // If the stored quantity is not a number, the current button count is used as the
            // starting value.
            if (!int.TryParse(quantidademesas, out atual)) atual = floPanel.Controls.OfType<MesaButton>().Count();
            // The dialog and its font are disposed when the using block ends, whichever way it is
            // left.
            using (Form form = new Form())
            using (Font fonte = new Font("Segoe UI", 10F))
            {
                form.Text = "Quantidade de mesas / comandas";
                form.ClientSize = new Size(390, 200);
                form.StartPosition = FormStartPosition.CenterParent;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.Font = fonte;
                form.BackColor = Color.FromArgb(236, 242, 250);
                Label rotulo = new Label { Text = "Quantas mesas/comandas deseja exibir?", AutoSize = true, Location = new Point(20, 18) };
                // The stored value is clamped into the 1 to 1000 range the control accepts. For
                // example, a current value of 1500 opens the dialog at 1000.
                NumericUpDown numero = new NumericUpDown { Minimum = 1, Maximum = 1000, Value = Math.Max(1, Math.Min(1000, atual)), Location = new Point(20, 52), Size = new Size(135, 30) };
                Label aviso = new Label { Text = "Os cartões se ajustam à tela.\nA configuração será salva neste terminal.", AutoSize = true, Location = new Point(20, 92), ForeColor = Color.FromArgb(74, 96, 122) };
                Button ok = new Button { Text = "Aplicar", Size = new Size(105, 33), Location = new Point(150, 150), DialogResult = DialogResult.OK, BackColor = Color.FromArgb(21, 100, 148), ForeColor = Color.White, FlatStyle = FlatStyle.Flat };
                Button cancelar = new Button { Text = "Cancelar", Size = new Size(105, 33), Location = new Point(265, 150), DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { rotulo, numero, aviso, ok, cancelar });
                form.AcceptButton = ok; form.CancelButton = cancelar;
                // Cancel, ESC or closing the dialog leave everything unchanged.
                if (form.ShowDialog(this) != DialogResult.OK) return;
                int novaQuantidade = (int)numero.Value;
                try
                {
                    // The open-table check is done only when shrinking. It prevents the number of
                    // an open table comanda (Tipo 'C') from falling outside the grid. For example,
                    // if the current count is 110, the new count is 50 and comanda 72 is open, the
                    // change is refused.
                    if (novaQuantidade < atual)
                    {
                        int maiorComandaAberta = MaiorComandaAberta();
                        if (maiorComandaAberta > novaQuantidade)
                        {
                            MessageBox.Show("A comanda " + maiorComandaAberta.ToString() + " está aberta. Informe uma quantidade igual ou maior para mantê-la visível.", "Quantidade de mesas", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    // The value is written and then read back to confirm it was saved. If the
                    // read-back differs, the catch below shows an error and the grid is left
                    // unchanged.
                    ini.IniWriteValue("CONSUMER", "QUANTIDADE_MESAS_TELA", novaQuantidade.ToString());
                    if (ini.IniReadValue("CONSUMER", "QUANTIDADE_MESAS_TELA").Trim() != novaQuantidade.ToString())
                        throw new IOException("Não foi possível salvar a configuração em Parametros.ini.");
                    // The grid is rebuilt only after the saved value has been confirmed.
                    AplicarQuantidadeMesas(novaQuantidade);
                }
                catch (Exception ex) { MessageBox.Show("Não foi possível alterar a quantidade: " + ex.Message, "Quantidade de mesas", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
        }

        /// <summary>
        /// Returns the highest open table comanda number for the company, or 0 when none is open,
        /// so any reduction is then allowed.
        /// </summary>
        private int MaiorComandaAberta()
        {
            Principal.Conexao local = new Principal.Conexao();
            try
            {
                // This uses its own connection, so it does not close or reuse the shared conn that
                // the polling loop opens and closes.
                using (SqlCommand comando = new SqlCommand("select isnull(max(NumeroComanda),0) from ComandaC where Situacao = 'O' and Tipo = 'C' and CodEmp = @empresa", local.conectar()))
                {
                    comando.Parameters.AddWithValue("@empresa", Principal.parametros.CodEmpresaConsumer);
                    return Convert.ToInt32(comando.ExecuteScalar());
                }
            }
            finally { local.desconectar(); }
        }

        /// <summary>
        /// Brings the buttons to exactly the numbers 1 to quantidade. For example, going from 110
        /// to 120 creates buttons 111 to 120, and going from 110 to 50 removes and disposes buttons
        /// 51 to 110.
        /// </summary>
        private void AplicarQuantidadeMesas(int quantidade)
        {
            floPanel.SuspendLayout();
            try
            {
                // Existing buttons are keyed by the number in their Tag. Numbers up to the new
                // quantity are kept, missing ones are created, and whatever remains in the
                // dictionary is above the new limit.
                Dictionary<int, MesaButton> botoes = floPanel.Controls.OfType<MesaButton>().ToDictionary(b => Convert.ToInt32(b.Tag));
                for (int numero = 1; numero <= quantidade; numero++)
                {
                    if (botoes.ContainsKey(numero)) { botoes.Remove(numero); continue; }
                    // New buttons get the same Name, Tag, initial state and click handler as those
                    // created in Load, so name lookups and Tag keys keep working.
                    MesaButton botao = new MesaButton { Name = numero.ToString(), Tag = numero };
                    botao.Atualizar(numero, "", EstadoMesa.Livre, 0);
                    botao.Click += new EventHandler(b_Clique);
                    floPanel.Controls.Add(botao);
                }
                foreach (MesaButton obsoleto in botoes.Values)
                {
                    floPanel.Controls.Remove(obsoleto);
                    obsoleto.Dispose();
                }
                // quantidademesas is updated only after the buttons exist. The polling loop reads
                // it to decide which buttons to look up by name.
                quantidademesas = quantidade.ToString();
            }
            finally { floPanel.ResumeLayout(true); }
            // Resizing and recounting run after layout resumes, so the summary includes the new
            // buttons.
            AjustarGradeComandas();
            AtualizarResumoVisual();
        }

        private delegate void WritelstGridIfoodDelegate();

        /// <summary>
        /// Holds the timer and image lists created in InitializeComponent, and Dispose releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer container before the base form's own cleanup.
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
        /// Builds the designer layout: panel1 on the left with the comanda box and cash buttons,
        /// tabComanda with the Mesas, Delivery and Balcão pages, panel2 on the right with totals
        /// and menu, and the status strip. The column order of both grids is set here, and
        /// buscadelivery, buscaBalcao and AbrirPedidoCard depend on it by index. KeyPreview is on,
        /// so the form's key handlers see keys first, and the window starts maximized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Consumer));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel4 = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.lblUsuario = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.lblEmpresa = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolConsultas = new ToolStripStatusLabel();
            this.floPanel = new FlowLayoutPanel();
            this.label1 = new Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new Panel();
            this.txbComandaMesa = new TextBox();
            this.btnCadastroProduto = new Button();
            this.imageList1 = new ImageList(this.components);
            this.btnCadCliente = new Button();
            this.btnRetirada = new Button();
            this.btnAcrescimo = new Button();
            this.btnCaixa = new Button();
            this.pictureBox1 = new PictureBox();
            this.menuStrip1 = new MenuStrip();
            this.mesasToolStripMenuItem = new ToolStripMenuItem();
            this.deliveryToolStripMenuItem = new ToolStripMenuItem();
            this.balcãoToolStripMenuItem = new ToolStripMenuItem();
            this.tabComanda = new MetroTabControl();
            this.tabMesas = new MetroTabPage();
            this.tabDelivery = new MetroTabPage();
            this.btnNovoDelivery = new Button();
            this.label6 = new Label();
            this.pictureBox2 = new PictureBox();
            this.label2 = new Label();
            this.dgvDelivery = new MetroGrid();
            this.Titulo = new DataGridViewTextBoxColumn();
            this.CodCliente = new DataGridViewTextBoxColumn();
            this.Cli = new DataGridViewTextBoxColumn();
            this.Endereco = new DataGridViewTextBoxColumn();
            this.Telefone = new DataGridViewTextBoxColumn();
            this.Valor = new DataGridViewTextBoxColumn();
            this.DataAbertura = new DataGridViewTextBoxColumn();
            this.Pagamento = new DataGridViewTextBoxColumn();
            this.OBS = new DataGridViewTextBoxColumn();
            this.CodEntre = new DataGridViewTextBoxColumn();
            this.Entregador = new DataGridViewTextBoxColumn();
            this.tabBalcao = new MetroTabPage();
            this.btnNovoBalcao = new Button();
            this.label7 = new Label();
            this.pictureBox3 = new PictureBox();
            this.dgvBalcao = new MetroGrid();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.Codclie = new DataGridViewTextBoxColumn();
            this.Cliente = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.OBss = new DataGridViewTextBoxColumn();
            this.novoToolStripMenuItem = new ToolStripMenuItem();
            this.abrirToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator = new ToolStripSeparator();
            this.salvarToolStripMenuItem = new ToolStripMenuItem();
            this.salvarcomoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.imprimirToolStripMenuItem = new ToolStripMenuItem();
            this.visualizarImpressãoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.sairToolStripMenuItem = new ToolStripMenuItem();
            this.desfazerToolStripMenuItem = new ToolStripMenuItem();
            this.refazerToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.recortarToolStripMenuItem = new ToolStripMenuItem();
            this.copiarToolStripMenuItem = new ToolStripMenuItem();
            this.colarToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.selecionarTudoToolStripMenuItem = new ToolStripMenuItem();
            this.personalizarToolStripMenuItem = new ToolStripMenuItem();
            this.opçõesToolStripMenuItem = new ToolStripMenuItem();
            this.conteúdoToolStripMenuItem = new ToolStripMenuItem();
            this.índiceToolStripMenuItem = new ToolStripMenuItem();
            this.pesquisarToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.sobreToolStripMenuItem = new ToolStripMenuItem();
            this.panel2 = new Panel();
            this.btnAgenda = new Button();
            this.btnIntegracao = new Button();
            this.btnListarConsumer = new Button();
            this.btnBaixaReceber = new Button();
            this.btnConsultarVendas = new Button();
            this.txbTotalGeral = new TextBox();
            this.label5 = new Label();
            this.txbTotalTaxa = new TextBox();
            this.label4 = new Label();
            this.txbTotalProdutos = new TextBox();
            this.label3 = new Label();
            this.menuStrip2 = new MenuStrip();
            this.opçõesToolStripMenuItem1 = new ToolStripMenuItem();
            this.contasAPagarToolStripMenuItem = new ToolStripMenuItem();
            this.iToolStripMenuItem = new ToolStripMenuItem();
            this.imgMesas = new ImageList(this.components);
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.tabComanda.SuspendLayout();
            this.tabMesas.SuspendLayout();
            this.tabDelivery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDelivery)).BeginInit();
            this.tabBalcao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBalcao)).BeginInit();
            this.panel2.SuspendLayout();
            this.menuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.FromArgb(21, 100, 148);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel1,
            this.lblUsuario,
            this.toolStripStatusLabel2,
            this.lblEmpresa,
            this.toolStripStatusLabel3,
            this.toolConsultas});
            this.statusStrip1.Location = new Point(0, 647);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1355, 22);
            this.statusStrip1.TabIndex = 118;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.ForeColor = Color.White;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new Size(49, 17);
            this.toolStripStatusLabel4.Text = "ESC Sair";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.toolStripStatusLabel1.ForeColor = Color.White;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(52, 17);
            this.toolStripStatusLabel1.Text = "Usuário:";
            // 
            // lblUsuario
            // 
            this.lblUsuario.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblUsuario.ForeColor = Color.White;
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new Size(10, 17);
            this.lblUsuario.Text = ".";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.toolStripStatusLabel2.ForeColor = Color.White;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(57, 17);
            this.toolStripStatusLabel2.Text = "Empresa:";
            // 
            // lblEmpresa
            // 
            this.lblEmpresa.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblEmpresa.ForeColor = Color.White;
            this.lblEmpresa.Name = "lblEmpresa";
            this.lblEmpresa.Size = new Size(10, 17);
            this.lblEmpresa.Text = ".";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.ForeColor = Color.White;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new Size(62, 17);
            this.toolStripStatusLabel3.Text = "Consultas:";
            // 
            // toolConsultas
            // 
            this.toolConsultas.ForeColor = Color.White;
            this.toolConsultas.Name = "toolConsultas";
            this.toolConsultas.Size = new Size(10, 17);
            this.toolConsultas.Text = ".";
            // 
            // floPanel
            // 
            this.floPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.floPanel.AutoScroll = true;
            this.floPanel.BackColor = Color.White;
            this.floPanel.Location = new Point(13, 12);
            this.floPanel.Name = "floPanel";
            this.floPanel.Size = new Size(1075, 576);
            this.floPanel.TabIndex = 120;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(9, 110);
            this.label1.Name = "label1";
            this.label1.Size = new Size(63, 26);
            this.label1.TabIndex = 111;
            this.label1.Text = "Comanda \r\n/ Mesa";
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel1.BackColor = Color.FromArgb(21, 100, 148);
            this.panel1.Controls.Add(this.txbComandaMesa);
            this.panel1.Controls.Add(this.btnCadastroProduto);
            this.panel1.Controls.Add(this.btnCadCliente);
            this.panel1.Controls.Add(this.btnRetirada);
            this.panel1.Controls.Add(this.btnAcrescimo);
            this.panel1.Controls.Add(this.btnCaixa);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.menuStrip1);
            this.panel1.Location = new Point(-2, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(102, 722);
            this.panel1.TabIndex = 125;
            // 
            // txbComandaMesa
            // 
            this.txbComandaMesa.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txbComandaMesa.Location = new Point(9, 139);
            this.txbComandaMesa.Name = "txbComandaMesa";
            this.txbComandaMesa.Size = new Size(85, 35);
            this.txbComandaMesa.TabIndex = 0;
            this.txbComandaMesa.KeyDown += new KeyEventHandler(this.txbComandaMesa_KeyDown);
            // 
            // btnCadastroProduto
            // 
            this.btnCadastroProduto.BackColor = Color.LightCyan;
            this.btnCadastroProduto.FlatStyle = FlatStyle.Flat;
            this.btnCadastroProduto.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.btnCadastroProduto.ForeColor = Color.Black;
            this.btnCadastroProduto.ImageAlign = ContentAlignment.TopCenter;
            this.btnCadastroProduto.ImageIndex = 2;
            this.btnCadastroProduto.ImageList = this.imageList1;
            this.btnCadastroProduto.Location = new Point(9, 253);
            this.btnCadastroProduto.Name = "btnCadastroProduto";
            this.btnCadastroProduto.Size = new Size(85, 67);
            this.btnCadastroProduto.TabIndex = 286;
            this.btnCadastroProduto.Text = "Cad Produto";
            this.btnCadastroProduto.TextAlign = ContentAlignment.BottomCenter;
            this.btnCadastroProduto.UseVisualStyleBackColor = false;
            this.btnCadastroProduto.Click += new EventHandler(this.btnCadastroProduto_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "cliente (1).png");
            this.imageList1.Images.SetKeyName(1, "clientes.png");
            this.imageList1.Images.SetKeyName(2, "produtos.png");
            this.imageList1.Images.SetKeyName(3, "demonstrativo-financeiro.png");
            this.imageList1.Images.SetKeyName(4, "fluxo-de-caixa.png");
            this.imageList1.Images.SetKeyName(5, "relatorio.png");
            this.imageList1.Images.SetKeyName(6, "fluxo-de-caixa.png");
            this.imageList1.Images.SetKeyName(7, "crescimento.png");
            this.imageList1.Images.SetKeyName(8, "dinheiro.png");
            this.imageList1.Images.SetKeyName(9, "lista-de-tarefas.png");
            this.imageList1.Images.SetKeyName(10, "pedido.png");
            this.imageList1.Images.SetKeyName(11, "calendario.png");
            // 
            // btnCadCliente
            // 
            this.btnCadCliente.BackColor = Color.LightCyan;
            this.btnCadCliente.FlatStyle = FlatStyle.Flat;
            this.btnCadCliente.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCadCliente.ForeColor = Color.Black;
            this.btnCadCliente.ImageAlign = ContentAlignment.TopCenter;
            this.btnCadCliente.ImageKey = "clientes.png";
            this.btnCadCliente.ImageList = this.imageList1;
            this.btnCadCliente.Location = new Point(9, 180);
            this.btnCadCliente.Name = "btnCadCliente";
            this.btnCadCliente.RightToLeft = RightToLeft.No;
            this.btnCadCliente.Size = new Size(85, 67);
            this.btnCadCliente.TabIndex = 285;
            this.btnCadCliente.Text = "Cad Cliente";
            this.btnCadCliente.TextAlign = ContentAlignment.BottomCenter;
            this.btnCadCliente.UseVisualStyleBackColor = false;
            this.btnCadCliente.Click += new EventHandler(this.btnCadCliente_Click);
            // 
            // btnRetirada
            // 
            this.btnRetirada.BackColor = Color.LightCyan;
            this.btnRetirada.FlatStyle = FlatStyle.Flat;
            this.btnRetirada.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.btnRetirada.ForeColor = Color.Black;
            this.btnRetirada.ImageAlign = ContentAlignment.TopCenter;
            this.btnRetirada.ImageIndex = 4;
            this.btnRetirada.ImageList = this.imageList1;
            this.btnRetirada.Location = new Point(9, 399);
            this.btnRetirada.Name = "btnRetirada";
            this.btnRetirada.Size = new Size(85, 67);
            this.btnRetirada.TabIndex = 122;
            this.btnRetirada.Text = "Retirada";
            this.btnRetirada.TextAlign = ContentAlignment.BottomCenter;
            this.btnRetirada.UseVisualStyleBackColor = false;
            this.btnRetirada.Click += new EventHandler(this.btnRetirada_Click);
            // 
            // btnAcrescimo
            // 
            this.btnAcrescimo.BackColor = Color.LightCyan;
            this.btnAcrescimo.FlatStyle = FlatStyle.Flat;
            this.btnAcrescimo.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.btnAcrescimo.ForeColor = Color.Black;
            this.btnAcrescimo.ImageAlign = ContentAlignment.TopCenter;
            this.btnAcrescimo.ImageIndex = 3;
            this.btnAcrescimo.ImageList = this.imageList1;
            this.btnAcrescimo.Location = new Point(9, 472);
            this.btnAcrescimo.Name = "btnAcrescimo";
            this.btnAcrescimo.Size = new Size(85, 67);
            this.btnAcrescimo.TabIndex = 121;
            this.btnAcrescimo.Text = "Acréscimo";
            this.btnAcrescimo.TextAlign = ContentAlignment.BottomCenter;
            this.btnAcrescimo.UseVisualStyleBackColor = false;
            this.btnAcrescimo.Click += new EventHandler(this.btnAcrescimo_Click);
            // 
            // btnCaixa
            // 
            this.btnCaixa.BackColor = Color.LightCyan;
            this.btnCaixa.FlatStyle = FlatStyle.Flat;
            this.btnCaixa.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.btnCaixa.ForeColor = Color.Black;
            this.btnCaixa.ImageAlign = ContentAlignment.TopCenter;
            this.btnCaixa.ImageIndex = 5;
            this.btnCaixa.ImageList = this.imageList1;
            this.btnCaixa.Location = new Point(9, 326);
            this.btnCaixa.Name = "btnCaixa";
            this.btnCaixa.Size = new Size(85, 67);
            this.btnCaixa.TabIndex = 120;
            this.btnCaixa.Text = "Fecha Caixa";
            this.btnCaixa.TextAlign = ContentAlignment.BottomCenter;
            this.btnCaixa.UseVisualStyleBackColor = false;
            this.btnCaixa.Click += new EventHandler(this.btnCaixa_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(4, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(95, 90);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 119;
            this.pictureBox1.TabStop = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = DockStyle.None;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.mesasToolStripMenuItem});
            this.menuStrip1.Location = new Point(11, 585);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(60, 24);
            this.menuStrip1.TabIndex = 284;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // mesasToolStripMenuItem
            // 
            this.mesasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.deliveryToolStripMenuItem,
            this.balcãoToolStripMenuItem});
            this.mesasToolStripMenuItem.Name = "mesasToolStripMenuItem";
            this.mesasToolStripMenuItem.Size = new Size(52, 20);
            this.mesasToolStripMenuItem.Text = "Mesas";
            // 
            // deliveryToolStripMenuItem
            // 
            this.deliveryToolStripMenuItem.Name = "deliveryToolStripMenuItem";
            this.deliveryToolStripMenuItem.ShortcutKeys = Keys.F5;
            this.deliveryToolStripMenuItem.Size = new Size(135, 22);
            this.deliveryToolStripMenuItem.Text = "Delivery";
            this.deliveryToolStripMenuItem.Click += new EventHandler(this.btnNovoDelivery_Click);
            // 
            // balcãoToolStripMenuItem
            // 
            this.balcãoToolStripMenuItem.Name = "balcãoToolStripMenuItem";
            this.balcãoToolStripMenuItem.ShortcutKeys = Keys.F6;
            this.balcãoToolStripMenuItem.Size = new Size(135, 22);
            this.balcãoToolStripMenuItem.Text = "Balcão";
            this.balcãoToolStripMenuItem.Click += new EventHandler(this.btnNovoBalcao_Click_1);
            // 
            // tabComanda
            // 
            this.tabComanda.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabComanda.Controls.Add(this.tabMesas);
            this.tabComanda.Controls.Add(this.tabDelivery);
            this.tabComanda.Controls.Add(this.tabBalcao);
            this.tabComanda.Location = new Point(106, 7);
            this.tabComanda.Name = "tabComanda";
            this.tabComanda.SelectedIndex = 0;
            this.tabComanda.Size = new Size(1115, 662);
            this.tabComanda.TabIndex = 216;
            this.tabComanda.UseSelectable = true;
            // 
            // tabMesas
            // 
            this.tabMesas.Controls.Add(this.floPanel);
            this.tabMesas.HorizontalScrollbarBarColor = true;
            this.tabMesas.HorizontalScrollbarHighlightOnWheel = false;
            this.tabMesas.HorizontalScrollbarSize = 10;
            this.tabMesas.Location = new Point(4, 38);
            this.tabMesas.Name = "tabMesas";
            this.tabMesas.Size = new Size(1107, 620);
            this.tabMesas.TabIndex = 0;
            this.tabMesas.Text = "          Mesas";
            this.tabMesas.VerticalScrollbarBarColor = true;
            this.tabMesas.VerticalScrollbarHighlightOnWheel = false;
            this.tabMesas.VerticalScrollbarSize = 10;
            // 
            // tabDelivery
            // 
            this.tabDelivery.Controls.Add(this.btnNovoDelivery);
            this.tabDelivery.Controls.Add(this.label6);
            this.tabDelivery.Controls.Add(this.pictureBox2);
            this.tabDelivery.Controls.Add(this.label2);
            this.tabDelivery.Controls.Add(this.dgvDelivery);
            this.tabDelivery.HorizontalScrollbarBarColor = true;
            this.tabDelivery.HorizontalScrollbarHighlightOnWheel = false;
            this.tabDelivery.HorizontalScrollbarSize = 10;
            this.tabDelivery.Location = new Point(4, 38);
            this.tabDelivery.Name = "tabDelivery";
            this.tabDelivery.Size = new Size(1107, 620);
            this.tabDelivery.TabIndex = 1;
            this.tabDelivery.Text = "          Delivery";
            this.tabDelivery.VerticalScrollbarBarColor = true;
            this.tabDelivery.VerticalScrollbarHighlightOnWheel = false;
            this.tabDelivery.VerticalScrollbarSize = 10;
            // 
            // btnNovoDelivery
            // 
            this.btnNovoDelivery.BackColor = Color.FromArgb(1, 150, 170);
            this.btnNovoDelivery.FlatStyle = FlatStyle.Flat;
            this.btnNovoDelivery.Font = new Font("Microsoft Sans Serif", 21.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnNovoDelivery.ForeColor = Color.White;
            this.btnNovoDelivery.Location = new Point(11, 5);
            this.btnNovoDelivery.Name = "btnNovoDelivery";
            this.btnNovoDelivery.Size = new Size(301, 41);
            this.btnNovoDelivery.TabIndex = 287;
            this.btnNovoDelivery.Text = "Novo Delivery (F5)";
            this.btnNovoDelivery.UseVisualStyleBackColor = false;
            this.btnNovoDelivery.Click += new EventHandler(this.btnNovoDelivery_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Microsoft Sans Serif", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label6.ForeColor = Color.Teal;
            this.label6.Location = new Point(401, 5);
            this.label6.Name = "label6";
            this.label6.Size = new Size(122, 33);
            this.label6.TabIndex = 282;
            this.label6.Text = "Delivery";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(334, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(81, 42);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 283;
            this.pictureBox2.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(738, 34);
            this.label2.Name = "label2";
            this.label2.Size = new Size(184, 13);
            this.label2.TabIndex = 281;
            this.label2.Text = "Duplo clique no Delivery para finalizar";
            // 
            // dgvDelivery
            // 
            this.dgvDelivery.AllowUserToAddRows = false;
            this.dgvDelivery.AllowUserToDeleteRows = false;
            this.dgvDelivery.AllowUserToResizeRows = false;
            this.dgvDelivery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvDelivery.BackgroundColor = Color.FromArgb(255, 255, 255);
            this.dgvDelivery.BorderStyle = BorderStyle.None;
            this.dgvDelivery.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvDelivery.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle1.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvDelivery.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDelivery.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDelivery.Columns.AddRange(new DataGridViewColumn[] {
            this.Titulo,
            this.CodCliente,
            this.Cli,
            this.Endereco,
            this.Telefone,
            this.Valor,
            this.DataAbertura,
            this.Pagamento,
            this.OBS,
            this.CodEntre,
            this.Entregador});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvDelivery.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDelivery.EnableHeadersVisualStyles = false;
            this.dgvDelivery.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dgvDelivery.GridColor = Color.FromArgb(255, 255, 255);
            this.dgvDelivery.Location = new Point(11, 50);
            this.dgvDelivery.MultiSelect = false;
            this.dgvDelivery.Name = "dgvDelivery";
            this.dgvDelivery.ReadOnly = true;
            this.dgvDelivery.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvDelivery.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDelivery.RowHeadersVisible = false;
            this.dgvDelivery.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvDelivery.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDelivery.Size = new Size(1093, 529);
            this.dgvDelivery.TabIndex = 280;
            this.dgvDelivery.DoubleClick += new EventHandler(this.dgvDelivery_DoubleClick);
            // 
            // Titulo
            // 
            this.Titulo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Titulo.HeaderText = "Código";
            this.Titulo.Name = "Titulo";
            this.Titulo.ReadOnly = true;
            this.Titulo.Width = 50;
            // 
            // CodCliente
            // 
            this.CodCliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.CodCliente.HeaderText = "Cod Cli";
            this.CodCliente.Name = "CodCliente";
            this.CodCliente.ReadOnly = true;
            this.CodCliente.Width = 60;
            // 
            // Cli
            // 
            this.Cli.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Cli.HeaderText = "Cliente";
            this.Cli.Name = "Cli";
            this.Cli.ReadOnly = true;
            this.Cli.Width = 200;
            // 
            // Endereco
            // 
            this.Endereco.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Endereco.HeaderText = "Endereço";
            this.Endereco.Name = "Endereco";
            this.Endereco.ReadOnly = true;
            this.Endereco.Width = 200;
            // 
            // Telefone
            // 
            this.Telefone.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Telefone.HeaderText = "Telefone";
            this.Telefone.Name = "Telefone";
            this.Telefone.ReadOnly = true;
            // 
            // Valor
            // 
            this.Valor.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Valor.HeaderText = "Valor";
            this.Valor.Name = "Valor";
            this.Valor.ReadOnly = true;
            this.Valor.Width = 80;
            // 
            // DataAbertura
            // 
            this.DataAbertura.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.DataAbertura.HeaderText = "Data Abertura";
            this.DataAbertura.Name = "DataAbertura";
            this.DataAbertura.ReadOnly = true;
            this.DataAbertura.Width = 120;
            // 
            // Pagamento
            // 
            this.Pagamento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Pagamento.HeaderText = "Pgto";
            this.Pagamento.Name = "Pagamento";
            this.Pagamento.ReadOnly = true;
            this.Pagamento.Width = 30;
            // 
            // OBS
            // 
            this.OBS.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.OBS.HeaderText = "OBS";
            this.OBS.Name = "OBS";
            this.OBS.ReadOnly = true;
            // 
            // CodEntre
            // 
            this.CodEntre.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.CodEntre.HeaderText = "Cod En";
            this.CodEntre.Name = "CodEntre";
            this.CodEntre.ReadOnly = true;
            this.CodEntre.Width = 30;
            // 
            // Entregador
            // 
            this.Entregador.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Entregador.HeaderText = "Entregador";
            this.Entregador.Name = "Entregador";
            this.Entregador.ReadOnly = true;
            this.Entregador.Width = 150;
            // 
            // tabBalcao
            // 
            this.tabBalcao.Controls.Add(this.btnNovoBalcao);
            this.tabBalcao.Controls.Add(this.label7);
            this.tabBalcao.Controls.Add(this.pictureBox3);
            this.tabBalcao.Controls.Add(this.dgvBalcao);
            this.tabBalcao.HorizontalScrollbarBarColor = true;
            this.tabBalcao.HorizontalScrollbarHighlightOnWheel = false;
            this.tabBalcao.HorizontalScrollbarSize = 10;
            this.tabBalcao.Location = new Point(4, 38);
            this.tabBalcao.Name = "tabBalcao";
            this.tabBalcao.Size = new Size(1107, 620);
            this.tabBalcao.TabIndex = 2;
            this.tabBalcao.Text = "          Balcão";
            this.tabBalcao.VerticalScrollbarBarColor = true;
            this.tabBalcao.VerticalScrollbarHighlightOnWheel = false;
            this.tabBalcao.VerticalScrollbarSize = 10;
            // 
            // btnNovoBalcao
            // 
            this.btnNovoBalcao.BackColor = Color.FromArgb(1, 150, 170);
            this.btnNovoBalcao.FlatStyle = FlatStyle.Flat;
            this.btnNovoBalcao.Font = new Font("Microsoft Sans Serif", 21.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnNovoBalcao.ForeColor = Color.White;
            this.btnNovoBalcao.Location = new Point(13, 6);
            this.btnNovoBalcao.Name = "btnNovoBalcao";
            this.btnNovoBalcao.Size = new Size(301, 41);
            this.btnNovoBalcao.TabIndex = 286;
            this.btnNovoBalcao.Text = "Novo Balcão (F6)";
            this.btnNovoBalcao.UseVisualStyleBackColor = false;
            this.btnNovoBalcao.Click += new EventHandler(this.btnNovoBalcao_Click_1);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Font = new Font("Microsoft Sans Serif", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label7.ForeColor = Color.Teal;
            this.label7.Location = new Point(397, 6);
            this.label7.Name = "label7";
            this.label7.Size = new Size(104, 33);
            this.label7.TabIndex = 284;
            this.label7.Text = "Balcão";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = Color.Transparent;
            this.pictureBox3.Image = (Image)resources.GetObject("pictureBox3.Image");
            this.pictureBox3.Location = new Point(330, 5);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(81, 42);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 285;
            this.pictureBox3.TabStop = false;
            // 
            // dgvBalcao
            // 
            this.dgvBalcao.AllowUserToAddRows = false;
            this.dgvBalcao.AllowUserToDeleteRows = false;
            this.dgvBalcao.AllowUserToResizeRows = false;
            this.dgvBalcao.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvBalcao.BackgroundColor = Color.FromArgb(255, 255, 255);
            this.dgvBalcao.BorderStyle = BorderStyle.None;
            this.dgvBalcao.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvBalcao.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle4.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle4.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dgvBalcao.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvBalcao.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBalcao.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn6,
            this.Codclie,
            this.Cliente,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.OBss});
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle5.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle5.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.dgvBalcao.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvBalcao.EnableHeadersVisualStyles = false;
            this.dgvBalcao.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dgvBalcao.GridColor = Color.FromArgb(255, 255, 255);
            this.dgvBalcao.Location = new Point(13, 56);
            this.dgvBalcao.MultiSelect = false;
            this.dgvBalcao.Name = "dgvBalcao";
            this.dgvBalcao.ReadOnly = true;
            this.dgvBalcao.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle6.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle6.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle6.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle6.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.dgvBalcao.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvBalcao.RowHeadersVisible = false;
            this.dgvBalcao.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBalcao.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvBalcao.Size = new Size(975, 529);
            this.dgvBalcao.TabIndex = 283;
            this.dgvBalcao.DoubleClick += new EventHandler(this.dgvBalcao_DoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.HeaderText = "Código";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn6.HeaderText = "Valor";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // Codclie
            // 
            this.Codclie.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Codclie.HeaderText = "CodCliente";
            this.Codclie.Name = "Codclie";
            this.Codclie.ReadOnly = true;
            this.Codclie.Width = 50;
            // 
            // Cliente
            // 
            this.Cliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Cliente.HeaderText = "Cliente";
            this.Cliente.Name = "Cliente";
            this.Cliente.ReadOnly = true;
            this.Cliente.Width = 280;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn7.HeaderText = "Data Abertura";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 150;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn8.HeaderText = "Pagamento";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // OBss
            // 
            this.OBss.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.OBss.HeaderText = "OBS";
            this.OBss.Name = "OBss";
            this.OBss.ReadOnly = true;
            this.OBss.Width = 200;
            // 
            // novoToolStripMenuItem
            // 
            this.novoToolStripMenuItem.Image = (Image)resources.GetObject("novoToolStripMenuItem.Image");
            this.novoToolStripMenuItem.ImageTransparentColor = Color.Magenta;
            this.novoToolStripMenuItem.Name = "novoToolStripMenuItem";
            this.novoToolStripMenuItem.Size = new Size(32, 19);
            this.novoToolStripMenuItem.Text = "&Novo";
            // 
            // abrirToolStripMenuItem
            // 
            this.abrirToolStripMenuItem.Image = (Image)resources.GetObject("abrirToolStripMenuItem.Image");
            this.abrirToolStripMenuItem.ImageTransparentColor = Color.Magenta;
            this.abrirToolStripMenuItem.Name = "abrirToolStripMenuItem";
            this.abrirToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            this.abrirToolStripMenuItem.Size = new Size(32, 19);
            this.abrirToolStripMenuItem.Text = "&Abrir";
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new Size(6, 6);
            // 
            // salvarToolStripMenuItem
            // 
            this.salvarToolStripMenuItem.Image = (Image)resources.GetObject("salvarToolStripMenuItem.Image");
            this.salvarToolStripMenuItem.ImageTransparentColor = Color.Magenta;
            this.salvarToolStripMenuItem.Name = "salvarToolStripMenuItem";
            this.salvarToolStripMenuItem.Size = new Size(32, 19);
            this.salvarToolStripMenuItem.Text = "&Salvar";
            // 
            // salvarcomoToolStripMenuItem
            // 
            this.salvarcomoToolStripMenuItem.Name = "salvarcomoToolStripMenuItem";
            this.salvarcomoToolStripMenuItem.Size = new Size(32, 19);
            this.salvarcomoToolStripMenuItem.Text = "Salvar &como";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 6);
            // 
            // imprimirToolStripMenuItem
            // 
            this.imprimirToolStripMenuItem.Image = (Image)resources.GetObject("imprimirToolStripMenuItem.Image");
            this.imprimirToolStripMenuItem.ImageTransparentColor = Color.Magenta;
            this.imprimirToolStripMenuItem.Name = "imprimirToolStripMenuItem";
            this.imprimirToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.P;
            this.imprimirToolStripMenuItem.Size = new Size(32, 19);
            this.imprimirToolStripMenuItem.Text = "&Imprimir";
            // 
            // visualizarImpressãoToolStripMenuItem
            // 
            this.visualizarImpressãoToolStripMenuItem.Image = (Image)resources.GetObject("visualizarImpressãoToolStripMenuItem.Image");
            this.visualizarImpressãoToolStripMenuItem.ImageTransparentColor = Color.Magenta;
            this.visualizarImpressãoToolStripMenuItem.Name = "visualizarImpressãoToolStripMenuItem";
            this.visualizarImpressãoToolStripMenuItem.Size = new Size(32, 19);
            this.visualizarImpressãoToolStripMenuItem.Text = "Visuali&zar Impressão";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 6);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.Size = new Size(32, 19);
            this.sairToolStripMenuItem.Text = "Sai&r";
            // 
            // desfazerToolStripMenuItem
            // 
            this.desfazerToolStripMenuItem.Name = "desfazerToolStripMenuItem";
            this.desfazerToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Z;
            this.desfazerToolStripMenuItem.Size = new Size(32, 19);
            this.desfazerToolStripMenuItem.Text = "&Desfazer";
            // 
            // refazerToolStripMenuItem
            // 
            this.refazerToolStripMenuItem.Name = "refazerToolStripMenuItem";
            this.refazerToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Y;
            this.refazerToolStripMenuItem.Size = new Size(32, 19);
            this.refazerToolStripMenuItem.Text = "&Refazer";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 6);
            // 
            // recortarToolStripMenuItem
            // 
            this.recortarToolStripMenuItem.Image = (Image)resources.GetObject("recortarToolStripMenuItem.Image");
            this.recortarToolStripMenuItem.ImageTransparentColor = Color.Magenta;
            this.recortarToolStripMenuItem.Name = "recortarToolStripMenuItem";
            this.recortarToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.X;
            this.recortarToolStripMenuItem.Size = new Size(32, 19);
            this.recortarToolStripMenuItem.Text = "Recor&tar";
            // 
            // copiarToolStripMenuItem
            // 
            this.copiarToolStripMenuItem.Image = (Image)resources.GetObject("copiarToolStripMenuItem.Image");
            this.copiarToolStripMenuItem.ImageTransparentColor = Color.Magenta;
            this.copiarToolStripMenuItem.Name = "copiarToolStripMenuItem";
            this.copiarToolStripMenuItem.Size = new Size(32, 19);
            this.copiarToolStripMenuItem.Text = "&Copiar";
            // 
            // colarToolStripMenuItem
            // 
            this.colarToolStripMenuItem.Image = (Image)resources.GetObject("colarToolStripMenuItem.Image");
            this.colarToolStripMenuItem.ImageTransparentColor = Color.Magenta;
            this.colarToolStripMenuItem.Name = "colarToolStripMenuItem";
            this.colarToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.V;
            this.colarToolStripMenuItem.Size = new Size(32, 19);
            this.colarToolStripMenuItem.Text = "C&olar";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 6);
            // 
            // selecionarTudoToolStripMenuItem
            // 
            this.selecionarTudoToolStripMenuItem.Name = "selecionarTudoToolStripMenuItem";
            this.selecionarTudoToolStripMenuItem.Size = new Size(32, 19);
            this.selecionarTudoToolStripMenuItem.Text = "Selecionar &Tudo";
            // 
            // personalizarToolStripMenuItem
            // 
            this.personalizarToolStripMenuItem.Name = "personalizarToolStripMenuItem";
            this.personalizarToolStripMenuItem.Size = new Size(32, 19);
            this.personalizarToolStripMenuItem.Text = "&Personalizar";
            // 
            // opçõesToolStripMenuItem
            // 
            this.opçõesToolStripMenuItem.Name = "opçõesToolStripMenuItem";
            this.opçõesToolStripMenuItem.Size = new Size(32, 19);
            this.opçõesToolStripMenuItem.Text = "&Opções";
            // 
            // conteúdoToolStripMenuItem
            // 
            this.conteúdoToolStripMenuItem.Name = "conteúdoToolStripMenuItem";
            this.conteúdoToolStripMenuItem.Size = new Size(32, 19);
            this.conteúdoToolStripMenuItem.Text = "&Conteúdo";
            // 
            // índiceToolStripMenuItem
            // 
            this.índiceToolStripMenuItem.Name = "índiceToolStripMenuItem";
            this.índiceToolStripMenuItem.Size = new Size(32, 19);
            this.índiceToolStripMenuItem.Text = "Í&ndice";
            // 
            // pesquisarToolStripMenuItem
            // 
            this.pesquisarToolStripMenuItem.Name = "pesquisarToolStripMenuItem";
            this.pesquisarToolStripMenuItem.Size = new Size(32, 19);
            this.pesquisarToolStripMenuItem.Text = "&Pesquisar";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 6);
            // 
            // sobreToolStripMenuItem
            // 
            this.sobreToolStripMenuItem.Name = "sobreToolStripMenuItem";
            this.sobreToolStripMenuItem.Size = new Size(32, 19);
            this.sobreToolStripMenuItem.Text = "&Sobre...";
            // 
            // panel2
            // 
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.panel2.BackColor = Color.FromArgb(21, 100, 148);
            this.panel2.Controls.Add(this.btnAgenda);
            this.panel2.Controls.Add(this.btnIntegracao);
            this.panel2.Controls.Add(this.btnListarConsumer);
            this.panel2.Controls.Add(this.btnBaixaReceber);
            this.panel2.Controls.Add(this.btnConsultarVendas);
            this.panel2.Controls.Add(this.txbTotalGeral);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.txbTotalTaxa);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.txbTotalProdutos);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.menuStrip2);
            this.panel2.Location = new Point(1227, -2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(128, 722);
            this.panel2.TabIndex = 217;
            // 
            // btnAgenda
            // 
            this.btnAgenda.BackColor = Color.LightCyan;
            this.btnAgenda.FlatStyle = FlatStyle.Flat;
            this.btnAgenda.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.btnAgenda.ForeColor = Color.Black;
            this.btnAgenda.ImageAlign = ContentAlignment.TopCenter;
            this.btnAgenda.ImageKey = "calendario.png";
            this.btnAgenda.ImageList = this.imageList1;
            this.btnAgenda.Location = new Point(11, 482);
            this.btnAgenda.Name = "btnAgenda";
            this.btnAgenda.Size = new Size(105, 67);
            this.btnAgenda.TabIndex = 291;
            this.btnAgenda.Text = "Agenda";
            this.btnAgenda.TextAlign = ContentAlignment.BottomCenter;
            this.btnAgenda.UseVisualStyleBackColor = false;
            this.btnAgenda.Click += new EventHandler(this.btnAgenda_Click);
            // 
            // btnIntegracao
            // 
            this.btnIntegracao.BackColor = Color.LightCyan;
            this.btnIntegracao.FlatStyle = FlatStyle.Flat;
            this.btnIntegracao.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.btnIntegracao.ForeColor = Color.Black;
            this.btnIntegracao.ImageAlign = ContentAlignment.TopCenter;
            this.btnIntegracao.ImageKey = "pedido.png";
            this.btnIntegracao.ImageList = this.imageList1;
            this.btnIntegracao.Location = new Point(11, 409);
            this.btnIntegracao.Name = "btnIntegracao";
            this.btnIntegracao.Size = new Size(105, 67);
            this.btnIntegracao.TabIndex = 289;
            this.btnIntegracao.Text = "Integração";
            this.btnIntegracao.TextAlign = ContentAlignment.BottomCenter;
            this.btnIntegracao.UseVisualStyleBackColor = false;
            this.btnIntegracao.Click += new EventHandler(this.btnIntegracao_Click);
            // 
            // btnListarConsumer
            // 
            this.btnListarConsumer.BackColor = Color.LightCyan;
            this.btnListarConsumer.FlatStyle = FlatStyle.Flat;
            this.btnListarConsumer.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.btnListarConsumer.ForeColor = Color.Black;
            this.btnListarConsumer.ImageAlign = ContentAlignment.TopCenter;
            this.btnListarConsumer.ImageKey = "lista-de-tarefas.png";
            this.btnListarConsumer.ImageList = this.imageList1;
            this.btnListarConsumer.Location = new Point(11, 336);
            this.btnListarConsumer.Name = "btnListarConsumer";
            this.btnListarConsumer.Size = new Size(105, 67);
            this.btnListarConsumer.TabIndex = 288;
            this.btnListarConsumer.Text = "Listar Consumer";
            this.btnListarConsumer.TextAlign = ContentAlignment.BottomCenter;
            this.btnListarConsumer.UseVisualStyleBackColor = false;
            this.btnListarConsumer.Click += new EventHandler(this.btnListarConsumer_Click);
            // 
            // btnBaixaReceber
            // 
            this.btnBaixaReceber.BackColor = Color.LightCyan;
            this.btnBaixaReceber.FlatStyle = FlatStyle.Flat;
            this.btnBaixaReceber.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.btnBaixaReceber.ForeColor = Color.Black;
            this.btnBaixaReceber.ImageAlign = ContentAlignment.TopCenter;
            this.btnBaixaReceber.ImageKey = "dinheiro.png";
            this.btnBaixaReceber.ImageList = this.imageList1;
            this.btnBaixaReceber.Location = new Point(11, 263);
            this.btnBaixaReceber.Name = "btnBaixaReceber";
            this.btnBaixaReceber.Size = new Size(105, 67);
            this.btnBaixaReceber.TabIndex = 287;
            this.btnBaixaReceber.Text = "Baixa Receber";
            this.btnBaixaReceber.TextAlign = ContentAlignment.BottomCenter;
            this.btnBaixaReceber.UseVisualStyleBackColor = false;
            this.btnBaixaReceber.Click += new EventHandler(this.btnBaixaReceber_Click);
            // 
            // btnConsultarVendas
            // 
            this.btnConsultarVendas.BackColor = Color.LightCyan;
            this.btnConsultarVendas.FlatStyle = FlatStyle.Flat;
            this.btnConsultarVendas.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.btnConsultarVendas.ForeColor = Color.Black;
            this.btnConsultarVendas.ImageAlign = ContentAlignment.TopCenter;
            this.btnConsultarVendas.ImageKey = "crescimento.png";
            this.btnConsultarVendas.ImageList = this.imageList1;
            this.btnConsultarVendas.Location = new Point(11, 187);
            this.btnConsultarVendas.Name = "btnConsultarVendas";
            this.btnConsultarVendas.Size = new Size(105, 67);
            this.btnConsultarVendas.TabIndex = 286;
            this.btnConsultarVendas.Text = "Consultar Vendas";
            this.btnConsultarVendas.TextAlign = ContentAlignment.BottomCenter;
            this.btnConsultarVendas.UseVisualStyleBackColor = false;
            this.btnConsultarVendas.Click += new EventHandler(this.btnConsultarVendas_Click);
            // 
            // txbTotalGeral
            // 
            this.txbTotalGeral.BackColor = Color.LightCyan;
            this.txbTotalGeral.Enabled = false;
            this.txbTotalGeral.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txbTotalGeral.Location = new Point(11, 152);
            this.txbTotalGeral.Name = "txbTotalGeral";
            this.txbTotalGeral.Size = new Size(105, 29);
            this.txbTotalGeral.TabIndex = 118;
            this.txbTotalGeral.TextAlign = HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label5.ForeColor = Color.White;
            this.label5.Location = new Point(8, 136);
            this.label5.Name = "label5";
            this.label5.Size = new Size(70, 13);
            this.label5.TabIndex = 117;
            this.label5.Text = "Total Geral";
            // 
            // txbTotalTaxa
            // 
            this.txbTotalTaxa.BackColor = Color.LightCyan;
            this.txbTotalTaxa.Enabled = false;
            this.txbTotalTaxa.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txbTotalTaxa.Location = new Point(11, 97);
            this.txbTotalTaxa.Name = "txbTotalTaxa";
            this.txbTotalTaxa.Size = new Size(105, 29);
            this.txbTotalTaxa.TabIndex = 116;
            this.txbTotalTaxa.TextAlign = HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(8, 81);
            this.label4.Name = "label4";
            this.label4.Size = new Size(68, 13);
            this.label4.TabIndex = 115;
            this.label4.Text = "Total Taxa";
            // 
            // txbTotalProdutos
            // 
            this.txbTotalProdutos.BackColor = Color.LightCyan;
            this.txbTotalProdutos.Enabled = false;
            this.txbTotalProdutos.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txbTotalProdutos.Location = new Point(11, 44);
            this.txbTotalProdutos.Name = "txbTotalProdutos";
            this.txbTotalProdutos.Size = new Size(105, 29);
            this.txbTotalProdutos.TabIndex = 114;
            this.txbTotalProdutos.TextAlign = HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(8, 28);
            this.label3.Name = "label3";
            this.label3.Size = new Size(90, 13);
            this.label3.TabIndex = 113;
            this.label3.Text = "Total Produtos";
            // 
            // menuStrip2
            // 
            this.menuStrip2.BackColor = Color.Transparent;
            this.menuStrip2.Items.AddRange(new ToolStripItem[] {
            this.opçõesToolStripMenuItem1});
            this.menuStrip2.Location = new Point(0, 0);
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Size = new Size(128, 24);
            this.menuStrip2.TabIndex = 290;
            this.menuStrip2.Text = "menuStrip2";
            // 
            // opçõesToolStripMenuItem1
            // 
            this.opçõesToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.contasAPagarToolStripMenuItem,
            this.iToolStripMenuItem});
            this.opçõesToolStripMenuItem1.ForeColor = Color.White;
            this.opçõesToolStripMenuItem1.Name = "opçõesToolStripMenuItem1";
            this.opçõesToolStripMenuItem1.Size = new Size(50, 20);
            this.opçõesToolStripMenuItem1.Text = "Menu";
            // 
            // contasAPagarToolStripMenuItem
            // 
            this.contasAPagarToolStripMenuItem.Name = "contasAPagarToolStripMenuItem";
            this.contasAPagarToolStripMenuItem.Size = new Size(221, 22);
            this.contasAPagarToolStripMenuItem.Text = "Contas a Pagar";
            this.contasAPagarToolStripMenuItem.Click += new EventHandler(this.contasAPagarToolStripMenuItem_Click);
            // 
            // iToolStripMenuItem
            // 
            this.iToolStripMenuItem.Name = "iToolStripMenuItem";
            this.iToolStripMenuItem.Size = new Size(221, 22);
            this.iToolStripMenuItem.Text = "Imprimir Etiqueta Comanda";
            this.iToolStripMenuItem.Click += new EventHandler(this.iToolStripMenuItem_Click);
            // 
            // imgMesas
            // 
            this.imgMesas.ImageStream = (ImageListStreamer)resources.GetObject("imgMesas.ImageStream");
            this.imgMesas.TransparentColor = Color.Transparent;
            this.imgMesas.Images.SetKeyName(0, "mesa.png");
            this.imgMesas.Images.SetKeyName(1, "mesa ocupada.png");
            this.imgMesas.Images.SetKeyName(2, "pediu conta 2.png");
            // 
            // Consumer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(1355, 669);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabComanda);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip2;
            this.Name = "Consumer";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Consumer";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.Consumer_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Consumer_FormClosed);
            this.Load += new EventHandler(this.Consumer_Load);
            this.KeyDown += new KeyEventHandler(this.Consumer_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.Consumer_KeyPress);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabComanda.ResumeLayout(false);
            this.tabMesas.ResumeLayout(false);
            this.tabDelivery.ResumeLayout(false);
            this.tabDelivery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDelivery)).EndInit();
            this.tabBalcao.ResumeLayout(false);
            this.tabBalcao.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBalcao)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.menuStrip2.ResumeLayout(false);
            this.menuStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel4;
        /// <summary>
        /// Holds the table buttons on the Mesas page. The polling loop finds them by Name, and
        /// AplicarQuantidadeMesas keys them by Tag.
        /// </summary>
        private FlowLayoutPanel floPanel;
        private Label label1;
        private System.Windows.Forms.Timer timer1;
        private Panel panel1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel lblUsuario;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel lblEmpresa;
        private PictureBox pictureBox1;
        private Button btnRetirada;
        private Button btnAcrescimo;
        private Button btnCaixa;
        /// <summary>
        /// Tab control for the three sections. Load may remove pages from it, and ProcessCmdKey
        /// checks which pages remain.
        /// </summary>
        private MetroTabControl tabComanda;
        private MetroTabPage tabMesas;
        private MetroTabPage tabDelivery;
        /// <summary>
        /// Hidden data source for the delivery cards. Its 11 columns run from code at index 0 to
        /// delivery person at index 10.
        /// </summary>
        private MetroGrid dgvDelivery;
        private Label label2;
        private ToolStripMenuItem novoToolStripMenuItem;
        private ToolStripMenuItem abrirToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripMenuItem salvarToolStripMenuItem;
        private ToolStripMenuItem salvarcomoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem imprimirToolStripMenuItem;
        private ToolStripMenuItem visualizarImpressãoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem sairToolStripMenuItem;
        private ToolStripMenuItem desfazerToolStripMenuItem;
        private ToolStripMenuItem refazerToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem recortarToolStripMenuItem;
        private ToolStripMenuItem copiarToolStripMenuItem;
        private ToolStripMenuItem colarToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem selecionarTudoToolStripMenuItem;
        private ToolStripMenuItem personalizarToolStripMenuItem;
        private ToolStripMenuItem opçõesToolStripMenuItem;
        private ToolStripMenuItem conteúdoToolStripMenuItem;
        private ToolStripMenuItem índiceToolStripMenuItem;
        private ToolStripMenuItem pesquisarToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem sobreToolStripMenuItem;
        private MetroTabPage tabBalcao;
        /// <summary>
        /// Hidden data source for the balcão cards. Its 7 columns run from code at index 0 to OBS
        /// at index 6.
        /// </summary>
        private MetroGrid dgvBalcao;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mesasToolStripMenuItem;
        private ToolStripMenuItem deliveryToolStripMenuItem;
        private ToolStripMenuItem balcãoToolStripMenuItem;
        private Button btnCadCliente;
        private Panel panel2;
        private Button btnConsultarVendas;
        private TextBox txbTotalGeral;
        private Label label5;
        private TextBox txbTotalTaxa;
        private Label label4;
        private TextBox txbTotalProdutos;
        private Label label3;
        private Button btnCadastroProduto;
        private ImageList imageList1;
        /// <summary>
        /// The three table images are loaded here and used by no code in this file.
        /// </summary>
        private ImageList imgMesas;
        private Button btnBaixaReceber;
        private Label label6;
        private PictureBox pictureBox2;
        private Label label7;
        private PictureBox pictureBox3;
        private Button btnListarConsumer;
        private ToolStripStatusLabel toolStripStatusLabel3;
        /// <summary>
        /// Shows the count of completed polling cycles.
        /// </summary>
        private ToolStripStatusLabel toolConsultas;
        /// <summary>
        /// Its colour and caption change every polling cycle according to the pending integration
        /// count.
        /// </summary>
        private Button btnIntegracao;
        /// <summary>
        /// The visible menu strip, set as the form's MainMenuStrip. ConfigurarMenuQuantidadeMesas
        /// adds the quantity item to its first menu.
        /// </summary>
        private MenuStrip menuStrip2;
        private ToolStripMenuItem opçõesToolStripMenuItem1;
        private ToolStripMenuItem contasAPagarToolStripMenuItem;
        private DataGridViewTextBoxColumn Titulo;
        private DataGridViewTextBoxColumn CodCliente;
        private DataGridViewTextBoxColumn Cli;
        private DataGridViewTextBoxColumn Endereco;
        private DataGridViewTextBoxColumn Telefone;
        private DataGridViewTextBoxColumn Valor;
        private DataGridViewTextBoxColumn DataAbertura;
        private DataGridViewTextBoxColumn Pagamento;
        private DataGridViewTextBoxColumn OBS;
        private DataGridViewTextBoxColumn CodEntre;
        private DataGridViewTextBoxColumn Entregador;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn Codclie;
        private DataGridViewTextBoxColumn Cliente;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn OBss;
        private ToolStripMenuItem iToolStripMenuItem;
        /// <summary>
        /// Entry box for typing a table number. A leading "$" is accepted, and Load disables it
        /// when the Mesas page is removed.
        /// </summary>
        private TextBox txbComandaMesa;
        /// <summary>
        /// Creates a balcão order. F6 triggers it only while the Balcão page is present.
        /// </summary>
        private Button btnNovoBalcao;
        /// <summary>
        /// Creates a delivery order. F5 triggers it only while the Delivery page is present.
        /// </summary>
        private Button btnNovoDelivery;
        private Button btnAgenda;
    }
}
