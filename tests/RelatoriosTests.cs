/*
 * Checks bank balances, bank-statement and goods-receipt PDFs, the sales list, the hourly heat map
 * and the profitability reports against rows each test inserts into the shared Relatorios
 * database, most dated today or yesterday. xunit builds a new instance per test, so the
 * constructor runs before each one: it sets pt-BR formatting, makes the report folder reachable,
 * prepares the database and resets parametros.CodEmpresa to 1. Report windows are shown and their
 * handlers run through the Forms helpers. Each written PDF's first page is read back as
 * Windows-1252 text and matched against pt-BR amounts, and tests needing isolation use a fresh
 * account or another company code.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>Report windows of the main menu and the bank-balance figures, on rows inserted for today.</summary>
[Collection("Parametros.ini")]
public class RelatoriosTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;
    /// <summary>
    /// Dates in yyyy-MM-dd, fixed once when the class loads, go into the inserted rows and the
    /// balance calls.
    /// </summary>
    private static readonly string Hoje = DateTime.Now.ToString("yyyy-MM-dd");
    private static readonly string Ontem = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");

    public RelatoriosTests(SqlServerStandIn db)
    {
        this.db = db;
        // pt-BR formats amounts as 1.000,00, which the PDF patterns and the R$ strings below
        // expect.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        // Reports are written to C:\ObvaNo: one folder under both spellings (see FinanceiroTests).
        Directory.CreateDirectory("C:/ObvaNo");
        // On Windows both spellings are one path and ln is skipped; elsewhere C:/ObvaNo is a
        // relative folder under the current directory and 'C:\ObvaNo' a single name, which the
        // symbolic link points at that folder.
        if (!Directory.Exists("C:\\ObvaNo"))
            System.Diagnostics.Process.Start("ln", "-s \"" + Environment.CurrentDirectory + "/C:/ObvaNo\" 'C:\\ObvaNo'").WaitForExit();
        BancoLoja.Cria(db, "Relatorios");
        // The reports filter by this company; a test that switches it gets 1 back from the next
        // test's constructor.
        parametros.CodEmpresa = 1;
        parametros.empresa = "LOJA TESTE";
    }

    private void Sql(string sql) => BancoLoja.Executa(db, "Relatorios", sql);

    /// <summary>
    /// Adds an account and takes the highest Codigo as its code, which holds as long as no other
    /// account is added in between.
    /// </summary>
    private int Conta(string descricao)
    {
        Sql("INSERT INTO ContaBancaria (Descricao) VALUES ('" + descricao + "')");
        return Convert.ToInt32(BancoLoja.Valor(db, "Relatorios", "SELECT max(Codigo) FROM ContaBancaria"));
    }

    [Fact]
    public void SaldosDaContaDescontamDebitosEIgnoramEstornos()
    {
        // A new account keeps rows of other tests out of its balances.
        int conta = Conta("BANCO SALDOS");
        Sql("INSERT INTO movimentacaobancaria (CodConta, TipoCreditoDebito, ValorMovimento, DataCompensacao, Compensado, estornado) VALUES " +
            $"({conta}, 'C', 1000, '{Ontem}', 'S', 'N'), ({conta}, 'D', 250, '{Hoje}', 'S', 'N'), ({conta}, 'D', 999, '{Hoje}', 'S', 'S'), " +
            $"({conta}, 'C', 70, NULL, 'N', 'N'), ({conta}, 'D', 20, NULL, 'N', 'N')");

        // Reconciled: 1000 credit minus 250 debit is 750, with the reversed 999 left out, and up
        // to yesterday only the 1000; unreconciled: 750 + 70 pending - 20 pending = 800; still to
        // compensate: 70 - 20 = 50.
        var banco = new Principal.Classes.MovimentacaoBancaria();
        Assert.Equal(750m, banco.SaldoConciliado(conta, ""), 2);
        Assert.Equal(1000m, banco.SaldoConciliado(conta, Ontem), 2);
        Assert.Equal(800m, banco.SaldoNaoConciliado(conta), 2);
        Assert.Equal(50m, banco.saldoCompensar(conta), 2);
    }

    [Fact]
    public void SaldosDaContaNosMilhoesGuardamOsCentavos()
    {
        int conta = Conta("BANCO MILHOES");
        Sql("INSERT INTO movimentacaobancaria (CodConta, TipoCreditoDebito, ValorMovimento, DataCompensacao, Compensado, estornado) VALUES " +
            $"({conta}, 'C', 1234567.89, '{Ontem}', 'S', 'N'), ({conta}, 'C', 2345678.91, NULL, 'N', 'N'), ({conta}, 'D', 0.05, NULL, 'N', 'N')");

        // 1234567.89 + 2345678.91 - 0.05 = 3580246.75 and 2345678.91 - 0.05 = 2345678.86; these
        // asserts have no precision argument, so the decimals must match exactly.
        var banco = new Principal.Classes.MovimentacaoBancaria();
        Assert.Equal(1234567.89m, banco.SaldoConciliado(conta, ""));
        Assert.Equal(3580246.75m, banco.SaldoNaoConciliado(conta));
        Assert.Equal(2345678.86m, banco.saldoCompensar(conta));
    }

    [Fact]
    public void ExtratoPartDoSaldoDoDiaAnteriorESomaCadaMovimentoCompensado()
    {
        int conta = Conta("BANCO EXTRATO");
        Sql("INSERT INTO movimentacaobancaria (CodConta, Historico, TipoCreditoDebito, ValorMovimento, DataCompensacao, Compensado, estornado) VALUES " +
            $"({conta}, 'SALDO', 'C', 1000, '{Ontem}', 'S', 'N'), ({conta}, 'DEPOSITO', 'C', 200, '{Hoje}', 'S', 'N'), ({conta}, 'TARIFA', 'D', 50, '{Hoje}', 'S', 'N'), " +
            $"({conta}, 'ESTORNADO', 'D', 999, '{Hoje}', 'S', 'S'), ({conta}, 'PENDENTE', 'C', 70, NULL, 'N', 'N')");
        File.Delete("C:/ObvaNo/ExtratoBancario.pdf");

        using var extrato = new Principal.Relatorios.RelExtratoBancario();
        extrato.Show();
        // The code is typed first and the Leave handler run after it, as when the user leaves the
        // box.
        Forms.Campo<TextBox>(extrato, "txbNomeConta").Text = conta.ToString();
        Forms.Evento(extrato, "txbNomeConta_Leave");
        using (new Mensagens()) Forms.Evento(extrato, "btnImprimir_Click");

        var pdf = new iTextSharp.text.pdf.PdfReader("C:/ObvaNo/ExtratoBancario.pdf");
        // The page's raw content stream is decoded as Windows-1252, so each printed text appears
        // as a PDF string literal in parentheses.
        string texto = Encoding.GetEncoding(1252).GetString(pdf.GetPageContent(1));
        // Each line shows history, previous balance, amount and new balance: 1.000,00 + 200,00 =
        // 1.200,00, then 1.200,00 - 50,00 = 1.150,00; newlines become spaces because . does not
        // match a newline.
        Assert.Matches(@"\(DEPOSITO\).*\(1\.000,00\).*\(200,00\).*\(1\.200,00\).*\(TARIFA\).*\(1\.200,00\).*\(50,00\).*\(1\.150,00\)", texto.Replace("\n", " "));
        Assert.DoesNotContain("ESTORNADO", texto);
        Assert.DoesNotContain("PENDENTE", texto);
    }

    [Fact]
    public void EntradaDeMercadoriaSomaOsCustosEmCentavosEImprimeOTotalGeralAposUmaEntradaSemItens()
    {
        // Two receipts for today; only the first gets items, which assumes it receives code 1.
        Sql($"INSERT INTO EntradaC (CodEmp, CodFornecedor, NomeFornecedor, DataEntrada) VALUES (1, 1, 'DISTRIBUIDORA ABC', '{Hoje}'), (1, 1, 'DISTRIBUIDORA ABC', '{Hoje}')");
        Sql("INSERT INTO EntradaD (CodigoEntradaC, CodProduto, NomeProduto, Quantidade, PrecoCusto, CustoTotal) VALUES (1, 1, 'ARROZ', 1, 123456.78, 123456.78), (1, 2, 'FEIJAO', 1, 234567.89, 234567.89)");
        File.Delete("C:/ObvaNo/RelEntradaMercadoria.pdf");

        using var form = new Principal.Relatorios.RelEntradaMercadoria();
        form.Show();
        using (new Mensagens()) Forms.Evento(form, "btnImprimir_Click");

        // The receipt's subtotal and, after the second receipt (no items), the grand total: unit costs and total costs alike.
        var pdf = new iTextSharp.text.pdf.PdfReader("C:/ObvaNo/RelEntradaMercadoria.pdf");
        string texto = Encoding.GetEncoding(1252).GetString(pdf.GetPageContent(1));
        // 123456.78 + 234567.89 = 358.024,67; with quantity 1 the unit and total sums match, so
        // subtotal and grand total give four occurrences, and splitting yields one piece more than
        // the occurrences.
        Assert.Equal(4, texto.Split(new[] { "(358.024,67)" }, StringSplitOptions.None).Length - 1);
    }

    [Fact]
    public void ExtratoSegueAsDatasESaldosGrandesSemPerderCentavos()
    {
        int conta = Conta("BANCO GRANDE");
        string anteontem = DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd");
        Sql("INSERT INTO movimentacaobancaria (CodConta, Historico, TipoCreditoDebito, ValorMovimento, DataCompensacao, Compensado, estornado) VALUES " +
            $"({conta}, 'SALDO', 'C', 1234567.89, '{anteontem}', 'S', 'N'), ({conta}, 'TARIFA', 'D', 0.05, '{Hoje}', 'S', 'N'), ({conta}, 'DEPOSITO', 'C', 100.01, '{Ontem}', 'S', 'N')");
        File.Delete("C:/ObvaNo/ExtratoBancario.pdf");

        using var extrato = new Principal.Relatorios.RelExtratoBancario();
        extrato.Show();
        Forms.Campo<TextBox>(extrato, "txbNomeConta").Text = conta.ToString();
        Forms.Evento(extrato, "txbNomeConta_Leave");
        // The statement starts yesterday, so its opening balance is the 1.234.567,89 of the day
        // before.
        Forms.Campo<TextBox>(extrato, "dateInicio").Text = DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy");
        using (new Mensagens()) Forms.Evento(extrato, "btnImprimir_Click");

        var pdf = new iTextSharp.text.pdf.PdfReader("C:/ObvaNo/ExtratoBancario.pdf");
        string texto = Encoding.GetEncoding(1252).GetString(pdf.GetPageContent(1));
        // 1.234.567,89 + 100,01 = 1.234.667,90, then minus 0,05 = 1.234.667,85.
        Assert.Matches(@"\(DEPOSITO\).*\(1\.234\.567,89\).*\(100,01\).*\(1\.234\.667,90\).*\(TARIFA\).*\(1\.234\.667,90\).*\(0,05\).*\(1\.234\.667,85\)", texto.Replace("\n", " "));
    }

    [Fact]
    public void ListaDeVendasAbreComAsVendasDoPeriodo()
    {
        Sql("INSERT INTO VendaC (CodEmp, NomeCliente, FormaPagamento, DataMovimento, TotalVenda, Desconto, SubTotal, Status) VALUES " +
            "(1, 'ANA', 'DIN', '2020-03-10', 30, 0, 30, 'F'), (1, 'BIA', 'DIN', '2020-03-11', 20, 0, 20, 'F')");

        // The period is a single day, so only ANA's sale should come back; column 1 holds the
        // client name.
        using var lista = new Principal.Aplicacoes.ListaVendaABC(new DateTime(2020, 3, 10), new DateTime(2020, 3, 10));
        Forms.Evento(lista, "ListaVendaABC_Load");

        Assert.Equal("ANA", Forms.Campo<DataGridView>(lista, "dgvVendas").Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);
    }

    [Fact]
    public void MapaDeCalorContaAsVendasPorHoraEPintaPelaParteDoPico()
    {
        // Company 1 has three closed sales in hour 10 and one in hour 15; the 'A' sale and company
        // 2's sale stay out of the counts.
        Sql("INSERT INTO VendaC (CodEmp, DataMovimento, DataHora, Status) VALUES " +
            $"(1, '{Hoje}', '{Hoje} 10:05', 'F'), (1, '{Hoje}', '{Hoje} 10:30', 'F'), (1, '{Hoje}', '{Hoje} 10:59', 'F'), (1, '{Hoje}', '{Hoje} 15:10', 'F'), " +
            $"(1, '{Hoje}', '{Hoje} 15:20', 'A'), (2, '{Hoje}', '{Hoje} 15:30', 'F')");

        using var mapa = new Principal.Aplicacoes.MapaCalor();
        mapa.Show();
        Forms.Evento(mapa, "btnBuscar_Click");

        var linha = Forms.Campo<DataGridView>(mapa, "dgvMapaCalor").Rows.Cast<DataGridViewRow>().Single();
        // Hour 10 is the peak with 3 and gets DarkRed; hour 15 has 1, a third of the peak, and
        // gets YellowGreen.
        Assert.Equal(("3", Color.DarkRed), ((string)linha.Cells["H10"].Value, linha.Cells["H10"].Style.BackColor));
        Assert.Equal(("1", Color.YellowGreen), ((string)linha.Cells["H15"].Value, linha.Cells["H15"].Style.BackColor));
        Assert.Equal("Horário mais forte: 10h (3 vendas no período)", Forms.Campo<Label>(mapa, "lblHoraPico").Text);
    }

    [Fact]
    public void LucratividadeSeparaPecasMaoDeObraETerceirosComAMargemSobreOBruto()
    {
        Sql($"INSERT INTO OrdemServicoC (CodEmp, Status, DataFechamento) VALUES (1, 'F', '{Hoje}'), (1, 'A', '{Hoje}')");
        // The closed order is the one before the highest code, assuming the two inserts got
        // consecutive codes.
        int os = Convert.ToInt32(BancoLoja.Valor(db, "Relatorios", "SELECT max(Codigo) FROM OrdemServicoC")) - 1;
        // The part on the open order (os + 1), worth 25, must stay out of every figure.
        Sql($"INSERT INTO OrdemServicoP (CodOrdemServicoC, PrecoCusto, Quantidade, PrecoTotal, DescontoTotal) VALUES ({os}, 10, 2, 50, 0), ({os + 1}, 10, 1, 25, 0)");
        Sql($"INSERT INTO OrdemServicoS (CodOrdemServicoC, PrecoTotal, DescontoTotal, CustoFornecedor) VALUES ({os}, 40, 4, 0), ({os}, 100, 0, 60)");
        Sql("INSERT INTO Vendedor (Nome, Salario) VALUES ('TECNICO', 20)");

        string parametrosDoRelatorio = Lucratividade();

        // parts 50 - 20 = 30 (60 %); own labour 40 - 4 - salaries 20 = 16 (40 % of 40); outsourced 100 - 60 = 40 (40 %);
        // all 30 + 16 + 40 = 86 over 190 = 45,26 %.
        foreach (var esperado in new[] { "TotalLucroProduto: R$ 30,00", "PercentualLucroProduto: % 60,00", "LucroInterna: R$ 16,00", "PercentualLucroInterna: % 40,00",
                                         "LucroExterna: R$ 40,00", "CustoGeral: R$ 100,00", "LucroGeral: R$ 86,00", "PercentualLucroGeral: % 45,26" })
            Assert.Contains(esperado, parametrosDoRelatorio);
    }

    [Fact]
    public void LucratividadeTiraODescontoDoServicoDeTerceiros()
    {
        // Company 6 keeps other tests' orders out.
        Sql($"INSERT INTO OrdemServicoC (CodEmp, Status, DataFechamento) VALUES (6, 'F', '{Hoje}')");
        int os = Convert.ToInt32(BancoLoja.Valor(db, "Relatorios", "SELECT max(Codigo) FROM OrdemServicoC"));
        Sql($"INSERT INTO OrdemServicoS (CodOrdemServicoC, PrecoTotal, DescontoTotal, CustoFornecedor) VALUES ({os}, 100, 10, 60)");
        parametros.CodEmpresa = 6;

        string parametrosDoRelatorio = Lucratividade();

        // outsourced 100 - 10 - 60 = 30 (30 %); net revenue 90.
        foreach (var esperado in new[] { "LucroExterna: R$ 30,00", "PercentualLucroExterna: % 30,00", "DescontosGeral: R$ 10,00", "TotalLiquidoGeral: R$ 90,00" })
            Assert.Contains(esperado, parametrosDoRelatorio);
    }

    /// <summary>Runs the profitability report for today and returns the parameters its viewer shows.</summary>
    private static string Lucratividade()
    {
        // Stays null if no profitability viewer window opens while the click runs.
        string parametrosDoRelatorio = null;
        // A WinForms timer ticks only while a message loop pumps on this thread, so the window the
        // click opens is read and closed from inside that loop, letting the click return.
        using var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // ToList takes a copy because closing forms can change Application.OpenForms during
            // the loop.
            foreach (var rel in Application.OpenForms.OfType<Principal.Relatorios.frmRelLucratividadeProdutoServico>().ToList())
            {
                // Single fails unless the viewer holds exactly one TextBox, the one carrying the
                // parameters text.
                parametrosDoRelatorio = Forms.Campo<Control>(rel, "reportViewer1").Controls.OfType<TextBox>().Single().Text;
                rel.Close();
            }
        };
        timer.Start();
        using var form = new Principal.Relatorios.RelLucratividadeProdutoServico();
        form.Show();
        // The timer is disposed only after this returns, so it watches for the report window
        // through the whole click.
        using (new Mensagens()) Forms.Evento(form, "btnImprimir_Click");
        return parametrosDoRelatorio;
    }

    [Fact]
    public void LucratividadeDaOSAceitaServicoSemCustoESomaOTotalGeral()
    {
        // A service line carries no cost price or quantity; company 5 keeps other tests' orders out.
        Sql($"INSERT INTO OrdemServicoC (CodEmp, Status, DataFechamento) VALUES (5, 'F', '{Hoje}')");
        int os = Convert.ToInt32(BancoLoja.Valor(db, "Relatorios", "SELECT max(Codigo) FROM OrdemServicoC"));
        Sql($"INSERT INTO OrdemServicoP (CodOrdemServicoC, CodProduto, NomeProduto, PrecoCusto, Quantidade, PrecoTotal) VALUES ({os}, 1, 'FILTRO', 10, 2, 50)");
        Sql($"INSERT INTO OrdemServicoS (CodOrdemServicoC, CodServico, NomeServico, PrecoTotal) VALUES ({os}, 1, 'TROCA', 40)");

        using var form = new RelatorioLucratividadeOrdemServico(5);
        form.Show();
        Forms.Evento(form, "btnBuscar_Click");

        // The last grid row is the grand total: cost 10 × 2 = 20 from the part alone, sale 50 + 40
        // = 90, profit 70, compared as pt-BR text.
        var geral = Forms.Campo<DataGridView>(form, "dgvVendas").Rows.Cast<DataGridViewRow>().Last();
        Assert.Equal(("TOTAL GERAL", "20,00", "90,00", "70,00"), (geral.Cells[2].Value.ToString(), geral.Cells["TotalCusto"].Value.ToString(), geral.Cells["TotalVenda"].Value.ToString(), geral.Cells["Lucro"].Value.ToString()));
    }
}
