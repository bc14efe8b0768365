/*
 * Three mutable classes each hold one returned record as plain properties, with no methods,
 * constructors or validation of their own. All three carry the same set of members and differ only
 * in the types of the two payer properties: Sacado32/SacadoAvalista32, Sacado35/SacadoAvalista35
 * and Sacado36/SacadoAvalista36. Callers fill them by setting properties one at a time, and the
 * classes enforce no order, no required fields and no consistency between fields. Until a property
 * is set it holds its type default: null for strings and nested objects, 0 for int and decimal,
 * and false for bool.
 */
using ACBrLib.Boleto;
using Principal.Classes;
using Principal.Entidades;
using Principal.Funcoes;
using Principal.Properties;
using System.Security.Cryptography;
using System.Windows.Forms;
using ACBrLib;
using Microsoft.Web.WebView2.WinForms;

namespace Principal.Classes
{
    //Retorno NOSSO NUMERO
    public class TITULORETORNO32
    {
        /// <summary>
        /// Code members such as Aceite, CaracTitulo and the Codigo ints are plain int with no enum
        /// behind them, so any integer is accepted. An unset one reads as 0, which cannot be told
        /// apart from an explicit 0.
        /// </summary>
        public int Aceite { get; set; }
        public int CaracTitulo { get; set; }
        /// <summary>
        /// Carteira is held as text and CarteiraEnvio as an int, and nothing here converts one into
        /// the other or keeps them equal.
        /// </summary>
        public string Carteira { get; set; }
        public int CarteiraEnvio { get; set; }
        public string CodBarras { get; set; }
        public string CodigoCanalTituloCobranca { get; set; }
        public int CodigoDesconto { get; set; }
        public string CodigoEstadoTituloCobranca { get; set; }
        public string CodigoMora { get; set; }
        public int CodigoMoraJuros { get; set; }
        public int CodigoMulta { get; set; }
        public int CodigoNegativacao { get; set; }
        /// <summary>
        /// Every Data member, along with HoraBaixa and Vencimento, is a string rather than a
        /// DateTime. No format is parsed or checked, so an empty or malformed value passes through
        /// unchanged and readers must parse it themselves.
        /// </summary>
        public string DataAbatimento { get; set; }
        public string DataBaixa { get; set; }
        public string DataCredito { get; set; }
        public string DataDesconto { get; set; }
        public string DataDesconto2 { get; set; }
        public string DataDocumento { get; set; }
        public string DataLimitePagto { get; set; }
        public string DataMoraJuros { get; set; }
        public string DataMovimento { get; set; }
        public string DataMulta { get; set; }
        public string DataProcessamento { get; set; }
        public string DataProtesto { get; set; }
        /// <summary>
        /// DiasDeProtesto is a count stored separately from DataProtesto and TipoDiasProtesto, and
        /// the class does not derive any of them from the others.
        /// </summary>
        public int DiasDeProtesto { get; set; }
        public string EspecieDoc { get; set; }
        public string EspecieMod { get; set; }
        public string EstadoTituloCobranca { get; set; }
        public string HoraBaixa { get; set; }
        /// <summary>
        /// Informativo, Instrucoes and Mensagem are nested objects that stay null until assigned,
        /// so check them before reading their members. The separate Instrucao1 to Instrucao3
        /// strings are not linked to Instrucoes.
        /// </summary>
        public Informativo Informativo { get; set; }
        public string Instrucao1 { get; set; }
        public string Instrucao2 { get; set; }
        public string Instrucao3 { get; set; }
        public Instrucoes Instrucoes { get; set; }
        public string LinhaDig { get; set; }
        public Mensagem Mensagem { get; set; }
        /// <summary>
        /// MultaValorFixo is a flag that sits next to PercentualMulta and CodigoMulta, and the
        /// class never reads or combines them.
        /// </summary>
        public bool MultaValorFixo { get; set; }
        /// <summary>
        /// NossoNumero and its correspondent are text, so leading zeros in a value such as 000123
        /// survive instead of collapsing to 123 as an int would.
        /// </summary>
        public string NossoNumero { get; set; }
        public string NossoNumeroCorrespondente { get; set; }
        public string NumeroDocumento { get; set; }
        public int Parcela { get; set; }
        /// <summary>
        /// Percentages are decimal as well, so a rate such as 2.5 is held as sent.
        /// </summary>
        public decimal PercentualMaxPagamento { get; set; }
        /// <summary>
        /// The minimum and maximum pairs for percentage and amount are independent fields, and the
        /// class does not compare them, so a minimum above its maximum is stored as given.
        /// </summary>
        public decimal PercentualMinPagamento { get; set; }
        public decimal PercentualMulta { get; set; }
        /// <summary>
        /// Parcela, QtdeParcelas and QtdePagamentoParcial are unrelated ints here. For example,
        /// Parcela 3 with QtdeParcelas 2 is kept as is.
        /// </summary>
        public int QtdePagamentoParcial { get; set; }
        public int QtdeParcelas { get; set; }
        /// <summary>
        /// Only these two payer members change type between the three classes. Both stay null until
        /// assigned.
        /// </summary>
        public Sacado32 Sacado32 { get; set; }
        public SacadoAvalista32 SacadoAvalista32 { get; set; }
        public string SeuNumero { get; set; }
        public int TipoDiasProtesto { get; set; }
        public int TipoPagamento { get; set; }
        /// <summary>
        /// Tx_ID, URL, emv and url_Pix are free text with no length or format check. Their spelling
        /// differs from the other members, so any mapping by name must match these exact names.
        /// </summary>
        public string Tx_ID { get; set; }
        public string URL { get; set; }
        public string UsoBanco { get; set; }
        /// <summary>
        /// Amounts are decimal, so a value such as 10.50 keeps its cents.
        /// </summary>
        public decimal ValorAbatimento { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorDesconto2 { get; set; }
        public decimal ValorDespesaCobranca { get; set; }
        /// <summary>
        /// No amount is computed from the others. For example, ValorDocumento 100.00 with
        /// ValorDesconto 5.00 leaves ValorPago at 0 until it is set explicitly.
        /// </summary>
        public decimal ValorDocumento { get; set; }
        public decimal ValorIOF { get; set; }
        public decimal ValorMaxPagamento { get; set; }
        public decimal ValorMinPagamento { get; set; }
        public decimal ValorMoraJuros { get; set; }
        public decimal ValorOutrasDespesas { get; set; }
        public decimal ValorOutrosCreditos { get; set; }
        public decimal ValorPago { get; set; }
        public decimal ValorRecebido { get; set; }
        /// <summary>
        /// Because Vencimento is a string, sorting on it compares text, which matches date order
        /// only when the stored format puts the year first.
        /// </summary>
        public string Vencimento { get; set; }
        public string emv { get; set; }
        public string url_Pix { get; set; }
    }
    /// <summary>
    /// TITULORETORNO35 repeats the members of TITULORETORNO32 but types its payer members as
    /// Sacado35 and SacadoAvalista35. No base class or interface is declared, so code written for
    /// one class cannot accept another without copying each property across.
    /// </summary>
    public class TITULORETORNO35
    {
        public int Aceite { get; set; }
        public int CaracTitulo { get; set; }
        public string Carteira { get; set; }
        public int CarteiraEnvio { get; set; }
        public string CodBarras { get; set; }
        public string CodigoCanalTituloCobranca { get; set; }
        public int CodigoDesconto { get; set; }
        public string CodigoEstadoTituloCobranca { get; set; }
        public string CodigoMora { get; set; }
        public int CodigoMoraJuros { get; set; }
        public int CodigoMulta { get; set; }
        public int CodigoNegativacao { get; set; }
        public string DataAbatimento { get; set; }
        public string DataBaixa { get; set; }
        public string DataCredito { get; set; }
        public string DataDesconto { get; set; }
        public string DataDesconto2 { get; set; }
        public string DataDocumento { get; set; }
        public string DataLimitePagto { get; set; }
        public string DataMoraJuros { get; set; }
        public string DataMovimento { get; set; }
        public string DataMulta { get; set; }
        public string DataProcessamento { get; set; }
        public string DataProtesto { get; set; }
        /// <summary>
        /// As in TITULORETORNO32, protest days, protest date and protest day type are stored
        /// independently, with no derivation between them.
        /// </summary>
        public int DiasDeProtesto { get; set; }
        public string EspecieDoc { get; set; }
        public string EspecieMod { get; set; }
        public string EstadoTituloCobranca { get; set; }
        public string HoraBaixa { get; set; }
        public Informativo Informativo { get; set; }
        public string Instrucao1 { get; set; }
        public string Instrucao2 { get; set; }
        public string Instrucao3 { get; set; }
        public Instrucoes Instrucoes { get; set; }
        public string LinhaDig { get; set; }
        public Mensagem Mensagem { get; set; }
        public bool MultaValorFixo { get; set; }
        public string NossoNumero { get; set; }
        public string NossoNumeroCorrespondente { get; set; }
        public string NumeroDocumento { get; set; }
        public int Parcela { get; set; }
        public decimal PercentualMaxPagamento { get; set; }
        public decimal PercentualMinPagamento { get; set; }
        public decimal PercentualMulta { get; set; }
        public int QtdePagamentoParcial { get; set; }
        public int QtdeParcelas { get; set; }
        /// <summary>
        /// These two are the only members whose types differ from TITULORETORNO32, and both are
        /// null until assigned.
        /// </summary>
        public Sacado35 Sacado35 { get; set; }
        public SacadoAvalista35 SacadoAvalista35 { get; set; }
        public string SeuNumero { get; set; }
        public int TipoDiasProtesto { get; set; }
        public int TipoPagamento { get; set; }
        public string Tx_ID { get; set; }
        public string URL { get; set; }
        public string UsoBanco { get; set; }
        /// <summary>
        /// Amounts are decimal here too. Discounts, fees and paid or received values are kept side
        /// by side, and none is calculated from the others.
        /// </summary>
        public decimal ValorAbatimento { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorDesconto2 { get; set; }
        public decimal ValorDespesaCobranca { get; set; }
        public decimal ValorDocumento { get; set; }
        public decimal ValorIOF { get; set; }
        public decimal ValorMaxPagamento { get; set; }
        public decimal ValorMinPagamento { get; set; }
        public decimal ValorMoraJuros { get; set; }
        public decimal ValorOutrasDespesas { get; set; }
        public decimal ValorOutrosCreditos { get; set; }
        public decimal ValorPago { get; set; }
        public decimal ValorRecebido { get; set; }
        /// <summary>
        /// Vencimento is again unparsed text, so any date comparison needs parsing first.
        /// </summary>
        public string Vencimento { get; set; }
        public string emv { get; set; }
        public string url_Pix { get; set; }
    }
    /// <summary>
    /// TITULORETORNO36 has the same member set once more, with Sacado36 and SacadoAvalista36 as its
    /// payer types. A change to a shared member has to be made in all three classes to keep them
    /// aligned.
    /// </summary>
    public class TITULORETORNO36
    {
        public int Aceite { get; set; }
        public int CaracTitulo { get; set; }
        public string Carteira { get; set; }
        public int CarteiraEnvio { get; set; }
        public string CodBarras { get; set; }
        public string CodigoCanalTituloCobranca { get; set; }
        public int CodigoDesconto { get; set; }
        public string CodigoEstadoTituloCobranca { get; set; }
        public string CodigoMora { get; set; }
        public int CodigoMoraJuros { get; set; }
        public int CodigoMulta { get; set; }
        public int CodigoNegativacao { get; set; }
        public string DataAbatimento { get; set; }
        public string DataBaixa { get; set; }
        public string DataCredito { get; set; }
        public string DataDesconto { get; set; }
        public string DataDesconto2 { get; set; }
        public string DataDocumento { get; set; }
        public string DataLimitePagto { get; set; }
        public string DataMoraJuros { get; set; }
        public string DataMovimento { get; set; }
        public string DataMulta { get; set; }
        public string DataProcessamento { get; set; }
        public string DataProtesto { get; set; }
        /// <summary>
        /// Protest count, type and date are independent values here as well.
        /// </summary>
        public int DiasDeProtesto { get; set; }
        public string EspecieDoc { get; set; }
        public string EspecieMod { get; set; }
        public string EstadoTituloCobranca { get; set; }
        public string HoraBaixa { get; set; }
        public Informativo Informativo { get; set; }
        public string Instrucao1 { get; set; }
        public string Instrucao2 { get; set; }
        public string Instrucao3 { get; set; }
        public Instrucoes Instrucoes { get; set; }
        public string LinhaDig { get; set; }
        public Mensagem Mensagem { get; set; }
        public bool MultaValorFixo { get; set; }
        public string NossoNumero { get; set; }
        public string NossoNumeroCorrespondente { get; set; }
        public string NumeroDocumento { get; set; }
        public int Parcela { get; set; }
        public decimal PercentualMaxPagamento { get; set; }
        public decimal PercentualMinPagamento { get; set; }
        public decimal PercentualMulta { get; set; }
        public int QtdePagamentoParcial { get; set; }
        public int QtdeParcelas { get; set; }
        /// <summary>
        /// These are the only members typed differently from the other two classes, and they start
        /// as null.
        /// </summary>
        public Sacado36 Sacado36 { get; set; }
        public SacadoAvalista36 SacadoAvalista36 { get; set; }
        public string SeuNumero { get; set; }
        public int TipoDiasProtesto { get; set; }
        public int TipoPagamento { get; set; }
        public string Tx_ID { get; set; }
        public string URL { get; set; }
        public string UsoBanco { get; set; }
        public decimal ValorAbatimento { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorDesconto2 { get; set; }
        public decimal ValorDespesaCobranca { get; set; }
        public decimal ValorDocumento { get; set; }
        public decimal ValorIOF { get; set; }
        public decimal ValorMaxPagamento { get; set; }
        public decimal ValorMinPagamento { get; set; }
        public decimal ValorMoraJuros { get; set; }
        public decimal ValorOutrasDespesas { get; set; }
        public decimal ValorOutrosCreditos { get; set; }
        /// <summary>
        /// ValorPago and ValorRecebido are separate fields, so recording one does not fill the
        /// other.
        /// </summary>
        public decimal ValorPago { get; set; }
        public decimal ValorRecebido { get; set; }
        /// <summary>
        /// Vencimento and the other date members of this class are text as well, with no parsing or
        /// validation.
        /// </summary>
        public string Vencimento { get; set; }
        public string emv { get; set; }
        public string url_Pix { get; set; }
    }
}
