/*
 * Calls EnvioRelatorio against databases the fixture creates and fills from the Versao220201.sql
 * script, with Parametros.ini pointing the program at each one. One test invokes two private steps
 * through reflection, the sales PDF and then the e-mail, and finds the message as a new .eml file
 * under ACBr/Outbox. The other runs the monthly send and checks the configuration row it stamps.
 * The constructor moves the current directory to the test assembly's folder, so the relative
 * Parametros.ini and the outbox path both resolve there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests;

public class TarefasEmailTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public TarefasEmailTests(SqlServerStandIn db)
    {
        this.db = db;
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
    }

    // Tarefas sends the weekly report on Mondays only (envioRelatorioDiarioEmail checks the day), so the
    // test runs the two steps of that Monday branch: the PDF written to C:\ObvaNo, then the e-mail with it.
    [Fact]
    public void RelatorioSemanalSaiPorEmailComOPdfAnexo()
    {
        db.CreateDatabase("TarefasEmail");
        using (var con = new SqlConnection(db.ConnectionString("TarefasEmail")))
        {
            con.Open();
            // An empty Parametros_tb exists before the schema script runs on the same connection.
            new SqlCommand("CREATE TABLE Parametros_tb (Codigo int)", con).ExecuteNonQuery();
            new SqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "Versao220201.sql")), con).ExecuteNonQuery();
            new SqlCommand("insert into Empresa (Razao, NomeReduzido, Inativo, EmailDANFE) values ('LOJA MATRIZ LTDA', 'MATRIZ', 'N', 'loja@loja.example')", con).ExecuteNonQuery();
        }
        File.WriteAllText("Parametros.ini", "[CONEXAO]\r\nServidor=localhost," + db.Port + "\r\nBanco=TarefasEmail\r\n");
        var relatorio = new Principal.Classes.EnvioRelatorio();
        // Picks the private instance method by name and argument count, so overloads with other
        // counts are skipped; Single fails if none or several match.
        void Chamar(string metodo, params object[] args) => typeof(Principal.Classes.EnvioRelatorio)
            .GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Single(m => m.Name == metodo && m.GetParameters().Length == args.Length).Invoke(relatorio, args);
        Type tipo = typeof(Principal.Classes.EnvioRelatorio).GetNestedType("produtosRelatorioVendas", BindingFlags.NonPublic);
        // The element type is private and nested, so the list is built through MakeGenericType and
        // the item through its non-public constructor, with only NomeProduto set.
        var produtos = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(tipo));
        object produto = Activator.CreateInstance(tipo, true);
        tipo.GetProperty("NomeProduto").SetValue(produto, "ARROZ 5KG");
        produtos.Add(produto);
        string pasta = Path.Combine(Environment.CurrentDirectory, "ACBr", "Outbox");
        // Messages already in the outbox are counted first, so the check below needs exactly one
        // new file.
        int antes = Directory.Exists(pasta) ? Directory.GetFiles(pasta, "*.eml").Length : 0;

        Chamar("gerarRelatorioVendasPDF", produtos, "MATRIZ", "06/12/2026", "13/12/2026");
        Chamar("enviaEmail", "dono@loja.example", "MATRIZ", "06/12/2026", "13/12/2026", @"C:\ObvaNo\VendaDiariaEmail.pdf", "Relatorio_Vendas", 1);

        string[] emails = Directory.GetFiles(pasta, "*.eml");
        Assert.Equal(antes + 1, emails.Length);
        // The newest file by write time is taken as the one just sent.
        string eml = File.ReadAllText(emails.OrderBy(File.GetLastWriteTime).Last());
        Assert.Contains("To: dono@loja.example", eml);
        Assert.Contains("name=Relatorio_Vendas", eml);
        Assert.Contains("JVBERi0", eml);   // the attachment's content begins with %PDF-
    }

    // A monthly configuration never sent has no last-send date: the monthly send still runs it and
    // stamps the date.
    [Fact]
    public void RelatorioMensalNuncaEnviadoSaiEGravaAData()
    {
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
        db.CreateDatabase("TarefasMensal");
        using var con = new SqlConnection(db.ConnectionString("TarefasMensal"));
        con.Open();
        new SqlCommand("CREATE TABLE Parametros_tb (Codigo int)", con).ExecuteNonQuery();
        new SqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "Versao220201.sql")), con).ExecuteNonQuery();
        // Quando 'M' marks the configuration as monthly, and DataUltimoEnvioMensal is left null.
        new SqlCommand("insert into EnvioRelatorioC (CodEmp, Descricao, Inativo, Quando) values (1, 'MENSAL', 'N', 'M'); insert into EnvioRelatorioD (CodEnvioRelatorioC, Relatorio) values (1, 'Pagar_Atraso')", con).ExecuteNonQuery();
        File.WriteAllText("Parametros.ini", "[CONEXAO]\r\nServidor=localhost," + db.Port + "\r\nBanco=TarefasMensal\r\n");

        new Principal.Classes.EnvioRelatorio().envioRelatorioMensal(1, "MATRIZ");

        // Exactly one configuration row should now carry a last-send date.
        Assert.Equal(1, Convert.ToInt32(new SqlCommand("select count(*) from EnvioRelatorioC where DataUltimoEnvioMensal is not null", con).ExecuteScalar()));
    }
}
