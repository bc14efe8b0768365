// Stands in for Unimake.Unidanfe, the front end of the UniDANFE program (a Windows executable) that
// prints the DANFE of an NF-e XML, shows its configuration screen and sends e-mails. Here the DANFE
// is a PDF of the XML's key fields (iTextSharp.LGPLv2.Core), written beside the XML file or under
// Unidanfe/PDF in the program folder; "Imprimir" hands it to the system's `lp` queue; e-mails are
// written as .eml files under Unidanfe/Email (no mail server is reached). The configuration screen
// is a plain dialog naming those folders.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Unimake.Unidanfe.Configurations;

namespace Unimake.Unidanfe.Configurations
{
    public class UnidanfeConfiguration
    {
        /// <summary>Path of the XML file, or the XML text itself.</summary>
        public string Arquivo { get; set; }
        public bool Visualizar { get; set; }
        public bool Imprimir { get; set; }
        public bool EnviaEmail { get; set; }
        public bool Cancelada { get; set; }
        public string Configuracao { get; set; }
        public string Logotipo { get; set; }
        public string Email { get; set; }
        public string EmailCC { get; set; }
        public string EmailCCO { get; set; }
        public string Impressora { get; set; }
        public int Copias { get; set; } = 1;
        public List<string> Destinatarios { get; set; } = new List<string>();
        public List<string> Anexos { get; set; } = new List<string>();
        public string Assunto { get; set; }
        public string Texto { get; set; }
    }
}

namespace Unimake.Unidanfe
{
    public static class UnidanfeServices
    {
        static readonly List<UnidanfeConfiguration> fila = new List<UnidanfeConfiguration>();

        public static string Pasta => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Unidanfe");

        /// <summary>Makes the DANFE PDF of the XML and prints, shows or e-mails it as asked. Returns the PDF path.</summary>
        public static string Execute(UnidanfeConfiguration config)
        {
            if (string.IsNullOrWhiteSpace(config?.Arquivo))
                throw new ArgumentException("Arquivo XML não informado.");
            bool arquivo = !config.Arquivo.TrimStart().StartsWith("<");
            if (arquivo && !File.Exists(config.Arquivo))
                throw new FileNotFoundException("Arquivo XML não encontrado.", config.Arquivo);
            XElement xml = XElement.Parse(arquivo ? File.ReadAllText(config.Arquivo) : config.Arquivo);

            string chave = Campo(xml, "chNFe");
            if (chave == "") chave = ((string)xml.Descendants().FirstOrDefault(e => e.Name.LocalName == "infNFe")?.Attribute("Id") ?? "").Replace("NFe", "");
            string pdf = arquivo
                ? Path.ChangeExtension(config.Arquivo, ".pdf")
                : Path.Combine(Pasta, "PDF", (chave == "" ? DateTime.Now.ToString("yyyyMMddHHmmssfff") : chave) + "-" + xml.Name.LocalName + ".pdf");
            Directory.CreateDirectory(Path.GetDirectoryName(pdf));
            Gerar(xml, chave, config, pdf);

            if (config.Imprimir)
                Rodar("lp", (string.IsNullOrEmpty(config.Impressora) ? "" : "-d \"" + config.Impressora + "\" ") + "-n " + Math.Max(1, config.Copias) + " \"" + pdf + "\"");
            if (config.Visualizar)
                Rodar("xdg-open", "\"" + pdf + "\"");
            if (config.EnviaEmail)
            {
                var anexos = new List<string> { pdf };
                string xmlAnexo = arquivo ? config.Arquivo : Path.ChangeExtension(pdf, ".xml");
                if (!arquivo) File.WriteAllText(xmlAnexo, config.Arquivo);
                anexos.Add(xmlAnexo);
                Eml(new[] { config.Email }, Lista(config.EmailCC), Lista(config.EmailCCO),
                    "Documento fiscal " + chave, "Segue em anexo o documento fiscal de chave " + chave + ".", anexos);
            }
            return pdf;
        }

        public static void EnviarEmail(UnidanfeConfiguration config)
        {
            lock (fila) fila.Add(config);
        }

