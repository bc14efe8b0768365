// The services the code calls (see Enums.cs for what this stands in for): each is built from the
// request object and the configuration, Executar sends the request XML to the authority's side
// (Sefaz.cs) and Result holds the answer. A missing certificate fails as the real client does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Unimake.Business.DFe.Xml.CCG;
using Unimake.Business.DFe.Xml.NFe;
using Unimake.Exceptions;

namespace Unimake.Business.DFe.Servicos
{
    public abstract class ServicoBase
    {
        protected ServicoBase(Configuracao configuracao) { Configuracoes = configuracao; }

        public Configuracao Configuracoes { get; }
        public XmlDocument ConteudoXML { get; protected set; }
        public string RetornoWSString { get; protected set; }
        public XmlDocument RetornoWSXML { get; protected set; }

        protected void Enviar(XmlDocument xml)
        {
            if (Configuracoes?.CertificadoDigital == null)
                throw new CertificadoDigitalException("Certificado digital não informado na configuração.");
            if (Configuracoes.CertificadoDigital.NotAfter < DateTime.Now)
                throw new CertificadoDigitalException("Certificado digital vencido em " + Configuracoes.CertificadoDigital.NotAfter.ToString("dd/MM/yyyy") + ".");
            // Nothing is signed or sent: the XML is kept as built and answered on this machine by
            // Sefaz, while the library signs the request where the service needs it and posts it
            // to SEFAZ with the certificate.
            ConteudoXML = xml;
        }

        protected void Retorno(string xml)
        {
            RetornoWSString = xml;
            RetornoWSXML = new XmlDocument();
            RetornoWSXML.LoadXml(xml);
        }

        protected static string Esc(string s) => System.Security.SecurityElement.Escape(s ?? "");
    }
}

namespace Unimake.Business.DFe.Servicos.NFe
{
    public class StatusServico : ServicoBase
    {
        readonly ConsStatServ consStatServ;
        public StatusServico(ConsStatServ consStatServ, Configuracao configuracao) : base(configuracao) { this.consStatServ = consStatServ; }
        public RetConsStatServ Result { get; private set; }

        public void Executar()
        {
            Enviar(consStatServ.GerarXML());
            var r = Sefaz.StatusServico(Sefaz.Raiz(ConteudoXML));
            Result = new RetConsStatServ { CStat = r.Item1, XMotivo = r.Item2 };
            Retorno("<retConsStatServ xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"4.00\"><cStat>" + r.Item1 + "</cStat><xMotivo>" + Esc(r.Item2) + "</xMotivo></retConsStatServ>");
        }
    }

    public class RecepcaoEvento : ServicoBase
    {
        readonly EnvEvento envEvento;
        public RecepcaoEvento(EnvEvento envEvento, Configuracao configuracao) : base(configuracao) { this.envEvento = envEvento; }
        public RetEnvEvento Result { get; private set; }

        /// <summary>One processed event (request plus answer) for each event registered.</summary>
        public List<ProcEventoNFe> ProcEventoNFeResult { get; } = new List<ProcEventoNFe>();

        public void Executar()
        {
            Enviar(envEvento.GerarXML());
            var raiz = Sefaz.Raiz(ConteudoXML);
            var eventos = new List<System.Xml.Linq.XElement>(raiz.Elements(System.Xml.Linq.XName.Get("evento", "http://www.portalfiscal.inf.br/nfe")));
            Result = new RetEnvEvento { IdLote = envEvento.IdLote };
            ProcEventoNFeResult.Clear();
            if (eventos.Count == 0 || eventos.Count > 20 || string.IsNullOrEmpty(envEvento.IdLote))
            {
                Result.CStat = Sefaz.Schema;
                Result.XMotivo = Sefaz.Rejeicao(string.IsNullOrEmpty(envEvento.IdLote) ? "idLote" : "evento");
            }
            else
            {
                Result.CStat = 128;
                Result.XMotivo = "Lote de Evento Processado";
                for (int i = 0; i < eventos.Count; i++)
                {
                    var r = Sefaz.Evento(eventos[i]);
                    var inf = envEvento.Evento[i].InfEvento;
                    var ret = new RetEvento
                    {
                        Versao = envEvento.Evento[i].Versao,
                        InfEvento = new RetEventoInfEvento
                        {
                            TpAmb = inf.TpAmb, COrgao = inf.COrgao, CStat = r.Item1, XMotivo = r.Item2, ChNFe = inf.ChNFe,
                            TpEvento = inf.TpEvento, NSeqEvento = inf.NSeqEvento, DhRegEvento = DateTimeOffset.Now, NProt = r.Item3,
                        },
                    };
                    Result.RetEvento.Add(ret);
                    if (r.Item3 != null)
                        ProcEventoNFeResult.Add(new ProcEventoNFe { Versao = envEvento.Evento[i].Versao, Evento = envEvento.Evento[i], RetEvento = ret });
                }
            }
            // This reply XML carries only idLote, cStat and xMotivo; the answer to each event is
            // in Result and ProcEventoNFeResult only, while the retEnvEvento from SEFAZ lists a
            // retEvento for each event.
            Retorno("<retEnvEvento xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"1.00\"><idLote>" + Esc(envEvento.IdLote) + "</idLote><cStat>" + Result.CStat + "</cStat><xMotivo>" + Esc(Result.XMotivo) + "</xMotivo></retEnvEvento>");
        }

