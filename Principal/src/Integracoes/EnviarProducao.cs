namespace Principal.Integracoes
{
    /// <summary>Asks: Deseja enviar o pedido para a produção? Yes sets opcao to true; No or closing leaves it false.</summary>
    public class EnviarProducao : PerguntaSimNao
    {
        public EnviarProducao() : base("Produção", "Deseja enviar o pedido para a produção?") { }
    }
}