        /// <summary>Sends the e-mails queued by EnviarEmail (each written as an .eml file).</summary>
        public static void DisparaEmail()
        {
            UnidanfeConfiguration[] envio;
            lock (fila) { envio = fila.ToArray(); fila.Clear(); }
            foreach (var c in envio)
                Eml(c.Destinatarios ?? new List<string>(), Lista(c.EmailCC), Lista(c.EmailCCO), c.Assunto, c.Texto, c.Anexos ?? new List<string>());
        }

        public static void ShowConfigurationScreen()
        {
            using (var f = new Form { Text = "UniDANFE - Configurações", ClientSize = new Size(520, 130), StartPosition = FormStartPosition.CenterScreen, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false })
            {
                f.Controls.Add(new Label { Left = 12, Top = 12, Width = 496, Height = 70, Text =
                    "DANFE em PDF: ao lado do XML, ou em " + Path.Combine(Pasta, "PDF") + Environment.NewLine +
                    "Impressão: fila padrão do sistema (lp)" + Environment.NewLine +
                    "E-mails (.eml): " + Path.Combine(Pasta, "Email") });
                var ok = new Button { Text = "OK", Left = 430, Top = 92, DialogResult = DialogResult.OK };
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                f.ShowDialog();
            }
        }

        static IEnumerable<string> Lista(string s) => (s ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim());

        static string Campo(XElement xml, string nome) => xml.Descendants().FirstOrDefault(e => e.Name.LocalName == nome)?.Value ?? "";

        static string Campo(XElement xml, string pai, string nome) =>
            xml.Descendants().FirstOrDefault(e => e.Name.LocalName == pai)?.Elements().FirstOrDefault(e => e.Name.LocalName == nome)?.Value ?? "";

