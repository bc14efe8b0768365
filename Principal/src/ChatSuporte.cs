using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// The support chat window: the chat control filling a dialog, with the attendance status
    /// shown in its top bar.
    /// </summary>
    public class ChatSuporte : Form
    {
        private readonly ChatSuporteControl chat = new ChatSuporteControl();

        public ChatSuporte()
        {
            Text = "Suporte";
            ClientSize = new System.Drawing.Size(520, 640);
            Controls.Add(chat);
        }

        public void SetStatus(string status)
        {
            chat.SetStatus(status);
        }
    }
}
