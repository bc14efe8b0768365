/*
 * Exercises the finance forms by filling their private controls and invoking their private
 * handlers through reflection. All tests use one FinTeste database, built once per process from
 * the Versao220201.sql script. Escalar rewrites Parametros.ini before each query, so the forms'
 * own database access reaches the same database, and ComDialogos answers the modal windows the
 * handlers open. Tests share that database and insert rows without removing them, so assertions
 * find their own rows by max(Codigo), distinct names or client codes.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>Receivables, bank movements and Financeiro's receipts through their forms' own code.</summary>
public class FinanceiroTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;
    /// <summary>
    /// Static, so the database is created once even though xUnit builds a new instance of the class
    /// for every test.
    /// </summary>
    private static bool criado;

    public FinanceiroTests(SqlServerStandIn db)
    {
        this.db = db;
        // The program is written for a Brazilian install: amounts are typed and stored as 1.234,56.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
        // Culture must be set for every test, so it comes before this early return.
        if (criado) return;
        // Receipts go to C:\ObvaNo: Mono creates that folder under its literal name but opens files
        // through the mapped path C:/ObvaNo, so both spellings name one folder here.
        Directory.CreateDirectory("C:/ObvaNo");
        if (!Directory.Exists("C:\\ObvaNo"))
            System.Diagnostics.Process.Start("ln", "-s \"$PWD/C:/ObvaNo\" 'C:\\ObvaNo'".Replace("$PWD", Environment.CurrentDirectory)).WaitForExit();
        db.CreateDatabase("FinTeste");
        string sql = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "Versao220201.sql");
        Executar("CREATE TABLE Parametros_tb (Codigo int)");
        Executar(File.ReadAllText(sql));
        criado = true;
    }

    private object Escalar(string sql)
    {
        // Rewriting the file on every call keeps the forms' connections aimed at FinTeste,
        // whatever another class last wrote there.
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=FinTeste\r\n");
        using var con = new SqlConnection(db.ConnectionString("FinTeste"));
        con.Open();
        // Returns the first column of the first row, or null when no row comes back; Executar
        // discards the value.
        return new SqlCommand(sql, con).ExecuteScalar();
    }

    private void Executar(string sql) => Escalar(sql);

    /// <summary>
    /// Fields are looked up by name on the form's runtime type; a wrong name gives a null
    /// FieldInfo, and GetValue then throws.
    /// </summary>
    private static T Campo<T>(object form, string nome) =>
        (T)form.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

    private static object Chamar(object form, string nome, params object[] args) =>
        form.GetType().GetMethod(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);

    /// <summary>Answers every dialog the code opens while act runs: the bank-clearing question with
    /// compensar, every other window (message boxes) with Yes.</summary>
    private static void ComDialogos(string compensar, Action act)
    {
        // Windows already open before act are skipped, so only the dialogs that act raises get
        // answered.
        var abertos = Application.OpenForms.Cast<Form>().ToList();
        // A WinForms timer ticks on the UI thread's message loop, so it also fires inside the
        // modal loops that the handlers start.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (abertos.Contains(f) || !f.Modal) continue;
                // The clearing question stores the choice in opcao and is closed; any other modal
                // window ends its loop with DialogResult Yes.
                if (f is Principal.Aplicacoes.MensagemCompensarBanco m) { m.opcao = compensar; f.Close(); }
                else f.DialogResult = DialogResult.Yes;
            }
        };
        timer.Start();
        // Stopping the timer in finally means it stops even when act throws, so it cannot answer
        // the dialogs of later tests.
        try { act(); } finally { timer.Stop(); }
    }

    [Fact]
    public void ContaReceberPagaComContaLancaCreditoNoBancoESaldoSoCompensaQuandoEscolhido()
    {
        parametros.CodEmpresa = 1; parametros.usuario = "TESTE";
        Executar("INSERT INTO ContaBancaria (Descricao) VALUES ('CAIXA TESTE')");
        Executar("INSERT INTO OperacaoBancaria (Descricao, Tipo) VALUES ('RECEBIMENTO', 'C')");
        int conta = Convert.ToInt32(Escalar("SELECT max(Codigo) FROM ContaBancaria"));
        // ANA's 150,00 is cleared (S) and BETO's 80,00 is not (N), so the unreconciled balance is
        // 150 + 80 = 230, the reconciled balance is 150 and the amount to clear is 80.
        foreach (var (cliente, valor, compensa) in new[] { ("ANA", "150,00", "S"), ("BETO", "80,00", "N") })
        {
            using var form = new ContasReceber();
            // The Load handler is called directly, because the form is never shown.
            Chamar(form, "ContasReceber_Load", form, EventArgs.Empty);
            Campo<TextBox>(form, "txbCodCliente").Text = "1";
            Campo<TextBox>(form, "txbNomeCliente").Text = cliente;
            Campo<TextBox>(form, "txbValor2").Text = valor;
            Campo<TextBox>(form, "txbValorPago").Text = valor;
            Campo<TextBox>(form, "txbCodTipoConta").Text = "1";
            Campo<TextBox>(form, "txbNomeTipoConta").Text = "MENSALIDADE";
            Campo<TextBox>(form, "txbCodConta").Text = conta.ToString();
            ComDialogos(compensa, () => Chamar(form, "salvarToolStripMenuItem_Click", form, EventArgs.Empty));
        }

        Assert.Equal(2, Convert.ToInt32(Escalar("SELECT count(*) FROM ContaReceber WHERE ValorPago is not null")));
        var banco = new Principal.Classes.MovimentacaoBancaria();
        Assert.Equal(230m, banco.SaldoNaoConciliado(conta), 2);
        Assert.Equal(150m, banco.SaldoConciliado(conta, ""), 2);
        Assert.Equal(80m, banco.saldoCompensar(conta), 2);
    }

    [Fact]
    public void ContaReceberPagaGravaOTipoDePagamentoEscolhido()
    {
        parametros.CodEmpresa = 1; parametros.usuario = "TESTE";
        Executar("INSERT INTO ContaBancaria (Descricao) VALUES ('BANCO TIPO')");
        int conta = Convert.ToInt32(Escalar("SELECT max(Codigo) FROM ContaBancaria"));
        using var form = new ContasReceber();
        Chamar(form, "ContasReceber_Load", form, EventArgs.Empty);
        Campo<TextBox>(form, "txbCodCliente").Text = "1";
        Campo<TextBox>(form, "txbNomeCliente").Text = "DORA";
        Campo<TextBox>(form, "txbValor2").Text = "40,00";
        Campo<TextBox>(form, "txbCodTipoConta").Text = "1";
        Campo<TextBox>(form, "txbNomeTipoConta").Text = "MENSALIDADE";
        Campo<TextBox>(form, "txbCodConta").Text = conta.ToString();
        Campo<ComboBox>(form, "cmbTipoPagamento").SelectedItem = "PIX";
        ComDialogos("S", () => Chamar(form, "salvarToolStripMenuItem_Click", form, EventArgs.Empty));

        // The text selected in the combo is expected to be stored in TipoPagamento exactly as
        // shown.
        Assert.Equal("PIX", Escalar("SELECT TipoPagamento FROM ContaReceber WHERE NomeCliente = 'DORA'"));
    }

    [Fact]
    public void TipoDeContaGravadoNaoSeExcluiEnquantoUmTituloOUsa()
    {
        using var form = new TipoContasPagar();
        form.txbDescricao.Text = "aluguel";
        // The query below finds the type as 'ALUGUEL' with TipoConta 'R', so saving must
        // upper-case the description and turn combo index 1 into R.
        form.cmbTipoConta.SelectedIndex = 1;
        form.gravarTipo();
        string codigo = Escalar("SELECT Codigo FROM TipoContaPagar WHERE TipoContaPagar = 'ALUGUEL' and TipoConta = 'R'").ToString();
        // A receivable that refers to the new type puts it in use.
        Executar("INSERT INTO ContaReceber (CodTipoConta, Valor) VALUES (" + codigo + ", 10)");

        form.txbCodigo.Text = codigo;
        // Every confirmation is answered Yes, so only the in-use check can keep the row; a count
        // of 1 afterwards shows it did.
        ComDialogos("N", form.excluirTipo);
        Assert.Equal(1, Convert.ToInt32(Escalar("SELECT count(*) FROM TipoContaPagar WHERE Codigo = " + codigo)));
    }

    [Fact]
    public void ReciboLivreSomaOsItensEImprimeUmaViaPorMeiaPagina()
    {
        using var form = new Financeiro.Aplicacoes.FrmReciboLivre { abrirArquivo = false };
        form.txbFirma.Text = "CLIENTE TESTE";
        form.nudVias.Value = 3;
        // 100,50 + 49,50 = 150,00, which is the total expected in the PDF.
        form.dgvItens.Rows.Add("DIN", "Servico A", "100,50");
        form.dgvItens.Rows.Add("PIX", "Servico B", "49,50");
        form.Gerar();

        // The assertions match text operators in the raw file, so they only work when the content
        // streams are not compressed.
        string pdf = File.ReadAllText(form.arquivoGerado);
        Assert.Contains("(150,00) Tj", pdf);
        // Three copies at one per half page need two pages; the pattern "/Type /Page /" matches
        // page objects but not the /Pages tree.
        Assert.Equal(2, Regex.Matches(pdf, "/Type /Page /").Count);
        // The number of copies is also printed as text.
        Assert.Contains("(3) Tj", pdf);
    }

    [Fact]
    public void RecibosDoMesSaemNumSoPdfComOsServicosECodigosDosTitulosDeCadaCliente()
    {
        Executar("INSERT INTO Cliente (Nome, CPF, Endereco) VALUES ('CLIENTE UM', '111', 'RUA A'), ('CLIENTE DOIS', '222', 'RUA B')");
        int c1 = Convert.ToInt32(Escalar("SELECT Codigo FROM Cliente WHERE Nome = 'CLIENTE UM'"));
        Executar("INSERT INTO Servico (Descricao) VALUES ('HONORARIOS MENSAIS')");
        int srv = Convert.ToInt32(Escalar("SELECT max(Codigo) FROM Servico"));
        // c1 + 1 is taken as CLIENTE DOIS's code, because both clients were inserted in one
        // statement.
        foreach (int cli in new[] { c1, c1 + 1 })
        {
            Executar($"INSERT INTO LancamentoEventos (CodCliente, CodServico, Complemento) VALUES ({cli}, {srv}, 'REF 03/2026')");
            Executar($"INSERT INTO ContaReceber (CodCliente, Valor, DataMovimento, DataVencimento) VALUES ({cli}, 300, '2026-03-01', '2026-03-10')");
            // Links each client's service entry to its March 2026 receivable, using the newest
            // ContaReceber and LancamentoEventos codes just inserted.
            Executar($"INSERT INTO ControleLancamentoEventos (AnoFaturamento, CodCliente, CodContaReceber, CodLancamentoEventos, MesFaturamento, ValorFaturamento) " +
                     $"SELECT 2026, {cli}, (SELECT max(Codigo) FROM ContaReceber), (SELECT max(Codigo) FROM LancamentoEventos), 3, 300");
        }
        string pdf = Path.Combine("C:\\ObvaNo", "RECIBO.pdf");
        if (File.Exists(pdf)) File.Delete(pdf);

        using var form = new Financeiro.Aplicacoes.ImpressaoRecibo();
        // Month 3 and year 2026 select the billing rows inserted above.
        Campo<ComboBox>(form, "cmbMesVencimento").Text = "3";
        Campo<ComboBox>(form, "cmbAnoVencimento").Text = "2026";
        ComDialogos("N", () => Chamar(form, "GerarRecibosTodosClientesPeriodo"));

        var leitor = new iTextSharp.text.pdf.PdfReader(pdf);
        // The contents of all pages are joined, since the two clients' receipts may fall on
        // different pages.
        string texto = string.Concat(Enumerable.Range(1, leitor.NumberOfPages).Select(p => System.Text.Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(p))));
        Assert.Contains("CLIENTE UM", texto);
        Assert.Contains("CLIENTE DOIS", texto);
        Assert.Contains("HONORARIOS MENSAIS", texto);
        Assert.Contains("300,00", texto);
    }

    [Fact]
    public void LancamentoRecorrenteGravadoVoltaNaListaDoCliente()
    {
        Executar("INSERT INTO Servico (Descricao) VALUES ('ASSESSORIA')");
        using var form = new Financeiro.Aplicacoes.LancamentoAutomatico();
        Chamar(form, "LancamentoAutomatico_Load", form, EventArgs.Empty);
        Campo<TextBox>(form, "txbCodCliente").Text = "7";
        Campo<TextBox>(form, "txbCodServico").Text = Escalar("SELECT max(Codigo) FROM Servico").ToString();
        Campo<TextBox>(form, "txbNomeServico").Text = "ASSESSORIA";
        Campo<TextBox>(form, "txbPrecoUnitarioServico").Text = "450,00";
        Campo<TextBox>(form, "txbInicioPeriodo").Text = "01/2026";
        Campo<TextBox>(form, "txbFimPeriodo").Text = "12/2026";
        Campo<TextBox>(form, "txbDiaMes").Text = "10";
        // Only March is ticked, which the query below reads back as FaturaMarco 'S'.
        Campo<CheckBox>(form, "chkMarco").Checked = true;
        ComDialogos("N", () => Chamar(form, "btnInserirServico_Click", form, EventArgs.Empty));

        var grade = Campo<DataGridView>(form, "dgvServico");
        Assert.Equal(1, grade.Rows.Count);
        // The March flag and the start period are joined so both are checked with one scalar.
        Assert.Equal("S 01/2026", Escalar("SELECT FaturaMarco + ' ' + InicioPeriodo FROM LancamentoEventos WHERE CodCliente = 7"));

        // The line is opened for editing, deleted from the grid and saved again.
        Chamar(form, "dgvServico_CellDoubleClick", grade, new DataGridViewCellEventArgs(1, 0));
        grade.CurrentCell = grade.Rows[0].Cells[1];
        ComDialogos("N", () => Chamar(form, "dgvServico_KeyDown", grade, new KeyEventArgs(Keys.Delete)));
        ComDialogos("N", () => Chamar(form, "btnInserirServico_Click", form, EventArgs.Empty));

        // After the delete and the second save, client 7 must still have exactly one row, neither
        // none nor a duplicate.
        Assert.Equal(1, Convert.ToInt32(Escalar("SELECT count(*) FROM LancamentoEventos WHERE CodCliente = 7")));
    }

    // BoletoBancario reads the bank's reply to a slip with Json.NET into these classes.
    [Fact]
    public void RetornoDoBancoComCentavosGuardaOsValoresDoTitulo()
    {
        var retornos = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Principal.Classes.RetornoBoleto>>(
            "[{\"REGISTRO32\":{\"TITULORETORNO32\":{\"ValorDocumento\":150.75,\"ValorPago\":150.75}}}]");
        // The cents survive deserialisation: the JSON 150.75 is read exactly as the decimal
        // 150.75m.
        Assert.Equal(150.75m, retornos[0].REGISTRO32.TITULORETORNO32.ValorPago);
    }
}
