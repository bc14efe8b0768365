using MarketPlace;
using Newtonsoft.Json.Linq;
using Principal.Classes;
using RestSharp;
using System.Data.SqlClient;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using static System.Net.WebRequestMethods;

namespace Principal.Classes
{
    /// <summary>
    /// MySut é o sistema de atendimento ao cliente.
    /// Esta classe faz a comunicação com o MySuite para executar algumas tarefas básicas do nosso sistema.
    /// </summary>
    public class Mysuite
    {
        /// <summary>
        /// Consulta se o cliente tem atendente, caso positico retorna Id, caso negativo retorna 0.
        /// </summary>
        /// <returns>Id do atendente ou 0 caso não tenha</returns>
        public string consultaAtendente()
        {
            GenericResult<temAtendente> _result = new GenericResult<temAtendente>();
             
            // MaxTimeout of -1 disables the client timeout, so a stalled server blocks the calling
            // thread.
            var options = new RestClientOptions($"https://atendimento.example/empresas/app/verificanum.php")
            {
                MaxTimeout = -1
            };
            var client = new RestClient(options);
            var request = new RestRequest("", Method.Get);
            var response = client.Execute<MarketPlace.RestObject>(request);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                // On 200 the raw body is returned as-is, not parsed into temAtendente.
                return response.Content;
            }
            else if (response.StatusCode != HttpStatusCode.NotFound && response.StatusCode != HttpStatusCode.NoContent)
            {
                // Server errors and failed requests are raised to the caller instead of being reported as "0".
                _result.Message = response.StatusDescription;
                throw new WebException(response.ErrorMessage ?? response.StatusDescription, response.ErrorException);
            }
            _result.StatusCode = response.StatusCode;
            


            // 404 and 204 are reported as "no agent".
            return "0";
        }

        // Classe da consulta de atendente
        public class temAtendente
        {
            public long Id { get; set; }
            public temAtendente()
            {
            }

            public temAtendente(long id)
            {
                this.Id = id;
            }
        }

       
    }
}
