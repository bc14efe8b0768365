/*
 * Two plain data holders with no logic; amounts are kept as strings.
 */
namespace Principal.Relatorios
{
    public class ServicoOrcamento
    {
        public int itemser { get; set; } 
        public int codigoser { get; set; }
    }
    public class ServicoOS
    {
        public int codigo { get; set; }
        public int servico { get; set; }
        public string precounitario { get; set; }
        public string quantidade { get; set; }
        /// <summary>
        /// Total is stored as given, not computed from price and quantity.
        /// </summary>
        public string valortotal { get; set; }
    }

}
