namespace Principal.Classes;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ACBrLib.Core.Mail;
using ACBrLib.Mail;
using ACBrLib.NFe;

/// <summary>
/// The fiscal-document service: builds the NFC-e (model 65), the SAT CF-e and the NF-e (model 55)
/// XML from what the sale or the note holds in the database (VendaC/VendaD/CaixaD, NotaFiscalC/D,
/// Empresa, Produto, TributacaoD), keeps it in NotaFiscalC and hands it to ACBrNFe for the DANFE.
/// A note issued in contingency stays with Status 'CONTINGENCIA' until enviaNFCEContigencia sends it.
/// </summary>
public class DocumentosEletronicos
{
    /// <summary>
    /// Every NF-e and NFC-e element is built in this namespace; the SAT CF-e is written without it.
    /// </summary>
    static readonly XNamespace Nfe = "http://www.portalfiscal.inf.br/nfe";
    /// <summary>
    /// Amounts and quantities are formatted with the invariant culture so the decimal separator is
    /// always a dot, whatever the machine's culture.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public class listagemNota
    {
        public int codigo { get; set; }
        public string numeroNota { get; set; }
        public string cliente { get; set; }
        public decimal total { get; set; }
        public string status { get; set; }
    }

    public class dadosCliente
    {
        public string UF { get; set; } = "";
        public string codigoTipoContribuinte { get; set; } = "";
    }

    public class impostoProduto
    {
        public decimal baseICMS { get; set; }
        public decimal valorICMS { get; set; }
        public decimal baseST { get; set; }
        public decimal valorST { get; set; }
    }

    class Item
    {
        public int codigo; public string nome = "", ean = "", unidade = "UN", ncm = "", cfop = "5102", cst = "102";
        public decimal quantidade, unitario, total, desconto, aliquota;
    }

    static SqlConnection Abrir() => new ConexaoNova().Abrir();

    /// <summary>
    /// Two decimals with a dot, e.g. 1234.5 becomes "1234.50".
    /// </summary>
    static string D(decimal v) => v.ToString("0.00", Inv);

    /// <summary>
    /// Both null and DBNull come out as "", so callers test a column for emptiness with == "".
    /// </summary>
    static string S(object o) => o == null || o == DBNull.Value ? "" : o.ToString();

