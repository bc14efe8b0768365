// Stand-in for the sales-force (AFV) sync API, for running and testing this program on Linux, where
// the maker's server can't be had. It listens on 127.0.0.1 over plain HTTP and keeps, per company
// CNPJ, what Principal's CargaAFV and Tarefas send (AFV companies, products, customers, users and
// payment forms; the cloud sync of products, customers, sales, their items and receivables) as JSON
// files under its data folder (<data>/<cnpj>/<collection>.json). GETs are answered from what it
// holds, a DELETE removes what it names. Sales-force orders come in through POST /admin/afv/vendas
// (see README); Tarefas takes the next pending one, its items and receivables, and sends its
// status back. The customer lookup (blocking flag) and the backup registration are licence and
// registration services: they are refused.
// Usage: dotnet ApiAFV.dll [port=5080] [data folder=data/ApiAFV]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace ApiAFVStandIn;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
        var store = new Store(Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine("data", "ApiAFV")));
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("AFV sync API stand-in listening on 127.0.0.1:" + port + ", data in " + store.Dir);
        while (true)
        {
            var ctx = listener.GetContext();
            Task.Run(() => Handle(store, ctx));
        }
    }

    static void Handle(Store store, HttpListenerContext ctx)
    {
        int status; JsonNode body;
        try
        {
            string text = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            var seg = ctx.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            (status, body) = Api.Route(store, ctx.Request.HttpMethod, seg, text);
        }
        catch (Exception e)
        {
            (status, body) = (e is JsonException || e is InvalidOperationException || e is FormatException ? 400 : 500, Api.Erro(e.Message));
        }
        Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " -> " + status);
        byte[] b = Encoding.UTF8.GetBytes(body?.ToJsonString() ?? "");
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.ContentLength64 = b.Length;
        ctx.Response.OutputStream.Write(b);
        ctx.Response.Close();
    }
}

/// <summary>The routes the callers use, each over the store.</summary>
static class Api
{
    // AFV load collections: route name -> (stored collection, key field of each record).
    static readonly Dictionary<string, (string col, string key)> Carga = new(StringComparer.OrdinalIgnoreCase)
    {
        ["empresas"] = ("empresas", "Codigo"),
        ["produtos"] = ("produtosAFV", "Codigo"),
        ["clientes"] = ("clientesAFV", "Codigo"),
        ["usuarios"] = ("usuariosAFV", "Codigo"),
        ["formasPagamento"] = ("formasPagamentoAFV", "CodFormaPagamentoAFV"),
    };

    public static JsonObject Erro(string m) => new JsonObject { ["mensagem"] = m };

    static bool Is(string[] s, params string[] p) =>
        s.Length == p.Length && p.Select((x, i) => x == "*" || string.Equals(x, s[i], StringComparison.OrdinalIgnoreCase)).All(b => b);

