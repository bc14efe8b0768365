/*
 * Two property holders: one keeps a product's code, description, expiry date and stock as text,
 * the other pairs a masked string code with its plain integer code.
 */
namespace Principal.Relatorios
{
    public class ClasseValidadeProduto
    {
        public string codigoProduto { get; set; }
        public string descricaoProduto { get; set; }
        public string dataValidade { get; set; }
        public string EstoqueAtual { get; set; }
    }

    public class CodigoBarrasComanda
    {
        public string codigoMascarado { get; set; }
        public int codigoNormal { get; set; }
    }
}
