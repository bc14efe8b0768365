/*
 * Declares the sale receipt window. Its constructor takes the sale, customer, company and payment
 * details and the items as a DataTable, but sets only the caption and a centered start position.
 */
using System.Data;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Full-page receipt of a sale. The callers open it and read nothing back.
    /// </summary>
    public class frmComprovanteVenda : Form
    {
        public frmComprovanteVenda(string pedido, string cliente, string formaPagamento, string vendedor, string terminal, string data, DataTable produtos, string total, string fantasia, string desconto, string endereco, string cidade, string bairro, string uf, string telefone, string dataPedido, string enderecoCliente, string bairroCliente, string cidadeCliente, string celularCliente, string dataVenda, string dataImpressao, string codigoEmpresa, string observacao, bool segundaVia)
        {
            this.Text = "Comprovante de Venda";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
