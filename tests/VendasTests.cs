using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>Sales jobs of the Vender menu: payment terms, exchanges and returns, through their forms' code.</summary>
public class VendasTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public VendasTests(SqlServerStandIn db)
    {
        this.db = db;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
    }

    private static object Chama(object form, string nome, params object[] args) =>
        form.GetType().GetMethod(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);

    private static T Campo<T>(object form, string nome) =>
        (T)form.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

    private string Banco(string nome)
    {
        db.CreateDatabase(nome);
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Suite.sln"))) dir = Path.GetDirectoryName(dir);
        using (var c = new SqlConnection(db.ConnectionString(nome)))
        {
            c.Open();
            new SqlCommand("CREATE TABLE [dbo].[Parametros_tb]([ExibirPainelTelaInicial] [varchar](2) NULL, [ExibirAtalhoTelaInicial] [varchar](2) NULL)", c).ExecuteNonQuery();
            new SqlCommand(File.ReadAllText(Path.Combine(dir, "011_Principal", "Sql", "Versao220201.sql")), c).ExecuteNonQuery();
        }
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=" + nome + "\r\n");
        return db.ConnectionString(nome);
    }

    [Fact]
    public void CrediarioEmTresParcelasVenceACada30DiasEAUltimaLevaOArredondamento()
    {
        Banco("VendasParcelas");
        parametros.valorvendavendas = "100,00";
        parametros.indicadorformapagamento = 0;
        using var form = new FormaPagamentoVendas("0,00", "5", "JOAO", "1", "LOJA", "10/01/2026", false, false, null, false, "0,00");
        Campo<ComboBox>(form, "cmbTipo").SelectedIndex = 1;
        Campo<NumericUpDown>(form, "numParcelas").Value = 3;
        Chama(form, "btnAdicionar_Click", form, EventArgs.Empty);
        Chama(form, "btnConfirmar_Click", form, EventArgs.Empty);

        Assert.Equal(1, parametros.indicadorformapagamento);
        Assert.Equal(new[] { "33,33", "33,33", "33,34" }, form.FormasPagamentos.ConvertAll(f => f.valor));
        Assert.Equal(new[] { "09/02/2026", "11/03/2026", "10/04/2026" }, form.FormasPagamentos.ConvertAll(f => f.vencimento));
        Assert.All(form.FormasPagamentos, f => { Assert.Equal("CRD", f.pagto); Assert.Equal(3, f.totParcela); Assert.Equal(5, f.codCliente); });
    }

    [Fact]
    public void PagamentoQueNaoCobreOTotalNaoConfirma()
    {
        parametros.valorvendavendas = "50,00";
        parametros.indicadorformapagamento = 0;
        using var form = new FormaPagamentoVendas("0,00", "5", "JOAO", "1", "LOJA", "10/01/2026", false, false, null, false, "0,00");
        Campo<TextBox>(form, "txbValor").Text = "20,00";
        Chama(form, "btnAdicionar_Click", form, EventArgs.Empty);
        using (new FechaMensagens()) Chama(form, "btnConfirmar_Click", form, EventArgs.Empty);
        Assert.Equal(0, parametros.indicadorformapagamento);
    }

    [Fact]
    public void TrocaMostraADiferencaAPagarOuADevolver()
    {
        using var troca = new Troca(1, "ADMIN", null, "");
        var dev = Campo<DataGridView>(troca, "dgvProduto");
        var venda = Campo<DataGridView>(troca, "dgvProdutoVenda");
        dev.Rows.Add("1", "10", "CAMISA", "UN", "30,00", "1,000", "30,00", "10,00");
        venda.Rows.Add("1", "11", "CALCA", "UN", "50,00", "1,000", "50,00", "20,00");
        Chama(troca, "atualizaTotais");
        Assert.Equal("20,00", Campo<Control>(troca, "lblResultado").Text);
        Assert.Equal("Débito: ", Campo<Control>(troca, "lblDecricaoResultado").Text);

        venda.Rows[0].Cells[6].Value = "12,50";
        Chama(troca, "atualizaTotais");
        Assert.Equal("17,50", Campo<Control>(troca, "lblResultado").Text);
        Assert.Equal("Devolução: ", Campo<Control>(troca, "lblDecricaoResultado").Text);
    }

    [Fact]
    public void DevolucaoDevolveOsItensEscolhidosAoEstoque()
    {
        string cs = Banco("VendasDevolucao");
        using (var c = new SqlConnection(cs))
        {
            c.Open();
            new SqlCommand("insert into VendaD (CodigoVendaC, Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoCusto) values (7, 1, 10, 'CAMISA', 'UN', 30, 3, 10), (7, 2, 11, 'CALCA', 'UN', 50, 1, 20)", c).ExecuteNonQuery();
        }
        parametros.usuario = "ADMIN";
        using var escolha = new Principal.Aplicacoes.ProdutosDevolvidos("7");
        var itens = Campo<DataGridView>(escolha, "dgvItens");
        itens.Rows[0].Cells[6].Value = "2,500";
        itens.Rows[1].Cells[6].Value = "0";
        Chama(escolha, "btnConfirmar_Click", escolha, EventArgs.Empty);
        var p = Assert.Single(escolha.listProdutos);
        Assert.Equal(2.5m, p.QuantidadeDevolvida);

        using var dev = new DevolucaoProdutos(1, null);
        Campo<DataGridView>(dev, "dgvProduto").Rows.Add(p.Iten, p.CodProduto, p.NomeProduto, p.Unidade, p.PrecoUnitario.ToString("N2"), p.QuantidadeDevolvida.ToString("N3"), "75,00", p.PrecoCusto.ToString("N2"));
        Campo<TextBox>(dev, "txbDataAtual").Text = "10/01/2026";
        dev.GetType().GetField("codigovenda", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dev, 4);
        dev.InsereEstoque();
        using (var c = new SqlConnection(cs))
        {
            c.Open();
            var r = new SqlCommand("select CodProduto, TipoMovimento, Quantidade, CodDevolucaoC from Estoque", c).ExecuteReader();
            Assert.True(r.Read());
            Assert.Equal("10 E 2,500 4", r["CodProduto"] + " " + r["TipoMovimento"] + " " + Convert.ToDecimal(r["Quantidade"]).ToString("N3") + " " + r["CodDevolucaoC"]);
            Assert.False(r.Read());
        }
    }

    /// <summary>Closes the message boxes a form opens while it is in use.</summary>
    private sealed class FechaMensagens : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
        public FechaMensagens()
        {
            timer.Tick += (s, e) => { foreach (Form f in new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>())) if (f.Modal) f.Close(); };
            timer.Start();
        }
        public void Dispose() => timer.Dispose();
    }
}
