/*
 * Holds one returned record as a flat set of auto-properties with no logic, validation or
 * conversion. Dates stay as strings, amounts and percentages are decimals, and codes are ints or
 * strings. Related data sits in nested objects, so code that fills or reads an instance must
 * handle each member on its own.
 */
namespace Principal.Classes
{
    public class TITULORETORNO12
    {
        /// <summary>
        /// Int codes and counts default to 0 when never set, so an unset code cannot be told apart
        /// from a real 0.
        /// </summary>
        public int Aceite { get; set; }
        public int CaracTitulo { get; set; }
        /// <summary>
        /// String members default to null when never set, so readers should check before trimming
        /// or parsing.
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
        /// Dates are kept as plain strings, so their format is whatever the producer supplied and
        /// is only checked where they are parsed.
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
        /// Nested objects default to null and are not created here, so reading through them without
        /// a null check can throw.
        /// </summary>
        public Informativo Informativo { get; set; }
        /// <summary>
        /// These three strings and the Instrucoes object are separate members, and nothing here
        /// keeps them consistent.
        /// </summary>
        public string Instrucao1 { get; set; }
        public string Instrucao2 { get; set; }
        public string Instrucao3 { get; set; }
        public Instrucoes Instrucoes { get; set; }
        public string LinhaDig { get; set; }
        public Mensagem Mensagem { get; set; }
        /// <summary>
        /// Defaults to false when unset.
        /// </summary>
        public bool MultaValorFixo { get; set; }
        public string NossoNumero { get; set; }
        public string NossoNumeroCorrespondente { get; set; }
        public string NumeroDocumento { get; set; }
        public int Parcela { get; set; }
        /// <summary>
        /// Percentages are decimal, so a fractional rate is held as sent.
        /// </summary>
        public decimal PercentualMaxPagamento { get; set; }
        /// <summary>
        /// No range is enforced, so a minimum above the maximum is not rejected.
        /// </summary>
        public decimal PercentualMinPagamento { get; set; }
        public decimal PercentualMulta { get; set; }
        public int QtdePagamentoParcial { get; set; }
        public int QtdeParcelas { get; set; }
        public Sacado12 Sacado12 { get; set; }
        public SacadoAvalista12 SacadoAvalista12 { get; set; }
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
        /// <summary>
        /// Unset amounts read as 0m, and nothing relates one amount to another.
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
        /// <summary>
        /// Like the other dates, this is an unparsed string.
        /// </summary>
        public string Vencimento { get; set; }   

        /// <summary>
        /// Property names bind exactly as written, including lower case, so renaming one changes
        /// the name that name-based mapping sees.
        /// </summary>
        public string emv { get; set; }

        public string url_Pix { get; set; }
       
    }
}
