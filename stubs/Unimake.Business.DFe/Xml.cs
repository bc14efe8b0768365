// Request and answer documents of the NF-e and CCG services (see Enums.cs for what this stands in
// for). Each request writes its XML in the authority's layout through GerarXML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using Unimake.Business.DFe.Servicos;

namespace Unimake.Business.DFe.Xml.NFe
{
    internal static class Layout
    {
        internal static readonly XNamespace Ns = "http://www.portalfiscal.inf.br/nfe";
        internal static XElement E(string name, object value) => value == null ? null : new XElement(Ns + name, value);
        internal static string Amb(TipoAmbiente t) => ((int)t).ToString();
        internal static string Uf(UFBrasil u) => ((int)u).ToString();
        internal static XmlDocument Doc(XElement root)
        {
            var doc = new XmlDocument();
            doc.LoadXml(root.ToString(SaveOptions.DisableFormatting));
            return doc;
        }
    }

    public class ConsStatServ
    {
        public string Versao { get; set; }
        public TipoAmbiente TpAmb { get; set; }
        public UFBrasil CUF { get; set; }
        public XmlDocument GerarXML() => Layout.Doc(new XElement(Layout.Ns + "consStatServ", new XAttribute("versao", Versao ?? ""),
            Layout.E("tpAmb", Layout.Amb(TpAmb)), Layout.E("cUF", Layout.Uf(CUF)), Layout.E("xServ", "STATUS")));
    }

    public class RetConsStatServ
    {
        public int CStat { get; set; }
        public string XMotivo { get; set; }
    }

    public abstract class EventoDetalhe
    {
        public string Versao { get; set; }
        internal abstract IEnumerable<XElement> Campos(TipoEventoNFe tipo);
    }

    public class DetEventoCCE : EventoDetalhe
    {
        public string XCorrecao { get; set; }
        public string XCondUso { get; set; } = "A Carta de Correcao e disciplinada pelo paragrafo 1o-A do art. 7o do Convenio S/N, de 15 de dezembro de 1970 e pode ser utilizada para regularizacao de erro ocorrido na emissao de documento fiscal, desde que o erro nao esteja relacionado com: I - as variaveis que determinam o valor do imposto tais como: base de calculo, aliquota, diferenca de preco, quantidade, valor da operacao ou da prestacao; II - a correcao de dados cadastrais que implique mudanca do remetente ou do destinatario; III - a data de emissao ou de saida.";
        internal override IEnumerable<XElement> Campos(TipoEventoNFe tipo) => new[] { Layout.E("descEvento", "Carta de Correcao"), Layout.E("xCorrecao", XCorrecao), Layout.E("xCondUso", XCondUso) };
    }

    public class DetEventoCanc : EventoDetalhe
    {
        public string NProt { get; set; }
        public string XJust { get; set; }
        internal override IEnumerable<XElement> Campos(TipoEventoNFe tipo) => new[] { Layout.E("descEvento", "Cancelamento"), Layout.E("nProt", NProt), Layout.E("xJust", XJust) };
    }

    public class DetEventoManif : EventoDetalhe
    {
        public string DescEvento { get; set; }
        public string XJust { get; set; }
        internal override IEnumerable<XElement> Campos(TipoEventoNFe tipo) => new[] { Layout.E("descEvento", DescEvento),
            tipo == TipoEventoNFe.ManifestacaoOperacaoNaoRealizada ? Layout.E("xJust", XJust) : null };
    }

    public class InfEvento
    {
        public InfEvento() { }
        public InfEvento(EventoDetalhe detEvento) { DetEvento = detEvento; }

        public EventoDetalhe DetEvento { get; set; }
        public UFBrasil COrgao { get; set; }
        public TipoAmbiente TpAmb { get; set; }
        public string CNPJ { get; set; }
        public string CPF { get; set; }
        public string ChNFe { get; set; }
        public DateTimeOffset DhEvento { get; set; }
        public TipoEventoNFe TpEvento { get; set; }
        public int NSeqEvento { get; set; }
        public string VerEvento { get; set; }

