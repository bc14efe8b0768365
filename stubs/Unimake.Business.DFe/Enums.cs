// Stands in for Unimake.Business.DFe (the client of the SEFAZ fiscal web services). SEFAZ is a
// government server that cannot be reached from here: each service builds the request XML from the
// object the code filled, and Sefaz (Sefaz.cs) answers it from that XML as the authority would.
using System.Security.Cryptography.X509Certificates;

namespace Unimake.Business.DFe.Servicos
{
    public enum TipoDFe { NFe = 0, NFCe = 1, CTe = 2, MDFe = 4, CCG = 10 }

    public enum TipoEmissao { Normal = 1, ContingenciaFSIA = 5, ContingenciaOffLine = 9 }

    public enum TipoAmbiente { Producao = 1, Homologacao = 2 }

    public enum ModeloDFe { NFe = 55, NFCe = 65 }

    public enum UFBrasil
    {
        RO = 11, AC = 12, AM = 13, RR = 14, PA = 15, AP = 16, TO = 17,
        MA = 21, PI = 22, CE = 23, RN = 24, PB = 25, PE = 26, AL = 27, SE = 28, BA = 29,
        MG = 31, ES = 32, RJ = 33, SP = 35,
        PR = 41, SC = 42, RS = 43,
        MS = 50, MT = 51, GO = 52, DF = 53,
        AN = 91,
    }

    public enum TipoEventoNFe
    {
        CartaCorrecao = 110110,
        Cancelar = 110111,
        ManifestacaoConfirmacaoOperacao = 210200,
        ManifestacaoCienciaOperacao = 210210,
        ManifestacaoDesconhecimentoOperacao = 210220,
        ManifestacaoOperacaoNaoRealizada = 210240,
    }

    public class Configuracao
    {
        public TipoDFe TipoDFe { get; set; }
        public TipoEmissao TipoEmissao { get; set; } = TipoEmissao.Normal;
        public X509Certificate2 CertificadoDigital { get; set; }
    }
}

// Namespaces the code names in `using` lines only.
namespace Unimake.Business.DFe { internal static class NamespaceMarker { } }
namespace Unimake.Business.DFe.Security { internal static class NamespaceMarker { } }
namespace Unimake.Business.DFe.Utility { internal static class NamespaceMarker { } }
namespace Unimake.Business.DFe.Xml { internal static class NamespaceMarker { } }
namespace Unimake.Business.DFe.Servicos.MDFe { internal static class NamespaceMarker { } }
namespace Unimake.Business.DFe.Servicos.NF3e { internal static class NamespaceMarker { } }
namespace Unimake.Business.Security { /// <summary>The certificate lookup as the DFe package offers it under this namespace.</summary>
    public class CertificadoDigital : Unimake.Security.Platform.CertificadoDigital { } }
namespace Unimake.DFe.Utility { internal static class NamespaceMarker { } }
namespace Unimake.Utils { internal static class NamespaceMarker { } }
namespace Unimake.Dfe.Utility { public static class Extension { } }
