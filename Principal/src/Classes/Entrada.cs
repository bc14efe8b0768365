namespace Principal
{
    /// <summary>A product queued for labels, with the quantity a goods receipt brought in.</summary>
    public class Entrada
    {
        public string codigproduto { get; set; }
        public decimal quantidade { get; set; }
    }
}
