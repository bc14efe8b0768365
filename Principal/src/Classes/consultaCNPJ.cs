/*
 * Looks up a company by CNPJ through the public ReceitaWS REST service and wraps the outcome in a
 * GenericResult.
 */
using Newtonsoft.Json;
using RestSharp;
using System;


namespace Principal.Classes
{
    public class ConsultaCNPJ
    {
        /// <summary>
        /// Only HTTP 200 is deserialized into EmpresaCnpj and marked Success. Any other status
        /// returns Success false with StatusCode set. Both paths keep the raw body in Json. The
        /// CNPJ is appended to the base URL exactly as given.
        /// </summary>
        public GenericResult<EmpresaCnpj> consultaCNPJEmpresa(string cnpjEmpresa)
        {
            GenericResult<EmpresaCnpj> result = new GenericResult<EmpresaCnpj>();

            var client = new RestClient("https://receitaws.com.br/v1/cnpj/");

            var request = new RestRequest(cnpjEmpresa, Method.Get);

            request.AddHeader("Accept", "application/json");
            RestResponse response = client.Execute(request);

            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                result.Result = JsonConvert.DeserializeObject<EmpresaCnpj>(response.Content);

                result.Success = true;

                result.Json = response.Content; // Guarda a resposta bruta para pesquisa
            }
            else
            {
                Console.WriteLine("Erro: " + response.Content);
                result.Success = false;

                result.Json = response.Content;
                result.StatusCode = response.StatusCode;
            }

            return result;
        }
    }

}
