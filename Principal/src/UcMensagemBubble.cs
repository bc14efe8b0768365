using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// One message of the support chat: sender and time over the text, on a coloured background
    /// (blue for what the client sent, grey for the support's reply). It grows with its text up
    /// to the MaximumSize the chat gives it.
    /// </summary>
    public class UcMensagemBubble : UserControl
    {
        private readonly Label lblCabecalho = new Label { AutoSize = true, Dock = DockStyle.Top, Font = new Font("Segoe UI", 7.5f, FontStyle.Bold) };
        private readonly Label lblTexto = new Label { AutoSize = true, Dock = DockStyle.Top, Font = new Font("Segoe UI", 9f) };

        public UcMensagemBubble()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(8, 6, 8, 6);
            Controls.Add(lblTexto);
            Controls.Add(lblCabecalho);
        }

        public void SetMensagem(string remetente, DateTime dataHora, string texto, bool enviadoPeloCliente)
        {
            lblCabecalho.Text = remetente + "  " + dataHora.ToString("dd/MM/yyyy HH:mm");
            lblTexto.Text = texto;
            BackColor = enviadoPeloCliente ? Color.FromArgb(220, 238, 255) : Color.FromArgb(238, 238, 238);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // The text wraps inside the width the chat allows.
            int largura = MaximumSize.Width > 0 ? MaximumSize.Width - Padding.Horizontal : 0;
            lblCabecalho.MaximumSize = lblTexto.MaximumSize = new Size(largura, 0);
            base.OnLayout(e);
        }
    }
}