    public static (int, JsonNode) Route(Store st, string verb, string[] s, string text)
    {
        JsonNode Body() => JsonNode.Parse(text);
        lock (st)
        {
            // Licence and registration services: never granted here.
            if (s.Length >= 2 && Is(s.Take(2).ToArray(), "api", "cliente"))
                return (403, Erro("Serviço de licença e registro não disponível neste servidor local."));

            if (verb == "POST" && (Is(s, "api", "sync", "afv", "*", "upsert") || Is(s, "api", "sync", "afv", "formasPagamento", "sync", "*")) && Carga.ContainsKey(s[3]))
            {
                var (col, key) = Carga[s[3]];
                return (200, new JsonObject { ["gravados"] = st.Upsert(col, key, Body().AsArray(), s.Length == 6 ? s[5] : null) });
            }
            if (verb == "GET" && Is(s, "api", "sync", "afv", "*", "*") && Carga.ContainsKey(s[3]))
            {
                var (col, key) = Carga[s[3]];
                return (200, new JsonArray(st.List(s[4], col).Select(r => (JsonNode)Store.Text(r, key)).ToArray()));
            }
            if (verb == "DELETE" && Is(s, "api", "sync", "afv", "*", "*", "*") && (Carga.ContainsKey(s[3]) || Is(s[3..4], "vendas")))
            {
                if (Is(s[3..4], "vendas"))
                {
                    // A cancelled sale: the synced sale with its items and receivables.
                    int n = st.Remove(s[4], "vendas", "CodVenda", s[5]) + st.Remove(s[4], "vendasItens", "CodVendaC", s[5])
                        + st.Remove(s[4], "contasReceber", "CodVendaC", s[5]);
                    return (200, new JsonObject { ["removidos"] = n });
                }
                var (col, key) = Carga[s[3]];
                int r = st.Remove(s[4], col, key, s[5]);
                return r > 0 ? (200, new JsonObject { ["removidos"] = r }) : (404, Erro("Código " + s[5] + " não encontrado."));
            }

            // Sales-force orders.
            if (verb == "GET" && Is(s, "api", "sync", "afv", "vendas", "proxima", "*"))
            {
                var prox = st.List(s[5], "pedidosAFV").Where(p => Store.Text(p, "Status") != "I").OrderBy(p => long.Parse(Store.Text(p, "Codigo"))).Take(1)
                    .Select(p => { var c = p.DeepClone().AsObject(); c.Remove("Itens"); c.Remove("Receber"); return (JsonNode)c; });
                return (200, new JsonArray(prox.ToArray()));
            }
            if (verb == "GET" && Is(s, "api", "sync", "afv", "vendas", "*", "*", "*") && (Is(s[5..6], "itens") || Is(s[5..6], "receber")))
            {
                var p = st.List(s[6], "pedidosAFV").FirstOrDefault(x => Store.Text(x, "Codigo") == s[4]);
                return p == null ? (404, Erro("Venda " + s[4] + " não encontrada.")) : (200, p[Is(s[5..6], "itens") ? "Itens" : "Receber"].DeepClone());
            }
            if (verb == "PUT" && Is(s, "api", "sync", "afv", "vendas", "*", "status"))
            {
                string novo = Store.Text(Body().AsObject(), "Status");
                return st.SetStatus(s[4], novo) ? (200, new JsonObject { ["Codigo"] = s[4], ["Status"] = novo }) : (404, Erro("Venda " + s[4] + " não encontrada."));
            }

            // Cloud sync of the shop's data.
            if (verb == "POST" && Is(s, "api", "sync", "produtos", "upsert"))
                return (200, new JsonObject { ["gravados"] = st.Upsert("produtos", "CodProduto", Body().AsArray(), null) });
            if (verb == "POST" && Is(s, "api", "sync", "clientes", "upsert"))
                return (200, new JsonObject { ["gravados"] = st.Upsert("clientes", "CodCliente", Body().AsArray(), null) });
            if (verb == "POST" && Is(s, "api", "sync", "vendas"))
                return (200, new JsonObject { ["gravados"] = st.Upsert("vendas", "CodVenda", Body().AsArray(), null) });
            if (verb == "POST" && (Is(s, "api", "sync", "vendas", "itens") || Is(s, "api", "sync", "contasReceber")))
                return (200, new JsonObject { ["gravados"] = st.ReplaceBySale(s.Length == 4 ? "vendasItens" : "contasReceber", Body().AsArray()) });

            if (verb == "POST" && Is(s, "admin", "afv", "vendas"))
                return st.NewOrder(Body().AsObject());
        }
        return (404, Erro("Rota não atendida: " + verb + " /" + string.Join("/", s)));
    }
}

/// <summary>Records per CNPJ and collection, each collection saved as one JSON file.</summary>
sealed class Store
{
    public readonly string Dir;
    readonly Dictionary<(string cnpj, string col), List<JsonObject>> data = new();

