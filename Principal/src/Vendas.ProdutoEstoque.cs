/*
 * Declares a private class nested in the Vendas form that pairs a product code string with a
 * decimal quantity.
 */
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;


namespace Principal
{
    public partial class Vendas : Form
    {
        private class produtoEstoque
        {
            public string codigoProduto { get; set; }
            public decimal quantidade { get; set; }

            /// <summary>
            /// Leaves codigoProduto null and quantidade zero until the properties are set.
            /// </summary>
            public produtoEstoque()
            {
            }
        }
    }
}
