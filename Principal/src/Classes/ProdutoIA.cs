namespace Principal
{
    /// <summary>The fiscal data of a product as read from a suggestion text (Produto.ExtrairCampos).</summary>
    public class ProdutoIA
    {
        public string Descricao { get; set; }
        public string UnidadeMedida { get; set; }
        public string NCM { get; set; }
        public string CEST { get; set; }
        public string SubstituicaoTributaria { get; set; }
    }
}
