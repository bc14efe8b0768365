/*
 * Holds the data of one point-of-sale payment as plain string properties with no logic: payment
 * type, amount paid and change, cheque details, card authorization, receipts and brand, customer,
 * PIX account, due date and ticket number. Amounts stay as text, so callers format and parse them.
 */
namespace Principal.Classes
{
    public class PagamentoPDV
    {
        public string tipoPagamento { get; set; }
        public string valorPago { get; set; }
        public string troco { get; set; }
        public string cpfCheque { get; set; }
        public string agenciaCheque { get; set; }
        public string numeroCheque { get; set; }
        public string contaCheque { get; set; }
        public string nomeCheque { get; set; }
        public string autorizacaoCartao { get; set; }      
        public string codCliente { get; set; }
        public string nomeCliente { get; set; }
        public string codContaPIX { get; set; }
        public string dataVencimento { get; set; }
        public string numeroTicket { get; set; }
        public string trocoPagamentoMaior { get; set; }
        public string comprovanteCartaoCliente { get; set; }
        public string comprovanteCartaoEstabelecimento { get; set; }
        public string NSUHost { get; set; }
        public string NSUTef { get; set; }
        public string bandeira { get; set; }
    }
}
