// Stands in for ACBrLib (ACBrLib.Mail): sending e-mail. Send writes the message, with its
// addresses, subject, body and attachments, as an .eml file to ACBr/Outbox under the working
// directory instead of handing it to the SMTP server in Config.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Text;
using ACBrLib.Core;
using ACBrLib.Core.Mail;

namespace ACBrLib.Core.Mail
{
    public enum MailAttachmentDisposition
    {
        DispositionAttachment, DispositionInline
    }

    public class MailConfig
    {
        public string Nome { get; set; } = "";
        public string Conta { get; set; } = "";
        public string Servidor { get; set; } = "";
        public string Porta { get; set; } = "";
        public string Usuario { get; set; } = "";
        public string Senha { get; set; } = "";
        public bool SSL { get; set; }
        public bool TLS { get; set; }
    }

    /// <summary>Writes a message to the outbox folder as an .eml file.</summary>
    public static class Outbox
    {
        public static string Gravar(MailConfig config, IEnumerable<string> para, IEnumerable<string> copia, string assunto, string corpo, IEnumerable<KeyValuePair<string, string>> anexos)
        {
            using (MailMessage msg = new MailMessage())
            {
                string conta = string.IsNullOrWhiteSpace(config.Conta) ? config.Usuario : config.Conta;
                if (string.IsNullOrWhiteSpace(conta)) throw new ACBrException("Conta de e-mail do remetente não definida");
                msg.From = new MailAddress(conta, config.Nome ?? "");
                foreach (string p in para) msg.To.Add(p);
                foreach (string c in copia) msg.CC.Add(c);
                if (msg.To.Count == 0) throw new ACBrException("Nenhum destinatário informado");
                msg.Subject = assunto ?? "";
                msg.SubjectEncoding = Encoding.UTF8;
                msg.Body = corpo ?? "";
                msg.BodyEncoding = Encoding.UTF8;
                foreach (var anexo in anexos)
                {
                    // Opened as the program's FileStream wrote it, so that Mono's MONO_IOMAP finds a Windows path
                    // (File.Exists does not map it).
                    Attachment a;
                    try { a = new Attachment(anexo.Key); }
                    catch (IOException) { throw new ACBrException("Anexo não encontrado: " + anexo.Key); }
                    if (!string.IsNullOrEmpty(anexo.Value)) a.Name = anexo.Value;
                    msg.Attachments.Add(a);
                }
                string pasta = ACBrSaida.Pasta("Outbox");
                using (SmtpClient smtp = new SmtpClient())
                {
                    smtp.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                    smtp.PickupDirectoryLocation = pasta;
                    smtp.Send(msg);
                }
                return pasta;
            }
        }
    }
}

namespace ACBrLib.Mail
{
    public class ACBrMail : ACBrLibHandle
    {
        private readonly List<string> para = new List<string>();
        private readonly List<KeyValuePair<string, string>> anexos = new List<KeyValuePair<string, string>>();
        private string assunto = "";
        private string corpo = "";

        public ACBrMail(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt)
        {
        }

        public MailConfig Config { get; } = new MailConfig();

        protected override string Secao => "Email";

        protected override object ConfigObjeto => Config;

        public void Clear()
        {
            para.Clear();
            anexos.Clear();
            assunto = "";
            corpo = "";
        }

        public void SetSubject(string eSubject)
        {
            assunto = eSubject;
        }

        public void AddAddress(string eEmail, string eName = "")
        {
            para.Add(string.IsNullOrEmpty(eName) || eName == eEmail ? eEmail : new MailAddress(eEmail, eName).ToString());
        }

        public void AddAltBody(string eAltBody)
        {
            // The given text becomes the message's only body, whereas in ACBrLib AddAltBody sets
            // the alternative plain-text body.
            corpo = eAltBody;
        }

        public void AddAttachment(string eFileName, string eDescription, MailAttachmentDisposition disposition)
        {
            // The disposition is ignored here, so every file is added as an ordinary attachment.
            // ACBrLib uses the disposition to choose between inline and attachment.
            anexos.Add(new KeyValuePair<string, string>(eFileName, eDescription));
        }

        public void Send()
        {
            Outbox.Gravar(Config, para, new string[0], assunto, corpo, anexos);
        }
    }
}