    public Store(string dir)
    {
        Dir = dir;
        Directory.CreateDirectory(dir);
        foreach (string f in Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories))
            data[(Path.GetFileName(Path.GetDirectoryName(f)), Path.GetFileNameWithoutExtension(f))] =
                JsonNode.Parse(File.ReadAllText(f)).AsArray().Select(n => n.AsObject()).ToList();
    }

    /// <summary>A field's value as text, whatever its JSON type, found without regard to case.</summary>
    public static string Text(JsonObject o, string field)
    {
        var n = o.FirstOrDefault(kv => string.Equals(kv.Key, field, StringComparison.OrdinalIgnoreCase)).Value;
        return n == null ? "" : n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
    }

    static decimal Dec(JsonObject o, string field, decimal padrao)
    {
        string t = Text(o, field).Replace(',', '.');
        return t == "" ? padrao : decimal.Parse(t, NumberStyles.Number, CultureInfo.InvariantCulture);
    }

    static string Cnpj(string c)
    {
        string d = new string((c ?? "").Where(char.IsLetterOrDigit).ToArray());
        return d != "" ? d : throw new FormatException("CNPJ ausente.");
    }

    public List<JsonObject> List(string cnpj, string col) =>
        data.TryGetValue((Cnpj(cnpj), col), out var l) ? l : data[(Cnpj(cnpj), col)] = new List<JsonObject>();

    void Save(string cnpj, string col)
    {
        string d = Path.Combine(Dir, Cnpj(cnpj));
        Directory.CreateDirectory(d);
        File.WriteAllText(Path.Combine(d, col + ".json"),
            new JsonArray(List(cnpj, col).Select(o => (JsonNode)o.DeepClone()).ToArray()).ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
    }

    /// <summary>Adds each record, or replaces the one of the same CNPJ and key. The CNPJ is the route's or each record's.</summary>
    public int Upsert(string col, string key, JsonArray itens, string cnpjRota)
    {
        var tocados = new HashSet<string>();
        foreach (JsonObject o in itens.Select(n => n.AsObject()))
        {
            string cnpj = Cnpj(cnpjRota ?? Text(o, "CNPJ")), k = Text(o, key);
            if (k == "") throw new FormatException("Registro sem " + key + ".");
            var l = List(cnpj, col);
            l.RemoveAll(x => Text(x, key) == k);
            l.Add(o.DeepClone().AsObject());
            tocados.Add(cnpj);
        }
        foreach (string c in tocados) Save(c, col);
        return itens.Count;
    }

    /// <summary>Items and receivables: what is sent for a sale replaces what was held for it.</summary>
    public int ReplaceBySale(string col, JsonArray itens)
    {
        var objs = itens.Select(n => n.AsObject()).ToList();
        foreach (var g in objs.GroupBy(o => (cnpj: Cnpj(Text(o, "CNPJ")), venda: Text(o, "CodVendaC"))))
        {
            var l = List(g.Key.cnpj, col);
            l.RemoveAll(x => Text(x, "CodVendaC") == g.Key.venda);
            l.AddRange(g.Select(o => o.DeepClone().AsObject()));
            Save(g.Key.cnpj, col);
        }
        return objs.Count;
    }

    public int Remove(string cnpj, string col, string key, string valor)
    {
        int n = List(cnpj, col).RemoveAll(x => Text(x, key) == valor);
        if (n > 0) Save(cnpj, col);
        return n;
    }

    public bool SetStatus(string codigo, string status)
    {
        foreach (var ((cnpj, col), l) in data.Where(kv => kv.Key.col == "pedidosAFV").ToList())
            foreach (var p in l.Where(x => Text(x, "Codigo") == codigo))
            {
                p["Status"] = status;
                Save(cnpj, col);
                return true;
            }
        return false;
    }

    /// <summary>
    /// A sales-force order as the mobile app would leave it: numbered after the highest order held,
    /// status P (pending), dated now; the customer's name, when not given, comes from the customers of
    /// the AFV load, each item's name and price from its products; an item's total is quantity times
    /// price, the order's total their sum; with no receivables given, one for the whole total in the
    /// order's payment form (DIN by default).
    /// </summary>
    public (int, JsonNode) NewOrder(JsonObject o)
    {
        string cnpj = Cnpj(Text(o, "CNPJ"));
        if (Text(o, "CodCliente") == "") return (400, Api.Erro("CodCliente ausente."));
        var p = o.DeepClone().AsObject();
        long codigo = 1 + data.Where(kv => kv.Key.col == "pedidosAFV").SelectMany(kv => kv.Value).Select(x => long.Parse(Text(x, "Codigo"))).DefaultIfEmpty(0).Max();
        string agora = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        string codEmp = Text(o, "CodEmp") != "" ? Text(o, "CodEmp") : List(cnpj, "empresas").Select(e => Text(e, "Codigo")).FirstOrDefault();
        if (codEmp == null) return (400, Api.Erro("CodEmp ausente e nenhuma empresa recebida para o CNPJ " + cnpj + "."));
        p["Codigo"] = codigo.ToString(); p["CNPJ"] = cnpj; p["CodEmp"] = codEmp; p["Status"] = "P";
        foreach (string f in new[] { "DataMovimento", "DataHoraMovimento" }) if (Text(o, f) == "") p[f] = agora;
        var cliente = List(cnpj, "clientesAFV").FirstOrDefault(x => Text(x, "Codigo") == Text(o, "CodCliente"));
        if (Text(o, "NomeCliente") == "" && cliente != null) p["NomeCliente"] = Text(cliente, "Nome");
        decimal total = 0;
        var itens = new JsonArray();
        foreach (JsonObject i in (p["Itens"] as JsonArray ?? new JsonArray()).Select(n => n.AsObject()))
        {
            var prod = List(cnpj, "produtosAFV").FirstOrDefault(x => Text(x, "Codigo") == Text(i, "CodProduto"));
            if (prod == null && (Text(i, "NomeProduto") == "" || Text(i, "PrecoUnitario") == ""))
                return (400, Api.Erro("Produto " + Text(i, "CodProduto") + " sem nome ou preço e fora da carga AFV."));
            decimal qtd = Dec(i, "Quantidade", 1), preco = Dec(i, "PrecoUnitario", prod == null ? 0 : Dec(prod, "PrecoVenda", 0));
            decimal linha = Dec(i, "PrecoTotal", qtd * preco);
            itens.Add(new JsonObject { ["CodProduto"] = Text(i, "CodProduto"), ["NomeProduto"] = Text(i, "NomeProduto") != "" ? Text(i, "NomeProduto") : Text(prod, "Descricao"), ["Quantidade"] = qtd, ["PrecoUnitario"] = preco, ["PrecoTotal"] = linha });
            total += linha;
        }
        p["Itens"] = itens;
        if (Text(o, "TotalVenda") == "") p["TotalVenda"] = total;
        var receber = p["Receber"] as JsonArray ?? new JsonArray(new JsonObject { ["Valor"] = Dec(p, "TotalVenda", 0) });
        foreach (JsonObject r in receber.Select(n => n.AsObject()))
        {
            if (Text(r, "FormaPagamento") == "") r["FormaPagamento"] = Text(o, "FormaPagamento") != "" ? Text(o, "FormaPagamento") : "DIN";
            if (Text(r, "DataMovimento") == "") r["DataMovimento"] = p["DataMovimento"].DeepClone();
            if (Text(r, "DataVencimento") == "") r["DataVencimento"] = p["DataMovimento"].DeepClone();
            foreach (string f in new[] { "CodCliente", "Usuario", "CodEmp" }) if (Text(r, f) == "") r[f] = p[f]?.DeepClone();
        }
        p["Receber"] = receber;
        List(cnpj, "pedidosAFV").Add(p);
        Save(cnpj, "pedidosAFV");
        return (201, p.DeepClone());
    }
}
