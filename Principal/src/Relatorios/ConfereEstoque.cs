/*
 * Row of three text fields, with the stock quantity held as a string rather than a number.
 */
namespace Principal.Relatorios
{
    public class ConfereEstoque
    {
        public string codigo { get; set; }
        public string descricao { get; set; }
        public string estoque { get; set; }
    }
}
