namespace Principal.Classes
{
    /// <summary>
    /// Plain data holder with no validation. Every string and nested object starts null and every
    /// int starts at zero until assigned, so readers must cope with a slip that has only some parts
    /// filled.
    /// </summary>
    public class TITULORETORNO12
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
        /// Dates and the time below are kept as raw text. Their format and emptiness are not
        /// checked here, and any ordering between them needs parsing first.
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
        /// Percentages are whole numbers, so a fractional rate cannot be held without a scale.
        /// </summary>
        public int PercentualMaxPagamento { get; set; }
        public int PercentualMinPagamento { get; set; }
        public int PercentualMulta { get; set; }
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
        /// Amounts are int and cannot carry fractions. Whoever fills and reads them must apply the
        /// same scale, or values will be misread.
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
