/*
 * Checks two tools-menu features: the update check, which offers the newest setup found in an FTP
 * listing, and the support password that opens the company window. The version test builds its own
 * database with a ParametroDinamico table and rewrites Parametros.ini to point at it. That is why
 * the class runs in the Parametros.ini collection, together with other tests that rewrite the same
 * file.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using Principal.Classes;
using Tests.Infra;
using Xunit;

namespace Tests;

// Tests that point the working folder's Parametros.ini at their own database run one at a time.
[Collection("Parametros.ini")]
public class FerramentasTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public FerramentasTests(SqlServerStandIn db)
    {
        this.db = db;
    }

    [Fact]
    public void VerificacaoDeVersaoOfereceOSetupMaisNovoDaListagem()
    {
        db.CreateDatabase("VersaoTeste");
        using (var con = new SqlConnection(db.ConnectionString("VersaoTeste")))
        {
            con.Open();
            new SqlCommand("CREATE TABLE ParametroDinamico (Codigo int IDENTITY(1,1), CodEmp int, Parametro varchar(255), Grupo varchar(255), Descricao varchar(255), " +
                           "Valor varchar(255), ValorPadrao varchar(255), DataHoraUltimaGravacao datetime, UsuarioUltimaGravacao varchar(255))", con).ExecuteNonQuery();
        }
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=VersaoTeste\r\n");

        using var ftp = new ServidorFtp("<USUARIO_FTP>", "<SENHA_FTP>");
        var pasta = Directory.CreateDirectory(Path.Combine(ftp.Pasta, "Versao")).FullName;
        // Three setup names with different versions plus one file that is not a setup; 26.10.04 is
        // the newest, and leiame.txt must not be taken for a version.
        foreach (var nome in new[] { "SetupObvaNo 26.03.01.exe", "SetupObvaNo 26.10.04.exe", "SetupObvaNo 26.05.02.exe", "leiame.txt" })
            File.WriteAllText(Path.Combine(pasta, nome), "x");

        var verifica = new VerificaAtualizacaoVersao();
        // The private ServidorFtp field is set through reflection to the local server's Versao
        // folder.
        typeof(VerificaAtualizacaoVersao).GetField("ServidorFtp", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(verifica, ftp.Url("Versao"));

        // 260301 is below every listed version, so the newest, 26.10.04, is offered; 261005 is
        // above 261004, so the empty string means there is nothing newer.
        Assert.Equal("26.10.04", verifica.verificaVersaoDisponivel(260301));
        Assert.Equal("", verifica.verificaVersaoDisponivel(261005));
    }

    [Fact]
    public void EmpresaAbreComASenhaDeSuporteDaConfiguracao()
    {
        using var menu = new Ferramentas.Menu();
        // The configured support password must be accepted, and the window opened must be Empresa.
        Assert.Equal("Empresa", ZaldeNoTests.Autorizar(menu, "btnEmpresa_Click", "SUPORTE_TESTE"));
    }
}
