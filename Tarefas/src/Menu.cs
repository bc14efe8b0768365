/*
 * Windows tray monitor that runs only on the computer named as the SQL server in Parametros.ini.
 * It waits 30 seconds after the window appears, creates its helper objects and then starts
 * background loops. The main loop runs every six hours: backup, reports, averages, cloud
 * registration, product transfer and IBPT rates. A 30-second loop sends sales, clients, products
 * and cancellations to the cloud. A two-hour loop pushes the AFV load, and a 30-second loop pulls
 * AFV orders into the local sale tables. An optional price-lookup task also runs. Every loop
 * reports through AdicionarLog, which moves each line onto the UI thread.
 */
using Microsoft.SqlServer.Server;
using Newtonsoft.Json;
using Principal;
using Principal.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ToolTip;
using Vendas = Principal.Classes.Vendas;

namespace Tarefas
{
    public partial class Menu : Form
    {
        /// <summary>
        /// Shared command used only by the last loop of enviaProdutosTransferencia, which sets its
        /// connection, text and parameters again on every pass. Because the routines of this form
        /// run on several tasks at once, any other routine that started using it would share that
        /// state.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        SqlCommand comandoBKP = new SqlCommand();

        /// <summary>
        /// Base address for every HTTP call in this class. It is read once, when the type is first
        /// used, from the AppSettings key ApiObvaNo, with a built-in fallback when the key is
        /// missing. Routes such as /api/sync/vendas are appended to it directly with string
        /// concatenation.
        /// </summary>
        static readonly string ApiObvaNo = System.Configuration.ConfigurationManager.AppSettings["ApiObvaNo"] ?? "http://api.erp-sync.example";

        /// <summary>
        /// These helper fields stay null until InicializarComponentesTarefas runs after the
        /// 30-second wait in Menu_Shown. Every routine that reads them is started later by
        /// IniciarRotinas, so that order must be kept.
        /// </summary>
        BuscaCampoTabela campo;

        CargaAFV carga;
        BuscaParametros parametro;

        MediaVendas media;

        BackupFTP ftp;

        Ruptura ruptura;

        /// <summary>
        /// Used by AFV to issue the invoice and e-mail the DANFE. The XML step of executa builds
        /// its own local DocumentosEletronicos instead.
        /// </summary>
        DocumentosEletronicos doc;

        /// <summary>
        /// Shared Vendas instance through which AFV writes to the integration tables and to VendaC,
        /// VendaD and the payments. Inside enviaDadosComercialNuvem, the foreach variable also
        /// called venda hides this field.
        /// </summary>
        Vendas venda;
        int codigovenda = 0;
        /// <summary>
        /// Parameter lookup used at the same time from executa, AFV, IniciarRotinas and
        /// envioRelatorioEmail. Each call passes key, company code, group, description and default
        /// value, and the callers shown compare the result with single letters such as S, N or E.
        /// </summary>
        BuscaParametroDinamicoThreadSafe pd;
        int vencimentopadraomensalidade = 0;
        /// <summary>
        /// Settings file next to the executable. Section CONEXAO provides Servidor, Banco, Usuario
        /// and Senha. Section BACKUP provides PASTABACKUP and SEQUENCIA, the rotating backup slot
        /// that is written back after each full backup.
        /// </summary>
        IniFile ini = new IniFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parametros.ini"));
        /// <summary>
        /// The token source and the task object are created together in IniciarBuscaPrecoGertec,
        /// and only when its parameter is S. Menu_FormClosing reaches both through null-conditional
        /// calls, so closing works when the integration never started.
        /// </summary>
        private CancellationTokenSource buscaPrecoGertecCts;
        private GertecBuscaPrecoG2STarefa buscaPrecoGertec;
        /// <summary>
        /// Flipped by btnPausar_Click. In this file it is read by timerAnimacao_Tick to decide
        /// whether the status label gets its dot animation.
        /// </summary>
        bool sistemaPausado = false;
        /// <summary>
        /// Guards the append, trim and scroll steps of AdicionarLog as one unit.
        /// </summary>
        private object logLock = new object();
        /// <summary>
        /// Codes of AFV orders already written to the local database whose status PUT failed. AFV
        /// checks this set before inserting, so an order the API still reports as pending is not
        /// inserted again. The set lives only in memory and is empty after a restart. It is touched
        /// only from the AFV task.
        /// </summary>
        private HashSet<string> vendasAFVIntegradasSemStatus = new HashSet<string>();

        /// <summary>
        /// Runs the server check before InitializeComponent, so a workstation that is not the
        /// configured SQL server ends the process without building the form. Environment.Exit ends
        /// the process there, and the return after it is never reached.
        /// </summary>
        public Menu()
        {
            if (!EsteComputadorEhServidor())
            {
                Environment.Exit(0);
                return;
            }

            InitializeComponent();
            // Sets pt-BR as the culture of this thread and the default for every later thread,
            // including pool threads. The Parse calls, N2 formatting and dd/MM/yyyy dates in this
            // class depend on it. It also selects the TLS protocols before any HTTP call.
            InicializacaoTarefas.Configurar();
            // The routines start from Shown, not from the constructor, so the window is already
            // visible when the 30-second wait begins.
            this.Shown += Menu_Shown;
        }

