using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>Stock jobs: the sale price suggestion and the goods receipt, through their windows' code.</summary>
public class EstoqueTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public EstoqueTests(SqlServerStandIn db)
    {
        this.db = db;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
    }

    private static object Chama(object form, string nome, params object[] args) =>
        form.GetType().GetMethod(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);

    private static TextBox Caixa(object form, string nome) =>
        (TextBox)form.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

    private void Banco(string nome)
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
    }

    [Fact]
    public void SugestaoDePrecoDivideOCustoPeloQueSobraDasPercentagensEAProvaFechaNoPreco()
    {
        Banco("EstoqueSugestao");
        parametros.CodEmpresa = 1;
        using var form = new Principal.Aplicacoes.SugestaoPreco("100,00");
        Chama(form, "SugestaoPreco_Load", form, EventArgs.Empty);
        Assert.Equal("100,00", Caixa(form, "txbPrecoVenda").Text);

        Caixa(form, "txbImposto").Text = "10,00";
        Caixa(form, "txbMargemLucro").Text = "20,00";
        Chama(form, "atualizaValores");
        Chama(form, "btnAplicarPrecoVenda_Click", form, EventArgs.Empty);

        Assert.Equal("142,86", form.precoVenda);
        Assert.Equal("14,29", Caixa(form, "txbProvaImpostos").Text);
        Assert.Equal("28,57", Caixa(form, "txbProvaMargemLucro").Text);
        Assert.Equal("142,86", Caixa(form, "txbProvaTotal").Text);
    }

    [Fact]
    public void EntradaDigitadaGravaItemEstoqueNovosPrecosEContaAPagar()
    {
        BancoLoja.Cria(db, "EstoqueEntrada");
        BancoLoja.Executa(db, "EstoqueEntrada", "update Parametros_tb set EntradaXML = 'N', PrecoPrazoVendas = 'N'; " +
            "insert into Empresa (Razao, Cnpj) values ('EMPRESA LTDA', '11222333000181'); insert into Fornecedor (Nome, Inativo) values ('DISTRIBUIDORA ABC', 'N'); " +
            "insert into Produto (Descricao, Ativo, Unidade, PermiteDecimal) values ('ARROZ 5KG', 'S', 'UN', 'N'); " +
            "insert into ProdutoPreco (CodProduto, CodEmp, PrecoVenda, PrecoCusto, PrecoVendaPrazo) values (1, 1, 25, 18, 25); insert into ProdutoEstoque (CodProduto, CodEmp, EstoqueAtual) values (1, 1, 10); " +
            "insert into ParametroDinamico (CodEmp, Parametro, Grupo, Valor) values (1, 'LANCA_CONTA_PAGAR_FINAL_ENTRADA', 'ENTRADA_MERCADORIA', 'S')");
        parametros.CodEmpresa = 1;
        parametros.usuario = "USUARIO";
        // Looked up by name, so that this project builds while the window waits for its register window.
        var form = (Form)Activator.CreateInstance(typeof(Conexao).Assembly.GetType("Principal.EntradaMercadoria"), false, "");
        form.Show();
        Caixa(form, "txbNumeroNota").Text = "12345";
        Caixa(form, "txbFornecedor").Text = "1";
        Chama(form, "txbFornecedor_Leave", form, EventArgs.Empty);
        Caixa(form, "txbBuscaProduto").Text = "1";
        Chama(form, "txbBuscaProduto_KeyDown", form, new KeyEventArgs(Keys.Return));
        Caixa(form, "txbQuantidade").Text = "12";
        Chama(form, "txbQuantidade_Leave", form, EventArgs.Empty);
        Caixa(form, "txbPrecoCusto").Text = "20,00";
        Chama(form, "txbPrecoCusto_Leave", form, EventArgs.Empty);
        Caixa(form, "txbPrecoVendaVista").Text = "28,00";
        Chama(form, "txbNovoPrecoVenda_Leave", form, EventArgs.Empty);
        Assert.Equal("40,00", Caixa(form, "txbMargem").Text);
        Chama(form, "btnInserir_Click", form, EventArgs.Empty);

        // Saving asks for the payables (confirmed as offered: the total in one instalment), then whether to print (no).
        var vistos = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            foreach (Form d in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                vistos.Add(d.GetType().Name);
                if (d is Principal.Aplicacoes.ContaPagarEntradaMercadoria) Chama(d, "btnConfirmar_Click", d, EventArgs.Empty); else d.Close();
            }
        };
        timer.Start();
        try { Chama(form, "salvarToolStripMenuItem_Click", form, EventArgs.Empty); } finally { timer.Stop(); }
        form.Dispose();

        Assert.Equal("ContaPagarEntradaMercadoria", vistos[0]);
        Assert.Equal("1|12345|240.00", Linha("select CodFornecedor, NumeroNota, TotalEntrada from EntradaC"));
        Assert.Equal("1|12.000|20.00|28.00|40.00", Linha("select CodProduto, Quantidade, PrecoCusto, NovaVenda, NovaMargem from EntradaD"));
        Assert.Equal("1|E|12.000|1", Linha("select CodProduto, TipoMovimento, Quantidade, Entrada from Estoque"));
        Assert.Equal("20.00|28.00", Linha("select PrecoCusto, PrecoVenda from ProdutoPreco"));
        Assert.Equal("240.00|1|1|1", Linha("select Valor, Parcela, TotalParcela, CodigoEntradaC from ContaPagar"));
    }

    private string Linha(string sql)
    {
        using var c = new SqlConnection(db.ConnectionString("EstoqueEntrada"));
        c.Open();
        using var r = new SqlCommand(sql, c).ExecuteReader();
        Assert.True(r.Read(), sql);
        string linha = string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r[i], CultureInfo.InvariantCulture)));
        Assert.False(r.Read(), sql);
        return linha;
    }
}
