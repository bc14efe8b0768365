using System.Windows.Forms;
using ACBrLib.NFe;
using ACBrLib.PosPrinter;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Import of orders from the integrations into the point of sale.
    /// </summary>
    public class ImportarPedidoPDV : Form
    {
        public ImportarPedidoPDV(string terminal, ACBrPosPrinter posPrinter, ACBrNFe acbrNFe, int codigoempresa, string usuario)
        {
            Text = "Importar pedidos";
        }
    }
}
