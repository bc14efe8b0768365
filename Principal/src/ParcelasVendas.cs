using System.Data;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Instalments of the sale's receivables. The callers open it and read nothing back.
    /// </summary>
    public class ParcelasVendas : Form
    {
        public ParcelasVendas()
        {
            this.Text = "Parcelas";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
