/*
 * Decides whether the installation must be locked for non-payment and watches for support tickets
 * that await the customer, loading the company logo as well. The lock check reads the active
 * company's CNPJ from the local database, asks a remote API for the customer record, and counts
 * overdue unpaid installments in a cloud database. The result is applied by
 * ProcessarBloqueioSistema, which acts only when it differs from the _sistemaBloqueado flag,
 * persisting the flag and stopping or restarting the form's timers. Both checks do their network
 * and SQL work in Task.Run and hand the boolean back to the UI thread through Invoke before
 * touching form state.
 */
using Newtonsoft.Json;
using Principal;
using Principal.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace ZaldeNo
{
    public partial class Menu : Form
    {
        /// <summary>
        /// Without internet nothing runs, so ProcessarBloqueioSistema is not called and the current
        /// lock state is kept.
        /// </summary>
        private void VerificarBloqueioSistema()
        {
            // TemInternet runs on the caller's thread, so its DNS lookup delays the caller before
            // the background task starts.
            if (!TemInternet())
            {
                Debug.WriteLine("[Bloqueio] Sem conexão com a internet - verificação adiada");
                return;
            }

            System.Threading.Tasks.Task.Run(() =>
            {
                // Stays false unless one of the two blocking rules below fires; an exception also
                // leaves it false, so a failed check reaches ProcessarBloqueioSistema as "not
                // blocked".
                bool bloqueado = false;

                try
                {
                    string cnpj = "";

                    conn.desconectar();

                    //Busca o cnpj da empresa do cliente, para verificar se a data de vencimento está válida ou se ainda possui valores a pagar
                    string sql = "select top 1 Cnpj, isnull(Segmento, '') Segmento from Empresa where Inativo = 'N'";

                    // Reads the first company with Inativo = 'N'; dr.Read() is not tested, so an
                    // empty table makes the column access throw and the catch below handles it.
                    using (SqlCommand cmd = new SqlCommand(sql, conn.conectar()))
                    {
                        conn.conectar();
                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            dr.Read();

                            // Strips formatting so only digits go into the URL, e.g.
                            // "12.345.678/0001-90" becomes "12345678000190".
                            cnpj = dr["Cnpj"].ToString();
                            cnpj = cnpj.Replace(".", "");
                            cnpj = cnpj.Replace("-", "");
                            cnpj = cnpj.Replace("(", "");
                            cnpj = cnpj.Replace(")", "");
                            cnpj = cnpj.Replace(",", "");
                            cnpj = cnpj.Replace(" ", "");
                            cnpj = cnpj.Replace("/", "");
                        }

                        conn.desconectar();
                    }

                    // Returning here leaves the task before the Invoke at the end, so no lock
                    // change is applied at all.
                    if (string.IsNullOrEmpty(cnpj))
                    {
                        Debug.WriteLine("[Bloqueio] CNPJ não encontrado");
                        return;
                    }

                    // ServicePointManager is process-wide, so this protocol set applies to every
                    // later .NET Framework web connection in the process, not only this request.
                    System.Net.ServicePointManager.SecurityProtocol =
                        System.Net.SecurityProtocolType.Tls |
                        System.Net.SecurityProtocolType.Tls11 |
                        System.Net.SecurityProtocolType.Tls12;

                    using (var http = new HttpClient())
                    {
                        http.Timeout = TimeSpan.FromSeconds(10);

                        string getUrl = $"http://api.vendor.example/api/cliente/buscar/{cnpj}";
                        // .Result blocks this worker thread until the reply or the 10-second
                        // timeout; a timeout throws and lands in the catch.
                        var response = http.GetAsync(getUrl).Result;

                        if (response.IsSuccessStatusCode)
                        {
                            string json = response.Content.ReadAsStringAsync().Result;
                            // Parsed as dynamic, so a missing property yields null and the ?.
                            // accesses below turn it into null instead of throwing.
                            dynamic retornoAPI = JsonConvert.DeserializeObject(json);

                            if (retornoAPI != null)
                            {
                                // The API's customer code is the key passed to the cloud query as
                                // CodCliente.
                                string codigo = retornoAPI.codigo?.ToString();

                                if (!string.IsNullOrEmpty(codigo))
                                {
                                    var _busca = new BuscaDadosMilafen();

                                    //Se não existir parcelas vencidas dentro do perído de 5 dias 
                                    //Se tiver pode ser que o sistema fique bloqueado, mas depende do parametro BLOQUEIA_SISTEMA_FALTA_PAGAMENTO
                                    bool parcelaVencidas = verificaParcelasVencidas(codigo);                                    
                                   
                                    // Overdue installments alone do not lock; the dynamic
                                    // parameter must also be "S".
                                    if (parcelaVencidas)
                                    {
                                        // If the parameter does not exist yet,
                                        // buscaParametroDinamico is given "S" as its default, so a
                                        // lock is the outcome unless someone sets it to "N".
                                        var bloqueaSistemasetado = pd.buscaParametroDinamico("BLOQUEIA_SISTEMA_FALTA_PAGAMENTO", 0, "GERAL", "BLOQUEIA SISTEMA DO CLIENTE POR FALTA DE PAGAMENTO S = SIM, N = NÃO, PADRÃO: S", "S");

                                        if (bloqueaSistemasetado == "S")
                                        {
                                            bloqueado = true;
                                            Debug.WriteLine("[Bloqueio] Sistema bloqueado por mensalidade vencida");
                                        }
                                    }  
                                }

                                // Reached whenever the API returned an object, even with no
                                // codigo, and also when installments are overdue but the parameter
                                // is "N".
                                if (!bloqueado)
                                {
                                    //Ao menos todos não aprova, veficar o bloqueio geral depois libera para o cliente de vendas crediário
                                    string bloqueioCrediario = retornoAPI.BloqueiaVendaCrediario?.ToString() ?? "N";
                                    // A missing BloqueiaVendaCrediario falls back to "N"; any
                                    // value other than exactly "S" leaves the system unlocked.
                                    bloqueado = bloqueioCrediario == "S";
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine($"[Bloqueio] Erro ao verificar: {ex.Message}");
                }

                // The task runs on a pool thread, so the result is marshalled to the form's thread
                // before ProcessarBloqueioSistema touches controls and timers.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => ProcessarBloqueioSistema(bloqueado)));
                }
                else
                {
                    ProcessarBloqueioSistema(bloqueado);
                }
            });
        }

        /// <summary>
        /// Verifica se o cliente possui faturas com mais de 5 dias de atraso na base de dados na nuvem
        /// Ezemplo: vencimento 01 e estamos no dia 06 
        /// </summary>
        /// <param name="codigoEmpresaCadastro">Código do Cliente no ERP</param>
        /// <returns>Retorna se existe faturas de mais de 5 dias vencidas</returns>
        private bool verificaParcelasVencidas(string codigoEmpresaCadastro)
        {
            // Any failure, including the cloud connection, the query or parsing the count, returns
            // false, which counts as "no overdue installments".
            bool temVencimento = false;
            try
            {
                int codigoExiste = 0;

                Principal.Classes.ConexaoNuvem conexaoNuvem = new Principal.Classes.ConexaoNuvem();                
                conexaoNuvem.desconectar();
               
                // DATEDIFF(DAY) counts calendar-day boundaries, so time of day is ignored; a due
                // date on the 1st gives 5 on the 6th (not counted) and 6 on the 7th (counted).
                // Both payment columns must be NULL for a row to count.
                string sql = @"
            SELECT COUNT(Codigo) AS Codigo 
            FROM ContaReceber 
            WHERE DATEDIFF(DAY, DataVencimento, GETDATE()) > 5 
              AND CodCliente = @CodCliente
              AND DataPagamento IS NULL 
              AND ValorPago IS NULL";


                using (SqlCommand cmd = new SqlCommand(sql, conexaoNuvem.conectar()))
                {
                    cmd.Parameters.AddWithValue("@CodCliente", codigoEmpresaCadastro);

                    conexaoNuvem.conectar();
                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // COUNT always returns one row, so the value is 0 when nothing
                            // matches.
                            codigoExiste = int.Parse(dr["Codigo"].ToString());
                        }
                    }
                    conexaoNuvem.desconectar();

                    //Se for maior que 0, existe parcelas vencidas à mais de 5 dias
                    temVencimento = codigoExiste > 0;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"[Bloqueio] Erro ao verificar parcelas vencidas: {ex.Message}");
                temVencimento = false;
            }

            return temVencimento;
        }

        /// <summary>
        /// Acts only on a change of state: a result equal to _sistemaBloqueado does nothing, so
        /// repeated checks do not repeat the message or the database write.
        /// </summary>
        private void ProcessarBloqueioSistema(bool bloqueado)
        {
            if (!_sistemaBloqueado && bloqueado)
            {
                _sistemaBloqueado = true;

                // All four timers stop so no further checks or chat notices run while the lock
                // message is shown and the application closes.
                _timerVerificaBloqueio?.Stop();
                _timerTicketsPendentes?.Stop();
                _timerAvisoChat?.Stop();
                _timerPiscaChat?.Stop();

                try
                {
                    // Persists the lock in Parametros_tb; a database failure is only logged and
                    // the shutdown still proceeds.
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "UPDATE Parametros_tb SET SistemaBloqueado = 'S'";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    Debug.WriteLine($"[Bloqueio] Erro ao atualizar banco: {ex.Message}");
                }

                // The modal box blocks until OK, so Application.Exit runs only after the user
                // acknowledges the lock.
                MessageBox.Show(
                    "⚠️ SISTEMA BLOQUEADO ⚠️\n\n" +
                    "O sistema será encerrado.\n" +
                    "Por favor, entre em contato com o suporte.\n\n" +
                    "(00) 90000-0000",
                    "Sistema Bloqueado",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                );


                fechar = true;  // Permite o fechamento do formulário
                Application.Exit(); // Fecha o programa inteiro.
            }
            else if (_sistemaBloqueado && !bloqueado)
            {
                // Clearing the flag first means a new lock result can trigger the lock branch
                // again later.
                _sistemaBloqueado = false;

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
                    Debug.WriteLine($"[Bloqueio] Erro ao atualizar banco: {ex.Message}");
                }

                MessageBox.Show(
                    "✅ Sistema desbloqueado!\n\n" +
                    "Você pode continuar usando o sistema normalmente.",
                    "Sistema Desbloqueado",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );

                // Restarts the verification, ticket and chat-notice timers that the lock branch
                // stopped.
                _timerVerificaBloqueio?.Start();
                _timerTicketsPendentes?.Start();
                _timerAvisoChat?.Start();
            }
        }

        // ===================== MONITORAMENTO DE TICKETS =====================

        private void IniciarMonitoramentoTickets()
        {
            // Verifica periodicamente
            if (_timerTicketsPendentes == null)
            {
                // Created only on the first call, so calling this again does not add a second Tick
                // handler.
                _timerTicketsPendentes = new Timer();
                // Milliseconds: 6,700,000 ms is about 1 hour 52 minutes between checks.
                _timerTicketsPendentes.Interval = 6700000;
                _timerTicketsPendentes.Tick += (s, ev) => VerificarTicketsPendenteCliente();
            }

            _timerTicketsPendentes.Start();

            // Também verifica imediatamente ao iniciar
            VerificarTicketsPendenteCliente();
        }

        /// <summary>
        /// Queries the cloud database for a ticket of the logged-in user in situation 5 and passes
        /// the yes/no answer to ProcessarTicketPendente on the UI thread.
        /// </summary>
        private void VerificarTicketsPendenteCliente()
        {
            // Verifica se há internet antes de tentar conectar
            if (!TemInternet())
            {
                Debug.WriteLine("[Tickets] Sem conexão com a internet - verificação adiada");
                return;
            }

            System.Threading.Tasks.Task.Run(() =>
            {
                // Any error leaves this false, which ProcessarTicketPendente treats as "no pending
                // ticket" and so resets its flags.
                bool temPendente = false;
                try
                {
                    // Uses its own connection in a using block, so it does not share the form's
                    // conn field used by the lock check.
                    using (SqlConnection conn = Principal.Classes.ConexaoNuvemNova.CriarConexao())
                    {
                        conn.Open();

                        string sql = @"
                    SELECT TOP 1 1
                    FROM TicketChamadoC WITH (NOLOCK)
                    WHERE CodCliente = @CodCliente
                      AND CodSituacao = 5 -- Status 'Pendente Cliente'                      
                      AND UsuarioAbertura = @UsuarioAbertura ";

                        using (SqlCommand cmd = new SqlCommand(sql, conn))
                        {
                            cmd.CommandTimeout = 5; // 5 segundos de timeout na query
                            cmd.Parameters.AddWithValue("@CodCliente", Principal.parametros.codigoEmpresaObvaNo);
                            cmd.Parameters.AddWithValue("@UsuarioAbertura", Principal.parametros.usuario);
                            object resultado = cmd.ExecuteScalar();
                            // SELECT TOP 1 1 returns either one row or none, and ExecuteScalar
                            // gives null when there is no row.
                            temPendente = resultado != null;
                        }
                    }
                }
                catch (SqlException ex)
                {
                    Debug.WriteLine($"[Tickets] Erro SQL ao verificar tickets pendentes: {ex.Message}");
                }
                catch (TimeoutException)
                {
                    Debug.WriteLine("[Tickets] Timeout ao verificar tickets pendentes");
                }
                catch (Exception ex)
                {
                    Debug.WriteLine($"[Tickets] Erro ao verificar tickets: {ex.Message}");
                }

                // Processa o resultado na thread principal
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => ProcessarTicketPendente(temPendente)));
                }
                else
                {
                    ProcessarTicketPendente(temPendente);
                }
            });
        }

        /// <summary>
        /// Opens the ticket window once per pending period: it opens only on a false-to-true change
        /// of _temTicketPendente, and not after the user has closed it. Example: check 1 true opens
        /// it, the user closes it, check 2 true does nothing, check 3 false clears both flags,
        /// check 4 true opens it again.
        /// </summary>
        private void ProcessarTicketPendente(bool temPendente)
        {
            // Se mudou de "sem ticket" para "com ticket" e o usuário não fechou minimizado, exibe a tela
            if (!_temTicketPendente && temPendente && !_ticketFechadoPeloUsuario)
            {
                _temTicketPendente = true;
                AbrirTelaTicketPendente();
            }

            // Reseta se não tem mais tickets pendentes
            if (!temPendente)
            {
                _temTicketPendente = false;
                _ticketFechadoPeloUsuario = false; // Reseta para próxima vez
            }
        }

        /// <summary>
        /// If a TicketPendenteCliente window is already open it is brought to the front instead of
        /// opening a second one.
        /// </summary>
        private void AbrirTelaTicketPendente()
        {
            try
            {
                // Verifica se já existe uma instância aberta
                if (Application.OpenForms.OfType<Principal.Aplicacoes.TicketPendenteCliente>().Count() > 0)
                {
                    // The OpenForms string indexer finds the form by its Name property, not by its
                    // type as the test above does.
                    Application.OpenForms["TicketPendenteCliente"].BringToFront();
                    return;
                }

                int codigoCliente = Principal.parametros.codigoEmpresaObvaNo;

                Principal.Aplicacoes.TicketPendenteCliente telaTicket =
                    new Principal.Aplicacoes.TicketPendenteCliente(codigoCliente);

                // The FormClosed handler sets _ticketFechadoPeloUsuario so later checks do not
                // reopen the window until a check finds no pending ticket.
                telaTicket.Show();

                // Captura quando o usuário fecha a tela para não exibir novamente
                telaTicket.FormClosed += (s, ev) =>
                {
                    _ticketFechadoPeloUsuario = true;
                };
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    $"Erro ao abrir tickets pendentes:\n{ex.Message}",
                    "Erro",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Verifica se há conexão com a internet
        /// </summary>
        private static bool TemInternet()
        {
            // A quick local test first; only if some interface is up is the slower DNS lookup
            // tried.
            if (!NetworkInterface.GetIsNetworkAvailable())
                return false;

            try
            {
                // Resolving a public host name stands in for reachability; any exception,
                // including a DNS failure, returns false.
                Dns.GetHostEntry("google.com");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the logo of the company in Principal.parametros.CodEmpresa into picLogo; if no row
        /// is found or Logo is NULL, the current image stays unchanged.
        /// </summary>
        private void CarregarLogoDaEmpresa()
        {
            ConexaoNova conexao = new ConexaoNova();
            using (SqlConnection conn = conexao.Abrir())
            using (SqlCommand comando = new SqlCommand(
                @"
            SELECT Logo
            FROM Empresa
            WHERE Codigo = @CodigoEmpresa
            ", conn))
            {
                comando.Parameters.Add("@CodigoEmpresa", SqlDbType.Int).Value = Principal.parametros.CodEmpresa;

                using (SqlDataReader dr = comando.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        // A NULL column is checked first because casting DBNull to byte[] would
                        // throw.
                        if (!dr.IsDBNull(0))
                        {
                            byte[] imagemBytes = (byte[])dr["Logo"];

                            using (MemoryStream ms = new MemoryStream(imagemBytes))
                            {
                                // Disposes the previous Image before replacing it so its GDI+
                                // resources are released.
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
