namespace Principal.Classes
{
    /// <summary>
    /// The product's tax lookup, as the comanda screen holds it.
    /// </summary>
    public class ConsultaTributacaoProduto
    {
    }
}
