using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using Principal;
using Xunit;

namespace Tests;

public class SearchDialogTests : IClassFixture<SqlServerFixture>
{
    private readonly SqlServerFixture fx;

    public SearchDialogTests(SqlServerFixture fx)
    {
        this.fx = fx;
    }

    private static void Executar(string banco, string port, string sql)
    {
        using var con = new SqlConnection("Data Source=127.0.0.1," + port + ";Initial Catalog=" + banco + ";User ID=sa;Password=x");
        con.Open();
        new SqlCommand(sql, con).ExecuteNonQuery();
    }

    private static void Handler(object form, string nome)
    {
        typeof(PesquisaPadrao).GetMethod(nome, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
    }

    [Fact]
    public void PesquisaClienteFiltraPeloTextoEDevolveOCodigoEONomeEscolhidos()
    {
        string port = fx.Port.ToString();
        Executar("master", port, "CREATE DATABASE BuscaTeste");
        Executar("BuscaTeste", port, "CREATE TABLE Cliente (Codigo int, Nome varchar(100), Apelido varchar(100), Cpf varchar(20), Endereco varchar(100), NumeroEndereco varchar(10), Bairro varchar(50), Cidade varchar(50), Inativo varchar(1), TipoCliente varchar(10))");
        Executar("BuscaTeste", port, "INSERT INTO Cliente VALUES (1, 'JOAO SILVA', '', '111', 'RUA A', '1', 'CENTRO', 'SANTOS', 'N', 'NORMAL'), " +
                                     "(2, 'MARIA SOUZA', '', '222', 'RUA B', '2', 'CENTRO', 'SANTOS', 'N', 'NORMAL'), (3, 'MARIANA', '', '', '', '', '', '', 'S', 'NORMAL')");
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + port + "\r\nBanco=BuscaTeste\r\n");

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
