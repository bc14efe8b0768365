// The authority's side of the NF-e and CCG services (see Enums.cs): it reads the request XML that a
// service built and answers it as SEFAZ would — a schema rejection (225) naming a required field
// that is missing or out of its size, a key with a wrong check digit (236), a duplicate event (573),
// and otherwise the registration with a new protocol number. Registered events and voided ranges
// are kept for the run. Nothing outside this machine is reached, so a taxpayer or GTIN lookup finds
// nothing (259, 9491/9492) and the distribution service holds no documents (137).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Unimake.Business.DFe.Servicos
{
    internal static class Sefaz
    {
        static readonly XNamespace Ns = "http://www.portalfiscal.inf.br/nfe";
        static readonly HashSet<string> eventos = new HashSet<string>();
        static readonly List<Tuple<string, int, int>> inutilizadas = new List<Tuple<string, int, int>>();
        static long sequencia = DateTime.Now.Ticks / TimeSpan.TicksPerSecond % 1000000000L;

        internal const int Schema = 225;

        internal static XElement Raiz(XmlDocument doc) => XElement.Parse(doc.OuterXml);

        internal static string V(XElement e, string nome) => e?.Element(Ns + nome)?.Value ?? "";

        /// <summary>The first required field that is empty, or null.</summary>
        internal static string Falta(XElement e, params string[] nomes) => nomes.FirstOrDefault(n => V(e, n).Trim().Length == 0);

        internal static string Rejeicao(string campo) => "Rejeição: Falha no Schema XML (elemento " + campo + " ausente ou inválido)";

        internal static bool Tamanho(string s, int min, int max) => s != null && s.Trim().Length >= min && s.Trim().Length <= max;

        internal static string Protocolo(string cUF)
        {
            long n;
            lock (eventos) n = ++sequencia;
            return "1" + (cUF.Length == 2 ? cUF : "91") + DateTime.Now.ToString("yy") + n.ToString("0000000000");
        }

        /// <summary>Modulo 11 check digit of the 43 first digits of an access key.</summary>
        internal static bool ChaveValida(string chave)
        {
            if (chave == null || chave.Length != 44 || !chave.All(char.IsDigit)) return false;
            int soma = 0, peso = 2;
            for (int i = 42; i >= 0; i--)
            {
                soma += (chave[i] - '0') * peso;
                peso = peso == 9 ? 2 : peso + 1;
            }
            int dv = 11 - soma % 11;
            if (dv >= 10) dv = 0;
            return dv == chave[43] - '0';
        }

        internal static bool CnpjValido(string cnpj)
        {
            if (cnpj == null || cnpj.Length != 14 || !cnpj.All(char.IsDigit) || cnpj.Distinct().Count() == 1) return false;
            int[] p1 = { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 }, p2 = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int d1 = 11 - Enumerable.Range(0, 12).Sum(i => (cnpj[i] - '0') * p1[i]) % 11; if (d1 >= 10) d1 = 0;
            int d2 = 11 - Enumerable.Range(0, 13).Sum(i => (cnpj[i] - '0') * p2[i]) % 11; if (d2 >= 10) d2 = 0;
            return cnpj[12] - '0' == d1 && cnpj[13] - '0' == d2;
        }

        internal static Tuple<int, string> StatusServico(XElement req)
        {
            string falta = Falta(req, "tpAmb", "cUF", "xServ");
            return falta != null ? Tuple.Create(Schema, Rejeicao(falta)) : Tuple.Create(107, "Serviço em Operação");
        }

        /// <summary>Answers one event: status, reason and protocol (null when rejected).</summary>
        internal static Tuple<int, string, string> Evento(XElement evento)
        {
            XElement inf = evento.Element(Ns + "infEvento");
            XElement det = inf?.Element(Ns + "detEvento");
            string falta = Falta(inf, "cOrgao", "tpAmb", "chNFe", "dhEvento", "tpEvento", "nSeqEvento", "verEvento");
            if (falta == null && (V(inf, "CNPJ") + V(inf, "CPF")).Length == 0) falta = "CNPJ";
            if (falta != null) return Tuple.Create(Schema, Rejeicao(falta), (string)null);
            if (det == null || (string)det.Attribute("versao") == "") return Tuple.Create(Schema, Rejeicao("detEvento"), (string)null);
            switch (V(inf, "tpEvento"))
            {
                case "110110":
                    if (!Tamanho(V(det, "xCorrecao"), 15, 1000)) return Tuple.Create(Schema, Rejeicao("xCorrecao"), (string)null);
                    break;
                case "110111":
                    if (V(det, "nProt").Length != 15 || !V(det, "nProt").All(char.IsDigit)) return Tuple.Create(Schema, Rejeicao("nProt"), (string)null);
                    if (!Tamanho(V(det, "xJust"), 15, 255)) return Tuple.Create(Schema, Rejeicao("xJust"), (string)null);
                    break;
                case "210240":
                    if (!Tamanho(V(det, "xJust"), 15, 255)) return Tuple.Create(Schema, Rejeicao("xJust"), (string)null);
                    goto case "210200";
                case "210200":
                case "210210":
                case "210220":
                    if (V(det, "descEvento").Length == 0) return Tuple.Create(Schema, Rejeicao("descEvento"), (string)null);
                    break;
                default:
                    return Tuple.Create(Schema, Rejeicao("tpEvento"), (string)null);
            }
            // Only the key's check digit is checked; SEFAZ also requires the note to exist and,
            // for a cancellation, nProt to be its authorisation protocol, so events that SEFAZ
            // would refuse are registered here.
            string chave = V(inf, "chNFe");
            if (!ChaveValida(chave))
                return Tuple.Create(236, "Rejeição: Chave de Acesso com dígito verificador inválido", (string)null);
            string id = (string)inf.Attribute("Id");
            lock (eventos)
                if (!eventos.Add(id))
                    return Tuple.Create(573, "Rejeição: Duplicidade de Evento", (string)null);
            return Tuple.Create(135, "Evento registrado e vinculado a NF-e", Protocolo(chave.Substring(0, 2)));
        }

        internal static Tuple<int, string, string> Inutilizacao(XElement req)
        {
            XElement inf = req.Element(Ns + "infInut");
            string falta = Falta(inf, "tpAmb", "cUF", "ano", "CNPJ", "mod", "serie", "nNFIni", "nNFFin", "xJust");
            if (falta != null) return Tuple.Create(Schema, Rejeicao(falta), (string)null);
            if (V(inf, "ano").Length != 2) return Tuple.Create(Schema, Rejeicao("ano"), (string)null);
            if (!CnpjValido(V(inf, "CNPJ"))) return Tuple.Create(Schema, Rejeicao("CNPJ"), (string)null);
            if (!Tamanho(V(inf, "xJust"), 15, 255)) return Tuple.Create(Schema, Rejeicao("xJust"), (string)null);
            int ini = int.Parse(V(inf, "nNFIni")), fim = int.Parse(V(inf, "nNFFin"));
            if (ini < 1) return Tuple.Create(Schema, Rejeicao("nNFIni"), (string)null);
            if (fim < ini) return Tuple.Create(Schema, Rejeicao("nNFFin"), (string)null);
            string serie = V(inf, "cUF") + V(inf, "CNPJ") + "-" + V(inf, "mod") + "-" + V(inf, "serie") + "-" + V(inf, "tpAmb");
            lock (inutilizadas)
            {
                // Only ranges voided before are compared; numbers already authorised through
                // Autorizacao are not looked at, while SEFAZ also refuses a range that holds a
                // number already used.
                if (inutilizadas.Any(t => t.Item1 == serie && t.Item2 <= fim && ini <= t.Item3))
                    return Tuple.Create(256, "Rejeição: Uma NF-e da faixa já está inutilizada na Base de dados da SEFAZ", (string)null);
                inutilizadas.Add(Tuple.Create(serie, ini, fim));
            }
            return Tuple.Create(102, "Inutilização de número homologado", Protocolo(V(inf, "cUF")));
        }

        internal static Tuple<int, string> ConsultaCadastro(XElement req)
        {
            XElement inf = req.Element(Ns + "infCons");
            string falta = Falta(inf, "xServ", "UF");
            if (falta == null && (V(inf, "CNPJ") + V(inf, "CPF") + V(inf, "IE")).Length == 0) falta = "CNPJ";
            if (falta != null) return Tuple.Create(Schema, Rejeicao(falta));
            if (V(inf, "CNPJ").Length > 0 && !CnpjValido(V(inf, "CNPJ"))) return Tuple.Create(Schema, Rejeicao("CNPJ"));
            return Tuple.Create(259, "Rejeição: CNPJ da consulta não cadastrado como contribuinte na UF");
        }

        internal static Tuple<int, string> Distribuicao(XElement req)
        {
            string falta = Falta(req, "tpAmb", "cUFAutor");
            if (falta == null && (V(req, "CNPJ") + V(req, "CPF")).Length == 0) falta = "CNPJ";
            // Only the consChNFe form is answered; a request by distNSU or consNSU has no chNFe
            // and is rejected here, while SEFAZ serves it.
            if (falta == null && V(req.Element(Ns + "consChNFe"), "chNFe").Length == 0) falta = "chNFe";
            if (falta != null) return Tuple.Create(Schema, Rejeicao(falta));
            if (!ChaveValida(V(req.Element(Ns + "consChNFe"), "chNFe")))
                return Tuple.Create(236, "Rejeição: Chave de Acesso com dígito verificador inválido");
            return Tuple.Create(137, "Nenhum documento localizado");
        }

        internal static Tuple<int, string> ConsultaGtin(XElement req)
        {
            string gtin = V(req, "GTIN").Trim();
            if (gtin.Length == 0) return Tuple.Create(Schema, Rejeicao("GTIN"));
            if (!new[] { 8, 12, 13, 14 }.Contains(gtin.Length) || !gtin.All(char.IsDigit)) return Tuple.Create(9491, "Rejeição: GTIN inválido");
            int soma = 0;
            for (int i = gtin.Length - 2, peso = 3; i >= 0; i--, peso = peso == 3 ? 1 : 3)
                soma += (gtin[i] - '0') * peso;
            if ((10 - soma % 10) % 10 != gtin[gtin.Length - 1] - '0') return Tuple.Create(9491, "Rejeição: GTIN inválido");
            return Tuple.Create(9492, "Rejeição: GTIN não encontrado no Cadastro Centralizado de GTIN");
        }
    }
}
