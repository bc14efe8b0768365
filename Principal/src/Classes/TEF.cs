using System;
using Principal.Aplicacoes;

namespace Principal.Classes
{
    /// <summary>
    /// The TEF card terminal as the write-off window calls it: one transaction of the amount paid
    /// (function "1" card, "122" PIX), run through the TEF terminal stand-in PagamentoTEF, which
    /// approves a positive amount with an NSU and writes both receipts. manual stays false here: a
    /// refused transaction stops the write-off.
    /// </summary>
    public class TEF
    {
        public bool manual { get; set; }
        public string comprovanteCliente { get; set; } = "";
        public string comprovanteEstabelecimento { get; set; } = "";
        public string nsuHost { get; set; } = "";
        public string nsuTEF { get; set; } = "";
        public string bandeira { get; set; } = "";

        public bool geraTEF(string empresa, string terminal, string ip, string funcao, string cupom, double valor, string tipoCartao, string operador, int parcelas)
        {
            PagamentoTEF tef = new PagamentoTEF((decimal)valor, null, tipoCartao == "D", null, operador, false, null, "", "", "", "", "",
                ip, empresa, terminal, cupom, operador, int.Parse(funcao), parcelas);
            tef.ShowDialog();
            if (!tef.aprovada)
                return false;
            comprovanteCliente = tef.comprovanteCliente;
            comprovanteEstabelecimento = tef.comprovanteEstabelecimento;
            nsuHost = tef.nsu;
            nsuTEF = tef.nsu;
            bandeira = operador;
            return true;
        }
    }
}
