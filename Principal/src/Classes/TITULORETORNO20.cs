namespace Principal.Classes
{
    /// <summary>
    /// Plain record with no logic. Every member is a public get/set auto-property, so nothing here
    /// checks ranges, formats or whether fields agree with each other.
    /// </summary>
    public class TITULORETORNO20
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
        /// Dates and the time of day are kept as strings. Their format is whatever the caller
        /// stores, and an unset one is null rather than a default date.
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
        /// Informativo, Instrucoes and Mensagem start as null and are never created here, so code
        /// reading them must handle null.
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

        public int PercentualMaxPagamento { get; set; }

        public int PercentualMinPagamento { get; set; }

        /// <summary>
        /// PercentualMulta is an int beside the MultaValorFixo flag, so a percentage with a
        /// fractional part cannot be held.
        /// </summary>
        public int PercentualMulta { get; set; }

        public int QtdePagamentoParcial { get; set; }

        public int QtdeParcelas { get; set; }

        /// <summary>
        /// Only the payer and guarantor members differ from TITULORETORNO21 and TITULORETORNO23.
        /// Both their type and their name carry the layout number.
        /// </summary>
        public Sacado20 Sacado20 { get; set; }

        public SacadoAvalista20 SacadoAvalista20 { get; set; }

        public string SeuNumero { get; set; }

        public int TipoDiasProtesto { get; set; }

        public int TipoPagamento { get; set; }

        public string Tx_ID { get; set; }

        public string URL { get; set; }

        public string UsoBanco { get; set; }

        /// <summary>
        /// Amounts are ints with no fractional part, and the largest is 2,147,483,647. An unset
        /// amount reads as 0, the same as a real zero.
        /// </summary>
        public int ValorAbatimento { get; set; }

        public int ValorDesconto { get; set; }

        public int ValorDesconto2 { get; set; }

        public int ValorDespesaCobranca { get; set; }

        public int ValorDocumento { get; set; }

        public int ValorIOF { get; set; }

        public int ValorMaxPagamento { get; set; }

        public int ValorMinPagamento { get; set; }

        public int ValorMoraJuros { get; set; }

        public int ValorOutrasDespesas { get; set; }

        public int ValorOutrosCreditos { get; set; }

        public int ValorPago { get; set; }

        public int ValorRecebido { get; set; }

        public string Vencimento { get; set; }

        public string emv { get; set; }

        public string url_Pix { get; set; }
    }
}
