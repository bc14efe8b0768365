/*
 * Data types for API replies. RetornoTokem mirrors the token endpoint's JSON body, and
 * GenericResult<TResult> adds a typed Result to GenericSimpleResult's success flag, message, raw
 * JSON and HTTP details.
 */
using Newtonsoft.Json;
using System.Net;

namespace Principal.Classes {    
    public class RetornoTokem {
        public int code { get; set; }
        public string title { get; set; }
        public string footer { get; set; }
        public string type { get; set; }
        public string message { get; set; }
        public string token { get; set; }
        public int valid { get; set; }
    }

    public class GenericSimpleResult {
        public string Message { get; set; }
        public bool Success { get; set; }
        public string Json { get; set; }
        public string Request { get; set; }
        public string Response { get; set; }
        public HttpStatusCode StatusCode { get; set; }
    }

    public class GenericResult<TResult> : GenericSimpleResult {
        public TResult Result { get; set; }
    }
}
