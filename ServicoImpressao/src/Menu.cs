/*
 * Runs as a tray-only Windows Forms print service that, 30 seconds after start, polls the
 * ServidorImpressao table on one background task and prints each pending row according to its
 * tipo. For each row, executa copies the row into instance fields and loads comanda, sale,
 * receivable and company data into more fields. It then calls a PrintDocument whose PrintPage
 * handler reads those same fields, so jobs run strictly one after another. Labels go either
 * through a saved EtiquetaModelo drawn with GDI+ and BarcodeLib, or through ACBrLib configured
 * from the hidden settings controls, which are touched only on the UI thread. Sequenced COMANDA,
 * DELIVERY and BALCÃO rows are marked Imprimiu = 'S', while the other handled rows are deleted;
 * log lines from any thread are queued under a lock, moved into the text box by a 250 ms UI timer,
 * and one cancellation token stops the waits and the loop at shutdown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ServicoImpressao;
using BarcodeLib;
using Comercial;

namespace ServicoImpressao
{
    /// <summary>
    /// Tray form that polls the ServidorImpressao table on a background task and prints each
    /// pending job. Every job's data lives in instance fields, so only one job can be handled at a
    /// time.
    /// </summary>
    public class Menu : Form
    {
        /// <summary>
        /// The controls are built before the duplicate check, so even a copy that is about to exit
        /// has already created its tray icon and its log timer. Nothing else is started here: the
        /// timer and the worker are both started later from Menu_Load, which the jaaberto flag
        /// keeps from doing anything in a duplicate copy.
        /// </summary>
        public Menu()
        {  
            InitializeComponent();           
            // Single-instance guard. Any other process with the same name counts, so a second copy
            // shows the message and exits. jaaberto is set first so that Menu_Load does nothing if
            // it still runs.
            string processName = Process.GetCurrentProcess().ProcessName;
            // The returned array includes the current process itself. A single running copy
            // therefore gets a length of 1, and only a second copy started while the first is
            // alive reaches the message below.
            Process[] processes = Process.GetProcessesByName(processName);
            if (processes.Length > 1)
            {
                // The message box blocks this copy until the user dismisses it, and only then is
                // the process ended. The first copy keeps running and polling the queue the whole
                // time.
                MessageBox.Show("Já existe um programa em execução, verifique ou reinicie o computador", "Erro"
                                 , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                jaaberto = true;
                // Exit ends the whole process with code 0 from inside the constructor, so this
                // copy never connects to the database and never reads or changes the print queue.
                Environment.Exit(0);

            }
        }

        /// <summary>
        /// This token is cancelled by FormClosing, btnFechar_Click and Dispose. The queue loop, the
        /// 10-second waits and the 30-second startup delay all watch it.
        /// </summary>
        private readonly CancellationTokenSource _cancelamento = new CancellationTokenSource();
        /// <summary>
        /// Guards only _logPendente and _logsDescartados, which the worker thread writes.
        /// _logVisivel and _caracteresLog are used only on the UI thread by the timer and
        /// LimparLog_Click, so they are not locked.
        /// </summary>
        private readonly object _travaLog = new object();
        /// <summary>
        /// Filled by RegistrarLog from any thread and drained by TimerLog_Tick, and always touched
        /// under _travaLog. It never holds more than 500 entries, because RegistrarLog drops the
        /// oldest one before adding a new one at that size.
        /// </summary>
        private readonly Queue<RegistroLog> _logPendente = new Queue<RegistroLog>();
        /// <summary>
        /// Mirrors, oldest first, exactly the lines shown in txtLog. The timer trims this queue and
        /// rebuilds the text from it, so the box never has to be parsed to find where a line
        /// starts.
        /// </summary>
        private readonly Queue<RegistroLog> _logVisivel = new Queue<RegistroLog>();
        /// <summary>
        /// Stays null when the window is closed during the 30-second startup wait, because Task.Run
        /// is then never reached. btnFechar_Click checks for null before awaiting it.
        /// </summary>
        private Task _tarefaServico;
        /// <summary>
        /// Set only by btnFechar_Click, after the worker has finished. Menu_FormClosing reads it to
        /// let that close through instead of turning it into a hide.
        /// </summary>
        private bool _permitirSair;
        /// <summary>
        /// Set by the first shutdown request. Later clicks on the button or on the tray item return
        /// at once, so the token is cancelled and the task awaited only once.
        /// </summary>
        private bool _encerrando;
        /// <summary>
        /// Running total of the characters in _logVisivel. It is updated on every enqueue and
        /// dequeue so the 200,000-character cap can be checked without rebuilding the text.
        /// </summary>
        private int _caracteresLog;
        /// <summary>
        /// Counts entries dropped from _logPendente while it was full. The next timer tick reports
        /// the count as one AVISO line and sets it back to zero.
        /// </summary>
        private int _logsDescartados;
        /// <summary>
        /// Written by the worker thread and read by the timer. volatile makes each tick see the
        /// latest state without taking the lock.
        /// </summary>
        private volatile string _estadoServico = "Inicializando";
        /// <summary>
        /// Maximum number of lines kept in _logVisivel. When a tick pushes the count over it, the
        /// oldest lines are removed first and the text box is rebuilt.
        /// </summary>
        private const int LimiteRegistrosLog = 1000;
        /// <summary>
        /// Also used as txtLog.MaxLength in InitializeComponent, so the box and the trim rule share
        /// one limit on characters.
        /// </summary>
        private const int LimiteCaracteresLog = 200000;

        /// <summary>
        /// One log line. InstanteUtc is used only for the 15-minute age check, so a local clock
        /// change does not keep lines or drop them early. Texto is the fully formatted line,
        /// newline included.
        /// </summary>
        private sealed class RegistroLog
        {
            public DateTime InstanteUtc;
            public string Texto;
        }

        /// <summary>
        /// Falls back to the system icon so the tray entry is always visible, even if the resource
        /// icon is missing. Then it starts the 250 ms timer that moves log lines into the text box.
        /// </summary>
        private void InicializarMonitoramento()
        {
            if (notifyTarefas.Icon == null) notifyTarefas.Icon = SystemIcons.Application;
            // The timer is started only here, after the single-instance check in Menu_Load, so a
            // duplicate copy never moves log lines into its text box.
            timerLog.Start();
        }

        /// <summary>
        /// Hides the form as soon as it is first shown, so the program starts as a tray icon only.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Menu_Load also hides the window; hiding again here covers the moment the form is
            // first displayed, which comes after Load has run.
            OcultarJanela();
        }

        /// <summary>
        /// Registra eventos em fila para não suspender o trabalho do POS. O timer descarrega
        /// em lote e mantém o diagnóstico restrito aos últimos 15 minutos e 1.000 registros.
        /// </summary>
        private void RegistrarLog(string nivel, string mensagem)
        {
            // A null message is logged as an empty text. Anything over 8,000 characters is cut so
            // a large exception dump cannot fill the 200,000-character view on its own.
            string conteudo = mensagem ?? "";
            // For example, a 12,000-character stack trace keeps its first 8,000 characters
            // followed by the marker, so one line is never more than about 8,020 characters plus
            // the prefix.
            if (conteudo.Length > 8000) conteudo = conteudo.Substring(0, 8000) + " [mensagem truncada]";

            // The UTC instant drives the 15-minute age check while the text carries local time for
            // reading. Both are taken when the line is created, not when the timer shows it, so a
            // line that waited in the pending queue shows its original time.
            RegistroLog registro = new RegistroLog
            {
                InstanteUtc = DateTime.UtcNow,
                Texto = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " [" + nivel + "] " + conteudo + Environment.NewLine
            };

            // Any thread may call this. Only the queue operation is locked, so the worker never
            // waits on the UI.
            lock (_travaLog)
            {
                // The pending queue is capped at 500. When it is full, the oldest entry is dropped
                // and counted, so memory stays bounded even if the UI timer is not running.
                if (_logPendente.Count >= 500)
                {
                    _logPendente.Dequeue();
                    _logsDescartados++;
                }
                _logPendente.Enqueue(registro);
            }
        }

        /// <summary>
        /// Runs on the UI thread, because it is a Windows Forms timer. It moves at most 100 pending
        /// lines per tick; at 250 ms per tick that is up to 400 lines per second. It then trims the
        /// visible log to 15 minutes, 1,000 entries and 200,000 characters.
        /// </summary>
        private void TimerLog_Tick(object sender, EventArgs e)
        {
            // Collects only the text added during this tick. It is used when the box can simply be
            // appended to instead of rebuilt.
            StringBuilder novos = new StringBuilder();
            // Becomes true as soon as any old line is trimmed, which forces the full rebuild of
            // the text below.
            bool precisaRecriar = false;
            // Cutoff for the 15-minute window. For example, at 10:30 UTC any line stamped before
            // 10:15 UTC is either skipped while moving or trimmed from the visible queue.
            DateTime limite = DateTime.UtcNow.AddMinutes(-15);

            // The lock covers only the transfer out of the pending queue. Trimming and the text
            // box update run after it is released, so RegistrarLog on the worker never waits for
            // the control to repaint.
            lock (_travaLog)
            {
                // The AVISO line goes straight into the visible queue, ahead of the pending lines,
                // so the user sees the gap before the lines that follow it.
                if (_logsDescartados > 0)
                {
                    RegistroLog aviso = new RegistroLog
                    {
                        InstanteUtc = DateTime.UtcNow,
                        Texto = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " [AVISO] " + _logsDescartados.ToString() + " registro(s) antigos descartados da fila de atualização." + Environment.NewLine
                    };
                    _logVisivel.Enqueue(aviso);
                    _caracteresLog += aviso.Texto.Length;
                    novos.Append(aviso.Texto);
                    _logsDescartados = 0;
                }

                // For example, 350 pending lines are moved over four ticks as 100, 100, 100 and
                // 50, about one second in all, which keeps each tick short on the UI thread.
                for (int i = 0; i < 100 && _logPendente.Count > 0; i++)
                {
                    RegistroLog registro = _logPendente.Dequeue();
                    // Lines that waited in the pending queue for more than 15 minutes are dropped
                    // here instead of being shown and trimmed again at once.
                    if (registro.InstanteUtc < limite) continue;
                    _logVisivel.Enqueue(registro);
                    _caracteresLog += registro.Texto.Length;
                    novos.Append(registro.Texto);
                }
            }

            // Trims from the oldest end while any limit is exceeded. The Count > 0 test keeps Peek
            // from being called on an empty queue.
            while (_logVisivel.Count > 0 && (_logVisivel.Count > LimiteRegistrosLog || _caracteresLog > LimiteCaracteresLog || _logVisivel.Peek().InstanteUtc < limite))
            {
                // For example, with 1,000 lines shown and 5 new ones added in this tick, the five
                // oldest are removed here and the text is then rebuilt once, not five times.
                _caracteresLog -= _logVisivel.Dequeue().Texto.Length;
                precisaRecriar = true;
            }

            // Lines can only be removed from the top by replacing the whole text. When nothing was
            // trimmed, appending is cheaper and keeps the current scroll behaviour.
            if (precisaRecriar)
            {
                // The capacity is the exact running character count, so building the replacement
                // text needs no growth of the buffer.
                StringBuilder visivel = new StringBuilder(_caracteresLog);
                foreach (RegistroLog registro in _logVisivel) visivel.Append(registro.Texto);
                // Setting Text replaces the whole content and resets the caret, which the block
                // below moves back to the end.
                txtLog.Text = visivel.ToString();
            }
            else if (novos.Length > 0) txtLog.AppendText(novos.ToString());

            // Moves the caret to the end so the newest line stays in view after either kind of
            // update.
            if (precisaRecriar || novos.Length > 0)
            {
                txtLog.SelectionStart = txtLog.TextLength;
                txtLog.SelectionLength = 0;
                txtLog.ScrollToCaret();
            }

            // Refreshed on every tick even when no line arrived, so a state change written by the
            // worker shows within about 250 ms.
            lblLog.Text = "Estado: " + _estadoServico + " | Log: últimos 15 minutos, até 1.000 registros / 200 mil caracteres.";
        }

        /// <summary>
        /// Called only from UI events, so _logVisivel can be cleared without the lock. The INFO
        /// line it adds shows up on the next tick.
        /// </summary>
        private void LimparLog_Click(object sender, EventArgs e)
        {
            // The pending queue is cleared under the lock because the worker may be adding to it
            // at this very moment.
            lock (_travaLog) { _logPendente.Clear(); _logsDescartados = 0; }
            _logVisivel.Clear();
            // The counter is reset together with the visible queue, so later trims compare the
            // 200,000 limit against the text that is really left in the box.
            _caracteresLog = 0;
            txtLog.Clear();
            RegistrarLog("INFO", "Log limpo manualmente.");
        }

        /// <summary>
        /// ShowInTaskbar is set before Show so the taskbar button comes back together with the
        /// window. Activate and BringToFront bring it in front of other windows.
        /// </summary>
        private void RestaurarJanela()
        {
            ShowInTaskbar = true;
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
            BringToFront();
        }

        /// <summary>
        /// Hiding does not touch the cancellation token, so the worker keeps polling and printing
        /// while only the tray icon is visible.
        /// </summary>
        private void OcultarJanela()
        {
            Hide();
            ShowInTaskbar = false;
        }

        private void Restaurar_Click(object sender, EventArgs e) { RestaurarJanela(); }
        /// <summary>
        /// Focus goes to the log box so the user can scroll or copy from it right after the window
        /// appears.
        /// </summary>
        private void AbrirLog_Click(object sender, EventArgs e) { RestaurarJanela(); txtLog.Focus(); }
        private void Ocultar_Click(object sender, EventArgs e) { OcultarJanela(); }

        private void Notify_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Right clicks are left to the ContextMenuStrip attached to the icon in
            // InitializeComponent, which offers the same restore, log and shutdown actions.
            if (e.Button == MouseButtons.Left) RestaurarJanela();
        }

        /// <summary>
        /// Minimising hides the window to the tray instead of leaving a taskbar button.
        /// </summary>
        private void Menu_Resize(object sender, EventArgs e)
        {
            // Resize also fires for normal and maximised changes; only the minimised state is
            // turned into a hide.
            if (WindowState == FormWindowState.Minimized) OcultarJanela();
        }

        /// <summary>Executa uma ação na interface sem chamar o controle depois do fechamento.</summary>
        private void NaInterface(Action acao)
        {
            // Once the form is disposed, any call from the worker throws
            // OperationCanceledException. ExecutarServicoProtegido treats that as the interface
            // being gone, not as a print failure.
            if (IsDisposed || Disposing) throw new OperationCanceledException();
            // Invoke is synchronous, so the worker waits until the UI thread has run the action. A
            // UI thread that is blocked therefore also blocks the queue.
            if (InvokeRequired) Invoke(acao); else acao();
        }

        /// <summary>Lê um valor de um controle por meio da thread da interface.</summary>
        /// <returns>Valor lido do controle informado.</returns>
        private T LerNaInterface<T>(Func<T> leitura)
        {
            // Same rule as NaInterface. Controls are read on the UI thread because the etiqueta
            // path reads combo and numeric values from the worker.
            if (IsDisposed || Disposing) throw new OperationCanceledException();
            // For example, LerNaInterface(() => (int)numericUpDownCopias.Value) gets the boxed int
            // back from Invoke as an object and unboxes it here to the requested type.
            return InvokeRequired ? (T)Invoke(leitura) : leitura();
        }

        /// <summary>Mantém o consumidor ativo com log objetivo em caso de falha inesperada.</summary>
        private void ExecutarServicoProtegido()
        {
            // Entry point of the background task. Any exception ends the loop for good; nothing
            // here restarts it, and the app has to be restarted.
            try
            {
                // Written on the worker thread; the next timer tick shows the new text in lblLog.
                _estadoServico = "Em execução";
                // executa returns normally only when the token is already set while it waits
                // between polls. Every other way out is an exception that one of the catch blocks
                // below handles.
                executa();
            }
            catch (OperationCanceledException)
            {
                // A cancellation after the token was set is a normal shutdown. Without the token,
                // the only source of OperationCanceledException is the interface checks, which
                // means the form went away.
                if (!_cancelamento.IsCancellationRequested)
                {
                    _estadoServico = "Interrompido";
                    RegistrarLog("ERRO", "Interface indisponível. O processamento foi interrompido.");
                }
            }
            catch (Exception erro)
            {
                _estadoServico = "Interrompido por erro";
                // codigo, tipo and impressora still hold the job being handled when the exception
                // was thrown, because executa keeps them in fields. They identify which queue row
                // failed.
                RegistrarLog("ERRO", "Falha no serviço. Código=" + codigo + "; tipo=" + tipo + "; impressora=" + impressora + Environment.NewLine + erro.ToString());
                RegistrarLog("AVISO", "Processamento interrompido. Verifique a fila e o spooler antes de reiniciar o aplicativo; o documento pode ter sido enviado parcialmente. O registro com falha não será confirmado nem excluído após a exceção.");
            }
            finally
            {
                // Each resource is released in its own try, so a failure in one still lets the
                // others run and gets logged.
                try { if (acbrEtq != null) acbrEtq.Dispose(); }
                catch (Exception erroAcbr) { RegistrarLog("ERRO", "Falha ao liberar ACBr: " + erroAcbr); }

                // Runs even when conectar inside executa failed, so the connection helper is
                // always asked to close before the task ends.
                try { conn.desconectar(); }
                catch (Exception erroConexao) { RegistrarLog("ERRO", "Falha ao desconectar: " + erroConexao); }

                // comando is the shared field command used for every update and delete in executa
                // and pontoImpressao, so it is released only once the loop is over.
                try { comando.Dispose(); }
                catch (Exception erroComando) { RegistrarLog("ERRO", "Falha ao liberar comando SQL: " + erroComando); }

                // The state becomes "Encerrado" only for a requested shutdown. After a failure it
                // keeps the "Interrompido" value set above.
                if (_cancelamento.IsCancellationRequested) _estadoServico = "Encerrado";
                // Logged on every way out, whether a normal shutdown or a failure, after the state
                // has been set above.
                RegistrarLog("INFO", "Processamento da fila finalizado.");
            }
        }

        /// <summary>
        /// Mantém a comunicação simples do Windows Forms, com um fluxo sequencial e sem
        /// processamento paralelo sobre a conexão ou o ACBr. O aguardo é interrompível pelo
        /// fechamento da janela através do token de cancelamento.
        /// </summary>
        private async void Menu_Load(object sender, EventArgs e)
        {
            // The second instance still gets a Load event before Environment.Exit takes effect.
            // This stops it from starting a worker.
            if (jaaberto) return;
            // Monitoring starts before the wait, so the startup line below and any early error
            // reach the log box while the program sits in the tray.
            InicializarMonitoramento();
            OcultarJanela();
            RegistrarLog("INFO", "Serviço iniciado. Aguardando 30 segundos antes de consultar a fila.");

            try
            {
                // Waits 30 seconds before the first poll. Closing the window during the wait
                // throws here and no worker is started.
                await Task.Delay(30000, _cancelamento.Token);
                // The whole queue runs on one thread pool task. _tarefaServico is kept so
                // btnFechar_Click can wait for the current job to finish before exiting.
                _tarefaServico = Task.Run(() => ExecutarServicoProtegido());
            }
            catch (OperationCanceledException) { /* Janela fechada antes da primeira consulta. */ }
        }
        /// <summary>
        /// Shared connection helper. Almost every query below calls desconectar and then conectar
        /// again; the methods rely on that pattern rather than keeping a connection open.
        /// </summary>
        Principal.Conexao conn = new Principal.Conexao();
        SqlCommand comando = new SqlCommand();
        Principal.BuscaParametros parametro = new Principal.BuscaParametros();
        /// <summary>
        /// Dynamic parameter lookups by name and company code, used for the print-station and
        /// decimal-places settings of each job.
        /// </summary>
        Principal.Classes.BuscaParametroDinamico pd = new Principal.Classes.BuscaParametroDinamico();
        /// <summary>
        /// Environment.CurrentDirectory is the process working directory when the form is built, so
        /// Parametros.ini is looked up there and not necessarily next to the executable.
        /// </summary>
        Principal.IniFile ini = new Principal.IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
        /// <summary>
        /// copia numbers the print-station copies within one pontoImpressao call, and
        /// impressaoPontoImpressao prints it as "CÓPIA".
        /// </summary>
        private int resultadoprodutos, copia = 0;
        /// <summary>
        /// Per-job state. executa and buscaComandaC fill these fields and the PrintPage handlers
        /// read them, so each job has to be fully printed before the next one is loaded.
        /// </summary>
        private string codigo, codcomandac, tipo, impressora, sequencia, codigoempresa, observacao, numerocomanda, enderecocliente, numeroenderecocliente, bairrocliente
                      , telefonecliente, observacaocliente, complementoenderecocliente, nomeClienteComanda, utilizapontoimpressao = "";

        /// <summary>
        /// One product line on a print-station ticket. Quantity is already formatted with three
        /// decimals.
        /// </summary>
        public class produtosPontoImpressao
        {
            public int codigopontoimpressao { get; set; }
            public string impressora { get; set; }
            public string descricaopontoimpressao { get; set; }
            public string codigoproduto { get; set; }
            public string quantidadeproduto { get; set; }
            public string observacaoproduto { get; set; }
            public string descricaoproduto { get; set; }
        }
        /// <summary>
        /// One ComandaD row. Numbers are kept as the database text and parsed again with
        /// float.Parse in the print handlers.
        /// </summary>
        public class produtosComanda
        {
            public int codigoproduto { get; set; }
            public string descricaoproduto { get; set; }
            public string observacaoproduto { get; set; }
            public string sequencia { get; set; }
            public string quantidade { get; set; }
            public string numerocomanda { get; set; }
            public string precovenda { get; set; }
            public string precototal { get; set; }
            public string complemento { get; set; }
            /// <summary>
            /// Filled from the Iten column. It is matched against Comandacomplemento.Item when
            /// complements are counted for the page height and printed under each item.
            /// </summary>
            public string itemProduto { get; set; }
            public string codVendedor { get; set; }

        }
        public class impressorasPontoImpressao
        {
            public int codigopontoimpressao { get; set; }
            public string impressora { get; set; }
        }
        /// <summary>
        /// One receivable of a sale. valor is already formatted with N2, and vencimento is the
        /// dd/mm/yyyy text produced by CONVERT style 103 in buscaReceber.
        /// </summary>
        public class contaReceber
        {
            public string tipoPagamento { get; set; }
            public string valor { get; set; }
            public string vencimento { get; set; }
            public string nomeCliente { get; set; }
        }
        /// <summary>
        /// One print station paired with one of its printers, as returned by buscaPontoImpressao; a
        /// station appears once per printer.
        /// </summary>
        public class pontosImpressao
        {
            public int codigo { get; set; }
            public string descricao { get; set; }
            public string impressora { get; set; }
        }
        /// <summary>
        /// One pending ServidorImpressao row. For tipo ETIQUETA, codcomandac holds the product code
        /// and numerocomanda holds the number of labels.
        /// </summary>
        public class listaImpressao
        {
            public string codigo { get; set; }
            public string codcomandac { get; set; }
            public string tipo { get; set; }
            public string impressora { get; set; }
            public string sequencia { get; set; }
            public string codigoempresa { get; set; }
            public string observacao { get; set; }
            public string numerocomanda { get; set; }
        }
        /// <summary>
        /// Created by executa when the worker starts and disposed in ExecutarServicoProtegido. It
        /// is null until the worker starts, which the dispose step checks before calling Dispose.
        /// </summary>
        private ACBrLib.ETQ.ACBrETQ acbrEtq;
        private SizeF dimensaoItenNr { get; set; }
        private SizeF dimensaoProduto { get; set; }
        private SizeF dimensaoCodigo { get; set; }
        private SizeF dimensaoValorUnit { get; set; }
        private SizeF dimensaoQtde { get; set; }
        private SizeF dimensaoOBservacao { get; set; }
        private SizeF dimensaoValorTotal { get; set; }
        private SizeF dimensaoOperador { get; set; }
        /// <summary>
        /// largura is only the starting width of each PrintPage handler's line rectangle; every
        /// handler then sets that width to 527 right away.
        /// </summary>
        int largura, altura;
        Font fonte;
        SolidBrush cor;
        /// <summary>
        /// Lines for the print station currently being printed. pontoImpressao clears and rebuilds
        /// it for each station just before Print, and impressaoPontoImpressao reads it while
        /// drawing.
        /// </summary>
        List<produtosPontoImpressao> lista = new List<produtosPontoImpressao>();
        /// <summary>
        /// Product lines of the current job. Each tipo replaces it before printing, and the
        /// PrintPage handlers read it, so it must not change until Print returns.
        /// </summary>
        List<produtosComanda> listaProdutosComanda = new List<produtosComanda>();
        /// <summary>
        /// Rows from the latest poll. executa walks it by index and copies each entry into the
        /// per-job fields before handling it.
        /// </summary>
        List<listaImpressao> listaImpressoes = new List<listaImpressao>();
        /// <summary>
        /// Receivables of the current sale. The comprovante, delivery and counter handlers read it
        /// to name the payment type and to list each payment.
        /// </summary>
        List<contaReceber> listaReceber = new List<contaReceber>();
        /// <summary>
        /// Raw text of QUANTIDADE_CASAS_DECIMAIS_QUANTIDADE for the current job; executa maps it to
        /// a .NET format in casasDecimaisProdutos.
        /// </summary>
        private string pdQuantidadeCasasDecimaisProdutos = "";
        /// <summary>
        /// .NET number format used for complement and delivery quantities. It is set from
        /// QUANTIDADE_CASAS_DECIMAIS_QUANTIDADE for each job.
        /// </summary>
        private string casasDecimaisProdutos = "N0";
        string visualiza = "";
        /// <summary>
        /// pagina and paginas_criadas are not used by the handlers shown.
        /// </summary>
        int y = 50, num_frase = 1, pagina = 0, paginas_criadas = 0;
        /// <summary>
        /// Sale code loaded by buscaVenda. It feeds buscaReceber and is printed on the non-fiscal
        /// receipt as the Venda line.
        /// </summary>
        private string codigoVendaC = "";
        /// <summary>
        /// Set by the constructor when another copy is running, and checked first in Menu_Load so
        /// that copy never starts the worker.
        /// </summary>
        private bool jaaberto = false;
        /// <summary>
        /// Trade name loaded by buscaDadosEmpresa and printed at the top of the bill and receipts.
        /// </summary>
        private string fantasiaemrpesa = "";
        /// <summary>
        /// Change text from buscaTrocoVenda, already with two decimals, printed on the delivery
        /// receipt after the Troco label.
        /// </summary>
        private string troco = "";

        /// <summary>
        /// Main queue loop. It reads every pending row, prints each one by its tipo, then marks it
        /// printed or deletes it, and polls again after 10 seconds.
        /// </summary>
        void executa()
        {
            RegistrarLog("INFO", "Conectando ao banco de dados.");
            // The shared command gets its connection once here; later statements still call
            // desconectar and conectar around each use.
            comando.Connection = conn.conectar();
            // One ACBr instance serves the whole worker run. inicializaACBR and SaveConfig
            // configure it again before each label pass, and Ativar and Desativar open and close
            // the port around it.
            acbrEtq = new ACBrLib.ETQ.ACBrETQ("", "");
            RegistrarLog("INFO", "Processamento da fila iniciado.");
            while (!_cancelamento.IsCancellationRequested)
            {
                // Cleared before every poll, so a failure in buscaImpressao cannot leave the
                // previous job's values in the error log.
                codigo = "";
                codcomandac = "";
                tipo = "";
                impressora = "";
                sequencia = "";
                codigoempresa = "";
                observacao = "";
                numerocomanda = "";
                // All pending rows are read in one query. Rows inserted while this batch prints
                // wait for the next poll, about 10 seconds after the batch ends.
                listaImpressoes = buscaImpressao();
                RegistrarLog("INFO", "Consulta da fila: " + listaImpressoes.Count.ToString() + " registro(s) pendente(s).");
                if (listaImpressoes.Count > 0)
                {
                    for (int i = 0; i < listaImpressoes.Count; i++)
                    {
                        // Cancellation is checked between jobs only. A job that has started is
                        // printed and marked before shutdown goes on.
                        _cancelamento.Token.ThrowIfCancellationRequested();
                        codigo = listaImpressoes[i].codigo;
                        codcomandac = listaImpressoes[i].codcomandac;
                        tipo = listaImpressoes[i].tipo;
                        impressora = listaImpressoes[i].impressora;
                        sequencia = listaImpressoes[i].sequencia;
                        codigoempresa = listaImpressoes[i].codigoempresa;
                        observacao = listaImpressoes[i].observacao;
                        numerocomanda = listaImpressoes[i].numerocomanda;
                        RegistrarLog("INFO", "Processando código=" + codigo + "; tipo=" + tipo + "; comanda=" + codcomandac + "; sequência=" + sequencia + "; impressora=" + impressora);

                        // Loads the comanda header (totals, customer, address) into fields before
                        // branching. Tipos that do not use a comanda simply get empty values.
                        buscaComandaC(codcomandac);
                        // A row whose Codigo reads as empty is neither printed nor updated nor
                        // deleted, so it is read again on every poll.
                        if (codigo != "")
                        {
                            // Int32.Parse throws on an empty or non-numeric CodEmp. That exception
                            // ends the worker through ExecutarServicoProtegido.
                            utilizapontoimpressao = pd.buscaParametroDinamico("UTILIZA_PONTO_IMPRESSAO_CONSUMER", Int32.Parse(codigoempresa), "CONSUMER", "UTILIZA PONTO DE IMPRESSÃO PARA PRODUTOS DA COMANDA, DELIVERY E BALCÃO NO CONSUMER. S = SIM, N = NÃO. PADRÃO = N", "N");
                            // Both lookups use the row's own company code, so rows of different
                            // companies in one batch each get their own setting.
                            pdQuantidadeCasasDecimaisProdutos = pd.buscaParametroDinamico("QUANTIDADE_CASAS_DECIMAIS_QUANTIDADE", Int32.Parse(codigoempresa), "CONSUMER", "QUANTIDADE DE CASAS DECIMAIS UTILIZADAS NA QUANTIDADE DOS PRODUTOS NO CONSUMER (EXE: 0 = NENHUMA CASA DECIMAL, 1 = UMA CASA DECIMAL). PADRÃO = 0", "0");

                            // Only 0 to 3 are mapped. Any other value leaves casasDecimaisProdutos
                            // as it was for the previous job, which is N0 at startup.
                            if (pdQuantidadeCasasDecimaisProdutos == "0") casasDecimaisProdutos = "N0";
                            if (pdQuantidadeCasasDecimaisProdutos == "1") casasDecimaisProdutos = "N1";
                            if (pdQuantidadeCasasDecimaisProdutos == "2") casasDecimaisProdutos = "N2";
                            if (pdQuantidadeCasasDecimaisProdutos == "3") casasDecimaisProdutos = "N3";

                            // When this stays false, the row is deleted at the end of the job
                            // instead of being marked. Only the sequenced COMANDA, DELIVERY and
                            // BALCÃO path sets it to true.
                            bool comandaProcessada = false;

                            // A non-empty Sequencia selects the comanda and cancellation handling
                            // below; an empty one selects the bill and receipt handling in the
                            // else branch. ETIQUETA is checked after either branch.
                            if (sequencia != "")
                            {

                                // Several queue rows can point at the same comanda and sequence.
                                // If any of them is already marked 'S', this row is only marked,
                                // so the kitchen ticket is not printed twice.
                                if (tipo == "COMANDA" || tipo == "DELIVERY" || tipo == "BALCÃO")
                                {
                                    // Set before the duplicate check, so both outcomes below,
                                    // printing or skipping, end with the row marked instead of
                                    // deleted.
                                    comandaProcessada = true;
                                    bool contemNaComanda = false;
                                    conn.desconectar();
                                    // COUNT always returns one row, so HasRows is true and the
                                    // count value alone decides whether another row of this
                                    // comanda and sequence was already printed.
                                    string sqlComanda = "select Count(Codigo) Codigo from ServidorImpressao where CodComandaC = @CodComandaC and Sequencia = @Sequencia and Imprimiu = 'S'";
                                    SqlCommand comandoComanda = new SqlCommand(sqlComanda, conn.conectar());
                                    comandoComanda.Parameters.AddWithValue("@CodComandaC", codcomandac);
                                    comandoComanda.Parameters.AddWithValue("@Sequencia", sequencia);
                                    conn.conectar();
                                    SqlDataReader readerComanda = comandoComanda.ExecuteReader();
                                    if (readerComanda.HasRows)
                                    {
                                        while (readerComanda.Read())
                                        {
                                            // For example, a count of 1 means a sibling row of the
                                            // same comanda and sequence was already printed, so
                                            // this row is only marked and no ticket is sent.
                                            if (Int32.Parse(readerComanda["Codigo"].ToString()) > 0) contemNaComanda = true;
                                        }
                                    }
                                    if (contemNaComanda)
                                    {
                                        conn.desconectar();
                                        conn.conectar();
                                        // Parameters are cleared first because the same SqlCommand
                                        // object still holds the @Codigo of the previous
                                        // statement.
                                        comando.CommandText = "update ServidorImpressao set Imprimiu = 'S' where Codigo = @Codigo";
                                        comando.Parameters.Clear();
                                        comando.Parameters.AddWithValue("@Codigo", codigo);
                                        comando.ExecuteNonQuery();
                                        RegistrarLog("INFO", "Atualização da fila/banco concluída. Código=" + codigo);
                                        conn.desconectar();
                                    }
                                    else
                                    {
                                        // Checks this specific row again just before printing, in
                                        // case it was marked after the poll read it.
                                        bool contemNaTabelaECF = false;
                                        conn.desconectar();
                                        // ISNULL turns a NULL flag into 'N', so only an explicit
                                        // 'S' on this row stops the print.
                                        string sqlECF = "select isnull(Imprimiu,'N') Imprimiu from ServidorImpressao where Codigo = @Codigo and CodComandaC = @CodComandaC and Sequencia = @Sequencia";
                                        SqlCommand comandoECF = new SqlCommand(sqlECF, conn.conectar());
                                        comandoECF.Parameters.AddWithValue("@Codigo", codigo);
                                        comandoECF.Parameters.AddWithValue("@CodComandaC", codcomandac);
                                        comandoECF.Parameters.AddWithValue("@Sequencia", sequencia);
                                        conn.conectar();
                                        SqlDataReader readerECF = comandoECF.ExecuteReader();
                                        if (readerECF.HasRows)
                                        {
                                            while (readerECF.Read())
                                            {
                                                if (readerECF["Imprimiu"].ToString() == "S") contemNaTabelaECF = true;
                                            }
                                        }

                                        if (contemNaTabelaECF == false)
                                        {
                                            // Prints one ticket per print station, then marks the
                                            // row. If printing throws, the row stays pending and
                                            // the worker stops.
                                            pontoImpressao(sequencia);
                                            comandaProcessada = true;
                                            conn.desconectar();
                                            conn.conectar();
                                            comando.CommandText = "update ServidorImpressao set Imprimiu = 'S' where Codigo = @Codigo";
                                            comando.Parameters.Clear();
                                            comando.Parameters.AddWithValue("@Codigo", codigo);
                                            comando.ExecuteNonQuery();
                                            RegistrarLog("INFO", "Atualização da fila/banco concluída. Código=" + codigo);
                                            conn.desconectar();
                                        }
                                    }
                                }
                                else if (tipo == "CANCELAMENTO")
                                {
                                    // CANCELAMENTO prints the notice to the printer on the queue
                                    // row. The product text comes from observacao.
                                    // comandaProcessada stays false, so after this update the row
                                    // is also deleted below.
                                    pontoImpressaoCancelamento(observacao, impressora);
                                    conn.desconectar();
                                    conn.conectar();
                                    comando.CommandText = "update ServidorImpressao set Imprimiu = 'S' where Codigo = @Codigo";
                                    comando.Parameters.Clear();
                                    comando.Parameters.AddWithValue("@Codigo", codigo);
                                    comando.ExecuteNonQuery();
                                    RegistrarLog("INFO", "Atualização da fila/banco concluída. Código=" + codigo);
                                    conn.desconectar();
                                }
                                // Adds a 10-second pause after each sequenced job. It is cut short
                                // at shutdown.
                                _cancelamento.Token.WaitHandle.WaitOne(10000);
                            }
                            else
                            {
                                // Jobs without a sequence are printed once and then deleted by the
                                // comandaProcessada block, not marked.
                                if (tipo == "CONTA")
                                {
                                    // The trade name is loaded first because the bill header
                                    // prints it.
                                    buscaDadosEmpresa(codigoempresa); //dados da empresa
                                    // An empty sequence means no Sequencia filter, so the bill
                                    // lists every line of the comanda, merged as the grouped query
                                    // allows.
                                    listaProdutosComanda = buscaProdutosComandaResumido("");
                                    // impressaoComanda uses the taxa and desconto that
                                    // buscaComandaC loaded earlier for this job.
                                    impressaoComanda();
                                }
                                else if (tipo == "IMPDELIVERY")
                                {
                                    // Loads the comanda again before the delivery receipt. Every
                                    // lookup it needs runs before impressaoDelivery, because the
                                    // PrintPage handler only reads fields.
                                    buscaComandaC(codcomandac);
                                    // Order matters: the sale code must be loaded before
                                    // buscaReceber, and both before the PrintPage handler reads
                                    // listaReceber to name the payment.
                                    codigoVendaC = buscaVenda(codcomandac);
                                    listaReceber = buscaReceber(codigoVendaC);
                                    // Only the delivery receipt prints the change, so only this
                                    // branch loads it.
                                    troco = buscaTrocoVenda(codcomandac);
                                    // The detailed list keeps each line's Iten value, which both
                                    // the complement count in impressaoDelivery and the handler
                                    // need.
                                    listaProdutosComanda = buscaProdutosComanda("");
                                    buscaDadosEmpresa(codigoempresa); //dados da empresa                                    
                                    // impressaoDelivery counts the complements first to size the
                                    // paper, then prints.
                                    impressaoDelivery();
                                }
                                else if (tipo == "IMPBALCAO")
                                {
                                    // Same lookups as delivery without the change, since the
                                    // counter receipt has no Troco line.
                                    buscaComandaC(codcomandac);
                                    codigoVendaC = buscaVenda(codcomandac);
                                    listaReceber = buscaReceber(codigoVendaC);
                                    listaProdutosComanda = buscaProdutosComanda("");
                                    buscaDadosEmpresa(codigoempresa); //dados da empresa                                    
                                    impressaoBalcao();
                                }
                                // This is an independent if rather than else-if. A COMPROVANTE is
                                // still only reached when tipo matches nothing above.
                                if (tipo == "COMPROVANTE")
                                {
                                    // Uses the grouped list, so the receipt shows merged lines
                                    // with summed quantity and total text.
                                    listaProdutosComanda = buscaProdutosComandaResumido("");
                                    codigoVendaC = buscaVenda(codcomandac);
                                    listaReceber = buscaReceber(codigoVendaC);
                                    // imprimeComprovante sizes the paper from the number of
                                    // grouped lines, 35 units per line.
                                    imprimeComprovante();
                                }

                            }

                            // ETIQUETA is checked whatever the sequence value is. The label count
                            // comes from numerocomanda; for example, "3" prints the label three
                            // times, one per pass. A non-numeric value throws.
                            if (tipo == "ETIQUETA")
                            {
                                try
                                {
                                    for (int k = 0; k < Int32.Parse(numerocomanda); k++) //faço a análise de acordo com a quantidade que chegada no campo numerocomanda
                                    {
                                        string modelo = "";

                                        // An empty MODELOPADRAO gives an empty name.
                                        // ExisteModeloPersonalizado then decides from the database
                                        // whether a model by that name exists.
                                        if (ini.IniReadValue("ETIQUETA", "MODELOPADRAO") == "") modelo = ""; else modelo = ini.IniReadValue("ETIQUETA", "MODELOPADRAO");                                        
                                        {
                                            // For ETIQUETA, codcomandac carries the product code,
                                            // as described on listaImpressao.
                                            string produto = codcomandac;
                                            // A model saved in EtiquetaModelo is drawn through the
                                            // Windows spooler. Otherwise the label is built
                                            // through ACBr with the configuration stored for this
                                            // terminal.
                                            if (ExisteModeloPersonalizado(modelo) == true)
                                            {                                                
                                                // Both codes must be numeric; a non-numeric value
                                                // throws here and ends the worker through
                                                // ExecutarServicoProtegido.
                                                produtoEtiqueta = BuscarProdutoEtiqueta(Int32.Parse(produto), Int32.Parse(codigoempresa));
                                                if (produtoEtiqueta != null) ImprimirModeloPersonalizado(modelo, true);
                                                else RegistrarLog("AVISO", "Produto sem preço para a empresa; etiqueta não impressa. Produto=" + produto + "; empresa=" + codigoempresa);
                                            }
                                            else
                                            {
                                                float numerocompleto = float.Parse(numerocomanda);
                                                // The row's observacao text is printed on the ACBr
                                                // labels of either layout.
                                                string obs = observacao;

                                                // Order matters: inicializaACBR loads the terminal
                                                // settings into the controls, SaveConfig copies the
                                                // controls into the ACBr config, and only then does
                                                // Ativar open the port.
                                                inicializaACBR();
                                                SaveConfig();
                                                acbrEtq.Ativar();
                                                // Model indexes 1 and 2 get a layout with the
                                                // description at the top and the barcode below it.
                                                // Every other model uses the second layout, which
                                                // also prints the unit.
                                                if ((new[] { 1, 2 }).Contains(LerNaInterface(() => comboBoxModelo.SelectedIndex)))
                                                {
                                                    try
                                                    {
                                                        // Stays empty when no product has this code, and the
                                                        // label is still printed with an empty description.
                                                        string descricao = "";

                                                        conn.desconectar();
                                                        string sql1 = "select Descricao from Produto where Codigo = @Codigo";
                                                        SqlCommand comando = new SqlCommand(sql1, conn.conectar());
                                                        comando.Parameters.AddWithValue("@Codigo", produto);
                                                        conn.conectar();
                                                        SqlDataReader reader = comando.ExecuteReader();
                                                        if (reader.HasRows)
                                                        {
                                                            reader.Read();
                                                            descricao = reader["Descricao"].ToString();
                                                        }

                                                        // Codes shorter than four characters are padded with
                                                        // zeros, so "7" becomes "0007" and "42" becomes
                                                        // "0042". Longer codes are kept as they are.
                                                        if (produto.Length == 1) produto = "000" + produto; else if (produto.Length == 2) produto = "00" + produto; else if (produto.Length == 3) produto = "0" + produto; else produto = produto ?? "";

                                                        // Text and barcode are placed between
                                                        // IniciarEtiqueta and FinalizarEtiqueta: the
                                                        // description first, then a CODE128 barcode of the
                                                        // padded code with its digits shown, then the
                                                        // observacao text.
                                                        acbrEtq.IniciarEtiqueta();
                                                        acbrEtq.ImprimirTexto(ACBrLib.Core.ETQ.ETQOrientacao.orNormal, 3, 1, 0, 230, 30, descricao, 0, true);
                                                        acbrEtq.ImprimirBarras(ACBrLib.Core.ETQ.ETQOrientacao.orNormal, ACBrLib.Core.ETQ.TipoCodBarra.barCODE128, 3, 2, 13, 140, produto, 30, ACBrLib.Core.ETQ.ETQBarraExibeCodigo.becSIM);
                                                        acbrEtq.ImprimirTexto(ACBrLib.Core.ETQ.ETQOrientacao.orNormal, 3, 4, 4, 70, 50, obs, 0, false);
                                                        // Copies and feed are read from the UI controls,
                                                        // which inicializaACBR filled from
                                                        // EtiquetaConfiguracao.
                                                        acbrEtq.FinalizarEtiqueta(LerNaInterface(() => (int)numericUpDownCopias.Value), LerNaInterface(() => (int)numericUpDownAvancoEtq.Value));
                                                        {
                                                            RegistrarLog("INFO", "Enviando etiqueta pela ACBr. Porta=" + LerNaInterface(() => cbbPortas.Text));
                                                            // Copies and feed are read from the controls again
                                                            // for the print call itself, one Invoke each.
                                                            acbrEtq.Imprimir(LerNaInterface(() => (int)numericUpDownCopias.Value), LerNaInterface(() => (int)numericUpDownAvancoEtq.Value));
                                                            RegistrarLog("INFO", "Comando de impressão de etiqueta enviado pela ACBr.");
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {
                                                        throw;
                                                    }
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        string descricao = "";
                                                        string unidade = "";
                                                        conn.desconectar();
                                                        // This layout also reads Unidade and prints it as
                                                        // its own text element.
                                                        string sql1 = "select Descricao, Unidade from Produto where Codigo = @Codigo";
                                                        SqlCommand comando = new SqlCommand(sql1, conn.conectar());
                                                        comando.Parameters.AddWithValue("@Codigo", produto);
                                                        conn.conectar();
                                                        SqlDataReader reader = comando.ExecuteReader();
                                                        if (reader.HasRows)
                                                        {
                                                            reader.Read();
                                                            descricao = reader["Descricao"].ToString();
                                                            unidade = reader["Unidade"].ToString();
                                                        }

                                                        if (produto.Length == 1) produto = "000" + produto; else if (produto.Length == 2) produto = "00" + produto; else if (produto.Length == 3) produto = "0" + produto; else produto = produto ?? "";
                                                        // Description, CODE128 barcode of the padded code,
                                                        // unit and observacao are added in that order before
                                                        // FinalizarEtiqueta.
                                                        acbrEtq.ImprimirTexto(ACBrLib.Core.ETQ.ETQOrientacao.orNormal, 1, 3, 5, 5, 15, descricao, 2, false);
                                                        acbrEtq.ImprimirBarras(ACBrLib.Core.ETQ.ETQOrientacao.orNormal, ACBrLib.Core.ETQ.TipoCodBarra.barCODE128, 2, 2, 200, 50, produto, 30, ACBrLib.Core.ETQ.ETQBarraExibeCodigo.becSIM);
                                                        acbrEtq.ImprimirTexto(ACBrLib.Core.ETQ.ETQOrientacao.orNormal, 1, 2, 2, 200, 30, unidade, 0, false);
                                                        acbrEtq.ImprimirTexto(ACBrLib.Core.ETQ.ETQOrientacao.orNormal, 2, 3, 4, 90, 0, obs, 0, false);
                                                        acbrEtq.FinalizarEtiqueta(LerNaInterface(() => (int)numericUpDownCopias.Value), LerNaInterface(() => (int)numericUpDownAvancoEtq.Value));
                                                        {
                                                            RegistrarLog("INFO", "Enviando etiqueta pela ACBr. Porta=" + LerNaInterface(() => cbbPortas.Text));
                                                            acbrEtq.Imprimir(LerNaInterface(() => (int)numericUpDownCopias.Value), LerNaInterface(() => (int)numericUpDownAvancoEtq.Value));
                                                            RegistrarLog("INFO", "Comando de impressão de etiqueta enviado pela ACBr.");
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {

                                                        throw;
                                                    }
                                                }
                                                // Closes the port after each label pass, so the next
                                                // pass opens it again with the current settings.
                                                acbrEtq.Desativar();
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        
                            // Every job that did not go through the sequenced comanda path is
                            // removed from the queue after printing. This includes CONTA,
                            // IMPDELIVERY, IMPBALCAO, COMPROVANTE, ETIQUETA and CANCELAMENTO.
                            if (comandaProcessada == false)
                            {
                                try
                                {
                                    conn.desconectar();
                                    conn.conectar();
                                    // The delete matches Codigo only, so other rows of the same
                                    // comanda stay in the queue for their own turn.
                                    comando.CommandText = "delete from ServidorImpressao where Codigo = @Codigo";
                                    comando.Parameters.Clear();
                                    comando.Parameters.AddWithValue("@Codigo", codigo);
                                    comando.ExecuteNonQuery();
                                    RegistrarLog("INFO", "Atualização da fila/banco concluída. Código=" + codigo);
                                    conn.desconectar();
                                }
                                catch (Exception ex)
                                {
                                    // Wrapped so the log shows that the delete step failed, as
                                    // opposed to the printing.
                                    throw new InvalidOperationException("Não foi possível deletar impressão do servidor.", ex);
                                }
                            }
                        }
                    }
                }
                // Polling interval. It is cut short at shutdown.
                _cancelamento.Token.WaitHandle.WaitOne(10000);
            }
        }
        /// <summary>
        /// Product for the custom label. DesenharItemImpressao reads it while drawing, so it has to
        /// be set before ImprimirModeloPersonalizado is called.
        /// </summary>
        DadosProdutoEtiqueta produtoEtiqueta = new DadosProdutoEtiqueta();
        /// <summary>
        /// Returns null when the product has no ProdutoPreco row for the company, because of the
        /// inner join. The promotional price is 0 outside the promotion's date range, dates
        /// compared without the time.
        /// </summary>
        private DadosProdutoEtiqueta BuscarProdutoEtiqueta(int codigoProduto, int codigoEmpresa)
        {
            // Opens its own connection through ConexaoNova instead of the shared conn, and the
            // using block disposes it even when the read throws.
            using (var conn = new Principal.Classes.ConexaoNova().Abrir())
            {
                // ISNULL gives DescricaoResumida "" and PrecoVenda 0 when those columns are NULL,
                // so the conversions below do not fail on them.
                string query = @"
SELECT 
    prd.Codigo,
    prd.Descricao,
    ISNULL(prd.DescricaoResumida, '') AS DescricaoResumida,
    prd.Unidade,
    ISNULL(pre.PrecoVenda, 0) AS PrecoVenda,
    CASE 
        WHEN CAST(GETDATE() AS DATE) BETWEEN CAST(pre.DataInicioPromocao AS DATE)
                                       AND CAST(pre.DataFimPromocao AS DATE)
        THEN ISNULL(pre.PrecoPromocao, 0)
        ELSE 0
    END AS PrecoPromocao
FROM Produto AS prd
INNER JOIN ProdutoPreco AS pre 
    ON pre.CodProduto = prd.Codigo
WHERE prd.Codigo = @CodigoProduto
  AND pre.CodEmp = @CodEmp";

                using (var cmd = new SqlCommand(query, conn))
                {
                    // A 120-second timeout for this one query, instead of the default.
                    cmd.CommandTimeout = 120;
                    cmd.Parameters.AddWithValue("@CodigoProduto", codigoProduto);
                    cmd.Parameters.AddWithValue("@CodEmp", codigoEmpresa);

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first row is used if the company has more than one price row
                        // for the product.
                        if (reader.Read())
                        {
                            return new DadosProdutoEtiqueta
                            {
                                Codigo = Convert.ToInt32(reader["Codigo"]),
                                Descricao = Convert.ToString(reader["Descricao"]),
                                DescricaoResumida = Convert.ToString(reader["DescricaoResumida"]),
                                Unidade = Convert.ToString(reader["Unidade"]),
                                PrecoVenda = Convert.ToDecimal(reader["PrecoVenda"]),
                                PrecoPromocao = Convert.ToDecimal(reader["PrecoPromocao"])
                            };
                        }
                    }
                }
            }
            // Reached when no row matched, which the caller logs as a product without a price and
            // skips.
            return null;
        }
        /// <summary>
        /// True when at least one EtiquetaModelo row has this name. An empty name matches only a
        /// model saved with an empty name.
        /// </summary>
        public bool ExisteModeloPersonalizado(string nomeModelo)
        {
            try
            {
                {
                    // 1. Verificar se já existe o modelo no banco
                    conn.desconectar();
                    string sqlVerificar = @"SELECT COUNT(*) 
                       FROM EtiquetaModelo 
                       WHERE NomeModelo = @NomeModelo 
                       ";

                    SqlCommand comandoVerificar = new SqlCommand(sqlVerificar, conn.conectar());
                    comandoVerificar.Parameters.AddWithValue("@NomeModelo", nomeModelo);
                    conn.conectar();
                    // COUNT(*) returns an int, so the direct cast matches the scalar type.
                    int existe = (int)comandoVerificar.ExecuteScalar();
                    return existe > 0;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the shared connection is released after the
                // check either way.
                conn.desconectar();
            }
        }

        /// <summary>
        /// Number of labels already drawn in the current document. The PrintPage handler stops at
        /// 1, so each Print call makes exactly one label.
        /// </summary>
        public int _indiceProdutoAtual = 0;
        /// <summary>
        /// Prints one product label using a saved model. The paper size is computed from the grid
        /// of columns, rows, gaps and margins, in millimetres.
        /// </summary>
        public void ImprimirModeloPersonalizado(string nomeModelo, bool servicoImpressao)
        {
            RegistrarLog("INFO", "Executando ImprimirModeloPersonalizado.");
            try
            {
                // Reset first so a previous call cannot leave the index at 1 and suppress the
                // label of this call.
                _indiceProdutoAtual = 0;
                conn.desconectar();
                string sqlModelo = @"
        SELECT 
            Codigo,
            LarguraEtiqueta,
            AlturaEtiqueta,
            Colunas,
            Linhas,
            EspacoH,
            EspacoV,
            MargemEsq,
            MargemDir,
            MargemSup,
            MargemInf,
            Impressora,
            VisualizarAntes,
            Copias
        FROM EtiquetaModelo 
        WHERE NomeModelo = @NomeModelo";

                SqlCommand comandoModelo = new SqlCommand(sqlModelo, conn.conectar());
                comandoModelo.Parameters.AddWithValue("@NomeModelo", nomeModelo);

                // Runs on the connection opened when the command was built above.
                SqlDataReader readerModelo = comandoModelo.ExecuteReader();
                if (!readerModelo.Read())
                {
                    // The exception is wrapped below with the model name and ends the worker.
                    throw new InvalidOperationException("Modelo de etiqueta não encontrado: " + nomeModelo);
                }
                int codigoModelo = Convert.ToInt32(readerModelo["Codigo"]);
                decimal largura = Convert.ToDecimal(readerModelo["LarguraEtiqueta"]);
                decimal altura = Convert.ToDecimal(readerModelo["AlturaEtiqueta"]);
                int colunas = Convert.ToInt32(readerModelo["Colunas"]);
                int linhas = Convert.ToInt32(readerModelo["Linhas"]);
                decimal espacoH = Convert.ToDecimal(readerModelo["EspacoH"]);
                decimal espacoV = Convert.ToDecimal(readerModelo["EspacoV"]);
                decimal margemEsq = Convert.ToDecimal(readerModelo["MargemEsq"]);
                decimal margemDir = Convert.ToDecimal(readerModelo["MargemDir"]);
                decimal margemSup = Convert.ToDecimal(readerModelo["MargemSup"]);
                decimal margemInf = Convert.ToDecimal(readerModelo["MargemInf"]);
                string impressora = readerModelo["Impressora"].ToString();
                // Kept false here, so the job always goes straight to the printer without preview
                // or a question.
                bool visualizarAntes = false;
                int copias = Convert.ToInt32(readerModelo["Copias"]);
                // The reader is closed before BuscarItensModelo, which disconnects and reconnects
                // the shared connection itself.
                readerModelo.Close();
                conn.desconectar();

                // 3. Buscar itens do modelo
                List<ItemModeloPersonalizado> itensModelo = BuscarItensModelo(codigoModelo);

                // 4. Configurar impressão a partir do modelo
                PrintDocument pd = new PrintDocument();
                // An empty printer name in the model keeps the Windows default printer.
                if (!string.IsNullOrWhiteSpace(impressora))
                    pd.PrinterSettings.PrinterName = impressora;

                // With OriginAtMargins false and zero margins, drawing coordinates are measured
                // from the upper-left corner of the printable area, which the grid positions below
                // start from.
                pd.OriginAtMargins = false;
                pd.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
                pd.DefaultPageSettings.Landscape = false;

                // Paper width in hundredths of an inch. For example, 2 columns of 40 mm with a 2
                // mm gap and 1 mm margins give 40*2 + 2 + 1 + 1 = 84 mm, and 84 / 25.4 * 100
                // rounds to 331.
                int larguraPapel = MmToCentesimoPolegada((decimal)colunas * largura + ((colunas - 1) * espacoH) + margemEsq + margemDir);
                // For example, 1 row of 30 mm with 1 mm top and bottom margins gives 32 mm, and 32
                // / 25.4 * 100 rounds to 126.
                int alturaPapel = MmToCentesimoPolegada((decimal)linhas * altura + ((linhas - 1) * espacoV) + margemSup + margemInf);

                System.Drawing.Printing.PaperSize tamanhoPapel = new System.Drawing.Printing.PaperSize(
                    "EtiquetaPersonalizada",
                    larguraPapel,
                    alturaPapel
                );
                // The custom size is set on the default page settings, so every page of this
                // document uses it.
                pd.DefaultPageSettings.PaperSize = tamanhoPapel;

                // 6. Evento de impressão
                pd.PrintPage += (s, ev) =>
                {
                    System.Drawing.RectangleF areaPagina = ev.PageSettings.PrintableArea;
                    
                    // Converted inside the handler to the same hundredths of an inch; for example,
                    // 30 mm becomes 118.
                    int larguraEtiqueta = MmToPrinterUnit(largura);
                    int alturaEtiqueta = MmToPrinterUnit(altura);
                    int espacoHorizontal = MmToPrinterUnit(espacoH);
                    int espacoVertical = MmToPrinterUnit(espacoV);
                    int margemEsquerda = MmToPrinterUnit(margemEsq);
                    int margemSuperior = MmToPrinterUnit(margemSup);

                    int deslocamentoXPagina = 0;
                    int deslocamentoYPagina = 0;

                    // High-quality smoothing applies to the lines and rectangles drawn by
                    // DesenharItemImpressao.
                    ev.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                    // Starts at the top margin; each finished row moves it down by one label
                    // height plus the vertical gap.
                    int y = margemSuperior + deslocamentoYPagina;

                    // The _indiceProdutoAtual < 1 limit stops after the first cell, so only the
                    // top-left label of the grid is drawn even when the model has more columns or
                    // rows.
                    for (int linha = 0; linha < linhas && _indiceProdutoAtual < 1; linha++)
                    {
                        // Each row starts again at the left margin, and each column moves right by
                        // one label width plus the horizontal gap.
                        int x = margemEsquerda + deslocamentoXPagina;

                        for (int coluna = 0; coluna < colunas && _indiceProdutoAtual < 1; coluna++)
                        {
                            System.Drawing.Rectangle areaEtiqueta = new System.Drawing.Rectangle(x, y, larguraEtiqueta, alturaEtiqueta);

                            // Hidden items are skipped, and the rest are drawn in Ordem order so
                            // later items are painted over earlier ones.
                            foreach (ItemModeloPersonalizado item in itensModelo.Where(q => q.Visivel).OrderBy(q => q.Ordem))
                            {
                                // The label size is passed in millimetres so DesenharItemImpressao
                                // can rebuild the 4-units-per-millimetre design scale for this
                                // label.
                                DesenharItemImpressao(ev.Graphics, item, areaEtiqueta, _indiceProdutoAtual, altura, largura);
                            }

                            // After the first label the index is 1, which ends both loops.
                            _indiceProdutoAtual++;
                            x += larguraEtiqueta + espacoHorizontal;
                        }

                        y += alturaEtiqueta + espacoVertical;
                    }

                    // After one label this is false, so the document always has a single page.
                    ev.HasMorePages = _indiceProdutoAtual < 1;
                };

                // 7. Pré-visualização ou impressão direta
                if (visualizarAntes)
                {
                    _indiceProdutoAtual = 0;
                    using (PrintPreviewDialog preview = new PrintPreviewDialog())
                    {
                        preview.Document = pd;
                        preview.Width = 1000;
                        preview.Height = 700;
                        preview.ShowDialog();
                    }

                    DialogResult result = MessageBox.Show(
                        "Deseja enviar para impressão?",
                        "Imprimir",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question
                    );

                    if (result == DialogResult.Yes)
                    {
                        for (int i = 0; i < copias; i++)
                        {
                            // Reset before every Print, because the handler has left the index at
                            // 1 after the previous copy.
                            _indiceProdutoAtual = 0;
                            RegistrarLog("INFO", "Enviando documento para a impressora: " + pd.PrinterSettings.PrinterName);
                            pd.Print();
                            RegistrarLog("INFO", "Documento enviado ao spooler do Windows.");
                        }
                    }
                }
                else
                {
                    // For example, Copias 3 calls Print three times, each a one-page document; 0
                    // or a negative value prints nothing.
                    for (int i = 0; i < copias; i++)
                    {
                        _indiceProdutoAtual = 0;
                        RegistrarLog("INFO", "Enviando documento para a impressora: " + pd.PrinterSettings.PrinterName);
                        pd.Print();
                        RegistrarLog("INFO", "Documento enviado ao spooler do Windows.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, a missing model, a conversion or a print error, is wrapped with
                // the model name and ends the worker.
                throw new InvalidOperationException("Erro ao imprimir modelo personalizado: " + nomeModelo, ex);
            }
            finally
            {
                // Releases the shared connection even after a failure.
                conn.desconectar();
            }
        }
        #region Funcoes auxiliares
        /// <summary>
        /// Scales an item from design units to printer units. The design uses 4 units per
        /// millimetre, so a 40 x 30 mm label is a 160 x 120 design area.
        /// </summary>
        private void DesenharItemImpressao(System.Drawing.Graphics g, ItemModeloPersonalizado item, System.Drawing.Rectangle areaEtiqueta, int indiceProduto, decimal numAltura, decimal numLargura)
        {
            // Reached only after BuscarProdutoEtiqueta returned a product, so produtoEtiqueta
            // holds this label's data.
            string descricao = produtoEtiqueta.Descricao;
            string descricaoResumida = produtoEtiqueta.DescricaoResumida;
            // Prices are formatted with N2 in the current culture; ObterValorCampo adds the "R$ "
            // prefix.
            string preco = produtoEtiqueta.PrecoVenda.ToString("N2");
            string promocao = produtoEtiqueta.PrecoPromocao.ToString("N2");
            string codigo = produtoEtiqueta.Codigo.ToString();
            string unidade = produtoEtiqueta.Unidade;

            // Escala base: etiqueta de 40mm x 30mm -> 160x120 pontos.
            float larguraBase = Math.Max(1f, (float)(numLargura * 4));
            // Math.Max keeps both divisors at least 1 when a model is saved with zero width or
            // height.
            float alturaBase = Math.Max(1f, (float)(numAltura * 4));

            // For example, a 40 mm wide label is 157 hundredths of an inch, so escalaX is 157 /
            // 160 ≈ 0.98.
            float escalaX = areaEtiqueta.Width / larguraBase;
            // escalaY uses the label height; for a 30 mm label it is 118 / 120, about 0.983.
            float escalaY = areaEtiqueta.Height / alturaBase;

            // For example, escalaX for a 40 mm label is 157 / 160 = 0.98125, so an item at X 40
            // starts 39 units right of the label's left edge.
            int itemX = areaEtiqueta.X + (int)Math.Round(item.X * escalaX);
            int itemY = areaEtiqueta.Y + (int)Math.Round(item.Y * escalaY);
            // Width and height are at least 1, so an item with zero size still gets a rectangle
            // DrawRectangle can use.
            int itemLargura = Math.Max(1, (int)Math.Round(item.Width * escalaX));
            // For example, an item saved 0 units high still gets a height of 1.
            int itemAltura = Math.Max(1, (int)Math.Round(item.Height * escalaY));

            System.Drawing.Rectangle areaItem = new System.Drawing.Rectangle(
                itemX,
                itemY,
                itemLargura,
                itemAltura
            );

            // A "Linha" item draws only the top edge of its rectangle.
            if (item.TipoItem == "Linha")
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 1))
                {
                    g.DrawLine(pen, areaItem.Left, areaItem.Top, areaItem.Right, areaItem.Top);
                }
                return;
            }

            // Draws the full outline; the Borda flag is not consulted for this type.
            if (item.TipoItem == "Retangulo")
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 1))
                {
                    g.DrawRectangle(pen, areaItem);
                }
                return;
            }

            // The border goes under the content and applies to barcode and text items. Linha and
            // Retangulo returned above.
            if (item.Borda)
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 1))
                {
                    g.DrawRectangle(pen, areaItem);
                }
            }

            if (item.TipoItem == "CodigoBarras")
            {
                // The barcode always encodes the product code, whatever CampoOrigem says for this
                // item.
                string codigoBarras = PrepararCodigoBarras(codigo);

                // The barcode is at least 80 x 25, even when the item is smaller. It is inset 2
                // units, and 12 units of height are left for the code text under it.
                int larguraBarcode = Math.Max(80, areaItem.Width - 4);
                // For example, an item 50 units high gets bars 38 high, leaving the lower part for
                // the digits.
                int alturaBarcode = Math.Max(25, areaItem.Height - 12);

                BarcodeLib.Barcode barcode = new BarcodeLib.Barcode();
                // The library's own label is off, so the digits are drawn below as a separate
                // string with a scaled font.
                barcode.IncludeLabel = false;
                barcode.Alignment = BarcodeLib.AlignmentPositions.CENTER;
                barcode.LabelPosition = BarcodeLib.LabelPositions.BOTTOMCENTER;
                barcode.Width = larguraBarcode;
                barcode.Height = alturaBarcode;

                // The image is disposed right after it is drawn, so one bitmap is held per barcode
                // item at a time.
                using (System.Drawing.Image imagemBarcode = barcode.Encode(
                    BarcodeLib.TYPE.CODE128,
                    codigoBarras,
                    System.Drawing.Color.Black,
                    System.Drawing.Color.White,
                    larguraBarcode,
                    alturaBarcode))
                {
                    g.DrawImage(
                        imagemBarcode,
                        areaItem.Left + 2,
                        areaItem.Top + 2,
                        larguraBarcode,
                        alturaBarcode
                    );
                }

                // The font size follows the smaller of the two scales, so text does not stretch,
                // and it is never below 5 pt.
                float tamanhoFonteCodigo = Math.Max(
                    5f,
                    item.TamanhoFonte * Math.Min(escalaX, escalaY)
                );

                // The caption always uses Arial; NomeFonte applies only to text items.
                using (System.Drawing.Font fonteCodigo = new System.Drawing.Font(
                    "Arial",
                    tamanhoFonteCodigo,
                    System.Drawing.FontStyle.Regular))
                {
                    string textoCodigo = codigoBarras;

                    System.Drawing.SizeF tamanhoTexto = g.MeasureString(textoCodigo, fonteCodigo);

                    // The caption is centred across the item and its bottom edge sits on the
                    // item's bottom edge.
                    float xTexto = areaItem.Left + ((areaItem.Width - tamanhoTexto.Width) / 2f);
                    float yTexto = areaItem.Bottom - tamanhoTexto.Height;

                    g.DrawString(
                        textoCodigo,
                        fonteCodigo,
                        System.Drawing.Brushes.Black,
                        xTexto,
                        yTexto
                    );
                }

                return;
            }

            // Texto items print their fixed text. Every other type looks up a product field, and
            // an unknown field name prints nothing.
            string texto = item.TipoItem == "Texto"
                ? item.TextoFixo
                : ObterValorCampo(item.CampoOrigem, descricao, preco, promocao, codigo, unidade, descricaoResumida);

            // Bold and italic combine, so an item with both flags is drawn bold italic.
            System.Drawing.FontStyle estilo = System.Drawing.FontStyle.Regular;
            if (item.Negrito) estilo |= System.Drawing.FontStyle.Bold;
            if (item.Italico) estilo |= System.Drawing.FontStyle.Italic;

            // Plain text is allowed down to 3 pt, which is smaller than the barcode caption.
            float tamanhoFonte = Math.Max(
                3f,
                item.TamanhoFonte * Math.Min(escalaX, escalaY)
            );

            // For example, TamanhoFonte 10 on a 40 x 30 mm label gives about 10 × 0.981 ≈ 9.8 pt;
            // font and brush are disposed after the string is drawn.
            using (System.Drawing.Font font = new System.Drawing.Font(item.NomeFonte, tamanhoFonte, estilo))
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
            {
                System.Drawing.StringFormat formato = new System.Drawing.StringFormat();
                // Alignment comes from the item's Alinhamento text; any value other than "Center"
                // or "Far" gives left alignment.
                formato.Alignment = ObterAlinhamento(item.Alinhamento);
                formato.LineAlignment = System.Drawing.StringAlignment.Near;
                // Text that does not fit the item rectangle is cut at a word boundary.
                formato.Trimming = System.Drawing.StringTrimming.Word;
                // Zero flags leave wrapping on, so long text breaks into lines inside the item
                // rectangle.
                formato.FormatFlags = 0;

                // Drawn into areaItem, so the text is clipped to the item rectangle as well as
                // wrapped.
                g.DrawString(texto, font, brush, areaItem, formato);
            }
        }

        /// <summary>
        /// Maps a CampoOrigem name to its product value. Names are compared exactly, so a name in
        /// different case prints nothing.
        /// </summary>
        private string ObterValorCampo(string campo, string descricao, string preco, string promocao, string codigo, string unidade, string descricaoResumida)
        {
            switch (campo)
            {
                case "Descricao": return descricao;
                case "DescricaoResumida": return descricaoResumida;
                // For example, a price of 12.5 becomes "R$ 12.50" or "R$ 12,50" depending on the
                // culture used by N2.
                case "Preco": return "R$ " + preco;
                case "PrecoPromocao": return "R$ " + promocao;
                case "CodigoProduto": return codigo;
                // Asterisks are added and then removed, so the result is the same 4-digit zero
                // padding: "12" becomes "0012".
                case "CodigoBarras": return FormatarCodigoBarras(codigo).Replace("*", "");
                case "Unidade": return unidade;
                default: return "";
            }
        }

        /// <summary>
        /// Pads to at least four digits and wraps the code in asterisks. ObterValorCampo removes
        /// them again.
        /// </summary>
        private string FormatarCodigoBarras(string codigo)
        {

            // For example, "123" becomes "*0123*" and "12345" becomes "*12345*".
            string codigoFormatado = codigo;

            if (codigoFormatado.Length == 1) codigoFormatado = "000" + codigoFormatado;
            else if (codigoFormatado.Length == 2) codigoFormatado = "00" + codigoFormatado;
            else if (codigoFormatado.Length == 3) codigoFormatado = "0" + codigoFormatado;

            return "*" + codigoFormatado + "*";
        }

        /// <summary>
        /// Splits a 13-character code into groups of 1, 6 and 6 characters separated by spaces. Any
        /// other length is returned trimmed, and empty or blank gives "".
        /// </summary>
        private string FormatarCodigoBarrasVisual(string codigo)
        {
            if (string.IsNullOrWhiteSpace(codigo))
                return "";

            codigo = codigo.Trim();

            // For example, "1234567890123" becomes "1   234567   890123", with three spaces
            // between groups.
            if (codigo.Length == 13)
            {
                return
                    codigo.Substring(0, 1) + "   " +
                    codigo.Substring(1, 6) + "   " +
                    codigo.Substring(7, 6);
            }

            return codigo;
        }

        /// <summary>
        /// Compared exactly; anything other than "Center" or "Far", including null, gives Near.
        /// </summary>
        private System.Drawing.StringAlignment ObterAlinhamento(string alinhamento)
        {
            switch (alinhamento)
            {
                case "Center": return System.Drawing.StringAlignment.Center;
                case "Far": return System.Drawing.StringAlignment.Far;
                default: return System.Drawing.StringAlignment.Near;
            }
        }

        /// <summary>
        /// 25.4 mm is one inch, which is 100 units: 40 mm becomes 157.
        /// </summary>
        private int MmToCentesimoPolegada(decimal mm)
        {
            // Math.Round on decimal rounds halves to even, so a value of exactly 2.5 becomes 2 and
            // 3.5 becomes 4.
            return (int)Math.Round((mm / 25.4M) * 100M);
        }

        /// <summary>
        /// Same conversion as MmToCentesimoPolegada. PrintPage graphics use hundredths of an inch
        /// by default.
        /// </summary>
        private int MmToPrinterUnit(decimal mm)
        {
            return (int)Math.Round((mm / 25.4M) * 100M);
        }

        /// <summary>
        /// Trims and pads with zeros to at least 4 characters, so "5" becomes "0005". A null code
        /// throws.
        /// </summary>
        private string PrepararCodigoBarras(string codigo)
        {
            codigo = codigo.Trim();

            // PadLeft only adds zeros, so a code of four or more characters is returned unchanged
            // after trimming.
            if (codigo.Length < 4)
                codigo = codigo.PadLeft(4, '0');

            return codigo;
        }

        /// <summary>
        /// Reads all items of a model in Ordem order. Every column is converted directly, so a NULL
        /// numeric or bit column throws.
        /// </summary>
        private List<ItemModeloPersonalizado> BuscarItensModelo(int codigoModelo)
        {
            // Stays empty when the model has no items, and the label then prints blank.
            List<ItemModeloPersonalizado> lista = new List<ItemModeloPersonalizado>();

            try
            {
                conn.desconectar();

                string sql = @"
            SELECT 
                TipoItem,
                CampoOrigem,
                TextoFixo,
                PosX,
                PosY,
                Largura,
                Altura,
                NomeFonte,
                TamanhoFonte,
                Negrito,
                Italico,
                Borda,
                Visivel,
                Alinhamento,
                Ordem
            FROM EtiquetaModeloItem 
            WHERE CodEtiquetaModelo = @Codigo
            ORDER BY Ordem";

                SqlCommand comando = new SqlCommand(sql, conn.conectar());
                comando.Parameters.AddWithValue("@Codigo", codigoModelo);
                conn.conectar();
                SqlDataReader reader = comando.ExecuteReader();

                // One object per row in Ordem order; the drawing code filters hidden items and
                // sorts by Ordem again.
                while (reader.Read())
                {
                    ItemModeloPersonalizado item = new ItemModeloPersonalizado
                    {
                        TipoItem = reader["TipoItem"].ToString(),
                        CampoOrigem = reader["CampoOrigem"].ToString(),
                        TextoFixo = reader["TextoFixo"].ToString(),
                        X = Convert.ToInt32(reader["PosX"]),
                        Y = Convert.ToInt32(reader["PosY"]),
                        Width = Convert.ToInt32(reader["Largura"]),
                        Height = Convert.ToInt32(reader["Altura"]),
                        NomeFonte = reader["NomeFonte"].ToString(),
                        TamanhoFonte = Convert.ToSingle(reader["TamanhoFonte"]),
                        Negrito = Convert.ToBoolean(reader["Negrito"]),
                        Italico = Convert.ToBoolean(reader["Italico"]),
                        Borda = Convert.ToBoolean(reader["Borda"]),
                        Visivel = Convert.ToBoolean(reader["Visivel"]),
                        Alinhamento = reader["Alinhamento"].ToString(),
                        Ordem = Convert.ToInt32(reader["Ordem"])
                    };

                    lista.Add(item);
                }

                reader.Close();
            }
            finally
            {
                // The connection is released even when a row fails to convert.
                conn.desconectar();
            }

            return lista;
        }

        /// <summary>
        /// X, Y, Width and Height are design units of 4 per millimetre, which DesenharItemImpressao
        /// scales to printer units.
        /// </summary>
        private class ItemModeloPersonalizado
        {
            public string TipoItem { get; set; }
            public string CampoOrigem { get; set; }
            public string TextoFixo { get; set; }
            public int X { get; set; }
            public int Y { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
            public string NomeFonte { get; set; }
            public float TamanhoFonte { get; set; }
            public bool Negrito { get; set; }
            public bool Italico { get; set; }
            public bool Borda { get; set; }
            public bool Visivel { get; set; }
            public string Alinhamento { get; set; }
            public int Ordem { get; set; }
        }

        /// <summary>
        /// Filled by BuscarProdutoEtiqueta; prices stay decimal and are formatted only when drawn.
        /// </summary>
        private class DadosProdutoEtiqueta
        {
            public int Codigo { get; set; }
            public string Descricao { get; set; }
            public string DescricaoResumida { get; set; }
            public string Unidade { get; set; }
            public decimal PrecoVenda { get; set; }
            public decimal PrecoPromocao { get; set; }
        }

        #endregion

        /// <summary>
        /// Code of the first VendaC row for the comanda, or "" when there is no sale.
        /// </summary>
        private string buscaVenda(string codcomandac)
        {
            RegistrarLog("INFO", "Executando buscaVenda.");
            conn.desconectar();
            string carregasql = "select Codigo from VendaC where CodComandaC = @CodComandaC";
            SqlCommand carregacomando = new SqlCommand(carregasql, conn.conectar());
            carregacomando.Parameters.AddWithValue("@CodComandaC", codcomandac);
            conn.conectar();
            SqlDataReader reader = carregacomando.ExecuteReader();
            // Only the first returned sale is used if the comanda has more than one.
            if (reader.HasRows)
            {
                reader.Read();
                return reader["Codigo"].ToString();
            }
            else return "";
        }
        /// <summary>
        /// Change amount of the sale formatted with two decimals, or "" when there is no sale.
        /// </summary>
        private string buscaTrocoVenda(string codcomandac)
        {
            RegistrarLog("INFO", "Executando buscaTrocoVenda.");
            conn.desconectar();
            string carregasql = "select isnull(Troco,0) Troco from VendaC where CodComandaC = @CodComandaC";
            SqlCommand carregacomando = new SqlCommand(carregasql, conn.conectar());
            carregacomando.Parameters.AddWithValue("@CodComandaC", codcomandac);
            conn.conectar();
            SqlDataReader reader = carregacomando.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Read();
                // Parsed with the current culture and formatted with N2, so for example 5 prints
                // as "5.00" or "5,00" depending on the machine.
                return float.Parse(reader["Troco"].ToString()).ToString("N2");
            }
            else return "";
        }
        /// <summary>
        /// Loaded by buscaComandaC. taxa and desconto feed the bill, delivery and counter totals,
        /// and subtotal and total are printed as stored on the non-fiscal receipt.
        /// </summary>
        float total = 0, subtotal = 0, taxa = 0, desconto = 0;
        /// <summary>
        /// usuario is printed on the non-fiscal receipt; the other three are loaded with the
        /// comanda header.
        /// </summary>
        string situacao = "", codcliente = "", nomecomanda = "", usuario = "";
        /// <summary>
        /// Clears all header fields first, so a comanda that does not exist prints with blank and
        /// zero values instead of the previous job's.
        /// </summary>
        private void buscaComandaC(string codcomandac)
        {
            RegistrarLog("INFO", "Executando buscaComandaC.");
            situacao = "";
            codcliente = "";
            nomecomanda = "";
            total = 0;
            subtotal = 0;
            taxa = 0;
            desconto = 0;
            enderecocliente = "";
            numeroenderecocliente = "";
            bairrocliente = "";
            telefonecliente = "";
            observacaocliente = "";
            complementoenderecocliente = "";
            nomeClienteComanda = "";
            usuario = "";

            conn.desconectar();
            // ISNULL keeps the money columns from being NULL, so the float.Parse calls below
            // always get a number; text columns that are NULL read as "".
            string carregasql = "select Situacao, Usuario, CodCliente, NomeComanda, isnull(total,0) total, isnull(subtotal,0) subtotal, isnull(taxa,0) taxa, isnull(desconto,0) desconto, Endereco, Numero, Bairro, Telefone, Observacao, ComplementoEndereco, NomeCliente from Comandac where Codigo = @Codigo";
            SqlCommand carregacomando = new SqlCommand(carregasql, conn.conectar());
            carregacomando.Parameters.AddWithValue("@Codigo", codcomandac);
            conn.conectar();
            SqlDataReader reader = carregacomando.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Read();
                situacao = reader["Situacao"].ToString();
                codcliente = reader["CodCliente"].ToString();
                nomecomanda = reader["NomeComanda"].ToString();
                // Parsed with the current culture, the same culture the database value's ToString
                // used, so for example 12.5 round-trips on any culture.
                total = float.Parse(reader["total"].ToString());
                subtotal = float.Parse(reader["subtotal"].ToString());
                taxa = float.Parse(reader["taxa"].ToString());
                desconto = float.Parse(reader["desconto"].ToString());

                enderecocliente = reader["Endereco"].ToString();
                numeroenderecocliente = reader["Numero"].ToString();
                bairrocliente = reader["Bairro"].ToString();
                telefonecliente = reader["Telefone"].ToString();
                observacaocliente = reader["Observacao"].ToString();
                complementoenderecocliente = reader["ComplementoEndereco"].ToString();
                usuario = reader["Usuario"].ToString();
                nomeClienteComanda = reader["NomeCliente"].ToString();
            }
            conn.desconectar();
        }
        /// <summary>
        /// Receivables of one sale, each value formatted with two decimals. A missing sale code
        /// gives an empty list.
        /// </summary>
        private List<contaReceber> buscaReceber(string codigovenda)
        {
            RegistrarLog("INFO", "Executando buscaReceber.");
            List<contaReceber> buscaReceber = new List<contaReceber>();
            buscaReceber.Clear();

            conn.desconectar();
            // CONVERT style 103 turns the due date into dd/mm/yyyy text, printed as is.
            string carregasql = "select TipoPagamento, NomeCliente, Valor, CONVERT(VARCHAR(10), DataVencimento, 103) as DataVencimento from ContaReceber where CodVendaC = @CodVendaC";
            SqlCommand carregacomando = new SqlCommand(carregasql, conn.conectar());
            // A null sale code is sent as "", which the query still runs with.
            carregacomando.Parameters.AddWithValue("@CodVendaC", codigovenda ?? "");
            conn.conectar();
            SqlDataReader reader = carregacomando.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    contaReceber addList = new contaReceber();
                    // Each value goes through float and back to N2 text; for example 15 becomes
                    // "15.00" or "15,00" by culture.
                    float valor = float.Parse(reader["Valor"].ToString());
                    addList.tipoPagamento = reader["TipoPagamento"].ToString();
                    addList.valor = valor.ToString("N2");
                    addList.vencimento = reader["DataVencimento"].ToString();
                    addList.nomeCliente = reader["NomeCliente"].ToString();
                    buscaReceber.Add(addList);
                }
            }
            return buscaReceber;
        }
        /// <summary>
        /// Bill printer from Parametros.ini. The paper is 2.85 in wide and 370 + 35 per item tall:
        /// 10 items give 720, or 7.2 in.
        /// </summary>
        private void impressaoComanda()
        {
            PrintDocument pd = new PrintDocument();
            // The printer name comes from the IMPRESSORA key of Parametros.ini for the bill and
            // receipts; station tickets, cancellations and custom labels use other printers.
            String impressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
            pd.PrinterSettings.PrinterName = impressora;
            pd.DocumentName = "Cupom";
            // The item count only decides the paper height; 0 items or more than 1,000 keep the
            // printer's default paper.
            int tamanho = listaProdutosComanda.Count;
            // Only 1 to 1000 items change the paper size. Outside that range the printer's default
            // paper is kept.
            if ((tamanho > 0) && (tamanho <= 1000))
            {
                pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 370 + (tamanho * 35));
            }

            pd.PrintPage += new PrintPageEventHandler(impressaoComanda);
            RegistrarLog("INFO", "Enviando documento para a impressora: " + pd.PrinterSettings.PrinterName);
            // Print runs the PrintPage handler on this worker thread before it returns, so the
            // fields it reads must not change until then.
            pd.Print();
            RegistrarLog("INFO", "Documento enviado ao spooler do Windows.");
        }
        /// <summary>
        /// Prints the non-fiscal receipt to the same INI printer as the bill, sized like the bill.
        /// </summary>
        private void imprimeComprovante()
        {
            PrintDocument pd = new PrintDocument();
            String impressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
            pd.PrinterSettings.PrinterName = impressora;
            pd.DocumentName = "Cupom";
            // Same sizing rule as the bill: 370 plus 35 per grouped line, so 4 lines give 510.
            int tamanho = listaProdutosComanda.Count;
            if ((tamanho > 0) && (tamanho <= 1000))
            {
                pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 370 + (tamanho * 35));
            }

            pd.PrintPage += new PrintPageEventHandler(impressaoComprovant);
            RegistrarLog("INFO", "Enviando documento para a impressora: " + pd.PrinterSettings.PrinterName);
            pd.Print();
            RegistrarLog("INFO", "Documento enviado ao spooler do Windows.");
        }
        /// <summary>
        /// Prints the delivery receipt; complements are counted first so the paper is tall enough
        /// for them.
        /// </summary>
        private void impressaoDelivery()
        {
            PrintDocument pd = new PrintDocument();
            String impressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
            pd.PrinterSettings.PrinterName = impressora;
            pd.DocumentName = "Cupom";
            // Counts the complement rows of every item, because each one takes an extra line on
            // the receipt.
            int adicionais = 0;
            for (int i = 0; i < listaProdutosComanda.Count; i++)
            {
                conn.desconectar();
                // One count query per product line; each result is added to the line count for the
                // paper height.
                string sqlAdicionais = "select Count(Codigo) Codigo from Comandacomplemento where CodComandac = @CodComandaC and CodProduto = @CodProduto and Item = @Item";
                SqlCommand comandoAdicionais = new SqlCommand(sqlAdicionais, conn.conectar());
                comandoAdicionais.Parameters.AddWithValue("@CodComandaC", codcomandac);
                comandoAdicionais.Parameters.AddWithValue("@CodProduto", listaProdutosComanda[i].codigoproduto.ToString());
                comandoAdicionais.Parameters.AddWithValue("@Item", listaProdutosComanda[i].itemProduto ?? "");
                conn.conectar();
                SqlDataReader readerAdicionais = comandoAdicionais.ExecuteReader();
                while (readerAdicionais.Read())
                {
                    // Each count is parsed and added, so 3 items with 1, 0 and 2 complements give
                    // 3.
                    adicionais = adicionais + Int32.Parse(readerAdicionais["Codigo"].ToString());
                }
                conn.desconectar();
            }
            int tamanho = listaProdutosComanda.Count + adicionais;
            if ((tamanho > 0) && (tamanho <= 1000))
            {
                // 60 units per line here, compared with 35 on the counter receipt. For example, 4
                // items with 2 complements give 370 + 6 * 60 = 730.
                pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 370 + (tamanho * 60));
            }

            pd.PrintPage += new PrintPageEventHandler(impressaoDelivery);
            RegistrarLog("INFO", "Enviando documento para a impressora: " + pd.PrinterSettings.PrinterName);
            pd.Print();
            RegistrarLog("INFO", "Documento enviado ao spooler do Windows.");
        }
        /// <summary>
        /// Prints the counter receipt with the same complement counting as delivery but a shorter
        /// line step.
        /// </summary>
        private void impressaoBalcao()
        {
            PrintDocument pd = new PrintDocument();
            String impressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
            pd.PrinterSettings.PrinterName = impressora;
            pd.DocumentName = "Cupom";
            int adicionais = 0;
            for (int i = 0; i < listaProdutosComanda.Count; i++)
            {
                conn.desconectar();
                string sqlAdicionais = "select Count(Codigo) Codigo from Comandacomplemento where CodComandac = @CodComandaC and CodProduto = @CodProduto and Item = @Item";
                SqlCommand comandoAdicionais = new SqlCommand(sqlAdicionais, conn.conectar());
                comandoAdicionais.Parameters.AddWithValue("@CodComandaC", codcomandac);
                comandoAdicionais.Parameters.AddWithValue("@CodProduto", listaProdutosComanda[i].codigoproduto.ToString());
                comandoAdicionais.Parameters.AddWithValue("@Item", listaProdutosComanda[i].itemProduto ?? "");
                conn.conectar();
                SqlDataReader readerAdicionais = comandoAdicionais.ExecuteReader();
                while (readerAdicionais.Read())
                {
                    adicionais = adicionais + Int32.Parse(readerAdicionais["Codigo"].ToString());
                }
                conn.desconectar();
            }
            int tamanho = listaProdutosComanda.Count + adicionais;
            if ((tamanho > 0) && (tamanho <= 1000))
            {
                // For example, 4 items with 2 complements give 370 + 6 * 35 = 580, shorter than
                // the delivery receipt for the same items.
                pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 370 + (tamanho * 35));
            }

            pd.PrintPage += new PrintPageEventHandler(impressaoBalcao);
            RegistrarLog("INFO", "Enviando documento para a impressora: " + pd.PrinterSettings.PrinterName);
            pd.Print();
            RegistrarLog("INFO", "Documento enviado ao spooler do Windows.");
        }
        /// <summary>
        /// Cancellation notice on a fixed-size page. The product text comes from the observacao
        /// field, not from this parameter.
        /// </summary>
        private void pontoImpressaoCancelamento(string produto, string impressora)
        {
            PrintDocument pd = new PrintDocument();

            // The printer comes from the queue row, unlike the bill and receipts.
            pd.PrinterSettings.PrinterName = impressora;
            pd.DocumentName = "Cupom";
            int tamanho = 1;
            if ((tamanho > 0) && (tamanho <= 1000))
            {
                // With tamanho fixed at 1 the page is always 285 by 360.
                pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 330 + (tamanho * 30));
            }

            pd.PrintPage += new PrintPageEventHandler(impressaoPontoImpressaoCancelamento);

            RegistrarLog("INFO", "Enviando documento para a impressora: " + pd.PrinterSettings.PrinterName);
            pd.Print();
            RegistrarLog("INFO", "Documento enviado ao spooler do Windows.");
        }
        /// <summary>
        /// Kitchen tickets by print station. It only runs when UTILIZA_PONTO_IMPRESSAO_CONSUMER is
        /// "S"; otherwise nothing prints and the caller still marks the row.
        /// </summary>
        private void pontoImpressao(string sequencia)
        {
            try
            {
                // utilizapontoimpressao was read for this job's company in executa just before
                // this call.
                if (utilizapontoimpressao == "S")
                {
                    List<pontosImpressao> listaPonto = new List<pontosImpressao>();
                    // Every station and printer pair is loaded, with no company filter.
                    listaPonto = buscaPontoImpressao();
                    // Copy number restarts at 0 for each sequence and goes up once per station
                    // document that is sent.
                    copia = 0;
                    // Only the lines of this sequence are loaded, so earlier rounds of the same
                    // comanda are not reprinted.
                    listaProdutosComanda = buscaProdutosComanda(sequencia);
                    if (listaPonto.Count > 0)
                    {
                        for (int i = 0; i < listaPonto.Count; i++)
                        {
                            // lista is the shared field that impressaoPontoImpressao reads, so it
                            // is rebuilt for each station just before that station prints.
                            lista.Clear();
                            for (int j = 0; j < listaProdutosComanda.Count; j++)
                            {
                                conn.desconectar();
                                // A product with no print station returns no row here and is left
                                // off every ticket.
                                string sqlPonto = "select pti.Codigo, pti.Descricao from Produto as prd inner join PontoImpressao as pti on pti.Codigo = prd.CodPontoImpressao where prd.Codigo = @CodProduto";
                                SqlCommand comandoPonto = new SqlCommand(sqlPonto, conn.conectar());
                                comandoPonto.Parameters.AddWithValue("@CodProduto", listaProdutosComanda[j].codigoproduto.ToString());
                                conn.conectar();
                                SqlDataReader readerPonto = comandoPonto.ExecuteReader();
                                if (readerPonto.HasRows)
                                {
                                    readerPonto.Read();
                                    // A product is placed on a station's ticket only when the
                                    // product's CodPontoImpressao matches that station.
                                    if (readerPonto["Codigo"].ToString() == listaPonto[i].codigo.ToString())
                                    {
                                        // Quantity goes through float to three decimals; for
                                        // example "2" becomes "2.000" or "2,000" by culture.
                                        float valorfloat = float.Parse(listaProdutosComanda[j].quantidade);
                                        produtosPontoImpressao adicionarLista = new produtosPontoImpressao();
                                        adicionarLista.codigopontoimpressao = Convert.ToInt32(readerPonto["Codigo"]);
                                        adicionarLista.impressora = listaPonto[i].impressora;
                                        // The impressora field is overwritten with the station's
                                        // printer, so an error logged afterwards shows that
                                        // printer.
                                        impressora = listaPonto[i].impressora;
                                        visualiza = "Não";
                                        adicionarLista.codigoproduto = listaProdutosComanda[j].codigoproduto.ToString();
                                        adicionarLista.quantidadeproduto = valorfloat.ToString("N3");
                                        adicionarLista.observacaoproduto = listaProdutosComanda[j].observacaoproduto;
                                        adicionarLista.descricaoproduto = listaProdutosComanda[j].descricaoproduto;
                                        adicionarLista.descricaopontoimpressao = readerPonto["Descricao"].ToString();
                                        lista.Add(adicionarLista);
                                    }
                                }
                                conn.desconectar();

                            }
                            // A station with none of this sequence's products prints nothing and
                            // does not raise the copy number.
                            if (lista.Count > 0)
                            {
                                try
                                {
                                    // Raised before printing, so the first ticket of a sequence
                                    // shows CÓPIA: 1 and the second shows 2.
                                    copia = copia + 1;
                                    PrintDocument pd = new PrintDocument();
                                    // impressora was set to this station's printer while its lines
                                    // were gathered, so the ticket goes there.
                                    pd.PrinterSettings.PrinterName = impressora;
                                    pd.DocumentName = "Cupom";
                                    int tamanho = lista.Count;
                                    if ((tamanho > 0) && (tamanho <= 1000))
                                    {
                                        // For example, 3 lines give 330 + 3 * 50 = 480.
                                        pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 330 + (tamanho * 50));
                                    }

                                    pd.PrintPage += new PrintPageEventHandler(impressaoPontoImpressao);

                                    RegistrarLog("INFO", "Enviando documento para a impressora: " + pd.PrinterSettings.PrinterName);
                                    pd.Print();
                                    RegistrarLog("INFO", "Documento enviado ao spooler do Windows.");                                    
                                    conn.desconectar();
                                    conn.conectar();
                                    // Marks every ComandaD line of the sequence after each station
                                    // document, not only the lines just printed.
                                    comando.CommandText = "update ComandaD set ImprimiuPontoImpressao = 'S' where Sequencia = @Sequencia and CodComandaC = @CodComandaC";
                                    comando.Parameters.Clear();
                                    comando.Parameters.AddWithValue("@Sequencia", sequencia ?? "");
                                    comando.Parameters.AddWithValue("@CodComandaC", codcomandac);
                                    comando.ExecuteNonQuery();
                                    RegistrarLog("INFO", "Atualização da fila/banco concluída. Código=" + codigo);
                                    conn.desconectar();
                                }
                                catch (Exception)
                                {
                                    throw;
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// One row per station printer. A station with two printers appears twice, and its products
        /// print once on each.
        /// </summary>
        private List<pontosImpressao> buscaPontoImpressao()
        {
            RegistrarLog("INFO", "Executando buscaPontoImpressao.");
            List<pontosImpressao> buscaPontoImpressao = new List<pontosImpressao>();
            buscaPontoImpressao.Clear();

            conn.desconectar();
            // Inner join: a station with no PontoImpressaoD row has no printer and is not
            // returned.
            string carregasql = "select pi.Codigo, Descricao, d.Impressora from PontoImpressao pi inner join PontoImpressaoD d on pi.Codigo = d.CodPontoImpressao";
            SqlCommand carregacomando = new SqlCommand(carregasql, conn.conectar());
            conn.conectar();
            SqlDataReader reader = carregacomando.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    pontosImpressao addList = new pontosImpressao();
                    addList.codigo = Convert.ToInt32(reader["Codigo"]);
                    addList.descricao = reader["Descricao"].ToString();
                    addList.impressora = reader["Impressora"].ToString();
                    buscaPontoImpressao.Add(addList);
                }
            }
            return buscaPontoImpressao;
        }
        /// <summary>
        /// A user close only hides the window. Other close reasons, and closes after
        /// btnFechar_Click set _permitirSair, cancel the worker and remove the tray icon.
        /// </summary>
        private void Menu_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_permitirSair && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                OcultarJanela();
                return;
            }

            // Other reasons, such as Windows shutting down or Application.Exit, cancel the worker
            // here without waiting for the current job.
            _cancelamento.Cancel();
            // The icon is hidden so it does not stay in the tray after the process ends.
            notifyTarefas.Visible = false;
        }
        /// <summary>
        /// Loads every line of the comanda, or only one sequence, with the waiter and Iten values
        /// the tickets and receipts need.
        /// </summary>
        private List<produtosComanda> buscaProdutosComanda(string sequencia)
        {
            RegistrarLog("INFO", "Executando buscaProdutosComanda.");
            List<produtosComanda> buscaProdutos = new List<produtosComanda>();
            buscaProdutos.Clear();
            // valorSequencia keeps the original value for the parameter before sequencia is reused
            // as the filter text.
            string valorSequencia = sequencia ?? "";
            // For example, "2" produces "where d.Sequencia = @Sequencia and d.CodComandaC =
            // @CodComandaC", while "" leaves only the comanda filter.
            if (sequencia != "") sequencia = " d.Sequencia = @Sequencia and ";

            conn.desconectar();
            string carregasql = "select CodProduto, NomeProduto, ObservacaoItem, PrecoVenda, PrecoTotal, d.Sequencia, Quantidade, NumeroComanda, Complemento, d.Iten, d.CodVendedor from ComandaD d inner join ComandaC c on c.Codigo = d.CodComandaC where " + sequencia + " d.CodComandaC = @CodComandaC";
            SqlCommand carregacomando = new SqlCommand(carregasql, conn.conectar());
            carregacomando.Parameters.AddWithValue("@Sequencia", valorSequencia);
            carregacomando.Parameters.AddWithValue("@CodComandaC", codcomandac);
            conn.conectar();
            SqlDataReader reader = carregacomando.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    produtosComanda adicionarLista = new produtosComanda();
                    adicionarLista.codigoproduto = Int32.Parse(reader["CodProduto"].ToString());
                    adicionarLista.descricaoproduto = reader["NomeProduto"].ToString();
                    // Observation and complement text are joined with a space, so a line with
                    // neither reads as a single space.
                    adicionarLista.observacaoproduto = reader["ObservacaoItem"].ToString() + " " + reader["Complemento"].ToString();
                    adicionarLista.sequencia = reader["Sequencia"].ToString();
                    adicionarLista.quantidade = reader["Quantidade"].ToString();
                    adicionarLista.numerocomanda = reader["NumeroComanda"].ToString();
                    // Overwrites the job's numerocomanda with the value from the rows, so the
                    // printed number comes from ComandaC.
                    numerocomanda = reader["NumeroComanda"].ToString();
                    adicionarLista.precovenda = reader["PrecoVenda"].ToString();
                    adicionarLista.precototal = reader["PrecoTotal"].ToString();
                    adicionarLista.complemento = reader["Complemento"].ToString();
                    adicionarLista.itemProduto = reader["Iten"].ToString();
                    adicionarLista.codVendedor = reader["CodVendedor"].ToString();
                    buscaProdutos.Add(adicionarLista);
                }
            }
            return buscaProdutos;
        }
        /// <summary>
        /// Bill items grouped by product. PrecoTotal and Quantidade are also in the GROUP BY, so
        /// only lines with the same quantity and total are merged.
        /// </summary>
        private List<produtosComanda> buscaProdutosComandaResumido(string sequencia)
        {
            RegistrarLog("INFO", "Executando buscaProdutosComandaResumido.");
            List<produtosComanda> buscaProdutos = new List<produtosComanda>();
            // Clears the shared list in place before the query. The caller then replaces it with
            // the returned list.
            listaProdutosComanda.Clear();
            buscaProdutos.Clear();
            string valorSequencia = sequencia ?? "";
            if (sequencia != "") sequencia = " d.Sequencia = @Sequencia and ";

            conn.desconectar();
            string carregasql = "select CodProduto, NomeProduto, ObservacaoItem, PrecoVenda, sum(PrecoTotal) as PrecoTotal, sum(Quantidade) as Quantidade, NumeroComanda, d.Complemento from ComandaD d inner join ComandaC c on c.Codigo = d.CodComandaC where " + sequencia + " d.CodComandaC = @CodComandaC group by CodProduto, NomeProduto, ObservacaoItem, PrecoVenda, PrecoTotal, Quantidade, NumeroComanda, d.Complemento";
            SqlCommand carregacomando = new SqlCommand(carregasql, conn.conectar());
            carregacomando.Parameters.AddWithValue("@Sequencia", valorSequencia);
            carregacomando.Parameters.AddWithValue("@CodComandaC", codcomandac);
            conn.conectar();
            SqlDataReader reader = carregacomando.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    produtosComanda adicionarLista = new produtosComanda();
                    adicionarLista.codigoproduto = Int32.Parse(reader["CodProduto"].ToString());
                    adicionarLista.descricaoproduto = reader["NomeProduto"].ToString();
                    adicionarLista.observacaoproduto = reader["ObservacaoItem"].ToString();
                    // Quantidade and PrecoTotal are sums over the merged lines, kept as database
                    // text.
                    adicionarLista.quantidade = reader["Quantidade"].ToString();
                    adicionarLista.numerocomanda = reader["NumeroComanda"].ToString();
                    numerocomanda = reader["NumeroComanda"].ToString();
                    adicionarLista.precovenda = reader["PrecoVenda"].ToString();
                    adicionarLista.precototal = reader["PrecoTotal"].ToString();
                    adicionarLista.complemento = reader["Complemento"].ToString();
                    buscaProdutos.Add(adicionarLista);
                }
            }
            return buscaProdutos;
        }
        /// <summary>
        /// Reads every row whose Imprimiu flag is NULL or 'N', copying each column as text.
        /// </summary>
        private List<listaImpressao> buscaImpressao()
        {
            List<listaImpressao> buscaProdutos = new List<listaImpressao>();
            buscaProdutos.Clear();

            conn.desconectar();
            // A row is pending while Imprimiu is NULL or 'N'. The sequenced path sets it to 'S';
            // the other paths delete the row.
            string carregasql = "select Codigo, CodComandaC, Tipo, Impressora, CodEmp, Sequencia, Observacao, NumeroComanda from ServidorImpressao where isnull(Imprimiu, 'N') = 'N'";
            // No ORDER BY, so rows are handled in whatever order the server returns them.
            SqlCommand carregacomando = new SqlCommand(carregasql, conn.conectar());
            conn.conectar();
            SqlDataReader reader = carregacomando.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    listaImpressao adicionarLista = new listaImpressao();
                    adicionarLista.codigo = reader["Codigo"].ToString();
                    adicionarLista.codcomandac = reader["CodComandaC"].ToString();
                    adicionarLista.tipo = reader["Tipo"].ToString();
                    adicionarLista.impressora = reader["Impressora"].ToString();
                    adicionarLista.sequencia = reader["Sequencia"].ToString();
                    adicionarLista.codigoempresa = reader["CodEmp"].ToString();
                    adicionarLista.observacao = reader["Observacao"].ToString();
                    adicionarLista.numerocomanda = reader["NumeroComanda"].ToString();
                    buscaProdutos.Add(adicionarLista);
                }
            }
            return buscaProdutos;
        }
        /// <summary>
        /// Cancels the worker and waits for the job in progress to finish, so a ticket is not cut
        /// off halfway. Only then does it allow the close. The flag and the disabled controls
        /// ignore repeated clicks.
        /// </summary>
        private async void btnFechar_Click(object sender, EventArgs e)
        {
            if (_encerrando) return;
            _encerrando = true;
            // Both the button and the tray item are disabled, since each runs this handler.
            btnFechar.Enabled = false;
            itemSair.Enabled = false;
            RegistrarLog("INFO", "Encerramento solicitado. Aguardando a operação atual terminar.");
            // Cancellation stops the worker only between jobs or during a wait, where executa
            // checks it.
            _cancelamento.Cancel();
            // The await keeps the UI thread free, so the worker's Invoke calls can still run while
            // it finishes; ExecutarServicoProtegido catches the job's exceptions, so this normally
            // completes without throwing.
            if (_tarefaServico != null) await _tarefaServico;
            _permitirSair = true;
            // Application.Exit raises FormClosing with ApplicationExitCall, which Menu_FormClosing
            // lets through.
            Application.Exit();
        }

        /// <summary>
        /// Kitchen ticket for one station. The page is drawn from the fields filled by
        /// pontoImpressao and queries the comanda name and the waiter while drawing.
        /// </summary>
        private void impressaoPontoImpressao(object sender, PrintPageEventArgs ev)
        {
            try
            {
                float[] dash = { 2, 2 };
                Pen penDash = new Pen(Color.Black, 1);
                penDash.DashPattern = dash;
                Font fonteNormalNegrito = new System.Drawing.Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                Font fonteNormalNegritoMaior = new System.Drawing.Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
                Font fonteArial10 = new System.Drawing.Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
                Font fonteArial8 = new System.Drawing.Font("Lucida Sans Unicode", 9, FontStyle.Regular, GraphicsUnit.Pixel);
                Font fonteArial12Negrito = new System.Drawing.Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                Font fonteArial10Regu = new System.Drawing.Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel);
                SolidBrush corpreta = new SolidBrush(Color.Black);
                SolidBrush corvermelha = new SolidBrush(Color.Red);
                Rectangle linha;
                String linha1 = " . ";
                SizeF SizeTamanhoLinha = ev.Graphics.MeasureString(linha1, fonteArial10);
                linha = new System.Drawing.Rectangle(0, 10, largura, 30);
                linha.Width = 527;
                StringFormat alinhamentodireita = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = System.Drawing.StringAlignment.Far };
                StringFormat alinhamentocentro = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center };
                StringFormat alinhamentoesquerda = new System.Drawing.StringFormat() { Alignment = System.Drawing.StringAlignment.Near, LineAlignment = System.Drawing.StringAlignment.Near };

                linha.Y = linha.Y;
                linha.X = 5;
                // Lines are placed by adding fixed steps to linha.Y and setting X to 5 before each
                // draw.
                ev.Graphics.DrawString("==========================================================", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.Y += 15;
                linha.X = 5;
                ev.Graphics.DrawString("Tipo: " + tipo, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);

                {
                    // The comanda name is read at draw time; a blank name adds no line.
                    conn.desconectar();
                    string sql1 = "select NomeComanda from ComandaC where Codigo = @Codigo ";
                    SqlCommand comando = new SqlCommand(sql1, conn.conectar());
                    comando.Parameters.AddWithValue("@Codigo", codcomandac);
                    conn.conectar();
                    SqlDataReader reader = comando.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            if (reader["NomeComanda"].ToString() != "")
                            {
                                linha.Y += 20;
                                linha.X = 5;
                                ev.Graphics.DrawString("Cliente: " + reader["NomeComanda"].ToString(), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                            }
                        }
                    }
                    conn.desconectar();
                }

                linha.Y += 20;
                linha.X = 5;
                // numerocomanda here is the value buscaProdutosComanda copied from ComandaC, not
                // the queue row's.
                ev.Graphics.DrawString("MESA / COMANDA: " + numerocomanda, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.Y += 20;
                linha.X = 5;
                // Shows the running copy number set by pontoImpressao for this station document.
                ev.Graphics.DrawString("CÓPIA: " + copia.ToString(), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.Y += 20;
                linha.X = 5;
                // The sequence is printed in a smaller font than the other header lines.
                ev.Graphics.DrawString("SEQUÊNCIA: " + sequencia, fonteArial8, corpreta, linha, alinhamentoesquerda);
                linha.Y += 20;
                linha.X = 5;
                ev.Graphics.DrawString("Data Hora: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                if (listaProdutosComanda.Count > 0)
                {
                    conn.desconectar();
                    string sql1 = "select Nome from Vendedor where Codigo = @Codigo ";
                    SqlCommand comando = new SqlCommand(sql1, conn.conectar());
                    // The waiter is taken from the first product line, and all lines are assumed
                    // to have the same one.
                    comando.Parameters.AddWithValue("@Codigo", listaProdutosComanda[0].codVendedor ?? "");
                    conn.conectar();
                    SqlDataReader reader = comando.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            linha.Y += 20;
                            linha.X = 5;
                            // One Garçom line per matching Vendedor row.
                            ev.Graphics.DrawString("Garçom: " + reader["Nome"].ToString(), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        }
                    }
                    conn.desconectar();
                }
                linha.Y += 30;
                linha.X = 5;
                string sText = "============PRODUTOS=====================";
                SizeF size = ev.Graphics.MeasureString(sText, fonteNormalNegrito);
                ev.Graphics.DrawString("============PRODUTOS=====================", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.Y += 15;
                linha.X = 5;
                ev.Graphics.DrawString("Qtd - Produto", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.Y += 15;
                linha.X = 5;
                String linha3 = "============================================";
                ev.Graphics.DrawString(linha3, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                // Lines with an empty description are skipped. Each printed line takes at least 35
                // + 15 units plus the wrapped text.
                for (int i = 0; i < lista.Count; i++)
                {
                    if (lista[i].descricaoproduto != "" && lista[i].descricaoproduto != null)
                    {
                        linha.Y += 35;
                        linha.X = 5;
                        // AjustartextoImpresso returns the rectangle below the wrapped text, so
                        // the separator follows however many lines were used.
                        linha = AjustartextoImpresso(ev, fonteArial12Negrito, corpreta, linha, alinhamentoesquerda, lista[i].quantidadeproduto + " - " + lista[i].descricaoproduto + " - " + lista[i].observacaoproduto);
                        linha.Y += 15;
                        linha.X = 5;
                        ev.Graphics.DrawString("------------------------------------------------------------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Uppercases and wraps text in 33-character lines. The line count uses 35 characters, so
        /// for length 70 there are 2 lines: 33 characters, then the remaining 37. For length 10
        /// there is 1 line of 10. The rectangle is returned moved below the text.
        /// </summary>
        static System.Drawing.Rectangle AjustartextoImpresso(PrintPageEventArgs e, System.Drawing.Font fonteArial12Regu, System.Drawing.SolidBrush corpreta, System.Drawing.Rectangle posicao, System.Drawing.StringFormat alinhamentoesquerda, string Texto)
        {
            string textoFormatado = Texto;
            // The text starts 5 units below the rectangle it is given.
            posicao.Y = posicao.Y + 5;
            decimal qtd = Convert.ToDecimal(textoFormatado.Length);
            decimal num_linhasLinha = qtd / 35;
            // For example, length 40 gives 40 / 35 ≈ 1.14 plus 1, truncated to 2 lines: 33
            // characters, then the remaining 7.
            if ((qtd % 35) > 0) num_linhasLinha++;
            decimal quantidadeCaracteresEscritos_impressoLinha = 0;
            int quantidadeCaracteresLinha = 33;
            // Empty text gives 0 lines, so nothing is drawn but the rectangle still moves down 5.
            for (int x = 1; x <= (int)System.Math.Truncate(num_linhasLinha); x++)
            {
                // The last line takes whatever characters are left, so that line can be longer
                // than 33.
                if (x == (int)System.Math.Truncate(num_linhasLinha)) quantidadeCaracteresLinha = Convert.ToInt32(qtd - quantidadeCaracteresEscritos_impressoLinha);
                // Each piece is cut from the uppercased text, so for length 105 the pieces are 33,
                // 33 and 39 characters.
                e.Graphics.DrawString(textoFormatado.ToUpper().Substring(Convert.ToInt32(quantidadeCaracteresEscritos_impressoLinha), quantidadeCaracteresLinha), fonteArial12Regu, corpreta, posicao, alinhamentoesquerda);
                posicao.Y = posicao.Y + 15;
                quantidadeCaracteresEscritos_impressoLinha = quantidadeCaracteresEscritos_impressoLinha + 33;
            }
            return posicao;
        }
        /// <summary>
        /// Draws the cancellation notice from the tipo, numerocomanda, sequencia and observacao
        /// fields of the current row.
        /// </summary>
        void impressaoPontoImpressaoCancelamento(object sender, PrintPageEventArgs ev)
        {
            try
            {
                float[] dash = { 2, 2 };
                Pen penDash = new Pen(Color.Black, 1);
                penDash.DashPattern = dash;
                Font fonteNormalNegrito = new System.Drawing.Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                Font fonteNormalNegritoMaior = new System.Drawing.Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
                Font fonteArial10 = new System.Drawing.Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
                Font fonteArial8 = new System.Drawing.Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
                Font fonteArial12Negrito = new System.Drawing.Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                Font fonteArial10Regu = new System.Drawing.Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel);
                SolidBrush corpreta = new SolidBrush(Color.Black);
                SolidBrush corvermelha = new SolidBrush(Color.Red);
                Rectangle linha;
                String linha1 = " . ";
                SizeF SizeTamanhoLinha = ev.Graphics.MeasureString(linha1, fonteArial10);
                linha = new System.Drawing.Rectangle(0, 10, largura, 30);
                linha.Width = 527;
                StringFormat alinhamentodireita = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = System.Drawing.StringAlignment.Far };
                StringFormat alinhamentocentro = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center };
                StringFormat alinhamentoesquerda = new System.Drawing.StringFormat() { Alignment = System.Drawing.StringAlignment.Near, LineAlignment = System.Drawing.StringAlignment.Near };

                linha.Y += 15;
                linha.X = 5;
                // The heading uses the red brush; every other line uses black.
                ev.Graphics.DrawString("**CANCELAMENTO **CANCELAMENTO **CANCELAMENTO", fonteNormalNegrito, corvermelha, linha, alinhamentoesquerda);
                linha.Y += 50;
                linha.X = 5;
                ev.Graphics.DrawString("Tipo: " + tipo, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.Y += 20;
                linha.X = 5;
                // numerocomanda here is the queue row's value, since the cancellation path does
                // not reload products.
                ev.Graphics.DrawString("MESA / COMANDA: " + numerocomanda, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.Y += 20;
                linha.X = 5;
                ev.Graphics.DrawString("SEQUÊNCIA: " + sequencia, fonteArial8, corpreta, linha, alinhamentoesquerda);
                linha.Y += 20;
                linha.X = 5;
                ev.Graphics.DrawString("Data Hora: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.Y += 50;
                linha.X = 5;
                string sText = "----------------------PRODUTOS-------------------------";
                SizeF size = ev.Graphics.MeasureString(sText, fonteNormalNegrito);
                ev.Graphics.DrawString("----------------------PRODUTOS-------------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.Y += 15;
                linha.X = 5;
                ev.Graphics.DrawString("Qtd - Produto", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.Y += 15;
                linha.X = 5;
                String linha3 = "----------------------------------------------------------------------";
                ev.Graphics.DrawString(linha3, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                // Without observacao the notice has headers only and no product line.
                if (!string.IsNullOrEmpty(observacao))
                {
                    linha.Y += 35;
                    linha.X = 5;
                    // Six asterisks are added before wrapping, so they count toward the
                    // 33-character lines.
                    linha = AjustartextoImpresso(ev, fonteArial12Negrito, corpreta, linha, alinhamentoesquerda, "******" + observacao);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Bill page. The total is the sum of the line totals + taxa - desconto - partial payments:
        /// 100 + 10 - 5 - 20 = 85.
        /// </summary>
        void impressaoComanda(object sender, PrintPageEventArgs ev)
        {
            float[] dash = { 2, 2 };
            Pen penDash = new Pen(Color.Black, 1);
            penDash.DashPattern = dash;
            Font fonteNormalNegrito = new System.Drawing.Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteNormalNegritoMenor = new System.Drawing.Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteNormalNegritoMaior = new System.Drawing.Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial10 = new System.Drawing.Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteArial8 = new System.Drawing.Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteArial12Negrito = new System.Drawing.Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial10Regu = new System.Drawing.Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteLucida10Negrito = new System.Drawing.Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush corpreta = new SolidBrush(Color.Black);
            SolidBrush corvermelha = new SolidBrush(Color.Red);
            Rectangle linha;
            String linha1 = " . ";
            SizeF SizeTamanhoLinha = ev.Graphics.MeasureString(linha1, fonteArial10);
            linha = new System.Drawing.Rectangle(0, 10, largura, 30);
            linha.Width = 527;
            StringFormat alinhamentodireita = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = System.Drawing.StringAlignment.Far };
            StringFormat alinhamentocentro = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center };
            StringFormat alinhamentoesquerda = new System.Drawing.StringFormat() { Alignment = System.Drawing.StringAlignment.Near, LineAlignment = System.Drawing.StringAlignment.Near };

            linha.Y += 15;
            linha.X = 8;
            ev.Graphics.DrawString("----------------------COMANDA-----------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 8;
            // The header shows the trade name that buscaDadosEmpresa loaded for this job.
            ev.Graphics.DrawString("" + fantasiaemrpesa, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 8;
            ev.Graphics.DrawString("*******************************************************", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            // Sum of ComandaReceber for the comanda. ISNULL returns 0 when there are no rows.
            float sinal = 0;
            {
                conn.desconectar();
                string sql1 = "select isnull(sum(Valor),0) Valor from ComandaReceber where CodComandaC = @CodComandaC";
                SqlCommand comando = new SqlCommand(sql1, conn.conectar());
                comando.Parameters.AddWithValue("@CodComandaC", codcomandac);
                conn.conectar();
                SqlDataReader reader = comando.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        sinal = float.Parse(reader["Valor"].ToString());
                    }
                }
                conn.desconectar();
            }
            {
                conn.desconectar();
                string sql1 = "select NomeComanda from ComandaC where Codigo = @Codigo ";
                SqlCommand comando = new SqlCommand(sql1, conn.conectar());
                comando.Parameters.AddWithValue("@Codigo", codcomandac);
                conn.conectar();
                SqlDataReader reader = comando.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // Blank names add no line.
                        if (reader["NomeComanda"].ToString() != "")
                        {
                            linha.Y += 15;
                            linha.X = 8;
                            ev.Graphics.DrawString("NOME: " + reader["NomeComanda"].ToString(), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        }
                    }
                }
                conn.desconectar();
            }
            linha.Y += 20;
            linha.X = 8;
            // numerocomanda was set by buscaProdutosComandaResumido from the comanda's own rows.
            ev.Graphics.DrawString("MESA / COMANDA: " + numerocomanda, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 20;
            linha.X = 8;
            ev.Graphics.DrawString("DATA HORA: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 50;
            linha.X = 8;
            string sText = "----------------------PRODUTOS-------------------------";
            SizeF size = ev.Graphics.MeasureString(sText, fonteNormalNegrito);
            ev.Graphics.DrawString("----------------------PRODUTOS-------------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 8;
            ev.Graphics.DrawString("Nome - Quant - VrUnit - VrTotal", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 8;
            String linha3 = "----------------------------------------------------------------------";
            ev.Graphics.DrawString(linha3, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            // The subtotal is summed from the printed lines, not taken from ComandaC's subtotal.
            float totalprecototal = 0;
            for (int i = 0; i < listaProdutosComanda.Count; i++)
            {
                // Values are parsed with the current culture from the database text.
                float quantidadevalorfloat = float.Parse(listaProdutosComanda[i].quantidade);
                float precovendavalorfloat = float.Parse(listaProdutosComanda[i].precovenda);
                float precototalvalorfloat = float.Parse(listaProdutosComanda[i].precototal);
                totalprecototal = totalprecototal + precototalvalorfloat;
                linha.Y += 15;
                linha.X = 8;
                ev.Graphics.DrawString(listaProdutosComanda[i].descricaoproduto, fonteArial10Regu, corpreta, linha, alinhamentoesquerda);
                linha.Y += 15;
                linha.X = 30;
                // Quantities on the bill always use N2, unlike the delivery and counter receipts,
                // which use casasDecimaisProdutos.
                ev.Graphics.DrawString(quantidadevalorfloat.ToString("N2"), fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
                linha.X = 90;
                ev.Graphics.DrawString("R$ " + precovendavalorfloat.ToString("N2"), fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
                linha.X = 180;
                ev.Graphics.DrawString("R$ " + precototalvalorfloat.ToString("N2"), fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
            }
            linha.Y += 15;
            linha.X = 8;
            ev.Graphics.DrawString(linha3, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 40;
            linha.X = 8;
            ev.Graphics.DrawString("SubTotal: R$ " + totalprecototal.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 8;
            ev.Graphics.DrawString("Taxa: R$ " + taxa.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 8;
            ev.Graphics.DrawString("Desconto: R$ " + desconto.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            float valortotal = totalprecototal + taxa - desconto;
            valortotal = valortotal - sinal;
            linha.Y += 15;
            linha.X = 8;
            // Shown even when no partial payment exists, as 0.00.
            ev.Graphics.DrawString("Pgto Parcial: R$ " + sinal.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 8;
            ev.Graphics.DrawString("Total: R$ " + valortotal.ToString("N2"), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 40;
            linha.X = 8;
            ev.Graphics.DrawString("*****OBRIGADO PELA PREFERÊNCIA*****", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
        }
        /// <summary>
        /// Non-fiscal receipt. The "Pagamento" header shows the last recognised payment type in
        /// listaReceber.
        /// </summary>
        void impressaoComprovant(object sender, PrintPageEventArgs ev)
        {
            float[] dash = { 2, 2 };
            Pen penDash = new Pen(Color.Black, 1);
            penDash.DashPattern = dash;
            Font fonteNormalNegrito = new System.Drawing.Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteNormalNegritoMenor = new System.Drawing.Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteNormalNegritoMaior = new System.Drawing.Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial10 = new System.Drawing.Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteArial8 = new System.Drawing.Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteArial12Negrito = new System.Drawing.Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial10Regu = new System.Drawing.Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteLucida10Negrito = new System.Drawing.Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush corpreta = new SolidBrush(Color.Black);
            SolidBrush corvermelha = new SolidBrush(Color.Red);
            Rectangle linha;
            String linha1 = " . ";
            SizeF SizeTamanhoLinha = ev.Graphics.MeasureString(linha1, fonteArial10);
            linha = new System.Drawing.Rectangle(0, 10, largura, 30);
            linha.Width = 527;
            StringFormat alinhamentodireita = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = System.Drawing.StringAlignment.Far };
            StringFormat alinhamentocentro = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center };
            StringFormat alinhamentoesquerda = new System.Drawing.StringFormat() { Alignment = System.Drawing.StringAlignment.Near, LineAlignment = System.Drawing.StringAlignment.Near };
            String pagamento = "";
            for (int i = 0; i < listaReceber.Count; i++)
            {
                if (listaReceber[i].tipoPagamento == "DIN") pagamento = "Dinheiro";
                else if (listaReceber[i].tipoPagamento == "CHV") pagamento = "Cheque a Vista";
                else if (listaReceber[i].tipoPagamento == "CHP") pagamento = "Cheque a Prazo";
                else if (listaReceber[i].tipoPagamento == "CRC") pagamento = "Cartão";
                else if (listaReceber[i].tipoPagamento == "CRD") pagamento = "Crediário";
                else if (listaReceber[i].tipoPagamento == "PIX") pagamento = "PIX";
            }
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("-------------------CUPOM NÃO FISCAL--------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("" + fantasiaemrpesa, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            {
                conn.desconectar();
                // Prints the comanda number only when a sale exists for the comanda, since the
                // query joins VendaC.
                string sql1 = "select c.NumeroComanda from VendaC v inner join ComandaC c on v.CodComandaC = c.Codigo where c.Codigo =  @Codigo ";
                SqlCommand comando = new SqlCommand(sql1, conn.conectar());
                comando.Parameters.AddWithValue("@Codigo", codcomandac);
                conn.conectar();
                SqlDataReader reader = comando.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        if (reader["NumeroComanda"].ToString() != "")
                        {
                            linha.Y += 15;
                            linha.X = 5;
                            ev.Graphics.DrawString("Mesa/Comanda: " + reader["NumeroComanda"].ToString(), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        }
                    }
                }
                conn.desconectar();
            }
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Usuário: " + usuario, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Venda: " + codigoVendaC, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Data Hora: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            // The customer name comes from the first receivable, and is blank when the sale has
            // none.
            ev.Graphics.DrawString("Cliente: " + (listaReceber.Count > 0 ? listaReceber[0].nomeCliente : ""), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Pagamento: " + pagamento, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("----------------------PRODUTOS------------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Nome   -   Quant   -   VrUnit   -   VrTotal", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            String linha3 = "----------------------------------------------------------------------";
            ev.Graphics.DrawString(linha3, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            for (int i = 0; i < listaProdutosComanda.Count; i++)
            {
                linha.Y += 15;
                linha.X = 5;
                ev.Graphics.DrawString(listaProdutosComanda[i].descricaoproduto, fonteArial10Regu, corpreta, linha, alinhamentoesquerda);
                linha.Y += 15;
                linha.X = 30;
                // Quantity and prices are printed as the database text, without reformatting.
                ev.Graphics.DrawString(listaProdutosComanda[i].quantidade, fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
                linha.X = 90;
                ev.Graphics.DrawString("R$ " + listaProdutosComanda[i].precovenda, fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
                linha.X = 180;
                ev.Graphics.DrawString("R$ " + listaProdutosComanda[i].precototal, fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
            }
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("------------------------PAGAMENTO-------------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            // SubTotal and Total come from ComandaC as loaded by buscaComandaC, not from the
            // printed lines.
            ev.Graphics.DrawString("SubTotal: R$ " + subtotal.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            // Only one line is shown: the surcharge when taxa is positive, otherwise the discount,
            // even when it is 0.
            if (taxa > 0)
            {
                linha.Y += 15;
                linha.X = 5;
                ev.Graphics.DrawString("Acréscimo: R$ " + taxa.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            }
            else
            {
                linha.Y += 15;
                linha.X = 5;
                ev.Graphics.DrawString("Desconto: R$ " + desconto.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            }
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Total:  R$ " + total.ToString("N2"), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("---------------------------------------------------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Vencimento   -  VL Pago  -  Troco   -   Pgto", fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
            // Each receivable of a known type adds one row; a type outside the six codes prints no
            // row.
            if (listaReceber.Count > 0)
            {
                for (int i = 0; i < listaReceber.Count; i++)
                {
                    if (listaReceber[i].tipoPagamento == "DIN")
                    {
                        linha.Y += 15;
                        linha.X = 5;
                        ev.Graphics.DrawString(listaReceber[i].vencimento, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 90;
                        ev.Graphics.DrawString(listaReceber[i].valor, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 160;
                        // Only cash lines show a value in the change column, and that value is the
                        // job's observacao text.
                        ev.Graphics.DrawString(observacao, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 220;
                        ev.Graphics.DrawString("DIN", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                    }
                    if (listaReceber[i].tipoPagamento == "CHV")
                    {
                        linha.Y += 15;
                        linha.X = 5;
                        ev.Graphics.DrawString(listaReceber[i].vencimento, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 90;
                        ev.Graphics.DrawString(listaReceber[i].valor, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 160;
                        ev.Graphics.DrawString("", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 220;
                        ev.Graphics.DrawString("CHV", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                    }
                    if (listaReceber[i].tipoPagamento == "CHP")
                    {
                        linha.Y += 15;
                        linha.X = 5;
                        ev.Graphics.DrawString(listaReceber[i].vencimento, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 90;
                        ev.Graphics.DrawString(listaReceber[i].valor, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 160;
                        ev.Graphics.DrawString("", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 220;
                        ev.Graphics.DrawString("CHP", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                    }
                    if (listaReceber[i].tipoPagamento == "CRC")
                    {
                        linha.Y += 15;
                        linha.X = 5;
                        ev.Graphics.DrawString(listaReceber[i].vencimento, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 90;
                        ev.Graphics.DrawString(listaReceber[i].valor, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 160;
                        ev.Graphics.DrawString("", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 220;
                        ev.Graphics.DrawString("CRC", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                    }
                    if (listaReceber[i].tipoPagamento == "CRD")
                    {
                        linha.Y += 15;
                        linha.X = 5;
                        ev.Graphics.DrawString(listaReceber[i].vencimento, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 90;
                        ev.Graphics.DrawString(listaReceber[i].valor, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 160;
                        ev.Graphics.DrawString("", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 220;
                        ev.Graphics.DrawString("CRD", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                    }
                    if (listaReceber[i].tipoPagamento == "PIX")
                    {
                        linha.Y += 15;
                        linha.X = 5;
                        ev.Graphics.DrawString(listaReceber[i].vencimento, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 90;
                        ev.Graphics.DrawString(listaReceber[i].valor, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 160;
                        ev.Graphics.DrawString("", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                        linha.X = 220;
                        ev.Graphics.DrawString("PIX", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                    }
                }
            }
            else
            {
                // With no receivables, one row shows observacao and the payment text, which is
                // empty because the loop above found nothing.
                linha.Y += 15;
                linha.X = 5;
                ev.Graphics.DrawString("", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.X = 90;
                ev.Graphics.DrawString("", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.X = 160;
                ev.Graphics.DrawString(observacao, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                linha.X = 220;
                ev.Graphics.DrawString(pagamento, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            }
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("---------------------------------------------------------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            // Each credit (CRD) receivable adds a signature line with the customer name.
            for (int i = 0; i < listaReceber.Count; i++)
            {
                if (listaReceber[i].tipoPagamento == "CRD")
                {
                    linha.Y += 25;
                    linha.X = 5;
                    ev.Graphics.DrawString("Assinatura:____________________________________________________", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                    linha.Y += 20;
                    linha.X = 5;
                    ev.Graphics.DrawString(listaReceber[i].nomeCliente, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
                }
            }
            linha.Y += 20;
            linha.X = 5;
            ev.Graphics.DrawString("*****OBRIGADO PELA PREFERÊNCIA*****", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
        }

        /// <summary>
        /// Delivery receipt. Each item is followed by its complements, with quantities formatted
        /// using the casas-decimais setting. The total is subtotal + delivery fee - discount.
        /// </summary>
        void impressaoDelivery(object sender, PrintPageEventArgs ev)
        {
            float[] dash = { 2, 2 };
            Pen penDash = new Pen(Color.Black, 1);
            penDash.DashPattern = dash;
            Font fonteNormalNegrito = new System.Drawing.Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteNormalNegritoMenor = new System.Drawing.Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteNormalNegritoMaior = new System.Drawing.Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial10 = new System.Drawing.Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteArial8 = new System.Drawing.Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteArial12Negrito = new System.Drawing.Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial10Regu = new System.Drawing.Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteLucida10Negrito = new System.Drawing.Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteLucida11 = new System.Drawing.Font("Lucida Sans Unicode", 11, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush corpreta = new SolidBrush(Color.Black);
            SolidBrush corvermelha = new SolidBrush(Color.Red);
            Rectangle linha;
            String linha1 = " . ";
            SizeF SizeTamanhoLinha = ev.Graphics.MeasureString(linha1, fonteArial10);
            linha = new System.Drawing.Rectangle(0, 10, largura, 30);
            linha.Width = 527;
            StringFormat alinhamentodireita = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = System.Drawing.StringAlignment.Far };
            StringFormat alinhamentocentro = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center };
            StringFormat alinhamentoesquerda = new System.Drawing.StringFormat() { Alignment = System.Drawing.StringAlignment.Near, LineAlignment = System.Drawing.StringAlignment.Near };
            String pagamento = "";
            for (int i = 0; i < listaReceber.Count; i++)
            {
                if (listaReceber[i].tipoPagamento == "DIN") pagamento = "Dinheiro";
                else if (listaReceber[i].tipoPagamento == "CHV") pagamento = "Cheque a Vista";
                else if (listaReceber[i].tipoPagamento == "CHP") pagamento = "Cheque a Prazo";
                else if (listaReceber[i].tipoPagamento == "CRC") pagamento = "Cartão";
                else if (listaReceber[i].tipoPagamento == "CRD") pagamento = "Crediário";
                else if (listaReceber[i].tipoPagamento == "PIX") pagamento = "PIX";
            }

            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("-------------------------DELIVERY-----------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("" + fantasiaemrpesa, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 20;
            linha.X = 5;
            // numerocomanda comes from buscaProdutosComanda, so it is the comanda's own number.
            ev.Graphics.DrawString("MESA / COMANDA: " + numerocomanda, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 20;
            linha.X = 5;
            ev.Graphics.DrawString("DATA HORA: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 20;
            linha.X = 5;
            ev.Graphics.DrawString("PAGAMENTO: " + pagamento, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("-------------------------------------------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Nome - Quant - VrUnit - VrTotal", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            String linha3 = "----------------------------------------------------------------------";
            ev.Graphics.DrawString(linha3, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            float totalprecototal = 0;
            for (int i = 0; i < listaProdutosComanda.Count; i++)
            {
                float quantidadevalorfloat = float.Parse(listaProdutosComanda[i].quantidade);
                float precovendavalorfloat = float.Parse(listaProdutosComanda[i].precovenda);
                float precototalvalorfloat = float.Parse(listaProdutosComanda[i].precototal);
                totalprecototal = totalprecototal + precototalvalorfloat;
                linha.Y += 15;
                linha.X = 5;
                ev.Graphics.DrawString(listaProdutosComanda[i].descricaoproduto, fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
                // Complements are read while the page is drawn, one query per item, matched by
                // comanda, product and Iten.
                conn.desconectar();
                string sqlAdiconais = "select NomeComplemento, Quantidade from Comandacomplemento where CodComandac = @CodComandaC and CodProduto = @CodProduto and Item = @Item";
                SqlCommand comandoAdiconais = new SqlCommand(sqlAdiconais, conn.conectar());
                comandoAdiconais.Parameters.AddWithValue("@CodComandaC", codcomandac);
                comandoAdiconais.Parameters.AddWithValue("@CodProduto", listaProdutosComanda[i].codigoproduto.ToString());
                comandoAdiconais.Parameters.AddWithValue("@Item", listaProdutosComanda[i].itemProduto ?? "");
                conn.conectar();
                SqlDataReader readerAdiconais = comandoAdiconais.ExecuteReader();
                while (readerAdiconais.Read())
                {
                    float valorQuantidade = float.Parse(readerAdiconais["Quantidade"].ToString());
                    // For example, quantity 2 with casasDecimaisProdutos N1 gives " 2.0 - "
                    // followed by the complement name, indented by X 15 under the item.
                    string adicional = " " + valorQuantidade.ToString(casasDecimaisProdutos) + " - " + readerAdiconais["NomeComplemento"].ToString();
                    linha.Y += 15;
                    linha.X = 15;
                    ev.Graphics.DrawString(adicional, fonteLucida11, corpreta, linha, alinhamentoesquerda);
                }
                conn.desconectar();
                linha.Y += 15;
                linha.X = 30;
                // The item quantity uses the same casas-decimais format and is printed after its
                // complements.
                ev.Graphics.DrawString(quantidadevalorfloat.ToString(casasDecimaisProdutos), fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
                linha.X = 90;
                ev.Graphics.DrawString("R$ " + precovendavalorfloat.ToString("N2"), fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
                linha.X = 180;
                ev.Graphics.DrawString("R$ " + precototalvalorfloat.ToString("N2"), fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
            }
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString(linha3, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 40;
            linha.X = 5;
            ev.Graphics.DrawString("SubTotal: R$ " + totalprecototal.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Taxa de Entrega: R$ " + taxa.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Desconto:  R$ " + desconto.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            // For example, a 50.00 subtotal with a 5.00 delivery fee and 2.00 discount prints
            // 53.00.
            float valortotal = totalprecototal + taxa - desconto;
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Total:  R$ " + valortotal.ToString("N2"), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("-------------------------ENTREGA------------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            // The customer name comes from ComandaC's NomeCliente column.
            ev.Graphics.DrawString("Cliente: " + nomeClienteComanda, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Endereço: " + enderecocliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Número: " + numeroenderecocliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Bairro: " + bairrocliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Complemento: " + complementoenderecocliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Telefone: " + telefonecliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Obs: " + observacaocliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            // The change text already has two decimals, or is empty when no sale was found.
            ev.Graphics.DrawString("Troco:  R$ " + troco, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 40;
            linha.X = 5;
            ev.Graphics.DrawString("*****OBRIGADO PELA PREFERÊNCIA*****", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
        }
        /// <summary>
        /// Counter receipt. The layout is the same as delivery, but there is no change line and the
        /// section title is ENDEREÇO.
        /// </summary>
        void impressaoBalcao(object sender, PrintPageEventArgs ev)
        {
            float[] dash = { 2, 2 };
            Pen penDash = new Pen(Color.Black, 1);
            penDash.DashPattern = dash;
            Font fonteNormalNegrito = new System.Drawing.Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteNormalNegritoMenor = new System.Drawing.Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteNormalNegritoMaior = new System.Drawing.Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial10 = new System.Drawing.Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteArial8 = new System.Drawing.Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteArial12Negrito = new System.Drawing.Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteArial10Regu = new System.Drawing.Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonteLucida10Negrito = new System.Drawing.Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonteLucida11 = new System.Drawing.Font("Lucida Sans Unicode", 11, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush corpreta = new SolidBrush(Color.Black);
            SolidBrush corvermelha = new SolidBrush(Color.Red);
            Rectangle linha;
            String linha1 = " . ";
            SizeF SizeTamanhoLinha = ev.Graphics.MeasureString(linha1, fonteArial10);
            linha = new System.Drawing.Rectangle(0, 10, largura, 30);
            linha.Width = 527;
            StringFormat alinhamentodireita = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = System.Drawing.StringAlignment.Far };
            StringFormat alinhamentocentro = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center };
            StringFormat alinhamentoesquerda = new System.Drawing.StringFormat() { Alignment = System.Drawing.StringAlignment.Near, LineAlignment = System.Drawing.StringAlignment.Near };
            String pagamento = "";
            for (int i = 0; i < listaReceber.Count; i++)
            {
                if (listaReceber[i].tipoPagamento == "DIN") pagamento = "Dinheiro";
                else if (listaReceber[i].tipoPagamento == "CHV") pagamento = "Cheque a Vista";
                else if (listaReceber[i].tipoPagamento == "CHP") pagamento = "Cheque a Prazo";
                else if (listaReceber[i].tipoPagamento == "CRC") pagamento = "Cartão";
                else if (listaReceber[i].tipoPagamento == "CRD") pagamento = "Crediário";
                else if (listaReceber[i].tipoPagamento == "PIX") pagamento = "PIX";
            }

            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("-------------------------BALCÃO-----------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("" + fantasiaemrpesa, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 20;
            linha.X = 5;
            ev.Graphics.DrawString("MESA / COMANDA: " + numerocomanda, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 20;
            linha.X = 5;
            ev.Graphics.DrawString("DATA HORA: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 20;
            linha.X = 5;
            ev.Graphics.DrawString("PAGAMENTO: " + pagamento, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("-------------------------------------------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Nome - Quant - VrUnit - VrTotal", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            String linha3 = "----------------------------------------------------------------------";
            ev.Graphics.DrawString(linha3, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            float totalprecototal = 0;
            for (int i = 0; i < listaProdutosComanda.Count; i++)
            {
                float quantidadevalorfloat = float.Parse(listaProdutosComanda[i].quantidade);
                float precovendavalorfloat = float.Parse(listaProdutosComanda[i].precovenda);
                float precototalvalorfloat = float.Parse(listaProdutosComanda[i].precototal);
                totalprecototal = totalprecototal + precototalvalorfloat;
                linha.Y += 15;
                linha.X = 5;
                ev.Graphics.DrawString(listaProdutosComanda[i].descricaoproduto, fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
                conn.desconectar();
                string sqlAdiconais = "select NomeComplemento, Quantidade from Comandacomplemento where CodComandac = @CodComandaC and CodProduto = @CodProduto and Item = @Item";
                SqlCommand comandoAdiconais = new SqlCommand(sqlAdiconais, conn.conectar());
                comandoAdiconais.Parameters.AddWithValue("@CodComandaC", codcomandac);
                comandoAdiconais.Parameters.AddWithValue("@CodProduto", listaProdutosComanda[i].codigoproduto.ToString());
                comandoAdiconais.Parameters.AddWithValue("@Item", listaProdutosComanda[i].itemProduto ?? "");
                conn.conectar();
                SqlDataReader readerAdiconais = comandoAdiconais.ExecuteReader();
                while (readerAdiconais.Read())
                {
                    float valorQuantidade = float.Parse(readerAdiconais["Quantidade"].ToString());
                    string adicional = " " + valorQuantidade.ToString(casasDecimaisProdutos) + " - " + readerAdiconais["NomeComplemento"].ToString();
                    linha.Y += 15;
                    linha.X = 15;
                    ev.Graphics.DrawString(adicional, fonteLucida11, corpreta, linha, alinhamentoesquerda);
                }
                conn.desconectar();
                linha.Y += 15;
                linha.X = 30;
                ev.Graphics.DrawString(quantidadevalorfloat.ToString(casasDecimaisProdutos), fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
                linha.X = 90;
                ev.Graphics.DrawString("R$ " + precovendavalorfloat.ToString("N2"), fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
                linha.X = 180;
                ev.Graphics.DrawString("R$ " + precototalvalorfloat.ToString("N2"), fonteNormalNegritoMenor, corpreta, linha, alinhamentoesquerda);
            }
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString(linha3, fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 40;
            linha.X = 5;
            ev.Graphics.DrawString("SubTotal: R$ " + totalprecototal.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Taxa: R$ " + taxa.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Desconto:  R$ " + desconto.ToString("N2"), fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            // No partial payment is subtracted here, unlike the bill.
            float valortotal = totalprecototal + taxa - desconto;
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Total:  R$ " + valortotal.ToString("N2"), fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            // This block lists the comanda's customer and address fields as loaded by
            // buscaComandaC.
            ev.Graphics.DrawString("-------------------------ENDEREÇO------------------------", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Cliente: " + nomeClienteComanda, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Endereço: " + enderecocliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Número: " + numeroenderecocliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Bairro: " + bairrocliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Complemento: " + complementoenderecocliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Telefone: " + telefonecliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 15;
            linha.X = 5;
            ev.Graphics.DrawString("Obs: " + observacaocliente, fonteLucida10Negrito, corpreta, linha, alinhamentoesquerda);
            linha.Y += 40;
            linha.X = 5;
            ev.Graphics.DrawString("*****OBRIGADO PELA PREFERÊNCIA*****", fonteNormalNegrito, corpreta, linha, alinhamentoesquerda);
        }

        /// <summary>
        /// Only the trade name is read from the columns selected, and it goes into fantasiaemrpesa
        /// for the receipt headers. It stays unchanged when the company is not found.
        /// </summary>
        private void buscaDadosEmpresa(string codigoempresa)
        {
            RegistrarLog("INFO", "Executando buscaDadosEmpresa.");
            conn.desconectar();
            string carregasql = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFCE, isnull(IDTokenNFCE,0) as IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT FROM Empresa WHERE Codigo = @Codigo";
            SqlCommand carregacomando = new SqlCommand(carregasql, conn.conectar());
            carregacomando.Parameters.AddWithValue("@Codigo", codigoempresa ?? "");
            conn.conectar();
            SqlDataReader reader = carregacomando.ExecuteReader();
            // Only the first matching company row is read.
            if (reader.Read())
            {
                fantasiaemrpesa = reader["Fantasia"].ToString();
            }
            conn.desconectar();
        }

        /// <summary>
        /// Fills the port and enum lists on the UI thread, points the ACBr log at the Docs folder,
        /// then loads this terminal's EtiquetaConfiguracao row into the controls.
        /// </summary>
        private void inicializaACBR()
        {
            RegistrarLog("INFO", "Executando inicializaACBR.");
            // Montar listas
            {
                // The terminal name from the CAIXA section selects which EtiquetaConfiguracao row
                // applies to this machine.
                string terminal = ini.IniReadValue("CAIXA", "Terminal");
                NaInterface(new Action(() =>
                {
                    // Rebuilt on every label pass, so the port list reflects the printers
                    // installed at that moment.
                    cbbPortas.Items.Clear();
                    cbbPortas.Items.Add("LPT1");
                    cbbPortas.Items.Add("LPT2");
                    cbbPortas.Items.Add(@"\\localhost\Epson");
                    cbbPortas.Items.Add(@"c:\temp\etq.txt");
                    // The default selection is whatever is last at this moment, before the TCP
                    // entry and the RAW printer entries are added.
                    cbbPortas.SelectedIndex = cbbPortas.Items.Count - 1;
                    cbbPortas.Items.Add(@"TCP:192.168.0.31:9100");
                    // Installed Windows printers are offered with a "RAW:" prefix for ACBr.
                    foreach (string nomeImpressora in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                    {
                        // Windows printers are offered as "RAW:" entries, so a label can go to an
                        // installed printer by name.
                        cbbPortas.Items.Add("RAW:" + nomeImpressora);
                    }

                    comboBoxModelo.EnumDataSource(ACBrLib.Core.ETQ.ETQModelo.etqNenhum);
                    comboBoxDPI.EnumDataSource(ACBrLib.Core.ETQ.ETQDPI.dpi300);
                    comboBoxBackFeed.EnumDataSource(ACBrLib.Core.ETQ.ETQBackFeed.bfNone);
                    cmbPageCode.EnumDataSource(ACBrLib.Core.ETQ.ETQPageCode.pceNone);
                }));
                acbrEtq.ConfigGravarValor(ACBrLib.Core.ACBrSessao.Principal, "LogNivel", "4");
                string logEtqPath = Path.Combine(Application.StartupPath, "Docs");
                // The Docs folder under the executable's folder is created on first use, before
                // its path is given to ACBr as LogPath.
                if (!Directory.Exists(logEtqPath))
                    Directory.CreateDirectory(logEtqPath);
                acbrEtq.ConfigGravarValor(ACBrLib.Core.ACBrSessao.Principal, "LogPath", logEtqPath);
                conn.desconectar();
                string sql = "select ModeloEtiqueta, Porta, Modelo, Temperatura, Terminal, DPIImpressora, Velocidade, BackFeed, AvancoEtiqueta, PaginaCodigo, NumeroCopias from EtiquetaConfiguracao where Terminal = @Terminal";
                SqlCommand comando = new SqlCommand(sql, conn.conectar());
                comando.Parameters.AddWithValue("@Terminal", terminal ?? "");
                conn.conectar();
                SqlDataReader reader = comando.ExecuteReader();
                // When the terminal has no row, the controls keep the values from the previous
                // pass or from InitializeComponent.
                if (reader.HasRows)
                {
                    reader.Read();
                    // The reader is used inside Invoke. This works because Invoke runs
                    // synchronously, before the reader is released by desconectar.
                    NaInterface(new Action(() =>
                    {
                        cbbPortas.Text = reader["Porta"].ToString();
                        comboBoxModelo.Text = reader["Modelo"].ToString();
                        // NumericUpDown rejects out-of-range values with
                        // ArgumentOutOfRangeException; the ranges are 0 to 9999 for temperature,
                        // -999 to 999 for speed, 0 to 99999 for feed and 1 to 100 for copies.
                        numericUpDownTemperatura.Value = decimal.Parse(reader["Temperatura"].ToString());
                        comboBoxDPI.Text = reader["DPIImpressora"].ToString();
                        numericUpDownVelocidade.Value = decimal.Parse(reader["Velocidade"].ToString());
                        comboBoxBackFeed.Text = reader["BackFeed"].ToString();
                        numericUpDownAvancoEtq.Value = decimal.Parse(reader["AvancoEtiqueta"].ToString());
                        cmbPageCode.Text = reader["PaginaCodigo"].ToString();
                        numericUpDownCopias.Value = decimal.Parse(reader["NumeroCopias"].ToString());
                    }));
                }
                conn.desconectar();
                // Saves the log settings. SaveConfig writes the port and model values separately.
                acbrEtq.ConfigGravar("");
            }
        }
        /// <summary>
        /// Re-invokes itself on the UI thread when called from the worker, because it writes to
        /// controls.
        /// </summary>
        private void LoadConfig()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(LoadConfig));
                return;
            }

            // Reads the saved configuration and selects the matching values in the controls, the
            // reverse of SaveConfig.
            acbrEtq.ConfigLer("");

            cbbPortas.SelectedItem = acbrEtq.Config.Porta;
            comboBoxModelo.SetSelectedValue(acbrEtq.Config.Modelo);
            numericUpDownTemperatura.Value = acbrEtq.Config.Temperatura;
            comboBoxDPI.SetSelectedValue(acbrEtq.Config.DPI);
            numericUpDownVelocidade.Value = acbrEtq.Config.Velocidade;
            comboBoxBackFeed.SetSelectedValue(acbrEtq.Config.BackFeed);
            cmbPageCode.SetSelectedValue(acbrEtq.Config.PaginaDeCodigo);
            numericUpDownAvancoEtq.Value = acbrEtq.Config.Avanco;
            checkBoxLimparMemoria.Checked = acbrEtq.Config.LimparMemoria;
        }

        /// <summary>
        /// Copies the control values into the ACBr config on the UI thread and saves them, before
        /// Ativar uses them.
        /// </summary>
        private void SaveConfig()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(SaveConfig));
                return;
            }

            // Porta is taken from the combo's text, so a typed port that is not in the list is
            // used as well.
            acbrEtq.Config.Porta = cbbPortas.Text;
            acbrEtq.Config.Modelo = comboBoxModelo.GetSelectedValue<ACBrLib.Core.ETQ.ETQModelo>();
            acbrEtq.Config.Temperatura = (int)numericUpDownTemperatura.Value;
            acbrEtq.Config.DPI = comboBoxDPI.GetSelectedValue<ACBrLib.Core.ETQ.ETQDPI>();
            acbrEtq.Config.Velocidade = (int)numericUpDownVelocidade.Value;
            acbrEtq.Config.BackFeed = comboBoxBackFeed.GetSelectedValue<ACBrLib.Core.ETQ.ETQBackFeed>();
            acbrEtq.Config.PaginaDeCodigo = cmbPageCode.GetSelectedValue<ACBrLib.Core.ETQ.ETQPageCode>();
            acbrEtq.Config.Avanco = (int)numericUpDownAvancoEtq.Value;
            acbrEtq.Config.LimparMemoria = checkBoxLimparMemoria.Checked;
            // Saved with an empty file name argument, as in inicializaACBR.
            acbrEtq.ConfigGravar("");
        }
        /// <summary>
        /// Cancels the worker before the components are released, so the next interface call from
        /// the worker fails with OperationCanceledException.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                _cancelamento.Cancel();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip menuBandeja;
        private ToolStripMenuItem itemRestaurar;
        private ToolStripMenuItem itemAbrirLog;
        private ToolStripMenuItem itemLimparLog;
        private ToolStripMenuItem itemSair;
        private RichTextBox txtLog;
        private Button btnLimparLog;
        private Button btnOcultar;
        private Label lblLog;
        private System.Windows.Forms.Timer timerLog;
        private NotifyIcon notifyTarefas;
        private Button btnFechar;
        /// <summary>
        /// Hidden at design time; its controls hold the label settings that inicializaACBR loads
        /// and SaveConfig copies into ACBr.
        /// </summary>
        private GroupBox dgvConfiguracaoImpressora;
        private Label label16;
        private NumericUpDown numericUpDownCopias;
        private Label label10;
        private ComboBox cmbPageCode;
        private Label label4;
        private ComboBox cbbPortas;
        private Label label6;
        private ComboBox comboBoxBackFeed;
        private Label label8;
        private ComboBox comboBoxDPI;
        private CheckBox checkBoxLimparMemoria;
        private Label label11;
        private NumericUpDown numericUpDownAvancoEtq;
        private Label label12;
        private NumericUpDown numericUpDownVelocidade;
        private Label label14;
        private NumericUpDown numericUpDownTemperatura;
        private Label label15;
        private ComboBox comboBoxModelo;

        /// <summary>
        /// Builds the tray icon and its menu, the buttons, the log box and the hidden label
        /// settings, and wires every event handler the form uses; the numeric ranges set here bound
        /// what inicializaACBR can load.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Menu));
            notifyTarefas = new NotifyIcon(components);
            menuBandeja = new ContextMenuStrip(components);
            itemRestaurar = new ToolStripMenuItem();
            itemAbrirLog = new ToolStripMenuItem();
            itemLimparLog = new ToolStripMenuItem();
            itemSair = new ToolStripMenuItem();
            btnFechar = new Button();
            dgvConfiguracaoImpressora = new GroupBox();
            label16 = new Label();
            numericUpDownCopias = new NumericUpDown();
            label10 = new Label();
            cmbPageCode = new ComboBox();
            label4 = new Label();
            cbbPortas = new ComboBox();
            label6 = new Label();
            comboBoxBackFeed = new ComboBox();
            label8 = new Label();
            comboBoxDPI = new ComboBox();
            checkBoxLimparMemoria = new CheckBox();
            label11 = new Label();
            numericUpDownAvancoEtq = new NumericUpDown();
            label12 = new Label();
            numericUpDownVelocidade = new NumericUpDown();
            label14 = new Label();
            numericUpDownTemperatura = new NumericUpDown();
            label15 = new Label();
            comboBoxModelo = new ComboBox();
            txtLog = new RichTextBox();
            btnLimparLog = new Button();
            btnOcultar = new Button();
            lblLog = new Label();
            timerLog = new System.Windows.Forms.Timer(components);
            menuBandeja.SuspendLayout();
            dgvConfiguracaoImpressora.SuspendLayout();
            ((ISupportInitialize)numericUpDownCopias).BeginInit();
            ((ISupportInitialize)numericUpDownAvancoEtq).BeginInit();
            ((ISupportInitialize)numericUpDownVelocidade).BeginInit();
            ((ISupportInitialize)numericUpDownTemperatura).BeginInit();
            SuspendLayout();
            // 
            // notifyTarefas
            // 
            notifyTarefas.ContextMenuStrip = menuBandeja;
            notifyTarefas.Icon = (System.Drawing.Icon)resources.GetObject("notifyTarefas.Icon");
            notifyTarefas.Text = "Serviço de impressão";
            notifyTarefas.Visible = true;
            notifyTarefas.MouseDoubleClick += Notify_MouseDoubleClick;
            // 
            // menuBandeja
            // 
            menuBandeja.Items.AddRange(new ToolStripItem[] { itemRestaurar, itemAbrirLog, itemLimparLog, itemSair });
            menuBandeja.Name = "menuBandeja";
            menuBandeja.Size = new System.Drawing.Size(201, 98);
            // 
            // itemRestaurar
            // 
            itemRestaurar.Name = "itemRestaurar";
            itemRestaurar.Size = new System.Drawing.Size(200, 22);
            itemRestaurar.Text = "Restaurar tela";
            itemRestaurar.Click += Restaurar_Click;
            // 
            // itemAbrirLog
            // 
            itemAbrirLog.Name = "itemAbrirLog";
            itemAbrirLog.Size = new System.Drawing.Size(200, 22);
            itemAbrirLog.Text = "Abrir log em tempo real";
            itemAbrirLog.Click += AbrirLog_Click;
            // 
            // itemLimparLog
            // 
            itemLimparLog.Name = "itemLimparLog";
            itemLimparLog.Size = new System.Drawing.Size(200, 22);
            itemLimparLog.Text = "Limpar log";
            itemLimparLog.Click += LimparLog_Click;
            // 
            // itemSair
            // 
            itemSair.Name = "itemSair";
            itemSair.Size = new System.Drawing.Size(200, 22);
            itemSair.Text = "Encerrar serviço";
            itemSair.Click += btnFechar_Click;
            // 
            // btnFechar
            // 
            btnFechar.Location = new System.Drawing.Point(12, 12);
            btnFechar.Name = "btnFechar";
            btnFechar.Size = new System.Drawing.Size(75, 23);
            btnFechar.TabIndex = 0;
            btnFechar.Text = "Encerrar";
            btnFechar.UseVisualStyleBackColor = true;
            btnFechar.Click += btnFechar_Click;
            // 
            // dgvConfiguracaoImpressora
            // 
            dgvConfiguracaoImpressora.Controls.Add(label16);
            dgvConfiguracaoImpressora.Controls.Add(numericUpDownCopias);
            dgvConfiguracaoImpressora.Controls.Add(label10);
            dgvConfiguracaoImpressora.Controls.Add(cmbPageCode);
            dgvConfiguracaoImpressora.Controls.Add(label4);
            dgvConfiguracaoImpressora.Controls.Add(cbbPortas);
            dgvConfiguracaoImpressora.Controls.Add(label6);
            dgvConfiguracaoImpressora.Controls.Add(comboBoxBackFeed);
            dgvConfiguracaoImpressora.Controls.Add(label8);
            dgvConfiguracaoImpressora.Controls.Add(comboBoxDPI);
            dgvConfiguracaoImpressora.Controls.Add(checkBoxLimparMemoria);
            dgvConfiguracaoImpressora.Controls.Add(label11);
            dgvConfiguracaoImpressora.Controls.Add(numericUpDownAvancoEtq);
            dgvConfiguracaoImpressora.Controls.Add(label12);
            dgvConfiguracaoImpressora.Controls.Add(numericUpDownVelocidade);
            dgvConfiguracaoImpressora.Controls.Add(label14);
            dgvConfiguracaoImpressora.Controls.Add(numericUpDownTemperatura);
            dgvConfiguracaoImpressora.Controls.Add(label15);
            dgvConfiguracaoImpressora.Controls.Add(comboBoxModelo);
            dgvConfiguracaoImpressora.Location = new System.Drawing.Point(12, 41);
            dgvConfiguracaoImpressora.Name = "dgvConfiguracaoImpressora";
            dgvConfiguracaoImpressora.Size = new System.Drawing.Size(859, 62);
            dgvConfiguracaoImpressora.TabIndex = 626;
            dgvConfiguracaoImpressora.TabStop = false;
            dgvConfiguracaoImpressora.Text = "Configurações da Impressora de Etiqueta";
            dgvConfiguracaoImpressora.Visible = false;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(757, 19);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(69, 13);
            label16.TabIndex = 18;
            label16.Text = "Nº de Copias";
            // 
            // numericUpDownCopias
            // 
            numericUpDownCopias.Location = new System.Drawing.Point(760, 35);
            numericUpDownCopias.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownCopias.Name = "numericUpDownCopias";
            numericUpDownCopias.Size = new System.Drawing.Size(47, 20);
            numericUpDownCopias.TabIndex = 17;
            numericUpDownCopias.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(658, 19);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(93, 13);
            label10.TabIndex = 15;
            label10.Text = "Pagina de Codígo";
            // 
            // cmbPageCode
            // 
            cmbPageCode.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPageCode.FormattingEnabled = true;
            cmbPageCode.Location = new System.Drawing.Point(661, 35);
            cmbPageCode.Name = "cmbPageCode";
            cmbPageCode.Size = new System.Drawing.Size(90, 21);
            cmbPageCode.TabIndex = 16;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 21);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(32, 13);
            label4.TabIndex = 14;
            label4.Text = "Porta";
            // 
            // cbbPortas
            // 
            cbbPortas.FormattingEnabled = true;
            cbbPortas.Location = new System.Drawing.Point(9, 37);
            cbbPortas.Name = "cbbPortas";
            cbbPortas.Size = new System.Drawing.Size(177, 21);
            cbbPortas.TabIndex = 13;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(495, 20);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(56, 13);
            label6.TabIndex = 11;
            label6.Text = "BackFeed";
            // 
            // comboBoxBackFeed
            // 
            comboBoxBackFeed.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxBackFeed.FormattingEnabled = true;
            comboBoxBackFeed.Location = new System.Drawing.Point(498, 36);
            comboBoxBackFeed.Name = "comboBoxBackFeed";
            comboBoxBackFeed.Size = new System.Drawing.Size(70, 21);
            comboBoxBackFeed.TabIndex = 12;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(341, 20);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(79, 13);
            label8.TabIndex = 9;
            label8.Text = "DPI Impressora";
            // 
            // comboBoxDPI
            // 
            comboBoxDPI.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDPI.FormattingEnabled = true;
            comboBoxDPI.Location = new System.Drawing.Point(344, 36);
            comboBoxDPI.Name = "comboBoxDPI";
            comboBoxDPI.Size = new System.Drawing.Size(76, 21);
            comboBoxDPI.TabIndex = 10;
            // 
            // checkBoxLimparMemoria
            // 
            checkBoxLimparMemoria.AutoSize = true;
            checkBoxLimparMemoria.Location = new System.Drawing.Point(755, 5);
            checkBoxLimparMemoria.Name = "checkBoxLimparMemoria";
            checkBoxLimparMemoria.Size = new System.Drawing.Size(100, 17);
            checkBoxLimparMemoria.TabIndex = 8;
            checkBoxLimparMemoria.Text = "Limpar Memoria";
            checkBoxLimparMemoria.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(571, 20);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(86, 13);
            label11.TabIndex = 7;
            label11.Text = "Avanço Etiqueta";
            // 
            // numericUpDownAvancoEtq
            // 
            numericUpDownAvancoEtq.Location = new System.Drawing.Point(574, 36);
            numericUpDownAvancoEtq.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            numericUpDownAvancoEtq.Name = "numericUpDownAvancoEtq";
            numericUpDownAvancoEtq.Size = new System.Drawing.Size(81, 20);
            numericUpDownAvancoEtq.TabIndex = 6;
            numericUpDownAvancoEtq.Value = new decimal(new int[] { 600, 0, 0, 0 });
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(423, 21);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(60, 13);
            label12.TabIndex = 5;
            label12.Text = "Velocidade";
            // 
            // numericUpDownVelocidade
            // 
            numericUpDownVelocidade.Location = new System.Drawing.Point(426, 37);
            numericUpDownVelocidade.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            numericUpDownVelocidade.Minimum = new decimal(new int[] { 999, 0, 0, int.MinValue });
            numericUpDownVelocidade.Name = "numericUpDownVelocidade";
            numericUpDownVelocidade.Size = new System.Drawing.Size(66, 20);
            numericUpDownVelocidade.TabIndex = 4;
            numericUpDownVelocidade.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(271, 21);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(67, 13);
            label14.TabIndex = 3;
            label14.Text = "Temperatura";
            // 
            // numericUpDownTemperatura
            // 
            numericUpDownTemperatura.Location = new System.Drawing.Point(274, 37);
            numericUpDownTemperatura.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            numericUpDownTemperatura.Name = "numericUpDownTemperatura";
            numericUpDownTemperatura.Size = new System.Drawing.Size(64, 20);
            numericUpDownTemperatura.TabIndex = 2;
            numericUpDownTemperatura.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(189, 21);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(42, 13);
            label15.TabIndex = 1;
            label15.Text = "Modelo";
            // 
            // comboBoxModelo
            // 
            comboBoxModelo.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxModelo.FormattingEnabled = true;
            comboBoxModelo.Location = new System.Drawing.Point(192, 37);
            comboBoxModelo.Name = "comboBoxModelo";
            comboBoxModelo.Size = new System.Drawing.Size(73, 21);
            comboBoxModelo.TabIndex = 1;
            // 
            // txtLog
            // 
            txtLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtLog.BackColor = System.Drawing.Color.FromArgb(24, 24, 24);
            txtLog.DetectUrls = false;
            txtLog.Font = new System.Drawing.Font("Consolas", 9F);
            txtLog.ForeColor = System.Drawing.Color.Gainsboro;
            txtLog.Location = new System.Drawing.Point(12, 109);
            txtLog.MaxLength = LimiteCaracteresLog;
            txtLog.Name = "txtLog";
            txtLog.ReadOnly = true;
            txtLog.Size = new System.Drawing.Size(864, 429);
            txtLog.TabIndex = 1;
            txtLog.Text = "";
            txtLog.WordWrap = false;
            // 
            // btnLimparLog
            // 
            btnLimparLog.Location = new System.Drawing.Point(205, 12);
            btnLimparLog.Name = "btnLimparLog";
            btnLimparLog.Size = new System.Drawing.Size(100, 23);
            btnLimparLog.TabIndex = 4;
            btnLimparLog.Text = "Limpar log";
            btnLimparLog.Click += LimparLog_Click;
            // 
            // btnOcultar
            // 
            btnOcultar.Location = new System.Drawing.Point(95, 12);
            btnOcultar.Name = "btnOcultar";
            btnOcultar.Size = new System.Drawing.Size(100, 23);
            btnOcultar.TabIndex = 3;
            btnOcultar.Text = "Ocultar";
            btnOcultar.Click += Ocultar_Click;
            // 
            // lblLog
            // 
            lblLog.Location = new System.Drawing.Point(12, 42);
            lblLog.Name = "lblLog";
            lblLog.Size = new System.Drawing.Size(860, 32);
            lblLog.TabIndex = 2;
            lblLog.Text = "Log em tempo real — últimos 15 minutos / até 1.000 registros. Limpeza automática.";
            // 
            // timerLog
            // 
            timerLog.Interval = 250;
            timerLog.Tick += TimerLog_Tick;
            // 
            // Menu
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(888, 550);
            Controls.Add(txtLog);
            Controls.Add(lblLog);
            Controls.Add(btnOcultar);
            Controls.Add(btnLimparLog);
            Controls.Add(dgvConfiguracaoImpressora);
            Controls.Add(btnFechar);
            MinimumSize = new System.Drawing.Size(700, 350);
            Name = "Menu";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Serviço de impressão — Monitor";
            FormClosing += Menu_FormClosing;
            Load += Menu_Load;
            Resize += Menu_Resize;
            menuBandeja.ResumeLayout(false);
            dgvConfiguracaoImpressora.ResumeLayout(false);
            dgvConfiguracaoImpressora.PerformLayout();
            ((ISupportInitialize)numericUpDownCopias).EndInit();
            ((ISupportInitialize)numericUpDownAvancoEtq).EndInit();
            ((ISupportInitialize)numericUpDownVelocidade).EndInit();
            ((ISupportInitialize)numericUpDownTemperatura).EndInit();
            ResumeLayout(false);
        }
    }
}
