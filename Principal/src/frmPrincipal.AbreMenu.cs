/*
 * Runs the main window's startup work after login. Windows Firewall is checked for enabled rules
 * on TCP 1433 and UDP 1434 in both directions. Company parameters read through
 * pd.buscaParametroDinamico then decide which menus, buttons and alerts appear, and whether the
 * printer and checkout scale are set up. abreMenu does these steps in a fixed order, and the alert
 * helpers each run one COUNT query, set a notification button's text and visibility, and show
 * panelNotificacoes when the count is positive. The shared conn/comando pair is opened and closed
 * around each query, while ConexaoNova connections live in using blocks. Two endless loops run on
 * thread-pool tasks, and the release loop reaches controls only through Invoke.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using ACBrLib.BAL;
using ACBrLib.Core;
using ACBrLib.Core.BAL;
using ACBrLib.Core.Serial;
using ACBrLib.PosPrinter;
using Microsoft.Toolkit.Uwp.Notifications;
using NetFwTypeLib;
using Principal.Aplicacoes;
using Principal.Classes;
using Principal.Telas_Atalho;

namespace Principal
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Startup sequence for the main MDI form. It styles the MDI area, checks the firewall,
        /// reads parameters that toggle UI elements and start alerts, may configure the printer and
        /// scale, and fills the header labels. It then makes sure the company has a segment, may
        /// store the cash terminal, and starts background loops. Last, it opens permission-gated
        /// dialogs, the dashboard and the release notes. Each dialog here is modal, so the steps
        /// after it wait until it closes.
        /// </summary>
        private void abreMenu()
        {
            // These locals hold the raw parameter text returned by buscaParametroDinamico, such as
            // "S", "N" or a day count. They are compared as exact strings below.
            string utilizaOS, utilizaCaixaCego, diasSemGiro, diasValidade, utilizaAplicacaoFechamentoPedidoCliente,
                utilizaBalancaCheckout, utilizaBalancaSomenteConsumer;

            // The MDI client area is a separate child control with its own colour. It is found
            // among the form's controls and given the form's BackColor. The loop stops at the
            // first match.
            foreach (Control control in this.Controls)
            {
                if (control is MdiClient)
                {
                    MdiClient mdiClient = (MdiClient)control;
                    mdiClient.BackColor = this.BackColor;
                    break;
                }
            }

            // Each pair checks for an enabled rule with the same port, protocol and direction, and
            // adds an allow rule only when none exists. An exception anywhere in the four checks
            // is shown in a message box and skips the checks that follow it. Startup then
            // continues.
            try
            {
                // Verifica e abre a porta de entrada para TCP 1433
                bool isTcpRuleOpenInbound = IsPortOpen(1433, "TCP", NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN);
                // A false result means no enabled rule lists exactly port 1433 as its LocalPorts
                // text for TCP inbound. See IsPortOpen.
                if (!isTcpRuleOpenInbound)
                {
                    OpenPort(1433, "TCP", NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN);
                }

                // Verifica e abre a porta de saída para TCP 1433
                bool isTcpRuleOpenOutbound = IsPortOpen(1433, "TCP", NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT);
                if (!isTcpRuleOpenOutbound)
                {
                    OpenPort(1433, "TCP", NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT);
                }

                // Verifica e abre a porta de entrada para UDP 1434
                bool isUdpRuleOpenInbound = IsPortOpen(1434, "UDP", NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN);
                if (!isUdpRuleOpenInbound)
                {
                    OpenPort(1434, "UDP", NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN);
                }

                // Verifica e abre a porta de saída para UDP 1434
                bool isUdpRuleOpenOutbound = IsPortOpen(1434, "UDP", NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT);
                if (!isUdpRuleOpenOutbound)
                {
                    OpenPort(1434, "UDP", NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT);
                }
            }
            catch (System.Exception ex)
            {
                // Only the exception message is shown. The menu keeps loading after the user
                // closes the box.
                MessageBox.Show(ex.Message);
            }

            // The server and database names come from the CONEXAO section of the ini file and are
            // only shown on labels here.
            lblServidor.Text = ini.IniReadValue("CONEXAO", "Servidor");
            lblBanco.Text = ini.IniReadValue("CONEXAO", "Banco");

            // The shared comando is bound to a fresh connection from conn. The segment update
            // further down reuses this same command object.
            comando.Connection = conn.conectar();

            // Stored in a form field rather than a local, so other handlers of this partial class
            // can read it. The last argument, "N", is the default passed to the lookup.
            fechamento_venda_separado = pd.buscaParametroDinamico("FECHAMENTO_VENDA_SEPARADO", parametros.CodEmpresa, "VENDA", "UTILIZA FECHAMENTO DE VENDAS SEPARADO (MÓDULO DE FECHAMENTO DE VENDA) AO FINALIZAR O PEDIDO A VENDA É REGISTRADA NO FECHAMENTO S=SIM, N=NÃO, PADRÃO=N", "N");

            // The menu item stays visible only for one specific user name and is hidden for every
            // other login.
            if (parametros.usuario != "MILAFEN")
                obvaNoToolStripMenuItem.Visible = false;

            //Verifica a quantidade de níveis principais para a seção do produto
            parametros.nivelSecao =
                int.Parse(pd.buscaParametroDinamico("NIVEIS_SECAO", parametros.CodEmpresa, "PRODUTO", "QUANTIDADE DE NIVEIS UTILIZADOS NA SEÇÃO DO PRODUTO, 1, 2 OU 3. PADRÃO: 1", "1"));
            //Utiliza OS

            utilizaOS = pd.buscaParametroDinamico("UTILIZA_ORDEM_SERVICO", parametros.CodEmpresa, "OS", "UTILIZA A APLICAÇÃO DE ORDEM DE SERVIÇO. S=SIM, N=NÃO, PADRÃO=N", "N");
            // Only the exact value "N" hides the blind-cash conference item. Any other text,
            // including lowercase "n", leaves it visible.
            utilizaCaixaCego = pd.buscaParametroDinamico("UTILIZA_CAIXA_CEGO", parametros.CodEmpresa, "CAIXA", "UTILIZA MODALIDADE DE CAIXA CEGO, O CAIXA QUE NÃO APARECEM OS VALORES PARA O USUÁRIO QUE ESTÁ FECHANDO. S=SIM, N=NÃO, PADRÃO:N", "N");
            if (utilizaCaixaCego == "N")
                conferênciaCaixaCegoToolStripMenuItem.Visible = false;
            // Kept as text here and converted to a number only when it differs from "0", which
            // disables the check.
            diasSemGiro = pd.buscaParametroDinamico("DIAS_ALERTA_PRODUTOS_SEM_GIRO", parametros.CodEmpresa, "PRODUTO", "QUANTIDADE DE DIAS PARA ALERTA DE PRODUTOS SEM GIRO (SEM VENDAS), PADRÃO: 0=NÃO TEM ALERTA", "0");
            // The value returned here is not used in this method.
            pd.buscaParametroDinamico("PRODUZIR_RECEITA_AUTOMATICAMENTE", parametros.CodEmpresa, "RECEITA", "PRODUZIR RECEITA AUTOMATICAMENTE QUANDO O PRODUTO SAIR POR VENDAS: S=SIM, N=NÃO PADRÃO: N", "N");

            // Any text other than exactly "0" is parsed as a day count and passed to
            // buscaProdutosSemGiro. For example, "30" counts stocked products with no sale in the
            // last 30 days.
            if (diasSemGiro != "0")
                buscaProdutosSemGiro(int.Parse(diasSemGiro));
            // "N" hides the service-order button without querying. Any other value runs
            // buscaAlertaOS, which sets the button's visibility from today's alert count.
            if (utilizaOS == "N")
            {
                btnOS.Visible = false;
            }
            else
                buscaAlertaOS();
            // The default "0" disables the expiry alert. Another value such as "3" is passed on as
            // text and converted inside buscaAlertaProdutoProximoVencimento.
            diasValidade = pd.buscaParametroDinamico("DIAS_ALERTA_PRODUTO_PROXIMO_VENCIMENTO", parametros.CodEmpresa, "PRODUTO", "DIAS PARA ALERTA DE PRODUTO PRÓXIMO AO VENCIMENTO, EXEMPLO 3 DIAS, NESSE CASO SERÁ GERADO UM ALERTA QUANDO FALTAR 3 DIAS PARA O PRODUTO VENCER, PADRÃO: 0=NÃO TEM ALERTA", "0");
            // "0" hides the expiry button outright. Otherwise the helper decides visibility from
            // the count it finds.
            if (diasValidade == "0")
                btnAlertaValidade.Visible = false;
            else
                buscaAlertaProdutoProximoVencimento(diasValidade);
            // Kept in a field and checked later, together with the user's dashboard permission,
            // before the dashboard is opened.
            exibirpainelinicioaplicacao = pd.buscaParametroDinamico("EXIBIR_PAINEL_RESULTADOS_ABERTURA_APLICACAO", parametros.CodEmpresa, "GERAL", "EXIBIR O PAINEL DE RESULTADOS FINANCEIROS QUANDO A APLICAÇÃO (COMERCIAL) É ABERTA. S=SIM N=NÃO PADRÃO:S", "S");
            utilizaAplicacaoFechamentoPedidoCliente = pd.buscaParametroDinamico("UTILIZA_APLICACAO_FECHAMENTO_PEDIDO_CLIENTE", parametros.CodEmpresa, "GERAL", "UTILIZA A APLICAÇÃO DE FECHAMENTO DE PEDIDO DE CLIENTE, UMA APLICAÇÃO CRIADA ESPECÍFICA PARA UM CLIENTE QUE REALIZA ESSE FECHAMENTO. S=SIM N=NÃO PADRÃO:N", "N");
            // All three client order-closing menus hang on the same parameter, so exactly "N"
            // hides them together.
            if (utilizaAplicacaoFechamentoPedidoCliente == "N")
            {
                fechamentoPedidoClienteToolStripMenuItem.Visible = false;
                controleDePagamentoToolStripMenuItem.Visible = false;
                controleDeTranspoToolStripMenuItem.Visible = false;
            }
            // A form field. When it is "S", a new ACBrPosPrinter is created and configured just
            // below.
            impressaocentralizador = pd.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", parametros.CodEmpresa, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");
            // Read before UTILIZA_BALANCA_PDV but used only inside that check. An "S" here stops
            // this module from starting the scale.
            utilizaBalancaSomenteConsumer = pd.buscaParametroDinamico("UTILIZA_BALANCA_SOMENTE_CONSUMER", parametros.CodEmpresa, "PDV", "UTILIZA BALANÇA DE CHECKOUT SOMENTE NO CONSUMER, QUANDO ABRIR O COMERCIAL, NÃO SERÁ INICIADO A BALANÇA. S = SIM, N = NÃO. PADRÃO = N", "N");

            //PEGA A VARIAVEL DA CONFIGURAÇÃO DE COMO FUNCIONA A IMPRESSAO DE DADOS/ABERTURA GAVETA DA EMPRESA
            if (impressaocentralizador == "S")
            {
                //nesses módulos a impressão e abertura de gaveta deve ser via centralizador
                posPrinter = new ACBrPosPrinter("", "");
                // The new printer instance is handed to acbr to receive its configuration.
                // posPrinter keeps the reference for later use by the form.
                acbr.salvarConfiguracaoImpressora(posPrinter);
            }

            // The scale starts only when this is "S" and the consumer-only flag above is exactly
            // "N".
            utilizaBalancaCheckout = pd.buscaParametroDinamico("UTILIZA_BALANCA_PDV", parametros.CodEmpresa, "PDV", "UTILIZA BALANÇA LIGADA DIRETAMENTE NO PDV (BALANÇA DE CHECKOUT). S = SIM, N = NÃO. PADRÃO = N", "N");

            //VERIFICA SE A PROPRIEDADE UTILIZA BALANÇA DE CHECKOUT ESTÁ ATIVO NO CLIENTE (PARA ROTINAS DE INICIAR E CHAMAR BALANÇA DE CHECKOUT AUTOMÁTICA SEM PRECISAR CHAMAR A TELA)
            if (utilizaBalancaCheckout == "S")
            {
                //SE A INIT BALANÇA SOMENTE PDV ESTÁ ATIVA ENTÃO O PROGRAMAR DEVE SER FEITO NO CONSUMER, NOS DEMAIS MÓDULOS O SISTEMA NÃO VAI INICIAR E ABRIR A BALANÇA AUTOMATICAMENTE
                if (utilizaBalancaSomenteConsumer == "N")
                {
                    // Any ApplicationException from configuring the scale is absorbed inside
                    // configuraBalanca. balancaPDVIniciada records whether it started.
                    this.configuraBalanca();
                }
            }

            // The integer version is turned into dotted text by inserting two dots. For example,
            // 123456 becomes "12.3456" after the first insert and "12.34.56" after the second. A
            // value with fewer than five digits makes the second Insert throw.
            string versao = versaoatual.ToString();
            versao = versao.Insert(2, ".");
            versao = versao.Insert(5, ".");

            toolVersao.Text = versao;

            // Closes the connection opened for comando above, before the next steps open their
            // own.
            conn.desconectar();

            lbUsuario.Text = parametros.usuario.ToString();
            lblUsuario.Text = parametros.usuario.ToString();
            lbEmpresa.Text = parametros.empresa.ToString();
            // The company short name goes into a text box that is restyled below to look like a
            // centered, read-only, borderless label that can wrap.
            lblEmpresaReduzido.Text = parametros.nomeempresaresumido;
            lblEmpresaReduzido.Multiline = true; // Permitir múltiplas linhas
            lblEmpresaReduzido.WordWrap = true;  // Permitir quebra de linha
            lblEmpresaReduzido.ScrollBars = ScrollBars.None; // Sem barras de rolagem
            lblEmpresaReduzido.ReadOnly = true; // Não é editável
            lblEmpresaReduzido.BorderStyle = BorderStyle.None; // Sem borda
            lblEmpresaReduzido.TextAlign = HorizontalAlignment.Center; // Alinha o texto no centro horizontalmente

            mes = Date;

            //SE O RAMO FOR DIFERENTE DE EM BRANCO ENTÃO NÃO EXIBE A TELA PERGUNTANDO, JÁ TEM O SEGMENTO (MODELO) JÁ DA EMPRESA SALVO
            BuscaParametrosEmpresa busca = new BuscaParametrosEmpresa();
            BuscaParametros parse = new BuscaParametros();
            string segmento = "";
            conn.desconectar();
            // ISNULL makes a null Segmento come back as an empty string, so a null column and a
            // blank column both lead to the segment prompt below.
            string sql = "select isnull(Segmento, '') Segmento from Empresa where Codigo = '" + parametros.CodEmpresa.ToString() + "'";

            // The command receives one connection from conn.conectar(), and conectar is then
            // called again before ExecuteReader runs.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
            conn.conectar();
            System.Data.SqlClient.SqlDataReader reader2 = cmd.ExecuteReader();

            // If several rows match, the value from the last row read is kept. With no row,
            // segmento stays "".
            if (reader2.HasRows)
            {
                while (reader2.Read())
                {
                    segmento = reader2["Segmento"].ToString();
                }
            }

            conn.desconectar();
            // An empty segment opens the SegmentoEmpresa dialog modally, and startup waits until
            // the user closes it.
            if (segmento == "")
            {

                Principal.Aplicacoes.SegmentoEmpresa op = new SegmentoEmpresa();
                op.ShowDialog();

                // The choice is written only when segmentoEscolhido is not "". Otherwise Empresa
                // keeps a blank segment, and the dialog appears again the next time this method
                // runs.
                if (op.segmentoEscolhido != "")
                {
                    conn.desconectar();
                    conn.conectar();

                    // comando is shared across the form. Clearing its parameters before and after
                    // keeps a leftover @Segmento from colliding with later uses of the same
                    // command.
                    comando.Parameters.Clear();
                    comando.CommandText = "update Empresa set Segmento = @Segmento where Codigo = '" + parametros.CodEmpresa.ToString() + "'";
                    comando.Parameters.AddWithValue("@Segmento", op.segmentoEscolhido);
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();
                }
            }

            //VERIFICA SE O PARAMETRO EXISTE E ESTÁ SETADO PARA UTILIZAR CONTROLE DE ABERTURA E FECHAMENTO POR USUÁRIO, SE ESTIVER ENTÃO PEGA O USUÁRIO LOGADO E BUSCA ELE NA TABELA USUARIO
            //DEPOIS GRAVA O CODIGO DO USUÁRIO COMO TERMINAL DO CAIXA
            string utilizaCaixaPorUsuario = pd.buscaParametroDinamico("UTILIZA_CONTROLE_ABERTURA_CAIXA_POR_USUARIO", parametros.CodEmpresa, "CAIXA", "UTILIZA CONTROLE DE ABERTURA E FECHAMENTO DE CAIXA POR USUARIO, CADA USUÁRIO QUE LOGAR VAI TER SEU PROPRIO CAIXA PARA ABERTURA E FECHAMENTO S=SIM, N=NÃO, PADRÃO=N", "N");

            // When each user has their own cash register, the logged-in user's Codigo is written
            // as the terminal in the CAIXA section of the ini file. If the user is not found, an
            // empty terminal is written.
            if (utilizaCaixaPorUsuario == "S")
            {
                string terminal = "";
                conn.desconectar();
                string sqlBusca = "select Codigo from Usuario where Usuario = @Usuario";
                SqlCommand cmdBusca = new SqlCommand(sqlBusca, conn.conectar());
                cmdBusca.Parameters.AddWithValue("@Usuario", parametros.usuario);
                conn.conectar();
                SqlDataReader reader3 = cmdBusca.ExecuteReader();
                if (reader3.HasRows)
                {
                    while (reader3.Read())
                    {
                        terminal = reader3["Codigo"].ToString();
                    }
                }
                conn.desconectar();
                // Written after the connection is closed. The value is the last Codigo read, or ""
                // when the query returned no rows.
                ini.IniWriteValue("CAIXA", "Terminal", terminal);
            }

            //VERIFICA SE UTILIZA LIBERAÇÃO DE USUARIO PELO AUTOMÁTICA PELO USUÁRIO LOGADO NA APLICAÇÃO (COMERCIAL)
            if (pd.buscaParametroDinamico("LIBERACAO_AUTOMATICA_POR_USUARIO", parametros.CodEmpresa, "PDV", "UTILIZA LIBERAÇÃO DE USUÁRIO AUTOMATICAMENTE PELO USUÁRIO LOGADO NO COMERCIAL, EX: SE NO PDV DER MENSAGEM DE BLOQUEIO POR INADIMPLÊNCIA, APARECE PARA O USUÁRIO QUE TEM PERMISSÃO LIBERAR. S=SIM N=NÃO PADRÃO=N", "N") == "S")
            {
                // Started without awaiting. The task runs liberacaoAutomatica's endless polling
                // loop on a thread-pool thread while startup continues.
                System.Threading.Tasks.Task.Run(() => liberacaoAutomatica());
            }

            //Envia as NFCEs em contigência caso tenha ocorrido algum problema na transmissão ou bloqueio/indeponibilidade da sefaz
            System.Threading.Tasks.Task.Run(() => enviaNFCEContigencia());


            // This is 0 when the user name has no row in Usuario. The permission checks below
            // receive that value unchanged.
            int chUsuario2 = buscaCodigoUsuario(parametros.usuario);
            buscaPermissaoUsuario consultaUsuario = new buscaPermissaoUsuario();
            //TELA QUE LISTA PEDIDOS DE CLIENTES QUE ESTÃO PERTO DO VENCIMENTO (PRAZO DA PRIMEIRA PARCELA) 
            if (consultaUsuario.permissaoAplicacao(chUsuario2, 1, "ALERTA VENCIMENTO", parametros.CodEmpresa) == "S")
            {
                // Shown modally, only when permissaoAplicacao returns "S" for ALERTA VENCIMENTO
                // for this user code and company.
                AlertaVencimentoFechamentoPedidoCliente vcalerta = new AlertaVencimentoFechamentoPedidoCliente();
                vcalerta.ShowDialog();
            }

            //VERIFICA SE TEM ALGUM PEDIDO EM EXCLUSÃO NA TELA DE FECHAMENTO DE PEDIDOS DE CLIENTES
            if (consultaUsuario.permissaoAplicacao(chUsuario2, 1, "EXCLUIR", parametros.CodEmpresa) == "S")
            {
                conn.desconectar();
                int chEXC = 0;
                // This counts the company's client order closings in the EXCLUINDO status whose
                // UsuarioExclusao1 is someone other than the current user. These are deletions
                // started by another user that are waiting for someone else.
                string sqlEXC = "select count(Codigo) Codigo from FechamentoPedidoC where status = 'EXCLUINDO' and UsuarioExclusao1 != @Usuario and CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                SqlCommand cmdEXC = new SqlCommand(sqlEXC, conn.conectar());
                cmdEXC.Parameters.AddWithValue("@Usuario", parametros.usuario);
                conn.conectar();
                SqlDataReader readerEXC = cmdEXC.ExecuteReader();
                if (readerEXC.HasRows)
                {
                    while (readerEXC.Read())
                    {
                        // COUNT returns a SQL int, so the direct cast to int matches the column
                        // type. The single aggregate row always exists, so chEXC holds the count,
                        // possibly 0.
                        chEXC = (int)readerEXC["Codigo"];
                    }
                }
                conn.desconectar();
                // The deletion list opens modally only when at least one such pending deletion
                // exists.
                if (chEXC > 0)
                {
                    ExcluirFechamentoPedidoCliente listaExcFPC = new ExcluirFechamentoPedidoCliente();
                    listaExcFPC.ShowDialog();
                }
            }

            //PEGA O USUARIO LOGADO E BUSCA A PERMISSÃO PARA VISUALIZAR O DASHBOARD QUANDO ABRIR A APLICAÇÃO        
            if (consultaUsuario.permissaoUsuario("VisualizaPainelInicial", "PERMISSAO", "VISUALIZA_DASHBOARD", parametros.usuario, parametros.senhausuario, "GERAIS", "VISUALIZA O DASHBOARD INICIAL COM TODAS AS INFORMAÇÕES FINANCEIRAS DA EMPRESA") == "S")
            {
                // The dashboard needs both the user's VISUALIZA_DASHBOARD permission and the
                // company parameter loaded earlier to be "S".
                if (exibirpainelinicioaplicacao == "S")
                {
                    // The loading panel is started on the UI thread before the task below, so it
                    // is on screen while the dashboard is built.
                    loadingPanel.Start(1);
                    loadingPanel.UpdateProgress("Carregando Dashboard...");

                    // The worker waits 100 ms, then marshals back with Invoke. The Dashboard must
                    // be created and parented on the UI thread, and the short delay gives the
                    // loading panel a chance to paint first. loadingPanel.Finish runs only after
                    // Show returns.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        System.Threading.Thread.Sleep(100);

                        this.Invoke((MethodInvoker)(() =>
                        {
                            Principal.Dashboard frmDashboard = new Principal.Dashboard();
                            frmDashboard.MdiParent = this;
                            frmDashboard.Show();
                            loadingPanel.Finish();
                        }));
                    });
                }
            }

            //É NOVIDADE DE VERSÃO? SE FOR NOVIDADE ABRE MOSTRANDO AS TELAS
            if (parametros.usuario != "MILAFEN")
            {
                // Hidden for the same specific user name as the menu item above. Every other user
                // gets the release-notes check.
                Principal.Classes.ConexaoNova cfgC = new ConexaoNova();

                string versaoCliente = "";
                string naoMostrarPorUsuario = "S";

                // ConexaoNova.Abrir returns a connection that both using blocks dispose when done.
                // ISNULL supplies 'N' and a fixed default version text when the user's columns are
                // null.
                using (var conf = cfgC.Abrir())
                using (var cmdN = new System.Data.SqlClient.SqlCommand(@"
            select isnull(NaoMostrarNovidades, 'N') NaoMostrarNovidades, isnull(VersaoNovidade,'260101') VersaoNovidade from Usuario where Usuario = @Usuario", conf))
                {
                    cmdN.Parameters.AddWithValue("@Usuario", parametros.usuario);
                    using (var reN = cmdN.ExecuteReader())
                    {
                        // Only the first matching user row is read. With no row, versaoCliente
                        // stays "".
                        if (reN.Read())
                        {
                            if (!reN.IsDBNull(0))
                            {
                                versaoCliente = reN["VersaoNovidade"].ToString();
                                naoMostrarPorUsuario = reN["NaoMostrarNovidades"].ToString();
                            }
                        }
                    }
                }

                // Any difference from the running version, whether higher or lower, opens the
                // release-notes dialog. naoMostrarPorUsuario is not used in this decision.
                if (parametros.versaoatual != int.Parse(versaoCliente))
                {
                    // The dialog receives parametros.codigoEmpresaObvaNo as it stands and is shown
                    // modally.
                    NovidadesVersao tela = new NovidadesVersao(parametros.codigoEmpresaObvaNo);
                    tela.ShowDialog();
                } 
            }
        }

        // Busca o codigo do usuario logado na aplicação
        int buscaCodigoUsuario(string usuario)
        {
            // Uses the shared conn. The query is parameterized, so the user name is sent as
            // @Usuario and not spliced into the SQL text.
            conn.desconectar();
            string sqlBusca = "select Codigo from Usuario where Usuario = @Usuario";
            SqlCommand cmdBusca = new SqlCommand(sqlBusca, conn.conectar());
            cmdBusca.Parameters.AddWithValue("@Usuario", usuario);
            conn.conectar();
            // Returns the Codigo of the first row as soon as it is read. If the user does not
            // exist, it falls through and returns 0.
            SqlDataReader reader3 = cmdBusca.ExecuteReader();
            if (reader3.HasRows)
            {
                while (reader3.Read())
                {
                    return Convert.ToInt32(reader3["Codigo"]);
                }
            }
            conn.desconectar();
            return 0;
        }


        //Buscar envio de NFCE em contingencia
        void enviaNFCEContigencia()
        {
            // parado is never changed, so the loop runs for the whole life of the process on the
            // thread-pool task started in abreMenu.
            int parado = 0;

            while (parado == 0)
            {
                string msg = "";
                // A new DocumentosEletronicos is created on every pass. The message returned
                // through msg is discarded.
                Principal.Classes.DocumentosEletronicos docs = new Classes.DocumentosEletronicos();
                docs.enviaNFCEContigencia(parametros.CodEmpresa, out msg);

                // 3,600,000 milliseconds is one hour, so pending contingency NFC-e documents are
                // retried hourly. The first attempt happens right when the task starts.
                System.Threading.Thread.Sleep(3600000);
            }
        }

        /// <summary>
        /// Sets up and starts the checkout scale. The order matters: the logging settings and
        /// serial settings are written with ConfigGravar before Ativar opens the device. Only an
        /// ApplicationException is caught, and it leaves balancaPDVIniciada false. Any other
        /// exception type propagates to abreMenu.
        /// </summary>
        void configuraBalanca()
        {
            // Inicia a Balança
            try
            {
                // Creates the ACBr scale object with two empty strings as its arguments and stores
                // it in the bal field. SalvarConfig reads that field.
                bal = new ACBrBAL("", "");

                bal.ConfigGravarValor(ACBrSessao.Principal, "LogNivel", 4);
                // Logs go to a Logs folder under the executable's directory, which is created on
                // first use.
                string logDir = Path.Combine(Application.StartupPath, "Logs");
                if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);

                bal.ConfigGravarValor(ACBrSessao.Principal, "LogPath", logDir);
                bal.ConfigGravar("");
                // Must run after bal is assigned, because SalvarConfig writes straight into
                // bal.Config.
                this.SalvarConfig();

                bal.Ativar();
                // Set only after Ativar returns without throwing, so a true value means activation
                // completed.
                balancaPDVIniciada = true;
            }
            catch
            (ApplicationException)
            {
                balancaPDVIniciada = false;
            }
        }

        /// <summary>
        /// Copies the scale's serial settings from the BALANCA section of the centralizer ini file
        /// into bal.Config and then saves them. Each enum value is applied only when Enum.TryParse
        /// accepts the ini text, so a missing or misspelled entry leaves that setting as it was.
        /// Porta is always assigned, even when empty.
        /// </summary>
        private void SalvarConfig()
        {
            //Modelo
            string modelo = iniCentralizador.IniReadValue("BALANCA", "MODELO");
            // The MODELO text must match an ACBrBALModelo member name, or a number, for TryParse
            // to succeed.
            if (Enum.TryParse<ACBrBALModelo>(modelo, out ACBrBALModelo modeloEnum))
                bal.Config.Modelo = modeloEnum;
            //Porta
            bal.Config.Porta = iniCentralizador.IniReadValue("BALANCA", "PORTA");
            //Baud
            string baud = iniCentralizador.IniReadValue("BALANCA", "BAUND");
            // The key is read as "BAUND", exactly as spelled. The value must parse as a SerialBaud
            // member, or that setting keeps its earlier value.
            if (Enum.TryParse<SerialBaud>(baud, out SerialBaud baudEnum))
                bal.Config.Device.Baud = baudEnum;
            //Data
            string dataBits = iniCentralizador.IniReadValue("BALANCA", "DATABITS");
            if (Enum.TryParse<SerialDataBits>(dataBits, out SerialDataBits dataEnum))
                bal.Config.Device.Data = dataEnum;
            //Parity
            string parity = iniCentralizador.IniReadValue("BALANCA", "PARITY");
            if (Enum.TryParse<SerialParity>(parity, out SerialParity parityEnum))
                bal.Config.Device.Parity = parityEnum;
            //Stop
            string stopbits = iniCentralizador.IniReadValue("BALANCA", "STOPBITS");
            // The STOPBITS text is parsed into SerialStopBytes and assigned to Device.Stop only
            // when it parses.
            if (Enum.TryParse<SerialStopBytes>(stopbits, out SerialStopBytes stopEnum))
                bal.Config.Device.Stop = stopEnum;
            //Handshake
            bal.Config.Device.HandShake = ACBrLib.Core.Serial.SerialHandShake.Nenhum;
            //MaxBandwidth
            bal.Config.Device.MaxBandwidth = 0;
            //SendBytesCount
            bal.Config.Device.SendBytesCount = 0;
            //SendBytesInterval
            bal.Config.Device.SendBytesInterval = 0;
            //SoftFlow
            bal.Config.Device.SoftFlow = false;
            //HardFlow
            bal.Config.Device.HardFlow = false;

            // Writes the settings assigned above in one save. Without it, the changes made to
            // bal.Config here are not written before Ativar.
            bal.ConfigGravar("");
        }

        /// <summary>
        /// Adds one enabled allow rule for a single local port, protocol and direction on all
        /// interface types. A protocol text other than "TCP" is treated as UDP. A new rule is added
        /// on every call, so callers check IsPortOpen first to avoid duplicates.
        /// </summary>
        static void OpenPort(int portNumber, string protocol, NET_FW_RULE_DIRECTION_ direction)
        {
            // Cria uma instância do tipo INetFwPolicy2
            var fwPolicy2 = (INetFwPolicy2)Activator.CreateInstance(Type.GetType("HNetCfg.FwPolicy2, NetFwTypeLib"));

            // Cria uma nova regra de entrada ou saída
            var rule = (INetFwRule)Activator.CreateInstance(Type.GetType("HNetCfg.FWRule, NetFwTypeLib"));
            // The rule allows traffic. The Description text still states the direction as inbound
            // or outbound.
            rule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
            rule.Description = $"Allow port {portNumber} {protocol} for {(direction == NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN ? "inbound" : "outbound")} traffic";
            rule.Direction = direction;
            rule.Enabled = true;
            rule.InterfaceTypes = "All";
            rule.Name = $"Allow Port {portNumber} {protocol} {(direction == NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN ? "Inbound" : "Outbound")}";
            rule.Protocol = (protocol == "TCP") ? (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP : (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
            // LocalPorts holds the single port as text, such as "1433". IsPortOpen compares
            // against this exact format.
            rule.LocalPorts = portNumber.ToString();
            // This overwrites the Name set above, so every rule ends up named "MILAFEN " plus the
            // port. The TCP/UDP and in/out variants share a name and differ only by Protocol and
            // Direction.
            rule.Name = "MILAFEN " + portNumber.ToString();
            // Adiciona a regra à política de segurança
            fwPolicy2.Rules.Add(rule);
        }

        /// <summary>
        /// Scans every firewall rule and returns true at the first enabled one whose LocalPorts
        /// text equals the port exactly, with matching protocol and direction. A rule that lists
        /// the port in a range or list, such as "1433-1434", does not count. Any protocol text
        /// other than "TCP" is compared as UDP.
        /// </summary>
        static bool IsPortOpen(int portNumber, string protocol, NET_FW_RULE_DIRECTION_ direction)
        {
            // Cria uma instância do tipo INetFwPolicy2
            var fwPolicy2 = (INetFwPolicy2)Activator.CreateInstance(Type.GetType("HNetCfg.FwPolicy2, NetFwTypeLib"));

            foreach (INetFwRule rule in fwPolicy2.Rules)
            {
                // All four conditions must hold together. Disabled rules are skipped even when
                // their port and direction match.
                if (rule.LocalPorts == portNumber.ToString() &&
                    rule.Protocol == ((protocol == "TCP") ? (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP : (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP) &&
                    rule.Direction == direction &&
                    rule.Enabled)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs only when the transfer parameter, read for company 0, is "R" for receive. It then
        /// counts products on the transfer connection that are not yet transferred and not yet
        /// marked for this store, and opens the pending list when any exist. Any exception is
        /// caught and ignored, so nothing is shown and the caller continues.
        /// </summary>
        void buscaProdutosTransferencia()
        {
            //Verifica se utiliza transferencia de produtos, ativado a envio de produtos nova aplicação
            if (pd.buscaParametroDinamico("ENVIA_RECEBE_TRANSFERENCIA_PRODUTOS", 0, "TRANSFERENCIA_PRODUTOS", "ENVIA PRODUTOS PARA OUTRA EMPRESA OU RECEBE INFORMAÇÕES DOS PRODUTOS. E=ENVIA R=RECEBE N=NÃO ENVIA E NEM RECEBE. PADRÃO=N", "N") == "R")
            {
                try
                {
                    Principal.Classes.ConexaoTransferencia connTransferencia = new Principal.Classes.ConexaoTransferencia();
                    System.Data.SqlClient.SqlCommand comandoTransferencia = new System.Data.SqlClient.SqlCommand();
                    comandoTransferencia.Connection = connTransferencia.conectar();

                    //Busca parametro definido de qual loja deve enviar os produtos
                    string lojaDestino = pd.buscaParametroDinamico("INDENTIFICADORA_EMPRESA_RECEBEDORA_CONTROLE", parametros.CodEmpresa, "TRANSFERENCIA_PRODUTOS", "IDENTIFICADOR PARA CADA EMPRESA RECEBEDORA DA TRANSFERÊNCIA (ESSA INFORMAÇÃO É DE EXTREMA IMPORTÂNCIA). EXEMPLO: EMPRESA1 EXEMPLO2: EMPRESA2 E ASSIM POR DIANTE, PADRÃO: EMPRESA1", "EMPRESA1");

                    int countLinhas = 0;


                    connTransferencia.desconectar();

                    //Busca aqui a quantidade de produtos que estão para serem recebidos
                    string sqlBuscaProdutos = "select Count(Codigo) Codigo from Produto Where isnull(ProdutoTransferido,'N') = 'N' and isnull([" + lojaDestino.Replace("]", "]]") + "],'N') = 'N'";

                    System.Data.SqlClient.SqlCommand cmdBuscaProdutos = new System.Data.SqlClient.SqlCommand(sqlBuscaProdutos, connTransferencia.conectar());
                    connTransferencia.conectar();
                    System.Data.SqlClient.SqlDataReader readerProdutos = cmdBuscaProdutos.ExecuteReader();
                    if (readerProdutos.HasRows)
                    {
                        while (readerProdutos.Read())
                        {
                            // The count comes back as the single aggregate row and is parsed from
                            // its text form.
                            countLinhas = Int32.Parse(readerProdutos["Codigo"].ToString());
                        }
                    }
                    connTransferencia.desconectar();


                    // The list dialog is modal and appears only when at least one product is
                    // waiting for this store.
                    if (countLinhas > 0)
                    {
                        ListaProdutosTransferencia aguardandoTransfere = new ListaProdutosTransferencia();
                        aguardandoTransfere.ShowDialog();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Called on a thread-pool task from abreMenu. Because it never touches controls directly,
        /// every visibility change goes through Invoke on btnLiberacaoAutomatica.
        /// </summary>
        void liberacaoAutomatica()
        {
            int parado = 0;

            while (parado == 0)
            {

                // This check runs on the background thread with the logged-in user's name and
                // password. Only the result is taken back to the UI thread.
                if (lib.verificaLiberacaoPendente(parametros.usuario, parametros.senhausuario))
                {

                    btnLiberacaoAutomatica.Invoke((MethodInvoker)delegate
                    {
                        btnLiberacaoAutomatica.Visible = true;
                        panelNotificacoes.Visible = true;
                    });
                }
                else
                    btnLiberacaoAutomatica.Invoke((MethodInvoker)delegate
                    {
                        // When nothing is pending, only the button is hidden. panelNotificacoes
                        // keeps whatever visibility it already had, because other alerts may be
                        // using it.
                        btnLiberacaoAutomatica.Visible = false;
                    });

                // Pending releases are polled once a second for the lifetime of the process. The
                // button and panel visibility are marshalled to the UI thread through Invoke.
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Skips the query entirely and hides the button when the EXIBE_SUGESTAO_COMPRA_MENU
        /// parameter is exactly "N". Any other value counts products whose current stock is below
        /// their sales average.
        /// </summary>
        void buscaSugestaoCompra()
        {
            string exibeNotificacaoSugestao;
            exibeNotificacaoSugestao = pd.buscaParametroDinamico("EXIBE_SUGESTAO_COMPRA_MENU", parametros.CodEmpresa, "GERAL", "EXIBE SUGESTÃO DE COMPRA NA ABERTURA DO SISTEMA, S=SIM, N=NÃO, PADRÃO=S", "S");

            int quantidade = 0;

            if (exibeNotificacaoSugestao == "N")
            {
                btnSugestaoCompra.Visible = false;
            }
            else
            {
                Principal.Classes.ConexaoNova cfg = new ConexaoNova();

                // The inner GROUP BY collapses products with several matching ProdutoEstoque rows
                // into one, so the outer COUNT counts each product once. Products with no average,
                // or an average of zero, are excluded.
                using (var conn = cfg.Abrir())
                using (var cmd = new SqlCommand(@"
SELECT COUNT(*) AS Qtd
FROM (
    SELECT prd.Codigo
    FROM Produto prd
    INNER JOIN ProdutoEstoque est
        ON est.CodProduto = prd.Codigo
       AND est.CodEmp = @CodEmp
    WHERE est.EstoqueAtual < ISNULL(est.MediaVendas, 0)
      AND ISNULL(est.MediaVendas, 0) > 0
    GROUP BY prd.Codigo
) X;
", conn))
                {
                    cmd.Parameters.Add("@CodEmp", SqlDbType.Int).Value = parametros.CodEmpresa;



                    object scalar = cmd.ExecuteScalar();
                    // A null or DBNull scalar is treated as 0. COUNT itself returns an int, which
                    // Convert.ToInt32 accepts.
                    quantidade = (scalar == null || scalar == DBNull.Value) ? 0 : Convert.ToInt32(scalar);
                }

                if (quantidade > 0)
                {
                    btnSugestaoCompra.Visible = true;
                    // For example, 7 matches gives "7 produtos em falta!". The text is also set
                    // when the button is hidden, so it always shows the latest count.
                    btnSugestaoCompra.Text = quantidade.ToString() + " produtos em falta!";
                    panelNotificacoes.Visible = true;
                }
                else
                {
                    btnSugestaoCompra.Visible = false;
                    btnSugestaoCompra.Text = quantidade.ToString() + " produtos em falta!";
                }
            }
        }

        /// <summary>
        /// Counts distinct service orders for the company whose Status is 'F' and that have at
        /// least one service line with DiasAlerta above zero and DataAlerta on today's date. Both
        /// sides are cast to DATE, so the time of day is ignored. The result sets the btnAlertaOS
        /// text and visibility.
        /// </summary>
        void buscaAlertaOS()
        {
            int quantidade = 0;

            Principal.Classes.ConexaoNova cfg = new ConexaoNova();

            using (var conn = cfg.Abrir())
            using (var cmd = new SqlCommand(@"
SELECT COUNT(DISTINCT c.Codigo)
FROM OrdemServicoS s
INNER JOIN OrdemServicoC c
    ON c.Codigo = s.CodOrdemServicoC
WHERE ISNULL(s.DiasAlerta, 0) > 0
  AND c.Status = 'F'
  AND CAST(s.DataAlerta AS DATE) = CAST(GETDATE() AS DATE)
  AND c.CodEmp = @CodEmp;
", conn))
            {
                cmd.Parameters.Add("@CodEmp", SqlDbType.Int).Value = parametros.CodEmpresa;

                object scalar = cmd.ExecuteScalar();
                quantidade = (scalar == null || scalar == DBNull.Value) ? 0 : Convert.ToInt32(scalar);
            }

            if (quantidade > 0)
            {
                btnAlertaOS.Visible = true;
                btnAlertaOS.Text = quantidade.ToString() + " alertas OS!";
                panelNotificacoes.Visible = true;
            }
            else
            {
                btnAlertaOS.Visible = false;
                btnAlertaOS.Text = quantidade.ToString() + " alertas OS!";
            }
        }

        /// <summary>
        /// Counts products with positive stock for the company and no sale line in VendaC/VendaD
        /// within the last diasSemGiro days. Products that are the base of a ProdutoComponentes
        /// entry are left out. The query can be slow, so its timeout is raised to 120 seconds.
        /// </summary>
        void buscaProdutosSemGiro(int diasSemGiro)
        {
            int quantidade = 0;

            Principal.Classes.ConexaoNova cfg = new ConexaoNova();

            using (var conn = cfg.Abrir())
            using (var cmd = new SqlCommand(@"
SELECT COUNT(*) AS Qtd
FROM (
    SELECT p.Codigo
    FROM Produto p
    INNER JOIN ProdutoEstoque est
        ON est.CodProduto = p.Codigo
       AND est.CodEmp = @CodEmp
    WHERE est.EstoqueAtual > 0
      AND NOT EXISTS (
          SELECT 1
          FROM VendaC c
          INNER JOIN VendaD d ON d.CodigoVendaC = c.Codigo
          WHERE c.CodEmp = @CodEmp
            AND d.CodProduto = p.Codigo
            AND c.DataMovimento >= DATEADD(DAY, -@DiasSemGiro, GETDATE())
      )
      AND NOT EXISTS (
          SELECT 1
          FROM ProdutoComponentes pc
          WHERE pc.CodProdutoBase = p.Codigo
      )
    GROUP BY p.Codigo
) x;
", conn))
            {
                cmd.CommandTimeout = 120;
                cmd.Parameters.Add("@CodEmp", SqlDbType.Int).Value = parametros.CodEmpresa;
                // The parameter is typed as int, which lets -@DiasSemGiro negate it inside
                // DATEADD.
                cmd.Parameters.Add("@DiasSemGiro", SqlDbType.Int).Value = diasSemGiro;

                object scalar = cmd.ExecuteScalar();
                quantidade = (scalar == null || scalar == DBNull.Value) ? 0 : Convert.ToInt32(scalar);
            }

            if (quantidade > 0)
            {
                btnProdutoSemGiro.Visible = true;
                btnProdutoSemGiro.Text = quantidade.ToString() + " produtos sem giro!";
                panelNotificacoes.Visible = true;
            }
            else
            {
                btnProdutoSemGiro.Visible = false;
                btnProdutoSemGiro.Text = quantidade.ToString() + " produtos sem giro!";
            }
        }

        /// <summary>
        /// Counts ValidadeProduto rows for the company that expire from today through the end of
        /// the day that is diasValidade days ahead, and shows the result on btnAlertaValidade. Text
        /// that is not a number falls back to 0 days, which means today only.
        /// </summary>
        void buscaAlertaProdutoProximoVencimento(string diasValidade)
        {
            int quantidade = 0;


            int diasNumerico;
            int diasParaCalculo = int.TryParse(diasValidade, out diasNumerico) ? diasNumerico : 0;

            // DateTime.Today has no time part, so the lower bound starts at midnight and includes
            // items expiring earlier today.
            DateTime dataInicio = DateTime.Today;
            // For example, with diasValidade "3" and today as day D, dataFim is D+3. The query's
            // upper bound of DATEADD(DAY, 1, @DataFim) is midnight at the start of D+4, so
            // expiries on D, D+1, D+2 and D+3, at any time of day, are counted.
            DateTime dataFim = dataInicio.AddDays(diasParaCalculo);

            Principal.Classes.ConexaoNova cfg = new ConexaoNova();

            using (var conn = cfg.Abrir())
            using (var cmd = new SqlCommand(@"
SELECT COUNT(*) 
FROM ValidadeProduto
WHERE DataValidade >= @DataInicio
  AND DataValidade <  DATEADD(DAY, 1, @DataFim)
  AND CodEmp = @CodEmp;
", conn))
            {
                cmd.CommandTimeout = 120;
                cmd.Parameters.Add("@DataInicio", SqlDbType.DateTime).Value = dataInicio;
                cmd.Parameters.Add("@DataFim", SqlDbType.DateTime).Value = dataFim;
                cmd.Parameters.Add("@CodEmp", SqlDbType.Int).Value = parametros.CodEmpresa;

                // The count is per ValidadeProduto row, not per distinct product, so one product
                // with two lots in the window counts twice.
                object scalar = cmd.ExecuteScalar();
                quantidade = (scalar == null || scalar == DBNull.Value) ? 0 : Convert.ToInt32(scalar);
            }

            if (quantidade > 0)
            {
                btnAlertaValidade.Visible = true;
                btnAlertaValidade.Text = quantidade.ToString() + " Produtos Próximo ao Vencimento!";
                panelNotificacoes.Visible = true;
            }
            else
            {
                btnAlertaValidade.Visible = false;
                btnAlertaValidade.Text = quantidade.ToString() + " Produtos Próximo ao Vencimento!";
            }
        }

    }
}
