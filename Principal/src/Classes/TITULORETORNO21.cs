/*
 * Holds the same properties, types and defaults as TITULORETORNO20, except that the nested objects
 * are Sacado21 and SacadoAvalista21 under properties of the same names. It is a mutable bag of
 * public get/set properties with no logic. Strings and nested objects start as null, ints and
 * decimals as 0, and the bool as false.
 */
namespace Principal.Classes
{
    public class TITULORETORNO21
    {
        public int Aceite { get; set; }

        public int CaracTitulo { get; set; }

        public string Carteira { get; set; }

        /// <summary>
        /// Carteira is text and CarteiraEnvio is an int, so they are separate values and nothing
        /// here converts between them.
        /// </summary>
        public int CarteiraEnvio { get; set; }

        public string CodBarras { get; set; }

        public string CodigoCanalTituloCobranca { get; set; }

        public int CodigoDesconto { get; set; }

        public string CodigoEstadoTituloCobranca { get; set; }

        /// <summary>
        /// CodigoMora is a string and CodigoMoraJuros an int, and no code here chooses between them
        /// or keeps them consistent.
        /// </summary>
        public string CodigoMora { get; set; }

        public int CodigoMoraJuros { get; set; }

        public int CodigoMulta { get; set; }

        public int CodigoNegativacao { get; set; }

        public string DataAbatimento { get; set; }

        public string DataBaixa { get; set; }

        public string DataCredito { get; set; }

        /// <summary>
        /// The second date and amount pair lives in the fields ending in 2, and nothing requires a
        /// date whenever its amount is nonzero.
        /// </summary>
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
        /// DiasDeProtesto and TipoDiasProtesto are unchecked ints, so 0 is both the unset value and
        /// a possible real setting.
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

        /// <summary>
        /// Maximum and minimum limits exist both as percentages and as the amounts
        /// ValorMaxPagamento and ValorMinPagamento, and nothing here checks that the minimum stays
        /// at or below the maximum.
        /// </summary>
        public decimal PercentualMaxPagamento { get; set; }

        public decimal PercentualMinPagamento { get; set; }

        /// <summary>
        /// The percentage fields are decimals, so fractional rates fit. MultaValorFixo is a separate
        /// flag that nothing here ties to PercentualMulta.
        /// </summary>
        public decimal PercentualMulta { get; set; }

        public int QtdePagamentoParcial { get; set; }

        public int QtdeParcelas { get; set; }

        /// <summary>
        /// Sacado21 is null until assigned, so readers must check it before touching its members.
        /// </summary>
        public Sacado21 Sacado21 { get; set; }

        public SacadoAvalista21 SacadoAvalista21 { get; set; }

        public string SeuNumero { get; set; }

        public int TipoDiasProtesto { get; set; }

        public int TipoPagamento { get; set; }

        public string Tx_ID { get; set; }

        public string URL { get; set; }

        public string UsoBanco { get; set; }

        /// <summary>
        /// Amounts are decimals that keep their cents. Being non-nullable, a missing
        /// amount cannot be told apart from 0.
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

        /// <summary>
        /// ValorPago and ValorRecebido are separate stored amounts and neither is computed from the
        /// others, so any total or difference is left to the caller.
        /// </summary>
        public decimal ValorRecebido { get; set; }

        /// <summary>
        /// Vencimento is a string like the Data fields, with no parsing or range check.
        /// </summary>
        public string Vencimento { get; set; }

        public string emv { get; set; }

        public string url_Pix { get; set; }
    }
}
