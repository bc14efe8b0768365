using Microsoft.Toolkit.Uwp.Notifications;
using Principal;
using Principal.Classes;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

// What the main windows share: frmPrincipal and ZaldeNo's Menu (built there with MENU_ZALDENO) both
// keep the support chat dock's fields and hours and take the dock's methods and the support and
// settings menu handlers from this one file.
#if MENU_ZALDENO
namespace ZaldeNo
{
    public partial class Menu : Form
#else
namespace Principal
{
    public partial class frmPrincipal : Form
#endif
    {
        /// <summary>
        /// Positioning and monitoring wait for Shown because ClientSize is only final once the
        /// window is shown.
        /// </summary>
        private void InicializarChatDock()
        {
            // Cria a aba fixa
            CriarDockSuporte();

            // Reposiciona quando redimensiona a form
            this.Resize += (s, ev) => PosicionarAbaSuporte();

            // Atualiza estado depois que a janela abrir (pra ClientSize estar correto)
            this.Shown += (s, ev) =>
            {
                PosicionarAbaSuporte();
                IniciarMonitoramentoChat();
                AtualizarStatusAtendimentoUI();
            };
        }

        /// <summary>
        /// Timers are created once and reused, so calling this again does not attach duplicate Tick
        /// handlers. The blink timer is only created here and is started by SetAvisoMensagemNova.
        /// </summary>
        private void IniciarMonitoramentoChat()
        {
            // monitora sempre (pra sabermos online/offline e disparar pisca)
            if (_timerAvisoChat == null)
            {
                _timerAvisoChat = new System.Windows.Forms.Timer();
                _timerAvisoChat.Interval = 3000; // 3s
                _timerAvisoChat.Tick += (s, ev) => VerificarMensagemNovaComHorario();
            }
            _timerAvisoChat.Start();

            // timer do pisca
            if (_timerPiscaChat == null)
            {
                _timerPiscaChat = new System.Windows.Forms.Timer();
                _timerPiscaChat.Interval = 500;
                _timerPiscaChat.Tick += (s, ev) => PiscarAba();
            }
        }

        /// <summary>
        /// Runs every 3 s. Outside service hours it skips the database, so _servidorOnline keeps
        /// its last value until a check runs again.
        /// </summary>
        private void VerificarMensagemNovaComHorario()
        {
            if (!AtendimentoOnlineAgora())
            {
                // Offline: não busca e não pisca
                SetAvisoMensagemNova(false);
                AtualizarStatusAtendimentoUI();
                return;
            }

            // Online: atualiza visual e verifica mensagens
            AtualizarStatusAtendimentoUI();
            VerificarMensagemNova();
        }

        /// <summary>
        /// The label and icon are disabled along with the panel, since each has its own Click
        /// handler.
        /// </summary>
        private void AtualizarEstadoCliqueDock()
        {
            if (pnlSuporteDock == null) return;

            if (!_servidorOnline)
            {
                // Offline total -> desabilita clicks (painel em si + filhos)
                pnlSuporteDock.Enabled = false;
                lblSuporteDock.Enabled = false;
                picChatIcon.Enabled = false;
                pnlSuporteDock.Cursor = Cursors.No;
                return;
            }

            // Online -> habilita clicks
            pnlSuporteDock.Enabled = true;
            lblSuporteDock.Enabled = true;
            picChatIcon.Enabled = true;
            pnlSuporteDock.Cursor = Cursors.Hand;
            lblSuporteDock.Cursor = Cursors.Hand;
            picChatIcon.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Order of checks: a server failure wins over the schedule, and the schedule wins over the
        /// unread state. While a reply is pending, the back color is left to PiscarAba so this
        /// method does not overwrite the blink.
        /// </summary>
        private void AtualizarStatusAtendimentoUI()
        {
            bool onlineAgora = AtendimentoOnlineAgora();

            // The dock may not be built yet when the first timer tick or toast arrives.
            if (!(pnlSuporteDock != null && lblSuporteDock != null) || picChatIcon == null)
                return;

            // 1) SERVIDOR OFFLINE
            if (!_servidorOnline)
            {
                pnlSuporteDock.BackColor = _corOffline;
                lblSuporteDock.ForeColor = Color.Gray;
                lblSuporteDock.Text = "\n\nServidor\nOffline";
                picChatIcon.Image = SystemIcons.Error.ToBitmap();

                // Bloqueio de clique quando servidor cai
                pnlSuporteDock.Enabled = false;
                lblSuporteDock.Enabled = false;
                picChatIcon.Enabled = false;
                pnlSuporteDock.Cursor = Cursors.No;
                return;
            }

            // 2) SERVIDOR ONLINE, MAS FORA DO HORÁRIO
            if (!onlineAgora)
            {
                pnlSuporteDock.BackColor = _corOffline;
                lblSuporteDock.ForeColor = Color.DimGray;
                lblSuporteDock.Text = "\n\nAbrir\nChamado\n(Offline)";
                picChatIcon.Image = SystemIcons.Question.ToBitmap();

                // Mantém clicável para abrir chamado fora do horário
                AtualizarEstadoCliqueDock();
                return;
            }

            // 3) TUDO OK: Chat Online (e atualiza pisca se tiver msg)
            if (!_temMsgNova)
                pnlSuporteDock.BackColor = _corOnline;

            lblSuporteDock.ForeColor = Color.Black;
            lblSuporteDock.Text = _temMsgNova ? "Chat\nOnline\n(1)" : "\n\nChat\nOnline";
            picChatIcon.Image = SystemIcons.Information.ToBitmap();
            AtualizarEstadoCliqueDock();
        }

        /// <summary>
        /// Skips the check while a chat window is open, since that window already shows the
        /// messages. The query runs on a pool thread. The results are carried in locals and applied
        /// only through Invoke, because the dock controls and flags belong to the UI thread.
        /// </summary>
        private void VerificarMensagemNova()
        {
            if (_chat != null && !_chat.IsDisposed)
                return;

            System.Threading.Tasks.Task.Run(() =>
            {
                bool temNova = false;
                bool conexaoOk = true;  // flag para saber se conexão funcionou

                try
                {
                    // The date is taken from the local clock as yyyy-MM-dd, not from Brasília
                    // time. Near midnight it can point at a different day than
                    // AtendimentoOnlineAgora uses.
                    string hoje = DateTime.Now.ToString("yyyy-MM-dd");

                    using (var con = ConexaoNuvemNova.CriarConexao())
                    {
                        con.Open();

                        // 1) Ticket do dia do usuário
                        const string sqlTicketDoDia = @"
SELECT TOP 1 Codigo
FROM TicketChamadoC WITH (NOLOCK)
WHERE CodCliente = @CodCliente
  AND CodSetor = 1
  AND DataAbertura = @DataHoje
  AND CodSituacao = 1 
  AND UsuarioAbertura = @UsuarioAbertura
ORDER BY Codigo DESC";

                        string codTicket = null;

                        using (var cmd = new SqlCommand(sqlTicketDoDia, con))
                        {
                            // The short timeout keeps a failed check from running much past the 3
                            // s poll interval. A slow server then shows as offline instead of
                            // letting queries pile up.
                            cmd.CommandTimeout = 3;
                            cmd.Parameters.AddWithValue("@CodCliente", parametros.codigoEmpresaObvaNo);
                            cmd.Parameters.AddWithValue("@DataHoje", hoje);
                            cmd.Parameters.AddWithValue("@UsuarioAbertura", parametros.usuario);

                            object r1 = cmd.ExecuteScalar();
                            if (r1 != null && r1 != DBNull.Value)
                                codTicket = r1.ToString();
                        }

                        // 2) Tem mensagem interna do Suporte (LidoCliente='N') nesse ticket?
                        if (!string.IsNullOrEmpty(codTicket))
                        {
                            const string sqlLinhaNova = @"
SELECT TOP 1 1
FROM TicketChamadoD WITH (NOLOCK)
WHERE CodTicketChamadoC = @CodTicket
  AND ISNULL(LidoCliente,'N') = 'N'";

                            using (var cmd2 = new SqlCommand(sqlLinhaNova, con))
                            {
                                cmd2.CommandTimeout = 3;
                                cmd2.Parameters.AddWithValue("@CodTicket", codTicket);

                                object r2 = cmd2.ExecuteScalar();
                                // TOP 1 1 returns null when no row exists, so null means no unread
                                // reply.
                                temNova = r2 != null;
                            }
                        }
                    }
                }
                catch (SqlException ex)
                {
                    System.Diagnostics.Debug.WriteLine($"[Chat] Erro SQL ao verificar mensagens: {ex.Message}");
                    temNova = false;
                    conexaoOk = false;
                }
                catch (System.TimeoutException)
                {
                    System.Diagnostics.Debug.WriteLine($"[Chat] Timeout ao verificar mensagens no servidor");
                    temNova = false;
                    conexaoOk = false;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine($"[Chat] Erro ao verificar mensagens: {ex.Message}");
                    temNova = false;
                    conexaoOk = false;
                }

                // The Task.Run path always lands here with InvokeRequired true. The else branch
                // only runs if this block is called on the UI thread. Invoke blocks the worker
                // until the UI has applied the result.
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        // The server is marked offline on any failure, including a timeout. That
                        // disables the dock until a later check succeeds.
                        _servidorOnline = conexaoOk;
                        SetAvisoMensagemNova(temNova);
                        AtualizarStatusAtendimentoUI();
                    }));
                }
                else
                {
                    _servidorOnline = conexaoOk;
                    SetAvisoMensagemNova(temNova);
                    AtualizarStatusAtendimentoUI();
                }
            });
        }

        // The toast click handler currently subscribed: each new toast replaces it instead of
        // adding another, so one click opens the chat once.
        private static OnActivated _aoClicarNotificacao;

        private void MostrarNotificacaoMensagemNova()
        {
            try
            {
                // Cria notificação com botões
                new ToastContentBuilder()
                    .AddAppLogoOverride(new Uri("file:///" + System.IO.Path.Combine(Application.StartupPath, "logo.png")), ToastGenericAppLogoCrop.Circle)
                    .AddText("💬 Nova Mensagem do Suporte", AdaptiveTextStyle.Title)
                    .AddText("Você tem uma nova mensagem no chat de suporte!", AdaptiveTextStyle.Body)
                    .AddText($"📅 {DateTime.Now:dd/MM/yyyy HH:mm}", AdaptiveTextStyle.CaptionSubtle)
                    .AddButton(new ToastButton()
                        .SetContent("Abrir Chat 💬")
                        .AddArgument("action", "openChat")
                        .SetBackgroundActivation())
                    .AddButton(new ToastButton()
                        .SetContent("Ignorar")
                        .AddArgument("action", "dismiss")
                        .SetBackgroundActivation())
                    .AddAudio(new ToastAudio
                    {
                        Src = new Uri("ms-winsoundevent:Notification.IM")
                    })
                    .SetToastDuration(ToastDuration.Short)
                    .Show();

                // Registra handler para eventos de botão
                ToastNotificationManagerCompat.OnActivated -= _aoClicarNotificacao;
                ToastNotificationManagerCompat.OnActivated += _aoClicarNotificacao = (toastArgs) =>
                {
                    string arguments = toastArgs.Argument;
                    
                    // The argument string compared here is the AddArgument pair above in
                    // "key=value" form. Changing a button's argument without changing this
                    // comparison breaks the click.
                    if (arguments == "action=openChat")
                    {
                        // Usuário clicou em "Abrir Chat" - abre o formulário
                        // Executar na thread da UI
                        this.Invoke((MethodInvoker)(() =>
                        {
                            // Primeiro maximiza a janela principal
                            if (this.WindowState == FormWindowState.Minimized)
                            {
                                this.WindowState = FormWindowState.Maximized;
                            }
                            this.Activate();
                            this.BringToFront();
                            
                            // Depois abre o chat
                            AbrirChatModal();
                        }));
                    }
                    else if (arguments == "action=dismiss")
                    {
                        // Usuário clicou em "Ignorar" - não faz nada
                        System.Diagnostics.Debug.WriteLine("[Chat] Notificação ignorada pelo usuário");
                    }
                };
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"[Chat] Erro ao exibir notificação: {ex.Message}");
            }
        }

        /// <summary>
        /// The toast appears only on a false-to-true edge, so repeated polls that find the same
        /// unread reply do not show it again. Clearing the flag always stops the blink and resets
        /// _piscaState, so the panel does not stay stuck on the blink color.
        /// </summary>
        private void SetAvisoMensagemNova(bool temNova)
        {
            bool foiParaNova = (_temMsgNova == false && temNova == true);

            _temMsgNova = temNova;

            if (!_temMsgNova)
            {
                _timerPiscaChat?.Stop();
                _piscaState = false;
                AtualizarStatusAtendimentoUI();
                return;
            }

            // aparece uma vez (ponto de aparição real)
            if (foiParaNova)
            {
                MostrarNotificacaoMensagemNova();
            }

            //  SÓ pisca se estiver Online
            if (AtendimentoOnlineAgora())
            {
                // Enabled is checked so that a second Start does not restart the 500 ms blink
                // cycle.
                if (_timerPiscaChat != null && !_timerPiscaChat.Enabled)
                    _timerPiscaChat.Start();
            }

            AtualizarStatusAtendimentoUI();
        }
        /// <summary>
        /// Runs every 500 ms. If service hours end while a reply is pending, it clears the notice
        /// itself instead of waiting for the next poll.
        /// </summary>
        private void PiscarAba()
        {
            if (!_temMsgNova || pnlSuporteDock == null)
                return;

            // OFFLINE -> para de piscar e reseta
            if (!AtendimentoOnlineAgora())
            {
                SetAvisoMensagemNova(false);
                return;
            }

            _piscaState = !_piscaState;
            pnlSuporteDock.BackColor = _piscaState ? _corPisca : _corOnline;
        }

        private void CriarDockSuporte()
        {
            pnlSuporteDock = new Panel
            {
                Width = 50,
                Height = 140,
                BackColor = _corOnline,
                Cursor = Cursors.Hand,
                Dock = DockStyle.None
            };

            picChatIcon = new PictureBox
            {
                Size = new System.Drawing.Size(24, 24),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Image = SystemIcons.Information.ToBitmap(),
                BackColor = Color.Transparent
            };
            picChatIcon.Left = (pnlSuporteDock.Width - picChatIcon.Width) / 2;
            picChatIcon.Top = 10;

            lblSuporteDock = new Label
            {
                Dock = DockStyle.Fill,
                Text = "\n\nChat\nOnline",
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.Black,
                Font = new Font("Segoe UI Semibold", 8f, FontStyle.Bold),
                Cursor = Cursors.Hand
            };

            pnlSuporteDock.Controls.Add(picChatIcon);
            pnlSuporteDock.Controls.Add(lblSuporteDock);
            
            // Hover is ignored while blinking so it does not fight the blink color.
            pnlSuporteDock.MouseEnter += (s, e) =>
            {
                if (!AtendimentoOnlineAgora()) return;
                if (!_temMsgNova)
                {
                    pnlSuporteDock.BackColor = _corHover;
                }
            };

            pnlSuporteDock.MouseLeave += (s, e) =>
            {
                // OFFLINE -> cinza
                if (!AtendimentoOnlineAgora())
                {
                    pnlSuporteDock.BackColor = _corOffline;
                    return;
                }

                // ONLINE -> verde / pisca
                if (_temMsgNova)
                    pnlSuporteDock.BackColor = _piscaState ? _corPisca : _corOnline;
                else
                    pnlSuporteDock.BackColor = _corOnline;
            };

            pnlSuporteDock.Click += (s, ev) => AbrirChatOuChamado();
            lblSuporteDock.Click += (s, ev) => AbrirChatOuChamado();
            picChatIcon.Click += (s, ev) => AbrirChatOuChamado();

            // The icon uses absolute coordinates, so it has to be re-centered if the panel width
            // changes.
            pnlSuporteDock.SizeChanged += (s, e) =>
            {
                // centraliza ícone quando muda tamanho do painel
                picChatIcon.Left = (pnlSuporteDock.Width - picChatIcon.Width) / 2;
            };

            // Por fim: Adiciona o painel na tela principal
            this.Controls.Add(pnlSuporteDock);
            pnlSuporteDock.BringToFront();
            PosicionarAbaSuporte();
            AtualizarStatusAtendimentoUI();
        }

        /// <summary>
        /// Keeps the tab on the right edge, centered vertically. Position is clamped to 0 so the
        /// tab stays visible when the window is smaller than the panel.
        /// </summary>
        private void PosicionarAbaSuporte()
        {
            if (pnlSuporteDock == null) return;

            int x = this.ClientSize.Width - pnlSuporteDock.Width;
            int y = (this.ClientSize.Height - pnlSuporteDock.Height) / 2;

            if (x < 0) x = 0;
            if (y < 0) y = 0;

            pnlSuporteDock.Location = new System.Drawing.Point(x, y);
            pnlSuporteDock.BringToFront();
        }

        private void AbrirChatOuChamado()
        {
            if (AtendimentoOnlineAgora())
                AbrirChatModal();
            else
                AbrirCadTicketModal();
        }

        /// <summary>
        /// Windows time zone id for Brasília. FindSystemTimeZoneById throws if the id is not
        /// registered on the machine, and every caller of AtendimentoOnlineAgora depends on it.
        /// </summary>
        private static System.TimeZoneInfo GetBrasiliaTZ()
        {
            return System.TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
        }

        private static DateTime AgoraBrasilia()
        {
            return System.TimeZoneInfo.ConvertTime(DateTime.UtcNow, GetBrasiliaTZ());
        }

        /// <summary>
        /// Service hours are judged on Brasília time, whatever the local clock says. Each window
        /// crosses midnight, so the test is "after start OR before end" rather than a range. For
        /// example, on a weekday 23:00 is online because it is past the start, 03:00 is online
        /// because it is before the end, and 12:00 is offline. The hours after midnight count under
        /// the day they fall on, so early Sunday is offline even though Saturday's window has not
        /// ended.
        /// </summary>
        private static bool AtendimentoOnlineAgora()
        {
            DateTime agora = AgoraBrasilia();
            var hora = agora.TimeOfDay;
            var diaSem = agora.DayOfWeek;

            // Exemplo: online de 22:30 até 05:00 (madrugada)
            // Dom: sempre offline
            if (diaSem == DayOfWeek.Sunday)
                return false;

            // Sábado: 12h -> 05h
            if (diaSem == DayOfWeek.Saturday)
                return hora >= ATEND_INI_SABADO || hora < ATEND_FIM_SABADO;

            // Segunda a sexta: 22h30 -> 05h (cruza meia-noite)
            return hora >= ATEND_INI_SEMANA || hora < ATEND_FIM_SEMANA;
        }
        private void AbrirCadTicketModal()
        {
            try
            {
                using (var frm = new Principal.Aplicacoes.CadTicket(parametros.codigoEmpresaObvaNo))
                {
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao abrir chamado:\n" + ex.Message);
            }
        }

        /// <summary>
        /// Guards against a second chat window. The unread notice is cleared before opening because
        /// opening the chat means the user is reading the reply.
        /// </summary>
        private void AbrirChatModal()
        {
            if (_chat != null && !_chat.IsDisposed)
                return;

            // ao abrir, zera aviso
            SetAvisoMensagemNova(false);

            _chat = new ChatSuporte
            {
                FormBorderStyle = FormBorderStyle.FixedSingle,
                ControlBox = true,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent,
                Size = new System.Drawing.Size(520, 640)
            };

            bool online = AtendimentoOnlineAgora();
            _chat.SetStatus(online ? "Online" : "Offline");

            // _chat is cleared on close so that polling resumes and a new chat can be opened.
            _chat.FormClosed += (s, ev) =>
            {
                _chat = null;

                // fechou o chat -> volta pro estado normal
                AtualizarStatusAtendimentoUI();
            };

            _chat.ShowDialog(this);
        }

        private void solicitarSuporteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string site = "https://wa.me/5500000000000?text=Solicito%20suporte!";

            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = site,
                UseShellExecute = true
            });
        }

        private void centralDeTicketsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CentralTickets centralTickets = new CentralTickets();
            centralTickets.Show();
        }

        private void configuraçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Principal.Aplicacoes.Configuracoes frm = new Principal.Aplicacoes.Configuracoes();
            frm.ShowDialog();
        }
    }
}
