// Stands in for pix_payload_generator.net: builds the PIX "BR Code" (the EMV QR code payload of
// Banco Central's PIX) from a charge, a transaction id and the merchant. The format is written here:
// ID/length/value fields, the PIX merchant account template (GUI br.gov.bcb.pix, key, message),
// and the CRC16-CCITT (polynomial 0x1021, initial 0xFFFF) of the whole text as the last field.
using System;
using System.Globalization;
using System.Text;
using pix_payload_generator.net.Models.PayloadModels;

namespace pix_payload_generator.net.Models.CobrancaModels
{
    public class Valor
    {
        /// <summary>Amount with a dot as decimal separator, e.g. "12.34".</summary>
        public string Original { get; set; }
    }

    public class Cobranca
    {
        public Cobranca(string chave) { Chave = chave; }

        public string Chave { get; set; }
        public string SolicitacaoPagador { get; set; }
        public Valor Valor { get; set; }

        public Payload ToPayload(string txid, Merchant merchant)
        {
            return new Payload(this, txid, merchant);
        }
    }
}

namespace pix_payload_generator.net.Models.PayloadModels
{
    using pix_payload_generator.net.Models.CobrancaModels;

    public class Merchant
    {
        public Merchant(string name, string city) { Name = name; City = city; }

        public string Name { get; set; }
        public string City { get; set; }
    }

    public class Payload
    {
        readonly Cobranca cobranca;
        readonly string txid;
        readonly Merchant merchant;

        public Payload(Cobranca cobranca, string txid, Merchant merchant)
        {
            this.cobranca = cobranca;
            this.txid = txid;
            this.merchant = merchant;
        }

        public string GenerateStringToQrCode()
        {
            if (string.IsNullOrWhiteSpace(cobranca.Chave))
                throw new ArgumentException("PIX key is required");

            string account = Field("00", "br.gov.bcb.pix") + Field("01", cobranca.Chave.Trim());
            string message = Plain(cobranca.SolicitacaoPagador, 72 - account.Length - 4);
            if (message.Length > 0)
                account += Field("02", message);

            var sb = new StringBuilder();
            sb.Append(Field("00", "01"));
            sb.Append(Field("26", account));
            sb.Append(Field("52", "0000"));
            sb.Append(Field("53", "986"));
            string amount = cobranca.Valor?.Original;
            if (!string.IsNullOrWhiteSpace(amount))
                sb.Append(Field("54", decimal.Parse(amount.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture)));
            sb.Append(Field("58", "BR"));
            sb.Append(Field("59", Plain(merchant.Name, 25)));
            sb.Append(Field("60", Plain(merchant.City, 15)));
            string id = new string(((txid ?? "").Trim()).ToCharArray(), 0, Math.Min(25, (txid ?? "").Trim().Length));
            sb.Append(Field("62", Field("05", id.Length == 0 ? "***" : id)));
            sb.Append("6304");
            sb.Append(Crc16(sb.ToString()).ToString("X4"));
            return sb.ToString();
        }

        static string Field(string id, string value)
        {
            if (value.Length > 99)
                throw new ArgumentException("field " + id + " longer than 99 characters");
            return id + value.Length.ToString("00") + value;
        }

        // The BR Code takes plain ASCII: accents are dropped and the text cut to the field's size.
        static string Plain(string text, int max)
        {
            if (string.IsNullOrEmpty(text) || max <= 0) return "";
            var sb = new StringBuilder();
            foreach (char c in text.Normalize(NormalizationForm.FormD))
                if (c >= 32 && c < 127) sb.Append(c);
            string s = sb.ToString().Trim();
            return s.Length > max ? s.Substring(0, max) : s;
        }

        public static ushort Crc16(string text)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in Encoding.ASCII.GetBytes(text))
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }
}

namespace pix_payload_generator.net { internal static class NamespaceMarker { } }
