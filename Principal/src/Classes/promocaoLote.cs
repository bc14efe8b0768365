namespace Principal.Classes
{
    /// <summary>One product of a batch promotion and the promotional price it gets.</summary>
    public class promocaoLote
    {
        public string codigoProduto { get; set; }
        public decimal precoPromocao { get; set; }
    }
}
