/*
 * Runs the sales-force jobs end to end against a SQL Server fixture and an AFV sync API fixture.
 * Each test builds a store database through BancoLoja and drives a form or the Tarefas menu
 * through the Forms reflection helpers. It then checks both the database rows and the data that
 * the API fixture holds under the Cnpj key. Parametros.ini is written to the current folder and
 * read from there by the code under test, so the constructor pins that folder before each test.
 * The Tarefas test restores the thread and default cultures afterwards, so a culture set during
 * the run does not carry into later tests.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Principal.Aplicacoes;
using Xunit;

namespace Tests;

/// <summary>The sales-force (AFV) jobs against the sync API stand-in: the payment forms' register and Tarefas' order import.</summary>
public class ForcaVendasTests : IClassFixture<SqlServerStandIn>, IClassFixture<ApiAFVStandIn>
{
    private readonly SqlServerStandIn db;
    private readonly ApiAFVStandIn api;
    /// <summary>
    /// The key under which the API fixture stores and returns data; the order post and every Dados
    /// read use it.
    /// </summary>
    private const string Cnpj = "11222333000181";

    public ForcaVendasTests(SqlServerStandIn db, ApiAFVStandIn api)
    {
        this.db = db;
        this.api = api;
        // xUnit builds a new instance per test while the fixtures are shared, so this repointing
        // and the folder reset run before every test.
        api.Apontar(typeof(Principal.Classes.CargaAFV), typeof(Tarefas.Menu));
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
    }

    /// <summary>
    /// Creates the database and then adds a single Empresa row, which the tests address as company
    /// 1.
    /// </summary>
    private void Banco(string nome)
    {
        BancoLoja.Cria(db, nome);
        BancoLoja.Executa(db, nome, "insert into Empresa (Razao, NomeReduzido, Cnpj, Endereco, Inativo) values ('LOJA MATRIZ LTDA', 'MATRIZ', '11.222.333/0001-81', 'RUA A, 1', 'N')");
    }

    [Fact]
    public void AdicionarGravaAFormaEAEnviaAoServidorDoAFV()
    {
        Banco("AfvForma");
        parametros.CodEmpresa = 1;
        // Any message box that opens while this lives is closed and its text recorded, so an error
        // dialog cannot block the test and can be asserted on.
        using var mensagens = new Mensagens();
        using var form = new CadFormaPagamentoAFV();
        form.Show();
        Forms.Campo<TextBox>(form, "txbDescricao").Text = "DINHEIRO";
        Forms.Evento(form, "btnAdicionar_Click");
        // Lets queued window messages run before the checks, so work the handler posted back to
        // the form has finished.
        Application.DoEvents();

        Assert.Empty(mensagens.Textos);
        // Only the description is typed; the row must also carry TipoPagamento DIN, so the form
        // has to fill that column itself.
        Assert.Equal(1, Convert.ToInt32(BancoLoja.Valor(db, "AfvForma", "select count(*) from FormaPagamentoAFV where Descricao = 'DINHEIRO' and TipoPagamento = 'DIN'")));
        // The fixture returns its stored JSON with a space after each colon, which is why the
        // Contains checks use that spacing.
        string formas = api.Dados(Cnpj, "formasPagamentoAFV");
        Assert.Contains("\"Descricao\": \"DINHEIRO\"", formas);
        Assert.Contains("\"TipoPagamento\": \"DIN\"", formas);
    }

    [Fact]
    public void SemEnderecoNaConfiguracaoACargaVaiPorHttps()
    {
        // The test process's .config names no ApiObvaNo, so the class initialiser keeps its default.
        typeof(Principal.Classes.CargaAFV).TypeInitializer.Invoke(null, null);
        // Running the type initialiser again re-runs the static field initialisers, replacing
        // whatever ApiObvaNo held before, so the check sees the initialiser's own value.
        Assert.StartsWith("https://", (string)typeof(Principal.Classes.CargaAFV).GetField("ApiObvaNo", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null));
    }

    [Fact]
    public void PedidoDoVendedorViraVendaEOStatusVoltaAoServidor()
    {
        Banco("AfvPedido");
        // Product 1 sells at 15.90. The integration parameter lets the imported order become a
        // finished sale without manual steps.
        BancoLoja.Executa(db, "AfvPedido", "insert into Produto (Descricao, Unidade, Ativo) values ('CAFE TORRADO 500G', 'UN', 'S');" +
            "insert into ProdutoPreco (CodProduto, CodEmp, PrecoCusto, PrecoVenda) values (1, 1, 8.50, 15.90);" +
            "insert into Cliente (Nome, TipoCliente, Inativo) values ('MERCEARIA DO JOAO', 'NORMAL', 'N');" +
            "insert into ParametroDinamico (CodEmp, Parametro, Grupo, Valor) values (1, 'INTEGRA_VENDA_AUTOMATICAMENTE_COMERCIAL', 'INTEGRACAO', 'S')");
        // Tarefas runs only where its settings name this machine as the SQL server.
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=localhost," + db.Port + "\r\nBanco=AfvPedido\r\n");
        // Three units at 15.90 are posted for client 1; the reply carries the new order's Codigo,
        // expected to be 1 on a fresh database.
        string pedido = api.Post("/admin/afv/vendas", "{\"CNPJ\":\"" + Cnpj + "\",\"CodCliente\":1,\"CodEmp\":\"1\",\"Usuario\":\"VENDEDOR\",\"CodVendedor\":\"1\"," +
            "\"Itens\":[{\"CodProduto\":\"1\",\"NomeProduto\":\"CAFE TORRADO 500G\",\"Quantidade\":3,\"PrecoUnitario\":15.90}]}");
        Assert.Contains("\"Codigo\":\"1\"", pedido);

        CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
        try
        {
            using var menu = new Tarefas.Menu();
            Forms.Chama(menu, "InicializarComponentesTarefas");
            // The import loops every 30 s; its first round takes the pending order.
            new Thread(() => Forms.Chama(menu, "AFV")) { IsBackground = true }.Start();
            // Polls for at most 300 × 100 ms = 30 s, one loop period, until the fixture shows the
            // order with status I.
            for (int i = 0; i < 300 && !api.Dados(Cnpj, "pedidosAFV").Contains("\"Status\": \"I\""); i++) Thread.Sleep(100);

            Assert.Contains("\"Status\": \"I\"", api.Dados(Cnpj, "pedidosAFV"));
            // TotalVenda 47.70 is 3 × 15.90. CodVendaIntegracaoC 1 ties the sale to the imported
            // order, and status F marks it finished.
            Assert.Equal(1, Convert.ToInt32(BancoLoja.Valor(db, "AfvPedido", "select count(*) from VendaC where CodCliente = 1 and Status = 'F' and TotalVenda = 47.70 and CodVendaIntegracaoC = 1")));
            Assert.Equal(3m, Convert.ToDecimal(BancoLoja.Valor(db, "AfvPedido", "select Quantidade from VendaD where CodigoVendaC = 1 and CodProduto = 1")));
            // The whole 47.70 must appear as one receivable of type DIN linked to sale 1.
            Assert.Equal(47.70m, Convert.ToDecimal(BancoLoja.Valor(db, "AfvPedido", "select Valor from ContaReceber where CodVendaC = 1 and TipoPagamento = 'DIN'")));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = cultura;
            // Clearing the defaults stops threads started later from inheriting a culture set
            // during the import.
            CultureInfo.DefaultThreadCurrentCulture = null;
            CultureInfo.DefaultThreadCurrentUICulture = null;
        }
    }
}
