/*
 * Holds one record as flat settable properties with no behavior or checks: codes and counts are
 * ints, percentages decimal, most amounts double, and dates, barcodes and identifiers strings. It
 * nests Informativo, Instrucoes, Mensagem, Sacado1 and SacadoAvalista1 objects, which nothing here
 * creates.
 */
namespace Principal.Classes
{
    public class TITULORETORNO1
    {
        /// <summary>
        /// Integer codes like this one have no enum, so any int is accepted and an unset value
        /// reads 0.
        /// </summary>
        public int          Aceite                     { get; set; }
        public int          CaracTitulo                { get; set; }
        /// <summary>
        /// Carteira is a string while CarteiraEnvio is an int, so comparing the two needs a
        /// conversion.
        /// </summary>
        public string       Carteira                   { get; set; }
        public int          CarteiraEnvio              { get; set; }
        public string       CodBarras                  { get; set; }
        public string       CodigoCanalTituloCobranca  { get; set; }
        public int          CodigoDesconto             { get; set; }
        public string       CodigoEstadoTituloCobranca { get; set; }
        public string       CodigoMora                 { get; set; }
        public int          CodigoMoraJuros            { get; set; }
        public int          CodigoMulta                { get; set; }
        public int          CodigoNegativacao          { get; set; }
        /// <summary>
        /// Every Data* member, like HoraBaixa and Vencimento, is a plain string; nothing here
        /// parses or checks its format.
        /// </summary>
        public string       DataAbatimento             { get; set; }
        public string       DataBaixa                  { get; set; }
        public string       DataCredito                { get; set; }
        public string       DataDesconto               { get; set; }
        public string       DataDesconto2              { get; set; }
        public string       DataDocumento              { get; set; }
        public string       DataLimitePagto            { get; set; }
        public string       DataMoraJuros              { get; set; }
        public string       DataMovimento              { get; set; }
        public string       DataMulta                  { get; set; }
        public string       DataProcessamento          { get; set; }
        public string       DataProtesto               { get; set; }
        public int          DiasDeProtesto             { get; set; }
        public string       EspecieDoc                 { get; set; }
        public string       EspecieMod                 { get; set; }
        public string       EstadoTituloCobranca       { get; set; }
        public string       HoraBaixa                  { get; set; }
        /// <summary>
        /// Left unset, this and the other nested objects read null, so reading a member through one
        /// before it is assigned throws NullReferenceException.
        /// </summary>
        public Informativo  Informativo                { get; set; }
        /// <summary>
        /// These three strings are separate from the nested Instrucoes object below; nothing here
        /// keeps them in step.
        /// </summary>
        public string       Instrucao1                 { get; set; }
        public string       Instrucao2                 { get; set; }
        public string       Instrucao3                 { get; set; }
        public Instrucoes   Instrucoes                 { get; set; }
        public string       LinhaDig                   { get; set; }
        public Mensagem     Mensagem                   { get; set; }
        /// <summary>
        /// A bool, so it reads false when unset and has no null state.
        /// </summary>
        public bool         MultaValorFixo             { get; set; }
        public string       NossoNumero                { get; set; }
        public string       NossoNumeroCorrespondente  { get; set; }
        public string       NumeroDocumento            { get; set; }
        public int          Parcela                    { get; set; }
        /// <summary>
        /// Percentages are decimal, so a rate such as 2.5 is held as sent.
        /// </summary>
        public decimal          PercentualMaxPagamento     { get; set; }
        /// <summary>
        /// The Percentual* members are decimal and the Valor* amounts double, so arithmetic mixing
        /// them needs an explicit cast.
        /// </summary>
        public decimal          PercentualMinPagamento     { get; set; }
        public decimal          PercentualMulta            { get; set; }
        public int          QtdePagamentoParcial       { get; set; }
        public int          QtdeParcelas               { get; set; }
        /// <summary>
        /// Only a Sacado1 fits here; the Sacado classes shown, such as Sacado5, declare no base
        /// type and so are not Sacado1 instances.
        /// </summary>
        public Sacado1      Sacado1                    { get; set; }
        /// <summary>
        /// SacadoAvalista2 to SacadoAvalista50 have the same three members but are separate types,
        /// so none can be assigned here.
        /// </summary>
        public SacadoAvalista1    SacadoAvalista1      { get; set; }
        public string       SeuNumero                  { get; set; }
        public int          TipoDiasProtesto           { get; set; }
        public int          TipoPagamento              { get; set; }
        public string       Tx_ID                      { get; set; }
        public string       URL                        { get; set; }
        public string       UsoBanco                   { get; set; }
        /// <summary>
        /// This amount is a string, while the other Valor* members are double, so it needs parsing
        /// before any arithmetic.
        /// </summary>
        public string       ValorAbatimento            { get; set; }
        /// <summary>
        /// Amounts from here on are double, a binary type, so a value such as 0.1 is not held
        /// exactly and sums may differ slightly.
        /// </summary>
        public double       ValorDesconto              { get; set; }
        public double       ValorDesconto2             { get; set; }
        public double       ValorDespesaCobranca       { get; set; }
        public double       ValorDocumento             { get; set; }
        public double       ValorIOF                   { get; set; }
        public double       ValorMaxPagamento          { get; set; }
        public double       ValorMinPagamento          { get; set; }
        public double       ValorMoraJuros             { get; set; }
        public double       ValorOutrasDespesas        { get; set; }
        public double       ValorOutrosCreditos        { get; set; }
        public double       ValorPago                  { get; set; }
        public double       ValorRecebido              { get; set; }
        public string       Vencimento                 { get; set; }
        public string       emv                        { get; set; }
        public string       url_Pix                    { get; set; }
    }
}
