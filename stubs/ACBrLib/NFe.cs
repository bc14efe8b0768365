// Stands in for ACBrLib (ACBrLib.NFe): printing the DANFE of an NF-e or NFC-e XML made elsewhere.
// Imprimir writes the loaded notes' key fields (key, issuer, recipient, items, totals, protocol) as
// a plain-text DANFE to ACBr/DANFE/<key>.txt under the working directory; ImprimirPDF writes the
// same as a PDF (iTextSharp) to the given stream; ImprimirEvento writes the event's text beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ACBrLib.Core;
using ACBrLib.Core.NFe;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ACBrLib.Core.NFe
{
    public enum TipoDANFE
    {
        tiSemGeracao, tiRetrato, tiPaisagem, tiSimplificado, tiNFCe, tiMsgEletronica
    }

    public enum TipoRelatorioBobina
    {
        tpFortes, tpEscPos, tpFortesA4
    }

    public class NFCeConfig
    {
        public int MargemDireita { get; set; }
        public int MargemEsquerda { get; set; }
        public TipoRelatorioBobina TipoRelatorioBobina { get; set; }
    }

    public class DANFeConfig
    {
        public TipoDANFE TipoDANFE { get; set; } = TipoDANFE.tiRetrato;
        public bool MostraStatus { get; set; } = true;
        public NFCeConfig NFCe { get; } = new NFCeConfig();
    }

    public class NFeConfig
    {
        public DANFeConfig DANFe { get; } = new DANFeConfig();
    }
}

namespace ACBrLib.NFe
{
    public class ACBrNFe : ACBrLibHandle
    {
        private readonly List<XDocument> notas = new List<XDocument>();
        private readonly List<XDocument> eventos = new List<XDocument>();

        public ACBrNFe(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt)
        {
        }

        public NFeConfig Config { get; } = new NFeConfig();

        protected override string Secao => "NFe";

        protected override object ConfigObjeto => Config;

        public void LimparLista()
        {
            notas.Clear();
        }

        public void LimparListaEventos()
        {
            eventos.Clear();
        }

        /// <summary>Loads a note from a file path or from the XML text itself.</summary>
        public void CarregarXML(string eArquivoOuXml)
        {
            XDocument doc = Carregar(eArquivoOuXml);
            if (Primeiro(doc, "infNFe") == null) throw new ACBrException("XML não é uma NF-e/NFC-e");
            notas.Add(doc);
        }

        /// <summary>
        /// Printer name, preview, watermark, consumer-copy and simplified arguments are ignored
        /// here, whereas ACBrLib's Imprimir uses them to pick the printer and the DANFE layout.
        /// </summary>
        public void Imprimir(string cImpressora = "", int nNumCopias = 1, string cProtocolo = "", bool? bMostrarPreview = null, string cMarcaDagua = null, bool? bViaConsumidor = null, bool? bSimplificado = null)
        {
            if (notas.Count == 0) throw new ACBrException("Nenhuma NF-e carregada");
            foreach (XDocument nota in notas)
            {
                StringBuilder sb = new StringBuilder();
                string texto = string.Join(Environment.NewLine, Linhas(nota, cProtocolo));
                for (int i = 0; i < Math.Max(1, nNumCopias); i++) sb.AppendLine(texto).AppendLine();
                File.WriteAllText(Path.Combine(ACBrSaida.Pasta("DANFE"), Chave(nota) + ".txt"), sb.ToString(), new UTF8Encoding(false));
            }
        }

        public void ImprimirPDF(Stream aStream)
        {
            if (notas.Count == 0) throw new ACBrException("Nenhuma NF-e carregada");
            // Of TipoDANFE, only the landscape value has an effect here, turning the A4 page.
            // ACBrLib draws the full DANFE layout rather than these plain lines with the key as a
            // Code 128 barcode.
            Document pdf = new Document(Config.DANFe.TipoDANFE == TipoDANFE.tiPaisagem ? PageSize.A4.Rotate() : PageSize.A4, 30, 30, 30, 30);
            PdfWriter writer = PdfWriter.GetInstance(pdf, aStream);
            writer.CloseStream = false;
            pdf.Open();
            Font fonte = FontFactory.GetFont(FontFactory.COURIER, 9);
            bool primeira = true;
            foreach (XDocument nota in notas)
            {
                if (!primeira) pdf.NewPage();
                primeira = false;
                pdf.Add(new Paragraph("DANFE - Documento Auxiliar da Nota Fiscal Eletrônica", FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 12)));
                if (Chave(nota) != "")
                {
                    Barcode128 barras = new Barcode128 { Code = Chave(nota) };
                    pdf.Add(barras.CreateImageWithBarcode(writer.DirectContent, null, null));
                }
                foreach (string linha in Linhas(nota, ""))
                    pdf.Add(new Paragraph(linha, fonte));
            }
            pdf.Close();
        }

