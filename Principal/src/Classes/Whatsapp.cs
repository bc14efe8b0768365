/*
 * Posts JSON requests to a WhatsApp gateway over REST and wraps each reply in GenericResult. Every
 * public call builds an anonymous body and hands it to Enviar. Enviar reads the server address
 * from Parametros.ini on each call, sends the request, and fills the status, raw text, message and
 * parsed reply. Phone numbers get the Brazilian country code 55 prepended after trimming.
 */
using System;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using RestSharp;

namespace Principal.Classes
{
    /// <summary>Reply of the messaging gateway to a send or a balance query.</summary>
    public class RetornoRecebimento
    {
        public string result { get; set; }
        public string message_id { get; set; }
        public string message { get; set; }
        public decimal saldo { get; set; }
    }

    /// <summary>
    /// Client of the WhatsApp messaging gateway, keyed by the account's API key. The gateway's
    /// address is a setting: [WHATSAPP] Servidor in Parametros.ini. Without it no call goes out
    /// and each answer is a failure saying so.
    /// </summary>
    public class Whatsapp
    {
        /// <summary>
        /// A nested type, so callers can name the reply as Whatsapp.RetornoRecebimento. It adds
        /// nothing to the top-level class.
        /// </summary>
        public class RetornoRecebimento : Principal.Classes.RetornoRecebimento
        {
        }

        public class retornoTelefone
        {
            public string result { get; set; }
            public string phone_number { get; set; }
            public string phone_state { get; set; }
        }

        public GenericResult<RetornoRecebimento> ConsultarSaldo(string apiKey)
        {
            return Enviar<RetornoRecebimento>("/api/WhatsGw/Balance", new { apikey = apiKey });
        }

        public GenericResult<retornoTelefone> statusTelefone(string apiKey, string telefone)
        {
            // A null telefone throws before any request goes out, because Trim runs while the body
            // is built. The same holds for every string parameter the senders trim.
            return Enviar<retornoTelefone>("/api/WhatsGw/PhoneState", new { apikey = apiKey, phone_number = "55" + telefone.Trim() });
        }

        public GenericResult<RetornoRecebimento> EnvioMensagemTexto(string celularEmitente, string celularDestinatario, string texto, string apiKey)
        {
            return Enviar<RetornoRecebimento>("/api/WhatsGw/Send", new
            {
                apikey = apiKey,
                phone_number = "55" + celularEmitente.Trim(),
                contact_phone_number = "55" + celularDestinatario.Trim(),
                message_custom_id = "text",
                message_type = "text",
                message_body = texto.Trim()
            });
        }

        public GenericResult<RetornoRecebimento> EnvioMensagemDocument(string celularEmitente, string celularDestinatario, string texto, string nomeArquivo, string caminho, string apiKey)
        {
            return EnvioArquivo(celularEmitente, celularDestinatario, texto, nomeArquivo, caminho, apiKey, "application/pdf");
        }

        public GenericResult<RetornoRecebimento> EnvioMensagemImagem(string celularEmitente, string celularDestinatario, string texto, string nomeArquivo, string caminho, string apiKey)
        {
            return EnvioArquivo(celularEmitente, celularDestinatario, texto, nomeArquivo, caminho, apiKey, "image/jpeg");
        }

        private GenericResult<RetornoRecebimento> EnvioArquivo(string celularEmitente, string celularDestinatario, string texto, string nomeArquivo, string caminho, string apiKey, string tipo)
        {
            // The whole file is read into memory and sent as Base64 inside the JSON body. A
            // missing file throws from ReadAllBytes instead of returning a failed result.
            // message_type carries the MIME type that the two public senders pass.
            return Enviar<RetornoRecebimento>("/api/WhatsGw/Send", new
            {
                apikey = apiKey,
                phone_number = "55" + celularEmitente.Trim(),
                contact_phone_number = "55" + celularDestinatario.Trim(),
                message_custom_id = "document",
                message_type = tipo,
                message_body_filename = nomeArquivo.Trim(),
                message_body = texto.Trim(),
                message_body_file = Convert.ToBase64String(File.ReadAllBytes(caminho.Trim()))
            });
        }

        private GenericResult<T> Enviar<T>(string recurso, object corpo)
        {
            GenericResult<T> result = new GenericResult<T>();
            // The path follows Environment.CurrentDirectory, so the file read depends on the
            // working directory at the moment of the call.
            IniFile ini = new IniFile(Environment.CurrentDirectory + "\\Parametros.ini");
            string servidor = ini.IniReadValue("WHATSAPP", "Servidor");
            // An empty setting stops here with Success false and Request unset, which tells a
            // configuration failure apart from a gateway reply.
            if (servidor == "")
            {
                result.Success = false;
                result.Message = "Servidor da API do WhatsApp não configurado ([WHATSAPP] Servidor em Parametros.ini)";
                return result;
            }

            RestClient client = new RestClient(servidor);
            RestRequest request = new RestRequest(recurso, Method.Post);
            result.Request = JsonConvert.SerializeObject(corpo);
            request.AddParameter("application/json", result.Request, ParameterType.RequestBody);
            RestResponse response = client.Execute(request);

            result.StatusCode = response.StatusCode;
            result.Json = response.Content;
            result.Response = response.Content;
            // Success requires HTTP 200 exactly. Any other code, including other 2xx codes, counts
            // as a failure even when Result gets parsed.
            result.Success = response.StatusCode == HttpStatusCode.OK;
            // A transport error message takes precedence over the status description.
            result.Message = response.ErrorMessage ?? response.StatusDescription;
            // A body that is not valid JSON for T sets Success to false but keeps Json and
            // Response. An empty body with 200 leaves Success true and Result at its default.
            if (!string.IsNullOrEmpty(response.Content))
            {
                try { result.Result = JsonConvert.DeserializeObject<T>(response.Content); }
                catch (JsonException) { result.Success = false; }
            }
            return result;
        }
    }
}
