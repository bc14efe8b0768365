using System.Data;
using System.Windows.Forms;

namespace Principal.Aplic_Busca
{
    /// <summary>
    /// Credit limit of a customer. The callers open it and read nothing back.
    /// </summary>
    public class BuscaLimiteCliente : Form
    {
        public BuscaLimiteCliente(string codigoCliente, string nomeCliente)
        {
            this.Text = "Limite do Cliente";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
