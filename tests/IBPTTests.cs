/*
 * Tests the IBPT tax-rate import by three routes. Tarefas' monthly update reads from the IBPT API
 * fixture. The ImportarIBPT window reads a CSV file. The same window calls an unreachable service.
 * The tests share process-wide state: the Parametros.ini file in the current folder, the static
 * parametros.CodEmpresa, and the static ApiIBPT address, which one test rewrites by reflection.
 * Each test works in its own database name, so rows never carry over between them. Checks read the
 * NCM and Parametros_tb rows back and the texts of message boxes captured by Mensagens.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>Tarefas' monthly IBPT update against the IBPT service stand-in.</summary>
public class IBPTTests : IClassFixture<SqlServerStandIn>, IClassFixture<ApiIBPTStandIn>
{
    private readonly SqlServerStandIn db;
    private readonly ApiIBPTStandIn api;

    public IBPTTests(SqlServerStandIn db, ApiIBPTStandIn api)
    {
        this.db = db;
        this.api = api;
        // Runs before every test, since xUnit creates a new instance per test while the fixture
        // itself is shared by the class.
        api.Apontar();
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
    }

    [Fact]
    public void AtualizacaoMensalGravaNoNCMAsTresAliquotasDaTabelaDoEstado()
    {
        BancoLoja.Cria(db, "Ibpt");
        BancoLoja.Executa(db, "Ibpt", "insert into Empresa (Razao, NomeReduzido, Estado, Inativo) values ('LOJA MATRIZ LTDA', 'MATRIZ', 'SP', 'N');" +
            "insert into Produto (Descricao, NCM, Ativo) values ('REFRIGERANTE 2L', '22021000', 'S'), ('PAO DE FORMA', '19053100', 'S');" +
            "insert into NCM (NCM, AliqNacIBPTax, AliqImpIBPTax, AliqEstIBPTax) values ('22021000', 0, 0, 0), ('19053100', 0, 0, 0);" +
            "update Parametros_tb set DataUltimaAtualizacaoIBPTax = DATEADD(DAY, -40, GETDATE())");
        // The table is registered for SP, the state of the only Empresa row, and lists both NCMs
        // used by the products.
        api.Tabela("SP", "codigo;ex;tipo;descricao;nacionalfederal;importadosfederal;estadual;municipal;vigenciainicio;vigenciafim;chave;versao;fonte",
            "22021000;;0;Aguas, incluidas as aguas minerais e as gaseificadas;13.45;17.21;18.00;0.00;01/01/2026;31/03/2026;A1B2C3;26.1.A;IBPT",
            "19053100;;0;Bolachas e biscoitos adicionados de edulcorante;7.85;9.90;12.00;0.00;01/01/2026;31/03/2026;A1B2C3;26.1.A;IBPT");
        // Tarefas runs only where its settings name this machine as the SQL server.
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=localhost," + db.Port + "\r\nBanco=Ibpt\r\n");
        CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
        try
        {
            using var menu = new Tarefas.Menu();
            Forms.Chama(menu, "InicializarComponentesTarefas");
            // Calls the update directly instead of waiting for Tarefas' own schedule to start it.
            Forms.Chama(menu, "atualizaIBPT");

            // Two successes, one for each product NCM that the table covers.
            Assert.Contains("Atualização IBPT concluída - Sucessos: 2, Erros: 0", Forms.Campo<TextBox>(menu, "txtLog").Text);
            // The three columns come from nacionalfederal, importadosfederal and estadual: 13.45,
            // 17.21 and 18.00 for 22021000.
            Assert.Equal(13.45m, Convert.ToDecimal(BancoLoja.Valor(db, "Ibpt", "select AliqNacIBPTax from NCM where NCM = '22021000'")));
            Assert.Equal(17.21m, Convert.ToDecimal(BancoLoja.Valor(db, "Ibpt", "select AliqImpIBPTax from NCM where NCM = '22021000'")));
            Assert.Equal(18.00m, Convert.ToDecimal(BancoLoja.Valor(db, "Ibpt", "select AliqEstIBPTax from NCM where NCM = '22021000'")));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = cultura;
            CultureInfo.DefaultThreadCurrentCulture = null;
            CultureInfo.DefaultThreadCurrentUICulture = null;
        }
    }

    [Fact]
    public void ImportacaoDoArquivoPassaPorUmaLinhaEmBranco()
    {
        BancoLoja.Cria(db, "IbptArquivo");
        BancoLoja.Executa(db, "IbptArquivo", "insert into Empresa (Razao, NomeReduzido, Estado, Inativo) values ('LOJA MATRIZ LTDA', 'MATRIZ', 'SP', 'N')");
        Principal.parametros.CodEmpresa = 1;
        // Including the fixture's port in the name keeps two fixtures on different ports from
        // writing the same temporary file.
        string csv = Path.Combine(Path.GetTempPath(), "ibpt-" + db.Port + ".csv");
        // The empty line sits between the two data rows, so the second NCM is stored only if the
        // import carries on past it.
        File.WriteAllLines(csv, new[] { "codigo;ex;tipo;descricao;nacionalfederal;importadosfederal;estadual;municipal;vigenciainicio;vigenciafim;chave;versao;fonte",
            "22021000;;0;Aguas minerais;13.45;17.21;18.00;0.00;01/01/2026;31/03/2026;A1B2C3;26.1.A;IBPT",
            "",
            "19053100;;0;Bolachas e biscoitos;7.85;9.90;12.00;0.00;01/01/2026;31/03/2026;A1B2C3;26.1.A;IBPT" });
        using var mensagens = new Mensagens();
        using var importar = new Principal.ImportarIBPT(false);
        importar.Show();
        // Unticking chkAPI makes the window read the file named in txbPasta instead of calling the
        // service.
        Forms.Campo<CheckBox>(importar, "chkAPI").Checked = false;
        Forms.Campo<TextBox>(importar, "txbPasta").Text = csv;
        Forms.Evento(importar, "btnImportar_Click");

        Assert.Contains("Terminou a importação!", mensagens.Textos);
        // No NCM rows were seeded in this database, so finding 19053100, upper-cased, proves that
        // the row after the blank line was imported.
        Assert.Equal("BOLACHAS E BISCOITOS", BancoLoja.Valor(db, "IbptArquivo", "select Descricao from NCM where NCM = '19053100'"));
    }

    [Fact]
    public void ImportacaoPelaAPISemRespostaDoServicoNaoDaSucessoNemMarcaAData()
    {
        BancoLoja.Cria(db, "IbptForaDoAr");
        BancoLoja.Executa(db, "IbptForaDoAr", "insert into Empresa (Razao, NomeReduzido, Estado, Inativo) values ('LOJA MATRIZ LTDA', 'MATRIZ', 'SP', 'N');" +
            "insert into Produto (Descricao, NCM, Ativo) values ('REFRIGERANTE 2L', '22021000', 'S'), ('PAO DE FORMA', '19053100', 'S');" +
            "update Parametros_tb set DataUltimaAtualizacaoIBPTax = '2020-01-01'");
        Principal.parametros.CodEmpresa = 1;
        // ApiIBPT is a private static field, so each address set below applies to every later IBPT
        // call in the process.
        var endereco = typeof(Principal.Classes.IBPT).GetField("ApiIBPT", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        // Nothing listens on port 1, as when the network is down; port 99999 makes every call throw.
        foreach (string servico in new[] { "http://127.0.0.1:1", "http://127.0.0.1:99999" })
        {
            endereco.SetValue(null, servico);
            using var mensagens = new Mensagens();
            using var importar = new Principal.ImportarIBPT(false);
            importar.Show();
            Forms.Evento(importar, "btnImportar_Click");

            // A failed download must not report success.
            Assert.DoesNotContain("Importação realizada com sucesso!", mensagens.Textos);
            // The date stays at 2020-01-01, so the next run still treats the update as due.
            Assert.Equal(new DateTime(2020, 1, 1), Convert.ToDateTime(BancoLoja.Valor(db, "IbptForaDoAr", "select DataUltimaAtualizacaoIBPTax from Parametros_tb")));
        }
    }
}
