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
                // _result is filled but never returned, so callers only ever see the body or "0".
                _result.Message = response.StatusDescription;
            }
            _result.StatusCode = response.StatusCode;
            


            // Every non-200 status, including 404 and 204, is reported as "no agent".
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
