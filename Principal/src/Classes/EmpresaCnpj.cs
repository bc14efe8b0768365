namespace Principal.Classes;

/// <summary>A company as the CNPJ lookup service returns it (JSON fields of the same names).</summary>
public class EmpresaCnpj
{
    public string nome { get; set; }
    public string fantasia { get; set; }
    public string logradouro { get; set; }
    public string numero { get; set; }
    public string bairro { get; set; }
    public string municipio { get; set; }
    public string uf { get; set; }
    public string cep { get; set; }
    public string telefone { get; set; }
}
