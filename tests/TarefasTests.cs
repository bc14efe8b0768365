/*
 * Runs jobs of the scheduled-task program by reflection against databases on the fixture server.
 * The jobs prune the price log, decide whether the configured server is this machine, and send the
 * daily report by email. Each test writes Parametros.ini in the build folder to point at its own
 * database, then calls the Menu method or the report class directly. Email results are checked as
 * .eml files in Unidanfe/Email beside the binaries. They are counted before and after each run, so
 * files from earlier runs are ignored. Culture settings are reset in finally blocks so they do not
 * carry into other tests.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests;

public class TarefasTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public TarefasTests(SqlServerStandIn db)
    {
        this.db = db;
        // The program reads its settings beside the executable and the connection's in the working folder.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
    }

    /// <summary>
    /// Returns the first value of a batch run on TarefasTeste, unless another database is named.
    /// </summary>
    private object Consultar(string sql, string banco = "TarefasTeste")
    {
        using var con = new SqlConnection(db.ConnectionString(banco));
        con.Open();
        return new SqlCommand(sql, con).ExecuteScalar();
    }

    [Fact]
    public void LimpezaDoLogDePrecoApagaSoOsRegistrosComMaisDe90Dias()
    {
        db.CreateDatabase("TarefasTeste");
        Consultar("CREATE TABLE ProdutoPrecoLog (DataAlteracao datetime)");
        // The rows are 120, 91 and 89 days old: the first two are past 90 days, so 2 are deleted
        // and 1 remains.
        Consultar("insert into ProdutoPrecoLog (DataAlteracao) values (DATEADD(DAY, -120, GETDATE())), (DATEADD(DAY, -91, GETDATE())), (DATEADD(DAY, -89, GETDATE()))");
        // The program runs only where its settings name this machine as the SQL server.
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=localhost," + db.Port + "\r\nBanco=TarefasTeste\r\n");
        CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
        try
        {
            using var menu = new Tarefas.Menu();
            typeof(Tarefas.Menu).GetMethod("LimparLogProdutoPreco", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null);
            // The job reports to the private txtLog box, which is read here for the count it
            // wrote.
            var log = (TextBox)typeof(Tarefas.Menu).GetField("txtLog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);

            Assert.Contains("Registros excluídos: 2", log.Text);
            Assert.Equal(1, Convert.ToInt32(Consultar("select count(*) from ProdutoPrecoLog")));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = cultura;
            // Setting the defaults back to null makes new threads take the system culture again.
            CultureInfo.DefaultThreadCurrentCulture = null;
            CultureInfo.DefaultThreadCurrentUICulture = null;
        }
    }

    [Fact]
    public void ServidorDadoPeloEnderecoDeLoopbackContaComoEstaMaquina()
    {
        // Servidor=127.0.0.1 names this machine: the program must not exit at its start.
        var local = typeof(Tarefas.Menu).GetMethod("ServidorConfiguradoEhLocal", BindingFlags.Static | BindingFlags.NonPublic);
        // The configured value keeps the port after the comma, and the machine name is passed as
        // this host's name.
        Assert.True((bool)local.Invoke(null, new object[] { "127.0.0.1," + db.Port, Environment.MachineName }));
    }

    [Fact]
    public void RelatorioDiarioComResumoSaiPorEmailParaCadaDestinatarioComAImagemDoResumo()
    {
        db.CreateDatabase("TarefasRelatorio");
        using (var con = new SqlConnection(db.ConnectionString("TarefasRelatorio")))
        {
            con.Open();
            new SqlCommand("CREATE TABLE Parametros_tb (Codigo int)", con).ExecuteNonQuery();
            new SqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "Versao220201.sql")), con).ExecuteNonQuery();
            // One email configuration with the report Resumo and two recipients, plus a sale from
            // yesterday of 100 for the report to show.
            new SqlCommand("insert into Empresa (Razao, NomeReduzido, Cnpj, Inativo) values ('LOJA MATRIZ LTDA', 'MATRIZ', '11.222.333/0001-81', 'N');" +
                "insert into VendaC (CodEmp, DataMovimento, TotalVenda) values (1, DATEADD(DAY, -1, CONVERT(date, GETDATE())), 100);" +
                "insert into VendaD (CodigoVendaC, Quantidade, PrecoCusto, PrecoTotal) values (1, 10, 6, 100);" +
                "insert into EnvioRelatorioC (Canal, CodEmp, Descricao, Inativo, Quando) values ('E', 1, 'DIARIO', 'N', 'D');" +
                "insert into EnvioRelatorioD (CodEnvioRelatorioC, Relatorio) values (1, 'Resumo');" +
                "insert into EnvioRelatorioEmail (CodEnvioRelatorioC, Email) values (1, 'gerente@loja.example'), (1, 'dono@loja.example')", con).ExecuteNonQuery();
        }
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=localhost," + db.Port + "\r\nBanco=TarefasRelatorio\r\n");
        string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Unidanfe", "Email");
        // Counted before the run, so only files written by this run are checked.
        int antes = Directory.Exists(pasta) ? Directory.GetFiles(pasta, "*.eml").Length : 0;
        CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
        try
        {
            using var menu = new Tarefas.Menu();
            typeof(Tarefas.Menu).GetMethod("enviarRelatorios", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = cultura;
            CultureInfo.DefaultThreadCurrentCulture = null;
            CultureInfo.DefaultThreadCurrentUICulture = null;
        }

        string[] emails = Directory.GetFiles(pasta, "*.eml");
        // Exactly one new message is expected, addressed to both recipients.
        Assert.Equal(antes + 1, emails.Length);
        // The newest file is taken as the message of this run.
        string eml = File.ReadAllText(emails.OrderBy(File.GetLastWriteTime).Last());
        Assert.Contains("To: gerente@loja.example, dono@loja.example", eml);
        // The Resumo report is attached as a bitmap image.
        Assert.Contains("filename=\"Resumo.bmp\"", eml);
        // The send date is stored on the configuration once the message goes out.
        Assert.NotNull(Consultar("select DataUltimoEnvioDiario from EnvioRelatorioC", "TarefasRelatorio"));
    }

    [Fact]
    public void RelatorioDiarioDeCadaConfiguracaoVaiSoParaOsSeusDestinatarios()
    {
        db.CreateDatabase("TarefasDuasConfig");
        using (var con = new SqlConnection(db.ConnectionString("TarefasDuasConfig")))
        {
            con.Open();
            new SqlCommand("CREATE TABLE Parametros_tb (Codigo int)", con).ExecuteNonQuery();
            new SqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "Versao220201.sql")), con).ExecuteNonQuery();
            // Two daily configurations of company 1, each with the same report and one recipient
            // of its own.
            new SqlCommand("insert into Empresa (Razao, NomeReduzido, Inativo) values ('LOJA MATRIZ LTDA', 'MATRIZ', 'N');" +
                "insert into EnvioRelatorioC (Canal, CodEmp, Descricao, Inativo, Quando) values ('E', 1, 'FINANCEIRO', 'N', 'D'), ('E', 1, 'COMPRAS', 'N', 'D');" +
                "insert into EnvioRelatorioD (CodEnvioRelatorioC, Relatorio) values (1, 'Pagar_Atraso'), (2, 'Pagar_Atraso');" +
                "insert into EnvioRelatorioEmail (CodEnvioRelatorioC, Email) values (1, 'financeiro@loja.example'), (2, 'compras@loja.example')", con).ExecuteNonQuery();
        }
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=localhost," + db.Port + "\r\nBanco=TarefasDuasConfig\r\n");
        string pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Unidanfe", "Email");
        int antes = Directory.Exists(pasta) ? Directory.GetFiles(pasta, "*.eml").Length : 0;

        CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        // Calls envioRelatorioDiario directly for company 1 by its short name, under the pt-BR
        // culture.
        try { new Principal.Classes.EnvioRelatorio().envioRelatorioDiario(1, "MATRIZ"); }
        finally { Thread.CurrentThread.CurrentCulture = cultura; }

        // Sorting by write time and skipping the first antes files leaves only those written by
        // this run.
        string[] emails = Directory.GetFiles(pasta, "*.eml").OrderBy(File.GetLastWriteTime).Skip(antes).Select(File.ReadAllText).ToArray();
        Assert.Equal(2, emails.Length);
        // Each recipient line is found in exactly one message, so neither configuration's message
        // went to both recipients.
        Assert.Single(emails, e => e.Contains("To: financeiro@loja.example\r\n"));
        Assert.Single(emails, e => e.Contains("To: compras@loja.example\r\n"));
    }
}
