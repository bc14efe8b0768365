/*
 * Obtains an access token from a REST API. gerarTokenAsync posts to the token endpoint with an
 * HTTP Basic Authorization header and deserializes a 200 reply into RetornoTokem with
 * Newtonsoft.Json. It keeps the token in the private field and returns the raw JSON. Any other
 * status gives Success = false with the body and status text in Message.
 */
using RestSharp;
using System;
using System.Net;
using System.Threading.Tasks;

namespace Principal.Classes {
    public class PIX {
        private string token = "";

        public async Task<GenericResult<RetornoTokem>> gerarTokenAsync() {

            var result = new GenericResult<RetornoTokem>();
            try {
                var options = new RestClientOptions("https://api.apisimples.com.br") { MaxTimeout = -1 };
                var client = new RestClient(options);

                
                var request = new RestRequest("/v1/auth/generateToken", Method.Post);
                string credenciais = "CLIENT_ID_PLACEHOLDER:CLIENT_SECRET_PLACEHOLDER";               

                // Basic authentication sends the "id:secret" pair ASCII-encoded and then
                // Base64-encoded.
                byte[] textoAsBytes = System.Text.Encoding.ASCII.GetBytes(credenciais);
                string autorizacao = Convert.ToBase64String(textoAsBytes);
                request.AddHeader("Authorization", "Basic "+ autorizacao);

                RestResponse response = await client.ExecuteAsync(request);

                if (response.StatusCode == HttpStatusCode.OK) {
                    result.Result = Newtonsoft.Json.JsonConvert.DeserializeObject<RetornoTokem>(response.Content);
                    result.Success = true;
                    result.Json = response.Content;
                    token = result.Result.token;
                }
                else {
                    result.Success = false;
                    result.Message = response.Content + " - " + response.StatusDescription;
                }
                
            }
            catch (Exception  ex) {
                string erro = ex.Message;
            }

            return result;
        }        
    }
}
