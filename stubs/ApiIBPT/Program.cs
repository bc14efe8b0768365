// Stand-in for the public IBPT tax-rate service, for running and testing this program on Linux, where
// that server can't be had. It listens on 127.0.0.1 over plain HTTP and answers GET /api/v1/produtos
// (the query of Principal's IBPT.consultaNCM: codigo, uf, ex, valor, ...) from the IBPT table of the
// state asked for, <data>/<UF>.csv, in the semicolon layout of the IBPT file that ImportarIBPT imports:
// codigo;ex;tipo;descricao;nacionalfederal;importadosfederal;estadual;municipal;vigenciainicio;
// vigenciafim;chave;versao;fonte (rates with a decimal point). The reply carries the row's fields as
// the service's JSON does, rates and values as JSON numbers; a code the table lacks gets 404. The
// token and CNPJ sent are not checked.
// Usage: dotnet ApiIBPT.dll [port=5081] [data folder=data/ApiIBPT]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

namespace ApiIBPTStandIn;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 5081;
        string dir = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine("data", "ApiIBPT"));
        Directory.CreateDirectory(dir);
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("IBPT service stand-in listening on 127.0.0.1:" + port + ", tables in " + dir);
        while (true)
        {
            var ctx = listener.GetContext();
            var q = ctx.Request.QueryString;
            int status; JsonObject body;
            try
            {
                (status, body) = ctx.Request.HttpMethod == "GET" && ctx.Request.Url.AbsolutePath.TrimEnd('/') == "/api/v1/produtos"
                    ? Produto(dir, q["codigo"] ?? "", (q["uf"] ?? "").ToUpperInvariant(), q["ex"] ?? "", q["valor"] ?? "")
                    : (404, new JsonObject { ["Message"] = "Rota não atendida: " + ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath });
            }
            catch (Exception e)
            {
                (status, body) = (500, new JsonObject { ["Message"] = e.Message });
            }
            Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " -> " + status);
            byte[] b = Encoding.UTF8.GetBytes(body.ToJsonString());
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.OutputStream.Write(b);
            ctx.Response.Close();
        }
    }

    /// <summary>The product row (tipo 0) of the code and EX in the state's table, with the taxes on the value given.</summary>
    static (int, JsonObject) Produto(string dir, string codigo, string uf, string ex, string valor)
    {
        string tabela = Path.Combine(dir, uf + ".csv");
        var c = uf.Length == 2 && File.Exists(tabela)
            ? File.ReadLines(tabela).Select(l => l.Split(';')).FirstOrDefault(r => r.Length >= 8 && r[0] == codigo && r[1].TrimStart('0') == ex.TrimStart('0') && r[2] == "0")
            : null;
        if (c == null) return (404, new JsonObject { ["Message"] = "NCM " + codigo + " não encontrado na tabela de " + uf + "." });

        string Col(int i) => i < c.Length ? c[i] : "";
        decimal Num(string t) => t == "" ? 0 : decimal.Parse(t, NumberStyles.Number, CultureInfo.InvariantCulture);
        decimal v = Num(valor), nacional = Num(c[4]), importado = Num(c[5]), estadual = Num(c[6]), municipal = Num(c[7]);
        return (200, new JsonObject
        {
            ["Codigo"] = codigo, ["UF"] = uf, ["EX"] = c[1] == "" ? 0 : int.Parse(c[1]), ["Descricao"] = c[3].Replace("\"", ""),
            ["Nacional"] = nacional, ["Estadual"] = estadual, ["Importado"] = importado, ["Municipal"] = municipal, ["Tipo"] = c[2],
            ["VigenciaInicio"] = Col(8), ["VigenciaFim"] = Col(9), ["Chave"] = Col(10), ["Versao"] = Col(11), ["Fonte"] = Col(12),
            ["Valor"] = v,
            ["ValorTributoNacional"] = Math.Round(v * nacional / 100, 2), ["ValorTributoEstadual"] = Math.Round(v * estadual / 100, 2),
            ["ValorTributoImportado"] = Math.Round(v * importado / 100, 2), ["ValorTributoMunicipal"] = Math.Round(v * municipal / 100, 2),
        });
    }
}
