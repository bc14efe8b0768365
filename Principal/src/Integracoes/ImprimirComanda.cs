namespace Principal.Integracoes
{
    /// <summary>Asks: Deseja imprimir a conta? Yes sets opcao to true; No or closing leaves it false.</summary>
    public class ImprimirComanda : PerguntaSimNao
    {
        public ImprimirComanda() : base("Comanda", "Deseja imprimir a conta?") { }
    }
}
