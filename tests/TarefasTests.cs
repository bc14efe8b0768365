using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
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
    }

    private object Consultar(string sql)
    {
        using var con = new SqlConnection(db.ConnectionString("TarefasTeste"));
        con.Open();
        return new SqlCommand(sql, con).ExecuteScalar();
    }

    [Fact]
    public void LimpezaDoLogDePrecoApagaSoOsRegistrosComMaisDe90Dias()
    {
        db.CreateDatabase("TarefasTeste");
        Consultar("CREATE TABLE ProdutoPrecoLog (DataAlteracao datetime)");
        Consultar("insert into ProdutoPrecoLog (DataAlteracao) values (DATEADD(DAY, -120, GETDATE())), (DATEADD(DAY, -91, GETDATE())), (DATEADD(DAY, -89, GETDATE()))");
        // The program runs only where its settings name this machine as the SQL server.
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=localhost," + db.Port + "\r\nBanco=TarefasTeste\r\n");
        CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
        try
        {
            using var menu = new Tarefas.Menu();
            typeof(Tarefas.Menu).GetMethod("LimparLogProdutoPreco", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null);
            var log = (TextBox)typeof(Tarefas.Menu).GetField("txtLog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);

            Assert.Contains("Registros excluídos: 2", log.Text);
            Assert.Equal(1, Convert.ToInt32(Consultar("select count(*) from ProdutoPrecoLog")));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = cultura;
            CultureInfo.DefaultThreadCurrentCulture = null;
            CultureInfo.DefaultThreadCurrentUICulture = null;
        }
    }
}
