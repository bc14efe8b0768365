using System;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Asks the clearing date of a bank movement: parametros.datacompensado gets it as dd/MM/yyyy,
    /// or stays as the caller left it (empty) when the window is closed or the date is not valid.
    /// </summary>
    public class DataCompensarBanco : Form
    {
        public TextBox txbData = new TextBox { Left = 20, Top = 40, Width = 120 };

        public DataCompensarBanco()
        {
            Text = "Data de Compensação";
            ClientSize = new Size(300, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "Data da compensação:", Left = 20, Top = 18, Width = 200 });
            txbData.Text = DateTime.Today.ToString("dd/MM/yyyy");
            Controls.Add(txbData);
            Button ok = new Button { Text = "OK", Left = 160, Top = 38, Width = 70 };
            ok.Click += (s, e) => Confirmar();
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public void Confirmar()
        {
            DateTime data;
            if (!DateTime.TryParse(txbData.Text, out data))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            parametros.datacompensado = data.ToString("dd/MM/yyyy");
            Close();
        }
    }

    /// <summary>
    /// For a debit line of an imported bank statement that has no payable yet: asks the supplier,
    /// cost centre and plan of accounts of the payable to create. codigoFornecedor stays empty when
    /// the window is closed without a supplier, and then nothing is created.
    /// </summary>
    public class ContaPagarMovimentacaoBancaria : Form
    {
        public string codigoFornecedor = "";
        public string nomeFornecedor = "";
        public string codigoCentroCusto = "";
        public string codigoPlanoContas = "";

        private bool confirmou;
        private Label lblFornecedor = new Label { Left = 130, Top = 73, Width = 300 };
        private Label lblCentroCusto = new Label { Left = 130, Top = 103, Width = 300 };
        private Label lblPlanoContas = new Label { Left = 130, Top = 133, Width = 300 };

        public ContaPagarMovimentacaoBancaria(string descricao, decimal valor, string data)
        {
            Text = "Conta a Pagar da Movimentação Bancária";
            ClientSize = new Size(450, 210);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = data + "  " + descricao, Left = 20, Top = 15, Width = 410 });
            Controls.Add(new Label { Text = "Valor: " + Math.Abs(valor).ToString("N2"), Left = 20, Top = 40, Width = 300 });
            Button fornecedor = new Button { Text = "Fornecedor", Left = 20, Top = 68, Width = 100 };
            Button centro = new Button { Text = "Centro custo", Left = 20, Top = 98, Width = 100 };
            Button plano = new Button { Text = "Plano contas", Left = 20, Top = 128, Width = 100 };
            fornecedor.Click += (s, e) =>
            {
                parametros.codigo = 0; parametros.pesquisa = "";
                new PesquisaFornecedor().ShowDialog();
                if (parametros.codigo != 0) { codigoFornecedor = parametros.codigo.ToString(); nomeFornecedor = parametros.pesquisa; lblFornecedor.Text = codigoFornecedor + " - " + nomeFornecedor; }
            };
            centro.Click += (s, e) =>
            {
                parametros.codigo = 0; parametros.pesquisa = "";
                new PesquisaCentroCusto().ShowDialog();
                if (parametros.codigo != 0) { codigoCentroCusto = parametros.codigo.ToString(); lblCentroCusto.Text = codigoCentroCusto + " - " + parametros.pesquisa; }
            };
            plano.Click += (s, e) =>
            {
                parametros.codigoplanocontas = ""; parametros.pesquisa = "";
                new PesquisaPlanoContas().ShowDialog();
                if (!string.IsNullOrEmpty(parametros.codigoplanocontas)) { codigoPlanoContas = parametros.codigoplanocontas; lblPlanoContas.Text = codigoPlanoContas + " - " + parametros.pesquisa; }
            };
            Button ok = new Button { Text = "OK", Left = 250, Top = 170, Width = 85 };
            Button cancelar = new Button { Text = "Cancelar", Left = 345, Top = 170, Width = 85 };
            ok.Click += (s, e) =>
            {
                if (codigoFornecedor == "") { MessageBox.Show("Escolha o fornecedor!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information); return; }
                confirmou = true;
                Close();
            };
            cancelar.Click += (s, e) => Close();
            FormClosing += (s, e) => { if (!confirmou) { codigoFornecedor = ""; nomeFornecedor = ""; } };
            Controls.AddRange(new Control[] { fornecedor, centro, plano, lblFornecedor, lblCentroCusto, lblPlanoContas, ok, cancelar });
        }
    }

    // Details of the bank movement parametros.codigomovimentacaobancaria; nobody reads back from it.
    public class InformacoesMovimentacoesBancarias : Form { }

    // Other bank operations on the account parametros.codigoconta; the statement reloads after it closes.
    public class GerarOperacoesBancarias : Form { }
}

namespace Principal
{
    /// <summary>Asks for a payable's code to find in the statement; codigo stays null when the window is closed.</summary>
    public class BuscaCodigo : Form
    {
        public string codigo;
        public TextBox txbCodigo = new TextBox { Left = 20, Top = 40, Width = 120 };

        public BuscaCodigo()
        {
            Text = "Buscar pelo Código";
            ClientSize = new Size(300, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "Código:", Left = 20, Top = 18, Width = 200 });
            Controls.Add(txbCodigo);
            Button ok = new Button { Text = "OK", Left = 160, Top = 38, Width = 70 };
            ok.Click += (s, e) => { if (txbCodigo.Text.Trim() != "") codigo = txbCodigo.Text.Trim(); Close(); };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
