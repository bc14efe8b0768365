using System.Data;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Loads the sales-force (AFV) devices. The callers open it and read nothing back.
    /// </summary>
    public class CargaForcaVendas : Form
    {
        public CargaForcaVendas(int codigoEmpresa)
        {
            this.Text = "Carga Força de Vendas";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
