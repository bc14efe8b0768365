// The NF-e authorisation service (see Enums.cs for what this stands in for): Executar sends the note's
// XML to the authority's side and Result holds the answer — a schema rejection (225) naming a required
// field that is missing or out of its domain, a key with a wrong check digit (236), a number already
// authorised (204), otherwise the authorisation (100) with a new protocol number. NfeProcResult is the
// note with its protocol (nfeProc) once authorised. Authorised keys are kept for the run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Unimake.Business.DFe.Servicos.NFe
{
    public class RetAutorizacao
    {
        public int CStat { get; set; }
        public string XMotivo { get; set; }
        public string ChNFe { get; set; }
        public string NProt { get; set; }
    }

    public class Autorizacao : ServicoBase
    {
        static readonly XNamespace Ns = "http://www.portalfiscal.inf.br/nfe";
        static readonly HashSet<string> autorizadas = new HashSet<string>();
        readonly XmlDocument nfe;

        public Autorizacao(XmlDocument nfe, Configuracao configuracao) : base(configuracao) { this.nfe = nfe; }
        public RetAutorizacao Result { get; private set; }
        public string NfeProcResult { get; private set; }

        public void Executar()
        {
            Enviar(nfe);
            XElement inf = Sefaz.Raiz(ConteudoXML).Element(Ns + "infNFe");
            Result = Responder(inf);
            string prot = Result.NProt == null ? "" : "<protNFe versao=\"4.00\"><infProt><tpAmb>" + Sefaz.V(inf.Element(Ns + "ide"), "tpAmb") + "</tpAmb><chNFe>" + Result.ChNFe
                + "</chNFe><dhRecbto>" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz") + "</dhRecbto><nProt>" + Result.NProt + "</nProt><cStat>" + Result.CStat
                + "</cStat><xMotivo>" + Esc(Result.XMotivo) + "</xMotivo></infProt></protNFe>";
            // This reply holds only cStat, xMotivo and the protocol; the retEnviNFe from SEFAZ
            // also carries tpAmb, verAplic, cUF and dhRecbto.
            Retorno("<retEnviNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"4.00\"><cStat>" + Result.CStat + "</cStat><xMotivo>" + Esc(Result.XMotivo) + "</xMotivo>" + prot + "</retEnviNFe>");
            NfeProcResult = Result.NProt == null ? null : "<nfeProc xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"4.00\">" + nfe.DocumentElement.OuterXml + prot + "</nfeProc>";
        }

        /// <summary>
        /// The answer rests only on the fields, the CNPJ and key check digits checked below, and on
        /// the numbers seen in this run; the signature is not checked, while SEFAZ rejects an
        /// unsigned or badly signed note and remembers authorised numbers for good.
        /// </summary>
        static RetAutorizacao Responder(XElement inf)
        {
            RetAutorizacao Rejeita(string campo) => new RetAutorizacao { CStat = Sefaz.Schema, XMotivo = Sefaz.Rejeicao(campo) };
            if (inf == null) return Rejeita("infNFe");
            XElement ide = inf.Element(Ns + "ide"), emit = inf.Element(Ns + "emit"), tot = inf.Element(Ns + "total")?.Element(Ns + "ICMSTot");
            string falta = Sefaz.Falta(ide, "cUF", "natOp", "mod", "serie", "nNF", "dhEmi", "tpNF", "tpAmb", "finNFe") ?? Sefaz.Falta(emit, "CNPJ", "xNome", "IE")
                ?? Sefaz.Falta(inf.Element(Ns + "dest"), "xNome") ?? Sefaz.Falta(tot, "vProd", "vNF");
            if (falta != null) return Rejeita(falta);
            if (!new[] { "1", "2", "3", "4" }.Contains(Sefaz.V(ide, "finNFe"))) return Rejeita("finNFe");
            if (!Sefaz.CnpjValido(Sefaz.V(emit, "CNPJ"))) return Rejeita("CNPJ");
            var dets = inf.Elements(Ns + "det").ToList();
            if (dets.Count == 0) return Rejeita("det");
            foreach (XElement det in dets)
            {
                XElement prod = det.Element(Ns + "prod");
                falta = Sefaz.Falta(prod, "cProd", "xProd", "NCM", "CFOP", "uCom", "qCom", "vUnCom", "vProd");
                if (falta != null) return Rejeita(falta);
                if (Sefaz.V(prod, "NCM").Length != 8 || Sefaz.V(prod, "CFOP").Length != 4) return Rejeita(Sefaz.V(prod, "NCM").Length != 8 ? "NCM" : "CFOP");
            }
            string id = (string)inf.Attribute("Id") ?? "";
            string chave = id.StartsWith("NFe") ? id.Substring(3) : id;
            if (!Sefaz.ChaveValida(chave)) return new RetAutorizacao { CStat = 236, XMotivo = "Rejeição: Chave de Acesso com dígito verificador inválido", ChNFe = chave };
            string numero = chave.Substring(0, 2) + chave.Substring(6, 28);
            lock (autorizadas)
                if (!autorizadas.Add(numero))
                    return new RetAutorizacao { CStat = 204, XMotivo = "Rejeição: Duplicidade de NF-e", ChNFe = chave };
            return new RetAutorizacao { CStat = 100, XMotivo = "Autorizado o uso da NF-e", ChNFe = chave, NProt = Sefaz.Protocolo(chave.Substring(0, 2)) };
        }
    }
}
