/*
 * Queries the IBPT web service's produtos endpoint for one NCM code, state and description, and
 * wraps the answer in GenericResult<ibptax>. On 200 the body is parsed with Newtonsoft into
 * ibptax, Success is set and the raw JSON is kept. On 404 or 204 the result is left empty with no
 * message. Any other status copies StatusDescription into Message. StatusCode is set on every
 * path. ibptax mirrors the response fields, all as strings.
 */
using RestSharp;
using System.Net;
using MarketPlace;
using Newtonsoft.Json;


namespace Principal.Classes
{
    public class IBPT
    {
        // Base address of the service, from ApiIBPT in the program's .config.
        static readonly string ApiIBPT = System.Configuration.ConfigurationManager.AppSettings["ApiIBPT"] ?? "https://apidoni.ibpt.org.br";

        public GenericResult<ibptax> consultaNCM(string ncm, string uf, string descricao_produto_ncm)
        {
            GenericResult<ibptax> ret = new GenericResult<ibptax>();
            var urlBase = $"{ApiIBPT}/api/v1/produtos";

            var options = new RestClientOptions(urlBase) { MaxTimeout = -1 };
            var client = new RestClient(options);
            // The empty resource sends the request to urlBase itself. On this default GET request,
            // RestSharp puts the AddParameter values in the query string.
            var request = new RestRequest("");

            request.AddParameter("token", "IBPT_TOKEN_PLACEHOLDER");
            request.AddParameter("cnpj", "00000000000000");
            request.AddParameter("codigo", ncm);
            request.AddParameter("uf", uf);
            // Only codigo, uf and descricao vary between calls. ex, valor, gtin and unidadeMedida
            // are always sent with these fixed values.
            request.AddParameter("ex", "0");
            request.AddParameter("descricao", descricao_produto_ncm);
            request.AddParameter("unidadeMedida", "");
            request.AddParameter("valor", "0");
            request.AddParameter("gtin", "0");

            // The typed RestObject result is not used. Only the status and the raw Content are
            // read, and Content is parsed again below.
            var response = client.Execute<RestObject>(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {                    
                ret.Result = JsonConvert.DeserializeObject<ibptax>(response.Content);
                ret.Success = true;
                ret.Json = response.Content;                
            }
            else if (response.StatusCode == HttpStatusCode.NotFound || response.StatusCode == HttpStatusCode.NoContent)
            {
            }
            else
            {
                ret.Message = response.StatusDescription;
            }
            ret.StatusCode = response.StatusCode;
            return ret;
        }
    }
    
    /// <summary>
    /// Every field is a string, so tax rates and values arrive as text and any number conversion is
    /// left to the caller.
    /// </summary>
    public class ibptax
    {
        public string Codigo { get; set; }
        public string UF { get; set; }
        public string EX { get; set; }
        public string Descricao { get; set; }
        public string Nacional { get; set; }
        public string Estadual { get; set; }
        public string Importado { get; set; }
        public string Municipal { get; set; }
        public string Tipo { get; set; }
        public string VigenciaInicio { get; set; }
        public string VigenciaFim { get; set; }
        public string Chave { get; set; }
        public string Versao { get; set; }
        public string Fonte { get; set; }
        public string Valor { get; set; }
        public string ValorTributoNacional { get; set; }
        public string ValorTributoEstadual { get; set; }
        public string ValorTributoImportado { get; set; }
        public string ValorTributoMunicipal { get; set; }
    }
}
