/*
 * Drives screens and classes of the store program against a database made through BancoLoja.Cria.
 * The tests check three things: a customer lookup fills in the name, a point-of-sale sale reaches
 * the heat map, and a bill queued for printing is consumed by the print service. xunit builds a
 * new instance for each test, so the constructor runs before every test. It points the working
 * folder at the build output, sets the pt-BR culture, creates the database and puts company 1 and
 * user TESTE into parametros. Valor runs a scalar query on that same database. The print test runs
 * the service loop on its own thread and stops it through the loop's cancellation source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Principal.Aplicacoes;
using Xunit;

namespace Tests;

/// <summary>The base schema (Sql\Versao220201.sql) as the code reads it: column positions, types and built-in rows.</summary>
public class SchemaTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;
    /// <summary>
    /// Every test of this class uses this one database name on the shared fixture server.
    /// </summary>
    private const string Banco = "SchemaTeste";

    public SchemaTests(SqlServerStandIn db)
    {
        this.db = db;
        // Sets the working folder to the build output, so that Parametros.ini is read and appended
        // beside the test binaries.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        // Uses pt-BR so that values the screens parse and format use comma decimals and day-first
        // dates.
        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
        BancoLoja.Cria(db, Banco);
        // These are static values that the program classes read, so they stay set for later tests
        // as well.
        parametros.CodEmpresa = 1; parametros.usuario = "TESTE";
    }

    private object Valor(string sql) => BancoLoja.Valor(db, Banco, sql);

    [Fact]
    public void BuscaDoClienteDaBaixaDeReceberMostraONome()
    {
        // The INSERT and the SELECT max(Codigo) run in one batch, so the scalar returned is the
        // code of the new customer.
        int cliente = Convert.ToInt32(Valor("INSERT INTO Cliente (Nome, CEP, Cidade, TipoCliente) VALUES ('MARIA DA SILVA', '01001000', 'SAO PAULO', 'NORMAL'); SELECT max(Codigo) FROM Cliente"));
        using var form = new BaixaReceber(1, null);
        Forms.Campo<TextBox>(form, "txbCodCliente").Text = cliente.ToString();
        // Fires the Leave handler of the code box by name; the assertion expects it to have filled
        // txbNomeCliente from the database.
        using (new Mensagens()) Forms.Evento(form, "txbCodCliente_Leave");
        Assert.Equal("MARIA DA SILVA", Forms.Campo<TextBox>(form, "txbNomeCliente").Text);
    }

    [Fact]
    public void VendaDoPdvDeHojeEntraNoMapaDeCalorDoDia()
    {
        // insereVendaC returns the code of the sale as a string, and the test treats "0" as no
        // sale written.
        string venda = new Principal.Classes.Vendas().insereVendaC("1", "CONSUMIDOR", "DIN", "10", "10", "0", "1", "CAIXA", "", "0", "0", "F", "1", "0", "0");
        Assert.NotEqual("0", venda);
        using var form = new MapaCalor();
        // Load is fired before the search, in the same order the screen receives them when it is
        // shown.
        Forms.Evento(form, "MapaCalor_Load");
        Forms.Evento(form, "btnBuscar_Click");
        // The one sale of today must add up to a quantity of 1 across every entry of
        // listMapaCalor.
        Assert.Equal(1, Forms.Campo<List<MapaCalor.MapaCalorVenda>>(form, "listMapaCalor").Sum(v => v.Quantidade));
    }

    [Fact]
    public void ContaDaMesaNaFilaSaiNaImpressoraDoServidorDeImpressao()
    {
        // Seeds a company, the open bill of table 7 with a total of 11, and one line of two items
        // at 5.5 each.
        BancoLoja.Executa(db, Banco, "insert into Empresa (NomeReduzido, Razao, Fantasia, Cnpj) values ('LOJA', 'LOJA LTDA', 'LOJA', '12345678000190');" +
            "insert into ComandaC (CodEmp, NomeComanda, NumeroComanda, Total, Subtotal, Taxa, Desconto, NomeCliente) values (1, 'MESA 7', 7, 11, 11, 0, 0, 'JOAO');" +
            "insert into ComandaD (CodComandaC, CodEmp, CodProduto, NomeProduto, PrecoVenda, PrecoTotal, Quantidade, Sequencia, Iten) values (1, 1, 1, 'REFRIGERANTE COLA 350ML', 5.5, 11, 2, 1, 1)");
        // Appends terminal 1, printer PDF and an empty default label model to the settings file.
        File.AppendAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CAIXA]\r\nTerminal=1\r\n[IMPRESSORA]\r\nIMPRESSORA=PDF\r\n[ETIQUETA]\r\nMODELOPADRAO=\r\n");
        // The call is expected to queue a CONTA row for bill 7 in ServidorImpressao, which the
        // loop below waits to see emptied.
        Assert.True(new Principal.Classes.Comanda().insereImpressao("1", "CONTA", "PDF", "", 1, "", "7"));
        string pastaPdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        // Starts one second before now, so that a PDF written within the same second still counts
        // as new.
        DateTime inicio = DateTime.Now.AddSeconds(-1);

        using var menu = new ServicoImpressao.Menu();
        var tipo = typeof(ServicoImpressao.Menu);
        // Reads the private cancellation source by reflection, so the test can stop the loop that
        // executa runs.
        var cancelamento = (CancellationTokenSource)tipo.GetField("_cancelamento", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
        // executa runs on its own thread because it keeps looping until cancelled; any exception
        // it throws arrives wrapped in TargetInvocationException and is dropped.
        var servico = new Thread(() => { try { tipo.GetMethod("executa", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null); } catch (TargetInvocationException) { } });
        servico.Start();
        // Polls up to 60 times at 500 ms, about 30 seconds, and stops early once the queue table
        // is empty.
        for (int i = 0; i < 60 && Convert.ToInt32(Valor("select count(*) from ServidorImpressao")) > 0; i++) Thread.Sleep(500);
        cancelamento.Cancel();
        // Waits at most 30 seconds for the loop to end after the cancel.
        servico.Join(30000);

        Assert.Equal(0, Convert.ToInt32(Valor("select count(*) from ServidorImpressao")));
        int pdfs = 0;
        // The PDF can appear after the queue row is gone, so the folder is polled for up to 30
        // seconds for a file written since inicio.
        for (int i = 0; i < 60 && pdfs < 1; i++, Thread.Sleep(500))
            pdfs = Directory.Exists(pastaPdf) ? Directory.GetFiles(pastaPdf, "*.pdf").Count(f => File.GetLastWriteTime(f) >= inicio) : 0;
        Assert.True(pdfs >= 1, "no PDF printed");
    }
}
