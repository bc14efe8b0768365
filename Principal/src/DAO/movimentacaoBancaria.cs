/*
 * Carries one bank movement into MovimentacaoBancariaDAO.insereMovimentacaoBancaria. Every field
 * except CodConta is a string and is passed unchanged as an SQL parameter, so dates, flags and
 * amounts arrive as text for SQL Server to convert.
 */
namespace Principal.DAO
{
    public class movimentacaoBancaria
    {
    public int CodConta { get; set; }
    public string Historico { get; set; }
    public string Cheque { get; set; }
    public string CodContaPagar { get; set; }
    public string CodigoOperacao { get; set; }
    public string TipoCreditoDebito { get; set; }
    public string DataMovimento { get; set; }
    public string DataVencimento { get; set; }
    public string Compensado { get; set; }
    public string Estornado { get; set; }
    public string DataCompensacao { get; set; }
    public string ValorMovimento { get; set; }
    public string CodFornecedor { get; set; }
    public string CodTipoConta { get; set; }
    public string ProvenienteDeBaixa { get; set; }
    public string TitulosBaixa { get; set; }
    public string CodPlanoContas { get; set; }
    }
}
