/*
 * Sends WhatsApp messages through an HTTP gateway. Each public method builds a JSON body with a
 * fixed key, sender and recipient numbers prefixed with 55, and either plain text or a
 * Base64-encoded file, then posts it to the same Send endpoint. The reply is wrapped in a
 * GenericResult with four values: the parsed RetornoRecebimento, a success flag set only for HTTP
 * 200, the raw reply text and the status code. Document and image sends read the file from disk
 * through FileToBase64 while building the body, before any request goes out. All three send
 * methods write to the shared response and body fields on every call.
 */
using Newtonsoft.Json;
using Principal.Classes;
using RestSharp;
using System.Threading.Tasks;

using System.Net;
using System;
using System.IO;

namespace MetaWhatsApp
{
    public class ApiWhats_GWApi
    {

        /// <summary>
        /// Holds the reply of the most recent send on this instance, so overlapping calls on one
        /// instance replace each other's value.
        /// </summary>
        private RestResponse response;

        /// <summary>
        /// Anonymous object whose property names become the JSON field names the gateway reads, so
        /// renaming a property changes what is sent.
        /// </summary>
        private object body;


        /// <summary>
        /// Posts a text message. Each number is trimmed and prefixed with 55, so " 11912345678 "
        /// becomes "5511912345678", which means callers pass numbers without the country code. A
        /// null argument throws before any request is made.
        /// </summary>
        public async Task<GenericResult<RetornoRecebimento>> EnvioMensagemTexto(string NumeroCelularEmitente, string NumeroCelularDestinatario, string Texto)
        {
            GenericResult<RetornoRecebimento> result = new GenericResult<RetornoRecebimento>();

            //Client
            var client = new RestClient("https://app.whatsgw.com.br");

            //Request
            var request = new RestRequest("/api/WhatsGw/Send", Method.Post);
            request.AddHeader("Content-Type", "application/json");

            //Data
            body = new
            {
                apikey = "YOUR_WHATSGW_API_KEY",
                phone_number = "55" + NumeroCelularEmitente.Trim(),
                contact_phone_number = "55" + NumeroCelularDestinatario.Trim(),
                message_custom_id = "yoursoftwareid",
                message_type = "text",
                message_body = Texto.Trim()
            };

            //Serialize  
            var json = JsonConvert.SerializeObject(body);

            //JSON Paramter 
            request.AddParameter("application/json", json, ParameterType.RequestBody);

            //Others
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");

            //Response
            response = await client.ExecuteAsync(request);
                        
            // Only exactly 200 counts as success, so any other status code, 201 included, takes
            // the failure branch.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                // Unlike the failure branch, this parse has no guard, so a 200 reply that is not
                // valid JSON throws out of the method.
                result.Result = JsonConvert.DeserializeObject<RetornoRecebimento>(response.Content);
                result.Success = true;
                result.Json = response.Content;
            }
            else
            {
                // The failure branch still parses the reply as RetornoRecebimento; a non-JSON,
                // empty or missing reply leaves a null Result.
                result.Result = ParseRetorno(response.Content);
                result.Success = false;
                result.Json = response.Content;
            }

            // Set after either branch so callers can always inspect the code, whichever path ran.
            result.StatusCode = response.StatusCode;

            return result;
        }


