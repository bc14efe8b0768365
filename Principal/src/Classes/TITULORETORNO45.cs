/*
 * Holds one returned billing title as public auto-properties with no logic, so a caller sets each
 * value and reads it back unchanged. Codes and counts are int, amounts and percentages are
 * decimal, and dates and times are strings. The payer, guarantor, message and instruction parts
 * are separate object references, and every property starts at C#'s default for its type.
 */
using ACBrLib.Core;

namespace Principal.Classes
{
    public class TITULORETORNO45
    {
        /// <summary>
        /// An int with no range check; it starts at 0, so a stored 0 and a value never set look the
        /// same.
        /// </summary>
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
        /// <summary>
        /// Dates are strings, null until set and in no enforced format, so sorting them compares
        /// text rather than dates.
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
        public int DiasDeProtesto { get; set; }
        public string EspecieDoc { get; set; }
        public string EspecieMod { get; set; }
        public string EstadoTituloCobranca { get; set; }
        public string HoraBaixa { get; set; }
        /// <summary>
        /// Informativo, Instrucoes and Mensagem stay null until assigned, so check them before
        /// dereferencing.
        /// </summary>
        public Informativo Informativo { get; set; }
        /// <summary>
        /// These three strings sit beside the Instrucoes object, and nothing here keeps the two in
        /// step.
        /// </summary>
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
        /// <summary>
        /// These percentages and the amounts below are decimal, so a fractional figure is stored as
        /// it is sent.
        /// </summary>
        public decimal PercentualMaxPagamento { get; set; }
        public decimal PercentualMinPagamento { get; set; }
        public decimal PercentualMulta { get; set; }
        public int QtdePagamentoParcial { get; set; }
        public int QtdeParcelas { get; set; }
        /// <summary>
        /// Null until assigned; its type is Sacado45, matching this class's number, and
        /// SacadoAvalista45 below follows the same pattern.
        /// </summary>
        public Sacado45 Sacado45 { get; set; }
        public SacadoAvalista45 SacadoAvalista45 { get; set; }
        public string SeuNumero { get; set; }
        public int TipoDiasProtesto { get; set; }
        public int TipoPagamento { get; set; }
        public string Tx_ID { get; set; }
        public string URL { get; set; }
        public string UsoBanco { get; set; }
        /// <summary>
        /// Amounts start at 0m, so zero may be a real zero or a value never set.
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
        public string Vencimento { get; set; }
        /// <summary>
        /// emv, Tx_ID and url_Pix are plain strings stored as given; nothing here links them to
        /// URL.
        /// </summary>
        public string emv { get; set; }
        public string url_Pix { get; set; }
    }
}
