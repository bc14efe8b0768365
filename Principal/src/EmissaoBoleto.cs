using System.Data;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Bank slips of a sale. The callers open it and read nothing back.
    /// </summary>
    public class EmissaoBoleto : Form
    {
        public EmissaoBoleto(string codigoVenda, int codigoEmpresa, string codigoReceber)
        {
            this.Text = "Emissão de Boleto";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