        /// <summary>Writes each registered event, with its answer, as "ID{type}{key}{seq}-procEventoNFe.xml".</summary>
        public void GravarXmlDistribuicao(string pasta)
        {
            Directory.CreateDirectory(pasta);
            foreach (var p in ProcEventoNFeResult)
            {
                var inf = p.Evento.InfEvento;
                string nome = "ID" + (int)inf.TpEvento + inf.ChNFe + inf.NSeqEvento.ToString("00") + "-procEventoNFe.xml";
                p.GerarXML().Save(Path.Combine(pasta, nome));
            }
        }
    }

    public class Inutilizacao : ServicoBase
    {
        readonly InutNFe inutNFe;
        public Inutilizacao(InutNFe inutNFe, Configuracao configuracao) : base(configuracao) { this.inutNFe = inutNFe; }
        public RetInutNFe Result { get; private set; }

        public void Executar()
        {
            Enviar(inutNFe.GerarXML());
            var r = Sefaz.Inutilizacao(Sefaz.Raiz(ConteudoXML));
            Result = new RetInutNFe { InfInut = new RetInutNFeInfInut { CStat = r.Item1, XMotivo = r.Item2, NProt = r.Item3, TpAmb = inutNFe.InfInut.TpAmb, CUF = inutNFe.InfInut.CUF, DhRecbto = DateTimeOffset.Now } };
            Retorno("<retInutNFe xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"4.00\"><infInut><cStat>" + r.Item1 + "</cStat><xMotivo>" + Esc(r.Item2) + "</xMotivo>" + (r.Item3 == null ? "" : "<nProt>" + r.Item3 + "</nProt>") + "</infInut></retInutNFe>");
        }
    }

    public class ConsultaCadastro : ServicoBase
    {
        readonly ConsCad consCad;
        public ConsultaCadastro(ConsCad consCad, Configuracao configuracao) : base(configuracao) { this.consCad = consCad; }
        public RetConsCad Result { get; private set; }

        public void Executar()
        {
            Enviar(consCad.GerarXML());
            var r = Sefaz.ConsultaCadastro(Sefaz.Raiz(ConteudoXML));
            Result = new RetConsCad { InfCons = new RetConsCadInfCons { CStat = r.Item1, XMotivo = r.Item2, UF = consCad.InfCons?.UF.ToString(), CNPJ = consCad.InfCons?.CNPJ } };
            Retorno("<retConsCad xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"2.00\"><infCons><cStat>" + r.Item1 + "</cStat><xMotivo>" + Esc(r.Item2) + "</xMotivo></infCons></retConsCad>");
        }
    }

    public class DistribuicaoDFe : ServicoBase
    {
        readonly DistDFeInt distDFeInt;
        public DistribuicaoDFe(DistDFeInt distDFeInt, Configuracao configuracao) : base(configuracao) { this.distDFeInt = distDFeInt; }
        public RetDistDFeInt Result { get; private set; }

        public void Executar()
        {
            Enviar(distDFeInt.GerarXML());
            var r = Sefaz.Distribuicao(Sefaz.Raiz(ConteudoXML));
            Result = new RetDistDFeInt { CStat = r.Item1, XMotivo = r.Item2 };
            Retorno("<retDistDFeInt xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"1.01\"><tpAmb>" + (int)distDFeInt.TpAmb + "</tpAmb><cStat>" + r.Item1 + "</cStat><xMotivo>" + Esc(r.Item2) + "</xMotivo></retDistDFeInt>");
        }

        /// <summary>Writes each returned document to the folder (none when nothing was found).</summary>
        public void GravarXMLDocZIP(string pasta, bool salvaXMLResumo, bool nomeXMLDistribuicao)
        {
            // Both flags are ignored here, while the library uses them to choose what is saved and
            // how the files are named.
            Directory.CreateDirectory(pasta);
            foreach (var doc in Result.LoteDistDFeInt)
                File.WriteAllText(Path.Combine(pasta, doc.NSU + "-" + doc.Schema + ".xml"), doc.Value);
        }
    }
}

namespace Unimake.Business.DFe.Servicos.CCG
{
    public class CcgConsGTIN : ServicoBase
    {
        readonly ConsGTIN consGTIN;
        public CcgConsGTIN(ConsGTIN consGTIN, Configuracao configuracao) : base(configuracao) { this.consGTIN = consGTIN; }
        public RetConsGTIN Result { get; private set; }

        public void Executar()
        {
            Enviar(consGTIN.GerarXML());
            var r = Sefaz.ConsultaGtin(Sefaz.Raiz(ConteudoXML));
            Result = new RetConsGTIN { CStat = r.Item1, XMotivo = r.Item2, GTIN = consGTIN.GTIN };
            Retorno("<retConsGTIN xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"1.00\"><cStat>" + r.Item1 + "</cStat><xMotivo>" + Esc(r.Item2) + "</xMotivo><GTIN>" + Esc(consGTIN.GTIN) + "</GTIN></retConsGTIN>");
        }
    }
}
