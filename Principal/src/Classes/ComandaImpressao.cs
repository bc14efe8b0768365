namespace Consumer.Classes
{
    /// <summary>
    /// One launch sequence of a comanda.
    /// </summary>
    public class listaSequencia
    {
        public int sequencia { get; set; }
    }

    /// <summary>
    /// A print point (kitchen, bar...) and the printer it sends to.
    /// </summary>
    public class pontosImpressao
    {
        public int codigo { get; set; }
        public string descricao { get; set; }
        public string impressora { get; set; }
    }

    /// <summary>
    /// One comanda line as printed or sent: numbers kept as display text.
    /// </summary>
    public class produtosComanda
    {
        public int codigoproduto { get; set; }
        public string descricaoproduto { get; set; }
        public string observacaoproduto { get; set; }
        public string sequencia { get; set; }
        public string quantidade { get; set; }
        public string numerocomanda { get; set; }
        public string precovenda { get; set; }
        public string precototal { get; set; }
        public string complemento { get; set; }
        public string itemProduto { get; set; }
        public string codVendedor { get; set; }
    }

    /// <summary>
    /// One product line on a print-point ticket.
    /// </summary>
    public class produtosPontoImpressao
    {
        public int codigopontoimpressao { get; set; }
        public string impressora { get; set; }
        public string descricaopontoimpressao { get; set; }
        public string codigoproduto { get; set; }
        public string quantidadeproduto { get; set; }
        public string observacaoproduto { get; set; }
        public string descricaoproduto { get; set; }
    }
}
