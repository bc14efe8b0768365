/*
 * Holds one returned record as a flat set of public get/set properties with no constructor,
 * validation or logic, so whatever code fills it decides every value. Dates, times and several
 * codes are plain strings, whole-number codes and counts are ints, and amounts and percentages are
 * decimals. Informativo, Instrucoes, Mensagem, Sacado20 and SacadoAvalista20 are nested objects
 * that stay null until assigned.
 */
namespace Principal.Classes
{
    public class TITULORETORNO20
    {
        /// <summary>
        /// Aceite is an int rather than a bool, so any integer is accepted and nothing here limits
        /// it to two states.
        /// </summary>
        public int Aceite { get; set; }

        public int CaracTitulo { get; set; }

        public string Carteira { get; set; }

        public int CarteiraEnvio { get; set; }

        public string CodBarras { get; set; }

        public string CodigoCanalTituloCobranca { get; set; }

        public int CodigoDesconto { get; set; }

        /// <summary>
        /// The state is held twice, as this code and as the EstadoTituloCobranca text, and no code
        /// here keeps the two in step.
        /// </summary>
        public string CodigoEstadoTituloCobranca { get; set; }

        public string CodigoMora { get; set; }

        public int CodigoMoraJuros { get; set; }

        public int CodigoMulta { get; set; }

        public int CodigoNegativacao { get; set; }

        /// <summary>
        /// Every Data field is a string, so no date format is checked or parsed here, and an unset
        /// date stays null rather than becoming a default date.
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

        /// <summary>
        /// HoraBaixa is held apart from DataBaixa, so any code that needs a single date and time
        /// has to join the two itself.
        /// </summary>
        public string HoraBaixa { get; set; }

        public Informativo Informativo { get; set; }

        /// <summary>
        /// The three Instrucao strings sit beside the Instrucoes object, and nothing here fills one
        /// from the other.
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

        /// <summary>
        /// Parcela and QtdeParcelas are unchecked ints, so a Parcela above QtdeParcelas is
        /// accepted, and both read 0 when unset.
        /// </summary>
        public int Parcela { get; set; }

        public decimal PercentualMaxPagamento { get; set; }

        public decimal PercentualMinPagamento { get; set; }

        /// <summary>
        /// PercentualMulta is a decimal beside the MultaValorFixo flag, so a percentage with a
        /// fractional part is held as sent.
        /// </summary>
        public decimal PercentualMulta { get; set; }

        public int QtdePagamentoParcial { get; set; }

        public int QtdeParcelas { get; set; }

        public Sacado20 Sacado20 { get; set; }

        public SacadoAvalista20 SacadoAvalista20 { get; set; }

        public string SeuNumero { get; set; }

        public int TipoDiasProtesto { get; set; }

        public int TipoPagamento { get; set; }

        public string Tx_ID { get; set; }

        public string URL { get; set; }

        public string UsoBanco { get; set; }

        /// <summary>
        /// Amounts are decimals that keep their cents. An unset
        /// amount reads as 0, the same as a real zero.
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
        /// emv and url_Pix are strings with no format check, and an unset value is null.
        /// </summary>
        public string emv { get; set; }

        public string url_Pix { get; set; }
    }
}
