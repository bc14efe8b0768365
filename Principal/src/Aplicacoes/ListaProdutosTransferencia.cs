using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>Window listing the products waiting to be transferred to this company.</summary>
    public class ListaProdutosTransferencia : Form
    {
        public ListaProdutosTransferencia()
        {
            Text = "Produtos Aguardando Transferência";
        }
    }
}
