/*
 * Data-only class with eleven string properties and one int. Nothing is computed or validated, so
 * its consistency depends entirely on whoever fills it.
 */
namespace Principal.Classes
{
    public class Sacado13
    {
        public string Bairro { get; set; }
        public string CEP { get; set; }
        public string CNPJCPF { get; set; }
        public string Cidade { get; set; }
        public string Complemento { get; set; }
        public string Email { get; set; }
        public string Fone { get; set; }
        public string Logradouro { get; set; }
        public string NomeSacado { get; set; }
        public string Numero { get; set; }
        /// <summary>
        /// Pessoa stays 0 unless set, which callers cannot tell apart from an explicit 0.
        /// </summary>
        public int Pessoa { get; set; }
        public string UF { get; set; }
    }
}
