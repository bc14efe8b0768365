using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>Window opened after a quotation is saved, for sending it to its suppliers.</summary>
    public class CotacaoEnvioFornecedor : Form
    {
        public CotacaoEnvioFornecedor(string codigoCotacao)
        {
            Text = "Envio da Cotação " + codigoCotacao;
        }
    }
}
