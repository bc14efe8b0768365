/*
 * Holds six public string auto-properties with no logic; REGISTRO44 nests one under the JSON key
 * "REJEICAO44-1".
 */
namespace Principal.Classes
{
    public class REJEICAO441
    {
        public string Campo { get; set; }
        public string Codigo { get; set; }
        public string Mensagem { get; set; }
        public string Ocorrencia { get; set; }
        public string Valor { get; set; }
        public string Versao { get; set; }
    }
}
