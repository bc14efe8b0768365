/*
 * Runs the main form's startup and the background checks that can lock the application. At load it
 * tests internet and cloud database access, then starts chat, lock and ticket monitoring only when
 * the cloud answers. Lock and ticket checks share one pattern: a timer tick or direct call tests
 * internet on the calling thread, queries off the UI thread, and then marshals a single boolean
 * back through Invoke. That boolean goes to a Processar method, which acts only when the boolean
 * differs from the stored flag. Flags and timers are form fields shared by these methods.
 */
using Principal.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace Principal
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Start receives 15, which equals the number of UpdateProgress calls made when the cloud
        /// connection succeeds. Without it the ticket step is skipped and only 14 are made. Any
        /// exception from a step ends the sequence, closes the loading panel and shows the error,
        /// so later steps do not run.
        /// </summary>
        private void frmPrincipal_Load(object sender, EventArgs e)
        {
            panelNotificacoes.Visible = false;

            loadingPanel.Start(15);

            try
            {
                loadingPanel.UpdateProgress("Verificando conexão com internet...");

                // A failed DNS lookup here skips every cloud-dependent feature, including lock
                // monitoring, for the whole session.
                bool temInternet = TemInternet();

                if (temInternet)
                {
                    ConexaoNuvem connNuvem = new ConexaoNuvem();

                    // Testa conexão com Task
                    conexaoOK = false;
                    // conexaoOK is a form field written from the worker thread. It becomes true
                    // only if both connect and disconnect complete without throwing.
                    var taskConexao = System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            connNuvem.conectar();
                            connNuvem.desconectar();
                            conexaoOK = true;
                        }
                        catch { /* timeout ou falha → conexaoOK continua false */ }
                    });

                    // Aguarda no máximo 2s
                    taskConexao.Wait(2000);

                    // If the task has not finished after its 2 seconds, conexaoOK is still false
                    // here and the cloud features stay off, even if the connection succeeds later.
                    if (conexaoOK)
                    {
                        InicializarChatDock();
                        IniciarMonitoramentoChat();
                        AtualizarStatusAtendimentoUI();
                        IniciarMonitoramentoBloqueio();
                    }
                    else
                    {
                        // With no cloud access the new-message indicator is set to off, because
                        // chat monitoring is not started.
                        SetAvisoMensagemNova(false);
                        // Sem conexão com a nuvem - não inicia monitoramento de bloqueio
                    }
                }
                else
                {
                    SetAvisoMensagemNova(false);
                    // Sem internet - não inicia monitoramento de bloqueio
                }

                loadingPanel.UpdateProgress("Configurando interface...");
                abreMenu();

                loadingPanel.UpdateProgress("Carregando logo da empresa...");
                CarregarLogoDaEmpresa();

                loadingPanel.UpdateProgress("Verificando sugestões de compra...");
                buscaSugestaoCompra();

                loadingPanel.UpdateProgress("Verificando títulos vencendo...");
                buscaTitulosVencendo();

                loadingPanel.UpdateProgress("Verificando clientes aniversariantes...");
                buscaClientesAniversariantes();

                loadingPanel.UpdateProgress("Verificando produtos para transferência...");
                buscaProdutosTransferencia();

                loadingPanel.UpdateProgress("Configurando parâmetros dinâmicos...");

                loadingPanel.UpdateProgress("Carregando informações da empresa...");

                loadingPanel.UpdateProgress("Verificando alertas do sistema...");

                loadingPanel.UpdateProgress("Iniciando processos em background...");

                loadingPanel.UpdateProgress("Verificando novidades...");

                loadingPanel.UpdateProgress("Finalizando...");

                loadingPanel.UpdateProgress("Verificando permissões de usuário...");
                permissoes();

                // Ticket monitoring depends on the same cloud test as the chat and lock monitors,
                // so it starts only after that test passes.
                if (conexaoOK)
                {
                    loadingPanel.UpdateProgress("Verificando tickets pendentes cliente...");
                    IniciarMonitoramentoTickets();
                }

                loadingPanel.Finish();
            }
            catch (Exception ex)
            {
                loadingPanel.Finish();
                MessageBox.Show("Erro ao carregar o sistema: " + ex.Message,
                               "Erro",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
            }
        }

        private void IniciarMonitoramentoBloqueio()
        {
            // The timer is created and its handler attached only once, so repeated calls do not
            // stack Tick handlers. Each call still triggers an immediate check.
            if (_timerVerificaBloqueio == null)
            {
                _timerVerificaBloqueio = new Timer();
                // 21600000 ms is 21600 s, which is 6 hours between scheduled checks.
                _timerVerificaBloqueio.Interval = 21600000; // 6hrs
                _timerVerificaBloqueio.Tick += (s, ev) => VerificarBloqueioSistema();
            }

            _timerVerificaBloqueio.Start();
            VerificarBloqueioSistema(); // Executa uma vez imediatamente
        }

        /// <summary>
        /// The result defaults to not blocked. Any exception in the lookup chain is logged and
        /// leaves bloqueado false, which is then processed and can lift an existing block. The
        /// internet test runs on the calling thread, and only the queries run on the worker.
        /// </summary>
        private void VerificarBloqueioSistema()
        {
            // Verifica se tem internet
            if (!TemInternet())
            {
                System.Diagnostics.Debug.WriteLine("[Bloqueio] Sem conexão com a internet - verificação adiada");
                return; // Sai do método sem verificar bloqueio
            }

            Task.Run(() =>
            {
                bool bloqueado = false;
                try
                {
                    string cnpj = "";

                    // Busca dados da Empresa
                    conn.desconectar();
                    // Reads the CNPJ of the first active company in the local database. If no row
                    // exists, Read returns false, the column access throws, and the catch below
                    // handles it.
                    string sqlEmpresa = "select top 1 Cnpj, isnull(Segmento, '') Segmento from Empresa where Inativo = 'N'";

                    SqlCommand cmdEmpresa = new SqlCommand(sqlEmpresa, conn.conectar());
                    conn.conectar();

                    using (IDataReader drEmpresa = cmdEmpresa.ExecuteReader())
                    {
                        drEmpresa.Read();
                        // Punctuation is stripped so only digits reach the URL, e.g.
                        // "12.345.678/0001-90" becomes "12345678000190".
                        cnpj = drEmpresa["Cnpj"].ToString();
                        cnpj = cnpj.Replace(".", "");
                        cnpj = cnpj.Replace("-", "");
                        cnpj = cnpj.Replace("(", "");
                        cnpj = cnpj.Replace(")", "");
                        cnpj = cnpj.Replace(",", "");
                        cnpj = cnpj.Replace(" ", "");
                        cnpj = cnpj.Replace("/", "");
                    }
                    conn.desconectar();

                    if (string.IsNullOrEmpty(cnpj))
                    {
                        System.Diagnostics.Debug.WriteLine("[Bloqueio] CNPJ não encontrado");
                        // This return leaves the whole task lambda, so ProcessarBloqueioSistema is
                        // not called and the current lock state stays unchanged.
                        return;
                    }

                    // Consulta API
                    ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
                    using (var http = new HttpClient())
                    {
                        http.Timeout = TimeSpan.FromSeconds(10);

                        string url = $"https://api.vendor.example/api/cliente/buscar/{Uri.EscapeDataString(cnpj)}";
                        // The request waits synchronously on the worker thread, limited by the
                        // 10-second timeout. A non-success status leaves bloqueado false.
                        var response = http.GetAsync(url).Result;

                        if (response.IsSuccessStatusCode)
                        {
                            string json = response.Content.ReadAsStringAsync().Result;
                            dynamic pessoa = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(json);

                            if (pessoa != null)
                            {
                                BuscaDadosMilafen buscaCliente = new BuscaDadosMilafen();

                                // codigo from the API response is the customer key used against
                                // ContaReceber in the cloud database. A missing value skips the
                                // overdue check and goes straight to the flag test below.
                                string codigoEmpresaCadastro = (string)(pessoa.codigo?.ToString());

                                if (!string.IsNullOrEmpty(codigoEmpresaCadastro))
                                {
                                    bool temParcelaVencida = verificaParcelasVencidas(codigoEmpresaCadastro);

                                    // Aplica bloqueio por parcela vencida se necessário 
                                    if (temParcelaVencida)
                                    {
                                        // An overdue installment locks the system only when this
                                        // dynamic parameter returns exactly "S". Any other value
                                        // lets the check continue to the crediário flag.
                                        string bloqueiaSistemaFaltaPagamento = pd.buscaParametroDinamico("BLOQUEIA_SISTEMA_FALTA_PAGAMENTO", 0, "GERAL", "BLOQUEIA SISTEMA DO CLIENTE POR FALTA DE PAGAMENTO S = SIM, N = NÃO, PADRÃO: S", "S");

                                        if (bloqueiaSistemaFaltaPagamento == "S")
                                        {
                                            bloqueado = true;
                                            System.Diagnostics.Debug.WriteLine("[Bloqueio] Sistema bloqueado por mensalidade vencida");
                                        }
                                    }
                                }

                                if (!bloqueado)
                                {
                                    // Falls back to the API's BloqueiaVendaCrediario field. An
                                    // absent field counts as "N", so only the value "S" blocks.
                                    bloqueado = (string)(pessoa.BloqueiaVendaCrediario?.ToString() ?? "N") == "S";
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine($"[Bloqueio] Erro ao verificar: {ex.Message}");
                }

                // Processa resultado na thread principal
                if (this.InvokeRequired)
                {
                    // ProcessarBloqueioSistema touches form fields, controls and MessageBox, so it
                    // must run on the UI thread.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ProcessarBloqueioSistema(bloqueado);
                    }));
                }
                else
                {
                    ProcessarBloqueioSistema(bloqueado);
                }
            });
        }

        /// <summary>
        /// Counts unpaid receivables of the given customer in the cloud database. It returns true
        /// when at least one exists, and false on any error, so a failed query never causes a block
        /// by itself.
        /// </summary>
        private bool verificaParcelasVencidas(string codigoEmpresaCadastro)
        {
            bool TemParcelaVencida = false;

            try
            {
                int qtdPacelasVencidas = 0;

                ConexaoNuvem nuvemConn = new ConexaoNuvem();
                SqlCommand cmd = new SqlCommand();

                nuvemConn.desconectar();

                // DATEDIFF counts whole days from due date to now, and only values above 5 count.
                // A title due 6 days ago qualifies, one due 5 days ago does not. A row counts only
                // when both DataPagamento and ValorPago are null.
                string sql = @"
            SELECT COUNT(Codigo) AS Codigo 
            FROM ContaReceber 
            WHERE DATEDIFF(DAY, DataVencimento, GETDATE()) > 5 
              AND CodCliente = @CodCliente
              AND DataPagamento IS NULL 
              AND ValorPago IS NULL";

                SqlCommand cmdEmpresa = new SqlCommand(sql, nuvemConn.conectar());
                cmdEmpresa.Parameters.AddWithValue("@CodCliente", codigoEmpresaCadastro);

                nuvemConn.conectar();
                using (IDataReader drEmpresa = cmdEmpresa.ExecuteReader())
                {
                    if (drEmpresa.Read())
                    {
                        // COUNT always returns one row, so Read succeeds. The alias Codigo holds
                        // the count, not a key.
                        qtdPacelasVencidas = int.Parse(drEmpresa["Codigo"].ToString()); // Conta de título vencido maior que 5 dias                          
                    }
                }
                nuvemConn.desconectar();

                TemParcelaVencida = qtdPacelasVencidas > 0;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("[Bloqueio] Erro ao verificar parcelas vencidas: " + ex.Message);
                TemParcelaVencida = false;
            }

            return TemParcelaVencida;
        }

        /// <summary>
        /// Acts only on a change of state, so repeated results with the same value do nothing.
        /// Going from unblocked to blocked stops the monitoring timers, writes 'S' to
        /// Parametros_tb, warns the user and exits. Going from blocked to unblocked writes 'N',
        /// informs the user and restarts the timers.
        /// </summary>
        private void ProcessarBloqueioSistema(bool bloqueado)
        {
            if (!_sistemaBloqueado && bloqueado)
            {
                // The flag is set before the timers stop and the message box appears, so a result
                // arriving while the dialog is open does not repeat the block.
                _sistemaBloqueado = true;

                // Para os timers para parar o loop
                _timerVerificaBloqueio?.Stop();
                _timerTicketsPendentes?.Stop();
                _timerAvisoChat?.Stop();
                _timerPiscaChat?.Stop();

                // Grava no banco
                try
                {
                    conn.desconectar();
                    conn.conectar();
                    // The UPDATE has no WHERE clause, so every row of Parametros_tb gets the flag.
                    // A database failure is only logged and the shutdown continues.
                    comando.CommandText = "UPDATE Parametros_tb SET SistemaBloqueado = 'S'";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine("[Bloqueio] Erro ao atualizar banco: " + ex.Message);
                }

                // Mostra mensagem e fecha
                MessageBox.Show(
                    "⚠️ SISTEMA BLOQUEADO ⚠️\n\n" +
                    "O sistema será encerrado.\n" +
                    "Por favor, entre em contato com o suporte.\n\n" +
                    "(00) 90000-0000",
                    "Sistema Bloqueado",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );

                // fechar is set before Application.Exit; it is a form field read elsewhere in the
                // form.
                fechar = true;
                Application.Exit();
            }
            else if (_sistemaBloqueado && !bloqueado)
            {
                _sistemaBloqueado = false;

                // Atualiza banco
                try
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "UPDATE Parametros_tb SET SistemaBloqueado = 'N'";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine("[Bloqueio] Erro ao atualizar banco: " + ex.Message);
                }

                // Mostra que desbloqueou
                MessageBox.Show(
                    "✅ Sistema desbloqueado!\n\n" +
                    "Você pode continuar usando o sistema normalmente.",
                    "Sistema Desbloqueado",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );

                // Reinicia os timers
                _timerVerificaBloqueio?.Start();
                // Restarts the lock, ticket and chat-warning timers that the block branch stopped.
                _timerTicketsPendentes?.Start();
                _timerAvisoChat?.Start();
            }
        }

        // ===== Inicia monitoramento de tickets =====
        private void IniciarMonitoramentoTickets()
        {
            // Cria timer se não existir
            if (_timerTicketsPendentes == null)
            {
                _timerTicketsPendentes = new Timer();
                // 6700000 ms is 6700 s, about 1 hour 51 minutes between ticket checks.
                _timerTicketsPendentes.Interval = 6700000;
                _timerTicketsPendentes.Tick += (s, ev) => VerificarTicketsPendenteCliente();
            }

            _timerTicketsPendentes.Start();

            // Executa verificação imediata
            VerificarTicketsPendenteCliente();
        }

        // ===== Verifica e abre tela se necessário =====
        private void VerificarTicketsPendenteCliente()
        {
            // Verifica se tem internet
            if (!TemInternet())
            {
                System.Diagnostics.Debug.WriteLine("[Tickets] Sem conexão com a internet - verificação adiada");
                return; // Sai do método sem verificar tickets
            }

            // Executa em background para não travar a UI
            Task.Run(() =>
            {
                // A null scalar, meaning no matching row, and every caught error all leave
                // temPendente false. That false value is then processed and clears the ticket
                // flags.
                bool temPendente = false;
                try
                {
                    using (var nuvemConn = ConexaoNuvemNova.CriarConexao())
                    {
                        nuvemConn.Open();

                        // Looks for any ticket of this customer, opened by the current user, with
                        // CodSituacao 5. TOP 1 1 returns a value only when such a ticket exists.
                        string sql = @"
                    SELECT TOP 1 1
                    FROM TicketChamadoC WITH (NOLOCK)
                    WHERE CodCliente = @CodCliente
                      AND CodSituacao = 5 -- Status 'Pendente Cliente'                      
                      AND UsuarioAbertura = @UsuarioAbertura ";

                        using (var cmd = new SqlCommand(sql, nuvemConn))
                        {
                            // Caps the query at 5 seconds so a slow cloud database does not keep
                            // the worker busy for long.
                            cmd.CommandTimeout = 5; // 5 segundos máximo
                            cmd.Parameters.AddWithValue("@CodCliente", parametros.codigoEmpresaObvaNo);
                            cmd.Parameters.AddWithValue("@UsuarioAbertura", parametros.usuario);

                            object resultado = cmd.ExecuteScalar();
                            temPendente = (resultado != null);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    System.Diagnostics.Debug.WriteLine($"[Tickets] Erro SQL ao verificar tickets pendentes: {ex.Message}");
                }
                catch (TimeoutException)
                {
                    System.Diagnostics.Debug.WriteLine("[Tickets] Timeout ao verificar tickets pendentes");
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine($"[Tickets] Erro ao verificar tickets: {ex.Message}");
                }

                // Atualiza UI na thread principal
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ProcessarTicketPendente(temPendente);
                    }));
                }
                else
                {
                    ProcessarTicketPendente(temPendente);
                }
            });
        }

        /// <summary>
        /// Opens the screen only on a transition to pending, and only if the user has not closed it
        /// since the last clear. Trace: pending true opens it; the user closes it, setting
        /// _ticketFechadoPeloUsuario; further true results do nothing; a false result resets both
        /// flags; the next true opens it again.
        /// </summary>
        private void ProcessarTicketPendente(bool temPendente)
        {
            if (!_temTicketPendente && temPendente && !_ticketFechadoPeloUsuario) // Só abre quando MUDA de false para true
            {
                _temTicketPendente = true;
                AbrirTelaTicketPendente();
            }

            if (!temPendente) // Se resolveu todos tickets, reseta o flag
            {
                _temTicketPendente = false;
                _ticketFechadoPeloUsuario = false;
            }
        }

        /// <summary>
        /// FormClosed sets _ticketFechadoPeloUsuario, which stops ProcessarTicketPendente from
        /// reopening the screen until a check finds no pending tickets.
        /// </summary>
        private void AbrirTelaTicketPendente()
        {
            try
            {
                // Evita abrir múltiplas instâncias
                if (Application.OpenForms.OfType<Aplicacoes.TicketPendenteCliente>().Count() > 0)
                {
                    // The lookup uses the form name "TicketPendenteCliente", so it finds the open
                    // window only if that form's Name has this value.
                    Application.OpenForms["TicketPendenteCliente"].BringToFront();
                    return;
                }

                var frmTicketPendente = new Aplicacoes.TicketPendenteCliente(parametros.codigoEmpresaObvaNo);
                frmTicketPendente.Show();

                // Evento quando o usuário fecha a tela
                frmTicketPendente.FormClosed += (s, ev) =>
                {
                    _ticketFechadoPeloUsuario = true; // Usuário fechou manualmente
                };
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Erro ao abrir tickets pendentes:\n{ex.Message}",
                              "Erro",
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns false at once when no network interface is up. Otherwise it resolves a public
        /// host name, and any lookup exception is treated as no internet. The lookup is
        /// synchronous, so it blocks whichever thread calls it.
        /// </summary>
        private static bool TemInternet()
        {
            if (!NetworkInterface.GetIsNetworkAvailable()) return false;
            try
            {
                Dns.GetHostEntry("google.com");
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Loads the logo of the company in parametros.CodEmpresa into picLogo. If there is no row
        /// or the column is null, the current image stays as it is.
        /// </summary>
        private void CarregarLogoDaEmpresa()
        {
            Principal.Classes.ConexaoNova Conn = new Classes.ConexaoNova();

            using (SqlConnection conn = Conn.Abrir())
            {
                using (SqlCommand cmd = new SqlCommand(@"
            SELECT Logo
            FROM Empresa
            WHERE Codigo = @CodigoEmpresa
            ", conn))
                {
                    cmd.Parameters.Add("@CodigoEmpresa", SqlDbType.Int).Value = Principal.parametros.CodEmpresa;

                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            if (!dr.IsDBNull(0))
                            {
                                byte[] bytes = (byte[])dr["Logo"];

                                using (MemoryStream ms = new MemoryStream(bytes))
                                {
                                    // The previous image is disposed before it is replaced, so
                                    // repeated loads do not hold onto old bitmaps.
                                    picLogo.Image?.Dispose();
                                    picLogo.Image = Image.FromStream(ms);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
