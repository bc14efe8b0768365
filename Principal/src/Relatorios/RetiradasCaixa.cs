/*
 * Holds a value, date and description, each kept as unformatted text.
 */
namespace Principal.Relatorios
{
    public class RetiradasCaixa
    {
        public string Valor { get; set; }
        public string Data { get; set; }
        public string Descricao { get; set; }
    }
}
