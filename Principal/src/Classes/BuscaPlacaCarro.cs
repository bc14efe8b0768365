/*
 * Looks up vehicle data by licence plate on the APIBrasil gateway and maps the JSON reply onto
 * plain classes. ApiBrasilClient normalizes the plate, posts it as JSON with a bearer token and
 * deserializes the body into Root1 with Newtonsoft.Json. Root1 nests a VehicleData, which in turn
 * nests Extra1 and small wrapper objects. Newtonsoft matches properties by name, falling back to a
 * case-insensitive match. Any key absent from the reply leaves its property null, or 0 for int and
 * false for bool.
 */
using System;
using System.Collections.Generic;
using System.Net;

using System.Windows.Forms;
using System.Security.Policy;

using Newtonsoft.Json;
using System.Net.Http;
using System.Text;

namespace Principal.Classes
{
    /// <summary>
    /// dados is typed as a list of object, so Newtonsoft fills it with JToken instances that
    /// callers must inspect themselves.
    /// </summary>
    public class Multas
    {
        public List<object> dados { get; set; }
    }

    /// <summary>
    /// Top-level envelope: error and message describe the outcome in the body, and data holds the
    /// vehicle payload.
    /// </summary>
    public class Root1
    {
        public User user { get; set; }
        public string balance { get; set; }
        public bool error { get; set; }
        public string message { get; set; }
        public bool homolog { get; set; }
        public VehicleData data { get; set; }
    }



    /// <summary>
    /// Account details of the token owner as returned by the gateway, not vehicle data.
    /// </summary>
    public class User
    {
        public string first_name { get; set; }
        public string email { get; set; }
        public string cellphone { get; set; }
        public string notification { get; set; }
    }

    /// <summary>
    /// Both MARCA and marca (and MODELO and modelo) exist; an exact-case match wins, so JSON keys
    /// "MARCA" and "marca" land in different properties.
    /// </summary>
    public class VehicleData
    {
        public string MARCA { get; set; }
        public string MODELO { get; set; }
        public string SUBMODELO { get; set; }
        public string VERSAO { get; set; }
        public string ano { get; set; }
        public string anoModelo { get; set; }
        public string chassi { get; set; }
        public string codigoRetorno { get; set; }
        public string codigoSituacao { get; set; }
        public string cor { get; set; }
        public string data { get; set; }
        public string dataatualizacaoalarme { get; set; }
        public string dataatualizacaocaracteristicasveiculo { get; set; }
        public string dataatualizacaoroubofurto { get; set; }
        public string limite_restricao_trib { get; set; }
        public string placa { get; set; }
        public string placa_modelo_antigo { get; set; }
        public string placa_modelo_novo { get; set; }
        public string placa_nova { get; set; }
        public Extra1 extra { get; set; }
        public string modelo { get; set; }
        public string marca { get; set; }
        public string municipio { get; set; }
        public string uf { get; set; }
        public string combustivel { get; set; }
        public string potencia { get; set; }
        public string capacidade_carga { get; set; }
        public Nacionalidade nacionalidade { get; set; }
        public string linha { get; set; }
        public string carroceria { get; set; }
        public string caixa_cambio { get; set; }
        public string eixo_traseiro_dif { get; set; }
        public string terceiro_eixo { get; set; }
        public string ano_modelo { get; set; }
        public TipoVeiculo tipo_veiculo { get; set; }
        public MarcaModelo marca_modelo { get; set; }
        public CorVeiculo cor_veiculo { get; set; }
        public string quantidade_passageiro { get; set; }
        public string situacao_chassi { get; set; }
        public string eixos { get; set; }
        public string tipo_montagem { get; set; }
        public string ultima_atualizacao { get; set; }
        public string cilindradas { get; set; }
        public string situacao_veiculo { get; set; }
        /// <summary>
        /// Nested string arrays from the JSON, kept as lists of string lists without further
        /// typing.
        /// </summary>
        public List<List<string>> listamodelo { get; set; }
        public string server { get; set; }
        public string version { get; set; }
        public string info { get; set; }
        public string logo { get; set; }
        /// <summary>
        /// The only int in this class, so a non-numeric status_code value in the reply makes
        /// deserialization throw.
        /// </summary>
        public int status_code { get; set; }
        public Fipe fipe { get; set; }
        public Multas multas { get; set; }

    }

