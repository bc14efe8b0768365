/*
 * Builds a support chat panel with a blue header showing a title and a status label, a scrolling
 * top-down list of message bubbles, and a bottom bar with a multiline text box and a send button.
 * Clicking the button, or pressing Enter without Shift, trims the typed text, shows it right away
 * as a right-aligned bubble, and then awaits the host-supplied OnEnviarMensagemAsync delegate. If
 * that delegate throws, a left-aligned system message reports the failure. The host adds incoming
 * messages through AddMensagem, and each new row is sized and scrolled into view once layout has
 * caught up.
 */
using Principal.Classes;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    public class ChatSuporteControl : UserControl
    {
        private Panel topBar;
        private Label lblTitulo;
        private Label lblStatus;

        private Panel panelMensagens;
        private FlowLayoutPanel flpMensagens;

        private Panel bottomBar;
        private TextBox txtMensagem;
        private Button btnEnviar;

        /// <summary>
        /// Set by the host to deliver the trimmed text; when it is null, sent messages are only
        /// shown locally.
        /// </summary>
        public Func<string, System.Threading.Tasks.Task> OnEnviarMensagemAsync;

        public ChatSuporteControl()
        {
            InicializarUI();
        }

        private void InicializarUI()
        {
            SuspendLayout();
            this.Controls.Clear();
            this.Dock = DockStyle.Fill;
            this.BackColor = Color.White;

            topBar = new Panel
            {
                Dock = DockStyle.Top,
                Height = 52,
                BackColor = Color.FromArgb(33, 150, 243)
            };

            lblTitulo = new Label
            {
                Text = "Suporte",
                ForeColor = Color.White,
                Font = new Font("Segoe UI", 12, FontStyle.Bold),
                AutoSize = true,
                Location = new Point(14, 14)
            };

            lblStatus = new Label
            {
                Text = "Online",
                ForeColor = Color.White,
                Font = new Font("Segoe UI", 9),
                AutoSize = true,
                Location = new Point(90, 17)
            };

            topBar.Controls.Add(lblTitulo);
            topBar.Controls.Add(lblStatus);

            bottomBar = new Panel
            {
                Dock = DockStyle.Bottom,
                Height = 78,
                BackColor = Color.White,
                Padding = new Padding(10)
            };

            btnEnviar = new Button
            {
                Text = "Enviar",
                Dock = DockStyle.Right,
                Width = 110,
                Font = new Font("Segoe UI", 10, FontStyle.Bold)
            };
            // Exceptions from the delegate are caught inside EnviarAtualAsync, so this async void
            // handler does not rethrow them.
            btnEnviar.Click += async (s, e) => await EnviarAtualAsync();

            txtMensagem = new TextBox
            {
                Multiline = true,
                ScrollBars = ScrollBars.Vertical,
                Font = new Font("Segoe UI", 10),
                Dock = DockStyle.Fill
            };

            txtMensagem.KeyDown += async (s, e) =>
            {
                if (e.KeyCode == Keys.Return && !e.Shift)
                {
                    // Stops the Enter key from inserting a newline into the multiline box, while
                    // Shift+Enter still adds a line break.
                    e.SuppressKeyPress = true;
                    await EnviarAtualAsync();
                }
            };

            bottomBar.Controls.Add(txtMensagem);
            bottomBar.Controls.Add(btnEnviar);

            panelMensagens = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Color.FromArgb(245, 245, 245)
            };

            flpMensagens = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                WrapContents = false,
                FlowDirection = FlowDirection.TopDown,
                Padding = new Padding(10),
                BackColor = Color.Transparent
            };

            panelMensagens.Controls.Add(flpMensagens);

            // WinForms docks controls in reverse order of addition, so topBar and bottomBar claim
            // their edges before panelMensagens fills the space left between them.
            this.Controls.Add(panelMensagens);
            this.Controls.Add(bottomBar);
            this.Controls.Add(topBar);

            ResumeLayout(true);
        }

        public void SetStatus(string status)
        {
            lblStatus.Text = status;
        }

        public void AddMensagem(string remetente, DateTime dataHora, string texto, bool enviadoPeloCliente)
        {
            // The row starts 30 pixels narrower than the list, with a floor of 100, and its Tag
            // records which side the bubble sits on for AjustarRowEBubble.
            Panel row = new Panel
            {
                Width = Math.Max(100, flpMensagens.ClientSize.Width - 30),
                AutoSize = false,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                BackColor = Color.Transparent,
                Margin = new Padding(0, 6, 0, 6),
                Tag = enviadoPeloCliente ? "RIGHT" : "LEFT"
            };

            UcMensagemBubble bubble = new UcMensagemBubble();
            bubble.SetMensagem(remetente, dataHora, texto, enviadoPeloCliente);

            row.Controls.Add(bubble);
            flpMensagens.Controls.Add(row);

            // Sizing is posted to run after the row has been added to the list, so the bubble can
            // be measured at its real width before the list scrolls.
            row.BeginInvoke((Action)(() =>
            {
                AjustarRowEBubble(row, bubble);
                ScrollParaFim();
            }));
        }

        private void AjustarRowEBubble(Panel row, Control bubble)
        {
            int w = Math.Max(100, flpMensagens.ClientSize.Width - 30);
            row.Width = w;

            // A height of 0 leaves the height unbounded. For example, a 430-pixel list gives a row
            // of 400 and a maximum bubble width of 280, and a right-side bubble 200 wide lands at
            // Left = 400 − 200 − 10 = 190.
            bubble.MaximumSize = new Size((int)(row.Width * 0.70), 0);
            bubble.PerformLayout();

            bool right = (row.Tag?.ToString() ?? "LEFT") == "RIGHT";
            bubble.Left = right ? (row.Width - bubble.Width - 10) : 10;
            bubble.Top = 0;
            // Making the row as tall as the bubble means only the row Margin spaces consecutive
            // messages.
            row.Height = bubble.Height;
        }

        private void ScrollParaFim()
        {
            // Indexing the last control requires at least one message.
            if (flpMensagens.Controls.Count == 0) return;
            flpMensagens.ScrollControlIntoView(flpMensagens.Controls[flpMensagens.Controls.Count - 1]);
        }

        private async System.Threading.Tasks.Task EnviarAtualAsync()
        {
            // Null counts as empty, so text that is empty or only whitespace sends nothing and
            // leaves the box untouched.
            string texto = (txtMensagem.Text ?? "").Trim();
            if (string.IsNullOrEmpty(texto)) return;

            txtMensagem.Clear();
            txtMensagem.Focus();

            // The local echo happens before the send, so the message stays visible even when
            // delivery fails.
            AddMensagem("Você", DateTime.Now, texto, true);

            if (OnEnviarMensagemAsync != null)
            {
                try
                {
                    await OnEnviarMensagemAsync(texto);
                }
                catch
                {
                    // The catch accepts any exception type and turns it into this single in-chat
                    // notice.
                    AddMensagem("Sistema", DateTime.Now, "Falha ao enviar. Verifique a conexão.", false);
                }
            }
        }
    }
}
