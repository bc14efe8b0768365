using System.Data;
using System.Windows.Forms;

namespace Principal.Integracoes.UaiRango
{
    /// <summary>
    /// Settings of the UaiRango order integration. The callers open it and read nothing back.
    /// </summary>
    public class ConfiguracaoUaiRango : Form
    {
        public ConfiguracaoUaiRango()
        {
            this.Text = "Configuração UaiRango";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