    /// <summary>
    /// Nested under data.extra; it repeats several fields of VehicleData in a different shape, such
    /// as municipio as an object with its own uf.
    /// </summary>
    public class Extra1
    {
        public string ano_fabricacao { get; set; }
        public string ano_modelo { get; set; }
        public string caixa_cambio { get; set; }
        public string cap_maxima_tracao { get; set; }
        public string capacidade_carga { get; set; }
        public string chassi { get; set; }
        public string cilindradas { get; set; }
        public string combustivel { get; set; }
        public CorVeiculo cor_veiculo { get; set; }
        public string data_atualizacao { get; set; }
        public string eixos { get; set; }
        public string faturado { get; set; }
        public TipoDocFaturado tipo_doc_faturado { get; set; }
        public string uf_faturado { get; set; }
        public TipoDocProp tipo_doc_prop { get; set; }
        public string uf_placa { get; set; }
        public string uf { get; set; }
        public string linha { get; set; }
        public string motor { get; set; }
        public Municipio municipio { get; set; }
        public string carroceria { get; set; }
        public string nacionalidade { get; set; }
        public string peso_bruto_total { get; set; }
        public string placa { get; set; }
        public string placa_modelo_antigo { get; set; }
        public string placa_modelo_novo { get; set; }
        public string placa_nova { get; set; }
        public string potencia { get; set; }
        public string quantidade_passageiro { get; set; }
        public string renavam { get; set; }
        public MarcaModelo marca_modelo { get; set; }
        /// <summary>
        /// Four fixed slots instead of a list, each holding one Restricao object; unused slots stay
        /// null.
        /// </summary>
        public Restricao restricao1 { get; set; }
        public Restricao restricao2 { get; set; }
        public Restricao restricao3 { get; set; }
        public Restricao restricao4 { get; set; }
    }

    public class CorVeiculo            // cor_veiculo
    {
        public string cor { get; set; }
    }

    public class MarcaModelo            // marca_modelo
    {
        public string modelo { get; set; }
        public string marca { get; set; }
        public string segmento { get; set; }
        public string versao { get; set; }
    }

    public class TipoDocFaturado            // tipo_doc_faturado
    {
        public string tipo_pessoa { get; set; }
    }

    public class TipoDocProp            // tipo_doc_prop
    {
        public string tipo_pessoa { get; set; }
    }

    public class Municipio            // municipio
    {
        public string municipio { get; set; }
        public string uf { get; set; }
    }

    public class Nacionalidade            // nacionalidade
    {
        public string nacionalidade { get; set; }
    }

    public class TipoVeiculo            // tipo_veiculo
    {
        public string tipo_veiculo { get; set; }
    }

    /// <summary>
    /// The same small type serves all four restricao slots of Extra1.
    /// </summary>
    public class Restricao            // restricao1
    {
        public string restricao { get; set; }
    }

    public class Fipe
    {
        public List<object> dados { get; set; }
    }
    
    /// <summary>
    /// Each instance owns one HttpClient whose default headers carry the bearer token, so every
    /// request from it is authenticated the same way.
    /// </summary>
    public class ApiBrasilClient
    {
        private readonly HttpClient _http;
        public ApiBrasilClient(string token)
        {
            _http = new HttpClient();
            _http.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
        }
        public Root1 BuscarPlaca(string placa)
        {
            var url = "https://gateway.apibrasil.io/api/v2/vehicles/base/000/dados";
            // For example, "abc-1234 " becomes "ABC1234"; a null plate throws
            // NullReferenceException here, before any request is made.
            placa = placa.ToUpper().Replace("-", "").Trim();
            // Serializes to {"placa":"ABC1234","disableCache":false}, using the anonymous type's
            // member names as the JSON keys.
            var payload = new { placa = placa, disableCache = false };
            var json = JsonConvert.SerializeObject(payload);
            var content = new StringContent(json, Encoding.UTF8, "application/json");
            // Blocks the calling thread until the gateway answers.
            var resp = _http.PostAsync(url, content).GetAwaiter().GetResult();
            // A non-2xx status throws HttpRequestException, so an error body is not deserialized
            // in that case.
            resp.EnsureSuccessStatusCode();
            var text = resp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            // For a 2xx reply, failures reported in the body surface only through Root1.error and
            // message; a literal "null" body yields null.
            return JsonConvert.DeserializeObject<Root1>(text);
        }
    }
}
