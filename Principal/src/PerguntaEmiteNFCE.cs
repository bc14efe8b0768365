namespace Principal
{
    /// <summary>Asks: Deseja emitir a NFC-e desta venda? Yes sets opcao to true; No or closing leaves it false.</summary>
    public class PerguntaEmiteNFCE : PerguntaSimNao
    {
        public PerguntaEmiteNFCE() : base("NFC-e", "Deseja emitir a NFC-e desta venda?") { }
    }
}
