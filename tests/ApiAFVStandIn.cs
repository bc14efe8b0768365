using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace Tests;

/// <summary>
/// The sales-force sync API stand-in (stubs/ApiAFV) as an xunit class fixture; Apontar points the
/// callers at it, Dados(cnpj, colecao) is what it holds as JSON.
/// </summary>
public sealed class ApiAFVStandIn : ServicoStandIn
{
    public ApiAFVStandIn() : base("ApiAFV") { }

    /// <summary>
    /// Points the API base of the given classes (their static ApiObvaNo, read from the program's
    /// .config, which the test process has read before any fixture runs) at this stand-in.
    /// </summary>
    public void Apontar(params Type[] tipos)
    {
        foreach (Type t in tipos)
            t.GetField("ApiObvaNo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "http://127.0.0.1:" + Port);
    }

    /// <summary>Sends a JSON body as the user's command line would (curl -X POST).</summary>
    public string Post(string caminho, string json)
    {
        using var http = new HttpClient();
        var r = http.PostAsync("http://127.0.0.1:" + Port + caminho, new StringContent(json, Encoding.UTF8, "application/json")).Result;
        return r.Content.ReadAsStringAsync().Result;
    }

    public string Dados(string cnpj, string colecao)
    {
        string f = Path.Combine(DataDir, cnpj, colecao + ".json");
        return File.Exists(f) ? File.ReadAllText(f) : "";
    }
}
