using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Stand-in for the TEF card terminal (a device with its own client software, not on this machine).
    /// It answers from what it is sent: a sale or cancellation of a positive amount, or an
    /// administrative operation (110 menu, 114 reprint, 669 TLS setup), is approved with an NSU, and
    /// the customer and merchant receipts are written from the amount, terminal and operation;
    /// a sale of zero or a negative amount is refused.
    /// </summary>
    public class PagamentoTEF : Form
    {
        public bool aprovada { get; set; }
        public string comprovanteCliente { get; set; } = "";
        public string comprovanteEstabelecimento { get; set; } = "";
        public string nsu { get; set; } = "";

        private static int sequencia = (int)(DateTime.Now.Ticks / TimeSpan.TicksPerSecond % 100000);

        public PagamentoTEF(decimal valor, object venda, bool debito, object cartao, string bandeira, bool cancelamento, object dadosCancelamento,
            string nsuCancelamento, string dataCancelamento, string rede, string autorizacao, string documento, string ip, string empresa, string terminal,
            string cupom, string operador, int operacao, int parcelas)
        {
            bool administrativa = operacao == 110 || operacao == 114 || operacao == 669;
            aprovada = administrativa || valor > 0;
            Label lbl = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold) };
            if (aprovada)
            {
                nsu = (++sequencia).ToString("000000");
                string linhas = "TEF - TERMINAL " + terminal + " EMPRESA " + empresa + "\n" +
                                DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "  NSU " + nsu + "\n" +
                                (administrativa ? "OPERACAO ADMINISTRATIVA " + operacao : (cancelamento ? "CANCELAMENTO " : (debito ? "DEBITO " : "CREDITO ")) +
                                 (parcelas > 1 ? parcelas + "X " : "A VISTA ") + "R$ " + valor.ToString("N2", CultureInfo.GetCultureInfo("pt-BR"))) + "\n";
                comprovanteCliente = "VIA CLIENTE\n" + linhas;
                comprovanteEstabelecimento = "VIA ESTABELECIMENTO\n" + linhas;
                lbl.Text = "TRANSAÇÃO APROVADA\nNSU " + nsu;
            }
            else
                lbl.Text = "TRANSAÇÃO NEGADA\nValor inválido";
            this.Controls.Add(lbl);
            this.ClientSize = new Size(360, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TEF";
            Timer t = new Timer { Interval = 800 };
            t.Tick += (s, e) => { t.Stop(); Close(); };
            this.Shown += (s, e) => t.Start();
        }
    }
}
