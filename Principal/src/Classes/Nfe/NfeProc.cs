/*
 * Maps an authorized NF-e XML file onto nested classes that XmlSerializer fills. The nfeProc root
 * holds the note (NFe/infNFe) and its protocol (protNFe/infProt), and infNFe branches into the
 * header, issuer, items, totals and billing. Each property binds to the child element of the same
 * name, so names and letter case must match the XML exactly. Mapped elements that a file lacks
 * stay null, and lists stay empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Principal.Classes.Nfe
{
    /// <summary>
    /// An authorized NF-e file (nfeProc: the note and its authorization protocol), as the goods
    /// receipt reads it. Values stay as the text the XML carries.
    /// </summary>
    [XmlRoot("nfeProc", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class NfeProc
    {
        /// <summary>
        /// The note and its protocol are siblings under nfeProc. Deserializing a file whose root is
        /// not nfeProc in this namespace throws an exception rather than giving an empty object.
        /// </summary>
        [XmlElement("NFe")] public TNFe NFe { get; set; }
        [XmlElement("protNFe")] public TProtNFe ProtNFe { get; set; }

        public class TNFe
        {
            [XmlElement("infNFe")] public TInfNFe InfNFe { get; set; }
        }

        public class TInfNFe
        {
            public Ide ide { get; set; }
            public Emit emit { get; set; }
            /// <summary>
            /// XmlElement on the list makes each det repeated directly under infNFe one entry, with
            /// no wrapping element. A note with three items yields three Det objects, and the
            /// initializer keeps the list non-null when there are none.
            /// </summary>
            [XmlElement("det")] public List<Det> dets { get; set; } = new List<Det>();
            public Total total { get; set; }
            public Cobr cobr { get; set; }
        }

        public class Ide
        {
            public string serie { get; set; }
            public string nNF { get; set; }
        }

        public class Emit
        {
            public string CNPJ { get; set; }
            public string xNome { get; set; }
            public string xFant { get; set; }
            public EnderEmit enderEmit { get; set; }
            public string IE { get; set; }
        }

        public class EnderEmit
        {
            public string xLgr { get; set; }
            public string nro { get; set; }
            public string xBairro { get; set; }
            public string xMun { get; set; }
            public string UF { get; set; }
            public string CEP { get; set; }
        }

        public class Det
        {
            /// <summary>
            /// The item number comes from the attribute on det (det nItem="1"). It is the only
            /// attribute this mapping reads.
            /// </summary>
            [XmlAttribute] public string nItem { get; set; }
            public Prod prod { get; set; }
            public Imposto imposto { get; set; }
        }

        public class Prod
        {
            public string cProd { get; set; }
            public string cEAN { get; set; }
            public string xProd { get; set; }
            public string NCM { get; set; }
            public string CEST { get; set; }
            public string CFOP { get; set; }
            public string uCom { get; set; }
            /// <summary>
            /// Quantities and amounts stay as the XML text, which uses a dot as the decimal
            /// separator (for example "12.5000").
            /// </summary>
            public string qCom { get; set; }
            public string vUnCom { get; set; }
            public string vProd { get; set; }
            public string vDesc { get; set; }
            public string vOutro { get; set; }
        }

        public class Imposto
        {
            public TICMS ICMS { get; set; }
            public TIPI IPI { get; set; }
        }

        public class TICMS
        {
            /// <summary>
            /// Only the groups named here are bound. A note carries one ICMS group per item, so at
            /// most one of these is set. An item under any other group leaves all eight null.
            /// </summary>
            public GrupoICMS ICMS00 { get; set; }
            public GrupoICMS ICMS10 { get; set; }
            public GrupoICMS ICMS20 { get; set; }
            public GrupoICMS ICMS30 { get; set; }
            public GrupoICMS ICMS40 { get; set; }
            public GrupoICMS ICMS60 { get; set; }
            public GrupoICMS ICMS70 { get; set; }
            public GrupoICMS ICMSSN102 { get; set; }
        }

        /// <summary>One ICMS group (ICMS00, ICMS10, …): each carries the fields of its kind.</summary>
        public class GrupoICMS
        {
            public string CST { get; set; }
            /// <summary>
            /// Normal-regime groups fill CST and the ICMSSN102 group fills CSOSN, so for a given
            /// item one of the two is empty.
            /// </summary>
            public string CSOSN { get; set; }
            public string vBC { get; set; }
            public string vICMS { get; set; }
            public string vICMSST { get; set; }
            public string vFCPST { get; set; }
        }

        public class TIPI
        {
            public TIPITrib IPITrib { get; set; }
        }

        public class TIPITrib
        {
            public string vBC { get; set; }
            public string vIPI { get; set; }
        }

        public class Total
        {
            public TICMSTot ICMSTot { get; set; }
        }

        public class TICMSTot
        {
            public string vST { get; set; }
            public string vIPI { get; set; }
            public string vOutro { get; set; }
            public string vNF { get; set; }
        }

        public class Cobr
        {
            /// <summary>
            /// Each dup under cobr is one installment. A note without billing leaves cobr itself
            /// null.
            /// </summary>
            [XmlElement("dup")] public List<Dup> dup { get; set; } = new List<Dup>();
        }

        public class Dup
        {
            public string nDup { get; set; }
            public string dVenc { get; set; }
            public string vDup { get; set; }
        }

        public class TProtNFe
        {
            [XmlElement("infProt")] public TInfProt InfProt { get; set; }
        }

        public class TInfProt
        {
            public string chNFe { get; set; }
            public string nProt { get; set; }
        }
    }
}
