using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Atualizador;
using Tests.Infra;
using Xunit;

namespace Tests;

public class AtualizadorTests
{
    private static string BuscarInstalador(ServidorFtp ftp)
    {
        var form = (Atualizacao)FormatterServices.GetUninitializedObject(typeof(Atualizacao));
        typeof(Atualizacao).GetField("ServidorFtp", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, ftp.Url("Versao"));
        // The catch rethrows the inner exception, so Assert.Throws sees the method's own exception
        // type rather than TargetInvocationException.
        try
        {
            return (string)typeof(Atualizacao).GetMethod("BuscarInstalador", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { CancellationToken.None });
        }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    [Fact]
    public void EscolheOInstaladorDeVersaoMaisNovaDaListagem()
    {
        using var ftp = new ServidorFtp("FTP_USUARIO", "FTP_SENHA");
        var pasta = Directory.CreateDirectory(Path.Combine(ftp.Pasta, "Versao")).FullName;
        foreach (var nome in new[] { "SetupObvaNo 26.9.1.exe", "SetupObvaNo 26.10.04.exe", "SetupObvaNo 26.10.04.zip", "leiame.txt" })
            File.WriteAllText(Path.Combine(pasta, nome), "x");
        // 26.10.04 wins over 26.9.1 even though it sorts first as text, so versions are compared
        // by number; the .zip and .txt entries are passed over.
        Assert.Equal("SetupObvaNo 26.10.04.exe", BuscarInstalador(ftp));

        File.WriteAllText(Path.Combine(pasta, "SetupObvaNo novo.exe"), "x");
        Assert.Throws<System.InvalidOperationException>(() => BuscarInstalador(ftp));
    }
}
