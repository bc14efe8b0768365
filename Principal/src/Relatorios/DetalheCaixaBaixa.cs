/*
 * Five text fields for one settlement row; the date and amount are strings, not typed values.
 */
namespace Principal.Relatorios
{
    public class DetalheCaixaBaixa
    {
        public string codigoCliente { get; set; }
        public string nomeCliente { get; set; }
        public string dataBaixa { get; set; }
        public string valorBaixa { get; set; }
        public string formaPagamento { get; set; }
    }
}