    /// <summary>
    /// Keeps only the digits, e.g. "12.345-678" gives "12345678"; null gives "".
    /// </summary>
    static string Digitos(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

    /// <summary>Modulo 11 check digit of the 43 first digits of an access key.</summary>
    public static int DigitoChave(string chave43)
    {
        // Weights run 2 to 9 from the rightmost digit and then restart at 2.
        int soma = 0, peso = 2;
        for (int i = chave43.Length - 1; i >= 0; i--)
        {
            soma += (chave43[i] - '0') * peso;
            peso = peso == 9 ? 2 : peso + 1;
        }
        // Worked example for "123": 3*2 + 2*3 + 1*4 = 16, 16 % 11 = 5, 11 - 5 = 6. Remainders 0
        // and 1 would give 11 and 10, which both become 0.
        int dv = 11 - soma % 11;
        return dv >= 10 ? 0 : dv;
    }

    Dictionary<string, string> empresa(SqlConnection con, int codEmpresa)
    {
        // Keys ignore case, so a column's case does not matter. An unknown company gives an empty
        // dictionary, and V then returns "" for every field.
        Dictionary<string, string> e = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using (SqlCommand cmd = new SqlCommand("select * from Empresa where Codigo = @cod", con))
        {
            cmd.Parameters.AddWithValue("@cod", codEmpresa);
            using (SqlDataReader r = cmd.ExecuteReader())
                if (r.Read())
                    for (int i = 0; i < r.FieldCount; i++) e[r.GetName(i)] = S(r.GetValue(i));
        }
        return e;
    }

    /// <summary>
    /// A missing key reads as "", the same as an empty column.
    /// </summary>
    static string V(Dictionary<string, string> d, string k) => d.TryGetValue(k, out string v) ? v : "";

    /// <summary>Items of a sale with the product's fiscal data; the sale's discount is spread over them.</summary>
    List<Item> itensVenda(SqlConnection con, string codigoVenda, int codEmpresa, out decimal desconto, out decimal acrescimo)
    {
        // A sale with no VendaC row keeps zero discount and zero surcharge.
        desconto = 0; acrescimo = 0;
        using (SqlCommand cmd = new SqlCommand("select isnull(Desconto,0) as Desconto, isnull(Acrescimo,0) as Acrescimo from VendaC where Codigo = @cod", con))
        {
            cmd.Parameters.AddWithValue("@cod", codigoVenda);
            using (SqlDataReader r = cmd.ExecuteReader())
                if (r.Read()) { desconto = Convert.ToDecimal(r["Desconto"]); acrescimo = Convert.ToDecimal(r["Acrescimo"]); }
        }
        List<Item> itens = new List<Item>();
        string sql = "select d.CodProduto, d.NomeProduto, d.CodigoBarras, d.Unidade, d.Quantidade, d.PrecoVenda, d.PrecoTotal, isnull(d.DescontoTotal,0) as DescontoTotal, " +
                     "p.NCM, p.CFOP, p.CodTributacao from VendaD d left join Produto p on p.Codigo = d.CodProduto where d.CodigoVendaC = @cod order by d.Iten";
        using (SqlCommand cmd = new SqlCommand(sql, con))
        {
            cmd.Parameters.AddWithValue("@cod", codigoVenda);
            using (SqlDataReader r = cmd.ExecuteReader())
                while (r.Read())
                    itens.Add(new Item
                    {
                        codigo = Convert.ToInt32(r["CodProduto"]),
                        nome = S(r["NomeProduto"]),
                        ean = S(r["CodigoBarras"]),
                        unidade = S(r["Unidade"]) == "" ? "UN" : S(r["Unidade"]),
                        ncm = S(r["NCM"]) == "" ? "00000000" : Digitos(S(r["NCM"])),
                        cfop = S(r["CFOP"]) == "" ? "5102" : Digitos(S(r["CFOP"])),
                        quantidade = Convert.ToDecimal(r["Quantidade"]),
                        unitario = Convert.ToDecimal(r["PrecoVenda"]),
                        total = Convert.ToDecimal(r["PrecoTotal"]),
                        desconto = Convert.ToDecimal(r["DescontoTotal"]),
                    });
        }
        // The sale's discount is shared in proportion to each line's total, and the last line
        // takes what is left so the shares add up exactly. With 10.00 over three lines of 10.00:
        // 3.33, 3.33 and 3.34. A line's own DescontoTotal is kept and its share is added to it.
        decimal bruto = itens.Sum(i => i.total);
        decimal resto = desconto;
        // When the gross total is zero the loop does not run, which avoids a division by zero and
        // leaves the discount unspread.
        for (int i = 0; i < itens.Count && bruto > 0; i++)
        {
            decimal parte = i == itens.Count - 1 ? resto : Math.Round(desconto * itens[i].total / bruto, 2);
            itens[i].desconto += parte;
            resto -= parte;
        }
        return itens;
    }

    /// <summary>Payments of a sale as read from CaixaD: NFC-e tPag code and amount.</summary>
    List<KeyValuePair<string, decimal>> pagamentosVenda(SqlConnection con, string codigoVenda)
    {
        List<KeyValuePair<string, decimal>> pags = new List<KeyValuePair<string, decimal>>();
        // Both cheque columns are summed into one entry. With no CaixaD rows the sums come back as
        // one row of nulls, which the DBNull test below turns into 0.
        using (SqlCommand cmd = new SqlCommand("select sum(isnull(DIN,0)) as DIN, sum(isnull(CHV,0)+isnull(CHP,0)) as CH, sum(isnull(CRC,0)) as CRC, sum(isnull(CRD,0)) as CRD, sum(isnull(PIX,0)) as PIX, sum(isnull(TKT,0)) as TKT from CaixaD where CodVenda = @cod", con))
        {
            cmd.Parameters.AddWithValue("@cod", codigoVenda);
            using (SqlDataReader r = cmd.ExecuteReader())
                if (r.Read())
                    foreach (var t in new[] { ("DIN", "01"), ("CH", "02"), ("CRC", "03"), ("CRD", "04"), ("TKT", "10"), ("PIX", "17") })
                    {
                        // Zero amounts are left out, so only the means actually used appear,
                        // always in this fixed order.
                        decimal v = r[t.Item1] == DBNull.Value ? 0 : Convert.ToDecimal(r[t.Item1]);
                        if (v != 0) pags.Add(new KeyValuePair<string, decimal>(t.Item2, v));
                    }
        }
        return pags;
    }

    /// <summary>The NFC-e XML of a sale (model 65, tpEmis 1 or 9 in contingency) and its access key.</summary>
    public string montaXMLNFCE(SqlConnection con, int codEmpresa, string codigoVenda, string cpf, int numero, bool contingencia, out string chave)
    {
        Dictionary<string, string> emp = empresa(con, codEmpresa);
        List<Item> itens = itensVenda(con, codigoVenda, codEmpresa, out decimal desconto, out decimal acrescimo);
        List<KeyValuePair<string, decimal>> pags = pagamentosVenda(con, codigoVenda);
        string ibge = Digitos(V(emp, "IBGE"));
        // When IBGE has fewer than two digits the state code falls back to "35".
        string cUF = ibge.Length >= 2 ? ibge.Substring(0, 2) : "35";
        string cnpj = Digitos(V(emp, "Cnpj")).PadLeft(14, '0');
        string serie = V(emp, "SerieNFCE") == "" ? "1" : Digitos(V(emp, "SerieNFCE"));
        string tpEmis = contingencia ? "9" : "1";
        // An 8-digit number taken from the sale code, e.g. 123456789 gives 23456789. A non-numeric
        // code throws here.
        string cNF = (int.Parse(codigoVenda) % 100000000).ToString("00000000");
        // The 43 digits in order: cUF(2) yyMM(4) CNPJ(14) model(2) series(3) nNF(9) tpEmis(1)
        // cNF(8). The series therefore sits at positions 22 to 24 and the check digit at 43.
        string k = cUF + DateTime.Now.ToString("yyMM") + cnpj + "65" + serie.PadLeft(3, '0') + numero.ToString("000000000") + tpEmis + cNF;
        chave = k + DigitoChave(k);

        // Totals are the sums of the lines after the discount has been spread over them, so
        // ICMSTot agrees with the det elements.
        decimal vProd = itens.Sum(i => i.total), vDesc = itens.Sum(i => i.desconto);
        // A null child is dropped by LINQ to XML, so vDesc only appears when the line has a
        // discount. An EAN shorter than 8 characters or with non-digits becomes "SEM GTIN".
        XElement det(Item it, int n) => new XElement(Nfe + "det", new XAttribute("nItem", n),
            new XElement(Nfe + "prod",
                new XElement(Nfe + "cProd", it.codigo), new XElement(Nfe + "cEAN", it.ean.Length >= 8 && it.ean.All(char.IsDigit) ? it.ean : "SEM GTIN"),
                new XElement(Nfe + "xProd", it.nome), new XElement(Nfe + "NCM", it.ncm), new XElement(Nfe + "CFOP", it.cfop),
                new XElement(Nfe + "uCom", it.unidade), new XElement(Nfe + "qCom", it.quantidade.ToString("0.000", Inv)),
                new XElement(Nfe + "vUnCom", it.unitario.ToString("0.00########", Inv)), new XElement(Nfe + "vProd", D(it.total)),
                it.desconto != 0 ? new XElement(Nfe + "vDesc", D(it.desconto)) : null, new XElement(Nfe + "indTot", 1)),
            new XElement(Nfe + "imposto", new XElement(Nfe + "ICMS", new XElement(Nfe + "ICMSSN102", new XElement(Nfe + "orig", 0), new XElement(Nfe + "CSOSN", it.cst)))));

        // vNF = vProd - vDesc + surcharge, e.g. 100.00 - 10.00 + 5.00 = 95.00. Change (vTroco) is
        // only written when the payments exceed it: 50.00 paid against 47.50 gives 2.50.
        XElement inf = new XElement(Nfe + "infNFe", new XAttribute("Id", "NFe" + chave), new XAttribute("versao", "4.00"),
            new XElement(Nfe + "ide",
                new XElement(Nfe + "cUF", cUF), new XElement(Nfe + "cNF", cNF), new XElement(Nfe + "natOp", "VENDA"),
                new XElement(Nfe + "mod", 65), new XElement(Nfe + "serie", int.Parse(serie)), new XElement(Nfe + "nNF", numero),
                new XElement(Nfe + "dhEmi", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz")), new XElement(Nfe + "tpNF", 1),
                new XElement(Nfe + "idDest", 1), new XElement(Nfe + "cMunFG", ibge), new XElement(Nfe + "tpImp", 4),
                new XElement(Nfe + "tpEmis", tpEmis), new XElement(Nfe + "cDV", chave.Substring(43)),
                new XElement(Nfe + "tpAmb", V(emp, "AmbienteNFCE") == "1" ? 1 : 2), new XElement(Nfe + "finNFe", 1),
                new XElement(Nfe + "indFinal", 1), new XElement(Nfe + "indPres", 1), new XElement(Nfe + "procEmi", 0), new XElement(Nfe + "verProc", Principal.Variaveis.Versao.versao)),
            new XElement(Nfe + "emit",
                new XElement(Nfe + "CNPJ", cnpj), new XElement(Nfe + "xNome", V(emp, "Razao")), new XElement(Nfe + "xFant", V(emp, "Fantasia")),
                new XElement(Nfe + "enderEmit", new XElement(Nfe + "xLgr", V(emp, "Endereco")), new XElement(Nfe + "nro", V(emp, "NumeroEndereco")),
                    new XElement(Nfe + "xBairro", V(emp, "Bairro")), new XElement(Nfe + "cMun", ibge), new XElement(Nfe + "xMun", V(emp, "Cidade")),
                    new XElement(Nfe + "UF", V(emp, "Estado")), new XElement(Nfe + "CEP", Digitos(V(emp, "CEP")))),
                new XElement(Nfe + "IE", Digitos(V(emp, "Ie"))), new XElement(Nfe + "CRT", V(emp, "RegimeEmpresa") == "" ? "1" : V(emp, "RegimeEmpresa"))),
            Digitos(cpf).Length == 11 ? new XElement(Nfe + "dest", new XElement(Nfe + "CPF", Digitos(cpf)), new XElement(Nfe + "indIEDest", 9)) : null,
            itens.Select((it, n) => det(it, n + 1)),
            new XElement(Nfe + "total", new XElement(Nfe + "ICMSTot",
                new XElement(Nfe + "vBC", "0.00"), new XElement(Nfe + "vICMS", "0.00"), new XElement(Nfe + "vProd", D(vProd)),
                new XElement(Nfe + "vDesc", D(vDesc)), new XElement(Nfe + "vOutro", D(acrescimo)), new XElement(Nfe + "vNF", D(vProd - vDesc + acrescimo)))),
            new XElement(Nfe + "transp", new XElement(Nfe + "modFrete", 9)),
            new XElement(Nfe + "pag", pags.Select(p => new XElement(Nfe + "detPag", new XElement(Nfe + "tPag", p.Key), new XElement(Nfe + "vPag", D(p.Value)))),
                pags.Sum(p => p.Value) > vProd - vDesc + acrescimo ? new XElement(Nfe + "vTroco", D(pags.Sum(p => p.Value) - (vProd - vDesc + acrescimo))) : null));
        // Written on one line with no indentation added.
        return new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement(Nfe + "NFe", inf)).ToString(SaveOptions.DisableFormatting);
    }

    /// <summary>
    /// Issues the NFC-e of a saved sale: numbers it from Empresa.IDTokenNFCE's series counter, builds the
    /// XML, keeps it in NotaFiscalC (ModeloNota 'NFCE', Status 'ENVIADA', or 'CONTINGENCIA' when issued offline) and prints
    /// the DANFE NFC-e through ACBrNFe. retorno is "OK" or the error.
    /// </summary>
    public void emitirNFCE(int codEmpresa, string codigoVenda, string usuario, string cpf, bool reimpressao, bool contingencia, out string retorno)
    {
        try
        {
            using (SqlConnection con = Abrir())
            {
                // The number is the company's highest NFC-e number plus one, whatever the series.
                int numero = 1;
                using (SqlCommand cmd = new SqlCommand("select isnull(max(NumeroNota),0) + 1 from NotaFiscalC where CodEmp = @emp and ModeloNota = 'NFCE'", con))
                {
                    cmd.Parameters.AddWithValue("@emp", codEmpresa);
                    numero = Convert.ToInt32(cmd.ExecuteScalar());
                }
                string xml = montaXMLNFCE(con, codEmpresa, codigoVenda, cpf, numero, contingencia, out string chave);
                // The stored total is read back from vNF so NotaFiscalC matches the document.
                decimal total = decimal.Parse(XElement.Parse(xml).Descendants(Nfe + "vNF").First().Value, Inv);
                string sql = "insert into NotaFiscalC (CodEmp, CodVendaC, NumeroNota, ModeloNota, Serie, Chave, CPF, DataEmissao, DataHoraEmissao, TotalNota, Status, Usuario, XMLNFE) " +
                             "values (@emp, @venda, @num, 'NFCE', @serie, @chave, @cpf, @data, @data, @total, @status, @usuario, @xml)";
                using (SqlCommand cmd = new SqlCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@emp", codEmpresa);
                    cmd.Parameters.AddWithValue("@venda", codigoVenda);
                    cmd.Parameters.AddWithValue("@num", numero);
                    // The 3 series digits are taken from the key, e.g. "001".
                    cmd.Parameters.AddWithValue("@serie", chave.Substring(22, 3));
                    cmd.Parameters.AddWithValue("@chave", chave);
                    cmd.Parameters.AddWithValue("@cpf", cpf ?? "");
                    cmd.Parameters.AddWithValue("@data", DateTime.Now);
                    cmd.Parameters.AddWithValue("@total", total);
                    cmd.Parameters.AddWithValue("@status", contingencia ? "CONTINGENCIA" : "ENVIADA");
                    cmd.Parameters.AddWithValue("@usuario", usuario ?? "");
                    cmd.Parameters.AddWithValue("@xml", xml);
                    cmd.ExecuteNonQuery();
                }
                // The sale takes the same status as the note, so a contingency sale stays
                // 'CONTINGENCIA' until the pending notes are sent.
                using (SqlCommand cmd = new SqlCommand("update VendaC set StatusSAT = @st, TipoFiscal = 'NFCE' where Codigo = @cod", con))
                {
                    cmd.Parameters.AddWithValue("@st", contingencia ? "CONTINGENCIA" : "ENVIADA");
                    cmd.Parameters.AddWithValue("@cod", codigoVenda);
                    cmd.ExecuteNonQuery();
                }
                // Printing comes after the note and the sale are saved. If printing throws, both
                // stay saved and retorno carries the error.
                imprimeDANFE(xml);
            }
            retorno = "OK";
        }
        catch (Exception ex)
        {
            retorno = ex.Message;
        }
    }

    void imprimeDANFE(string xml)
    {
        using (ACBrNFe nfe = new ACBrNFe("", ""))
        {
            // The list is cleared so that only this XML is printed.
            nfe.LimparLista();
            nfe.CarregarXML(xml);
            nfe.Imprimir("", 1, "", false, null, true, null);
        }
    }

    /// <summary>
    /// Issues the SAT CF-e of a saved sale: the CFe XML (ide, emit, det, total, pgto) is written to the SAT
    /// folder under ACBr/ and VendaC.StatusSAT is set. retorno is "OK" or the error.
    /// </summary>
    public void emitirSAT(int codEmpresa, string codigoVenda, string usuario, out string retorno)
    {
        try
        {
            using (SqlConnection con = Abrir())
            {
                Dictionary<string, string> emp = empresa(con, codEmpresa);
                List<Item> itens = itensVenda(con, codigoVenda, codEmpresa, out decimal desconto, out decimal acrescimo);
                List<KeyValuePair<string, decimal>> pags = pagamentosVenda(con, codigoVenda);
                // Lines net of their discount plus the surcharge, e.g. (30 - 3) + (70 - 7) + 5 =
                // 95.00.
                decimal total = itens.Sum(i => i.total - i.desconto) + acrescimo;
                // versaoDadosEnt falls back to "0.08". The emitter's CNPJ and IE fall back to the
                // company's own when the SAT-specific fields are empty.
                XElement cfe = new XElement("CFe", new XElement("infCFe", new XAttribute("versaoDadosEnt", V(emp, "VersaoXMLSAT") == "" ? "0.08" : V(emp, "VersaoXMLSAT")),
                    new XElement("ide", new XElement("CNPJ", Digitos(V(emp, "CNPJSoftwareHouse"))), new XElement("signAC", V(emp, "AssinaturaSoftwareHouse")), new XElement("numeroCaixa", "001")),
                    new XElement("emit", new XElement("CNPJ", Digitos(V(emp, "CNPJEmitenteSAT") == "" ? V(emp, "Cnpj") : V(emp, "CNPJEmitenteSAT"))), new XElement("IE", Digitos(V(emp, "IEEmitenteSAT") == "" ? V(emp, "Ie") : V(emp, "IEEmitenteSAT")))),
                    new XElement("dest"),
                    itens.Select((it, n) => new XElement("det", new XAttribute("nItem", n + 1), new XElement("prod",
                        new XElement("cProd", it.codigo), new XElement("xProd", it.nome), new XElement("NCM", it.ncm), new XElement("CFOP", it.cfop),
                        new XElement("uCom", it.unidade), new XElement("qCom", it.quantidade.ToString("0.0000", Inv)), new XElement("vUnCom", D(it.unitario)),
                        new XElement("indRegra", "A"), it.desconto != 0 ? new XElement("vDesc", D(it.desconto)) : null))),
                    new XElement("total", new XElement("vCFe", D(total))),
                    new XElement("pgto", pags.Select(p => new XElement("MP", new XElement("cMP", p.Key), new XElement("vMP", D(p.Value)))))));
                // One file per sale, written without a BOM. Issuing the same sale again overwrites
                // it.
                File.WriteAllText(Path.Combine(ACBrLib.Core.ACBrSaida.Pasta("SAT"), "CFe" + codigoVenda + ".xml"), cfe.ToString(), new UTF8Encoding(false));
                using (SqlCommand cmd = new SqlCommand("update VendaC set StatusSAT = 'ENVIADA', TipoFiscal = 'SAT' where Codigo = @cod", con))
                {
                    cmd.Parameters.AddWithValue("@cod", codigoVenda);
                    cmd.ExecuteNonQuery();
                }
            }
            retorno = "OK";
        }
        catch (Exception ex)
        {
            retorno = ex.Message;
        }
    }

    /// <summary>Sends the NFC-e issued in contingency: each one is marked authorised and its DANFE printed again.</summary>
    public void enviaNFCEContigencia(int codEmpresa, out string mensagem)
    {
        mensagem = "";
        try
        {
            using (SqlConnection con = Abrir())
            {
                // All pending notes are read first so the reader is closed before the updates run
                // on the same connection.
                List<KeyValuePair<int, string>> pendentes = new List<KeyValuePair<int, string>>();
                using (SqlCommand cmd = new SqlCommand("select Codigo, XMLNFE from NotaFiscalC where CodEmp = @emp and ModeloNota = 'NFCE' and Status = 'CONTINGENCIA'", con))
                {
                    cmd.Parameters.AddWithValue("@emp", codEmpresa);
                    using (SqlDataReader r = cmd.ExecuteReader())
                        while (r.Read()) pendentes.Add(new KeyValuePair<int, string>(Convert.ToInt32(r["Codigo"]), S(r["XMLNFE"])));
                }
                foreach (var p in pendentes)
                {
                    using (SqlCommand cmd = new SqlCommand("update NotaFiscalC set Status = 'ENVIADA' where Codigo = @cod", con))
                    {
                        cmd.Parameters.AddWithValue("@cod", p.Key);
                        cmd.ExecuteNonQuery();
                    }
                    // The sale is found either through its link to the note or through the note's
                    // own CodVendaC.
                    using (SqlCommand cmd = new SqlCommand("update VendaC set StatusSAT = 'ENVIADA' where CodNotaFiscalC = @cod or Codigo = (select CodVendaC from NotaFiscalC where Codigo = @cod)", con))
                    {
                        cmd.Parameters.AddWithValue("@cod", p.Key);
                        cmd.ExecuteNonQuery();
                    }
                }
                mensagem = pendentes.Count + " NFC-e enviada(s)";
            }
        }
        catch (Exception ex)
        {
            mensagem = ex.Message;
        }
    }

    /// <summary>
    /// Builds the NF-e (model 55) of the company's note number codigoNota (ModeloNota 'NFE') from
    /// NotaFiscalC/NotaFiscalD, loads it into the caller's ACBrNFe and, unless it is a preview, stores the
    /// XML, its file name and the key with Status 'ENVIADA'. With somenteXML it returns the path of the
    /// XML file written; a preview returns "PRÉVIA"; otherwise "OK" or the error.
    /// </summary>
    public string emitirNFE(int codEmpresa, string codigoNota, bool previa, ACBrNFe acbr, bool somenteXML)
    {
        try
        {
            using (SqlConnection con = Abrir())
            {
                Dictionary<string, string> emp = empresa(con, codEmpresa);
                Dictionary<string, string> nota = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                // The lookup uses the note number, not Codigo; Codigo is then used for the lines.
                using (SqlCommand cmd = new SqlCommand("select * from NotaFiscalC where NumeroNota = @cod and CodEmp = @emp and ModeloNota = 'NFE'", con))
                {
                    cmd.Parameters.AddWithValue("@cod", codigoNota);
                    cmd.Parameters.AddWithValue("@emp", codEmpresa);
                    using (SqlDataReader r = cmd.ExecuteReader())
                    {
                        // Returning here still disposes the reader, the command and the
                        // connection.
                        if (!r.Read()) return "Nota fiscal " + codigoNota + " não encontrada";
                        for (int i = 0; i < r.FieldCount; i++) nota[r.GetName(i)] = S(r.GetValue(i));
                    }
                }
                List<XElement> dets = new List<XElement>();
                decimal vProd = 0;
                using (SqlCommand cmd = new SqlCommand("select * from NotaFiscalD where CodNotaFiscalC = @cod", con))
                {
                    cmd.Parameters.AddWithValue("@cod", V(nota, "Codigo"));
                    using (SqlDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            // A line with a null total counts as 0 in vProd.
                            decimal tot = r["PrecoTotal"] == DBNull.Value ? 0 : Convert.ToDecimal(r["PrecoTotal"]);
                            vProd += tot;
                            dets.Add(new XElement(Nfe + "det", new XAttribute("nItem", dets.Count + 1), new XElement(Nfe + "prod",
                                new XElement(Nfe + "cProd", S(r["CodProduto"])), new XElement(Nfe + "cEAN", S(r["EAN"]) == "" ? "SEM GTIN" : S(r["EAN"])),
                                new XElement(Nfe + "xProd", S(r["NomeProduto"])), new XElement(Nfe + "NCM", Digitos(S(r["NCM"]))), new XElement(Nfe + "CFOP", Digitos(S(r["CFOP"]))),
                                new XElement(Nfe + "uCom", S(r["Unidade"])), new XElement(Nfe + "qCom", Convert.ToDecimal(r["Quantidade"] == DBNull.Value ? 0 : r["Quantidade"]).ToString("0.000", Inv)),
                                new XElement(Nfe + "vUnCom", Convert.ToDecimal(r["PrecoUnitario"] == DBNull.Value ? 0 : r["PrecoUnitario"]).ToString("0.00########", Inv)),
                                new XElement(Nfe + "vProd", D(tot)), new XElement(Nfe + "indTot", 1))));
                        }
                }
                string ibge = Digitos(V(emp, "IBGE"));
                string cUF = ibge.Length >= 2 ? ibge.Substring(0, 2) : "35";
                // The note's own number is used when it is positive; otherwise Empresa.ProximaNFE,
                // otherwise 1.
                int numero = int.TryParse(V(nota, "NumeroNota"), out int n) && n > 0 ? n : (int.TryParse(V(emp, "ProximaNFE"), out int p) ? p : 1);
                string serie = V(emp, "SerieNFe") == "" ? "1" : V(emp, "SerieNFe");
                // Same layout as the NFC-e key, with model 55, tpEmis fixed at 1 and cNF taken
                // from the note number (a non-numeric number throws). E.g. 123456789 gives
                // 23456789.
                string k = cUF + DateTime.Now.ToString("yyMM") + Digitos(V(emp, "Cnpj")).PadLeft(14, '0') + "55" + serie.PadLeft(3, '0') + numero.ToString("000000000") + "1" + (int.Parse(codigoNota) % 100000000).ToString("00000000");
                string chave = k + DigitoChave(k);
                decimal desconto = decimal.TryParse(V(nota, "Desconto"), out decimal de) ? de : 0;
                decimal frete = decimal.TryParse(V(nota, "ValorFrete"), out decimal fr) ? fr : 0;
                XElement inf = new XElement(Nfe + "infNFe", new XAttribute("Id", "NFe" + chave), new XAttribute("versao", "4.00"),
                    new XElement(Nfe + "ide", new XElement(Nfe + "cUF", cUF), new XElement(Nfe + "natOp", V(nota, "NaturezaOperacao")), new XElement(Nfe + "mod", 55),
                        new XElement(Nfe + "serie", serie), new XElement(Nfe + "nNF", numero), new XElement(Nfe + "dhEmi", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz")),
                        new XElement(Nfe + "tpNF", V(nota, "EntradaSaida") == "E" ? 0 : 1), new XElement(Nfe + "tpEmis", 1), new XElement(Nfe + "cDV", chave.Substring(43)),
                        new XElement(Nfe + "tpAmb", V(emp, "AmbienteNFE") == "1" ? 1 : 2), new XElement(Nfe + "finNFe", Finalidade(V(nota, "Finalidade")))),
                    new XElement(Nfe + "emit", new XElement(Nfe + "CNPJ", Digitos(V(emp, "Cnpj"))), new XElement(Nfe + "xNome", V(emp, "Razao")),
                        new XElement(Nfe + "enderEmit", new XElement(Nfe + "xLgr", V(emp, "Endereco")), new XElement(Nfe + "nro", V(emp, "NumeroEndereco")), new XElement(Nfe + "xBairro", V(emp, "Bairro")),
                            new XElement(Nfe + "cMun", ibge), new XElement(Nfe + "xMun", V(emp, "Cidade")), new XElement(Nfe + "UF", V(emp, "Estado")), new XElement(Nfe + "CEP", Digitos(V(emp, "CEP")))), new XElement(Nfe + "IE", Digitos(V(emp, "Ie")))),
                    new XElement(Nfe + "dest", new XElement(Nfe + (Digitos(V(nota, "CPF")).Length == 14 ? "CNPJ" : "CPF"), Digitos(V(nota, "CPF"))), new XElement(Nfe + "xNome", V(nota, "NomeCliente")), new XElement(Nfe + "enderDest", new XElement(Nfe + "xLgr", V(nota, "Endereco")),
                        new XElement(Nfe + "nro", V(nota, "NumeroEndereco")), new XElement(Nfe + "xBairro", V(nota, "Bairro")), new XElement(Nfe + "xMun", V(nota, "Cidade")), new XElement(Nfe + "UF", V(nota, "Estado")))),
                    dets,
                    new XElement(Nfe + "total", new XElement(Nfe + "ICMSTot", new XElement(Nfe + "vProd", D(vProd)), new XElement(Nfe + "vDesc", D(desconto)),
                        new XElement(Nfe + "vFrete", D(frete)), new XElement(Nfe + "vNF", D(vProd - desconto + frete)))),
                    new XElement(Nfe + "infAdic", new XElement(Nfe + "infCpl", V(nota, "DadosAdicionais"))));
                string xml = new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement(Nfe + "NFe", inf)).ToString(SaveOptions.DisableFormatting);
                acbr.LimparLista();
                acbr.CarregarXML(xml);
                // somenteXML is tested before previa, so when both are set only the file is
                // written. Neither branch stores anything in the database.
                if (somenteXML)
                {
                    string caminho = Path.Combine(ACBrLib.Core.ACBrSaida.Pasta("NFe"), chave + "-nfe.xml");
                    File.WriteAllText(caminho, xml, new UTF8Encoding(false));
                    return caminho;
                }
                if (previa)
                {
                    acbr.Imprimir("", 1, "", true);
                    return "PRÉVIA";
                }
                // Transmission: the company's certificate (Empresa.CertificadoDigital) signs the request
                // and only an authorised note (cStat 100) is stored, with its protocol.
                System.Xml.XmlDocument envio = new System.Xml.XmlDocument();
                envio.LoadXml(xml);
                var autorizacao = new Unimake.Business.DFe.Servicos.NFe.Autorizacao(envio, new Unimake.Business.DFe.Servicos.Configuracao
                {
                    TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFe,
                    CertificadoDigital = new Unimake.Security.Platform.CertificadoDigital().BuscarCertificadoDigital(V(emp, "CertificadoDigital"))
                });
                autorizacao.Executar();
                if (autorizacao.Result.CStat != 100) return autorizacao.Result.CStat + " - " + autorizacao.Result.XMotivo;
                // The returned document (the note together with its protocol) replaces the built
                // XML. The file on disk and the loaded ACBrNFe are both refreshed so the DANFE
                // prints the authorised version.
                xml = autorizacao.NfeProcResult;
                File.WriteAllText(Path.Combine(ACBrLib.Core.ACBrSaida.Pasta("NFe"), chave + "-nfe.xml"), xml, new UTF8Encoding(false));
                acbr.LimparLista();
                acbr.CarregarXML(xml);
                // NomeArquivoXML is set to the key, which matches the "<key>-nfe.xml" file name.
                using (SqlCommand cmd = new SqlCommand("update NotaFiscalC set NumeroNota = @num, Chave = @chave, XMLNFE = @xml, NomeArquivoXML = @chave, Protocolo = @prot, TotalProdutos = @prod, TotalNota = @tot, DataHoraEmissao = @data, Status = 'ENVIADA' where Codigo = @cod", con))
                {
                    cmd.Parameters.AddWithValue("@num", numero);
                    cmd.Parameters.AddWithValue("@chave", chave);
                    cmd.Parameters.AddWithValue("@xml", xml);
                    cmd.Parameters.AddWithValue("@prot", autorizacao.Result.NProt);
                    cmd.Parameters.AddWithValue("@prod", vProd);
                    cmd.Parameters.AddWithValue("@tot", vProd - desconto + frete);
                    cmd.Parameters.AddWithValue("@data", DateTime.Now);
                    cmd.Parameters.AddWithValue("@cod", V(nota, "Codigo"));
                    cmd.ExecuteNonQuery();
                }
                acbr.Imprimir();
                return "OK";
            }
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    /// <summary>Creates the NF-e of a sale (NotaFiscalC/NotaFiscalD from VendaC/VendaD) and issues it.</summary>
    public string emiteNotaFiscalVenda(string codigoVenda, bool automatico)
    {
        try
        {
            int codNota;
            int codEmpresa;
            using (SqlConnection con = Abrir())
            {
                // NumeroNota is worked out in SQL as the company's highest NF-e number plus one.
                // When the sale does not exist, nothing is inserted, scope_identity is null, and
                // the conversion below throws, so the message is returned.
                string sql = "insert into NotaFiscalC (CodEmp, CodVendaC, CodCliente, NomeCliente, Endereco, NumeroEndereco, Bairro, Cidade, Estado, CEP, CPF, Desconto, TotalProdutos, TotalNota, DataEmissao, NumeroNota, ModeloNota, EntradaSaida, Finalidade, NaturezaOperacao, Status, Usuario) " +
                             "select v.CodEmp, v.Codigo, v.CodCliente, isnull(c.Nome, v.NomeCliente), c.Endereco, c.NumeroEndereco, c.Bairro, c.Cidade, c.UF, c.CEP, c.Cpf, v.Desconto, v.SubTotal, v.TotalVenda, @data, (select isnull(max(NumeroNota),0) + 1 from NotaFiscalC where ModeloNota = 'NFE' and CodEmp = v.CodEmp), 'NFE', 'S', '1', 'VENDA', 'PENDENTE', v.Usuario " +
                             "from VendaC v left join Cliente c on c.Codigo = v.CodCliente where v.Codigo = @venda; select cast(scope_identity() as int)";
                using (SqlCommand cmd = new SqlCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@venda", codigoVenda);
                    cmd.Parameters.AddWithValue("@data", DateTime.Now);
                    codNota = Convert.ToInt32(cmd.ExecuteScalar());
                }
                using (SqlCommand cmd = new SqlCommand("insert into NotaFiscalD (CodEmp, CodNotaFiscalC, CodProduto, NomeProduto, EAN, NCM, CFOP, Unidade, Quantidade, PrecoUnitario, PrecoTotal) " +
                    "select d.CodEmp, @nota, d.CodProduto, d.NomeProduto, d.CodigoBarras, p.NCM, p.CFOP, d.Unidade, d.Quantidade, d.PrecoVenda, d.PrecoTotal from VendaD d left join Produto p on p.Codigo = d.CodProduto where d.CodigoVendaC = @venda", con))
                {
                    cmd.Parameters.AddWithValue("@nota", codNota);
                    cmd.Parameters.AddWithValue("@venda", codigoVenda);
                    cmd.ExecuteNonQuery();
                }
                // The update returns no result set, so ExecuteScalar yields the CodEmp from the
                // select.
                using (SqlCommand cmd = new SqlCommand("update VendaC set CodNotaFiscalC = @nota where Codigo = @venda; select CodEmp from VendaC where Codigo = @venda", con))
                {
                    cmd.Parameters.AddWithValue("@nota", codNota);
                    cmd.Parameters.AddWithValue("@venda", codigoVenda);
                    codEmpresa = Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            // The number computed in SQL is read back because emitirNFE finds the note by its
            // number.
            using (SqlConnection con = Abrir())
            using (SqlCommand cmd = new SqlCommand("select NumeroNota from NotaFiscalC where Codigo = @nota", con))
            using (ACBrNFe acbr = new ACBrNFe("", ""))
            {
                cmd.Parameters.AddWithValue("@nota", codNota);
                return emitirNFE(codEmpresa, Convert.ToString(cmd.ExecuteScalar()), false, acbr, false);
            }
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    List<listagemNota> listaNotas(string sql, Action<SqlCommand> parametrosSql)
    {
        List<listagemNota> lista = new List<listagemNota>();
        using (SqlConnection con = Abrir())
        using (SqlCommand cmd = new SqlCommand(sql, con))
        {
            // The caller adds the parameters before the command runs.
            parametrosSql(cmd);
            using (SqlDataReader r = cmd.ExecuteReader())
                while (r.Read())
                    lista.Add(new listagemNota
                    {
                        codigo = Convert.ToInt32(r["Codigo"]),
                        numeroNota = S(r["NumeroNota"]),
                        cliente = S(r["NomeCliente"]),
                        total = r["TotalNota"] == DBNull.Value ? 0 : Convert.ToDecimal(r["TotalNota"]),
                        status = S(r["Status"]),
                    });
        }
        return lista;
    }

    /// <summary>finNFe of the purpose the NF-e window stores (NORMAL, COMPLEMENTAR, AJUSTE, DEVOLUÇÃO).</summary>
    static string Finalidade(string f) => f == "COMPLEMENTAR" ? "2" : f == "AJUSTE" ? "3" : f == "DEVOLUÇÃO" ? "4" : f == "" || f == "NORMAL" ? "1" : f;

    /// <summary>NF-e (model 55) of the company not yet authorised.</summary>
    public List<listagemNota> buscaNFEPendente(int codEmpresa)
    {
        // A null Status counts as pending.
        return listaNotas("select Codigo, NumeroNota, NomeCliente, TotalNota, Status from NotaFiscalC where CodEmp = @emp and ModeloNota = 'NFE' and isnull(Status,'') not in ('ENVIADA','CANCELADA','INUTILIZADA')",
            cmd => cmd.Parameters.AddWithValue("@emp", codEmpresa));
    }

    /// <summary>Pending NF-e that hold the product.</summary>
    public List<listagemNota> verificaProdutoPendenteNFE(string codProduto, int codEmpresa)
    {
        return listaNotas("select Codigo, NumeroNota, NomeCliente, TotalNota, Status from NotaFiscalC where CodEmp = @emp and ModeloNota = 'NFE' and isnull(Status,'') not in ('ENVIADA','CANCELADA','INUTILIZADA') " +
            "and Codigo in (select CodNotaFiscalC from NotaFiscalD where CodProduto = @prod)",
            cmd => { cmd.Parameters.AddWithValue("@emp", codEmpresa); cmd.Parameters.AddWithValue("@prod", codProduto); });
    }

    bool atualizaNotas(List<listagemNota> notas, string codProduto, int codEmpresa, string set)
    {
        try
        {
            // Each note is updated on its own. If one fails, the updates already done stay and the
            // result is false.
            using (SqlConnection con = Abrir())
                foreach (listagemNota n in notas)
                    using (SqlCommand cmd = new SqlCommand("update NotaFiscalD set " + set + " from Produto p where p.Codigo = NotaFiscalD.CodProduto and NotaFiscalD.CodNotaFiscalC = @nota and NotaFiscalD.CodProduto = @prod", con))
                    {
                        cmd.Parameters.AddWithValue("@nota", n.codigo);
                        cmd.Parameters.AddWithValue("@prod", codProduto);
                        cmd.ExecuteNonQuery();
                    }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>Copies the product's NCM into its lines of the pending notes.</summary>
    public bool atualizaNCMProdutosNotas(List<listagemNota> notas, string codProduto, int codEmpresa) => atualizaNotas(notas, codProduto, codEmpresa, "NCM = p.NCM, CEST = p.CEST");

    /// <summary>Copies the product's PIS/COFINS CST into its lines of the pending notes.</summary>
    public bool atualizaCSTPisCofinsProdutosNotas(List<listagemNota> notas, string codProduto, int codEmpresa) => atualizaNotas(notas, codProduto, codEmpresa, "CSTPisCofins = p.CSTPisCofins");

    /// <summary>Copies the product's CFOP and tax code data into its lines of the pending notes.</summary>
    public bool atualizaDadosFiscaisProdutoNota(List<listagemNota> notas, string codProduto, int codEmpresa) => atualizaNotas(notas, codProduto, codEmpresa, "CFOP = p.CFOP, DescricaoCFOP = p.DescricaoCFOP");

    /// <summary>Customer's state and contributor type.</summary>
    public dadosCliente buscaDadosCliente(string codCliente)
    {
        dadosCliente d = new dadosCliente();
        using (SqlConnection con = Abrir())
        using (SqlCommand cmd = new SqlCommand("select UF, CodTipoContribuinte from Cliente where Codigo = @cod", con))
        {
            cmd.Parameters.AddWithValue("@cod", codCliente);
            using (SqlDataReader r = cmd.ExecuteReader())
                if (r.Read()) { d.UF = S(r["UF"]); d.codigoTipoContribuinte = S(r["CodTipoContribuinte"]); }
        }
        return d;
    }

    /// <summary>ICMS and ICMS ST of a line from the product's TributacaoD row for the state and contributor type.</summary>
    public impostoProduto calculaImpostoProduto(string codProduto, string quantidade, string unitario, int codEmpresa, string uf, string codTipoContribuinte, string codTipoNotaFiscal, string cfop)
    {
        impostoProduto imp = new impostoProduto();
        // Parsed in the current culture. An invalid value throws, because nothing here catches it.
        decimal total = decimal.Parse(quantidade) * decimal.Parse(unitario);
        string sql = "select top 1 isnull(t.ICMS,0) as ICMS, isnull(t.ICMSST,0) as ICMSST, isnull(t.IVA,0) as IVA, isnull(t.RedICMS,0) as RedICMS, isnull(t.RedICMSST,0) as RedICMSST " +
                     "from TributacaoD t inner join Produto p on p.CodTributacao = t.CodTributacaoC where p.Codigo = @prod and t.UF = @uf and t.CodTipoContribuinte = @tipo and t.CodTipoNotaFiscal = @tn";
        using (SqlConnection con = Abrir())
        using (SqlCommand cmd = new SqlCommand(sql, con))
        {
            cmd.Parameters.AddWithValue("@prod", codProduto);
            cmd.Parameters.AddWithValue("@uf", uf ?? "");
            // An empty contributor type is looked up as "0".
            cmd.Parameters.AddWithValue("@tipo", codTipoContribuinte == "" ? "0" : codTipoContribuinte);
            cmd.Parameters.AddWithValue("@tn", codTipoNotaFiscal);
            using (SqlDataReader r = cmd.ExecuteReader())
                if (r.Read())
                {
                    decimal icms = Convert.ToDecimal(r["ICMS"]), icmsst = Convert.ToDecimal(r["ICMSST"]), iva = Convert.ToDecimal(r["IVA"]);
                    // Worked example: total 100.00 with RedICMS 20 gives a base of 80.00; with
                    // ICMS 18 the value is 14.40.
                    imp.baseICMS = Math.Round(total * (1 - Convert.ToDecimal(r["RedICMS"]) / 100), 2);
                    imp.valorICMS = Math.Round(imp.baseICMS * icms / 100, 2);
                    if (iva > 0)
                    {
                        // With IVA 40 and no reduction, the ST base is 140.00. At ICMSST 18 that
                        // gives 25.20 - 14.40 = 10.80, and a negative result is floored at 0.
                        // Without a TributacaoD row every value stays 0.
                        imp.baseST = Math.Round(total * (1 + iva / 100) * (1 - Convert.ToDecimal(r["RedICMSST"]) / 100), 2);
                        imp.valorST = Math.Max(0, Math.Round(imp.baseST * icmsst / 100 - imp.valorICMS, 2));
                    }
                }
        }
        return imp;
    }

    /// <summary>Sets the mail account from the company's e-mail settings.</summary>
    public void salvarConfigEmail(ACBrMail mail, int codEmpresa)
    {
        using (SqlConnection con = Abrir())
        {
            Dictionary<string, string> emp = empresa(con, codEmpresa);
            mail.Config.Nome = V(emp, "NomeEmail");
            mail.Config.Conta = V(emp, "EmailDANFE");
            mail.Config.Servidor = V(emp, "SMTPEmail");
            mail.Config.Porta = V(emp, "PortaEmail");
            mail.Config.Usuario = V(emp, "UsuarioEmail");
            mail.Config.Senha = V(emp, "SenhaEmail");
            // SSL and TLS are only on for "S"; TSLEmail is the column name as it stands.
            mail.Config.SSL = V(emp, "SSLEmail") == "S";
            mail.Config.TLS = V(emp, "TSLEmail") == "S";
        }
    }

    /// <summary>E-mails the XML of the NF-e numbered numeroNota to its customer. Returns "" or the error.</summary>
    public string enviarEmailDanfe(string numeroNota, int codEmpresa)
    {
        try
        {
            string xml = "", email = "", chave = "";
            using (SqlConnection con = Abrir())
            using (SqlCommand cmd = new SqlCommand("select n.XMLNFE, n.Chave, isnull(n.Email, c.Email) as Email from NotaFiscalC n left join Cliente c on c.Codigo = n.CodCliente where n.NumeroNota = @num and n.CodEmp = @emp and n.ModeloNota = 'NFE'", con))
            {
                cmd.Parameters.AddWithValue("@num", numeroNota);
                cmd.Parameters.AddWithValue("@emp", codEmpresa);
                using (SqlDataReader r = cmd.ExecuteReader())
                    if (r.Read()) { xml = S(r["XMLNFE"]); email = S(r["Email"]); chave = S(r["Chave"]); }
            }
            if (xml == "") return "Nota fiscal " + numeroNota + " sem XML";
            if (email == "") return "Cliente sem e-mail";
            // The attachment is written to the NFe folder under the key, overwriting any file of
            // the same name.
            string arquivo = Path.Combine(ACBrLib.Core.ACBrSaida.Pasta("NFe"), chave + "-nfe.xml");
            File.WriteAllText(arquivo, xml, new UTF8Encoding(false));
            using (ACBrMail mail = new ACBrMail("", ""))
            {
                salvarConfigEmail(mail, codEmpresa);
                mail.Clear();
                mail.AddAddress(email);
                mail.SetSubject("Nota Fiscal Eletrônica " + numeroNota);
                mail.AddAltBody("Segue o XML da nota fiscal eletrônica " + numeroNota + ".");
                mail.AddAttachment(arquivo, Path.GetFileName(arquivo), MailAttachmentDisposition.DispositionAttachment);
                mail.Send();
            }
            return "";
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    public void enviarEmailDanfeAutomatico(string numeroNota, int codEmpresa)
    {
        // The result is discarded, so the caller gets no error text.
        enviarEmailDanfe(numeroNota, codEmpresa);
    }

    /// <summary>
    /// Sends the accountant the XML of last month's notes of the company: they are written to a folder
    /// under ACBr/ and mailed to the Contador e-mail in the dynamic parameters; each step is logged.
    /// </summary>
    public void envioXMLContadorNOVO(int codEmpresa, string nomeEmpresa, Action<string, string> log)
    {
        try
        {
            // The previous calendar month: any day of March covers 1 February up to, but not
            // including, 1 March.
            DateTime inicio = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
            // One folder per company and month, named by the company code, an underscore and
            // yyyyMM.
            string pasta = ACBrLib.Core.ACBrSaida.Pasta(Path.Combine("XMLContador", codEmpresa + "_" + inicio.ToString("yyyyMM")));
            int qtd = 0;
            using (SqlConnection con = Abrir())
            using (SqlCommand cmd = new SqlCommand("select Chave, XMLNFE from NotaFiscalC where CodEmp = @emp and DataEmissao >= @ini and DataEmissao < @fim and isnull(XMLNFE,'') <> ''", con))
            {
                cmd.Parameters.AddWithValue("@emp", codEmpresa);
                cmd.Parameters.AddWithValue("@ini", inicio);
                cmd.Parameters.AddWithValue("@fim", inicio.AddMonths(1));
                using (SqlDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        File.WriteAllText(Path.Combine(pasta, S(r["Chave"]) + ".xml"), S(r["XMLNFE"]), new UTF8Encoding(false));
                        qtd++;
                    }
            }
            log(qtd + " XML de " + nomeEmpresa + " gravados em " + pasta, "INFO");
            string email = new BuscaParametroDinamico().buscaParametroDinamico("EMAIL_CONTADOR", codEmpresa, "GERAL", "E-MAIL DO CONTADOR", "");
            // The files stay written even when no mail is sent.
            if (email == "" || qtd == 0)
            {
                log(email == "" ? "E-mail do contador não informado" : "Nenhuma nota no período", "AVISO");
                return;
            }
            using (ACBrMail mail = new ACBrMail("", ""))
            {
                salvarConfigEmail(mail, codEmpresa);
                mail.Clear();
                mail.AddAddress(email);
                mail.SetSubject("XML " + nomeEmpresa + " " + inicio.ToString("MM/yyyy"));
                mail.AddAltBody("Segue em anexo o XML das notas fiscais de " + inicio.ToString("MM/yyyy") + ".");
                // Every file in the folder is attached, including any left there by an earlier run
                // for the same month.
                foreach (string arq in Directory.GetFiles(pasta))
                    mail.AddAttachment(arq, Path.GetFileName(arq), MailAttachmentDisposition.DispositionAttachment);
                mail.Send();
            }
            log("XML enviados para " + email, "SUCESSO");
        }
        catch (Exception ex)
        {
            log(ex.Message, "ERRO");
        }
    }
}
