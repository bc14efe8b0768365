/*
 * Drives four sales and payables panels on the Painel database by ticking a year and pressing
 * their search button, then reads the grids they fill. The constructor runs before each test and
 * resets the sales: three for company 1 (two in January 2025, one in February) and one for company
 * 2, which the panels must leave out because CodEmpresaPainel is 1. The payables tests replace
 * PlanoContas and ContaPagar themselves. Expected texts use pt-BR formatting.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>The sales panels, through their own search code, on the stand-in with the base schema.</summary>
public class PainelTests : IClassFixture<SqlServerStandIn>
{
    readonly SqlServerStandIn db;

    public PainelTests(SqlServerStandIn db)
    {
        this.db = db;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        // Cria rewrites Parametros.ini on each call but runs the schema script only on its first
        // call for this port and database.
        BancoLoja.Cria(db, "Painel");
        // PrecoCusto is a unit cost. January's cost is 2 × 140 + 3 × 60 = 460 against 800 of
        // sales, and February's is 1 × 120 = 120 against 200.
        BancoLoja.Executa(db, "Painel", "delete from VendaC; delete from VendaD; " +
            "insert into VendaC (Codigo, CodEmp, DataMovimento, TotalVenda, NomeCliente) values (1, 1, '2025-01-15', 500, 'MARIA'), (2, 1, '2025-01-20', 300, 'JOAO'), (3, 1, '2025-02-10', 200, 'MARIA'), (4, 2, '2025-01-15', 900, 'OUTRA EMPRESA'); " +
            "insert into VendaD (CodigoVendaC, NomeProduto, Quantidade, PrecoTotal, PrecoCusto) values (1, 'PRODUTO A', 2, 500, 140), (2, 'PRODUTO B', 3, 300, 60), (3, 'PRODUTO C', 1, 200, 120), (4, 'PRODUTO D', 1, 900, 100)");
        // This is a static setting, so it stays for every panel opened later in the run.
        parametros.CodEmpresaPainel = 1;
    }

    static void Busca(Form painel, int ano)
    {
        CheckedListBox anos = Forms.Campo<CheckedListBox>(painel, "chkbAno");
        // IndexOf finds the year only as a string item; a year missing from the list gives -1, and
        // SetItemChecked then throws.
        anos.SetItemChecked(anos.Items.IndexOf(ano.ToString()), true);
        Forms.Evento(painel, "btnBuscar_Click");
    }

    [Fact]
    public void CurvaABCDosProdutosPelaParticipacaoAcumulada()
    {
        using var painel = new Principal.Relatorios.CurvaABCProdutos();
        Busca(painel, 2025);

        var linhas = Forms.Campo<DataGridView>(painel, "dgvReceber").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[14].Value + " " + r.Cells[15].Value).ToArray();
        // Products are ordered by sales: 500, 300 and 200 of 1000 accumulate to 50%, 80% and 100%,
        // which the panel ranks A, B and C. Company 2's PRODUTO D does not appear.
        Assert.Equal(new[] { "PRODUTO A 50,00 A", "PRODUTO B 80,00 B", "PRODUTO C 100,00 C", "TOTAL >>> >>>" }, linhas);
    }

    [Fact]
    public void ResumoMensalDaMargemSobreOCustoDasMercadorias()
    {
        using var painel = new Painel.VendasMensaisResumida();
        Busca(painel, 2025);

        var linhas = Forms.Campo<DataGridView>(painel, "dgvVendas").Rows.Cast<DataGridViewRow>();
        Assert.Equal("460,00", linhas.Single(r => (string)r.Cells[0].Value == "CMV").Cells[1].Value);
        var margem = linhas.Single(r => (string)r.Cells[0].Value == "Margem %");
        // Margin is gross profit over sales: January gives (800 − 460) / 800 = 42.50, February
        // (200 − 120) / 200 = 40.00, and the year column (1000 − 580) / 1000 = 42.00.
        Assert.Equal("42,50", margem.Cells[1].Value);
        Assert.Equal("40,00", margem.Cells[2].Value);
        Assert.Equal("42,00", margem.Cells[13].Value);
    }

    [Fact]
    public void ResumoMensalDeUmAnoSemVendasMostraSuasLinhasZeradas()
    {
        using var painel = new Painel.VendasMensaisResumida();
        Busca(painel, 2017);

        var linhas = Forms.Campo<DataGridView>(painel, "dgvVendas").Rows.Cast<DataGridViewRow>().ToArray();
        Assert.Equal(new[] { "Venda", "Var Mês %", "CMV", "Lucro Bruto", "Margem %" }, linhas.Select(r => (string)r.Cells[0].Value));
        // Only the year totals of the three amount rows are checked for zero.
        Assert.All(new[] { linhas[0], linhas[2], linhas[3] }, r => Assert.Equal("0,00", r.Cells[13].Value));
    }

    [Fact]
    public void PagosPorContaFicamNaLinhaDaSuaConta()
    {
        // The payments are grouped by DataPagamento month. ALUGUEL has 1000 in both January and
        // February, and ENERGIA has 250.50 + 30 = 280.50 in January only, so the monthly totals
        // are 1280.50 and 1000.
        BancoLoja.Executa(db, "Painel", "delete from PlanoContas; delete from ContaPagar; " +
            "insert into PlanoContas (Codigo, Descricao) values ('2.01', 'ALUGUEL'), ('2.02', 'ENERGIA'); " +
            "insert into ContaPagar (CodEmp, CodPlanoContas, DataPagamento, Valor, ValorPago) values (1, '2.01', '2025-01-10', 1000, 1000), " +
            "(1, '2.01', '2025-02-11', 1000, 1000), (1, '2.02', '2025-01-15', 250.50, 250.50), (1, '2.02', '2025-01-20', 30, 30)");
        using var painel = new Painel.PagarPagosConta();
        Busca(painel, 2025);

        var linhas = Forms.Campo<DataGridView>(painel, "dgvReceber").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + " " + r.Cells[2].Value + " " + r.Cells[13].Value).ToArray();
        Assert.Equal(new[] { "2.01-ALUGUEL 1.000,00 1.000,00 2.000,00", "2.02-ENERGIA 280,50 0,00 280,50", "TOTAL >> 1.280,50 1.000,00 <<<" }, linhas);
    }

    [Fact]
    public void VendasPorQuantidadeTotalizaAsVendasDoAno()
    {
        using var painel = new Painel.VendasQuantidade();
        Busca(painel, 2025);

        var vendas = Forms.Campo<DataGridView>(painel, "dgvVendas").Rows[0];
        // The panel counts sale rows, not quantities, which would give 5 for January. That makes 2
        // in January, 1 in February and 3 for the year, all as floats.
        Assert.Equal(new object[] { "Total", 2f, 1f, 3f }, new[] { vendas.Cells[0].Value, vendas.Cells[1].Value, vendas.Cells[2].Value, vendas.Cells[13].Value });
    }

    [Fact]
    public void ContasAPagarPorPlanoMostramOsCentavosDeValoresAltos()
    {
        // The amounts are grouped by DataVencimento month. The large amount checks that the cents
        // survive next to the pt-BR thousands dots, and the total is 1234567.89 + 250.50 =
        // 1234818.39.
        BancoLoja.Executa(db, "Painel", "delete from PlanoContas; delete from ContaPagar; " +
            "insert into PlanoContas (Codigo, Descricao) values ('2.01', 'FORNECEDORES'), ('2.02', 'ENERGIA'); " +
            "insert into ContaPagar (CodEmp, CodPlanoContas, DataVencimento, Valor) values (1, '2.01', '2025-01-10', 1234567.89), (1, '2.02', '2025-01-15', 250.50)");
        using var painel = new Painel.PagarTipoConta();
        Busca(painel, 2025);

        var linhas = Forms.Campo<DataGridView>(painel, "dgvReceber").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + " " + r.Cells[13].Value).ToArray();
        Assert.Equal(new[] { "2.01-FORNECEDORES 1.234.567,89 1.234.567,89", "2.02-ENERGIA 250,50 250,50", "TOTAL >> 1.234.818,39 <<<" }, linhas);
    }
}
