/*
 * Finds, downloads and silently runs the newest setup program from an FTP folder, showing each
 * step in a four-step window that replaces the system's programs and then starts the main one.
 * Load calls AtualizarAsync, which first checks whether this executable sits inside the system
 * folder; if so, it copies itself to a temporary folder, starts that copy with its own process id
 * and closes. The copy waits for that parent to exit, lists the server folder, picks the highest
 * version, and downloads it on a worker thread while progress reaches the window through Progress.
 * It then closes or kills the system's programs, runs the installer and waits for it, deletes the
 * setup and opens the main program. The flags ocupado, instalando and podeFechar, together with
 * cancelamento, decide what the action button, the close button and window closing do at each
 * moment.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace Atualizador {
    public partial class Atualizacao : Form {
        /// <summary>
        /// File URLs are built by appending the escaped file name to this value, so it is expected
        /// to end with a slash; the literal is used only when the setting is absent.
        /// </summary>
        private readonly string ServidorFtp =
            System.Configuration.ConfigurationManager.AppSettings["ServidorFtp"]
            ?? "ftp://atualizacoes.example/Versao/";
        /// <summary>
        /// Both constants are passed by CriarRequisicao as the credentials of every FTP request.
        /// </summary>
        private const string UsuarioFtp = "FTP_USUARIO";
        private const string SenhaFtp = "FTP_SENHA";
        /// <summary>
        /// The single root used to decide whether to relaunch, to choose which processes to close,
        /// to find Principal.exe and to remove a setup copy left beside the installed files.
        /// </summary>
        private const string PastaSistema = @"C:\ObvaNo";
        /// <summary>
        /// Created fresh for each run in AtualizarAsync, then disposed and set to null in its
        /// finally block. The click and closing handlers call Cancel only while ocupado is true,
        /// which is when it exists.
        /// </summary>
        private CancellationTokenSource cancelamento;
        /// <summary>
        /// True for the whole of one run; it blocks a second concurrent run and turns the action
        /// button into a cancel button.
        /// </summary>
        private bool ocupado;
        /// <summary>
        /// True from the installer launch until the run ends; while set, cancel requests and window
        /// closing are ignored, because the installer cannot be stopped midway.
        /// </summary>
        private bool instalando;
        /// <summary>
        /// Set just before each deliberate Close so that FormClosing lets the window close even
        /// though ocupado is still true.
        /// </summary>
        private bool podeFechar;
        private string pastaTrabalho;
        /// <summary>
        /// Stays null until the work folder exists, so an early failure never shows the log link.
        /// </summary>
        private string arquivoLog;
        /// <summary>
        /// Process names without the .exe extension, as GetProcessesByName expects; a match is
        /// closed only when its executable lies under PastaSistema.
        /// </summary>
        private readonly string[] programas = {
            "Principal", "Consumer", "Painel", "Ferramentas",
            "SuporteCliente"
        };
        private readonly Color turquesa = Color.FromArgb(1, 150, 170);
        private readonly Color azul = Color.FromArgb(21, 100, 148);
        /// <summary>
        /// Only builds the controls; the update starts in the Load handler.
        /// </summary>
        public Atualizacao() { InitializeComponent(); }

        /// <summary>
        /// An async void handler; AtualizarAsync shows its own failures in the window, so nothing
        /// waits on this task.
        /// </summary>
        private async void Form1_Load(object sender, EventArgs e) {
            await AtualizarAsync();
        }

        /// <summary>
        /// Returns true when a temporary copy was started and the caller must close; returns false
        /// when already running outside the system folder. A separator is appended to the folder
        /// before the prefix test, so a system folder C:\App becomes C:\App\ and a sibling folder
        /// C:\AppOld\ does not match, while BaseDirectory of C:\App\ itself does.
        /// </summary>
        private bool ReabrirForaDaPastaDoSistema() {
            string pastaAtual = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            string pastaDestino = Path.GetFullPath(PastaSistema)
                .TrimEnd('\\') + "\\";
            if (!pastaAtual.StartsWith(
                pastaDestino, StringComparison.OrdinalIgnoreCase))
                return false;

            // The copy is started as a separate process, so the running assembly must be an
            // executable; any other host stops the run with an error.
            string executavel = Assembly.GetExecutingAssembly().Location;
            if (!string.Equals(
                Path.GetExtension(executavel), ".exe",
                StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException(
                    "Compile o atualizador como aplicativo Windows Forms .NET Framework.");

            // A fresh Guid-named folder per launch means the executable copy never collides with
            // an earlier relaunch, so File.Copy needs no overwrite there.
            string pastaTemporaria = Path.Combine(
                Path.GetTempPath(), "ObvaNo",
                "Atualizador-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pastaTemporaria);
            string executavelTemporario = Path.Combine(
                pastaTemporaria, Path.GetFileName(executavel));
            File.Copy(executavel, executavelTemporario);
            // The configuration is copied so that the relaunched copy reads the same settings,
            // including the server address.
            if (File.Exists(executavel + ".config"))
                File.Copy(executavel + ".config", executavelTemporario + ".config");

            // The libraries beside the executable are copied too, so the copy loads its
            // dependencies from the temporary folder and the system folder is no longer held open.
            foreach (string dll in Directory.GetFiles(pastaAtual, "*.dll")) {
                File.Copy(dll, Path.Combine(
                    pastaTemporaria, Path.GetFileName(dll)), true);
            }

            // The child receives this id and waits in AguardarPaiAsync until this process has
            // exited, before anything is downloaded or replaced.
            int pidAtual;
            using (Process atual = Process.GetCurrentProcess()) {
                pidAtual = atual.Id;
            }
            var inicio = new ProcessStartInfo {
                FileName = executavelTemporario,
                WorkingDirectory = pastaTemporaria,
                Arguments = "--aguardar-pai=" + pidAtual,
                UseShellExecute = true
            };
            // With shell execute, Start can return null; that is treated as failure. Disposing the
            // Process object only releases the handle, and the child keeps running.
            using (Process novo = Process.Start(inicio)) {
                if (novo == null)
                    throw new InvalidOperationException(
                        "Não foi possível iniciar a cópia temporária.");
            }
            return true;
        }

        /// <summary>
        /// Returns at once when the argument is absent or not a number, or when GetProcessById
        /// throws because no process has that id. For --aguardar-pai=4120, it polls process 4120
        /// every 250 ms until it has exited; cancelling raises OperationCanceledException.
        /// </summary>
        private async Task AguardarPaiAsync(CancellationToken token) {
            string argumento = Environment.GetCommandLineArgs()
                .FirstOrDefault(a => a.StartsWith(
                    "--aguardar-pai=", StringComparison.Ordinal));
            int pidPai;
            if (argumento == null || !int.TryParse(
                argumento.Substring("--aguardar-pai=".Length), out pidPai))
                return;

            Process pai;
            try {
                pai = Process.GetProcessById(pidPai);
            } catch (ArgumentException) {
                return;
            }
            using (pai) {
                while (!pai.HasExited) {
                    token.ThrowIfCancellationRequested();
                    await Task.Delay(250, token);
                }
            }
        }

        /// <summary>
        /// Runs one complete update and ignores calls while another run is in progress. Every
        /// failure or cancellation ends in MostrarErro with the retry button, and success ends with
        /// Close; the finally block resets the flags for the next attempt.
        /// </summary>
        private async Task AtualizarAsync() {
            if (ocupado) return;
            ocupado = true;
            instalando = false;
            podeFechar = false;
            cancelamento = new CancellationTokenSource();
            CancellationToken token = cancelamento.Token;
            btnAcao.Text = "Cancelar";
            btnAcao.Enabled = true;
            btnFechar.Enabled = true;
            lnkLog.Visible = false;
            arquivoLog = null;
            lblTransferencia.ForeColor = Color.FromArgb(72, 105, 115);
            try {
                // The relaunch path closes the window. podeFechar is set first because ocupado is
                // still true, and FormClosing would otherwise cancel the close.
                if (ReabrirForaDaPastaDoSistema()) {
                    podeFechar = true;
                    Close();
                    return;
                }

                // Each run gets its own work folder, so a retry never meets a partial download or
                // an old log from an earlier attempt.
                pastaTrabalho = Path.Combine(Path.GetTempPath(),
                    "ObvaNo", "Atualizacao-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(pastaTrabalho);
                arquivoLog = Path.Combine(pastaTrabalho, "instalacao.log");

                Etapa(0, "Preparando atualização",
                    "Conectando ao servidor para consultar a versão disponível.");
                // Only the relaunched copy carries the argument, so in any other run this returns
                // immediately.
                await AguardarPaiAsync(token);
                // The listing runs on the thread pool so the window stays responsive; it returns a
                // bare file name.
                string nome = await Task.Run(() => BuscarInstalador(token), token);
                // Shows the version part of the name: the fixed setup prefix is removed from the
                // name without extension, and a name like that prefix followed by 26.10.04 shows
                // 26.10.04.
                lblVersao.Text = "PACOTE  " + Path.GetFileNameWithoutExtension(nome)
                    .Replace("SetupObvaNo", "").Trim();
                string destino = Path.Combine(pastaTrabalho, nome);

                Etapa(1, "Baixando nova versão",
                    "O download está em andamento. Aguarde a transferência dos arquivos.");
                // Progress captures the window's synchronization context here, so
                // AtualizarDownload runs on the UI thread even though Baixar reports from a worker
                // thread.
                var progresso = new Progress<ProgressoDownload>(AtualizarDownload);
                await Task.Run(() => Baixar(nome, destino, progresso, token), token);
                // Checks again after the stage, so a cancel that arrives just as the stage
                // finishes still stops the run before the next step.
                token.ThrowIfCancellationRequested();

                // Step index 2 highlights the third step label while the system's programs are
                // being closed.
                Etapa(2, "Preparando o fechamento dos aplicativos",
                    "Fechando os aplicativos antes de iniciar a instalação.");
                await AguardarProgramasAsync(token);
                token.ThrowIfCancellationRequested();

                // From here the run cannot be cancelled: both buttons are disabled, instalando
                // makes the handlers ignore requests, and InstalarAsync takes no token.
                instalando = true;
                btnAcao.Enabled = false;
                btnFechar.Enabled = false;
                Etapa(3, "Instalando atualização",
                    "Aguarde a conclusão. Podem aparecer solicitações do Windows ou do instalador.");
                lblPercent.Text = "Em andamento";
                lblTransferencia.Text = "Instalação silenciosa • não desligue o computador";
                int codigo = await InstalarAsync(destino);
                // 0 is success, and 3010 is the exit code the installer is told to use when a
                // restart is needed, so it also counts as success. Any other code fails the run,
                // and the log link appears.
                if (codigo != 0 && codigo != 3010)
                    throw new InvalidOperationException(
                        "O instalador não concluiu a atualização. Código de retorno: "
                        + codigo + ".\n\nConsulte o log para obter os detalhes.");
                lblStatus.Text = "Finalizando atualização";
                lblDetalhe.Text = "Removendo o instalador baixado...";
                // The await yields to the message loop so the new text is drawn before the
                // deletion, which runs on the UI thread.
                await Task.Delay(100);
                ApagarSetupBaixado(destino);
                Etapa(4, "Atualização concluída",
                    codigo == 3010
                        ? "A instalação terminou. Reinicie o Windows antes de utilizar o sistema."
                        : "A nova versão foi instalada. Abrindo o sistema...");
                // A fixed value stops the animation timer and fills the bar completely.
                DefinirProgresso(false, 100);
                lblPercent.Text = "Concluído";
                if (codigo == 3010) {
                    lblTransferencia.Text = "Reinicialização necessária";
                    MessageBox.Show(this,
                        "A atualização foi instalada. Reinicie o Windows antes de abrir o ObvaNo.",
                        "Atualização concluída", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                } else {
                    lblStatus.Text = "Abrindo o ObvaNo";
                    lblTransferencia.Text = "Iniciando o sistema...";
                    await Task.Delay(200);
                    AbrirPrincipal();
                    // The pause keeps the final status visible for a moment after the main program
                    // is launched, before the window closes.
                    await Task.Delay(500);
                }
                // ocupado is still true until the finally block, so podeFechar is needed for this
                // Close to pass FormClosing.
                podeFechar = true;
                Close();
            } catch (OperationCanceledException) {
                // Cancellation can only happen before instalando is set, so the installer has not
                // run at this point.
                MostrarErro("Atualização cancelada",
                    "A instalação não foi iniciada. Clique em Tentar novamente quando desejar continuar.");
            } catch (Exception erro) {
                // An abort triggered by cancelling can surface as another exception type, such as
                // a stream error during the download. These are reported as a cancellation unless
                // the installation had already begun.
                if (token.IsCancellationRequested && !instalando) {
                    MostrarErro("Atualização cancelada",
                        "A instalação não foi iniciada. Clique em Tentar novamente quando desejar continuar.");
                } else {
                    MostrarErro("Não foi possível concluir", erro.Message);
                }
            } finally {
                // After a successful Close the form may already be disposed, so controls are only
                // touched when it still exists.
                ocupado = false;
                instalando = false;
                if (!IsDisposed && !Disposing) {
                    btnAcao.Enabled = true;
                    btnFechar.Enabled = true;
                }
                // Set to null after disposal; the handlers only use it while ocupado is true, and
                // each new run creates another.
                if (cancelamento != null) {
                    cancelamento.Dispose();
                    cancelamento = null;
                }
            }
        }
        /// <summary>
        /// Shared settings for every FTP call: binary transfer, passive mode, a new connection per
        /// request, and 30-second limits for the response and for each read or write.
        /// </summary>
        private FtpWebRequest CriarRequisicao(string url, string metodo) {
            var requisicao = (FtpWebRequest)WebRequest.Create(url);
            requisicao.Credentials = new NetworkCredential(
                UsuarioFtp, SenhaFtp);
            requisicao.Method = metodo;
            requisicao.UseBinary = true;
            requisicao.UsePassive = true;
            requisicao.KeepAlive = false;
            requisicao.Timeout = 30000;
            requisicao.ReadWriteTimeout = 30000;
            return requisicao;
        }
        /// <summary>
        /// Lists the server folder and keeps only .exe names containing the setup prefix, in any
        /// letter case. A line such as Versao/name.exe is cut to name.exe, because slashes are
        /// turned into backslashes before GetFileName.
        /// </summary>
        private string BuscarInstalador(CancellationToken token) {
            var requisicao = CriarRequisicao(ServidorFtp, WebRequestMethods.Ftp.ListDirectory);
            var candidatos = new List<string>();
            try {
                // The registration aborts the request when cancelled, so GetResponse or ReadLine
                // throws WebException. The catch then converts that into
                // OperationCanceledException, and any other WebException is rethrown as it was.
                using (CancellationTokenRegistration registro = token.Register(
                    () => requisicao.Abort()))
                using (var resposta = (FtpWebResponse)requisicao.GetResponse())
                using (var leitor = new StreamReader(resposta.GetResponseStream())) {
                    string linha;
                    while ((linha = leitor.ReadLine()) != null) {
                        token.ThrowIfCancellationRequested();
                        string nome = Path.GetFileName(
                            linha.Trim().Replace('/', '\\'));
                        bool arquivoExe = string.Equals(
                            Path.GetExtension(nome), ".exe",
                            StringComparison.OrdinalIgnoreCase);
                        bool setupObvaNo = nome.IndexOf(
                            "SetupObvaNo",
                            StringComparison.OrdinalIgnoreCase) >= 0;
                        if (arquivoExe && setupObvaNo)
                            candidatos.Add(nome);
                    }
                }
            } catch (WebException) {
                token.ThrowIfCancellationRequested();
                throw;
            }
            // An empty folder, or one without matching names, stops the run with an error that the
            // window displays.
            if (candidatos.Count == 0)
                throw new InvalidOperationException(
                    "Nenhum instalador SetupObvaNo*.exe foi encontrado no servidor.");
            // A single candidate is accepted even without a readable version. With several, one
            // unversioned name makes the order unreliable, so the run stops.
            var versionados = candidatos.Select(
                nome => new { Nome = nome, Versao = LerVersao(nome) }).ToList();
            if (versionados.Any(p => p.Versao == null) && versionados.Count > 1)
                throw new InvalidOperationException(
                    "Existem instaladores sem versão reconhecível. Use nomes como SetupObvaNo 26.10.04.exe.");
            // Compares Version values rather than text, so 26.10.4 beats 26.9.1 although 26.9.1
            // would sort higher as a string. Equal versions fall back to the name in ordinal,
            // case-insensitive order, and the first entry is taken.
            return versionados
                .OrderByDescending(p => p.Versao)
                .ThenBy(p => p.Nome, StringComparer.OrdinalIgnoreCase)
                .First().Nome;
        }
        /// <summary>
        /// Takes the first run of two to four dot-separated numbers, so a name ending in
        /// 26.10.04.exe gives 26.10.4. It returns null when nothing matches or the parse fails, for
        /// example when a part is too large for an int.
        /// </summary>
        private static Version LerVersao(string nome) {
            Match comum = Regex.Match(nome, @"\d+\.\d+(?:\.\d+){0,2}");
            Version versao;
            return comum.Success && Version.TryParse(comum.Value, out versao)
                ? versao : null;
        }
        /// <summary>
        /// First asks for the file size and accepts a failure there unless the run was cancelled,
        /// leaving total at -1. It then downloads into destino plus .download and renames the file
        /// only after the byte count checks out; the finally block removes the partial file
        /// whenever the rename did not happen.
        /// </summary>
        private void Baixar(string nome, string destino,
                             IProgress<ProgressoDownload> progresso,
                             CancellationToken token) {
            // Escaping turns characters such as spaces into percent codes, so names with spaces
            // form a valid URL.
            string urlArquivo = ServidorFtp + Uri.EscapeDataString(nome);
            long total = -1;
            var consulta = CriarRequisicao(urlArquivo, WebRequestMethods.Ftp.GetFileSize);
            try {
                using (CancellationTokenRegistration registro = token.Register(
                    () => consulta.Abort()))
                using (var resposta = (FtpWebResponse)consulta.GetResponse())
                    total = resposta.ContentLength;
            } catch (WebException) {
                token.ThrowIfCancellationRequested();
            }

            string temporario = destino + ".download";
            var requisicao = CriarRequisicao(urlArquivo,
                WebRequestMethods.Ftp.DownloadFile);
            try {
                using (CancellationTokenRegistration registro = token.Register(
                    () => requisicao.Abort()))
                using (var resposta = (FtpWebResponse)requisicao.GetResponse())
                using (Stream entrada = resposta.GetResponseStream())
                using (Stream saida = new FileStream(
                    temporario, FileMode.CreateNew, FileAccess.Write)) {
                    if (total < 0 && resposta.ContentLength > 0)
                        total = resposta.ContentLength;
                    byte[] buffer = new byte[64 * 1024];
                    long recebido = 0;
                    // Starting at -150 makes the first chunk report at once, since 0 minus -150
                    // already reaches the 150 ms gap.
                    long ultimoInforme = -150;
                    var medidor = Stopwatch.StartNew();
                    int lido;
                    while ((lido = entrada.Read(buffer, 0, buffer.Length)) > 0) {
                        token.ThrowIfCancellationRequested();
                        saida.Write(buffer, 0, lido);
                        recebido += lido;
                        // Reports at most about every 150 ms. The speed divides the bytes received
                        // by at least 0.1 s, so 1,048,576 bytes after 0.05 s gives 10,485,760
                        // bytes per second instead of an inflated figure.
                        if (medidor.ElapsedMilliseconds - ultimoInforme >= 150) {
                            double bytesSegundo = recebido
                                / Math.Max(medidor.Elapsed.TotalSeconds, 0.1);
                            progresso.Report(new ProgressoDownload(
                                recebido, total, bytesSegundo));
                            ultimoInforme = medidor.ElapsedMilliseconds;
                        }
                    }
                    token.ThrowIfCancellationRequested();
                    // A known size must match exactly. An unknown size (-1) only rejects an empty
                    // transfer.
                    if (recebido == 0 || (total >= 0 && recebido != total))
                        throw new IOException(
                            "O download terminou incompleto. Tente novamente.");
                    // A final report with the exact count sets the bar to its end value; a speed
                    // of 0 marks it as the closing report.
                    progresso.Report(new ProgressoDownload(recebido, total, 0));
                }
                // The streams are already closed here, so the completed file can be renamed to the
                // name the installer step uses.
                File.Move(temporario, destino);
            } catch (WebException) {
                token.ThrowIfCancellationRequested();
                throw;
            } finally {
                // Cleanup failures are swallowed so that they never replace the exception that
                // ended the download.
                try {
                    if (File.Exists(temporario)) File.Delete(temporario);
                } catch (IOException) {
                } catch (UnauthorizedAccessException) {
                }
            }
        }
        /// <summary>
        /// Reports are posted to the UI thread asynchronously, so one can arrive after the step has
        /// changed. The status text check drops it so it cannot overwrite the next step.
        /// </summary>
        private void AtualizarDownload(ProgressoDownload progresso) {
            if (!(ocupado && !instalando && lblStatus.Text == "Baixando nova versão"))
                return;
            if (progresso.Total > 0) {
                // For example, 30 MB of 120 MB gives 25. The value is capped at 100 in case more
                // bytes arrive than announced; without a size, the bar animates and only the count
                // is shown.
                int percentual = (int)Math.Min(100,
                    progresso.Recebido * 100.0 / progresso.Total);
                DefinirProgresso(false, percentual);
                lblPercent.Text = percentual + "%";
                lblTransferencia.Text = Mb(progresso.Recebido)
                    + " de " + Mb(progresso.Total)
                    + " • " + Mb((long)progresso.BytesSegundo) + "/s";
            } else {
                DefinirProgresso(true, 0);
                lblPercent.Text = "Baixando";
                lblTransferencia.Text = Mb(progresso.Recebido) + " recebidos";
            }
        }
        /// <summary>
        /// Uses binary megabytes with two decimals in the current culture's format, so 1,572,864
        /// bytes show as 1.50 MB.
        /// </summary>
        private static string Mb(long bytes) {
            return (bytes / 1024.0 / 1024.0).ToString("N2") + " MB";
        }
        /// <summary>
        /// Returns live processes from the name list whose executable is under PastaSistema,
        /// leaving out this process. The caller owns and must dispose the returned objects.
        /// Instances that are not kept are disposed in the inner finally, and if an error escapes,
        /// the kept ones are disposed too.
        /// </summary>
        private List<Process> ObterProgramasDoSistema() {
            var processos = new List<Process>();
            string pasta = Path.GetFullPath(PastaSistema).TrimEnd(
                Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                + Path.DirectorySeparatorChar;
            int pidAtual;
            using (Process atual = Process.GetCurrentProcess())
                pidAtual = atual.Id;
            try {
                foreach (string nome in programas) {
                    Process[] instancias = Process.GetProcessesByName(nome);
                    try {
                        foreach (Process processo in instancias) {
                            if (processo.Id == pidAtual || processo.HasExited)
                                continue;
                            string caminho;
                            try {
                                // Reading MainModule fails when the process has just exited, which
                                // is skipped, or when access is denied, which becomes a message
                                // telling the user to close the program or run as administrator.
                                caminho = processo.MainModule.FileName;
                            } catch (InvalidOperationException) {
                                if (processo.HasExited) continue;
                                throw;
                            } catch (System.ComponentModel.Win32Exception erro) {
                                if (processo.HasExited) continue;
                                throw new InvalidOperationException(
                                    "Não foi possível verificar o caminho de "
                                    + nome + ".exe (PID " + processo.Id
                                    + "). Feche esse aplicativo manualmente ou execute o atualizador como administrador."
                                    + " Detalhes: " + erro.Message, erro);
                            }
                            if (Path.GetFullPath(caminho).StartsWith(
                                pasta, StringComparison.OrdinalIgnoreCase))
                                processos.Add(processo);
                        }
                    } finally {
                        foreach (Process processo in instancias)
                            if (!processos.Contains(processo)) processo.Dispose();
                    }
                }
                return processos;
            } catch {
                foreach (Process processo in processos) processo.Dispose();
                throw;
            }
        }
        /// <summary>
        /// Polls every 200 ms. Exit is checked before the deadline, so processes that end on the
        /// last poll still return true; false means some are still running after tempoMs.
        /// </summary>
        private async Task<bool> AguardarSaidaAsync(List<Process> processos,
                                                    int tempoMs,
                                                    CancellationToken token) {
            var tempo = Stopwatch.StartNew();
            while (true) {
                token.ThrowIfCancellationRequested();
                if (processos.All(p => p.HasExited)) return true;
                if (tempo.ElapsedMilliseconds >= tempoMs) return false;
                await Task.Delay(200, token);
            }
        }
        /// <summary>
        /// Closes the system's programs in stages: it asks each main window to close, waits 10 s,
        /// kills whatever remains, and waits another 5 s. After that it scans again, so a program
        /// that restarted itself stops the run before the installer starts.
        /// </summary>
        private async Task AguardarProgramasAsync(CancellationToken token) {
            var processos = await Task.Run(() =>
                ObterProgramasDoSistema(), token);
            try {
                token.ThrowIfCancellationRequested();
                if (processos.Count == 0) return;
                lblStatus.Text = "Fechando os aplicativos do ObvaNo";
                lblDetalhe.Text = "Solicitando o fechamento dos aplicativos. "
                    + "Salve seu trabalho: os que permanecerem abertos serão encerrados à força após 10 segundos.";
                lblPercent.Text = "Fechando";
                lblTransferencia.Text = "Aguardando o fechamento normal...";
                foreach (Process processo in processos) {
                    token.ThrowIfCancellationRequested();
                    try {
                        // A Win32Exception here is ignored, because the kill stage that follows
                        // handles any program that did not close.
                        if (!processo.HasExited) processo.CloseMainWindow();
                    } catch (InvalidOperationException) {
                        if (!processo.HasExited) throw;
                    } catch (System.ComponentModel.Win32Exception) {
                    }
                }
                if (!await AguardarSaidaAsync(processos, 10000, token)) {
                    lblDetalhe.Text = "Encerrando os aplicativos que permaneceram abertos para liberar a instalação.";
                    lblTransferencia.Text = "Confirmando a liberação dos processos...";
                    foreach (Process processo in processos) {
                        token.ThrowIfCancellationRequested();
                        if (processo.HasExited) continue;
                        // The PID text is built first, because ProcessName throws once the process
                        // has exited, and the message still needs an identification.
                        string identificacao = "PID " + processo.Id;
                        try {
                            identificacao = processo.ProcessName + ".exe (" + identificacao + ")";
                            processo.Kill();
                        } catch (InvalidOperationException) {
                            if (!processo.HasExited) throw;
                        } catch (System.ComponentModel.Win32Exception erro) {
                            if (processo.HasExited) continue;
                            throw new InvalidOperationException(
                                "Não foi possível encerrar " + identificacao
                                + ". Feche o aplicativo manualmente ou execute o atualizador como administrador. "
                                + "A instalação não foi iniciada. Detalhes: " + erro.Message, erro);
                        }
                    }
                    if (!await AguardarSaidaAsync(processos, 5000, token))
                        throw new InvalidOperationException(
                            "Alguns aplicativos não terminaram após o comando de encerramento. "
                            + "Feche-os pelo Gerenciador de Tarefas e tente novamente. A instalação não foi iniciada.");
                }
            } finally {
                foreach (Process processo in processos) processo.Dispose();
            }

            // The first list is disposed by now; a fresh scan finding anything alive means a
            // program opened again during the closing stage.
            var restantes = await Task.Run(() =>
                ObterProgramasDoSistema(), token);
            try {
                token.ThrowIfCancellationRequested();
                if (restantes.Any(p => !p.HasExited))
                    throw new InvalidOperationException(
                        "Um aplicativo do ObvaNo voltou a abrir durante a atualização. "
                        + "Desative sua reinicialização automática e tente novamente. A instalação não foi iniciada.");
            } finally {
                foreach (Process processo in restantes) processo.Dispose();
            }
        }
        private async Task<int> InstalarAsync(string executavel) {
            // The log path is quoted because the temporary folder may contain spaces. The restart
            // code passed here is the 3010 that AtualizarAsync accepts as success.
            string argumentos =
                "/VERYSILENT /SP- /NORESTART /RESTARTEXITCODE=3010" +
                " /NOCLOSEAPPLICATIONS /NORESTARTAPPLICATIONS" +
                " /LOG=\"" + arquivoLog + "\"";
            var inicio = new ProcessStartInfo {
                FileName = executavel,
                WorkingDirectory = pastaTrabalho,
                Arguments = argumentos,
                UseShellExecute = true
            };
            using (Process processo = Process.Start(inicio)) {
                if (processo == null)
                    throw new InvalidOperationException(
                        "O instalador não foi iniciado.");
                while (!processo.HasExited) await Task.Delay(400);
                return processo.ExitCode;
            }
        }
        /// <summary>
        /// Shows the stage and restarts the animated bar unless it is already moving. Earlier
        /// labels get a check mark, labels up to the current one turn turquoise, and the current
        /// one gets a tinted background. With etapa 2, Consultar and Baixar are checked, 3
        /// Verificar is highlighted and 4 Instalar stays grey; with etapa 4, all four are checked
        /// and none is highlighted.
        /// </summary>
        private void Etapa(int etapa, string titulo, string detalhe) {
            lblStatus.Text = titulo;
            lblDetalhe.Text = detalhe;
            lblPercent.Text = "Aguarde";
            lblTransferencia.Text = "";
            DefinirProgresso(true, 0);
            System.Windows.Forms.Label[] rotulos = {
                lblEtapa1, lblEtapa2, lblEtapa3, lblEtapa4 };
            string[] nomes = { "Consultar", "Baixar", "Verificar", "Instalar" };
            for (int i = 0; i < rotulos.Length; i++) {
                rotulos[i].Text = (i < etapa ? "✓  " : (i + 1) + "  ") + nomes[i];
                rotulos[i].ForeColor = i <= etapa
                    ? turquesa : Color.FromArgb(125, 145, 150);
                rotulos[i].BackColor = i == etapa
                    ? Color.FromArgb(222, 246, 245)
                    : Color.FromArgb(240, 254, 253);
            }
        }
        /// <summary>
        /// Changes only the button text; the click handler chooses the retry action because ocupado
        /// is false by then. The log link appears only if the installer has written its log.
        /// </summary>
        private void MostrarErro(string titulo, string detalhe) {
            lblStatus.Text = titulo;
            lblDetalhe.Text = detalhe;
            DefinirProgresso(false, 0);
            lblPercent.Text = "Interrompido";
            lblTransferencia.Text = "A atualização precisa da sua atenção";
            lblTransferencia.ForeColor = azul;
            btnAcao.Text = "Tentar novamente";
            btnAcao.Enabled = true;
            btnFechar.Enabled = true;
            lnkLog.Visible = !string.IsNullOrEmpty(arquivoLog) && File.Exists(arquivoLog);
        }
        /// <summary>
        /// One button with three roles: while busy it requests cancellation, which AtualizarAsync
        /// reports when the current stage stops; after podeFechar it closes the window; otherwise
        /// it starts a new run. During installation it does nothing.
        /// </summary>
        private async void btnAcao_Click(object sender, EventArgs e) {
            if (instalando) return;
            if (ocupado) {
                cancelamento.Cancel();
                btnAcao.Enabled = false;
                lblStatus.Text = "Cancelando atualização";
                lblDetalhe.Text = "Aguarde a finalização da operação em andamento.";
                return;
            }
            if (podeFechar) {
                Close();
                return;
            }
            lnkLog.Visible = false;
            await AtualizarAsync();
        }
        private void btnFechar_Click(object sender, EventArgs e) {
            Close();
        }
        /// <summary>
        /// Closing goes through when a deliberate close is under way or when no run is active.
        /// During a run the close is always cancelled: silently while installing, otherwise after
        /// asking. The user can close once the run reports the cancellation.
        /// </summary>
        private void Atualizacao_FormClosing(object sender,
                                             FormClosingEventArgs e) {
            if (podeFechar || !ocupado) return;
            e.Cancel = true;
            if (instalando) return;
            DialogResult resposta = MessageBox.Show(this,
                "Deseja cancelar a atualização?",
                "ObvaNo", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (resposta == DialogResult.Yes) {
                cancelamento.Cancel();
                lblStatus.Text = "Cancelando atualização";
                lblDetalhe.Text = "Aguarde a finalização. Depois você poderá fechar esta janela.";
                btnAcao.Enabled = false;
            }
        }
        /// <summary>
        /// Opens the log with the program the shell associates with .log files; any failure is
        /// shown in a message box.
        /// </summary>
        private void lnkLog_LinkClicked(object sender,
                                        LinkLabelLinkClickedEventArgs e) {
            try {
                Process.Start(new ProcessStartInfo {
                    FileName = arquivoLog,
                    UseShellExecute = true
                });
            } catch (Exception erro) {
                MessageBox.Show(this, erro.Message, "Log da atualização");
            }
        }
        /// <summary>
        /// In animated mode, a 100-pixel block starts just off the left edge and the timer moves
        /// it. A call made while the animation is already running keeps its position instead of
        /// restarting it. In fixed mode, the value is clamped to 0 to 100, and 25 on the 496-pixel
        /// track gives a width of 124.
        /// </summary>
        private void DefinirProgresso(bool animado, int percentual) {
            if (animado && timerProgresso.Enabled) return;
            timerProgresso.Stop();
            if (animado) {
                pnlPreenchimento.Width = 100;
                pnlPreenchimento.Left = -100;
                progAtualizacao.AccessibleDescription = "Operação em andamento";
                timerProgresso.Start();
            } else {
                percentual = Math.Max(0, Math.Min(100, percentual));
                pnlPreenchimento.Left = 0;
                pnlPreenchimento.Width = (int)(
                    progAtualizacao.ClientSize.Width * percentual / 100.0);
                progAtualizacao.AccessibleDescription = percentual + "%";
            }
        }
        /// <summary>
        /// Each 28 ms tick moves the block 5 px. Once its left edge passes the track width it wraps
        /// to minus its own width, so a 100-pixel block takes 120 ticks, about 3.4 s, per sweep.
        /// </summary>
        private void timerProgresso_Tick(object sender, EventArgs e) {
            int proximaPosicao = pnlPreenchimento.Left + 5;
            pnlPreenchimento.Left = proximaPosicao > progAtualizacao.ClientSize.Width
                ? -pnlPreenchimento.Width : proximaPosicao;
        }
        /// <summary>
        /// A missing file or failed start throws, and AtualizarAsync shows it as an error even
        /// though the installation itself has finished.
        /// </summary>
        private void AbrirPrincipal() {
            string principal = Path.Combine(PastaSistema, "Principal.exe");
            if (!File.Exists(principal))
                throw new FileNotFoundException(
                    "A atualização terminou, mas o sistema não foi encontrado em:\n"
                    + principal, principal);
            var inicio = new ProcessStartInfo {
                FileName = principal,
                WorkingDirectory = PastaSistema,
                UseShellExecute = true,
                WindowStyle = ProcessWindowStyle.Normal
            };
            using (Process processo = Process.Start(inicio))
                if (processo == null)
                    throw new InvalidOperationException(
                        "A atualização terminou, mas não foi possível iniciar o sistema.");
        }
        /// <summary>
        /// Removes the downloaded setup and any file with the same name in the system folder.
        /// Distinct prevents deleting the same path twice, and failures only show a warning, so the
        /// update still counts as complete.
        /// </summary>
        private void ApagarSetupBaixado(string caminhoBaixado) {
            string copiaInstalada = Path.Combine(
                PastaSistema, Path.GetFileName(caminhoBaixado));
            string[] arquivos = { caminhoBaixado, copiaInstalada };
            foreach (string arquivo in arquivos.Distinct(
                StringComparer.OrdinalIgnoreCase)) {
                try {
                    if (File.Exists(arquivo)) File.Delete(arquivo);
                } catch (IOException erro) {
                    MessageBox.Show(this,
                        "A instalação terminou, mas não foi possível apagar o setup:\n\n"
                        + arquivo + "\n\n" + erro.Message, "Limpeza do instalador",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                } catch (UnauthorizedAccessException erro) {
                    MessageBox.Show(this,
                        "A instalação terminou, mas não há permissão para apagar o setup:\n\n"
                        + arquivo + "\n\n" + erro.Message, "Limpeza do instalador",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        /// <summary>
        /// An immutable snapshot passed from the download thread to the UI thread. Total is -1 when
        /// the size is unknown, and BytesSegundo is 0 in the final report.
        /// </summary>
        private sealed class ProgressoDownload {
            public readonly long Recebido;
            public readonly long Total;
            public readonly double BytesSegundo;
            public ProgressoDownload(long recebido, long total, double bytesSegundo) {
                Recebido = recebido;
                Total = total;
                BytesSegundo = bytesSegundo;
            }
        }
    }
}
