/*
 * Holds a single record made only of auto-properties, with no logic, validation or defaults beyond
 * the language's own, so each value is whatever the code filling it assigns. Scalar values are
 * strings, ints, decimals and one bool, and five properties hold nested objects.
 */
namespace Principal.Classes
{
    public class TITULORETORNO7
    {
        /// <summary>
        /// Int codes such as Aceite default to 0, so an unset value cannot be told apart from an
        /// assigned 0.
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
        /// Dates are plain strings with no parsing here, so their format is whatever the source
        /// supplied. Comparing or sorting them as dates needs a conversion first.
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
        /// Nested objects (Informativo, Instrucoes, Mensagem, Sacado7, SacadoAvalista7) are null
        /// until assigned, so readers must check them before using their members.
        /// </summary>
        public Informativo Informativo { get; set; }
        /// <summary>
        /// The three Instrucao strings are separate from the Instrucoes object, and nothing here
        /// keeps the two in step.
        /// </summary>
        public string Instrucao1 { get; set; }
        public string Instrucao2 { get; set; }
        public string Instrucao3 { get; set; }
        public Instrucoes Instrucoes { get; set; }
        public string LinhaDig { get; set; }
        public Mensagem Mensagem { get; set; }
        /// <summary>
        /// As a bool, false is both the default and an explicitly assigned false.
        /// </summary>
        public bool MultaValorFixo { get; set; }
        public string NossoNumero { get; set; }
        public string NossoNumeroCorrespondente { get; set; }
        public string NumeroDocumento { get; set; }
        public int Parcela { get; set; }
        /// <summary>
        /// Percentages are decimals with no range check, so any value, including a negative one, is
        /// accepted as set.
        /// </summary>
        public decimal PercentualMaxPagamento { get; set; }
        public decimal PercentualMinPagamento { get; set; }
        public decimal PercentualMulta { get; set; }
        public int QtdePagamentoParcial { get; set; }
        public int QtdeParcelas { get; set; }
        public Sacado7 Sacado7 { get; set; }
        public SacadoAvalista7 SacadoAvalista7 { get; set; }
        public string SeuNumero { get; set; }
        public int TipoDiasProtesto { get; set; }
        public int TipoPagamento { get; set; }
        public string Tx_ID { get; set; }
        public string URL { get; set; }
        public string UsoBanco { get; set; }
        /// <summary>
        /// Amounts are decimal, so they carry their cents as sent.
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
        /// emv and url_Pix are plain strings that stay null when not set.
        /// </summary>
        public string emv { get; set; }
        public string url_Pix { get; set; }
    }
}
