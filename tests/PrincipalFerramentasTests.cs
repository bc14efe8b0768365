/*
 * Runs SQL through the Query tool's non-public ExecutarSQL on a new database, ConsultaTeste. An
 * update succeeds, a misspelled command reports an error in the messages box, and a later select
 * shows the updated value in the result grid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

public class PrincipalFerramentasTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public PrincipalFerramentasTests(SqlServerStandIn db)
    {
        this.db = db;
    }

    /// <summary>
    /// Looks only at non-public fields, unlike Forms.Campo.
    /// </summary>
    private static T Campo<T>(object form, string nome) =>
        (T)form.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

    [Fact]
    public void QueryMostraOSelectGravaOUpdateERecusaOComandoComErro()
    {
        db.CreateDatabase("ConsultaTeste");
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=ConsultaTeste\r\n");
        // Called directly so that Parametros_tb exists with a Versao column for the statements
        // below.
        new VerificaExisteBanco().criaParametros();

        using var query = new Principal.Aplicacoes.Query();
        void Executar(string sql)
        {
            Campo<Control>(query, "txtEditorSql").Text = sql;
            query.GetType().GetMethod("ExecutarSQL", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(query, null);
        }

        Executar("UPDATE Parametros_tb SET Versao = 5");
        Executar("UPDAT Parametros_tb SET Versao = 9");
        Assert.Contains("Msg 50000", Campo<RichTextBox>(query, "txtMensagensSql").Text);
        // Versao still reads 5 after this, so the failed UPDAT left the earlier value in place.
        Executar("SELECT Versao FROM Parametros_tb");

        var linhas = (DataTable)Campo<DataGridView>(query, "dgvResultadoSql").DataSource;
        Assert.Equal("5", Convert.ToString(linhas.Rows[0]["Versao"]));
    }
}
