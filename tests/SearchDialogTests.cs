/*
 * Checks the customer search dialog, with parametros.pesquisa standing in as the typed text.
 * Loading the dialog filters the customers, and a double-click hands the chosen code, name and CPF
 * back through parametros. The test builds its own Cliente table and points Parametros.ini at it,
 * so the dialog connects to that database.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using Principal;
using Xunit;

namespace Tests;

/// <summary>
/// Joins the Parametros.ini collection, so xunit runs this class one after another with the other
/// classes that rewrite that file.
/// </summary>
[Collection("Parametros.ini")]
public class SearchDialogTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public SearchDialogTests(SqlServerStandIn db)
    {
        this.db = db;
    }

    private void Executar(string sql)
    {
        using var con = new SqlConnection(db.ConnectionString("BuscaTeste"));
        con.Open();
        new SqlCommand(sql, con).ExecuteNonQuery();
    }

    /// <summary>
    /// The handlers are private members of PesquisaPadrao, so they are looked up on that type and
    /// called with the form as sender and empty event args.
    /// </summary>
    private static void Handler(object form, string nome)
    {
        typeof(PesquisaPadrao).GetMethod(nome, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
    }

    [Fact]
    public void PesquisaClienteFiltraPeloTextoEDevolveOCodigoEONomeEscolhidos()
    {
        db.CreateDatabase("BuscaTeste");
        Executar("CREATE TABLE Cliente (Codigo int, Nome varchar(100), Apelido varchar(100), CPF varchar(20), RG varchar(20), Endereco varchar(100), NumeroEndereco varchar(10), " +
                 "Bairro varchar(50), NomeCidade varchar(50), UF varchar(2), CEP varchar(10), Email varchar(100), ContribuinteICMS varchar(1), CodTipoContribuinte int, " +
                 "NomeTipoContribuinte varchar(50), Inativo varchar(1), TipoCliente varchar(10), BloqueiaVendaCrediario varchar(1))");
        // The text mari matches both MARIA names; MARIANA is marked Inativo S, and the assertions
        // expect code 2 to be chosen.
        Executar("INSERT INTO Cliente (Codigo, Nome, CPF, CodTipoContribuinte, Inativo, TipoCliente, BloqueiaVendaCrediario) VALUES " +
                 "(1, 'JOAO SILVA', '111', 9, 'N', 'NORMAL', 'N'), (2, 'MARIA SOUZA', '222', 9, 'N', 'NORMAL', 'N'), (3, 'MARIANA', '333', 9, 'S', 'NORMAL', 'N')");
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=BuscaTeste\r\n");

        // Clears codigo first, so the assertion shows that the dialog set it.
        parametros.codigo = 0;
        parametros.pesquisa = "mari";
        using var form = new PesquisaCliente(false);
        Handler(form, "PesquisaPadrao_Load");
        Handler(form, "dgvPesquisa_DoubleClick");

        Assert.Equal(2, parametros.codigo);
        Assert.Equal("MARIA SOUZA", parametros.pesquisa);
        Assert.Equal("222", parametros.cpfcliente);
    }
}
