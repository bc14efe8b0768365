/*
 * Checks the Dashboard's monthly totals, payment breakdown, chart and profit row against sales
 * written straight into a database that BancoLoja builds for each test. The figures are read from
 * the form's private controls under pt-BR formatting.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Principal;
using Xunit;

namespace Tests;

/// <summary>The dashboard the main window opens at start, on sales inserted for this month.</summary>
public class DashboardTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public DashboardTests(SqlServerStandIn db)
    {
        this.db = db;
        // pt-BR culture gives the decimal commas the assertions expect.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
    }

    [Fact]
    public void PainelSomaAsVendasDoMesPorPagamentoTicketMedioEGrafico()
    {
        BancoLoja.Cria(db, "Painel");
        // CodEmpresa is static, and every row inserted below belongs to company 1.
        parametros.CodEmpresa = 1;
        string hoje = DateTime.Now.ToString("yyyy-MM-dd");
        // Both sales are dated today, so they fall in the current month's figures.
        BancoLoja.Executa(db, "Painel",
            "DELETE FROM Parametros_tb; INSERT INTO Parametros_tb (TodasEmpresasPainelComercial) VALUES ('N');" +
            "INSERT INTO VendaC (CodEmp, DataMovimento, TotalVenda, Status, NomeCliente) VALUES (1, '" + hoje + "', 100.00, 'F', 'ANA'), (1, '" + hoje + "', 50.00, 'F', 'BIA');" +
            "INSERT INTO VendaD (CodEmp, CodigoVendaC, CodProduto, Quantidade, PrecoTotal, DescontoTotal, PrecoCusto) VALUES (1, 1, 1, 2, 100.00, 0, 30.00), (1, 2, 1, 1, 50.00, 0, 30.00);" +
            "INSERT INTO ContaReceber (CodEmp, CodVendaC, TipoPagamento, Valor, Troco) VALUES (1, 1, 'DIN', 120.00, 20.00), (1, 2, 'CRC', 50.00, 0);");

        int mensagens = 0;
        using var fecha = new System.Windows.Forms.Timer { Interval = 200 };
        // Any modal form that opens is counted and closed so it cannot block the test; the last
        // assertion expects none.
        fecha.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { mensagens++; f.Close(); } };
        fecha.Start();
        using var painel = new Dashboard();
        painel.Show();
        Application.DoEvents();

        var vendas = Forms.Campo<DataGridView>(painel, "dgvVendas");
        // The cash line shows 120.00 paid less 20.00 change, which is 100,00.
        Assert.Equal(new[] { "DIN 100,00", "CRC 50,00" }, vendas.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
        Assert.Equal("150,00", Forms.Campo<TextBox>(painel, "lblVendasMes").Text);
        Assert.Equal("2", Forms.Campo<TextBox>(painel, "lblQuantidadeVendas").Text);
        // 150,00 spread over 2 sales gives an average ticket of 75,00.
        Assert.Equal("75,00", Forms.Campo<TextBox>(painel, "lblTicketMedio").Text);
        // Chart points start with January at index 0.
        var mes = Forms.Campo<Chart>(painel, "graficoVendas").Series["Vendas"].Points[DateTime.Now.Month - 1];
        Assert.Equal(150.0, mes.YValues[0]);
        var lucro = Forms.Campo<DataGridView>(painel, "dgvResultadoMensal").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "LUCRO");
        // Column 0 holds the row label, so each month's column index is its month number. Profit
        // is 150 in sales minus 3 units × 30.00 cost, which is 60.
        Assert.Equal("60", lucro.Cells[DateTime.Now.Month].Value);
        Assert.Equal(0, mensagens);
    }

    [Fact]
    public void LucroDoMesDescontaOsDescontosDosItens()
    {
        BancoLoja.Cria(db, "PainelDesconto");
        parametros.CodEmpresa = 1;
        string hoje = DateTime.Now.ToString("yyyy-MM-dd");
        BancoLoja.Executa(db, "PainelDesconto",
            "DELETE FROM Parametros_tb; INSERT INTO Parametros_tb (TodasEmpresasPainelComercial) VALUES ('N');" +
            "INSERT INTO VendaC (CodEmp, DataMovimento, TotalVenda, Status, NomeCliente) VALUES (1, '" + hoje + "', 90.00, 'F', 'ANA');" +
            "INSERT INTO VendaD (CodEmp, CodigoVendaC, CodProduto, Quantidade, PrecoTotal, DescontoTotal, PrecoCusto) VALUES (1, 1, 1, 2, 100.00, 10.00, 30.00);");

        using var painel = new Dashboard();
        painel.Show();
        Application.DoEvents();

        var lucro = Forms.Campo<DataGridView>(painel, "dgvResultadoMensal").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "LUCRO");
        // 100.00 less the 10.00 item discount less 2 × 30.00 cost gives 30.
        Assert.Equal("30", lucro.Cells[DateTime.Now.Month].Value);
    }
}
