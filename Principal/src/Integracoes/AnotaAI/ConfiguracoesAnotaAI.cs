using System.Data;
using System.Windows.Forms;

namespace Principal.Integracoes.AnotaAI
{
    /// <summary>
    /// Settings of the Anota AI order integration. The callers open it and read nothing back.
    /// </summary>
    public class ConfiguracoesAnotaAI : Form
    {
        public ConfiguracoesAnotaAI()
        {
            this.Text = "Configurações Anota AI";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
