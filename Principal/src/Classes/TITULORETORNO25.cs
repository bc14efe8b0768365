/*
 * Holds one record as public auto-properties with no methods, constructors or checks, so whatever
 * a caller assigns is kept exactly as given. Dates, times, codes and texts are strings, money and
 * percentage values are decimals, and counts and most codes are ints. Linked data sits in object
 * properties that start as null. The same member set appears in TITULORETORNO26 and
 * TITULORETORNO3; only the suffixed types of the two properties before SeuNumero differ.
 */
namespace Principal.Classes
{
    public class TITULORETORNO25
    {
        /// <summary>
        /// Int codes such as Aceite default to 0, so an unset code cannot be told apart from an
        /// explicit 0.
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
        /// Dates are plain strings that are never parsed here, so their format and any ordering or
        /// comparison are left to the code that reads them; unset dates are null.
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
        /// Object properties like this one stay null until assigned, so readers must check for null
        /// before reaching into them.
        /// </summary>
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
        /// <summary>
        /// No rule ties the percentage limits to each other or to ValorMinPagamento and
        /// ValorMaxPagamento, so a minimum above the maximum is stored as given.
        /// </summary>
        public decimal PercentualMaxPagamento { get; set; }
        public decimal PercentualMinPagamento { get; set; }
        public decimal PercentualMulta { get; set; }
        public int QtdePagamentoParcial { get; set; }
        public int QtdeParcelas { get; set; }
        public Sacado25 Sacado25 { get; set; }
        public SacadoAvalista25 SacadoAvalista25 { get; set; }
        public string SeuNumero { get; set; }
        public int TipoDiasProtesto { get; set; }
        public int TipoPagamento { get; set; }
        public string Tx_ID { get; set; }
        public string URL { get; set; }
        public string UsoBanco { get; set; }
        /// <summary>
        /// Amounts are decimals that default to 0, so an unset amount reads the same as a zero amount.
        /// </summary>
        public decimal ValorAbatimento { get; set; }
        /// <summary>
        /// Paid and received amounts are stored, not computed: with ValorDocumento 100 and
        /// ValorDesconto 5, ValorPago still reads 0 until it is assigned.
        /// </summary>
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
        public string emv { get; set; }
        public string url_Pix { get; set; }
    }
}
