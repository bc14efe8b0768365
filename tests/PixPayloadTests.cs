/*
 * Checks the Pix payload generator against the BR Code manual's static example. It then checks
 * that an amount and a transaction id appear as EMV fields, and that the final CRC equals
 * Payload.Crc16 over everything before it.
 */
using pix_payload_generator.net.Models.CobrancaModels;
using pix_payload_generator.net.Models.PayloadModels;
using Xunit;

namespace Tests;

public class PixPayloadTests
{
    [Fact]
    public void PayloadEstaticoSaiComoNoManualDoBrCodeEValorEntraComCrcRecalculado()
    {
        // The static example of Banco Central's BR Code manual, CRC 1D3D.
        var semValor = new Cobranca("123e4567-e12b-12d1-a456-426655440000")
            .ToPayload("***", new Merchant("Fulano de Tal", "BRASILIA")).GenerateStringToQrCode();
        Assert.Equal("00020126580014br.gov.bcb.pix0136123e4567-e12b-12d1-a456-4266554400005204000053039865802BR5913Fulano de Tal6008BRASILIA62070503***63041D3D", semValor);

        var comValor = new Cobranca("123e4567-e12b-12d1-a456-426655440000") { Valor = new Valor { Original = "12.5" } }
            .ToPayload("VENDA42", new Merchant("Fulano de Tal", "BRASILIA")).GenerateStringToQrCode();
        // Each EMV field is ID, two-digit length, then value. ID 54 with length 05 holds 12.50,
        // and ID 62 with length 11 wraps ID 05 with length 07 holding VENDA42.
        Assert.Contains("540512.50", comValor);
        Assert.Contains("62110507VENDA42", comValor);
        string corpo = comValor.Substring(0, comValor.Length - 4);
        // The checked body ends with the CRC field's own ID 63 and length 04, because the checksum
        // covers them as well.
        Assert.EndsWith("6304", corpo);
        Assert.Equal(Payload.Crc16(corpo).ToString("X4"), comValor.Substring(comValor.Length - 4));
    }
}
