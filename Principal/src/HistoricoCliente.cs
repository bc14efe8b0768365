using System.Data;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Purchase history of a customer. The callers open it and read nothing back.
    /// </summary>
    public class HistoricoCliente : Form
    {
        public HistoricoCliente(int codigoCliente, string nomeCliente)
        {
            this.Text = "Histórico do Cliente";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
