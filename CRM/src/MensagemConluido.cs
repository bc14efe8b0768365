using System.Windows.Forms;

namespace CRM
{
    /// <summary>
    /// Message shown when a card is saved as CONCLUIDO; nothing is read back from it.
    /// </summary>
    public class MensagemConluido : Form
    {
        public MensagemConluido()
        {
            Text = "Card concluído";
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