        internal XElement Elemento()
        {
            string id = "ID" + (int)TpEvento + ChNFe + NSeqEvento.ToString("00");
            return new XElement(Layout.Ns + "infEvento", new XAttribute("Id", id),
                Layout.E("cOrgao", (int)COrgao == 0 ? "" : Layout.Uf(COrgao)),
                Layout.E("tpAmb", (int)TpAmb == 0 ? "" : Layout.Amb(TpAmb)),
                string.IsNullOrEmpty(CPF) ? Layout.E("CNPJ", CNPJ ?? "") : Layout.E("CPF", CPF),
                Layout.E("chNFe", ChNFe ?? ""),
                Layout.E("dhEvento", DhEvento.ToString("yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture)),
                Layout.E("tpEvento", ((int)TpEvento).ToString()),
                Layout.E("nSeqEvento", NSeqEvento.ToString()),
                Layout.E("verEvento", VerEvento ?? ""),
                new XElement(Layout.Ns + "detEvento", new XAttribute("versao", DetEvento?.Versao ?? ""), DetEvento?.Campos(TpEvento)));
        }
    }

    public class Evento
    {
        public string Versao { get; set; }
        public InfEvento InfEvento { get; set; }
        internal XElement Elemento() => new XElement(Layout.Ns + "evento", new XAttribute("versao", Versao ?? ""), InfEvento?.Elemento());
    }

    public class EnvEvento
    {
        public string Versao { get; set; }
        public string IdLote { get; set; }
        public List<Evento> Evento { get; set; } = new List<Evento>();
        public XmlDocument GerarXML() => Layout.Doc(new XElement(Layout.Ns + "envEvento", new XAttribute("versao", Versao ?? ""),
            Layout.E("idLote", IdLote ?? ""), Evento?.ConvertAll(e => e.Elemento())));
    }

    public class RetEventoInfEvento
    {
        public TipoAmbiente TpAmb { get; set; }
        public UFBrasil COrgao { get; set; }
        public int CStat { get; set; }
        public string XMotivo { get; set; }
        public string ChNFe { get; set; }
        public TipoEventoNFe TpEvento { get; set; }
        public int NSeqEvento { get; set; }
        public DateTimeOffset DhRegEvento { get; set; }
        public string NProt { get; set; }
    }

    public class RetEvento
    {
        public string Versao { get; set; }
        public RetEventoInfEvento InfEvento { get; set; }
    }

    public class RetEnvEvento
    {
        public string IdLote { get; set; }
        public int CStat { get; set; }
        public string XMotivo { get; set; }
        public List<RetEvento> RetEvento { get; set; } = new List<RetEvento>();
    }

    public class ProcEventoNFe
    {
        public string Versao { get; set; }
        public Evento Evento { get; set; }
        public RetEvento RetEvento { get; set; }

        public XmlDocument GerarXML()
        {
            var r = RetEvento.InfEvento;
            return Layout.Doc(new XElement(Layout.Ns + "procEventoNFe", new XAttribute("versao", Versao ?? "1.00"),
                Evento.Elemento(),
                new XElement(Layout.Ns + "retEvento", new XAttribute("versao", RetEvento.Versao ?? "1.00"),
                    new XElement(Layout.Ns + "infEvento",
                        Layout.E("tpAmb", Layout.Amb(r.TpAmb)), Layout.E("cOrgao", Layout.Uf(r.COrgao)),
                        Layout.E("cStat", r.CStat), Layout.E("xMotivo", r.XMotivo), Layout.E("chNFe", r.ChNFe),
                        Layout.E("tpEvento", (int)r.TpEvento), Layout.E("nSeqEvento", r.NSeqEvento),
                        Layout.E("dhRegEvento", r.DhRegEvento.ToString("yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture)),
                        Layout.E("nProt", r.NProt)))));
        }
    }

    public class InutNFeInfInut
    {
        public TipoAmbiente TpAmb { get; set; }
        public UFBrasil CUF { get; set; }
        public string Ano { get; set; }
        public string CNPJ { get; set; }
        public ModeloDFe Mod { get; set; }
        public int Serie { get; set; }
        public int NNFIni { get; set; }
        public int NNFFin { get; set; }
        public string XJust { get; set; }
    }

    public class InutNFe
    {
        public string Versao { get; set; }
        public InutNFeInfInut InfInut { get; set; }
        public XmlDocument GerarXML()
        {
            var i = InfInut ?? new InutNFeInfInut();
            string id = "ID" + Layout.Uf(i.CUF) + i.Ano + i.CNPJ + ((int)i.Mod).ToString("00") + i.Serie.ToString("000") + i.NNFIni.ToString("000000000") + i.NNFFin.ToString("000000000");
            return Layout.Doc(new XElement(Layout.Ns + "inutNFe", new XAttribute("versao", Versao ?? ""),
                new XElement(Layout.Ns + "infInut", new XAttribute("Id", id),
                    Layout.E("tpAmb", (int)i.TpAmb == 0 ? "" : Layout.Amb(i.TpAmb)), Layout.E("xServ", "INUTILIZAR"),
                    Layout.E("cUF", (int)i.CUF == 0 ? "" : Layout.Uf(i.CUF)), Layout.E("ano", i.Ano ?? ""), Layout.E("CNPJ", i.CNPJ ?? ""),
                    Layout.E("mod", ((int)i.Mod).ToString()), Layout.E("serie", i.Serie), Layout.E("nNFIni", i.NNFIni),
                    Layout.E("nNFFin", i.NNFFin), Layout.E("xJust", i.XJust ?? ""))));
        }
    }

    public class RetInutNFeInfInut
    {
        public TipoAmbiente TpAmb { get; set; }
        public int CStat { get; set; }
        public string XMotivo { get; set; }
        public UFBrasil CUF { get; set; }
        public string NProt { get; set; }
        public DateTimeOffset DhRecbto { get; set; }
    }

    public class RetInutNFe
    {
        public RetInutNFeInfInut InfInut { get; set; }
    }

    public class InfCons
    {
        public string XServ { get; set; } = "CONS-CAD";
        public UFBrasil UF { get; set; }
        public string CNPJ { get; set; }
        public string CPF { get; set; }
        public string IE { get; set; }
    }

    public class ConsCad
    {
        public string Versao { get; set; }
        public InfCons InfCons { get; set; }
        public XmlDocument GerarXML()
        {
            var i = InfCons ?? new InfCons();
            return Layout.Doc(new XElement(Layout.Ns + "ConsCad", new XAttribute("versao", Versao ?? ""),
                new XElement(Layout.Ns + "infCons", Layout.E("xServ", i.XServ), Layout.E("UF", (int)i.UF == 0 ? "" : i.UF.ToString()),
                    Layout.E("CNPJ", i.CNPJ), Layout.E("CPF", i.CPF), Layout.E("IE", i.IE))));
        }
    }

    public class Ender
    {
        public string XLgr { get; set; }
        public string Nro { get; set; }
        public string XCpl { get; set; }
        public string XBairro { get; set; }
        public string CMun { get; set; }
        public string XMun { get; set; }
        public string CEP { get; set; }
    }

    public class InfCad
    {
        public string IE { get; set; }
        public string CNPJ { get; set; }
        public string UF { get; set; }
        public string XNome { get; set; }
        public Ender Ender { get; set; }
    }

    public class RetConsCadInfCons
    {
        public int CStat { get; set; }
        public string XMotivo { get; set; }
        public string UF { get; set; }
        public string CNPJ { get; set; }
        public List<InfCad> InfCad { get; set; } = new List<InfCad>();
    }

    public class RetConsCad
    {
        public RetConsCadInfCons InfCons { get; set; }
    }

    public class ConsChNFe
    {
        public string ChNFe { get; set; }
    }

    public class DistDFeInt
    {
        public string Versao { get; set; }
        public TipoAmbiente TpAmb { get; set; }
        public UFBrasil CUFAutor { get; set; }
        public string CNPJ { get; set; }
        public string CPF { get; set; }
        public ConsChNFe ConsChNFe { get; set; }
        public XmlDocument GerarXML() => Layout.Doc(new XElement(Layout.Ns + "distDFeInt", new XAttribute("versao", Versao ?? ""),
            Layout.E("tpAmb", (int)TpAmb == 0 ? "" : Layout.Amb(TpAmb)), Layout.E("cUFAutor", (int)CUFAutor == 0 ? "" : Layout.Uf(CUFAutor)),
            string.IsNullOrEmpty(CPF) ? Layout.E("CNPJ", CNPJ ?? "") : Layout.E("CPF", CPF),
            ConsChNFe == null ? null : new XElement(Layout.Ns + "consChNFe", Layout.E("chNFe", ConsChNFe.ChNFe ?? ""))));
    }

    public class DocZip
    {
        public string NSU { get; set; }
        public string Schema { get; set; }
        public string Value { get; set; }
    }

    public class RetDistDFeInt
    {
        public int CStat { get; set; }
        public string XMotivo { get; set; }
        public List<DocZip> LoteDistDFeInt { get; set; } = new List<DocZip>();
    }
}

namespace Unimake.Business.DFe.Xml.CCG
{
    using Unimake.Business.DFe.Xml.NFe;

    public class ConsGTIN
    {
        public string Versao { get; set; }
        public string GTIN { get; set; }
        public XmlDocument GerarXML() => Layout.Doc(new XElement(Layout.Ns + "consGTIN", new XAttribute("versao", Versao ?? ""), Layout.E("GTIN", GTIN ?? "")));
    }

    public class RetConsGTIN
    {
        public int CStat { get; set; }
        public string XMotivo { get; set; }
        public string GTIN { get; set; }
        public string TpGTIN { get; set; }
        public string XProd { get; set; }
        public string NCM { get; set; }
        public List<string> CEST { get; set; } = new List<string>();
    }
}
