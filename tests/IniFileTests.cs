/*
 * Checks IniFile against a new file in a random temp folder: a read before any write gives an
 * empty string, section and key names match in any case, and long values are cut short when read
 * back.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests;

public class IniFileTests
{
    [Fact]
    public void GravaELeComoOWindowsComPadraoParaArquivoOuChaveAusente()
    {
        string pasta = Path.Combine(Path.GetTempPath(), "ini-" + Path.GetRandomFileName());
        Directory.CreateDirectory(pasta);
        var ini = new Principal.IniFile(Path.Combine(pasta, "Parametros.ini"));

        Assert.Equal("", ini.IniReadValue("CONEXAO", "Servidor"));

        ini.IniWriteValue("CONEXAO", "Servidor", "10.0.0.1");
        ini.IniWriteValue("CONEXAO", "Banco", "Loja");
        ini.IniWriteValue("conexao", "SERVIDOR", "127.0.0.1");
        ini.IniWriteValue("IMPRESSORA", "Nome", new string('x', 300));

        Assert.Equal("127.0.0.1", ini.IniReadValue("Conexao", "servidor"));
        Assert.Equal("Loja", ini.IniReadValue("CONEXAO", "Banco"));
        Assert.Equal("", ini.IniReadValue("CONEXAO", "Porta"));
        // The 300-character value is written, but it reads back as 254 characters.
        Assert.Equal(254, ini.IniReadValue("IMPRESSORA", "Nome").Length);
        var linhas = File.ReadAllLines(Path.Combine(pasta, "Parametros.ini"));
        Assert.Equal(new[] { "[CONEXAO]", "[IMPRESSORA]" }, linhas.Where(l => l.StartsWith("[")).ToArray());
        Assert.Single(linhas, l => l.ToUpperInvariant().StartsWith("SERVIDOR="));
        Directory.Delete(pasta, true);
    }
}
