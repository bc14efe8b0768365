using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>Window opened from a quotation's supplier list, for that supplier's prices.</summary>
    public class CotacaoLancamento : Form
    {
        public CotacaoLancamento(string codigoCotacao, string codigoFornecedor, string nomeFornecedor)
        {
            Text = "Cotação " + codigoCotacao + " - " + nomeFornecedor;
        }
    }
}