        public void ImprimirEvento(string eArquivoXmlNFe, string eArquivoXmlEvento)
        {
            XDocument nota = Carregar(eArquivoXmlNFe);
            XDocument evento = Carregar(eArquivoXmlEvento);
            eventos.Add(evento);
            string chave = Texto(evento, "chNFe");
            if (chave == "") chave = Chave(nota);
            List<string> linhas = new List<string>
            {
                "EVENTO: " + Texto(evento, "descEvento") + " (" + Texto(evento, "tpEvento") + ")",
                "CHAVE: " + chave,
                "SEQUENCIA: " + Texto(evento, "nSeqEvento"),
                "DATA: " + Texto(evento, "dhEvento"),
                "PROTOCOLO: " + Texto(evento, "nProt")
            };
            if (Texto(evento, "xCorrecao") != "") linhas.Add("CORRECAO: " + Texto(evento, "xCorrecao"));
            if (Texto(evento, "xJust") != "") linhas.Add("JUSTIFICATIVA: " + Texto(evento, "xJust"));
            linhas.Add("STATUS: " + Texto(evento, "cStat") + " " + Texto(evento, "xMotivo"));
            linhas.Add("");
            linhas.AddRange(Linhas(nota, ""));
            string nome = chave + "-evento-" + Texto(evento, "tpEvento") + "-" + Texto(evento, "nSeqEvento") + ".txt";
            File.WriteAllText(Path.Combine(ACBrSaida.Pasta("DANFE"), nome), string.Join(Environment.NewLine, linhas), new UTF8Encoding(false));
        }

        private static XDocument Carregar(string eArquivoOuXml)
        {
            if (string.IsNullOrWhiteSpace(eArquivoOuXml)) throw new ACBrException("XML não informado");
            try
            {
                return eArquivoOuXml.TrimStart().StartsWith("<") ? XDocument.Parse(eArquivoOuXml) : XDocument.Load(eArquivoOuXml);
            }
            catch (Exception e) when (e is System.Xml.XmlException || e is IOException)
            {
                throw new ACBrException("Falha ao carregar o XML: " + e.Message);
            }
        }

        private static XElement Primeiro(XContainer raiz, string nome)
        {
            return raiz?.Descendants().FirstOrDefault(e => e.Name.LocalName == nome);
        }

        private static string Texto(XContainer raiz, string nome)
        {
            return Primeiro(raiz, nome)?.Value ?? "";
        }

        private static string Chave(XDocument nota)
        {
            string id = (string)Primeiro(nota, "infNFe").Attribute("Id") ?? "";
            return id.StartsWith("NFe") ? id.Substring(3) : id;
        }

        private static string Valor(string texto)
        {
            return decimal.TryParse(texto, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal v) ? v.ToString("N2", new CultureInfo("pt-BR")) : texto;
        }

        private static List<string> Linhas(XDocument nota, string protocolo)
        {
            XElement ide = Primeiro(nota, "ide"), emit = Primeiro(nota, "emit"), dest = Primeiro(nota, "dest");
            XElement tot = Primeiro(nota, "ICMSTot"), prot = Primeiro(nota, "infProt");
            string modelo = Texto(ide, "mod") == "65" ? "NFC-e" : "NF-e";
            List<string> l = new List<string>
            {
                "DANFE " + modelo + "  Nº " + Texto(ide, "nNF") + "  Série " + Texto(ide, "serie") + "  Emissão " + Texto(ide, "dhEmi") + Texto(ide, "dEmi"),
                "CHAVE DE ACESSO: " + Chave(nota),
                "EMITENTE: " + Texto(emit, "xNome") + "  CNPJ/CPF " + Texto(emit, "CNPJ") + Texto(emit, "CPF") + "  IE " + Texto(emit, "IE"),
                "  " + Texto(emit, "xLgr") + ", " + Texto(emit, "nro") + " - " + Texto(emit, "xBairro") + " - " + Texto(emit, "xMun") + "/" + Texto(emit, "UF"),
                dest == null ? "DESTINATÁRIO: CONSUMIDOR NÃO IDENTIFICADO"
                    : "DESTINATÁRIO: " + Texto(dest, "xNome") + "  CNPJ/CPF " + Texto(dest, "CNPJ") + Texto(dest, "CPF") + Texto(dest, "idEstrangeiro"),
                "ITENS:"
            };
            foreach (XElement prod in nota.Descendants().Where(e => e.Name.LocalName == "prod"))
                l.Add("  " + Texto(prod, "cProd") + " " + Texto(prod, "xProd") + "  " + Texto(prod, "qCom") + " " + Texto(prod, "uCom")
                    + " x " + Valor(Texto(prod, "vUnCom")) + " = " + Valor(Texto(prod, "vProd")));
            l.Add("VALOR DOS PRODUTOS: " + Valor(Texto(tot, "vProd")) + "  DESCONTO: " + Valor(Texto(tot, "vDesc")) + "  FRETE: " + Valor(Texto(tot, "vFrete")));
            l.Add("VALOR TOTAL DA NOTA: " + Valor(Texto(tot, "vNF")));
            string nProt = prot != null ? Texto(prot, "nProt") + " " + Texto(prot, "dhRecbto") : protocolo;
            l.Add(string.IsNullOrWhiteSpace(nProt) ? "SEM PROTOCOLO DE AUTORIZAÇÃO" : "PROTOCOLO DE AUTORIZAÇÃO: " + nProt.Trim());
            return l;
        }
    }
}
