/*
 * Declares the service order print window, a Form whose constructor receives the order's header,
 * product, service and payment tables and its vehicle and company details. It sets no property, so
 * the window opens with the default caption, size and position.
 */
using System.Data;
using System.Windows.Forms;

namespace Principal
{
    // The service order's print window; nobody reads back from it.
    public class frmImpressaoOS : Form
    {
        public frmImpressaoOS(string codigoOS, string cliente, string vendedor, string observacao, string via, string dataImpressao, DataTable dtProdutos, string totalOS,
            string empresa, string desconto, DataTable dtServicos, string totalServico, string totalProduto, string enderecoEmpresa, string telefoneEmpresa, string cidadeEmpresa,
            string bairroEmpresa, string estadoEmpresa, string status, DataTable dtFormaPagamento, string endereco, string cidade, string bairro, string celular, string dataMovimento,
            string descricaoServico, string codigoEmpresa, string placa, string marca, string modelo, string ano, string quilometragemInicial, string quilometragemFinal, string cpf,
            string descontoServico, string descontoProduto, string frota, string cnpjEmpresa, string emailEmpresa)
        {
        }
    }
}
