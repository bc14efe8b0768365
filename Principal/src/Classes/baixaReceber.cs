namespace Principal
{
    /// <summary>
    /// What FormaPagamentoBaixaReceber collects for one write-off and BaixaReceber reads back:
    /// amounts (original, discount, surcharge, paid, change, net), the bank account, and the
    /// details of a cheque (CHV/CHP), a card (CRC), PIX or ticket payment.
    /// </summary>
    public class baixaReceber
    {
        public float ValorOriginal { get; set; }
        public float Desconto { get; set; }
        public float Acrescimo { get; set; }
        public float ValorLiquido { get; set; }
        public float ValorPagoDIN { get; set; }
        public float TotalBaixaDIN { get; set; }
        public float Troco { get; set; }
        /// <summary>"Restante" when the change is left on the customer's account.</summary>
        public string TrocoRestante { get; set; } = "";
        public float SaldoAtualTicket { get; set; }
        public string CodConta { get; set; } = "";
        public string usuarioBaixa { get; set; } = "";
        public string CodPix { get; set; } = "";
        public string DataCreditoPIX { get; set; } = "";
        public string CodOperadoCRC { get; set; } = "";
        public string AutorizacaoCRC { get; set; } = "";
        public string VencimentoCRC { get; set; } = "";
        public string TipoCartao { get; set; } = "";
        public string NomeCHV { get; set; } = "";
        public string CPFCHV { get; set; } = "";
        public string AgenciaCHV { get; set; } = "";
        public string ContaCHV { get; set; } = "";
        public string NumeroChequeCHV { get; set; } = "";
        public string NomeCHP { get; set; } = "";
        public string CPFCHP { get; set; } = "";
        public string AgenciaCHP { get; set; } = "";
        public string ContaCHP { get; set; } = "";
        public string NumeroChequeCHP { get; set; } = "";
        public string BomParaCHP { get; set; } = "";

        public class produtosCartaz
        {
            public string Descricao { get; set; }
            public string Preco { get; set; }
            public string Unidade { get; set; }
        }
    }
}