        /// <summary>
        /// Sends a file as a document with a caption. message_type is always application/pdf,
        /// whatever NomeComExtersao ends with. The name the recipient sees comes from
        /// NomeComExtersao, not from pathDocumento.
        /// </summary>
        public async Task<GenericResult<RetornoRecebimento>> EnvioMensagemDocument(string NumeroCelularEmitente, string NumeroCelularDestinatario, string Texto, string NomeComExtersao, string pathDocumento)
        {
            GenericResult<RetornoRecebimento> result = new GenericResult<RetornoRecebimento>();

            //Client
            var client = new RestClient("https://app.whatsgw.com.br");

            //Request
            var request = new RestRequest("/api/WhatsGw/Send", Method.Post);
            request.AddHeader("Content-Type", "application/json");

            //Data
            body = new
            {
                apikey = "YOUR_WHATSGW_API_KEY",
                phone_number = "55" + NumeroCelularEmitente.Trim(),
                contact_phone_number = "55" + NumeroCelularDestinatario.Trim(),
                message_custom_id = "document",
                message_type = "application/pdf",
                message_body_filename = NomeComExtersao.Trim(),
                message_body = Texto.Trim(),
                message_body_file = FileToBase64(pathDocumento.Trim())
            };

            //Serialize  
            var json = JsonConvert.SerializeObject(body);

            //JSON Paramter 
            request.AddParameter("application/json", json, ParameterType.RequestBody);

            //Others
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");

            //Response
            response = await client.ExecuteAsync(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                result.Result = JsonConvert.DeserializeObject<RetornoRecebimento>(response.Content);
                result.Success = true;
                result.Json = response.Content;
            }
            else
            {
                result.Result = ParseRetorno(response.Content);
                result.Success = false;
                result.Json = response.Content;
            }

            result.StatusCode = response.StatusCode;

            return result;
        }



        /// <summary>
        /// Follows the document flow but labels the message image/jpeg and tags it "image". The
        /// whole image is read and encoded while the body is built, so a bad path throws before the
        /// request.
        /// </summary>
        public async Task<GenericResult<RetornoRecebimento>> EnvioMensagemImagem(string NumeroCelularEmitente, string NumeroCelularDestinatario, string Texto, string NomeComExtersao, string pathDocumentoImagem)
        {
            GenericResult<RetornoRecebimento> result = new GenericResult<RetornoRecebimento>();

            //Client
            var client = new RestClient("https://app.whatsgw.com.br");

            //Request
            var request = new RestRequest("/api/WhatsGw/Send", Method.Post);
            request.AddHeader("Content-Type", "application/json");

            //Data
            body = new
            {
                apikey = "YOUR_WHATSGW_API_KEY",
                phone_number = "55" + NumeroCelularEmitente.Trim(),
                contact_phone_number = "55" + NumeroCelularDestinatario.Trim(),
                message_custom_id = "image", 
                message_type = "image/jpeg",
                message_body_filename = NomeComExtersao.Trim(),
                message_body = Texto.Trim(),
                message_body_file = FileToBase64(pathDocumentoImagem.Trim())
            };

            //Serialize  
            var json = JsonConvert.SerializeObject(body);

            //JSON Paramter 
            request.AddParameter("application/json", json, ParameterType.RequestBody);

            //Others
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");

            //Response
            response = await client.ExecuteAsync(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                result.Result = JsonConvert.DeserializeObject<RetornoRecebimento>(response.Content);
                result.Success = true;
                result.Json = response.Content;
            }
            else
            {
                result.Result = ParseRetorno(response.Content);
                result.Success = false;
                result.Json = response.Content;
            }

            result.StatusCode = response.StatusCode;

            return result;
        }

        /// <summary>
        /// Tolerant parse used only for failure replies: null or empty text and a JsonException
        /// both give null, while any other exception still reaches the caller.
        /// </summary>
        private static RetornoRecebimento ParseRetorno(string content)
        {
            if (string.IsNullOrEmpty(content))
                return null;
            try
            {
                return JsonConvert.DeserializeObject<RetornoRecebimento>(content);
            }
            catch (JsonException)
            {
                return null;
            }
        }


        /// <summary>
        /// Reads the entire file into memory and returns it as Base64, which grows the size by a
        /// third, so 3,000 bytes become 4,000 characters. Exceptions from File.ReadAllBytes, such
        /// as a missing file, reach the caller unchanged.
        /// </summary>
        public static string FileToBase64(string path)
        {
            
            //Lê os arquivo em um byte[]
            byte[] fileArray = File.ReadAllBytes(path);
            //Converte byte[] pra base64
            string fileStringBase64 = Convert.ToBase64String(fileArray);
            return fileStringBase64;        
        }
    }
}
