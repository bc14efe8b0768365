/*
 * Drives the receivables write-off window (BaixaReceber) and the receivables entry window
 * (ContasReceber) through their own event handlers, against a database that the class fixture
 * shares, then reads back the rows the handlers wrote. Each write-off test adds its own customer,
 * titles and open cash register, fills the window's boxes, ticks titles through Marca and runs a
 * payment menu handler inside ComDialogos. ComDialogos uses a timer to answer the modal windows
 * the handler opens. The asserts read ContaReceber, CaixaD, BaixaReceber and the bank balance to
 * check how a payment is split between titles, the remainder and the cash or bank account.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Principal;
using Principal.Aplicacoes;
using Xunit;

namespace Tests;

/// <summary>The receivables write-off window (BaixaReceber) through its own handlers.</summary>
public class BaixaReceberTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;
    /// <summary>
    /// Every test of the class writes into this one database, so each write-off test creates its
    /// customer under its own name and reads its code back with max(Codigo).
    /// </summary>
    private const string Banco = "BaixaTeste";

    /// <summary>
    /// xunit builds a new instance for each test, so this setup runs before every test while the
    /// fixture, and with it the database, stays shared.
    /// </summary>
    public BaixaReceberTests(SqlServerStandIn db)
    {
        this.db = db;
        // The windows parse and format amounts in this culture, which is why amounts are typed and
        // compared with a comma, such as "150,00".
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
        BancoLoja.Cria(db, Banco);
        // Terminal=1 is the terminal of the open CaixaC rows the tests insert; the section is
        // appended again on every run of the constructor.
        File.AppendAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CAIXA]\r\nTerminal=1\r\n");
        // Company 1 is the CodEmp given to every title and cash register row below.
        parametros.CodEmpresa = 1; parametros.usuario = "TESTE";
    }

    private object Valor(string sql) => BancoLoja.Valor(db, Banco, sql);

    /// <summary>Loads the window and lists the customer's open titles, as its search button does.</summary>
    private static DataGridView Busca(BaixaReceber form, int cliente, string nome)
    {
        // The form is never shown, so its load handler is called by hand before the boxes are
        // filled and the search handler runs.
        Forms.Evento(form, "BaixaReceber_Load");
        Forms.Campo<TextBox>(form, "txbCodCliente").Text = cliente.ToString();
        Forms.Campo<TextBox>(form, "txbNomeCliente").Text = nome;
        Forms.Evento(form, "button1_Click");
        return Forms.Campo<DataGridView>(form, "dgvCliente");
    }

    /// <summary>Ticks a title's box, as a click on it does.</summary>
    private static void Marca(BaixaReceber form, DataGridView grid, int linha)
    {
        // Only the handler is called, not a real click, so the cell is ticked first; otherwise the
        // handler would find the box unticked.
        grid.Rows[linha].Cells[0].Value = true;
        Forms.Chama(form, "dgvCliente_CellContentClick", grid, new DataGridViewCellEventArgs(0, linha));
    }

    /// <summary>Answers the windows the write-off opens: the payment dialog with the amount paid,
    /// the print choice closed (no print), message boxes with OK.</summary>
    private static void ComDialogos(string pago, string conta, Action act, string desconto = null)
    {
        // Windows already open before the act are remembered so the timer answers only the windows
        // the act itself opens.
        var abertos = Application.OpenForms.Cast<Form>().ToList();
        // A WinForms timer ticks on the UI thread's message loop, which a modal ShowDialog keeps
        // pumping, so the tick runs while the handler waits inside the dialog.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (abertos.Contains(f) || !f.Modal) continue;
                if (f is FormaPagamentoBaixaReceber fp)
                {
                    // FindIndex gives -1 when no item shows that text, which leaves the combo with
                    // no account selected.
                    if (conta != null) fp.cmbConta.SelectedIndex = fp.cmbConta.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == conta);
                    if (desconto != null) fp.txbDesconto.Text = desconto;
                    fp.txbValorPago.Text = pago;
                    // Confirmar runs after the boxes are filled, as pressing the dialog's confirm
                    // button would, so it reads the typed amount and discount.
                    fp.Confirmar();
                }
                else if (f is MensagemCompensarBanco m) { m.opcao = "S"; f.Close(); }
                else f.Close();
            }
        };
        timer.Start();
        // The timer is stopped in finally so it cannot answer windows opened after the act, even
        // when the act throws.
        try { act(); } finally { timer.Stop(); }
    }

    [Fact]
    public void BaixaEmDinheiroDeParteDoTituloPagaOPagoEAbreORestante()
    {
        // The insert and the select run as one batch, so the value read is the new customer's
        // code.
        int cliente = Convert.ToInt32(Valor("INSERT INTO Cliente (Nome, TipoCliente) VALUES ('CLIENTE BAIXA', 'NORMAL'); SELECT max(Codigo) FROM Cliente"));
        // An open register (Status 'A') for terminal 1 and company 1; the cash part of the
        // write-off shows up later in CaixaD.
        BancoLoja.Executa(db, Banco, "INSERT INTO CaixaC (CodEmp, Terminal, Status, data) VALUES (1, 1, 'A', getdate())");
        // Two instalments of one sale: 100 due in 10 days and 50 due in 40 days, 150 in all.
        BancoLoja.Executa(db, Banco, $"INSERT INTO ContaReceber (CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, TipoPagamento, CodEmp) VALUES (1, 'VENDA', getdate(), dateadd(day, 10, getdate()), {cliente}, 'CLIENTE BAIXA', 100, 1, 2, 'CRD', 1), (1, 'VENDA', getdate(), dateadd(day, 40, getdate()), {cliente}, 'CLIENTE BAIXA', 50, 2, 2, 'CRD', 1)");

        using var form = new BaixaReceber(1, null);
        var grid = Busca(form, cliente, "CLIENTE BAIXA");
        Assert.Equal(2, grid.Rows.Count);
        // 100 + 50 = 150, shown with the pt-BR comma.
        Assert.Equal("150,00", Forms.Campo<TextBox>(form, "lblTotal").Text);

        Marca(form, grid, 0);
        // Only the first title is ticked and no account is chosen, so the 30 paid goes to cash.
        ComDialogos("30,00", null, () => Forms.Evento(form, "dinheiroToolStripMenuItem_Click"));

        // The paid title's own row now carries 30 as its value as well as its payment.
        Assert.Equal(30m, Convert.ToDecimal(Valor("SELECT ValorPago FROM ContaReceber WHERE Valor = 30 and DataPagamento is not null")));
        // The unpaid part, 100 − 30 = 70, is a new open title whose observation starts with
        // "RESTANTE DO T".
        Assert.Equal(70m, Convert.ToDecimal(Valor("SELECT Valor FROM ContaReceber WHERE Observacao like 'RESTANTE DO T%' and ValorPago is null")));
        Assert.Equal(30m, Convert.ToDecimal(Valor("SELECT DIN FROM CaixaD WHERE Tipo = 'RECEBIMENTO'")));
        Assert.Equal(30m, Convert.ToDecimal(Valor("SELECT ValorBaixa FROM BaixaReceber")));
        // The grid is listed again and still holds two rows: the remainder of 70 and the second
        // title of 50.
        Assert.Equal(2, grid.Rows.Count);
    }

    [Fact]
    public void BaixaEmDinheiroDeParteDeUmTituloComDescontoAbreORestanteMenosODesconto()
    {
        int cliente = Convert.ToInt32(Valor("INSERT INTO Cliente (Nome, TipoCliente) VALUES ('CLIENTE DESCONTO', 'NORMAL'); SELECT max(Codigo) FROM Cliente"));
        BancoLoja.Executa(db, Banco, "INSERT INTO CaixaC (CodEmp, Terminal, Status, data) VALUES (1, 1, 'A', getdate())");
        BancoLoja.Executa(db, Banco, $"INSERT INTO ContaReceber (CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, TipoPagamento, CodEmp) VALUES (1, 'VENDA', getdate(), dateadd(day, 10, getdate()), {cliente}, 'CLIENTE DESCONTO', 100, 1, 1, 'CRD', 1)");

        using var form = new BaixaReceber(1, null);
        var grid = Busca(form, cliente, "CLIENTE DESCONTO");
        Marca(form, grid, 0);
        // The discount of 10 is typed in the payment dialog before the amount of 50.
        ComDialogos("50,00", null, () => Forms.Evento(form, "dinheiroToolStripMenuItem_Click"), "10,00");

        Assert.Equal(50m, Convert.ToDecimal(Valor($"SELECT ValorPago FROM ContaReceber WHERE CodCliente = {cliente} and DataPagamento is not null")));
        // 100 − 50 paid − 10 discount leaves a new open title of 40.
        Assert.Equal(40m, Convert.ToDecimal(Valor($"SELECT Valor FROM ContaReceber WHERE CodCliente = {cliente} and ValorPago is null")));
    }

    [Fact]
    public void BaixaEmDinheiroComDescontoQueAcabaNoPrimeiroTituloDeixaOSegundoEmAberto()
    {
        int cliente = Convert.ToInt32(Valor("INSERT INTO Cliente (Nome, TipoCliente) VALUES ('CLIENTE DOIS', 'NORMAL'); SELECT max(Codigo) FROM Cliente"));
        BancoLoja.Executa(db, Banco, "INSERT INTO CaixaC (CodEmp, Terminal, Status, data) VALUES (1, 1, 'A', getdate())");
        BancoLoja.Executa(db, Banco, $"INSERT INTO ContaReceber (CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, TipoPagamento, CodEmp) VALUES (1, 'VENDA', getdate(), dateadd(day, 10, getdate()), {cliente}, 'CLIENTE DOIS', 100, 1, 2, 'CRD', 1), (1, 'VENDA', getdate(), dateadd(day, 40, getdate()), {cliente}, 'CLIENTE DOIS', 100, 2, 2, 'CRD', 1)");

        using var form = new BaixaReceber(1, null);
        var grid = Busca(form, cliente, "CLIENTE DOIS");
        Marca(form, grid, 0);
        Marca(form, grid, 1);
        // Both titles are ticked; 90 paid plus 10 discount is exactly the first title's 100, so
        // nothing is left for the second.
        ComDialogos("90,00", null, () => Forms.Evento(form, "dinheiroToolStripMenuItem_Click"), "10,00");

        // The discount must not push any value or payment of this customer below zero.
        Assert.Equal(0, Convert.ToInt32(Valor($"SELECT count(*) FROM ContaReceber WHERE CodCliente = {cliente} and (Valor < 0 or ValorPago < 0)")));
        // The second title stays untouched and open at 100.
        Assert.Equal(100m, Convert.ToDecimal(Valor($"SELECT Valor FROM ContaReceber WHERE CodCliente = {cliente} and ValorPago is null")));
    }

    [Fact]
    public void BaixaEmDinheiroNoBancoPagandoAMaisLancaSoODevidoEDaTroco()
    {
        int cliente = Convert.ToInt32(Valor("INSERT INTO Cliente (Nome, TipoCliente) VALUES ('CLIENTE BANCO', 'NORMAL'); SELECT max(Codigo) FROM Cliente"));
        // The dialog picks this account by its description, "BANCO BAIXA".
        int conta = Convert.ToInt32(Valor("INSERT INTO ContaBancaria (Descricao) VALUES ('BANCO BAIXA'); SELECT max(Codigo) FROM ContaBancaria"));
        BancoLoja.Executa(db, Banco, $"INSERT INTO ContaReceber (CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, TipoPagamento, CodEmp) VALUES (1, 'VENDA', getdate(), getdate(), {cliente}, 'CLIENTE BANCO', 80, 1, 1, 'CRD', 1)");

        using var form = new BaixaReceber(1, null);
        var grid = Busca(form, cliente, "CLIENTE BANCO");
        Marca(form, grid, 0);
        // 100 is paid on a title of 80 into the bank account, leaving 20 of change.
        ComDialogos("100,00", "BANCO BAIXA", () => Forms.Evento(form, "dinheiroToolStripMenuItem_Click"));

        Assert.Equal(80m, Convert.ToDecimal(Valor($"SELECT ValorPago FROM ContaReceber WHERE CodCliente = {cliente}")));
        Assert.Equal(80m, Convert.ToDecimal(Valor($"SELECT ValorBaixa FROM BaixaReceber WHERE CodContaBancaria = {conta}")));
        // The conciliated balance holds only the 80 owed, not the 100 handed over; the last
        // argument compares to 2 decimal places.
        Assert.Equal(80m, new Principal.Classes.MovimentacaoBancaria().SaldoConciliado(conta, ""), 2);
        // The only title is fully paid, so the refreshed grid is empty.
        Assert.Equal(0, grid.Rows.Count);
    }

    [Fact]
    public void BaixaEmDinheiroNoBancoSemGravarAMovimentacaoLancaNoCaixa()
    {
        // A database without the bank-movement table: the movement insert fails.
        const string semBanco = "BaixaSemMovimento";
        // A separate database, so dropping a table here leaves the class database intact.
        BancoLoja.Cria(db, semBanco);
        File.AppendAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CAIXA]\r\nTerminal=1\r\n");
        int cliente = Convert.ToInt32(BancoLoja.Valor(db, semBanco, "INSERT INTO Cliente (Nome, TipoCliente) VALUES ('CLIENTE FALHA', 'NORMAL'); SELECT max(Codigo) FROM Cliente"));
        // The account and the open register are created first; the table the bank movement needs
        // is dropped last.
        BancoLoja.Executa(db, semBanco, "INSERT INTO ContaBancaria (Descricao) VALUES ('BANCO FALHA'); INSERT INTO CaixaC (CodEmp, Terminal, Status, data) VALUES (1, 1, 'A', getdate()); DROP TABLE movimentacaobancaria");
        BancoLoja.Executa(db, semBanco, $"INSERT INTO ContaReceber (CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, TipoPagamento, CodEmp) VALUES (1, 'VENDA', getdate(), getdate(), {cliente}, 'CLIENTE FALHA', 80, 1, 1, 'CRD', 1)");

        using var form = new BaixaReceber(1, null);
        var grid = Busca(form, cliente, "CLIENTE FALHA");
        Marca(form, grid, 0);
        ComDialogos("80,00", "BANCO FALHA", () => Forms.Evento(form, "dinheiroToolStripMenuItem_Click"));

        // Even with the bank movement failing, the 80 appears as cash in CaixaD.
        Assert.Equal(80m, Convert.ToDecimal(BancoLoja.Valor(db, semBanco, "SELECT DIN FROM CaixaD WHERE Tipo = 'RECEBIMENTO'")));
        // A single write-off row is recorded, not one per attempt.
        Assert.Equal(1, Convert.ToInt32(BancoLoja.Valor(db, semBanco, "SELECT count(*) FROM BaixaReceber")));
    }

    [Fact]
    public void ContaReceberPagaNumaContaSemValorPagoDigitadoLancaOValorDoTituloNoBanco()
    {
        int conta = Convert.ToInt32(Valor("INSERT INTO ContaBancaria (Descricao) VALUES ('BANCO RECEBER'); SELECT max(Codigo) FROM ContaBancaria"));
        // A credit operation ('C') named RECEBIMENTO for the bank movement.
        BancoLoja.Executa(db, Banco, "INSERT INTO OperacaoBancaria (Descricao, Tipo) VALUES ('RECEBIMENTO', 'C')");
        using var form = new ContasReceber();
        Forms.Evento(form, "ContasReceber_Load");
        Forms.Campo<TextBox>(form, "txbCodCliente").Text = "1";
        Forms.Campo<TextBox>(form, "txbNomeCliente").Text = "CARLOS";
        Forms.Campo<TextBox>(form, "txbValor2").Text = "65,00";
        Forms.Campo<TextBox>(form, "txbCodTipoConta").Text = "1";
        Forms.Campo<TextBox>(form, "txbNomeTipoConta").Text = "MENSALIDADE";
        // Giving an account code ties the new title to the bank account whose balance is checked
        // below.
        Forms.Campo<TextBox>(form, "txbCodConta").Text = conta.ToString();
        // The amount is empty because no payment amount is typed; any window the save opens is
        // confirmed or closed as in the write-off tests.
        ComDialogos("", null, () => Forms.Evento(form, "salvarToolStripMenuItem_Click"));

        // With no amount paid typed, the bank receives the title's own value of 65.
        Assert.Equal(65m, new Principal.Classes.MovimentacaoBancaria().SaldoConciliado(conta, ""), 2);
    }
}
