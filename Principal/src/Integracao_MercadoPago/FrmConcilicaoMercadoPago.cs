using System.Windows.Forms;

namespace Principal.Integracao_MercadoPago
{
    // The reconciliation window the main menu opens; nobody reads back from it.
    public class FrmConcilicaoMercadoPago : Form { }
}
