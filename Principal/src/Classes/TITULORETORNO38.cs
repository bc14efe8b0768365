/*
 * Holds one record as a flat set of public read-write auto-properties, with no constructor,
 * methods or validation, so whatever code fills it decides every value and any consistency between
 * fields. Text, whole numbers, decimal amounts and one flag sit beside five properties of other
 * types. Every string property stays null until assigned.
 */
namespace Principal.Classes
{
    public class TITULORETORNO38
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
        /// <summary>
        /// Each date field here, like Vencimento and the time in HoraBaixa, is a plain string, so
        /// no parsing or format check happens on assignment. Ordering or comparing them as dates
        /// needs parsing first.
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
        /// Whole-number fields read as 0 when never set, which cannot be told apart from an
        /// explicit 0.
        /// </summary>
        public int DiasDeProtesto { get; set; }
        public string EspecieDoc { get; set; }
        public string EspecieMod { get; set; }
        public string EstadoTituloCobranca { get; set; }
        public string HoraBaixa { get; set; }
        public Classes.Informativo Informativo { get; set; }
        /// <summary>
        /// Instrucao1 to Instrucao3 and the Instrucoes object below are separate properties, so
        /// setting one neither fills nor clears the others.
        /// </summary>
        public string Instrucao1 { get; set; }
        public string Instrucao2 { get; set; }
        public string Instrucao3 { get; set; }
        public Principal.Classes.Instrucoes Instrucoes { get; set; }
        public string LinhaDig { get; set; }
        public Classes.Mensagem Mensagem { get; set; }
        /// <summary>
        /// Reads false when never assigned, which looks the same as an explicit false.
        /// </summary>
        public bool MultaValorFixo { get; set; }
        public string NossoNumero { get; set; }
        public string NossoNumeroCorrespondente { get; set; }
        public string NumeroDocumento { get; set; }
        public int Parcela { get; set; }
        /// <summary>
        /// Nothing here checks that the minimum is not above the maximum, for these percentages or
        /// for ValorMinPagamento and ValorMaxPagamento. Nothing ties a percentage to its matching
        /// amount either.
        /// </summary>
        public decimal PercentualMaxPagamento { get; set; }
        public decimal PercentualMinPagamento { get; set; }
        public decimal PercentualMulta { get; set; }
        public int QtdePagamentoParcial { get; set; }
        public int QtdeParcelas { get; set; }
        public Classes.Sacado38 Sacado38 { get; set; }
        public Classes.SacadoAvalista38 SacadoAvalista38 { get; set; }
        public string SeuNumero { get; set; }
        public int TipoDiasProtesto { get; set; }
        public int TipoPagamento { get; set; }
        public string Tx_ID { get; set; }
        public string URL { get; set; }
        public string UsoBanco { get; set; }
        /// <summary>
        /// Amounts are decimals; an amount that was never set reads as 0, which looks the same as an
        /// explicit zero.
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
        /// These two lower-case properties are ordinary strings like the rest, with no link to
        /// LinhaDig, CodBarras or URL.
        /// </summary>
        public string emv { get; set; }
        public string url_Pix { get; set; }
    }
}