        static void Gerar(XElement xml, string chave, UnidanfeConfiguration config, string caminho)
        {
            var titulo = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 12);
            var normal = FontFactory.GetFont(FontFactory.HELVETICA, 8);
            var negrito = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 8);
            using (var fs = new FileStream(caminho, FileMode.Create))
            {
                var doc = new Document(PageSize.A4, 28, 28, 28, 28);
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                if (!string.IsNullOrEmpty(config.Logotipo) && File.Exists(config.Logotipo))
                {
                    var logo = iTextSharp.text.Image.GetInstance(File.ReadAllBytes(config.Logotipo));
                    logo.ScaleToFit(120, 60);
                    doc.Add(logo);
                }
                bool evento = xml.Name.LocalName.IndexOf("evento", StringComparison.OrdinalIgnoreCase) >= 0;
                string nome = evento ? (Campo(xml, "detEvento", "descEvento") is string d && d != "" ? d : "Evento") : "DANFE";
                doc.Add(new Paragraph(nome + (string.IsNullOrEmpty(config.Configuracao) ? "" : " (" + config.Configuracao + ")"), titulo));
                if (config.Cancelada)
                    doc.Add(new Paragraph("NF-e CANCELADA", titulo));

                var t = new PdfPTable(2) { WidthPercentage = 100, SpacingBefore = 8 };
                t.SetWidths(new float[] { 1, 3 });
                void Linha(string rotulo, string valor) { if (valor != "") { t.AddCell(new Phrase(rotulo, negrito)); t.AddCell(new Phrase(valor, normal)); } }
                Linha("Chave de acesso", chave);
                Linha("Número / Série", (Campo(xml, "ide", "nNF") + " / " + Campo(xml, "ide", "serie")).Trim(' ', '/'));
                Linha("Emissão", Campo(xml, "ide", "dhEmi"));
                Linha("Natureza da operação", Campo(xml, "ide", "natOp"));
                Linha("Emitente", (Campo(xml, "emit", "xNome") + "  " + Campo(xml, "emit", "CNPJ") + Campo(xml, "emit", "CPF")).Trim());
                Linha("Destinatário", (Campo(xml, "dest", "xNome") + "  " + Campo(xml, "dest", "CNPJ") + Campo(xml, "dest", "CPF")).Trim());
                Linha("Valor total", Campo(xml, "ICMSTot", "vNF"));
                Linha("Evento", Campo(xml, "tpEvento"));
                Linha("Correção", Campo(xml, "xCorrecao"));
                Linha("Justificativa", Campo(xml, "xJust"));
                Linha("Protocolo", (Campo(xml, "nProt") + "  " + Campo(xml, "dhRecbto") + Campo(xml, "dhRegEvento")).Trim());
                doc.Add(t);

                var itens = xml.Descendants().Where(e => e.Name.LocalName == "det").ToList();
                if (itens.Count > 0)
                {
                    var p = new PdfPTable(6) { WidthPercentage = 100, SpacingBefore = 10 };
                    p.SetWidths(new float[] { 1.2f, 4, 1, 0.7f, 1.2f, 1.2f });
                    foreach (var h in new[] { "Código", "Descrição", "Qtd", "Un", "V. unit.", "V. total" })
                        p.AddCell(new Phrase(h, negrito));
                    foreach (var det in itens)
                        foreach (var c in new[] { "cProd", "xProd", "qCom", "uCom", "vUnCom", "vProd" })
                            p.AddCell(new Phrase(Campo(det, "prod", c), normal));
                    doc.Add(p);
                }
                doc.Close();
            }
        }

        static void Eml(IEnumerable<string> para, IEnumerable<string> cc, IEnumerable<string> cco, string assunto, string texto, IEnumerable<string> anexos)
        {
            string pasta = Path.Combine(Pasta, "Email");
            Directory.CreateDirectory(pasta);
            string limite = "=_" + Guid.NewGuid().ToString("N");
            var sb = new StringBuilder();
            sb.Append("To: ").Append(string.Join(", ", para.Where(x => !string.IsNullOrWhiteSpace(x)))).Append("\r\n");
            if (cc.Any()) sb.Append("Cc: ").Append(string.Join(", ", cc)).Append("\r\n");
            if (cco.Any()) sb.Append("Bcc: ").Append(string.Join(", ", cco)).Append("\r\n");
            sb.Append("Subject: =?utf-8?B?").Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(assunto ?? ""))).Append("?=\r\n");
            sb.Append("Date: ").Append(DateTime.Now.ToString("r", CultureInfo.InvariantCulture)).Append("\r\n");
            sb.Append("MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"").Append(limite).Append("\"\r\n\r\n");
            sb.Append("--").Append(limite).Append("\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n").Append(texto).Append("\r\n");
            foreach (var a in anexos.Where(File.Exists))
                sb.Append("--").Append(limite).Append("\r\nContent-Type: application/octet-stream; name=\"").Append(Path.GetFileName(a))
                  .Append("\"\r\nContent-Transfer-Encoding: base64\r\nContent-Disposition: attachment; filename=\"").Append(Path.GetFileName(a)).Append("\"\r\n\r\n")
                  .Append(Convert.ToBase64String(File.ReadAllBytes(a), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
            sb.Append("--").Append(limite).Append("--\r\n");
            File.WriteAllText(Path.Combine(pasta, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".eml"), sb.ToString());
        }

        static void Rodar(string programa, string argumentos)
        {
            try { Process.Start(new ProcessStartInfo(programa, argumentos) { UseShellExecute = false }); }
            catch (Exception e) { Console.WriteLine("[unidanfe] " + programa + ": " + e.Message); }
        }
    }
}

// Namespaces the code names in `using` lines only.
namespace Unimake.Unidanfe.Configuration { internal static class NamespaceMarker { } }
namespace Unimake.Unidanfe.Danfe { internal static class NamespaceMarker { } }
namespace Unimake.Unidanfe.Danfe.Base { internal static class NamespaceMarker { } }
namespace Unimake.Unidanfe.Danfe.DTO { internal static class NamespaceMarker { } }
namespace Unimake.Unidanfe.Pdf { internal static class NamespaceMarker { } }
namespace Unimake.Unidanfe.Ui.Wpf { internal static class NamespaceMarker { } }
namespace unimake.unidanfe { internal static class NamespaceMarker { } }