        /// <summary>
        /// Reads Servidor from section CONEXAO and compares it with this computer. Any exception
        /// while reading or resolving counts as not the server, which makes the constructor exit.
        /// </summary>
        private bool EsteComputadorEhServidor()
        {
            try
            {
                string servidor = ini.IniReadValue("CONEXAO", "Servidor");
                return ServidorConfiguradoEhLocal(servidor, Environment.MachineName);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reduces a SQL Server data source to its host part and decides whether it names this
        /// computer. Example: tcp:SRV01\SQLEXPRESS,1433 loses tcp:, is cut at the backslash to
        /// SRV01, and is compared with the machine name ignoring case. srv01.empresa loses its
        /// domain and becomes srv01. A blank server or blank machine name returns false.
        /// </summary>
        private static bool ServidorConfiguradoEhLocal(string servidor, string nomeMaquina)
        {
            if (string.IsNullOrWhiteSpace(servidor) || string.IsNullOrWhiteSpace(nomeMaquina))
                return false;

            string valor = servidor.Trim();
            if (valor.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase))
                valor = valor.Substring(4).Trim();

            // Cuts at the first backslash (named instance) or comma (port), whichever comes first,
            // so both SRV\INST and SRV,1433 become SRV.
            int posicaoSeparadorInstanciaOuPorta = valor.IndexOfAny(new[] { '\\', ',' });
            if (posicaoSeparadorInstanciaOuPorta >= 0)
                valor = valor.Substring(0, posicaoSeparadorInstanciaOuPorta).Trim();

            // The dot, (local) and localhost aliases always mean the local machine.
            if (valor == "." || valor.Equals("(local)", StringComparison.OrdinalIgnoreCase) || valor.Equals("localhost", StringComparison.OrdinalIgnoreCase))
                return true;

            IPAddress enderecoIp;
            // An IP literal counts as local when it is a loopback address or one of the addresses
            // DNS returns for this host's name. A DNS failure throws, and EsteComputadorEhServidor
            // turns that into false.
            if (IPAddress.TryParse(valor, out enderecoIp))
                return IPAddress.IsLoopback(enderecoIp) || Dns.GetHostAddresses(Dns.GetHostName()).Contains(enderecoIp);

            // Any domain suffix is dropped, and only the first label is compared with
            // Environment.MachineName, which carries no domain.
            valor = valor.TrimEnd('.');
            int posicaoDominio = valor.IndexOf('.');
            if (posicaoDominio >= 0)
                valor = valor.Substring(0, posicaoDominio);

            return valor.Equals(nomeMaquina.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Deletes ProdutoPrecoLog rows whose DataAlteracao is more than 90 days before the
        /// database server's clock. It runs at the start of every executa cycle. Failures are
        /// logged and never stop the cycle.
        /// </summary>
        private void LimparLogProdutoPreco()
        {
            try
            {
                Principal.Classes.ConexaoThread conexao = new Principal.Classes.ConexaoThread();

                using (SqlConnection con = conexao.Nova())
                using (SqlCommand cmd = new SqlCommand(@"
            DELETE FROM ProdutoPrecoLog
            WHERE DataAlteracao < DATEADD(DAY, -90, GETDATE())
        ", con))
                {
                    int removidos = cmd.ExecuteNonQuery();
                    AdicionarLog($"Limpeza do log de preço executada. Registros excluídos: {removidos}", "SUCESSO");
                }
            }
            catch (Exception ex)
            {
                AdicionarLog("Erro ao limpar log de preço: " + ex.Message, "ERRO");
            }
        }

        /// <summary>
        /// Main maintenance loop, started once by IniciarRotinas on a pool thread. Each pass runs
        /// these steps in order: price-log pruning, company list, block-status check, XML to
        /// accountants, backup, reports, sales averages and ruptura, cloud registration, product
        /// transfer and IBPT. It then sleeps six hours. parada is never changed, so the loop runs
        /// for the life of the process.
        /// </summary>
        private void executa()
        {
            Principal.Classes.ConexaoThread conexao = new Principal.Classes.ConexaoThread();

            int parada = 0;
            int ciclo = 1;

            while (parada == 0)
            {
                // This try ends only the current pass when an exception escapes a step. The sleep
                // comes after the catch, so a failed pass still waits the full six hours before
                // the next attempt.
                try
                {
                AdicionarLog($"═══ Ciclo {ciclo} iniciado ═══", "INICIO");
                LimparLogProdutoPreco();

                // nomeempresa takes the NomeReduzido of the first row read and later becomes the
                // file-name prefix of the backup.
                string nomeempresa = "";
                List<empresas> listEmpresas = new List<empresas>();

                AdicionarLog("Buscando empresas ativas...", "DB");
                using (SqlConnection con = conexao.Nova())
                using (SqlCommand cmd = new SqlCommand("select Codigo, NomeReduzido, Razao, Cnpj from Empresa where Inativo = 'N'", con))
                using (SqlDataReader read = cmd.ExecuteReader())
                {
                    int empresasEncontradas = 0;
                    while (read.Read())
                    {
                        if (empresasEncontradas == 0) nomeempresa = read["NomeReduzido"].ToString();

                        empresas emp = new empresas();
                        // int.Parse throws on a non-numeric Codigo, which stops the whole pass
                        // through the cycle catch.
                        emp.codigoEmpresa = int.Parse(read["Codigo"].ToString());
                        emp.nomeEmpresa = read["Razao"].ToString();
                        // Removes dots, dashes, parentheses, commas, spaces and slashes so the
                        // CNPJ can go into a URL path. For example, 11.111.111/0001-11 becomes
                        // 11111111000111.
                        string cnpj_limpo = read["Cnpj"].ToString().Replace(".", "").Replace("-", "").Replace("(", "").Replace(")", "").Replace(",", "").Replace(" ", "").Replace("/", "");
                        emp.cnpj = cnpj_limpo;

                        listEmpresas.Add(emp);
                        empresasEncontradas++;
                    }
                    AdicionarLog($"{empresasEncontradas} empresa(s) encontrada(s)", "SUCESSO");
                }

                AdicionarLog("Verificando status de bloqueio no sistema ObvaNo...", "API");
                // Stays empty unless the API returns a client. enviaDadoServidorObvaNo refuses to
                // run with an empty code, so a failed lookup also skips this cycle's cloud
                // registration.
                string codclienteevolut = "";

                try
                {
                    string sis_bloq = "";

                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                           SecurityProtocolType.Tls11 |
                                                           SecurityProtocolType.Tls12;

                    using (HttpClient client = new HttpClient())
                    {
                        // Only the first active company's CNPJ is looked up. With no active
                        // company, listEmpresas[0] throws; this inner catch logs it and the stored
                        // block flag stays as it was.
                        string url = ApiObvaNo + "/api/cliente/buscar/" + listEmpresas[0].cnpj;

                        // .Result blocks this pool thread until the reply arrives. No timeout is
                        // set on the client, so HttpClient's default of 100 seconds applies.
                        HttpResponseMessage response = client.GetAsync(url).Result;

                        if (response.IsSuccessStatusCode)
                        {
                            string content = response.Content.ReadAsStringAsync().Result;

                            ClienteInfo cliente = Newtonsoft.Json.JsonConvert
                                                    .DeserializeObject<ClienteInfo>(content);

                            if (cliente != null)
                            {
                                codclienteevolut = cliente.Codigo;
                                sis_bloq = cliente.BloqueiaVendaCrediario;
                                AdicionarLog("Status bloqueio: " + sis_bloq, "INFO");
                            }
                        }
                        else
                        {
                            AdicionarLog("Cliente não encontrado na API", "AVISO");
                        }
                    }

                    // A blank or missing BloqueiaVendaCrediario leaves Parametros_tb untouched.
                    // Otherwise S is stored as S, and any other value, such as X, is stored as N.
                    if (!string.IsNullOrWhiteSpace(sis_bloq))
                    {
                        string novoValor = sis_bloq == "S" ? "S" : "N";

                        // The UPDATE has no WHERE clause, so every row of Parametros_tb gets the
                        // new value.
                        using (SqlConnection con = conexao.Nova())
                        using (SqlCommand cmd = new SqlCommand(
                            "UPDATE Parametros_tb SET SistemaBloqueado = @SistemaBloqueado",
                            con))
                        {
                            cmd.Parameters.AddWithValue("@SistemaBloqueado", novoValor);
                            cmd.ExecuteNonQuery();
                        }

                        AdicionarLog("Parâmetro de bloqueio atualizado: " + novoValor, "SUCESSO");
                    }
                }
                catch (Exception ex)
                {
                    AdicionarLog("Erro ao verificar bloqueio: " + ex.Message, "ERRO");
                }

                AdicionarLog("Iniciando envio de XML para contadores...", "EMAIL");
                // Runs for each active company whose ENVIA_XML_CONTADOR_AUTOMATICAMENTE parameter
                // resolves to S, which is also the default. A new DocumentosEletronicos is built
                // for each company, and its progress callback feeds the log.
                foreach (empresas emp in listEmpresas)
                {
                    string buscadataGeracaoXMLcontador = pd.buscaParametroDinamicoThreadSafe(
                                                        "ENVIA_XML_CONTADOR_AUTOMATICAMENTE",
                                                        emp.codigoEmpresa,
                                                        "GERAL",
                                                        "ENVIA O XML DAS NOTAS FISCAIS PARA O CONTADOR AUTOMATICAMENTE",
                                                        "S");

                    if (buscadataGeracaoXMLcontador == "S")
                    {
                        AdicionarLog($"--- Enviando XML - Empresa: {emp.nomeEmpresa} ---", "INICIO");
                        DocumentosEletronicos doc = new DocumentosEletronicos();
                        doc.envioXMLContadorNOVO(emp.codigoEmpresa, emp.nomeEmpresa, (msg, tipo) => AdicionarLog(msg, tipo));
                        AdicionarLog($"--- Processo concluído - Empresa: {emp.nomeEmpresa} ---", "FIM");
                    }
                }

                // The flag is read again from Parametros_tb instead of taken from sis_bloq. A
                // failed API check therefore still uses the last stored value, and a NULL column
                // counts as N through ISNULL.
                string bloqueado = "N";
                using (SqlConnection con = conexao.Nova())
                using (SqlCommand cmd = new SqlCommand("select isnull(SistemaBloqueado,'N') SistemaBloqueado from Parametros_tb", con))
                using (SqlDataReader read = cmd.ExecuteReader())
                {
                    if (read.Read())
                        bloqueado = read["SistemaBloqueado"].ToString();
                }

                // The backup runs only when ENVIA_BACKUP_SERVIDOR_OBVANO (company 0, default S) is
                // S and the system is not blocked. If the backup is turned off and the system is
                // not blocked, nothing is logged.
                string enviaBackup = pd.buscaParametroDinamicoThreadSafe("ENVIA_BACKUP_SERVIDOR_OBVANO", 0, "GERAL", "ENVIA ARQUIVO BACKUP", "S");
                if (enviaBackup == "S" && bloqueado == "N")
                {
                    AdicionarLog("Iniciando rotina de backup...", "BACKUP");
                    efeturaBackup(nomeempresa);
                }
                else
                {
                    if (bloqueado == "S")
                        AdicionarLog("Backup cancelado: sistema bloqueado", "AVISO");
                }

                AdicionarLog("Enviando relatórios...", "EMAIL");
                // enviarRelatorios sends the daily report for every active company.
                // envioRelatorioEmail additionally e-mails it when EMAIL_ENVIA_RELATORIO_VENDAS
                // holds an address.
                enviarRelatorios();
                envioRelatorioEmail();

                // The value is either N, the default, or a comma-separated list of company codes.
                // For example, 1,3 runs the average and then ruptura for company 1, then for
                // company 3. An empty entry, as in 1,,3, makes int.Parse throw and ends the pass
                // at this step.
                string empresasmedia = pd.buscaParametroDinamicoThreadSafe("EMPRESAS_CALCULO_MEDIA_VENDAS", 0, "MEDIA_VENDAS", "EMPRESAS QUE SERÃO REALIZADAS O CÁLCULO DE MÉDIA", "N");

                if (empresasmedia != "N")
                {
                    AdicionarLog("Calculando média de vendas e ruptura...", "INFO");
                    List<int> empresas = empresasmedia.Split(',').Select(int.Parse).ToList();

                    foreach (var emp in empresas)
                    {
                        media.calculaMediaVendas(emp);
                        ruptura.calculaRuptura(emp);
                    }
                    AdicionarLog("Cálculos concluídos", "SUCESSO");
                }

                AdicionarLog("Enviando dados para servidor ObvaNo...", "API");
                // Receives the client code found by the block-status lookup in this same pass.
                enviaDadoServidorObvaNo(codclienteevolut);

                AdicionarLog("Verificando produtos para transferência...", "INFO");
                enviaProdutosTransferencia();

                AdicionarLog("Atualizando IBPT...", "INFO");
                atualizaIBPT();

                // ciclo increases only when the pass finishes; after an exception, the next pass
                // logs the same number again.
                AdicionarLog($"═══ Ciclo {ciclo} concluído - Aguardando 6 horas ═══", "FIM");
                ciclo++;
                }
                catch (Exception exCiclo)
                {
                    AdicionarLog($"Erro no ciclo {ciclo}: " + exCiclo.Message, "ERRO");
                }

                // 21,600,000 ms is six hours (21,600 s divided by 3,600).
                Thread.Sleep(21600000);
            }
        }

        /// <summary>
        /// Reports this installation to the cloud database. It stamps DataHoraUltimaAberturaTarefas
        /// for the client, then replaces the client's UsuarioClienteObvaNo rows with the current
        /// active local users. It returns early when the code is blank or Conexao reports no
        /// internet. Every error is logged and not rethrown.
        /// </summary>
        private void enviaDadoServidorObvaNo(string codigoClienteObvaNo)
        {
            try
            {
                AdicionarLog("Iniciando envio de dados para servidor ObvaNo...", "API");

                if (string.IsNullOrWhiteSpace(codigoClienteObvaNo))
                {
                    AdicionarLog("Envio cancelado: código do cliente ObvaNo vazio.", "AVISO");
                    return;
                }

                Conexao conex = new Conexao();
                if (!conex.IsConnected())
                {
                    AdicionarLog("Sem internet. Envio para ObvaNo cancelado.", "AVISO");
                    return;
                }

                // Local users are read first, so the cloud connection is opened only for the
                // writes.
                List<usuarioSistema> listUsuarios = new List<usuarioSistema>();

                ConexaoThread conexao = new ConexaoThread();
                using (SqlConnection con = conexao.Nova())
                using (SqlCommand cmd = new SqlCommand("SELECT Usuario FROM Usuario WHERE Inativo = 'N'", con))
                using (IDataReader read = cmd.ExecuteReader())
                {
                    while (read.Read())
                    {
                        listUsuarios.Add(new usuarioSistema
                        {
                            Usuario = read["Usuario"].ToString()
                        });
                    }
                }

                ConexaoNuvem con_nuvem = new ConexaoNuvem();

                using (SqlConnection con = con_nuvem.conectar())
                {
                    // Opened here only if conectar did not already return an open connection.
                    if (con.State != ConnectionState.Open)
                        con.Open();

                    AdicionarLog($"Enviando dados de abertura do Tarefas...", "SUCESSO");

                    using (SqlCommand cmdAbertura = new SqlCommand(
                        "UPDATE Cliente SET DataHoraUltimaAberturaTarefas = GETDATE() WHERE Codigo = @CodCliente",
                        con))
                    {
                        cmdAbertura.Parameters.AddWithValue("@CodCliente", codigoClienteObvaNo);
                        cmdAbertura.ExecuteNonQuery();
                    }

                    AdicionarLog($"Enviada informação da abertura do Tarefas.", "SUCESSO");

                    // With no active local users, the cloud list is left as it was, because this
                    // return comes before the DELETE.
                    if (listUsuarios.Count == 0)
                    {
                        AdicionarLog("Nenhum usuário ativo encontrado para enviar.", "AVISO");
                        return;
                    }

                    AdicionarLog("Iniciando envio de usuários para o banco da ObvaNo.", "SUCESSO");

                    // Deleting and then inserting makes the cloud list match the local one
                    // exactly. The statements run without a transaction, so a failure halfway
                    // leaves a partial list until the next pass.
                    using (SqlCommand del = new SqlCommand(
                        "DELETE FROM UsuarioClienteObvaNo WHERE CodCliente = @CodCliente",
                        con))
                    {
                        del.Parameters.AddWithValue("@CodCliente", codigoClienteObvaNo);
                        del.ExecuteNonQuery();
                    }

                    foreach (usuarioSistema usuario in listUsuarios)
                    {
                        using (SqlCommand cmd = new SqlCommand(@"
                    INSERT INTO UsuarioClienteObvaNo (CodCliente, Usuario)
                    VALUES (@CodCliente, @Usuario)", con))
                        {
                            cmd.Parameters.AddWithValue("@CodCliente", codigoClienteObvaNo);
                            cmd.Parameters.AddWithValue("@Usuario", usuario.Usuario);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    AdicionarLog($"Usuários enviados com sucesso: {listUsuarios.Count}", "SUCESSO");
                }
            }
            catch (Exception ex)
            {
                AdicionarLog("Erro ao enviar dados para o servidor: " + ex.Message, "ERRO");
            }
        }

        /// <summary>
        /// Keeps the manterUltimos newest files named prefix_*.bkp in pastaBackup, ordered by
        /// creation time, and deletes the rest. The prefix goes through NormalizarNomeArquivo, so
        /// it matches the names efeturaBackup writes. For example, five matching files with the
        /// default of 3 leave the three newest. A missing folder returns without action. A file
        /// that cannot be deleted is logged, and the remaining files are still tried.
        /// </summary>
        private void LimparBackupsAntigos(string pastaBackup, string nomeempresa, int manterUltimos = 3)
        {
            try
            {
                if (!Directory.Exists(pastaBackup))
                    return;

                string prefixo = NormalizarNomeArquivo(nomeempresa);

                List<FileInfo> backups = Directory.GetFiles(pastaBackup, $"{prefixo}_*.bkp")
                    .Select(caminho => new FileInfo(caminho))
                    .OrderByDescending(f => f.CreationTime)
                    .ToList();

                var backupsParaRemover = backups.Skip(manterUltimos).ToList();

                foreach (FileInfo backup in backupsParaRemover)
                {
                    try
                    {
                        // Resetting the attributes first lets Delete remove a read-only file.
                        backup.Attributes = FileAttributes.Normal;
                        backup.Delete();

                        AdicionarLog("Backup antigo removido: " + backup.FullName, "BACKUP");
                    }
                    catch (Exception ex)
                    {
                        AdicionarLog(
                            "Não foi possível remover backup antigo " + backup.FullName + ": " + ex.Message,
                            "AVISO"
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                AdicionarLog("Erro ao limpar backups antigos: " + ex.Message, "AVISO");
            }
        }

        #region FUNÇÕES BOTÕES

        /// <summary>
        /// Hides the form and its taskbar button so only the tray icon remains, and shows a balloon
        /// for three seconds. The double-click handler from ConfigurarNotifyIcon brings the window
        /// back, as does the Restaurar item.
        /// </summary>
        private void btnMinimizar_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
            this.Hide();
            this.ShowInTaskbar = false;
            notifyTarefas.ShowBalloonTip(3000, "Monitor em Execução", "O sistema continua monitorando em segundo plano", ToolTipIcon.Info);
        }

        /// <summary>
        /// Flips sistemaPausado and restyles the button, status label and progress bar. Hiding the
        /// bar also stops the dot animation, because timerAnimacao_Tick requires the bar to be
        /// visible.
        /// </summary>
        private void btnPausar_Click(object sender, EventArgs e)
        {
            sistemaPausado = !sistemaPausado;

            if (sistemaPausado)
            {
                btnPausar.Text = "▶️  Retomar";
                btnPausar.BackColor = Color.FromArgb(16, 185, 129);
                lblStatus.Text = "⏸ Sistema Pausado";
                lblStatus.ForeColor = Color.FromArgb(245, 158, 11);
                progressBarStatus.Visible = false;
                AdicionarLog("Sistema pausado pelo usuário", "AVISO");
            }
            else
            {
                btnPausar.Text = "⏸️  Pausar";
                btnPausar.BackColor = Color.FromArgb(245, 158, 11);
                lblStatus.Text = "● Sistema em Execução";
                lblStatus.ForeColor = Color.FromArgb(16, 185, 129);
                progressBarStatus.Visible = true;
                AdicionarLog("Sistema retomado pelo usuário", "SUCESSO");
            }
        }

        /// <summary>
        /// Saves the log text box as UTF-8 to a file the user picks. The suggested name includes
        /// the current moment as yyyyMMdd_HHmmss. A write error is shown in a message box and also
        /// logged.
        /// </summary>
        private void btnExportar_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Filter = "Arquivo de Texto|*.txt|Arquivo de Log|*.log|Todos os Arquivos|*.*";
                    sfd.Title = "Exportar Logs";
                    sfd.FileName = $"ObvaNo_Log_{DateTime.Now:yyyyMMdd_HHmmss}.txt";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        File.WriteAllText(sfd.FileName, txtLog.Text, Encoding.UTF8);
                        MessageBox.Show($"Logs exportados com sucesso!\n\nArquivo: {sfd.FileName}",
                                      "Exportação Concluída",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Information);
                        AdicionarLog($"Logs exportados para: {sfd.FileName}", "SUCESSO");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Erro ao exportar logs:\n{ex.Message}",
                              "Erro de Exportação",
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Error);
                AdicionarLog($"Erro ao exportar logs: {ex.Message}", "ERRO");
            }
        }
        #endregion

        /// <summary>
        /// Cycles the status label through one, two and three trailing dots and back to none, one
        /// step per tick. The longest suffix is tested first, because text ending in ... also ends
        /// in .. and in a single dot.
        /// </summary>
        private void timerAnimacao_Tick(object sender, EventArgs e)
        {
            // Anima o label de status quando o sistema está em execução
            if (!sistemaPausado && progressBarStatus.Visible)
            {
                if (lblStatus.Text.EndsWith("..."))
                    lblStatus.Text = "● Sistema em Execução";
                else if (lblStatus.Text.EndsWith(".."))
                    lblStatus.Text = "● Sistema em Execução...";
                else if (lblStatus.Text.EndsWith("."))
                    lblStatus.Text = "● Sistema em Execução..";
                else
                    lblStatus.Text = "● Sistema em Execução.";
            }
        }

        /// <summary>
        /// Called once from Menu_Load; each further call would attach another DoubleClick handler.
        /// Unlike btnRestaurar_Click, the handler also shows the taskbar button again, which
        /// btnMinimizar_Click had hidden.
        /// </summary>
        private void ConfigurarNotifyIcon()
        {
            // Restaura a janela ao dar duplo clique no ícone da bandeja
            notifyTarefas.DoubleClick += (s, e) =>
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
                this.ShowInTaskbar = true;
                this.BringToFront();
            };
        }

        /// <summary>
        /// Refreshes the IBPT tax rates of every NCM used by products, at most once every 30 days.
        /// It parses the last update date, takes company 1's state, queries each distinct NCM
        /// through consultaNCM and writes the three rates into the NCM table. It then stamps
        /// DataUltimaAtualizacaoIBPTax. Example: a last update 31 days ago starts a run; 29 days
        /// ago only logs.
        /// </summary>
        private void atualizaIBPT()
        {
            AdicionarLog("Verificando necessidade de atualização IBPT...", "INFO");

            try
            {
                Principal.Conexao conexao = new Conexao();
                SqlCommand sql = new SqlCommand();
                sql.Connection = conexao.conectar();

                // SQL Server style 103 returns dd/MM/yyyy text, which DateTime.Parse reads because
                // the thread culture is pt-BR. A value Parse cannot read throws to the outer
                // catch, so nothing is stamped and the check repeats next pass.
                string buscadataultimoIBPT = parametro.buscaParamentrosString("convert(varchar, DataUltimaAtualizacaoIBPTax, 103)");

                DateTime dataultimoIBPT = DateTime.Parse(buscadataultimoIBPT);

                if (dataultimoIBPT.AddDays(30) <= DateTime.Now)
                {
                    AdicionarLog($"Última atualização IBPT: {dataultimoIBPT:dd/MM/yyyy} - Iniciando atualização", "INICIO");

                    BuscaCampoTabela campotabelaempresa = new BuscaCampoTabela();
                    // Reads Estado from Empresa with key 1. An empty result cancels the run
                    // without stamping the date, so the check repeats in the next pass.
                    string ufempresa = campotabelaempresa.buscaCampoTabela("Estado", "Empresa", "1");

                    if (ufempresa == "")
                    {
                        AdicionarLog("Estado da empresa não encontrado - Cancelando atualização IBPT", "AVISO");
                        return;
                    }

                    List<ImportarIBPT.listNCM> listNCM = new List<ImportarIBPT.listNCM>();
                    listNCM.Clear();

                    try
                    {
                        // If the NCM query fails, the error is logged and listNCM stays empty.
                        // That leads to the branch that stamps the date anyway, so the next
                        // attempt waits 30 days.
                        conexao.desconectar();
                        string sqlNCM = "select distinct(NCM) from Produto where NCM != ''";
                        SqlCommand cmd = new SqlCommand(sqlNCM, conexao.conectar());
                        conexao.conectar();
                        SqlCommand cmd2 = new SqlCommand(sqlNCM, conexao.conectar());
                        conexao.conectar();
                        SqlDataReader read2 = cmd2.ExecuteReader();

                        if (read2.HasRows)
                        {
                            while (read2.Read())
                            {
                                ImportarIBPT.listNCM lstNCM = new ImportarIBPT.listNCM();
                                lstNCM.ncm = read2["NCM"].ToString();
                                listNCM.Add(lstNCM);
                            }
                        }
                        AdicionarLog($"{listNCM.Count} NCMs encontrados para atualização", "INFO");
                    }
                    catch (Exception ex)
                    {
                        AdicionarLog("Erro ao buscar NCMs: " + ex.Message, "ERRO");
                    }

                    IBPT ibpt = new IBPT();
                    const string versaoAPI = "";

                    if (listNCM.Count > 0)
                    {
                        int sucessos = 0, erros = 0;

                        for (int i = 0; i < listNCM.Count; i++)
                        {
                            try
                            {
                                var result = ibpt.consultaNCM(listNCM[i].ncm, ufempresa, versaoAPI);

                                // The first unsuccessful result stamps the date and returns at
                                // once, so the NCMs not yet reached keep their old rates until the
                                // next 30-day window. Exceptions, by contrast, are only counted,
                                // and the loop continues.
                                if (!result.Success)
                                {
                                    erros++;
                                    AdicionarLog($"Falha ao consultar NCM {listNCM[i].ncm}", "AVISO");

                                    conexao.desconectar();
                                    conexao.conectar();
                                    sql.CommandText = "update Parametros_tb set DataUltimaAtualizacaoIBPTax = getdate()";
                                    sql.ExecuteNonQuery();
                                    conexao.desconectar();

                                    return;
                                }

                                conexao.desconectar();
                                conexao.conectar();
                                // Parameters.Clear is needed because the same sql command object
                                // is reused on every pass of the loop and for the final date
                                // stamp.
                                sql.CommandText = "update NCM set AliqNacIBPTax = @nacional, AliqImpIBPTax = @importado, AliqEstIBPTax = @estadual, DataUltimaAtualizacaoAliquota = getdate() where NCM = @ncm";
                                sql.Parameters.Clear();
                                sql.Parameters.AddWithValue("@nacional", Convert.ToString((object)result.Result.Nacional));
                                sql.Parameters.AddWithValue("@importado", Convert.ToString((object)result.Result.Importado));
                                sql.Parameters.AddWithValue("@estadual", Convert.ToString((object)result.Result.Estadual));
                                sql.Parameters.AddWithValue("@ncm", listNCM[i].ncm);
                                sql.ExecuteNonQuery();
                                conexao.desconectar();

                                sucessos++;
                            }
                            catch (Exception ex)
                            {
                                erros++;
                                string messageError = ex.Message;
                                if (ex.InnerException != null)
                                    messageError = ex.InnerException.Message;

                                AdicionarLog($"Erro ao atualizar NCM {listNCM[i].ncm}: {messageError}", "ERRO");
                            }
                        }

                        // The date is stamped whenever the loop ends, even if every NCM threw, so
                        // a run with errors is not repeated for 30 days.
                        conexao.desconectar();
                        conexao.conectar();
                        sql.CommandText = "update Parametros_tb set DataUltimaAtualizacaoIBPTax = getdate()";
                        sql.ExecuteNonQuery();
                        conexao.desconectar();

                        AdicionarLog($"Atualização IBPT concluída - Sucessos: {sucessos}, Erros: {erros}", "SUCESSO");
                    }
                    else
                    {
                        conexao.desconectar();
                        conexao.conectar();
                        sql.CommandText = "update Parametros_tb set DataUltimaAtualizacaoIBPTax = getdate()";
                        sql.ExecuteNonQuery();
                        conexao.desconectar();

                        AdicionarLog("Nenhum NCM encontrado para atualizar", "AVISO");
                    }
                }
                else
                {
                    AdicionarLog($"IBPT não precisa atualização - Última: {dataultimoIBPT:dd/MM/yyyy}", "INFO");
                }
            }
            catch (Exception ex)
            {
                AdicionarLog("Erro geral na atualização IBPT: " + ex.Message, "ERRO");
            }
        }

        /// <summary>
        /// When ENVIA_RECEBE_TRANSFERENCIA_PRODUTOS is E, copies every product not yet flagged
        /// ProdutoTransferido from the local database to the transfer database. Its sections,
        /// company-1 prices and EANs go with it, and the products are then flagged locally. The
        /// values R and N both lead to the disabled branch here. Sections are wiped and reloaded in
        /// full. Products, EANs and prices are replaced per product by delete-then-insert, so
        /// repeating a failed run does not create duplicates.
        /// </summary>
        private void enviaProdutosTransferencia()
        {
            string enviaprodutos = pd.buscaParametroDinamicoThreadSafe("ENVIA_RECEBE_TRANSFERENCIA_PRODUTOS", 0, "TRANSFERENCIA_PRODUTOS", "ENVIA PRODUTOS PARA OUTRA EMPRESA OU RECEBE INFORMAÇÕES " +
                "DOS PRODUTOS. E=ENVIA R=RECEBE N=NÃO ENVIA E NEM RECEBE. PADRÃO=N", "N");

            if (enviaprodutos == "E")
            {
                AdicionarLog("Iniciando transferência de produtos para nuvem...", "INICIO");

                try
                {
                    Principal.Conexao conexaoLocal = new Conexao();
                    Principal.Classes.ConexaoTransferencia conexaoTransferencia = new Principal.Classes.ConexaoTransferencia();
                    SqlCommand sqlTransferencia = new SqlCommand();
                    sqlTransferencia.Connection = conexaoTransferencia.conectar();

                    List<secaoTransferencia> listSecao = new List<secaoTransferencia>();
                    List<produtosTransferencia> listProdutos = new List<produtosTransferencia>();
                    List<precoTransferencia> listProdutosPreco = new List<precoTransferencia>();
                    List<EANTransferencia> listEAN = new List<EANTransferencia>();

                    AdicionarLog("Buscando seções para transferência...", "DB");
                    conexaoLocal.desconectar();
                    string sqlSecao = "select Codigo, Descricao from Secao";
                    SqlCommand secao = new SqlCommand(sqlSecao, conexaoLocal.conectar());
                    conexaoLocal.conectar();
                    SqlDataReader readsecao = secao.ExecuteReader();
                    if (readsecao.HasRows)
                    {
                        while (readsecao.Read())
                        {
                            secaoTransferencia sc = new secaoTransferencia();
                            sc.codigo = readsecao["Codigo"].ToString();
                            sc.descricao = readsecao["Descricao"].ToString();
                            listSecao.Add(sc);
                        }
                    }
                    conexaoLocal.desconectar();
                    AdicionarLog($"{listSecao.Count} seções encontradas", "INFO");

                    AdicionarLog("Buscando produtos não transferidos...", "DB");
                    conexaoLocal.desconectar();
                    // ISNULL makes a NULL ProdutoTransferido count as N, so products created
                    // without the flag are included.
                    string sqlProdutos = "select Codigo, Descricao, CodSecao, Unidade, NCM, ProdutoBal, TipoBalanca, CodigoBalanca, Ativo, CodTributacao, DescricaoBalanca, PermiteDecimal, DescricaoResumida from Produto where isnull(ProdutoTransferido,'N') = 'N'";
                    SqlCommand produtos = new SqlCommand(sqlProdutos, conexaoLocal.conectar());
                    conexaoLocal.conectar();
                    SqlDataReader readproduto = produtos.ExecuteReader();
                    if (readproduto.HasRows)
                    {
                        while (readproduto.Read())
                        {
                            produtosTransferencia prod = new produtosTransferencia();
                            prod.codigo = readproduto["Codigo"].ToString();
                            prod.descricao = readproduto["Descricao"].ToString();
                            prod.codSecao = readproduto["CodSecao"].ToString();
                            prod.unidade = readproduto["Unidade"].ToString();
                            prod.NCM = readproduto["NCM"].ToString();
                            prod.produtoBalanca = readproduto["ProdutoBal"].ToString();
                            prod.tipoBalanca = readproduto["TipoBalanca"].ToString();
                            prod.codigoBalanca = readproduto["CodigoBalanca"].ToString();
                            prod.ativo = readproduto["Ativo"].ToString();
                            prod.codTributacao = readproduto["CodTributacao"].ToString();
                            prod.descricaoBalanca = readproduto["DescricaoBalanca"].ToString();
                            prod.permiteDecimal = readproduto["PermiteDecimal"].ToString();
                            prod.descricaoResumida = readproduto["DescricaoResumida"].ToString();
                            listProdutos.Add(prod);
                        }
                    }
                    conexaoLocal.desconectar();
                    AdicionarLog($"{listProdutos.Count} produtos para transferir", "INFO");

                    if (listProdutos.Count > 0)
                    {
                        AdicionarLog("Buscando preços dos produtos...", "DB");
                        // One query per product, and only prices of company 1 are read. Each
                        // reader is consumed before the connection is released for the next
                        // product.
                        for (int i = 0; i < listProdutos.Count; i++)
                        {
                            conexaoLocal.desconectar();
                            string precoproduto = "select Codigo, CodProduto, CodEmp, isnull(PrecoCusto,0) PrecoCusto, isnull(PrecoVenda,0) PrecoVenda, isnull(PrecoVendaPrazo,0) PrecoVendaPrazo from ProdutoPreco where CodProduto = @codProduto and CodEmp = 1";
                            SqlCommand produtopreco = new SqlCommand(precoproduto, conexaoLocal.conectar());
                            produtopreco.Parameters.AddWithValue("@codProduto", listProdutos[i].codigo);
                            conexaoLocal.conectar();
                            SqlDataReader readprodutopreco = produtopreco.ExecuteReader();
                            if (readprodutopreco.HasRows)
                            {
                                while (readprodutopreco.Read())
                                {
                                    precoTransferencia pt = new precoTransferencia();
                                    // float.Parse reads the decimal text under pt-BR, and
                                    // ToString("N2") produces grouped text such as 1.234,50. The
                                    // price insert loop later turns it back into 1234.50.
                                    float precocusto = float.Parse(readprodutopreco["PrecoCusto"].ToString());
                                    float precovenda = float.Parse(readprodutopreco["PrecoVenda"].ToString());
                                    float precoprazo = float.Parse(readprodutopreco["PrecoVendaPrazo"].ToString());
                                    pt.codigo = readprodutopreco["Codigo"].ToString();
                                    pt.codProduto = readprodutopreco["CodProduto"].ToString();
                                    pt.codEmp = readprodutopreco["CodEmp"].ToString();
                                    pt.precoCusto = precocusto.ToString("N2");
                                    pt.precoVenda = precovenda.ToString("N2");
                                    pt.precoPrazo = precoprazo.ToString("N2");
                                    listProdutosPreco.Add(pt);
                                }
                            }
                            conexaoLocal.desconectar();
                        }
                        AdicionarLog($"{listProdutosPreco.Count} preços encontrados", "INFO");

                        AdicionarLog("Buscando EANs dos produtos...", "DB");
                        for (int i = 0; i < listProdutos.Count; i++)
                        {
                            conexaoLocal.desconectar();
                            string ean = "select Codigo, EAN, CodProduto from EAN where CodProduto = @codProduto";
                            SqlCommand sqlean = new SqlCommand(ean, conexaoLocal.conectar());
                            sqlean.Parameters.AddWithValue("@codProduto", listProdutos[i].codigo);
                            conexaoLocal.conectar();
                            SqlDataReader readean = sqlean.ExecuteReader();
                            if (readean.HasRows)
                            {
                                while (readean.Read())
                                {
                                    EANTransferencia et = new EANTransferencia();
                                    et.codigo = readean["Codigo"].ToString();
                                    et.EAN = readean["EAN"].ToString();
                                    et.codigoProduto = readean["CodProduto"].ToString();
                                    listEAN.Add(et);
                                }
                            }
                            conexaoLocal.desconectar();
                        }
                        AdicionarLog($"{listEAN.Count} EANs encontrados", "INFO");

                        // The remote Secao table is emptied and refilled only when at least one
                        // local section exists. With none, the remote sections are kept.
                        if (listSecao.Count > 0)
                        {
                            AdicionarLog("Transferindo seções para nuvem...", "API");
                            conexaoTransferencia.desconectar();
                            conexaoTransferencia.conectar();
                            sqlTransferencia.CommandText = "delete from Secao";
                            sqlTransferencia.Parameters.Clear();
                            sqlTransferencia.ExecuteNonQuery();
                            conexaoTransferencia.desconectar();

                            for (int i = 0; i < listSecao.Count; i++)
                            {
                                conexaoTransferencia.desconectar();
                                conexaoTransferencia.conectar();
                                sqlTransferencia.CommandText = "insert into Secao (Codigo, Descricao) values (@codigo, @descricao)";
                                sqlTransferencia.Parameters.Clear();
                                sqlTransferencia.Parameters.AddWithValue("@codigo", listSecao[i].codigo);
                                sqlTransferencia.Parameters.AddWithValue("@descricao", listSecao[i].descricao);
                                sqlTransferencia.ExecuteNonQuery();
                                conexaoTransferencia.desconectar();
                            }
                            AdicionarLog($"{listSecao.Count} seções transferidas", "SUCESSO");
                        }

                        // Each product is deleted and inserted again by Codigo. The remote copies
                        // are written with ProdutoTransferido set to N.
                        AdicionarLog("Transferindo produtos para nuvem...", "API");
                        for (int i = 0; i < listProdutos.Count; i++)
                        {
                            conexaoTransferencia.desconectar();
                            conexaoTransferencia.conectar();
                            sqlTransferencia.CommandText = "delete from Produto where Codigo = @codigo";
                            sqlTransferencia.Parameters.Clear();
                            sqlTransferencia.Parameters.AddWithValue("@codigo", listProdutos[i].codigo);
                            sqlTransferencia.ExecuteNonQuery();
                            conexaoTransferencia.desconectar();

                            conexaoTransferencia.desconectar();
                            conexaoTransferencia.conectar();
                            sqlTransferencia.CommandText = "insert into Produto (Codigo, Descricao, CodSecao, Unidade, NCM, ProdutoBal, TipoBalanca, CodigoBalanca, Ativo, CodTributacao, DescricaoBalanca, PermiteDecimal, DescricaoResumida, ProdutoTransferido) values (@codigo, @descricao, @codSecao, @unidade, @ncm, @produtoBal, @tipoBalanca, @codigoBalanca, @ativo, @codTributacao, @descricaoBalanca, @permiteDecimal, @descricaoResumida, 'N')";
                            sqlTransferencia.Parameters.Clear();
                            sqlTransferencia.Parameters.AddWithValue("@codigo", listProdutos[i].codigo);
                            sqlTransferencia.Parameters.AddWithValue("@descricao", listProdutos[i].descricao);
                            sqlTransferencia.Parameters.AddWithValue("@codSecao", listProdutos[i].codSecao);
                            sqlTransferencia.Parameters.AddWithValue("@unidade", listProdutos[i].unidade);
                            sqlTransferencia.Parameters.AddWithValue("@ncm", listProdutos[i].NCM);
                            sqlTransferencia.Parameters.AddWithValue("@produtoBal", listProdutos[i].produtoBalanca);
                            sqlTransferencia.Parameters.AddWithValue("@tipoBalanca", listProdutos[i].tipoBalanca);
                            sqlTransferencia.Parameters.AddWithValue("@codigoBalanca", listProdutos[i].codigoBalanca);
                            sqlTransferencia.Parameters.AddWithValue("@ativo", listProdutos[i].ativo);
                            sqlTransferencia.Parameters.AddWithValue("@codTributacao", listProdutos[i].codTributacao);
                            sqlTransferencia.Parameters.AddWithValue("@descricaoBalanca", listProdutos[i].descricaoBalanca);
                            sqlTransferencia.Parameters.AddWithValue("@permiteDecimal", listProdutos[i].permiteDecimal);
                            sqlTransferencia.Parameters.AddWithValue("@descricaoResumida", listProdutos[i].descricaoResumida);
                            sqlTransferencia.ExecuteNonQuery();
                            conexaoTransferencia.desconectar();
                        }
                        AdicionarLog($"{listProdutos.Count} produtos transferidos", "SUCESSO");

                        AdicionarLog("Transferindo EANs para nuvem...", "API");
                        int eanCount = 0;
                        // For each product, its remote EANs are deleted first. Then every entry of
                        // listEAN with the same product code is inserted; the whole EAN list is
                        // scanned for each product.
                        for (int i = 0; i < listProdutos.Count; i++)
                        {
                            conexaoTransferencia.desconectar();
                            conexaoTransferencia.conectar();
                            sqlTransferencia.CommandText = "delete from EAN where CodProduto = @codProduto";
                            sqlTransferencia.Parameters.Clear();
                            sqlTransferencia.Parameters.AddWithValue("@codProduto", listProdutos[i].codigo);
                            sqlTransferencia.ExecuteNonQuery();
                            conexaoTransferencia.desconectar();

                            for (int j = 0; j < listEAN.Count; j++)
                            {
                                if (listEAN[j].codigoProduto == listProdutos[i].codigo)
                                {
                                    conexaoTransferencia.desconectar();
                                    conexaoTransferencia.conectar();
                                    sqlTransferencia.CommandText = "insert into EAN (Codigo, EAN, CodProduto) values (@codigo, @ean, @codProduto)";
                                    sqlTransferencia.Parameters.Clear();
                                    sqlTransferencia.Parameters.AddWithValue("@codigo", listEAN[j].codigo);
                                    sqlTransferencia.Parameters.AddWithValue("@ean", listEAN[j].EAN);
                                    sqlTransferencia.Parameters.AddWithValue("@codProduto", listEAN[j].codigoProduto);
                                    sqlTransferencia.ExecuteNonQuery();
                                    conexaoTransferencia.desconectar();
                                    eanCount++;
                                }
                            }
                        }
                        AdicionarLog($"{eanCount} EANs transferidos", "SUCESSO");

                        AdicionarLog("Transferindo preços para nuvem...", "API");
                        int precoCount = 0;
                        for (int i = 0; i < listProdutos.Count; i++)
                        {
                            conexaoTransferencia.desconectar();
                            conexaoTransferencia.conectar();
                            sqlTransferencia.CommandText = "delete from ProdutoPreco where CodProduto = @codProduto";
                            sqlTransferencia.Parameters.Clear();
                            sqlTransferencia.Parameters.AddWithValue("@codProduto", listProdutos[i].codigo);
                            sqlTransferencia.ExecuteNonQuery();
                            conexaoTransferencia.desconectar();

                            for (int j = 0; j < listProdutosPreco.Count; j++)
                            {
                                if (listProdutosPreco[j].codProduto == listProdutos[i].codigo)
                                {
                                    // Undoes the pt-BR N2 format for the parameter: 1.234,50 loses
                                    // its thousands dot to become 1234,50, and the comma becomes a
                                    // point, giving 1234.50.
                                    string precovenda = listProdutosPreco[j].precoVenda;
                                    precovenda = precovenda.Replace(".", "");
                                    precovenda = precovenda.Replace(',', '.');
                                    string precocusto = listProdutosPreco[j].precoCusto;
                                    precocusto = precocusto.Replace(".", "");
                                    precocusto = precocusto.Replace(',', '.');
                                    string precoprazo = listProdutosPreco[j].precoPrazo;
                                    precoprazo = precoprazo.Replace(".", "");
                                    precoprazo = precoprazo.Replace(',', '.');

                                    conexaoTransferencia.desconectar();
                                    conexaoTransferencia.conectar();
                                    sqlTransferencia.CommandText = "insert into ProdutoPreco (Codigo, CodProduto, CodEmp, PrecoCusto, PrecoVenda, PrecoVendaPrazo) values (@codigo, @codProduto, @codEmp, @precoCusto, @precoVenda, @precoPrazo)";
                                    sqlTransferencia.Parameters.Clear();
                                    sqlTransferencia.Parameters.AddWithValue("@codigo", listProdutosPreco[j].codigo);
                                    sqlTransferencia.Parameters.AddWithValue("@codProduto", listProdutosPreco[j].codProduto);
                                    sqlTransferencia.Parameters.AddWithValue("@codEmp", listProdutosPreco[j].codEmp);
                                    sqlTransferencia.Parameters.AddWithValue("@precoCusto", precocusto);
                                    sqlTransferencia.Parameters.AddWithValue("@precoVenda", precovenda);
                                    sqlTransferencia.Parameters.AddWithValue("@precoPrazo", precoprazo);
                                    sqlTransferencia.ExecuteNonQuery();
                                    conexaoTransferencia.desconectar();
                                    precoCount++;
                                }
                            }
                        }
                        AdicionarLog($"{precoCount} preços transferidos", "SUCESSO");

                        AdicionarLog("Atualizando status dos produtos locais...", "DB");
                        // Local rows are flagged S only after every remote write has succeeded. An
                        // exception earlier leaves every flag at N, so the whole batch is sent
                        // again next pass. This loop uses the shared comando field rather than a
                        // local command.
                        for (int i = 0; i < listProdutos.Count; i++)
                        {
                            conexaoLocal.desconectar();
                            comando.Connection = conexaoLocal.conectar();
                            comando.CommandText = "update Produto set ProdutoTransferido = 'S' where Codigo = @codigo";
                            comando.Parameters.Clear();
                            comando.Parameters.AddWithValue("@codigo", listProdutos[i].codigo);
                            comando.ExecuteNonQuery();
                            conexaoLocal.desconectar();
                        }

                        AdicionarLog("Transferência de produtos concluída com sucesso!", "SUCESSO");
                    }
                    else
                    {
                        AdicionarLog("Nenhum produto pendente de transferência", "INFO");
                    }
                }
                catch (Exception ex)
                {
                    AdicionarLog("Erro na transferência de produtos: " + ex.Message, "ERRO");
                }
            }
            else
            {
                AdicionarLog("Transferência de produtos desabilitada nos parâmetros", "INFO");
            }
        }

        #region REGION BACKUP BANCO DE DADOS
        /// <summary>
        /// Makes a verified full backup of the database and ships it. BACKUP DATABASE writes a _tmp
        /// file, which is size-checked and checked with RESTORE VERIFYONLY; the connection is then
        /// closed. The temp file replaces the slot file and is copied to PASTABACKUP. It is
        /// uploaded by FTP and registered locally and through the API. Only then does the slot
        /// counter advance, so an exception reuses the same slot next run.
        /// </summary>
        private void efeturaBackup(string nomeempresa)
        {
            SqlConnection con = null;
            string pastaBackup = @"C:\ObvaNo";
            string arquivoTemporario = "";
            string arquivoDestino = "";
            string arquivoValidado = "";
            DateTime inicioBackup = DateTime.Now;

            AdicionarLog("==================================================", "BACKUP");
            AdicionarLog("Iniciando backup - Empresa: " + nomeempresa, "BACKUP");

            try
            {
                // The connection details come from the INI file here, not from the shared
                // connection classes, because the backup builds its own connection string.
                string nomebanco = ini.IniReadValue("CONEXAO", "Banco");
                string servidor = ini.IniReadValue("CONEXAO", "Servidor");
                string pastaLocalObvaNo = @"C:\ObvaNo";
                string pastaLocalBackup = ini.IniReadValue("BACKUP", "PASTABACKUP");

                pastaBackup = pastaLocalObvaNo;
                // A non-blank PASTABACKUP turns on the extra copy made after the file is moved
                // into its slot.
                bool existePastaBackupLocal = !string.IsNullOrWhiteSpace(pastaLocalBackup);
                if (string.IsNullOrWhiteSpace(nomebanco))
                {
                    LogErro("Backup cancelado: banco não configurado.");
                    return;
                }

                // A database configured as Nuvem has no local file to back up, so the run ends
                // with a warning.
                if (nomebanco.Equals("Nuvem", StringComparison.OrdinalIgnoreCase))
                {
                    AdicionarLog("Backup cancelado: banco configurado como Nuvem.", "AVISO");
                    return;
                }

                if (string.IsNullOrWhiteSpace(servidor))
                {
                    LogErro("Backup cancelado: servidor não configurado.");
                    return;
                }

                // An empty company name becomes Backup before normalising. For example, Mercado
                // Sul Ltda. becomes Mercado_Sul_Ltda_.
                if (string.IsNullOrWhiteSpace(nomeempresa))
                    nomeempresa = "Backup";

                nomeempresa = NormalizarNomeArquivo(nomeempresa);

                if (!Directory.Exists(pastaBackup))
                    Directory.CreateDirectory(pastaBackup);

                // The slot, 1 to 3, selects one of three rotating files such as Loja_1.bkp,
                // Loja_2.bkp and Loja_3.bkp. Each new run overwrites the oldest of them.
                int contador = ObterContadorBackup();

                // Nome final definitivo
                arquivoDestino = Path.Combine(
                    pastaBackup,
                    $"{nomeempresa}_{contador}.bkp"
                );

                // Nome temporário para não conflitar com o backup final
                arquivoTemporario = Path.Combine(
                    pastaBackup,
                    $"{nomeempresa}_{contador}_tmp.bkp"
                );

                // Removes a temp file left by an interrupted run before this run writes to the
                // same name.
                RemoverArquivoSeExistir(arquivoTemporario);
                // arquivoValidado always points at the current good copy: the temp name until the
                // move succeeds, the final name afterwards.
                arquivoValidado = arquivoTemporario;

                AdicionarLog($"Slot do backup: {contador}", "BACKUP");
                AdicionarLog("Arquivo temporário: " + arquivoTemporario, "BACKUP");
                AdicionarLog("Arquivo final: " + arquivoDestino, "BACKUP");

                // Built from the INI values with a 300-second connection timeout; each command
                // below sets its own timeout of 7,200 seconds, which is two hours.
                string connectionString =
                                "Data Source=" + servidor + ";Initial Catalog=" + nomebanco + ";User ID=" + ini.IniReadValue("CONEXAO", "Usuario") + ";Password=" + ini.IniReadValue("CONEXAO", "Senha") + ";Connection Timeout=300;";

                con = new SqlConnection(connectionString);
                // With this set, low-severity SQL errors arrive through InfoMessage instead of
                // being thrown. The handler below logs them together with the STATS = 1 progress
                // messages, one per percent. A BACKUP that fails this way is still caught by
                // ValidarArquivoBackup or RESTORE VERIFYONLY.
                con.FireInfoMessageEventOnUserErrors = true;

                con.InfoMessage += (sender, e) =>
                {
                    foreach (SqlError error in e.Errors)
                    {
                        if (!string.IsNullOrWhiteSpace(error.Message))
                            AdicionarLog("Backup SQL: " + error.Message, "BACKUP");
                    }
                };

                AdicionarLog("Abrindo conexão para backup SQL...", "BACKUP");
                con.Open();

                AdicionarLog("Conexão aberta. Iniciando BACKUP DATABASE...", "BACKUP");

                // Gera no arquivo temporário
                string sqlBackup = @"
BACKUP DATABASE @banco
TO DISK = @arquivo
WITH FORMAT,
     INIT,
     CHECKSUM,
     STATS = 1";

                // FORMAT and INIT overwrite any existing media in the file. CHECKSUM stores page
                // checksums that VERIFYONLY checks again later, and STATS = 1 reports progress
                // every percent. The database name is passed as a parameter, which BACKUP DATABASE
                // accepts in place of a literal name.
                using (SqlCommand command = new SqlCommand(sqlBackup, con))
                {
                    command.CommandTimeout = 7200;
                    command.Parameters.AddWithValue("@banco", nomebanco);
                    command.Parameters.AddWithValue("@arquivo", arquivoTemporario);
                    command.ExecuteNonQuery();
                }

                AdicionarLog("Comando BACKUP DATABASE finalizado. Validando arquivo temporário...", "BACKUP");

                // Three-second pause before the file is checked on disk.
                System.Threading.Thread.Sleep(3000);

                // A missing file, or one of 1,024 bytes or less, is written to the error file and
                // ends the backup here. The finally block then deletes the temp file.
                if (!ValidarArquivoBackup(arquivoTemporario))
                    return;

                FileInfo fTemp = new FileInfo(arquivoTemporario);
                AdicionarLog(
                    "Backup temporário gerado: " + Path.GetFileName(arquivoTemporario) +
                    " - Tamanho: " + FormatarBytes(fTemp.Length),
                    "SUCESSO"
                );

                AdicionarLog("Executando RESTORE VERIFYONLY para validar integridade...", "BACKUP");

                string sqlVerify = @"
RESTORE VERIFYONLY
FROM DISK = @arquivo
WITH CHECKSUM";

                // VERIFYONLY WITH CHECKSUM reads the whole backup and throws if it is unreadable
                // or a checksum does not match. The previous slot file is then left untouched.
                using (SqlCommand verifyCommand = new SqlCommand(sqlVerify, con))
                {
                    verifyCommand.CommandTimeout = 7200;
                    verifyCommand.Parameters.AddWithValue("@arquivo", arquivoTemporario);
                    verifyCommand.ExecuteNonQuery();
                }

                AdicionarLog("Integridade do backup validada com sucesso.", "SUCESSO");

                // Fecha conexão antes de mover arquivo
                con.Close();
                // Setting con to null here stops the finally block from closing and disposing it a
                // second time.
                con.Dispose();
                con = null;

                // Move o arquivo temporário validado para o nome final
                SubstituirArquivoComSeguranca(arquivoTemporario, arquivoDestino);
                // From here on, the good copy is the final slot file.
                arquivoValidado = arquivoDestino;

                // When PASTABACKUP is set, the final file is copied there under the same name. The
                // copy is skipped when that folder is the backup folder itself, comparing full
                // paths without regard to case. File.Copy overwrites an existing copy.
                if (existePastaBackupLocal)
                {
                    pastaLocalBackup = pastaLocalBackup.Trim();

                    if (!Directory.Exists(pastaLocalBackup))
                        Directory.CreateDirectory(pastaLocalBackup);

                    string caminhoBackupDoIni = Path.Combine(
                        pastaLocalBackup,
                        Path.GetFileName(arquivoValidado)
                    );

                    string origemCompletaIni = Path.GetFullPath(arquivoValidado);
                    string destinoCompletoIni = Path.GetFullPath(caminhoBackupDoIni);

                    if (!origemCompletaIni.Equals(destinoCompletoIni, StringComparison.OrdinalIgnoreCase))
                    {
                        File.Copy(arquivoValidado, caminhoBackupDoIni, true);
                        AdicionarLog("Cópia do backup criada na pasta do INI: " + caminhoBackupDoIni, "SUCESSO");
                    }
                }

                FileInfo fFinal = new FileInfo(arquivoValidado);

                AdicionarLog(
                    "Backup final pronto: " + Path.GetFileName(arquivoValidado) +
                    " - Tamanho: " + FormatarBytes(fFinal.Length),
                    "SUCESSO"
                );

                // Reads PASTABACKUP again and copies in 1 MiB chunks with progress messages. It
                // catches its own errors, so a failed copy does not stop the FTP upload.
                CopiarBackupLocalSeConfigurado(arquivoValidado);

                AdicionarLog(
                    "Preparando envio FTP: " + Path.GetFileName(arquivoValidado) +
                    " - Tamanho: " + FormatarBytes(fFinal.Length),
                    "FTP"
                );

                // Server, user and password come from AppSettings, and only the server has a
                // built-in default. Upload messages are logged with type FTP. An exception from
                // Uploud skips both registrations and leaves the slot counter unchanged.
                ftp.Uploud(System.Configuration.ConfigurationManager.AppSettings["ServidorFtpBackup"] ?? "203.0.113.10:2121/BackupClientes", System.Configuration.ConfigurationManager.AppSettings["UsuarioFtpBackup"], System.Configuration.ConfigurationManager.AppSettings["SenhaFtpBackup"],
                    arquivoValidado, mensagem => AdicionarLog(mensagem, "FTP"));

                AdicionarLog("FTP retornou sucesso. Registrando sincronização no banco local...", "FTP");

                // Both registrations catch their own errors, so the counter below advances even
                // when either of them fails.
                RegistrarBackupSincronizadoFtp(arquivoValidado, fFinal.Length);

                AdicionarLog("Registrando sincronização no controle interno ObvaNo...", "FTP");

                RegistrarBackupSincronizadoObvaNoApi(arquivoValidado, fFinal.Length);

                // Advancing last means a run interrupted before this point reuses its slot next
                // time instead of using up the next one.
                AtualizarProximaSequencia(contador);

                TimeSpan duracao = DateTime.Now - inicioBackup;

                // hh:mm:ss shows the hours component only, so 1 h 5 min 9 s prints 01:05:09, and a
                // run longer than 24 hours would drop the days.
                AdicionarLog(
                    $"Backup finalizado com sucesso - Tempo total: {duracao:hh\\:mm\\:ss}",
                    "SUCESSO"
                );

                AdicionarLog("==================================================", "BACKUP");
            }
            catch (SqlException ex)
            {
                // Each catch writes only to the monthly error file through LogErro, not to the
                // on-screen log.
                LogErro($"Erro SQL no backup: {ex.Message} | Número: {ex.Number}");
            }
            catch (IOException ex)
            {
                LogErro($"Erro de I/O no backup: {ex.Message}");
            }
            catch (UnauthorizedAccessException ex)
            {
                LogErro($"Erro de permissão no backup: {ex.Message}");
            }
            catch (Exception ex)
            {
                LogErro($"Erro geral no backup: {ex.Message}");
            }
            finally
            {
                // Runs on every path. It disposes the connection if it is still held and deletes
                // the temp file, which no longer exists after a successful move. Errors here are
                // ignored.
                try
                {
                    if (con != null)
                    {
                        if (con.State == ConnectionState.Open)
                            con.Close();

                        con.Dispose();
                    }

                    if (!string.IsNullOrWhiteSpace(arquivoTemporario) && File.Exists(arquivoTemporario))
                    {
                        RemoverArquivoSeExistir(arquivoTemporario);
                    }
                }
                catch
                {
                    // Não quebra o programa se der erro no finally
                }
            }
        }

        /// <summary>
        /// Returns the slot stored in SEQUENCIA, kept within 1 to 3. For example, 2 stays 2, while
        /// 0, 7 or text that does not parse all give 1.
        /// </summary>
        private int ObterContadorBackup()
        {
            int contador = 1;

            string sequenciaIni = ini.IniReadValue("BACKUP", "SEQUENCIA");

            if (!string.IsNullOrWhiteSpace(sequenciaIni) &&
                int.TryParse(sequenciaIni, out int sequenciaSalva))
            {
                contador = sequenciaSalva;
            }

            if (contador < 1 || contador > 3)
                contador = 1;

            return contador;
        }

        /// <summary>
        /// Rotates 1 to 2, 2 to 3 and 3 back to 1, and stores the next slot in the INI file for the
        /// next run.
        /// </summary>
        private void AtualizarProximaSequencia(int contadorAtual)
        {
            int proximoContador = contadorAtual + 1;

            if (proximoContador > 3)
                proximoContador = 1;

            ini.IniWriteValue("BACKUP", "SEQUENCIA", proximoContador.ToString());

            AdicionarLog($"Próxima sequência de backup: {proximoContador}", "BACKUP");
        }

        /// <summary>
        /// Replaces destinoFinal with origemTemp but keeps the old file until the move succeeds.
        /// For example, Loja_2.bkp is renamed to Loja_2.bkp.old, the temp file is moved in, and
        /// .old is deleted. If the move fails, .old is moved back when no new final file exists,
        /// and the exception is rethrown to efeturaBackup.
        /// </summary>
        private void SubstituirArquivoComSeguranca(string origemTemp, string destinoFinal)
        {
            string arquivoAntigo = destinoFinal + ".old";

            // Removes a .old file left by an earlier failure, because File.Move throws when its
            // target already exists.
            RemoverArquivoSeExistir(arquivoAntigo);

            if (File.Exists(destinoFinal))
            {
                File.SetAttributes(destinoFinal, FileAttributes.Normal);
                File.Move(destinoFinal, arquivoAntigo);
            }

            try
            {
                File.Move(origemTemp, destinoFinal);
                RemoverArquivoSeExistir(arquivoAntigo);
            }
            catch
            {
                // Se der erro, tenta restaurar o backup antigo
                if (File.Exists(arquivoAntigo) && !File.Exists(destinoFinal))
                {
                    File.Move(arquivoAntigo, destinoFinal);
                }

                throw;
            }
        }

        /// <summary>
        /// Resets the file attributes first so Delete does not fail on a read-only file. A missing
        /// file is simply skipped.
        /// </summary>
        private void RemoverArquivoSeExistir(string arquivo)
        {
            if (File.Exists(arquivo))
            {
                File.SetAttributes(arquivo, FileAttributes.Normal);
                File.Delete(arquivo);
            }
        }

        /// <summary>
        /// Basic check before verification: the file must exist and be larger than 1,024 bytes. A
        /// file of exactly 1,024 bytes is rejected.
        /// </summary>
        private bool ValidarArquivoBackup(string arquivo)
        {
            if (!File.Exists(arquivo))
            {
                LogErro("Backup não foi criado: " + arquivo);
                return false;
            }

            FileInfo fi = new FileInfo(arquivo);

            if (fi.Length <= 1024)
            {
                LogErro($"Arquivo de backup inválido ou muito pequeno: {fi.Length} bytes");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares only the lengths of two files, returning false when either one is missing.
        /// </summary>
        private bool ValidarCopiaArquivo(string origem, string destino)
        {
            if (!File.Exists(origem) || !File.Exists(destino))
                return false;

            FileInfo fOrigem = new FileInfo(origem);
            FileInfo fDestino = new FileInfo(destino);

            return fOrigem.Length == fDestino.Length;
        }

        /// <summary>
        /// Logs a warning and skips when PASTABACKUP is blank. Otherwise it creates the folder when
        /// needed and copies the file there under its own name. Any error goes to the error file
        /// and is not rethrown.
        /// </summary>
        private void CopiarBackupLocalSeConfigurado(string arquivoOrigem)
        {
            string pastaLocal = ini.IniReadValue("BACKUP", "PASTABACKUP");

            if (string.IsNullOrWhiteSpace(pastaLocal))
            {
                AdicionarLog("Cópia local ignorada: pasta local não configurada.", "AVISO");
                return;
            }

            try
            {
                if (!Directory.Exists(pastaLocal))
                    Directory.CreateDirectory(pastaLocal);

                string arquivoDestino = Path.Combine(pastaLocal, Path.GetFileName(arquivoOrigem));

                AdicionarLog($"Iniciando cópia local para: {arquivoDestino}", "BACKUP");

                CopiarArquivoComProgresso(arquivoOrigem, arquivoDestino, mensagem => AdicionarLog(mensagem, "BACKUP"));

                AdicionarLog(
                    "Backup copiado para pasta local: " + arquivoDestino,
                    "SUCESSO"
                );
            }
            catch (Exception ex)
            {
                LogErro("Erro na cópia local do backup: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies the file in 1 MiB chunks and reports progress at most every 10 seconds, plus once
        /// when the last byte is written. ultimoLog starts at DateTime.MinValue, so the first chunk
        /// always reports. Example: 512 MiB of 2 GiB prints 512,00 MB de 2,00 GB (25,00%). An empty
        /// source never enters the loop and reports nothing. The target is created or truncated and
        /// opened without sharing.
        /// </summary>
        private void CopiarArquivoComProgresso(string origem, string destino, Action<string> progresso)
        {
            FileInfo arquivoOrigem = new FileInfo(origem);
            long totalBytes = arquivoOrigem.Length;
            long bytesCopiados = 0;
            DateTime ultimoLog = DateTime.MinValue;

            using (FileStream fs = new FileStream(origem, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (FileStream ft = new FileStream(destino, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                byte[] buffer = new byte[1024 * 1024];
                int lidos;

                while ((lidos = fs.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ft.Write(buffer, 0, lidos);
                    bytesCopiados += lidos;

                    bool logarPorTempo = (DateTime.Now - ultimoLog).TotalSeconds >= 10;
                    bool finalizado = bytesCopiados == totalBytes;

                    if (logarPorTempo || finalizado)
                    {
                        decimal percentual = totalBytes == 0
                            ? 0
                            : ((decimal)bytesCopiados * 100) / totalBytes;

                        progresso?.Invoke(
                            $"Cópia local: {FormatarBytes(bytesCopiados)} de {FormatarBytes(totalBytes)} ({percentual:N2}%)"
                        );

                        ultimoLog = DateTime.Now;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every character the platform forbids in file names with an underscore, then
        /// does the same for spaces, dots, commas and dashes. For example, Mercado Sul-Ltda.
        /// becomes Mercado_Sul_Ltda_.
        /// </summary>
        private string NormalizarNomeArquivo(string texto)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                texto = texto.Replace(c, '_');
            }

            // Deixa o backup 100% compatível com sistemas Linux
            return texto
                .Replace(" ", "_")
                .Replace(".", "_")
                .Replace(",", "_")
                .Replace("-", "_");
        }

        /// <summary>
        /// Divides by powers of 1,024 and formats with N2 under pt-BR. For example, 1536 gives 1,50
        /// KB, 5242880 gives 5,00 MB and 900 gives 900 bytes.
        /// </summary>
        private string FormatarBytes(long bytes)
        {
            decimal valor = bytes;

            // 1024 * 1024 * 1024 is 1,073,741,824, which still fits in an int before it is
            // compared with the decimal.
            if (valor >= 1024 * 1024 * 1024)
                return (valor / 1024 / 1024 / 1024).ToString("N2") + " GB";

            if (valor >= 1024 * 1024)
                return (valor / 1024 / 1024).ToString("N2") + " MB";

            if (valor >= 1024)
                return (valor / 1024).ToString("N2") + " KB";

            return valor.ToString("N0") + " bytes";
        }

        /// <summary>
        /// Appends to one file per month, backup_log_yyyyMM.txt, in the Logs subfolder, creating
        /// the folder when needed. It does not write to the on-screen log, and any failure is
        /// ignored.
        /// </summary>
        private void LogErro(string mensagem)
        {
            try
            {
                string caminhoLog = @"C:\ObvaNo\Logs";

                if (!Directory.Exists(caminhoLog))
                    Directory.CreateDirectory(caminhoLog);

                string arquivoLog = Path.Combine(caminhoLog, $"backup_log_{DateTime.Now:yyyyMM}.txt");

                string conteudo =
                    $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] ❌ ERRO: {mensagem}{Environment.NewLine}";

                File.AppendAllText(arquivoLog, conteudo);
            }
            catch
            {
                // Evita derrubar o programa se não conseguir gravar log
            }
        }

        /// <summary>
        /// Writes to the same monthly file as LogErro, with a success marker instead of an error
        /// marker.
        /// </summary>
        private void LogSucesso(string mensagem)
        {
            try
            {
                string caminhoLog = @"C:\ObvaNo\Logs";

                if (!Directory.Exists(caminhoLog))
                    Directory.CreateDirectory(caminhoLog);

                string arquivoLog = Path.Combine(caminhoLog, $"backup_log_{DateTime.Now:yyyyMM}.txt");

                string conteudo =
                    $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] ✅ SUCESSO: {mensagem}{Environment.NewLine}";

                File.AppendAllText(arquivoLog, conteudo);
            }
            catch
            {
                // Evita derrubar o programa por erro de log
            }
        }

        #endregion


        #region LOAD E SHOWN

        /// <summary>
        /// Logs the start, attaches the tray double-click handler, starts the marquee progress bar
        /// and builds the tray menu. Its Enviar Relatórios item runs enviarRelatorios on the UI
        /// thread.
        /// </summary>
        private void Menu_Load(object sender, EventArgs e)
        {
            AdicionarLog($"Sistema de tarefas iniciado", "INICIO");
            ConfigurarNotifyIcon();

            // Mostra barra de progresso
            progressBarStatus.Visible = true;
            progressBarStatus.Style = ProgressBarStyle.Marquee;
            progressBarStatus.MarqueeAnimationSpeed = 30;

            // Menu de contexto do NotifyIcon
            ContextMenu bandejaMenu = new ContextMenu();
            bandejaMenu.MenuItems.Add(new MenuItem("Enviar Relatórios", btnEnviarRelatorios_Click));
            bandejaMenu.MenuItems.Add(new MenuItem("Restaurar", btnRestaurar_Click));
            bandejaMenu.MenuItems.Add(new MenuItem("Fechar", btnFechar_Click));
            notifyTarefas.ContextMenu = bandejaMenu;
        }

        /// <summary>
        /// Unlike the tray double-click handler, this does not turn ShowInTaskbar back on.
        /// </summary>
        private void btnRestaurar_Click(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.BringToFront();
        }

        /// <summary>
        /// async void, so the 30-second Task.Delay does not block the UI; the controls stay
        /// disabled meanwhile. The helpers are created on the UI thread after the wait, and only
        /// then is IniciarRotinas queued, because every routine it starts uses those fields. The
        /// queued task is not awaited; IniciarRotinas handles its own errors.
        /// </summary>
        private async void Menu_Shown(object sender, EventArgs e)
        {
            try
            {
                panelControls.Enabled = false;

                AdicionarLog("Aguardando 30 segundos para iniciar as rotinas...", "INFO");

                await Task.Delay(30000);

                AdicionarLog("Tempo de espera concluído. Inicializando componentes...", "INFO");

                InicializarComponentesTarefas();

                panelControls.Enabled = true;

                Task.Run(() => IniciarRotinas());
            }
            catch (Exception ex)
            {
                AdicionarLog(
                    "Erro ao iniciar Tarefas: " + ex.Message,
                    "ERRO"
                );
            }
        }

        /// <summary>
        /// Creates the shared helpers once. It must run before any routine that reads campo, carga,
        /// parametro, media, ftp, ruptura, doc, venda or pd.
        /// </summary>
        private void InicializarComponentesTarefas()
        {
            campo = new BuscaCampoTabela();
            carga = new CargaAFV();
            parametro = new BuscaParametros();
            media = new MediaVendas();
            ftp = new BackupFTP();
            ruptura = new Ruptura();
            doc = new DocumentosEletronicos();
            venda = new Vendas();
            pd = new BuscaParametroDinamicoThreadSafe();
        }

        /// <summary>
        /// Runs on a pool thread. It makes sure SEQUENCIA exists and starts executa. The two AFV
        /// loops start when UTILIZA_INTEGRACAO_PEDIDO_FORCA_VENDAS for company 1 is S. The cloud
        /// sync starts when UTILIZA_COMERCIAL_NUVEM_APLICATIVO for company 0 is S. Last comes the
        /// price-lookup task. Each loop gets its own Task.Run and none is awaited.
        /// </summary>
        private void IniciarRotinas()
        {
            try
            {
                string sequenciaIni = ini.IniReadValue("BACKUP", "SEQUENCIA");

                // Only an empty entry is set to 1 here. A value out of range is handled later by
                // ObterContadorBackup.
                if (sequenciaIni == "")
                {
                    ini.IniWriteValue("BACKUP", "SEQUENCIA", "1");
                    AdicionarLog("Contador de backup inicializado", "INFO");
                }

                AdicionarLog("Iniciando thread de execução principal", "INICIO");
                Task.Run(() => executa());

                string utilizaIntegracao = pd.buscaParametroDinamicoThreadSafe(
                    "UTILIZA_INTEGRACAO_PEDIDO_FORCA_VENDAS",
                    1,
                    "INTEGRAÇÃO",
                    "UTILIZA APLICAÇÃO PARA INTEGRAÇÃO DE PEDIDOS ATRAVÉS DO APP FORÇA DE VENDAS. S=SIM N=NÃO. PADRÃO=N",
                    "N"
                );

                if (utilizaIntegracao == "S")
                {
                    AdicionarLog("Iniciando envio de carga AFV", "INICIO");
                    Task.Run(() => EnvioCargaAFV());

                    AdicionarLog("Iniciando integração AFV", "INICIO");
                    Task.Run(() => AFV());
                }

                string utilizaNuvem = pd.buscaParametroDinamicoThreadSafe(
                    "UTILIZA_COMERCIAL_NUVEM_APLICATIVO",
                    0,
                    "INTEGRAÇÃO",
                    "UTILIZA COMERCIAL EM NUVEM, PARA VER AS INFORMAÇÕES DE VENDAS PELO CELULAR. S=SIM N=NÃO. PADRÃO=N",
                    "N"
                );

                if (utilizaNuvem == "S")
                {
                    AdicionarLog("Iniciando sincronização comercial nuvem", "INICIO");
                    Task.Run(() => enviaDadosComercialNuvem());
                }

                IniciarBuscaPrecoGertec();
            }
            catch (Exception ex)
            {
                AdicionarLog("Erro ao iniciar rotinas: " + ex.Message, "ERRO");
            }
        }

        /// <summary>
        /// Starts the price-lookup task only when UTILIZA_BUSCA_PRECO_GERTEC is S. Its port and
        /// company code come from parameters with defaults of 6500 and 1.
        /// </summary>
        public void IniciarBuscaPrecoGertec()
        {
            try
            {
                string utiliza = pd.buscaParametroDinamicoThreadSafe(
                    "UTILIZA_BUSCA_PRECO_GERTEC",
                    0,
                    "GERTEC",
                    "UTILIZA INTEGRACAO COM BUSCA PRECO GERTEC VIA DLL. S=SIM, N=NÃO, PADRÃO=N",
                    "N"
                );

                if (utiliza == "S")
                {
                    int porta = 6500;
                    int codEmp = 1;

                    // int.TryParse sets porta to 0 when the text does not parse, overwriting the
                    // 6500 default. The checks below restore the defaults for that case and for
                    // zero or negative values, so abc and -1 both end as 6500.
                    int.TryParse(
                        pd.buscaParametroDinamicoThreadSafe(
                            "PORTA_BUSCA_PRECO_GERTEC",
                            0,
                            "GERTEC",
                            "PORTA DO SERVIDOR DA DLL DO BUSCA PRECO GERTEC",
                            "6500"
                        ),
                        out porta
                    );

                    int.TryParse(
                        pd.buscaParametroDinamicoThreadSafe(
                            "CODEMP_BUSCA_PRECO_GERTEC",
                            0,
                            "GERTEC",
                            "CODIGO DA EMPRESA PARA CONSULTA DO PRECO DO BUSCA PRECO GERTEC",
                            "1"
                        ),
                        out codEmp
                    );

                    if (porta <= 0)
                        porta = 6500;

                    if (codEmp <= 0)
                        codEmp = 1;

                    // The token source is kept in a field so Menu_FormClosing can cancel the
                    // running task.
                    buscaPrecoGertecCts = new CancellationTokenSource();

                    buscaPrecoGertec = new GertecBuscaPrecoG2STarefa(
                        (mensagem, tipo) => AdicionarLog(mensagem, tipo),
                        porta,
                        codEmp
                    );

                    AdicionarLog("Iniciando integracao Busca Preco Gertec G2 S", "INICIO");
                    Task.Run(() => buscaPrecoGertec.Executar(buscaPrecoGertecCts.Token));
                }
                else
                {
                    AdicionarLog("Integracao Busca Preco Gertec G2 S desabilitada nos parametros", "INFO");
                }
            }
            catch (Exception ex)
            {
                AdicionarLog("Erro ao iniciar Busca Preco Gertec G2 S: " + ex.Message, "ERRO");
            }
        }

        #endregion

        #region AFV
        /// <summary>
        /// Runs every 30 seconds for each active company. It sends finalised sales of the last
        /// three months not yet sent, with their items and receivables, uploads all active clients
        /// and the company's products, and asks the API to delete sales cancelled locally. A sale
        /// is flagged EnviadoServidor = S only when header, items and receivables all succeed;
        /// otherwise it is tried again next cycle.
        /// </summary>
        private void enviaDadosComercialNuvem()
        {
            AdicionarLog("Iniciando sincronização Comercial Nuvem...", "INICIO");

            try
            {
                Principal.Classes.ConexaoThread conexao = new Principal.Classes.ConexaoThread();
                int parada = 0;

                // parada only numbers the cycles in the log. It wraps from 119 back to 0, so the
                // number restarts after about an hour (119 × 30 s ≈ 59.5 minutes).
                while (true)
                {
                    try
                    {
                    AdicionarLog($"───── Ciclo de sincronização nuvem #{parada + 1} ─────", "INFO");
                    AdicionarLog("Buscando empresas ativas para sincronização...", "DB");

                    // RECUPERA EMPRESAS
                    List<CargaAFV.empresas> listEmpresas = new List<CargaAFV.empresas>();

                    // Companies are read again every cycle, so a newly activated company is
                    // included without a restart.
                    string sqlEmpresas = @"SELECT Codigo, Razao, Fantasia, CNPJ, Endereco, NomeReduzido 
                                   FROM Empresa WHERE Inativo = 'N'";

                    using (SqlConnection con = conexao.Nova())
                    using (SqlCommand cmd = new SqlCommand(sqlEmpresas, con))
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // This CNPJ cleanup removes only dots, commas, dashes and slashes, so
                            // parentheses or spaces in the column would stay in the CNPJ sent to
                            // the API.
                            listEmpresas.Add(new CargaAFV.empresas
                            {
                                codigo = dr["Codigo"].ToString(),
                                Razao = dr["Razao"].ToString(),
                                Fantasia = dr["Fantasia"].ToString(),
                                Endereco = dr["Endereco"].ToString(),
                                NomeReduzido = dr["NomeReduzido"].ToString(),
                                CNPJ = dr["CNPJ"].ToString()
                                        .Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "")
                            });
                        }
                    }

                    AdicionarLog($"{listEmpresas.Count} empresa(s) encontrada(s) para sincronização", "SUCESSO");

                    foreach (CargaAFV.empresas emp in listEmpresas)
                    {
                        AdicionarLog($"═══ Processando empresa: {emp.NomeReduzido} ═══", "INICIO");

                        string codigoEmpresa = emp.codigo;

                        // ENVIO DE VENDAS — APENAS N = Não enviado
                        AdicionarLog($"Buscando vendas não enviadas (Empresa {codigoEmpresa})...", "DB");
                        List<envioVendaC> listVendas = new List<envioVendaC>();

                        // Takes only finalised (F) sales not yet sent whose DataMovimento is no
                        // more than three calendar months before today. For example, on the 20th
                        // of a month, sales from the 20th three months earlier onwards qualify.
                        string sqlVendas = @"
                    SELECT Codigo, CodCliente, NomeCliente, TotalVenda, DataMovimento, DataHora, CodEmp
                    FROM VendaC
                    WHERE Status = 'F'
                      AND DataMovimento >= DATEADD(MONTH, -3, CAST(GETDATE() AS DATE))
                      AND CodEmp = @ce
                      AND ISNULL(EnviadoServidor,'N') = 'N'";

                        using (SqlConnection con = conexao.Nova())
                        using (SqlCommand cmd = new SqlCommand(sqlVendas, con))
                        {
                            cmd.Parameters.AddWithValue("@ce", codigoEmpresa);

                            using (SqlDataReader read = cmd.ExecuteReader())
                            {
                                while (read.Read())
                                {
                                    // The direct casts require Codigo, CodCliente and CodEmp to be
                                    // int columns and TotalVenda a decimal column, all without
                                    // NULLs. A NULL throws InvalidCastException, which ends this
                                    // cycle through the cycle catch.
                                    listVendas.Add(new envioVendaC
                                    {
                                        CodVenda = (int)read["Codigo"],
                                        CodCliente = (int)read["CodCliente"],
                                        NomeCliente = read["NomeCliente"].ToString(),
                                        TotalVenda = (decimal)read["TotalVenda"],
                                        DataMovimento = (DateTime)read["DataMovimento"],
                                        DataHoraVenda = (DateTime)read["DataHora"],
                                        CodEmp = (int)read["CodEmp"],
                                        CNPJ = emp.CNPJ
                                    });
                                }
                            }
                        }

                        if (listVendas.Count > 0)
                        {
                            AdicionarLog($"{listVendas.Count} venda(s) para enviar", "INFO");

                            foreach (var venda in listVendas)
                            {
                                AdicionarLog($"Enviando venda #{venda.CodVenda} - Cliente: {venda.NomeCliente}", "API");

                                var vendaRequest = new VendaCRequest
                                {
                                    CodVenda = venda.CodVenda,
                                    TotalVenda = venda.TotalVenda,
                                    DataMovimento = venda.DataMovimento,
                                    DataHoraVenda = venda.DataHoraVenda,
                                    CodEmp = venda.CodEmp,
                                    CNPJ = venda.CNPJ,
                                    CodCliente = venda.CodCliente,
                                    NomeCliente = venda.NomeCliente
                                };

                                // itensEnviados starts true, so a sale without VendaD rows counts
                                // as having its items sent. contasEnviadas starts false, so a sale
                                // without ContaReceber rows is never flagged and is picked up
                                // again every cycle.
                                bool vendaEnviada = true;
                                bool itensEnviados = true;
                                bool contasEnviadas = false;

                                // Items and receivables are still sent when the header fails; only
                                // the final flag depends on all three.
                                if (EnviarVendaNuvem(vendaRequest))
                                {
                                    AdicionarLog($"Venda #{venda.CodVenda} enviada com sucesso", "SUCESSO");
                                }
                                else
                                {
                                    AdicionarLog($"Falha ao enviar venda #{venda.CodVenda}", "ERRO");
                                    vendaEnviada = false;
                                }

                                // ITENS
                                List<envioVendaD> listItens = new List<envioVendaD>();
                                string sqlItens = @"SELECT CodigoVendaC, CodProduto, NomeProduto, Quantidade, PrecoVenda,
                                                Unidade, CodEmp, PrecoTotal, PrecoCusto, DescontoTotal
                                         FROM VendaD WHERE CodigoVendaC = @cv";

                                using (SqlConnection con = conexao.Nova())
                                using (SqlCommand cmd = new SqlCommand(sqlItens, con))
                                {
                                    cmd.Parameters.AddWithValue("@cv", venda.CodVenda);

                                    using (SqlDataReader read = cmd.ExecuteReader())
                                    {
                                        while (read.Read())
                                        {
                                            listItens.Add(new envioVendaD
                                            {
                                                CodVendaC = (int)read["CodigoVendaC"],
                                                CodProduto = (int)read["CodProduto"],
                                                NomeProduto = read["NomeProduto"].ToString(),
                                                Quantidade = (decimal)read["Quantidade"],
                                                PrecoVenda = (decimal)read["PrecoVenda"],
                                                Unidade = read["Unidade"].ToString(),
                                                CodEmp = (int)read["CodEmp"],
                                                PrecoTotal = (decimal)read["PrecoTotal"],
                                                PrecoCusto = (decimal)read["PrecoCusto"],
                                                DescontoTotal = (decimal)read["DescontoTotal"],
                                                CNPJ = emp.CNPJ
                                            });
                                        }
                                    }
                                }

                                if (listItens.Count > 0)
                                {
                                    AdicionarLog($"Enviando {listItens.Count} iten(s) da venda #{venda.CodVenda}", "API");
                                    var itensRequest = listItens.Select(item => new VendaDRequest
                                    {
                                        CodVendaC = item.CodVendaC,
                                        CodProduto = item.CodProduto,
                                        NomeProduto = item.NomeProduto,
                                        Quantidade = item.Quantidade,
                                        PrecoVenda = item.PrecoVenda,
                                        Unidade = item.Unidade,
                                        CodEmp = item.CodEmp,
                                        PrecoTotal = item.PrecoTotal,
                                        PrecoCusto = item.PrecoCusto,
                                        DescontoTotal = item.DescontoTotal,
                                        CNPJ = item.CNPJ
                                    }).ToList();

                                    if (EnviarItensVendaNuvem(itensRequest))
                                        AdicionarLog("Itens enviados com sucesso", "SUCESSO");
                                    else
                                    {
                                        itensEnviados = false;
                                        AdicionarLog("Falha ao enviar itens", "ERRO");
                                    }
                                }

                                // CONTAS A RECEBER
                                List<envioContaReceber> listReceber = new List<envioContaReceber>();

                                string sqlReceber = @"SELECT CodVendaC, CodCliente, NomeCliente, Valor, DataMovimento, 
                                            DataVencimento, TipoPagamento, CodEmp
                                     FROM ContaReceber 
                                     WHERE CodVendaC = @cv";

                                using (SqlConnection con = conexao.Nova())
                                using (SqlCommand cmd = new SqlCommand(sqlReceber, con))
                                {
                                    cmd.Parameters.AddWithValue("@cv", venda.CodVenda);

                                    using (SqlDataReader read = cmd.ExecuteReader())
                                    {
                                        while (read.Read())
                                        {
                                            listReceber.Add(new envioContaReceber
                                            {
                                                CodVendaC = (int)read["CodVendaC"],
                                                CodCliente = (int)read["CodCliente"],
                                                NomeCliente = read["NomeCliente"].ToString(),
                                                Valor = (decimal)read["Valor"],
                                                DataMovimento = (DateTime)read["DataMovimento"],
                                                DataVencimento = (DateTime)read["DataVencimento"],
                                                TipoPagamento = read["TipoPagamento"].ToString(),
                                                CodEmp = (int)read["CodEmp"],
                                                CNPJ = emp.CNPJ
                                            });
                                        }
                                    }
                                }

                                if (listReceber.Count > 0)
                                {
                                    AdicionarLog($"Enviando {listReceber.Count} conta(s) a receber", "API");
                                    var receberRequest = listReceber.Select(c => new ContaReceberRequest
                                    {
                                        CodVendaC = c.CodVendaC,
                                        CodCliente = c.CodCliente,
                                        NomeCliente = c.NomeCliente,
                                        Valor = c.Valor,
                                        DataMovimento = c.DataMovimento,
                                        DataVencimento = c.DataVencimento,
                                        TipoPagamento = c.TipoPagamento,
                                        CodEmp = c.CodEmp,
                                        CNPJ = c.CNPJ
                                    }).ToList();

                                    contasEnviadas = EnviarContaReceberNuvem(receberRequest);
                                    if (contasEnviadas)
                                        AdicionarLog("Contas a receber enviadas", "SUCESSO");
                                    else
                                        AdicionarLog("Falha ao enviar contas a receber", "ERRO");
                                }
                                else
                                {
                                    AdicionarLog(
                                        $"Venda #{venda.CodVenda} sem conta(s) a receber. Venda não será marcada como enviada.",
                                        "ERRO");
                                }


                                // ATUALIZA STATUS — S = enviada
                                if (vendaEnviada && itensEnviados && contasEnviadas)
                                {
                                    // The UPDATE matches both Codigo and CodEmp, because sales are
                                    // selected per company.
                                    using (SqlConnection con = conexao.Nova())
                                    using (SqlCommand cmd =
                                        new SqlCommand("UPDATE VendaC SET EnviadoServidor = 'S' WHERE Codigo = @cod AND CodEmp = @codEmp", con))
                                    {
                                        cmd.Parameters.AddWithValue("@cod", venda.CodVenda);
                                        cmd.Parameters.AddWithValue("@codEmp", venda.CodEmp);
                                        cmd.ExecuteNonQuery();
                                    }

                                    AdicionarLog($"Venda #{venda.CodVenda} enviada completamente", "SUCESSO");
                                }
                                else
                                {
                                    AdicionarLog(
                                        $"Venda #{venda.CodVenda} não foi marcada como enviada porque faltou venda, itens ou receber",
                                        "ERRO");
                                }
                            }
                        }
                        else
                        {
                            AdicionarLog($"Nenhuma venda pendente para empresa {emp.NomeReduzido}", "INFO");
                        }

                        // SINCRONIZA CLIENTES
                        AdicionarLog($"Sincronizando clientes (Empresa {codigoEmpresa})...", "API");
                        // The client query has no company filter, so the same full client list is
                        // uploaded once per company, each time tagged with that company's CNPJ.
                        List<clientesNuvem> listClientes = new List<clientesNuvem>();
                        using (SqlConnection con = conexao.Nova())
                        using (SqlCommand cmd = new SqlCommand(
                            "SELECT Codigo, Nome, ISNULL(Telefone,'') Telefone, ISNULL(Celular,'') Celular FROM Cliente WHERE Inativo='N'", con))
                        using (SqlDataReader read = cmd.ExecuteReader())
                        {
                            while (read.Read())
                            {
                                listClientes.Add(new clientesNuvem
                                {
                                    Codigo = (int)read["Codigo"],
                                    Nome = read["Nome"].ToString(),
                                    Telefone = read["Telefone"].ToString(),
                                    Celular = read["Celular"].ToString(),
                                    CNPJ = emp.CNPJ
                                });
                            }
                        }

                        if (listClientes.Count > 0)
                        {
                            if (EnviarClientesNuvem(listClientes))
                                AdicionarLog($"{listClientes.Count} clientes sincronizados", "SUCESSO");
                            else
                                AdicionarLog("Falha ao sincronizar clientes", "ERRO");
                        }

                        // SINCRONIZA PRODUTOS
                        AdicionarLog($"Sincronizando produtos (Empresa {codigoEmpresa})...", "API");
                        List<produtosNuvem> listProdutos = new List<produtosNuvem>();

                        // Inner joins drop products that have no price row or no stock row for
                        // this company. ISNULL turns NULL cost, price and stock into 0 before the
                        // decimal casts.
                        string sqlProdutos = @"
                    SELECT prd.Codigo, prd.Descricao,
                           ISNULL(pre.PrecoCusto,0) PrecoCusto,
                           ISNULL(pre.PrecoVenda,0) PrecoVenda,
                           ISNULL(est.EstoqueAtual,0) EstoqueAtual,
                           ISNULL(est.EstoqueMinimo,0) EstoqueMinimo
                    FROM Produto prd
                    JOIN ProdutoPreco pre ON prd.Codigo = pre.CodProduto
                    JOIN ProdutoEstoque est ON est.CodProduto = prd.Codigo
                    WHERE pre.CodEmp = @ce
                      AND est.CodEmp = @ce
                      AND prd.Ativo = 'S'";

                        using (SqlConnection con = conexao.Nova())
                        using (SqlCommand cmd = new SqlCommand(sqlProdutos, con))
                        {
                            cmd.Parameters.AddWithValue("@ce", codigoEmpresa);

                            using (SqlDataReader read = cmd.ExecuteReader())
                            {
                                while (read.Read())
                                {
                                    listProdutos.Add(new produtosNuvem
                                    {
                                        Codigo = (int)read["Codigo"],
                                        Descricao = read["Descricao"].ToString(),
                                        PrecoCusto = (decimal)read["PrecoCusto"],
                                        PrecoVenda = (decimal)read["PrecoVenda"],
                                        EstoqueAtual = (decimal)read["EstoqueAtual"],
                                        EstoqueMinimo = (decimal)read["EstoqueMinimo"],
                                        CNPJ = emp.CNPJ
                                    });
                                }
                            }
                        }

                        if (listProdutos.Count > 0)
                        {
                            if (EnviarProdutosNuvem(listProdutos))
                                AdicionarLog($"{listProdutos.Count} produtos sincronizados", "SUCESSO");
                            else
                                AdicionarLog("Falha ao sincronizar produtos", "ERRO");
                        }

                        // PROCESSA VENDAS CANCELADAS
                        AdicionarLog($"Processando vendas canceladas (Empresa {codigoEmpresa})...", "DB");
                        List<vendasCanceladasNuvem> listVendasCanceladas = new List<vendasCanceladasNuvem>();

                        // EnviadoServidor IS NULL marks a cancellation not yet sent. It is set to
                        // S only after RemoverVendaAFV succeeds, so a failed call is tried again
                        // next cycle.
                        string sqlVendasCanceladas = @"SELECT CodVendaC 
                                     FROM VendaCancelamentoC 
                                     WHERE CodEmp = @ce AND EnviadoServidor IS NULL";

                        using (SqlConnection con = conexao.Nova())
                        using (SqlCommand cmd = new SqlCommand(sqlVendasCanceladas, con))
                        {
                            cmd.Parameters.AddWithValue("@ce", codigoEmpresa);
                            using (SqlDataReader read = cmd.ExecuteReader())
                            {
                                while (read.Read())
                                {
                                    listVendasCanceladas.Add(new vendasCanceladasNuvem
                                    {
                                        Codigo = (int)read["CodVendaC"],
                                        CNPJ = emp.CNPJ
                                    });
                                }
                            }
                        }

                        if (listVendasCanceladas.Count > 0)
                        {
                            AdicionarLog($"{listVendasCanceladas.Count} venda(s) cancelada(s) para remover", "INFO");

                            foreach (var vendaCancelada in listVendasCanceladas)
                            {
                                if (RemoverVendaAFV(vendaCancelada.CNPJ, vendaCancelada.Codigo.ToString()))
                                {
                                    // Marca como enviada
                                    using (SqlConnection con = conexao.Nova())
                                    using (SqlCommand cmd = new SqlCommand(
                                        "UPDATE VendaCancelamentoC SET EnviadoServidor = 'S' WHERE CodVendaC = @cod", con))
                                    {
                                        cmd.Parameters.AddWithValue("@cod", vendaCancelada.Codigo);
                                        cmd.ExecuteNonQuery();
                                    }
                                    AdicionarLog($"Venda cancelada #{vendaCancelada.Codigo} removida", "SUCESSO");
                                }
                                else
                                {
                                    AdicionarLog($"Falha ao remover venda cancelada #{vendaCancelada.Codigo}", "ERRO");
                                }
                            }
                        }
                        else
                        {
                            AdicionarLog("Nenhuma venda cancelada pendente", "INFO");
                        }

                        AdicionarLog($"═══ Empresa {emp.NomeReduzido} processada ═══", "FIM");
                    }

                    }
                    catch (Exception exCiclo)
                    {
                        // The inner exception's message is preferred, because calls through
                        // .Result wrap their failures in an AggregateException.
                        string msgErroCiclo = exCiclo.InnerException != null
                            ? exCiclo.InnerException.Message
                            : exCiclo.Message;

                        AdicionarLog($"Erro no ciclo de sincronização nuvem: {msgErroCiclo}", "ERRO");
                    }

                    AdicionarLog($"───── Ciclo #{parada + 1} concluído - Aguardando 30s ─────", "FIM");
                    // The 30-second sleep runs after success and failure alike.
                    Thread.Sleep(30000);
                    parada++;
                    if (parada >= 119) // aproximadamente 1 hora
                        parada = 0;
                }
            }
            catch (Exception ex)
            {
                string msgErro = ex.InnerException != null
                    ? ex.InnerException.Message
                    : ex.Message;

                AdicionarLog($"Erro crítico na sincronização nuvem: {msgErro}", "ERRO");
            }
        }

        #region REGION ENVIO AGENDADO NUVEM COMERCIAL

        /// <summary>
        /// Sends DELETE to /api/sync/afv/vendas/{cnpj}/{codigo}, with both parts trimmed and
        /// escaped for the URL. Returns true only on a 2xx status; otherwise it logs the status
        /// code, reason and response body. Blank inputs return false before any request, and
        /// exceptions are logged in full and return false.
        /// </summary>
        public bool RemoverVendaAFV(string cnpj, string codigoVenda)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(cnpj) || string.IsNullOrWhiteSpace(codigoVenda))
                {
                    AdicionarLog("Cancelamento não enviado: CNPJ ou código da venda vazio.", "ERRO");
                    return false;
                }

                ServicePointManager.SecurityProtocol =
                    SecurityProtocolType.Tls |
                    SecurityProtocolType.Tls11 |
                    SecurityProtocolType.Tls12;

                using (HttpClient client = new HttpClient())
                {
                    string url =
                        ApiObvaNo + "/api/sync/afv/vendas/" +
                        Uri.EscapeDataString(cnpj.Trim()) +
                        "/" +
                        Uri.EscapeDataString(codigoVenda.Trim());

                    // GetAwaiter().GetResult() blocks like .Result but rethrows the original
                    // exception instead of an AggregateException.
                    HttpResponseMessage response = client.DeleteAsync(url).GetAwaiter().GetResult();

                    using (response)
                    {
                        if (response.IsSuccessStatusCode)
                            return true;

                        string erro = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                        AdicionarLog(
                            "Erro ao remover venda #" + codigoVenda +
                            ". CNPJ: " + cnpj +
                            ". HTTP " + (int)response.StatusCode +
                            " (" + response.ReasonPhrase + "). " +
                            "Resposta: " + erro,
                            "ERRO");

                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                AdicionarLog(
                    $"Exceção ao remover venda #{codigoVenda}: {ex}",
                    "ERRO");

                return false;
            }
        }

        /// <summary>
        /// Maps the list to ProdutoRequest and posts all of it as one JSON array to
        /// /api/sync/produtos/upsert. Any non-2xx status or exception returns false without
        /// details, so the caller can log only a generic failure.
        /// </summary>
        public bool EnviarProdutosNuvem(List<produtosNuvem> lista)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                     SecurityProtocolType.Tls11 |
                                                     SecurityProtocolType.Tls12;

                using (var client = new HttpClient())
                {
                    string url = ApiObvaNo + "/api/sync/produtos/upsert";

                    var listaRequest = lista.Select(p => new ProdutoRequest
                    {
                        CodProduto = p.Codigo,
                        Descricao = p.Descricao,
                        PrecoCusto = p.PrecoCusto,
                        PrecoVenda = p.PrecoVenda,
                        EstoqueAtual = p.EstoqueAtual,
                        EstoqueMinimo = p.EstoqueMinimo,
                        CNPJ = p.CNPJ
                    }).ToList();

                    string json = JsonConvert.SerializeObject(listaRequest);
                    var content = new StringContent(json, Encoding.UTF8, "application/json");

                    HttpResponseMessage response = client.PostAsync(url, content).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the list to ClienteRequest, renaming Codigo and Nome, and posts all of it at once
        /// to /api/sync/clientes/upsert. It returns false on any non-2xx status or exception.
        /// </summary>
        public bool EnviarClientesNuvem(List<clientesNuvem> lista)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                     SecurityProtocolType.Tls11 |
                                                     SecurityProtocolType.Tls12;

                using (var client = new HttpClient())
                {
                    string url = ApiObvaNo + "/api/sync/clientes/upsert";

                    var listaRequest = lista.Select(c => new ClienteRequest
                    {
                        CodCliente = c.Codigo,
                        NomeCliente = c.Nome,
                        Telefone = c.Telefone,
                        Celular = c.Celular,
                        CNPJ = c.CNPJ
                    }).ToList();

                    string json = JsonConvert.SerializeObject(listaRequest);
                    var content = new StringContent(json, Encoding.UTF8, "application/json");

                    HttpResponseMessage response = client.PostAsync(url, content).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Posts all receivables of one sale as a JSON array to /api/sync/contasReceber. On failure
        /// the response body is read but not logged, and the method returns false.
        /// </summary>
        public bool EnviarContaReceberNuvem(List<ContaReceberRequest> contas)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                     SecurityProtocolType.Tls11 |
                                                     SecurityProtocolType.Tls12;

                using (var client = new HttpClient())
                {
                    string url = ApiObvaNo + "/api/sync/contasReceber";
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(contas);

                    var content = new StringContent(json, Encoding.UTF8, "application/json");

                    HttpResponseMessage response = client.PostAsync(url, content).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        string respostaErro = response.Content.ReadAsStringAsync().Result;
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Posts all items of one sale as a JSON array to /api/sync/vendas/itens. It returns false
        /// on any non-2xx status or exception.
        /// </summary>
        public bool EnviarItensVendaNuvem(List<VendaDRequest> itens)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                     SecurityProtocolType.Tls11 |
                                                     SecurityProtocolType.Tls12;

                using (var client = new HttpClient())
                {
                    string url = ApiObvaNo + "/api/sync/vendas/itens";
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(itens);

                    var content = new StringContent(json, Encoding.UTF8, "application/json");

                    HttpResponseMessage response = client.PostAsync(url, content).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        string respostaErro = response.Content.ReadAsStringAsync().Result;
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// The endpoint takes an array, so the single sale header is wrapped in a one-element list
        /// before it is serialised.
        /// </summary>
        public bool EnviarVendaNuvem(VendaCRequest venda)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                       SecurityProtocolType.Tls11 |
                                                       SecurityProtocolType.Tls12;

                using (var client = new HttpClient())
                {
                    string url = ApiObvaNo + "/api/sync/vendas";
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(
                        new List<VendaCRequest> { venda }
                    );

                    var content = new StringContent(json, Encoding.UTF8, "application/json");

                    HttpResponseMessage response = client.PostAsync(url, content).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        string respostaErro = response.Content.ReadAsStringAsync().Result;
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Asks /api/sync/afv/vendas/proxima/{cnpj} for pending orders and unpacks only the first
        /// into the out parameters. Every out is set to empty text or 0 first, so each has a value
        /// on every return path. False means an HTTP failure, a null or empty list, or any
        /// exception.
        /// </summary>
        public bool BuscarProximaVendaAFV(string cnpj, out string codigoVenda, out string codCliente, out decimal totalVenda,
                              out string observacaoVenda, out string dataHoraMovimento, out string dataMovimento,
                              out string codigoVendedor, out string codigoEmpresa, out string usuarioVenda, out string formaPagamento,
                              out string tipoEntrega, out string nomeCliente, out string telefoneCliente, out string enderecoCompleto,
                              out string bairro, out string cidade, out string cep, out string numero, out string complemento,
                              out string referencia, out decimal valorSubtotal, out decimal valorEntrega, out decimal valorDesconto)
        {
            referencia = complemento = numero = cep = cidade = bairro = enderecoCompleto = telefoneCliente =
            nomeCliente = tipoEntrega = formaPagamento = usuarioVenda = codigoEmpresa = codigoVendedor =
            dataMovimento = dataHoraMovimento = observacaoVenda = codCliente = codigoVenda = string.Empty;

            totalVenda = valorSubtotal = valorEntrega = valorDesconto = 0m;

            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                       SecurityProtocolType.Tls11 |
                                                       SecurityProtocolType.Tls12;

                using (var client = new HttpClient())
                {
                    string url = ApiObvaNo + "/api/sync/afv/vendas/proxima/" + Uri.EscapeDataString(cnpj);

                    HttpResponseMessage response = client.GetAsync(url).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        return false;
                    }

                    string content = response.Content.ReadAsStringAsync().Result;

                    // Deserializa como Lista
                    List<VendaAFVResponse> listaVendas = JsonConvert.DeserializeObject<List<VendaAFVResponse>>(content);

                    if (listaVendas == null || listaVendas.Count == 0)
                    {
                        return false;
                    }

                    // Pega o primeiro elemento da lista
                    VendaAFVResponse venda = listaVendas.First();

                    codigoVenda = venda.Codigo;
                    codCliente = venda.CodCliente;
                    totalVenda = venda.TotalVenda;
                    observacaoVenda = venda.Observacao ?? "";
                    // Both dates become yyyy-MM-dd HH:mm:ss text, the form the insert methods in
                    // AFV receive.
                    dataMovimento = venda.DataMovimento.ToString("yyyy-MM-dd HH:mm:ss");
                    dataHoraMovimento = venda.DataHoraMovimento.ToString("yyyy-MM-dd HH:mm:ss");
                    codigoVendedor = venda.CodVendedor;
                    codigoEmpresa = venda.CodEmp;
                    usuarioVenda = venda.Usuario;
                    // A non-blank FormaPagamentoDelivery takes priority over FormaPagamento; when
                    // both are missing the result is empty text.
                    formaPagamento = !string.IsNullOrWhiteSpace(venda.FormaPagamentoDelivery)
                        ? venda.FormaPagamentoDelivery
                        : venda.FormaPagamento ?? "";

                    // A missing TipoEntrega is derived from EntregaRetira: E gives ENTREGA, and
                    // anything else, including null, gives RETIRADA.
                    tipoEntrega = !string.IsNullOrWhiteSpace(venda.TipoEntrega)
                        ? venda.TipoEntrega
                        : (venda.EntregaRetira == "E" ? "ENTREGA" : "RETIRADA");

                    nomeCliente = venda.NomeCliente ?? "";
                    telefoneCliente = venda.TelefoneCliente ?? "";
                    enderecoCompleto = venda.EnderecoCompleto ?? "";
                    bairro = venda.Bairro ?? "";
                    cidade = venda.Cidade ?? "";
                    cep = venda.CEP ?? "";
                    numero = venda.Numero ?? "";
                    complemento = venda.Complemento ?? "";
                    referencia = venda.Referencia ?? "";

                    // A subtotal of zero or less falls back to the total. For example,
                    // ValorSubtotal 0 with TotalVenda 150 gives 150.
                    valorSubtotal = venda.ValorSubtotal > 0 ? venda.ValorSubtotal : venda.TotalVenda;
                    valorEntrega = venda.ValorEntrega;
                    valorDesconto = venda.ValorDesconto;

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Pushes the AFV load every two hours (7,200,000 ms). A failed cycle is logged and the
        /// loop continues. The outer catch is reached only if logging itself throws.
        /// </summary>
        private void EnvioCargaAFV()
        {
            AdicionarLog("Iniciando tarefa de envio de carga AFV...", "INICIO");

            try
            {
                int ciclo = 1;

                while (true)
                {
                    AdicionarLog($"═══ Ciclo de envio de carga AFV #{ciclo} ═══", "INICIO");

                    try
                    {
                        AdicionarLog("Enviando carga AFV para API...", "API");
                        List<CargaAFV.empresas> empresasCarga = enviaCargaAFV();
                        AdicionarLog($"{empresasCarga.Count} empresa(s) processadas na carga AFV", "SUCESSO");
                    }
                    catch (Exception ex)
                    {
                        AdicionarLog("Erro ao enviar carga AFV: " + ex.Message, "ERRO");
                    }

                    AdicionarLog($"═══ Ciclo #{ciclo} concluído - Aguardando 2 horas ═══", "FIM");
                    Thread.Sleep(7200000);
                    ciclo++;
                }
            }
            catch (Exception ex)
            {
                AdicionarLog("Erro crítico no envio de carga AFV: " + ex.Message, "ERRO");
            }
        }

        /// <summary>
        /// Every 30 seconds, asks the API for the next pending AFV order of each company, writes it
        /// into the local database and marks it integrated remotely. Each order goes through an
        /// optional client lookup, items, receivables, one of two insert modes and the status PUT.
        /// At most one order per company is taken per cycle.
        /// </summary>
        private void AFV()
        {
            AdicionarLog("Iniciando integração AFV (Automação Força de Vendas)...", "INICIO");

            try
            {
                Principal.Classes.ConexaoThread conexao = new Principal.Classes.ConexaoThread();
                int parada = 0;

                List<CargaAFV.empresas> listEmpresas = new List<CargaAFV.empresas>();

                string sqlEmpresas = @"SELECT Codigo, Razao, Fantasia, CNPJ, Endereco, NomeReduzido 
                               FROM Empresa WHERE Inativo = 'N'";

                // The company list is read only once, before the loop, so a company activated
                // later is processed only after a restart.
                using (SqlConnection con = conexao.Nova())
                using (SqlCommand cmd = new SqlCommand(sqlEmpresas, con))
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        listEmpresas.Add(new CargaAFV.empresas
                        {
                            codigo = dr["Codigo"].ToString(),
                            Razao = dr["Razao"].ToString(),
                            Fantasia = dr["Fantasia"].ToString(),
                            Endereco = dr["Endereco"].ToString(),
                            NomeReduzido = dr["NomeReduzido"].ToString(),
                            CNPJ = dr["CNPJ"].ToString()
                                    .Replace(".", "").Replace(",", "").Replace("-", "").Replace("/", "")
                        });
                    }
                }

                AdicionarLog($"{listEmpresas.Count} empresa(s) configuradas para AFV", "INFO");

                while (true)
                {
                    try
                    {
                    AdicionarLog($"───── Ciclo AFV #{parada + 1} ─────", "INFO");

                    foreach (CargaAFV.empresas emp in listEmpresas)
                    {
                        List<produtosAFV> listProdutosAFV = new List<produtosAFV>();

                        AdicionarLog($"═══ Processando vendas AFV - Empresa: {emp.NomeReduzido} (CNPJ: {emp.CNPJ}) ═══", "INICIO");
                        AdicionarLog($"Buscando próxima venda AFV pendente (CNPJ: {emp.CNPJ})...", "API");

                        // A false return or an empty order code skips this company for the current
                        // cycle.
                        if (!BuscarProximaVendaAFV(emp.CNPJ, out string codigoVenda, out string codCliente, out decimal totalVenda,
                                out string observacaoVenda, out string dataHoraMovimento, out string dataMovimento,
                                out string codigoVendedor, out string codigoEmpresa, out string usuarioVenda, out string formaPagamento,
                                out string tipoEntrega, out string nomeCliente, out string telefoneCliente, out string enderecoCompleto,
                                out string bairro, out string cidade, out string cep, out string numero, out string complemento,
                                out string referencia, out decimal valorSubtotal, out decimal valorEntrega, out decimal valorDesconto)
                            || string.IsNullOrEmpty(codigoVenda))
                        {
                            AdicionarLog($"Nenhuma venda AFV pendente para empresa {emp.NomeReduzido}", "INFO");
                            continue;
                        }

                        // An order already inserted locally but whose status PUT failed comes back
                        // as pending. Here only the status update is retried, and the code leaves
                        // the set once it succeeds, so the order is not inserted twice while the
                        // process runs.
                        if (vendasAFVIntegradasSemStatus.Contains(codigoVenda))
                        {
                            AdicionarLog($"Venda AFV #{codigoVenda} já integrada. Atualizando status...", "API");
                            if (AtualizarStatusVendaAFV(codigoVenda))
                                vendasAFVIntegradasSemStatus.Remove(codigoVenda);
                            continue;
                        }

                        AdicionarLog($"Venda AFV encontrada: #{codigoVenda} - Cliente: {codCliente} - Total: R$ {totalVenda:N2}", "SUCESSO");
                        AdicionarLog($"Buscando dados do cliente {codCliente}...", "DB");

                        string nomeClienteBanco = "";
                        string cpfCliente = "";
                        string rgCliente = "";
                        string enderecoCliente = "";

                        // Local client data is read only when the API sent no full address. The
                        // row fills cpfCliente and replaces the bairro, numero, cidade and
                        // telefone values that came from the API.
                        if (enderecoCompleto == "")
                        {
                            using (SqlConnection con = conexao.Nova())
                            using (SqlCommand cmd = new SqlCommand(@"
                    SELECT Nome, Cpf, Rg, Endereco, Bairro, NumeroEndereco, NomeCidade, Telefone 
                    FROM Cliente WHERE Codigo = @Codigo", con))
                            {
                                cmd.Parameters.AddWithValue("@Codigo", codCliente);

                                using (SqlDataReader read = cmd.ExecuteReader())
                                {
                                    if (read.Read())
                                    {
                                        nomeClienteBanco = read["Nome"].ToString();
                                        cpfCliente = read["Cpf"].ToString();
                                        rgCliente = read["RG"].ToString();
                                        enderecoCliente = read["Endereco"].ToString();
                                        bairro = read["Bairro"].ToString();
                                        numero = read["NumeroEndereco"].ToString();
                                        cidade = read["NomeCidade"].ToString();
                                        telefoneCliente = read["Telefone"].ToString();
                                        AdicionarLog("Cliente encontrado: " + nomeClienteBanco, "SUCESSO");
                                    }
                                    else
                                    {
                                        AdicionarLog($"Cliente {codCliente} não encontrado no banco", "AVISO");
                                    }
                                }
                            }
                        }

                        // Fixed three-second pause before the items are fetched.
                        Thread.Sleep(3000);

                        AdicionarLog($"Buscando itens da venda AFV #{codigoVenda}...", "API");
                        // Both fetch methods return an empty list on an HTTP error but rethrow
                        // exceptions. An exception ends the cycle for every company not yet
                        // processed.
                        List<ItemAFVResponse> itensAFV = BuscarItensVendaAFV(codigoVenda, emp.CNPJ);

                        if (itensAFV.Count > 0)
                        {
                            AdicionarLog($"{itensAFV.Count} iten(s) encontrado(s)", "SUCESSO");

                            foreach (ItemAFVResponse item in itensAFV)
                            {
                                // Amounts are kept as N2 text in pt-BR, because the insert methods
                                // take strings. For example, quantity 2.5 becomes 2,50 and price
                                // 1234.5 becomes 1.234,50.
                                listProdutosAFV.Add(new produtosAFV
                                {
                                    codigoProduto = item.CodProduto,
                                    nomeProduto = item.NomeProduto,
                                    quantidade = item.Quantidade.ToString("N2"),
                                    precoUnitario = item.PrecoUnitario.ToString("N2"),
                                    precoTotal = item.PrecoTotal.ToString("N2")
                                });
                            }
                        }
                        else
                        {
                            AdicionarLog($"Nenhum item encontrado para venda #{codigoVenda}", "AVISO");
                        }

                        AdicionarLog($"Buscando contas a receber da venda AFV #{codigoVenda}...", "API");
                        List<ReceberAFVResponse> contasAFV = BuscarContasReceberAFV(codigoVenda, emp.CNPJ);

                        if (contasAFV.Count > 0)
                            AdicionarLog($"{contasAFV.Count} conta(s) a receber encontrada(s)", "SUCESSO");

                        // int.Parse of the order's CodEmp picks the company whose parameter is
                        // read; a non-numeric CodEmp throws and ends the cycle. N, the default,
                        // writes to the integration tables. Any other value writes directly into
                        // VendaC, VendaD and the payments.
                        string integraAutomatico = pd.buscaParametroDinamicoThreadSafe("INTEGRA_VENDA_AUTOMATICAMENTE_COMERCIAL", int.Parse(codigoEmpresa), "INTEGRACAO", "AUTOMÁTICO AFV → COMERCIAL", "N");

                        if (integraAutomatico == "N")
                        {
                            AdicionarLog($"Integrando venda #{codigoVenda} no modo COMMERCIAL (antigo)...", "INFO");

                            // In mode N, the header, one line per item and a single DINHEIRO
                            // payment for the whole total go to the integration tables. They are
                            // keyed by AFV and the order code. The receivables fetched above are
                            // not used in this branch.
                            venda.insereVendaIntegracaoC("AFV", codigoVenda, dataHoraMovimento, valorSubtotal.ToString("N2"), valorEntrega.ToString("N2"),
                                totalVenda.ToString("N2"), codigoVenda, tipoEntrega, nomeCliente, cpfCliente, telefoneCliente, "P", enderecoCompleto,
                                complemento, bairro, cidade, cep, "", referencia, "IMEDIATA", dataHoraMovimento, observacaoVenda, codCliente,
                                int.Parse(codigoEmpresa), codigoVendedor);

                            string codigoVendaIntegracao = buscaCodigoVendaIntegracaoC();

                            foreach (produtosAFV produto in listProdutosAFV)
                                venda.insereVendaIntegracaoD("AFV", codigoVenda, produto.codigoProduto, produto.nomeProduto, produto.precoUnitario, produto.quantidade, produto.precoTotal, "", "", produto.codigoProduto);

                            venda.insereVendaIntegracaoPagamento("AFV", codigoVenda, "DINHEIRO", totalVenda.ToString("N2"), "N", "", 1, "0,00");

                            AdicionarLog($"Venda #{codigoVenda} integrada no COMMERCIAL", "SUCESSO");
                        }
                        else
                        {
                            AdicionarLog($"Integrando venda #{codigoVenda} no modo SERVIDOR (novo)...", "INFO");

                            // Turns the pt-BR text into invariant form: 1234.5 becomes 1.234,50,
                            // then 1234,50, then 1234.50.
                            string totalFormatado = totalVenda.ToString("N2").Replace(".", "").Replace(',', '.');
                            string codigoVendaC = venda.insereVendaC(codCliente, campo.buscaCampoTabela("Nome", "Cliente", codCliente), "", totalFormatado, totalFormatado,
                                "0", codigoEmpresa, usuarioVenda, observacaoVenda, "0", "", "P", "1", codigoVenda, codigoVendedor);

                            // A returned code of 0 means the header insert failed. continue skips
                            // the status update, so the API offers the same order again next
                            // cycle.
                            if (codigoVendaC == "0")
                            {
                                AdicionarLog("Erro ao inserir VendaC - Código retornado: 0", "ERRO");
                                continue;
                            }

                            AdicionarLog("VendaC inserida com código: " + codigoVendaC, "SUCESSO");
                            AdicionarLog($"Inserindo {listProdutosAFV.Count} iten(s) na VendaD...", "DB");

                            foreach (produtosAFV produto in listProdutosAFV)
                            {
                                string unidade = "";
                                string precoCusto = "";

                                // Unit and cost come from the local product and its price row for
                                // the order's company. When no row matches, both stay empty.
                                using (SqlConnection con = conexao.Nova())
                                using (SqlCommand cmd = new SqlCommand(@"
                            SELECT Unidade, pre.PrecoCusto 
                            FROM Produto prd 
                            INNER JOIN ProdutoPreco pre ON pre.CodProduto = prd.Codigo 
                            WHERE prd.Codigo = @prod AND pre.CodEmp = @emp", con))
                                {
                                    cmd.Parameters.AddWithValue("@prod", produto.codigoProduto);
                                    cmd.Parameters.AddWithValue("@emp", codigoEmpresa);

                                    using (SqlDataReader read = cmd.ExecuteReader())
                                    {
                                        if (read.Read())
                                        {
                                            unidade = read["Unidade"].ToString();
                                            precoCusto = float.Parse(read["PrecoCusto"].ToString()).ToString("N2");
                                        }
                                    }
                                }

                                // The sequence number sent for each item is its 1-based position
                                // in listProdutosAFV.
                                venda.insereVendaD(codigoVendaC, produto.codigoProduto, produto.nomeProduto, produto.quantidade, produto.precoUnitario, unidade,
                                    (listProdutosAFV.IndexOf(produto) + 1).ToString(), codigoEmpresa, produto.precoTotal, precoCusto, "0", "", "");
                            }

                            AdicionarLog("Itens inseridos com sucesso", "SUCESSO");
                            AdicionarLog($"Inserindo {contasAFV.Count} pagamento(s)...", "DB");

                            // Each receivable becomes one payment row. The client name is looked
                            // up locally by the receivable's own CodCliente.
                            foreach (ReceberAFVResponse conta in contasAFV)
                            {
                                venda.insereVendaPagamento(codigoVendaC, conta.FormaPagamento, conta.DataMovimento, conta.DataVencimento, conta.Valor.ToString("N2"),
                                    conta.CodEmp, conta.Usuario, conta.CodCliente, campo.buscaCampoTabela("Nome", "Cliente", conta.CodCliente.ToString()), conta.Observacao);
                            }

                            AdicionarLog("Pagamentos inseridos com sucesso", "SUCESSO");

                            // When EMITIR_NFE_AUTOMATICAMENTE_APOS_INTEGRACAO_VENDA is S, the
                            // invoice is issued right after the inserts. Only the exact reply OK
                            // counts as success. NumeroNota is then read from NotaFiscalC for this
                            // sale and passed to the DANFE e-mail.
                            if (pd.buscaParametroDinamicoThreadSafe("EMITIR_NFE_AUTOMATICAMENTE_APOS_INTEGRACAO_VENDA", int.Parse(codigoEmpresa), "INTEGRACAO", "EMITIR NFE AUTO", "N") == "S")
                            {
                                AdicionarLog($"Emitindo NFe automática para venda {codigoVendaC}...", "INFO");

                                string retornoNota = doc.emiteNotaFiscalVenda(codigoVendaC, true);

                                if (retornoNota == "OK")
                                {
                                    string numeroNota = "";

                                    using (SqlConnection con = conexao.Nova())
                                    using (SqlCommand cmd = new SqlCommand("select NumeroNota from NotaFiscalC where CodVendaC = @cod", con))
                                    {
                                        cmd.Parameters.AddWithValue("@cod", codigoVendaC);

                                        using (SqlDataReader read = cmd.ExecuteReader())
                                        {
                                            if (read.Read())
                                                numeroNota = read["NumeroNota"].ToString();
                                        }
                                    }

                                    doc.enviarEmailDanfeAutomatico(numeroNota, int.Parse(codigoEmpresa));
                                    AdicionarLog($"NFe #{numeroNota} emitida e enviada por e-mail", "SUCESSO");
                                }
                                else
                                {
                                    AdicionarLog("Erro ao emitir NFe: " + retornoNota, "ERRO");
                                }
                            }

                            AdicionarLog($"Finalizando venda {codigoVendaC}...", "DB");

                            // Status F is set last, so a sale that fails halfway is never
                            // finalised. enviaDadosComercialNuvem sends only F sales to the cloud.
                            using (SqlConnection con = conexao.Nova())
                            using (SqlCommand cmd = new SqlCommand("update VendaC set Status = 'F' where Codigo = @cod", con))
                            {
                                cmd.Parameters.AddWithValue("@cod", codigoVendaC);
                                cmd.ExecuteNonQuery();
                            }

                            AdicionarLog($"Venda {codigoVendaC} finalizada", "SUCESSO");
                        }

                        AdicionarLog($"Atualizando status da venda AFV #{codigoVenda} para 'Integrada'...", "API");

                        // A failed status PUT puts the code into vendasAFVIntegradasSemStatus,
                        // which prevents a second insert when the API offers the same order again.
                        if (AtualizarStatusVendaAFV(codigoVenda))
                            AdicionarLog("Status atualizado com sucesso", "SUCESSO");
                        else
                        {
                            vendasAFVIntegradasSemStatus.Add(codigoVenda);
                            AdicionarLog("Falha ao atualizar status", "ERRO");
                        }

                        AdicionarLog($"═══ Venda AFV #{codigoVenda} processada completamente ═══", "FIM");
                    }

                    }
                    catch (Exception exCiclo)
                    {
                        AdicionarLog("Erro no ciclo AFV: " + exCiclo.Message, "ERRO");
                    }

                    AdicionarLog($"───── Ciclo AFV #{parada + 1} concluído - Aguardando 30s ─────", "FIM");
                    Thread.Sleep(30000);
                    parada++;
                    // The cycle number wraps here the same way as in enviaDadosComercialNuvem.
                    if (parada >= 119)
                        parada = 0;
                }
            }
            catch (Exception ex)
            {
                AdicionarLog("Erro crítico no AFV: " + ex.Message, "ERRO");
            }
        }

        /// <summary>
        /// Company row used by executa: the numeric code, Razao as the name, and the CNPJ with
        /// punctuation removed.
        /// </summary>
        public class empresas
        {
            public int codigoEmpresa { get; set; }
            public string nomeEmpresa { get; set; }
            public string cnpj { get; set; }
        }

        public class usuarioSistema
        {
            public string Usuario { get; set; }
        }

        /// <summary>
        /// Shape read from /api/cliente/buscar/{cnpj}. executa uses only Codigo and
        /// BloqueiaVendaCrediario.
        /// </summary>
        public class ClienteInfo
        {
            public string Codigo { get; set; }
            public string Nome { get; set; }
            public string BloqueiaVendaCrediario { get; set; }
            public int Nivel { get; set; }
            public string ClienteMensalista { get; set; }
        }

        /// <summary>
        /// Local sale header read in enviaDadosComercialNuvem and then copied into VendaCRequest
        /// for the upload.
        /// </summary>
        public class envioVendaC
        {
            public int CodVenda { get; set; }
            public int CodCliente { get; set; }
            public string NomeCliente { get; set; }
            public decimal TotalVenda { get; set; }
            public DateTime DataMovimento { get; set; }
            public int CodEmp { get; set; }
            public DateTime DataHoraVenda { get; set; }
            public string CNPJ { get; set; }
        }

        public class envioVendaD
        {
            public int CodVendaC { get; set; }
            public int CodProduto { get; set; }
            public string NomeProduto { get; set; }
            public decimal Quantidade { get; set; }
            public decimal PrecoVenda { get; set; }
            public string Unidade { get; set; }
            public int CodEmp { get; set; }
            public decimal PrecoTotal { get; set; }
            public decimal PrecoCusto { get; set; }
            public decimal DescontoTotal { get; set; }
            public string CNPJ { get; set; }
        }

        public class envioContaReceber
        {
            public int CodVendaC { get; set; }
            public int CodCliente { get; set; }
            public string NomeCliente { get; set; }
            public decimal Valor { get; set; }
            public DateTime DataMovimento { get; set; }
            public DateTime DataVencimento { get; set; }
            public string TipoPagamento { get; set; }
            public string CNPJ { get; set; }
            public int CodEmp { get; set; }
        }

        public class produtosNuvem
        {
            public int Codigo { get; set; }
            public string Descricao { get; set; }
            public decimal PrecoCusto { get; set; }
            public decimal PrecoVenda { get; set; }
            public decimal EstoqueAtual { get; set; }
            public decimal EstoqueMinimo { get; set; }
            public string CNPJ { get; set; }
        }

        public class vendasCanceladasNuvem
        {
            public int Codigo { get; set; }
            public string CNPJ { get; set; }
        }

        public class clientesNuvem
        {
            public int Codigo { get; set; }
            public string Nome { get; set; }
            public string Telefone { get; set; }
            public string Celular { get; set; }
            public string CNPJ { get; set; }
        }

        public class ProdutoRequest
        {
            public int CodProduto { get; set; }
            public string Descricao { get; set; }
            public decimal PrecoCusto { get; set; }
            public decimal PrecoVenda { get; set; }
            public decimal EstoqueAtual { get; set; }
            public decimal EstoqueMinimo { get; set; }
            public string CNPJ { get; set; }
        }

        public class ClienteRequest
        {
            public int CodCliente { get; set; }
            public string NomeCliente { get; set; }
            public string Telefone { get; set; }
            public string Celular { get; set; }
            public string CNPJ { get; set; }
        }

        public class ContaReceberRequest
        {
            public int CodVendaC { get; set; }
            public int CodCliente { get; set; }
            public string NomeCliente { get; set; }
            public decimal Valor { get; set; }
            public DateTime DataMovimento { get; set; }
            public DateTime DataVencimento { get; set; }
            public string TipoPagamento { get; set; }
            public int CodEmp { get; set; }
            public string CNPJ { get; set; }
        }

        public class VendaDRequest
        {
            public int CodVendaC { get; set; }
            public int CodProduto { get; set; }
            public string NomeProduto { get; set; }
            public decimal Quantidade { get; set; }
            public decimal PrecoVenda { get; set; }
            public string Unidade { get; set; }
            public int CodEmp { get; set; }
            public decimal PrecoTotal { get; set; }
            public decimal PrecoCusto { get; set; }
            public decimal DescontoTotal { get; set; }
            public string CNPJ { get; set; }
        }

        public class VendaCRequest
        {
            public int CodVenda { get; set; }
            public decimal TotalVenda { get; set; }
            public DateTime DataMovimento { get; set; }
            public int CodEmp { get; set; }
            public DateTime DataHoraVenda { get; set; }
            public string CNPJ { get; set; }
            public int CodCliente { get; set; }
            public string NomeCliente { get; set; }
        }

        /// <summary>
        /// Order shape returned by /api/sync/afv/vendas/proxima. BuscarProximaVendaAFV passes the
        /// string codes through unchanged and turns the dates into text.
        /// </summary>
        public class VendaAFVResponse
        {
            public string Codigo { get; set; }
            public string CodCliente { get; set; }
            public string Usuario { get; set; }
            public decimal TotalVenda { get; set; }
            public string Observacao { get; set; }
            public DateTime DataHoraMovimento { get; set; }
            public string CodVendedor { get; set; }
            public string CodEmp { get; set; }
            public DateTime DataMovimento { get; set; }
            public string FormaPagamento { get; set; }
            public string EntregaRetira { get; set; }
            public string NomeCliente { get; set; }
            public string TelefoneCliente { get; set; }
            public string EnderecoCompleto { get; set; }
            public string Bairro { get; set; }
            public string Cidade { get; set; }
            public string CEP { get; set; }
            public string Numero { get; set; }
            public string Complemento { get; set; }
            public string Referencia { get; set; }
            public string CNPJ { get; set; }

            public decimal ValorSubtotal { get; set; }
            public decimal ValorEntrega { get; set; }
            public decimal ValorDesconto { get; set; }
            public string TipoEntrega { get; set; }
            public string FormaPagamentoDelivery { get; set; }
        }

        public class AtualizaStatusRequest
        {
            public string Status { get; set; } = "I";
        }

        /// <summary>
        /// Receivable shape from the /receber endpoint. In the direct mode of AFV, each one becomes
        /// a call to insereVendaPagamento.
        /// </summary>
        public class ReceberAFVResponse
        {
            public int CodCliente { get; set; }
            public string FormaPagamento { get; set; }
            public DateTime DataMovimento { get; set; }
            public DateTime DataVencimento { get; set; }
            public string Observacao { get; set; }
            public string Usuario { get; set; }
            public int CodEmp { get; set; }
            public DateTime? DataPagamento { get; set; }
            public decimal Valor { get; set; }
            public decimal ValorPago { get; set; }
        }

        public class ItemAFVResponse
        {
            public string CodProduto { get; set; }
            public string NomeProduto { get; set; }
            public decimal Quantidade { get; set; }
            public decimal PrecoUnitario { get; set; }
            public decimal PrecoTotal { get; set; }
        }

        public bool AtualizarStatusVendaAFV(string codigoVenda)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                       SecurityProtocolType.Tls11 |
                                                       SecurityProtocolType.Tls12;

                using (var client = new HttpClient())
                {
                    string url = ApiObvaNo + $"/api/sync/afv/vendas/{codigoVenda}/status";

                    var statusRequest = new AtualizaStatusRequest { Status = "I" };

                    string json = JsonConvert.SerializeObject(statusRequest);
                    var content = new StringContent(json, Encoding.UTF8, "application/json");

                    HttpResponseMessage response = client.PutAsync(url, content).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        string respostaErro = response.Content.ReadAsStringAsync().Result;
                        return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        /// <summary>
        /// GETs /api/sync/afv/vendas/{codigo}/receber/{cnpj}. A non-2xx reply returns the empty
        /// list, while exceptions are rethrown to the caller.
        /// </summary>
        public List<ReceberAFVResponse> BuscarContasReceberAFV(string codigoVenda, string cnpj)
        {
            var contas = new List<ReceberAFVResponse>();

            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                       SecurityProtocolType.Tls11 |
                                                       SecurityProtocolType.Tls12;

                using (var client = new HttpClient())
                {
                    string url = ApiObvaNo + $"/api/sync/afv/vendas/{codigoVenda}/receber/{Uri.EscapeDataString(cnpj)}";
                    HttpResponseMessage response = client.GetAsync(url).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        string respostaErro = response.Content.ReadAsStringAsync().Result;
                        return contas;
                    }

                    string content = response.Content.ReadAsStringAsync().Result;
                    contas = JsonConvert.DeserializeObject<List<ReceberAFVResponse>>(content);
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return contas;
        }

        /// <summary>
        /// GETs /api/sync/afv/vendas/{codigo}/itens/{cnpj}. A non-2xx reply returns the empty list,
        /// while exceptions are rethrown to the caller.
        /// </summary>
        public List<ItemAFVResponse> BuscarItensVendaAFV(string codigoVenda, string cnpj)
        {
            var itens = new List<ItemAFVResponse>();

            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                       SecurityProtocolType.Tls11 |
                                                       SecurityProtocolType.Tls12;

                using (var client = new HttpClient())
                {
                    string url = ApiObvaNo + $"/api/sync/afv/vendas/{codigoVenda}/itens/{Uri.EscapeDataString(cnpj)}";
                    HttpResponseMessage response = client.GetAsync(url).Result;

                    if (!response.IsSuccessStatusCode)
                    {
                        string respostaErro = response.Content.ReadAsStringAsync().Result;
                        return itens;
                    }

                    string content = response.Content.ReadAsStringAsync().Result;
                    itens = JsonConvert.DeserializeObject<List<ItemAFVResponse>>(content);
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return itens;
        }

        private class receber
        {
            public int CodCliente { get; set; }
            public string FormaPagamento { get; set; }
            public string DataMovimento { get; set; }
            public string DataVencimento { get; set; }
            public string Observacao { get; set; }
            public string Usuario { get; set; }
            public int CodEmp { get; set; }
            public string DataPagamento { get; set; }
            public decimal Valor { get; set; }
            public decimal ValorPago { get; set; }
        }

        /// <summary>
        /// Item held as text, ready for the insert methods. Quantity and prices are N2 strings in
        /// pt-BR format.
        /// </summary>
        public class produtosAFV
        {
            public string codigoProduto { get; set; }
            public string nomeProduto { get; set; }
            public string quantidade { get; set; }
            public string precoUnitario { get; set; }
            public string precoTotal { get; set; }
        }

        /// <summary>
        /// Payload posted to /api/Cliente/registrar-backup. CodCliente is null when the cloud
        /// lookup gave no numeric code, and Arquivo holds only the file name.
        /// </summary>
        public class BackupClienteApiRequest
        {
            public int? CodCliente { get; set; }
            public string Cnpj { get; set; }
            public string NomeCliente { get; set; }
            public string Arquivo { get; set; }
            public long TamanhoBytes { get; set; }
            public string Computador { get; set; }
            public string VersaoSistema { get; set; }
        }

        #endregion

        /// <summary>
        /// Gets the company list once through CargaAFV and uses it to push products, clients, users
        /// and payment forms, in that order. The list is returned only so the caller can log its
        /// size.
        /// </summary>
        private List<CargaAFV.empresas> enviaCargaAFV()
        {
            List<CargaAFV.empresas> listEmpresas = carga.cargaEmpresa();

            AdicionarLog($"Enviando carga de produtos AFV", "INFO");
            carga.cargaProdutos(listEmpresas);

            AdicionarLog($"Enviando carga de clientes AFV", "INFO");
            carga.cargaCliente(listEmpresas);

            AdicionarLog($"Enviando carga de usuários AFV", "INFO");
            carga.cargaUsuario(listEmpresas);

            AdicionarLog($"Enviando carga de forma de pagamento AFV", "INFO");
            carga.cargaFormaPagamento(listEmpresas);

            return listEmpresas;
        }
        #endregion

        #region FUNÇÕES AUXILIARES - LOG

        /// <summary>
        /// Entry point for every message from any thread. Calls made off the UI thread are sent
        /// over with Invoke, so the caller waits until the line is shown. Each line has the form
        /// [dd/MM/yyyy HH:mm:ss] icon TYPE | message, with the type padded to 8 characters. Above
        /// 1,000 lines, the oldest 100 are dropped; for example, 1,001 lines shrink to 901.
        /// </summary>
        private void AdicionarLog(string mensagem, string tipo = "INFO")
        {
            if (txtLog.InvokeRequired)
            {
                // Invoke blocks the background thread until the UI thread runs this same call
                // again. There InvokeRequired is false, so execution continues below.
                txtLog.Invoke(new Action(() => AdicionarLog(mensagem, tipo)));
                return;
            }

            lock (logLock)
            {
                string timestamp = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                string icone = ObterIconeTipo(tipo);

                string linha =
                    "[" + timestamp + "] " +
                    icone + " " +
                    tipo.PadRight(8) +
                    " | " + mensagem + Environment.NewLine;

                txtLog.AppendText(linha);

                if (txtLog.Lines.Length > 1000)
                {
                    txtLog.Lines = txtLog.Lines.Skip(100).ToArray();
                }

                // Puts the caret at the end and scrolls to it, so the newest line stays in view.
                txtLog.SelectionStart = txtLog.Text.Length;
                txtLog.ScrollToCaret();
            }
        }

        /// <summary>
        /// Maps the type to its icon without regard to case. Types with no case of their own, such
        /// as FTP or INFO, get the default icon.
        /// </summary>
        private string ObterIconeTipo(string tipo)
        {
            switch (tipo.ToUpper())
            {
                case "SUCESSO":
                    return "✅";
                case "ERRO":
                    return "❌";
                case "AVISO":
                    return "⚠️";
                case "INICIO":
                    return "🔄";
                case "FIM":
                    return "✔️";
                case "BACKUP":
                    return "💾";
                case "EMAIL":
                    return "📧";
                case "API":
                    return "🌐";
                case "DB":
                    return "🗄️";
                default:
                    return "ℹ️";
            }
        }

        /// <summary>
        /// Asks for confirmation, clears the box and leaves one line recording that the log was
        /// cleared.
        /// </summary>
        private void btnLimparLog_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja limpar o log?", "Confirmação",
                              MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                txtLog.Clear();
                AdicionarLog("Log limpo pelo usuário", "AVISO");
            }
        }
        #endregion

        #region FUNÇÕES AUXILIARES - GERAIS

        /// <summary>
        /// Returns the highest Codigo in VendaIntegracaoC as text, or 0 when no row is read.
        /// </summary>
        private string buscaCodigoVendaIntegracaoC()
        {
            Principal.Classes.ConexaoThread conexao = new Principal.Classes.ConexaoThread();
            string codigovendaintegracaoc = "0";

            string sql = "SELECT MAX(Codigo) AS Codigo FROM VendaIntegracaoC";

            using (SqlConnection con = conexao.Nova())
            using (SqlCommand cmd = new SqlCommand(sql, con))
            using (SqlDataReader read = cmd.ExecuteReader())
            {
                if (read.Read())
                {
                    codigovendaintegracaoc = read["Codigo"]?.ToString() ?? "0";
                }
            }

            return codigovendaintegracaoc;
        }
        #endregion

        #region REGION ENVIO DE RELATÓRIOS DIARIOS

        /// <summary>
        /// Calls envioRelatorioDiario for each active company while the reader is still open.
        /// int.Parse throws on a non-numeric Codigo, and the exception goes to the caller.
        /// </summary>
        private void enviarRelatorios()
        {
            Principal.Classes.ConexaoThread conexao = new Principal.Classes.ConexaoThread();
            Principal.Classes.EnvioRelatorio rlt = new Principal.Classes.EnvioRelatorio();

            string sql =
                "SELECT Codigo, NomeReduzido " +
                "FROM Empresa WHERE Inativo = 'N'";

            using (SqlConnection con = conexao.Nova())
            using (SqlCommand cmd = new SqlCommand(sql, con))
            using (SqlDataReader read = cmd.ExecuteReader())
            {
                while (read.Read())
                {
                    rlt.envioRelatorioDiario(
                        int.Parse(read["Codigo"].ToString()),
                        read["NomeReduzido"].ToString()
                    );
                }
            }
        }

        /// <summary>
        /// Does nothing unless EMAIL_ENVIA_RELATORIO_VENDAS holds an address. Otherwise, each
        /// active company's DataUltimoEnvioRelatorioEmail is passed as text, together with that
        /// address.
        /// </summary>
        private void envioRelatorioEmail()
        {
            Principal.Classes.ConexaoThread conexao = new Principal.Classes.ConexaoThread();
            Principal.Classes.EnvioRelatorio rlt = new Principal.Classes.EnvioRelatorio();

            string emailRelatorio = pd.buscaParametroDinamicoThreadSafe("EMAIL_ENVIA_RELATORIO_VENDAS", 0, "VENDA", "EMAIL PARA ENVIO DE RELATÓRIO DE VENDAS DIARIAMENTE AUTOMATICAMENTE, SEM INFORMAÇÃO DE EMAIL NÃO SERÁ ENVIADO O RELATÓRIO", "");

            if (!string.IsNullOrWhiteSpace(emailRelatorio))
            {

                string sql =
                    "SELECT Codigo, NomeReduzido, DataUltimoEnvioRelatorioEmail " +
                    "FROM Empresa " +
                    "WHERE Inativo = 'N'";

                using (SqlConnection con = conexao.Nova())
                using (SqlCommand cmd = new SqlCommand(sql, con))
                using (SqlDataReader read = cmd.ExecuteReader())
                {
                    while (read.Read())
                    {
                        rlt.envioRelatorioDiarioEmail(
                            int.Parse(read["Codigo"].ToString()),
                            read["NomeReduzido"].ToString(),
                            read["DataUltimoEnvioRelatorioEmail"].ToString(),
                            emailRelatorio
                        );
                    }
                }
            }
        }

        /// <summary>
        /// Inserts one ControleBackupSistema row per uploaded backup, with the server time, full
        /// path, size and machine name. A blank path is stored as NULL, and errors are logged
        /// rather than thrown.
        /// </summary>
        private void RegistrarBackupSincronizadoFtp(string arquivo, long tamanhoBytes)
        {
            try
            {
                Principal.Classes.ConexaoThread conexao = new Principal.Classes.ConexaoThread();

                using (SqlConnection con = conexao.Nova())
                using (SqlCommand cmd = new SqlCommand(@"
INSERT INTO ControleBackupSistema
(
    DataHoraSincronizado,
    Arquivo,
    TamanhoBytes,
    Computador
)
VALUES
(
    GETDATE(),
    @Arquivo,
    @TamanhoBytes,
    @Computador
)
", con))
                {
                    cmd.Parameters.AddWithValue("@Arquivo", !string.IsNullOrWhiteSpace(arquivo) ? (object)arquivo : DBNull.Value);
                    cmd.Parameters.AddWithValue("@TamanhoBytes", tamanhoBytes);
                    cmd.Parameters.AddWithValue("@Computador", Environment.MachineName);

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                AdicionarLog("Erro ao gravar backup sincronizado no banco: " + ex.Message, "ERRO");
            }
        }

        /// <summary>
        /// Cancels and disposes the price-lookup task before the form closes. Errors during
        /// shutdown are ignored.
        /// </summary>
        private void Menu_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                buscaPrecoGertecCts?.Cancel();
                buscaPrecoGertec?.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Registers the uploaded backup through the API. It reads company 1's CNPJ digits and name
        /// and finds the cloud client code in the cloud database. When that code is numeric, it is
        /// also stored in Principal.parametros.codigoEmpresaObvaNo. The request is then posted up
        /// to three times, each with a 30-second timeout. efeturaBackup continues whatever this
        /// returns.
        /// </summary>
        private bool RegistrarBackupSincronizadoObvaNoApi(string arquivo, long tamanhoBytes)
        {
            try
            {
                Principal.Classes.ConexaoThread conexao = new Principal.Classes.ConexaoThread();

                string cnpj = "";
                string nomeCliente = "";

                using (SqlConnection con = conexao.Nova())
                using (SqlCommand cmd = new SqlCommand(@"
SELECT TOP 1
    ISNULL(Cnpj, '') AS Cnpj,
    ISNULL(Razao, ISNULL(NomeReduzido, '')) AS NomeCliente
FROM Empresa
WHERE Codigo = 1", con))
                using (SqlDataReader read = cmd.ExecuteReader())
                {
                    if (read.Read())
                    {
                        // Keeps only the digits; for example, 11.111.111/0001-11 becomes
                        // 11111111000111.
                        cnpj = new string(read["Cnpj"].ToString().Where(char.IsDigit).ToArray());
                        nomeCliente = read["NomeCliente"].ToString();
                    }
                }

                string codCliente = BuscarCodigoClienteObvaNo(cnpj);
                int codClienteObvaNo;
                if (int.TryParse(codCliente, out codClienteObvaNo))
                    Principal.parametros.codigoEmpresaObvaNo = codClienteObvaNo;

                var request = new BackupClienteApiRequest
                {
                    CodCliente = int.TryParse(codCliente, out int codClienteApi) ? (int?)codClienteApi : null,
                    Cnpj = cnpj,
                    NomeCliente = nomeCliente,
                    Arquivo = Path.GetFileName(arquivo),
                    TamanhoBytes = tamanhoBytes,
                    Computador = Environment.MachineName,
                    VersaoSistema = Principal.Variaveis.Versao.versao.ToString()
                };

                string url = ApiObvaNo + "/api/Cliente/registrar-backup";
                string json = JsonConvert.SerializeObject(request);

                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(30);

                    // Waits 2 s after the first failure and 4 s after the second (attempt number ×
                    // 2). No wait follows the third, so the pauses add at most 6 s to three
                    // possible 30-second timeouts.
                    for (int tentativa = 1; tentativa <= 3; tentativa++)
                    {
                        try
                        {
                            using (var content = new StringContent(json, Encoding.UTF8, "application/json"))
                            using (HttpResponseMessage response = client.PostAsync(url, content).GetAwaiter().GetResult())
                            {
                                // The body is read before the status is checked, so it can go into
                                // the failure message.
                                string responseBody = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                                if (response.IsSuccessStatusCode)
                                {
                                    AdicionarLog("Backup registrado no controle interno ObvaNo via API.", "SUCESSO");
                                    return true;
                                }

                                AdicionarLog($"Tentativa {tentativa}/3: API ObvaNo retornou {response.StatusCode} - {responseBody}", "ERRO");
                            }
                        }
                        catch (Exception exTentativa)
                        {
                            AdicionarLog($"Tentativa {tentativa}/3: falha ao acessar API ObvaNo: {exTentativa.Message}", "ERRO");
                        }

                        if (tentativa < 3)
                        {
                            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(tentativa * 2));
                        }
                    }
                }

                AdicionarLog("Nao foi possivel registrar o backup na API ObvaNo apos 3 tentativas.", "ERRO");
                return false;
            }
            catch (Exception ex)
            {
                AdicionarLog("Erro ao registrar backup via API ObvaNo: " + ex.Message, "ERRO");
                return false;
            }
        }

        /// <summary>
        /// Finds the client in the cloud Cliente table by comparing the digits-only CNPJ with Cpf
        /// stripped of dots, dashes and slashes. It returns the code as text, or empty text when
        /// the CNPJ is blank, no row matches, or any error occurs.
        /// </summary>
        private string BuscarCodigoClienteObvaNo(string cnpj)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(cnpj))
                    return "";

                ConexaoNuvem conexaoNuvem = new ConexaoNuvem();

                using (SqlConnection con = conexaoNuvem.conectar())
                using (SqlCommand cmd = new SqlCommand(@"
SELECT TOP 1 Codigo
FROM Cliente
WHERE REPLACE(REPLACE(REPLACE(Cpf, '.', ''), '-', ''), '/', '') = @Cnpj
", con))
                {
                    cmd.Parameters.AddWithValue("@Cnpj", cnpj);
                    object retorno = cmd.ExecuteScalar();

                    return retorno == null || retorno == DBNull.Value
                        ? ""
                        : retorno.ToString();
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Checks the local database every 15 seconds until both Parametros_tb and Empresa appear
        /// in INFORMATION_SCHEMA, or until tempoMaximoMinutos have passed. With the default of 5
        /// minutes, that is about 20 attempts. It returns true as soon as the count reaches 2, and
        /// false after the limit.
        /// </summary>
        private bool AguardarSqlDisponivel(int tempoMaximoMinutos = 5)
        {
            DateTime limite = DateTime.Now.AddMinutes(tempoMaximoMinutos);

            while (DateTime.Now < limite)
            {
                try
                {
                    AdicionarLog("Verificando disponibilidade do SQL Server...", "DB");

                    Principal.Classes.ConexaoThread conexao = new Principal.Classes.ConexaoThread();

                    using (SqlConnection con = conexao.Nova())
                    using (SqlCommand cmd = new SqlCommand(@"
SELECT COUNT(1)
FROM INFORMATION_SCHEMA.TABLES
WHERE TABLE_NAME IN ('Parametros_tb', 'Empresa')
", con))
                    {
                        // A 10-second command timeout keeps each check short.
                        cmd.CommandTimeout = 10;

                        int qtdTabelas = Convert.ToInt32(cmd.ExecuteScalar());

                        if (qtdTabelas >= 2)
                        {
                            AdicionarLog("SQL Server disponível. Iniciando rotinas.", "SUCESSO");
                            return true;
                        }

                        AdicionarLog("SQL conectou, mas tabelas principais ainda não foram localizadas.", "AVISO");
                    }
                }
                catch (Exception ex)
                {
                    AdicionarLog("SQL ainda indisponível: " + ex.Message, "AVISO");
                }

                Thread.Sleep(15000);
            }

            AdicionarLog("SQL Server não ficou disponível dentro do tempo limite. Tarefas será encerrado.", "ERRO");
            return false;
        }
        #endregion

        /// <summary>
        /// Application.Exit closes the open forms, which raises Menu_FormClosing and so cancels the
        /// price-lookup task.
        /// </summary>
        private void btnFechar_Click(object sender, EventArgs e)
        {
            // Fecha toda a aplicação
            Application.Exit();
        }

        /// <summary>
        /// Runs on the UI thread, so the window does not respond until every company's report has
        /// been sent.
        /// </summary>
        private void btnEnviarRelatorios_Click(object sender, EventArgs e)
        {
            enviarRelatorios();
        }

        private void panelControls_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panelStatus_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panelMain_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panelTop_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
