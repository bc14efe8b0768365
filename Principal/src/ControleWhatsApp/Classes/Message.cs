namespace Principal.ControleWhatsApp.Classes
{
    /// <summary>
    /// A WhatsApp message. The sales window names it (as an alias) but reads nothing from it.
    /// </summary>
    public class Message
    {
    }
}
