using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>Product register jobs: the sale price suggestion, through its window's code.</summary>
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
}
