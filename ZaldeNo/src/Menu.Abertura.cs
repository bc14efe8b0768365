/*
 * Runs the main menu's start-up sequence and the notification counters it shows on the menu's
 * panel. abreMenu is the entry point: it checks and adds Windows Firewall rules for ports 1433 TCP
 * and 1434 UDP, reads company parameters, and uses them to hide or fill menu buttons. It also
 * writes the company segment and the cash terminal, and starts two background tasks, one for the
 * contingency NFC-e resend and one for the release pipe. It then opens permission-gated dialogs,
 * the dashboard and the release-notes window. Its helpers share the form's conn, comando, pd and
 * parametros fields, and each notification query sets panelNotificacoes visible when its count is
 * positive.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Principal.Classes;
using System.Data.SqlClient;
using System.IO.Pipes;
using NetFwTypeLib;
using System.Threading;
using System.Threading.Tasks;
using Principal.Aplicacoes;
using Principal;

using System.Drawing.Text;
using ACBrLib.PosPrinter;
using ZaldeNo.Aplicacoes.Cadastros;
using ZaldeNo.Aplicacoes;

namespace ZaldeNo
{
    public partial class Menu : Form
    {
        /// <summary>
        /// Start-up routine for the menu form; the steps run in order on the UI thread, and each
        /// modal dialog opened here blocks the rest until it is closed.
        /// </summary>
        void abreMenu()
        {
            // Gives the MDI client area the form's own background colour, since that area
            // otherwise keeps its own colour behind child forms.
            foreach (Control c in this.Controls)
            {

                if (c is MdiClient)
                {
                    MdiClient client = (MdiClient)c;
                    client.BackColor = this.BackColor;
                    break; //only one mdiclient can exist on an mdiparent form
                }
            }

            // Any exception from the firewall calls is shown in a message box, and start-up then
            // carries on with the parameter reads below.
            try
            {
                // Check for inbound TCP 1433 // SERVER
                bool inboundPort1433TCP = IsPortOpen(1433, "TCP", NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN);
                // A rule is added only when IsPortOpen finds no enabled rule for the same port,
                // protocol and direction, so repeated start-ups do not stack duplicate rules.
                if (!inboundPort1433TCP)
                    OpenPort(1433, "TCP", NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN);

                // Check for outbound TCP 1433
                bool outboundPort1433TCP = IsPortOpen(1433, "TCP", NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT);
                if (!outboundPort1433TCP)
                    OpenPort(1433, "TCP", NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT);

                // Check for inbound UDP 1434 // SERVER
                bool inboundPort1434UDP = IsPortOpen(1434, "UDP", NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN);
                if (!inboundPort1434UDP)
                    OpenPort(1434, "UDP", NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN);

                // Check for outbound UDP 1434
                bool outboundPort1434UDP = IsPortOpen(1434, "UDP", NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT);
                if (!outboundPort1434UDP)
                    OpenPort(1434, "UDP", NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Server and database names are read from the CONEXAO section of the INI file and are
            // only displayed here.
            lblServidor.Text = ini.IniReadValue("CONEXAO", "Servidor");
            lblBanco.Text = ini.IniReadValue("CONEXAO", "Banco");

            // The shared comando is bound to a connection here and reused further down for the
            // segment update.
            comando.Connection = conn.conectar();

            fechamento_venda_separado = pd.buscaParametroDinamico("FECHAMENTO_VENDA_SEPARADO", parametros.CodEmpresa, "VENDA", "UTILIZA FECHAMENTO DE VENDAS SEPARADO (MÓDULO DE FECHAMENTO DE VENDA) AO FINALIZAR O PEDIDO A VENDA É REGISTRADA NO FECHAMENTO S=SIM, N=NÃO, PADRÃO=N", "N");

            // int.Parse throws if the stored value is not numeric, and that exception is not
            // caught inside abreMenu.
            parametros.nivelSecao = int.Parse(pd.buscaParametroDinamico("NIVEIS_SECAO",parametros.CodEmpresa,"PRODUTO", "QUANTIDADE DE NIVEIS UTILIZADOS NA SEÇÃO DO PRODUTO, 1, 2 OU 3. PADRÃO: 1","1"));

            string usaos = pd.buscaParametroDinamico("UTILIZA_ORDEM_SERVICO", parametros.CodEmpresa, "OS", "UTILIZA A APLICAÇÃO DE ORDEM DE SERVIÇO. S=SIM, N=NÃO, PADRÃO=N","N");

            string conferenciacaixacego = pd.buscaParametroDinamico("UTILIZA_CAIXA_CEGO", parametros.CodEmpresa, "CAIXA", "UTILIZA MODALIDADE DE CAIXA CEGO, O CAIXA QUE NÃO APARECEM OS VALORES PARA O USUÁRIO QUE ESTÁ FECHANDO. S=SIM, N=NÃO, PADRÃO:N", "N");

            // Only the exact value "N" hides the blind-cash menu item; any other stored value
            // leaves it visible.
            if (conferenciacaixacego == "N")
                conferênciaCaixaCegoToolStripMenuItem.Visible = false;

            string dias_alerta_produtos_sem_giro = pd.buscaParametroDinamico("DIAS_ALERTA_PRODUTOS_SEM_GIRO", parametros.CodEmpresa, "PRODUTO", "QUANTIDADE DE DIAS PARA ALERTA DE PRODUTOS SEM GIRO (SEM VENDAS), PADRÃO: 0=NÃO TEM ALERTA", "0");
            string produzir_receita_automaticamente = pd.buscaParametroDinamico("PRODUZIR_RECEITA_AUTOMATICAMENTE", parametros.CodEmpresa, "RECEITA", "PRODUZIR RECEITA AUTOMATICAMENTE QUANDO O PRODUTO SAIR POR VENDAS: S=SIM, N=NÃO PADRÃO: N", "N");
            
            // Any value other than "0" is parsed as a day count, so a non-numeric value would
            // throw here.
            if (dias_alerta_produtos_sem_giro != "0")
                buscaProdutosSemGiro(int.Parse(dias_alerta_produtos_sem_giro));

            // When service orders are off, the OS button is hidden and no OS query runs; otherwise
            // buscaAlertaOS decides the button's visibility from today's alerts.
            if (usaos == "N")
            {
                btnOS.Visible = false;
            }
            else
            {

                buscaAlertaOS();
            }

            string alerta_produto_proximo_vencimento = pd.buscaParametroDinamico("DIAS_ALERTA_PRODUTO_PROXIMO_VENCIMENTO", parametros.CodEmpresa, "PRODUTO", "DIAS PARA ALERTA DE PRODUTO PRÓXIMO AO VENCIMENTO, EXEMPLO 3 DIAS, NESSE CASO SERÁ GERADO UM ALERTA QUANDO FALTAR 3 DIAS PARA O PRODUTO VENCER, PADRÃO: 0=NÃO TEM ALERTA", "0");
            // The raw string is passed on, and buscaAlertaProdutoProximoVencimento parses it
            // itself with 0 as the fallback.
            if (alerta_produto_proximo_vencimento == "0")
            {
                btnAlertaValidade.Visible = false;
            }
            else
                buscaAlertaProdutoProximoVencimento(alerta_produto_proximo_vencimento);

            exibirpainelinicioaplicacao = pd.buscaParametroDinamico("EXIBIR_PAINEL_RESULTADOS_ABERTURA_APLICACAO", parametros.CodEmpresa, "GERAL", "EXIBIR O PAINEL DE RESULTADOS FINANCEIROS QUANDO A APLICAÇÃO (COMERCIAL) É ABERTA. S=SIM N=NÃO PADRÃO:S", "S");
                
            string utilizafechamentopedidocliente = pd.buscaParametroDinamico("UTILIZA_APLICACAO_FECHAMENTO_PEDIDO_CLIENTE", parametros.CodEmpresa, "GERAL", "UTILIZA A APLICAÇÃO DE FECHAMENTO DE PEDIDO DE CLIENTE, UMA APLICAÇÃO CRIADA ESPECÍFICA PARA UM CLIENTE QUE REALIZA ESSE FECHAMENTO. S=SIM N=NÃO PADRÃO:N", "N");

            impressaocentralizador = pd.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", parametros.CodEmpresa, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");
            string utilizabalanchecksomenteconsumer = pd.buscaParametroDinamico("UTILIZA_BALANCA_SOMENTE_CONSUMER", parametros.CodEmpresa, "PDV", "UTILIZA BALANÇA DE CHECKOUT SOMENTE NO CONSUMER, QUANDO ABRIR O COMERCIAL, NÃO SERÁ INICIADO A BALANÇA. S = SIM, N = NÃO. PADRÃO = N", "N");
            
            // The printer object is created and configured only in centralizer mode; otherwise
            // posPrinter is not assigned here, and whatever the field holds is what the dashboard
            // receives below.
            if (impressaocentralizador == "S")
            {
                // CONEXÃO ACBR IMPRESSORA
                posPrinter = new ACBrPosPrinter("","");
                acbr.salvarConfiguracaoImpressora(posPrinter);
            }


            //// TRAZ A VERSÃO DO SISTEMA PARA APRESENTAR NO RODAPÉ
            string vrsaostring = versaoatual.ToString();
            // Turns the numeric version into a dotted label by inserting at index 2 and then index
            // 5; for example, 123456 becomes "12.3456" and then "12.34.56".
            vrsaostring = vrsaostring.Insert(2, ".");
            vrsaostring = vrsaostring.Insert(5, ".");
            toolVersao.Text = vrsaostring;

            conn.desconectar();

            ////*** NOME DA EMPRESA E USUÁRIO LOGADO **// 
            lbUsuario.Text = parametros.usuario.ToString();
            lblUsuario.Text = parametros.usuario.ToString();
            lbEmpresa.Text = parametros.empresa.ToString();
            lblEmpresaReduzido.Text = parametros.nomeempresaresumido;
            lblEmpresaReduzido.Multiline = true;
            lblEmpresaReduzido.WordWrap = true;
            lblEmpresaReduzido.ScrollBars = ScrollBars.None;
            lblEmpresaReduzido.ReadOnly = true;
            lblEmpresaReduzido.BorderStyle = BorderStyle.None;
            lblEmpresaReduzido.TextAlign = HorizontalAlignment.Center;

            mes = Date;

            BuscaParametrosEmpresa buscaparametrosempresa = new BuscaParametrosEmpresa();

            // Verifica se o segmento da empresa está mapeado na tabela empresa, caso não estiver, abre a tela para mapear para gerar as sugestões de impressão
            BuscaParametros buscarparametros = new BuscaParametros();
            // Stays empty when the company row is missing or its Segmento is NULL, because the
            // query maps NULL to '' and the dialog then opens.
            string segmentoEmpresaString = "";

            conn.desconectar();
            string ctStr_Segmento = "select isnull(Segmento, '') Segmento from Empresa where Codigo = @Codigo";
            SqlCommand cmd = new SqlCommand(ctStr_Segmento, conn.conectar());
            cmd.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read()) 
                {
                    segmentoEmpresaString = dr["Segmento"].ToString();
                }
            }
            conn.desconectar();

            // With no segment stored, the user is asked to pick one; cancelling with an empty
            // choice leaves the company row unchanged and the dialog reappears on the next
            // start-up.
            if (segmentoEmpresaString == "")
            {
                Principal.Aplicacoes.SegmentoEmpresa aplicacaosegmento = new Principal.Aplicacoes.SegmentoEmpresa();
                aplicacaosegmento.ShowDialog();
                if (aplicacaosegmento.segmentoEscolhido != "")
                {
                    conn.desconectar();
                    conn.conectar();
                    // Parameters are cleared before and after because comando is the shared
                    // command object, and leftover parameters would break its next use.
                    comando.CommandText = "update Empresa set Segmento = @Segmento where Codigo = @Codigo";
                    comando.Parameters.Clear();
                    // A null choice passes the != "" test and is written as database NULL through
                    // the DBNull fallback.
                    comando.Parameters.AddWithValue("@Segmento", (object)aplicacaosegmento.segmentoEscolhido ?? DBNull.Value);
                    comando.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
                    comando.ExecuteNonQuery();
                    comando.Parameters.Clear();
                    conn.desconectar();
                }
            }

            /////* CONTROLA ABERTURA DE FORMULARIOS PELO SISTEMA SE ATIVADO CADA USUARIO COM SEU CAIXA */
            string utilizacontroleaberturacaiporusuario = pd.buscaParametroDinamico("UTILIZA_CONTROLE_ABERTURA_CAIXA_POR_USUARIO", parametros.CodEmpresa, "CAIXA", "UTILIZA CONTROLE DE ABERTURA E FECHAMENTO DE CAIXA POR USUARIO, CADA USUÁRIO QUE LOGAR VAI TER SEU PROPRIO CAIXA PARA ABERTURA E FECHAMENTO S=SIM, N=NÃO, PADRÃO=N", "N");
            // In per-user cash mode, the logged user's code becomes the terminal number in the INI
            // file; if no user row matches, an empty string is written.
            if (utilizacontroleaberturacaiporusuario == "S")
            {
                string _codusuario = "";
                conn.desconectar();
                string ctStr = "select Codigo from Usuario where Usuario = @Usuario";
                SqlCommand cm = new SqlCommand(ctStr, conn.conectar());
                cm.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                conn.conectar();
                SqlDataReader dre;
                dre = cm.ExecuteReader();
                if (dre.HasRows)
                {
                    while (dre.Read())
                    {
                        _codusuario = dre["Codigo"].ToString();
                    }
                }
                conn.desconectar();

                //// INFORMA Nº TERMINAL PARA O SISTEMA
                ini.IniWriteValue("CAIXA", "Terminal", _codusuario);
            }

            //////******* BUSCA PARÂMETRO PARA LIBERAÇÃO DE USUÁRIO AUTOMATICO **********//
            string utiliza_liberacao_automatica = pd.buscaParametroDinamico("LIBERACAO_AUTOMATICA_POR_USUARIO", parametros.CodEmpresa, "PDV", "UTILIZA LIBERAÇÃO DE USUÁRIO AUTOMATICAMENTE PELO USUÁRIO LOGADO NO COMERCIAL, EX: SE NO PDV DER MENSAGEM DE BLOQUEIO POR INADIMPLÊNCIA, APARECE PARA O USUÁRIO QUE TEM PERMISSÃO LIBERAR. S=SIM N=NÃO PADRÃO=N", "N");
            if (utiliza_liberacao_automatica == "S") 
            {
                // Fire-and-forget: the release listener runs on a thread-pool thread, and abreMenu
                // does not wait for it.
                _ = Task.Run(async () => await LiberacaoAutomaticaAsync());
            }
            // Inicia envio automatico de NFCE em contigencia
            Task.Run(() => enviaNFCEContigencia());

            ////** MOSTRA APLICAÇÃO DE ALERTA DE VENCIMENTO DE PEDIDO DE CLIENTE **////
            int codusuario = buscaCodigoUsuario(parametros.usuario);
            buscaPermissaoUsuario buscapermissaousuario = new buscaPermissaoUsuario();
            // Users with the "ALERTA VENCIMENTO" permission get the order-due alert as a modal
            // dialog before the rest of start-up continues.
            if (buscapermissaousuario.permissaoAplicacao(codusuario, 1, "ALERTA VENCIMENTO", parametros.CodEmpresa) == "S")
            {
                Principal.Aplicacoes.AlertaVencimentoFechamentoPedidoCliente alertavencimento = new Principal.Aplicacoes.AlertaVencimentoFechamentoPedidoCliente();
                alertavencimento.ShowDialog();
            }

            // Users who may delete see the deletion dialog only when another user has left at
            // least one order closing in the EXCLUINDO status for this company.
            if (buscapermissaousuario.permissaoAplicacao(codusuario, 1, "EXCLUIR", parametros.CodEmpresa) == "S")
            {

                conn.desconectar();
                int contagemexcluir = 0;
                string ctan = "select count(Codigo) Codigo from FechamentoPedidoC where status = 'EXCLUINDO' and UsuarioExclusao1 != @Usuario and CodEmp = @CodEmp";
                SqlCommand cc = new SqlCommand(ctan, conn.conectar());
                cc.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                cc.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader drn;
                drn = cc.ExecuteReader();
                if (drn.HasRows)
                {
                    while (drn.Read())
                        contagemexcluir = (int)drn["Codigo"];
                }
                conn.desconectar();
                if (contagemexcluir > 0)
                {
                    Principal.Aplicacoes.ExcluirFechamentoPedidoCliente excluirfechamentopedidocliente = new Principal.Aplicacoes.ExcluirFechamentoPedidoCliente();
                    excluirfechamentopedidocliente.ShowDialog();
                }
            }

            // The dashboard needs both the user permission and the
            // EXIBIR_PAINEL_RESULTADOS_ABERTURA_APLICACAO parameter set to "S".
            if (buscapermissaousuario.permissaoUsuario("VisualizaPainelInicial", "PERMISSAO", "VISUALIZA_DASHBOARD", parametros.usuario, parametros.senhausuario, "GERAIS", "VISUALIZA O DASHBOARD INICIAL COM TODAS AS INFORMAÇÕES FINANCEIRAS DA EMPRESA") == "S")
            {
                if (exibirpainelinicioaplicacao == "S")
                {

                    loadingPanel.Start(1);
                    loadingPanel.UpdateProgress("Carregando Dashboard...");

                      // The dashboard is built inside Invoke so it is created on the UI thread;
                      // the short pause on a worker thread lets abreMenu move on while the loading
                      // panel is already showing.
                      Task.Run(() =>
                    {
                        Thread.Sleep(100);
                        this.Invoke((MethodInvoker)delegate
                        {
                            Aplicacoes.Dashboard dashboard = new Aplicacoes.Dashboard(posPrinter);
                            dashboard.MdiParent = this;
                            dashboard.Show();
                            loadingPanel.Finish();
                        });
                    });
                }
            }
            // The release-notes check is skipped for one fixed user name.
            if (parametros.usuario != "MILAFEN")
            {
                // CONNECTION
                var conn = new ConexaoNova();
                var query = @"
            select isnull(NaoMostrarNovidades, 'N') NaoMostrarNovidades, isnull(VersaoNovidade,'260101') VersaoNovidade from Usuario where Usuario = @Usuario";
                string versaonovidade = "";
                string naomostrarnovidade = "S";
                using (var cnx = conn.Abrir())
                using (var cmdNovidade = new SqlCommand(query, cnx))
                {
                    cmdNovidade.Parameters.Add("@Usuario", parametros.usuario);
                    using (var r = cmdNovidade.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            if (!r.IsDBNull(0)) // verifica se não é NULL
                            {
                                versaonovidade = r["VersaoNovidade"].ToString();
                                naomostrarnovidade = r["NaoMostrarNovidades"].ToString();
                            }
                        }
                    }
                }

                // The release-notes window opens whenever the stored version differs from the
                // running one, in either direction.
                if (parametros.versaoatual != Int32.Parse(versaonovidade))
                {
                    NovidadesVersao n = new NovidadesVersao(parametros.codigoEmpresaObvaNo);
                    n.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Returns the Codigo of the first user row matching the login name, or 0 when none
        /// matches; a null name is searched as an empty string.
        /// </summary>
        int buscaCodigoUsuario(string usuario)
        {
            conn.desconectar();
            string ctStr = "select Codigo from Usuario where Usuario = @Usuario";
            SqlCommand cm = new SqlCommand(ctStr, conn.conectar());
            cm.Parameters.AddWithValue("@Usuario", usuario ?? "");
            conn.conectar();
            SqlDataReader dre;
            dre = cm.ExecuteReader();
            if (dre.HasRows)
            {
                while (dre.Read())
                {
                   // Returns on the first row, so with duplicate login names the first row read
                   // wins.
                   return Convert.ToInt32(dre["Codigo"]);
                }
            }
            conn.desconectar();
            return 0;
        }

        // ENVIA NFCE DE CONTIGENCIA
        void enviaNFCEContigencia()
        {
            // controlador is never changed inside the loop, so the resend runs once right away and
            // then again after each one-hour sleep (3,600,000 ms).
            int controlador = 0;
            while (controlador == 0)
            {
                string mensagem = "";
                DocumentosEletronicos d = new DocumentosEletronicos();
                // The out message from the resend is not read, so failures from this call are not
                // shown to the user.
                d.enviaNFCEContigencia(parametros.CodEmpresa, out mensagem);
                Thread.Sleep(3600000);
            }
        }
        // FUNCAO QUE ABRE AS PORTAS NECESSÁRIAS PARA UTILIZAÇÃO DO SISTEMA
        // APPLICATION PERMISIION NECESSITA SER ADMINISTRADOR
        static void OpenPort(int portNumber, string protocol, NET_FW_RULE_DIRECTION_ direction)
        {
            // Both the firewall policy and the new rule are COM objects created through their
            // ProgIDs, so this fails at run time if those types are not registered.
            Type policyType = Type.GetType("HNetCfg.FwPolicy2, NetFwTypeLib");
            INetFwPolicy2 firewall = (INetFwPolicy2)Activator.CreateInstance(policyType);

            INetFwRule newRule = (INetFwRule)Activator.CreateInstance(
                Type.GetType("HNetCfg.FWRule, NetFwTypeLib"));

            newRule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
            newRule.Description = string.Format(
                "Allow port {0} {1} for {2} traffic", portNumber, protocol,
                direction == NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN ? "inbound" : "outbound");
            newRule.Direction = direction;
            newRule.Enabled = true;
            newRule.InterfaceTypes = "All";
            newRule.Name = string.Format(
                "Allow Port {0} {1} {2}", portNumber, protocol,
                direction == NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN ? "Inbound" : "Outbound");
            // Any protocol string other than "TCP" becomes UDP.
            newRule.Protocol = protocol == "TCP" ? (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP
                                                 : (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
            newRule.LocalPorts = portNumber.ToString();
            // This second assignment replaces the name set above, so every rule ends up named with
            // a fixed prefix plus the port alone, whatever its direction or protocol.
            newRule.Name = "MILAFEN " + portNumber.ToString();
            // Adding the rule takes effect at once in the system firewall and lasts beyond this
            // process.
            firewall.Rules.Add(newRule);
        }

        // ESSA FUNCAO VERIFICA SE A PORTA ESTÁ ABERTA NO FIREWALL
        static bool IsPortOpen(int portNumber, string protocol, NET_FW_RULE_DIRECTION_ direction)
        {
            // A rule counts as open only if its LocalPorts text equals the bare port number, its
            // protocol and direction match, and it is enabled, so a rule listing several ports or
            // a range is not recognised.
            Type policyType = Type.GetType("HNetCfg.FwPolicy2, NetFwTypeLib");
            INetFwPolicy2 firewall = (INetFwPolicy2)Activator.CreateInstance(policyType);

            foreach (INetFwRule rule in firewall.Rules)
            {
                if (rule.LocalPorts == portNumber.ToString() &&
                    rule.Protocol == (protocol == "TCP" ? (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP : (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP) &&
                    rule.Direction == direction &&
                    rule.Enabled)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Handles only the receiving side of product transfer, and asks for the receiving
        /// company's identifier only when ENVIA_RECEBE_TRANSFERENCIA_PRODUTOS is "R".
        /// </summary>
        void buscaProdutosTransferencia()
        {
            // This parameter is read with company code 0 rather than the logged company.
            string enviarcadastro = pd.buscaParametroDinamico("ENVIA_RECEBE_TRANSFERENCIA_PRODUTOS", 0, "TRANSFERENCIA_PRODUTOS", "ENVIA PRODUTOS PARA OUTRA EMPRESA OU RECEBE INFORMAÇÕES DOS PRODUTOS. E=ENVIA R=RECEBE N=NÃO ENVIA E NEM RECEBE. PADRÃO=N", "N");
            if (enviarcadastro == "R")
            {
                try
                {
                    ConexaoTransferencia _conn = new ConexaoTransferencia();
                    SqlCommand comando = new SqlCommand();
                    comando.Connection = _conn.conectar();
                    string identificadorempresarecebedora = pd.buscaParametroDinamico("INDENTIFICADORA_EMPRESA_RECEBEDORA_CONTROLE", parametros.CodEmpresa, "TRANSFERENCIA_PRODUTOS", "IDENTIFICADOR PARA CADA EMPRESA RECEBEDORA DA TRANSFERÊNCIA (ESSA INFORMAÇÃO É DE EXTREMA IMPORTÂNCIA). EXEMPLO: EMPRESA1 EXEMPLO2: EMPRESA2 E ASSIM POR DIANTE, PADRÃO: EMPRESA1", "EMPRESA1");


                    int contagemprodutosatualizados = 0;
                    _conn.desconectar();
                    // The identifier is used as a column name of Produto; doubling any ] keeps it
                    // inside the bracket quoting, and products count as pending when they are
                    // neither transferred nor flagged for this receiver.
                    string ctAT = "select Count(Codigo) Codigo from Produto Where isnull(ProdutoTransferido,'N') = 'N' and isnull([" + identificadorempresarecebedora.Replace("]", "]]") + "],'N') = 'N'";
                    SqlCommand cmAT = new SqlCommand(ctAT, _conn.conectar());
                    _conn.conectar();
                    SqlDataReader drAT;
                    drAT = cmAT.ExecuteReader();
                    if (drAT.HasRows)
                    {
                        while (drAT.Read())
                        {
                            contagemprodutosatualizados = int.Parse(drAT["Codigo"].ToString());
                        }
                    }
                    _conn.desconectar();
                    // The transfer list dialog opens only when at least one product is pending.
                    if (contagemprodutosatualizados > 0)
                    {

                        Principal.Aplicacoes.ListaProdutosTransferencia prodtrans = new ListaProdutosTransferencia();
                        prodtrans.ShowDialog();

                    }
                }
                catch (Exception e)
                {
                }
            }
        }

            /// <summary>
            /// Runs after a 500 ms delay; when abreLiberacao opened the release form itself and it
            /// has since closed, it offers one outbound connection on the named pipe and then
            /// closes it.
            /// </summary>
            private async Task LiberacaoAutomaticaAsync()
        {
            await Task.Delay(500);

            // Cria o listener do pipe pra aceitar novas conexões
            Console.WriteLine("Listener criado");

            // Espera o .NET Framework / primeiro cliente conectar
            Console.WriteLine("Aguardando cliente .NET Framework...");
            // abreLiberacao returns false only after a newly opened release form has been closed,
            // so the pipe step is skipped when a release form was already open.
            if (!abreLiberacao())
            {
                // rodar aqui ao fechar a liberaçao
                try
                {
                    // Allows a single instance, sending only, in byte mode; the server writes
                    // nothing and just waits for a client, waits for drain and closes.
                    var server = new NamedPipeServerStream(
                        "MinhaLiberacaoPipe",
                        PipeDirection.Out,
                        1,
                        PipeTransmissionMode.Byte,
                        PipeOptions.Asynchronous
                    );
                    await server.WaitForConnectionAsync();
                    Console.WriteLine("Cliente .NET Framework conectado");
                    server.WaitForPipeDrain();
                    server.Close();
                    server.Dispose();
                }
                catch { }
            }
        }

        /// <summary>
        /// Sets liberacaoAberta, which the caller reads as the result: true when a release form was
        /// already open and only brought to the front, false after a new modal one closes.
        /// </summary>
        bool abreLiberacao()
        {
            liberacaoAberta = true;
            // Verifica se alguma Liberacao já está aberta
            if (Application.OpenForms.OfType<Liberacao>().Any())
            {
                // Looks the form up by its Name, so this does nothing if the open form's Name is
                // not "Liberacao".
                Application.OpenForms["Liberacao"]?.BringToFront();
            }
            else
            {
                // FORMULARIO
                Liberacao l = new Liberacao();
                l.ShowDialog();
                liberacaoAberta = false;
            }
            return liberacaoAberta;
        }

        /// <summary>
        /// Shows the purchase suggestion button with the number of products whose current stock at
        /// this company is below a positive sales average, unless the parameter is "N".
        /// </summary>
        private void buscaSugestaoCompra()
        {
            int quantidade = 0;

            string exibeSugestao = pd.buscaParametroDinamico("EXIBE_SUGESTAO_COMPRA_MENU", parametros.CodEmpresa, "GERAL", "EXIBE SUGESTÃO DE COMPRA NA ABERTURA DO SISTEMA, S=SIM, N=NÃO, PADRÃO=S", "S");
            if (exibeSugestao == "N")
            {
                btnSugestaoCompra.Visible = false;
            }
            else { 
                ConexaoNova _conn = new ConexaoNova();

                using (var conn = _conn.Abrir())
                using (SqlCommand cmd = new SqlCommand(@"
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
                    cmd.Parameters.Add("@CodEmp", System.Data.SqlDbType.Int).Value = parametros.CodEmpresa;

                    var value = cmd.ExecuteScalar();
                    // ExecuteScalar can yield null or DBNull, and both are treated as a count of
                    // 0.
                    quantidade = (value == null || value == DBNull.Value) ? 0 : Convert.ToInt32(value);
                }
                if (quantidade > 0)
                {
                    btnSugestaoCompra.Visible = true;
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
        /// Counts service orders with status 'F' that have at least one item with a positive
        /// DiasAlerta and an alert date of today; DISTINCT keeps an order with several such items
        /// from being counted more than once.
        /// </summary>
        private void buscaAlertaOS()
        {
            int quantidade = 0;
            ConexaoNova _conn = new ConexaoNova();

            using (var conn = _conn.Abrir())
            using (SqlCommand cmd = new SqlCommand(@"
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
                cmd.Parameters.Add("@CodEmp", System.Data.SqlDbType.Int).Value = parametros.CodEmpresa;

                var value = cmd.ExecuteScalar();
                quantidade = (value == null || value == DBNull.Value) ? 0 : Convert.ToInt32(value);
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
        /// Counts in-stock products at this company with no sale line in the last diasSemGiro days,
        /// leaving out products used as the base of a component list.
        /// </summary>
        private void buscaProdutosSemGiro(int diasSemGiro)
        {
            int quantidade = 0;

            ConexaoNova _conn = new ConexaoNova();

            using (var conn = _conn.Abrir())
            using (SqlCommand cmd = new SqlCommand(@"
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
                // The two nested NOT EXISTS checks can be slow on large sales tables, hence the
                // 120-second timeout.
                cmd.CommandTimeout = 120;
                cmd.Parameters.Add("@CodEmp", System.Data.SqlDbType.Int).Value = parametros.CodEmpresa;
                cmd.Parameters.Add("@DiasSemGiro", System.Data.SqlDbType.Int).Value = diasSemGiro;

                var value = cmd.ExecuteScalar();
                quantidade = (value == null || value == DBNull.Value) ? 0 : Convert.ToInt32(value);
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
        /// Counts validity records for this company that expire between today and the end of day
        /// today plus diasValidade.
        /// </summary>
        private void buscaAlertaProdutoProximoVencimento(string diasValidade)
        {
            int quantidade = 0;
            int diasParaAlerta;


            // Converte o parâmetro de string para int (padrão: 0)
            diasParaAlerta = int.TryParse(diasValidade, out int resultado) ? resultado : 0;

            // Datas no início e fim do dia
            DateTime dataInicio = DateTime.Today; // Hoje - meia-noite
            // With "3", the range is today at midnight up to, but not including, the midnight
            // after today+3, because the query adds one day to @DataFim.
            DateTime dataFim = dataInicio.AddDays(diasParaAlerta); // Data futura configurável

            ConexaoNova _conn = new ConexaoNova();

            using (var conn = _conn.Abrir())
            using (SqlCommand cmd = new SqlCommand(@"
SELECT COUNT(*) 
FROM ValidadeProduto
WHERE DataValidade >= @DataInicio
  AND DataValidade <  DATEADD(DAY, 1, @DataFim)
  AND CodEmp = @CodEmp;
", conn))
            {
                cmd.CommandTimeout = 120;
                cmd.Parameters.Add("@DataInicio", System.Data.SqlDbType.DateTime).Value = dataInicio;
                cmd.Parameters.Add("@DataFim", System.Data.SqlDbType.DateTime).Value = dataFim;
                cmd.Parameters.Add("@CodEmp", System.Data.SqlDbType.Int).Value = parametros.CodEmpresa;

                var value = cmd.ExecuteScalar();
                quantidade = (value == null || value == DBNull.Value) ? 0 : Convert.ToInt32(value);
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

        /// <summary>
        /// Counts unpaid receivables due today with payment type 'CRD' and sets the receivables
        /// button and notification panel from that count.
        /// </summary>
        void buscaTitulosVencendo()

        {
            int quantidade = 0;
            DateTime dataInicio = DateTime.Today; // Hoje - meia-noite

            ConexaoNova _conn = new ConexaoNova();

            using (var conn = _conn.Abrir())
            using (SqlCommand cmd = new SqlCommand(@"
SELECT COUNT(*) 
FROM ContaReceber rec
INNER JOIN Cliente cli ON cli.Codigo = rec.CodCliente
WHERE rec.DataVencimento >= @DataInicio
  AND rec.DataVencimento <  DATEADD(DAY, 1, @DataInicio)
  AND rec.DataPagamento IS NULL
  AND rec.ValorPago IS NULL
  AND rec.TipoPagamento = 'CRD';
", conn))
            {
                cmd.CommandTimeout = 120;
                cmd.Parameters.Add("@DataInicio", System.Data.SqlDbType.DateTime).Value = dataInicio;


                var value = cmd.ExecuteScalar();
                quantidade = (value == null || value == DBNull.Value) ? 0 : Convert.ToInt32(value);
            }
            if (quantidade > 0)
            {
                btnReceberAtraso.Visible = true;
                btnReceberAtraso.Text = quantidade.ToString() + " títulos a receber vencendo!";
                panelNotificacoes.Visible = true;
            }
            else
            {
                btnReceberAtraso.Visible = false;
                btnReceberAtraso.Text = quantidade.ToString() + " títulos a receber vencendo!";
            }
        }
    }
}
