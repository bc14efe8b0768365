/*
 * Four text fields for one conditional row; the date and amount are strings, not typed values.
 */
namespace Principal.Relatorios
{
    public class DetalheCaixaCondicional
    {
        public string codigoCliente { get; set; }
        public string nomeCliente { get; set; }
        public string dataAbertura { get; set; }
        public string valorCondicional { get; set; }
    }
}
