using System.Windows.Forms;

namespace Principal
{
    /// <summary>Window listing the product links of the receipt's supplier.</summary>
    public class ListaVinculoFornecedor : Form
    {
        public ListaVinculoFornecedor(string codigoFornecedor, string nomeFornecedor)
        {
            Text = "Vínculos do Fornecedor " + codigoFornecedor + " - " + nomeFornecedor;
        }
    }
}
