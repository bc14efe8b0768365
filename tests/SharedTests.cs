/*
 * Checks shared pieces of the program with no screen around them. These are the password
 * encryption round trip, how the value and date text boxes rewrite their text on leaving, and how
 * a dynamic parameter is read, or created with its default when absent. Only the last class needs
 * a database, which it takes from the SqlServerStandIn fixture.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Threading;
using Principal;
using Xunit;

namespace Tests;

public class SharedTests
{
    /// <summary>
    /// These subclasses only make the protected OnLeave reachable, because that is where the boxes
    /// reformat their text.
    /// </summary>
    class Valor : txtValor { public void Sai() => OnLeave(EventArgs.Empty); }
    class Data : txtData { public void Sai() => OnLeave(EventArgs.Empty); }

    [Fact]
    public void SenhaCriptografadaVoltaSoComAMesmaChave()
    {
        string cifrado = CriptografiaValdir.Seguranca.Criptografar("senha do banco", "chave 1");
        Assert.NotEqual("senha do banco", cifrado);
        // Text encrypted by one Seguranca class is decrypted by the other, so both must apply the
        // same scheme for the same key.
        Assert.Equal("senha do banco", CriptografiaZalnono.Seguranca.DesCriptografar(cifrado, "chave 1"));
        // A wrong key must throw a CryptographicException rather than return other text.
        Assert.ThrowsAny<CryptographicException>(() => CriptografiaValdir.Seguranca.DesCriptografar(cifrado, "chave 2"));
    }

    [Fact]
    public void ValorEDataSaemNoFormatoQueAsTelasLeem()
    {
        CultureInfo anterior = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        try
        {
            var valor = new Valor { Text = "1234,5" };
            valor.Sai();
            Assert.Equal("1.234,50", valor.Text);
            Assert.Equal(1234.5m, decimal.Parse(valor.Text));
            valor.Text = "";
            valor.Sai();
            // Empty input leaves the box as zero with two decimals.
            Assert.Equal("0,00", valor.Text);

            // Eight digits are read as day, month and year: 25122026 becomes 25/12/2026.
            var data = new Data { Text = "25122026" };
            data.Sai();
            Assert.Equal("25/12/2026", data.Text);
            Assert.Equal(new DateTime(2026, 12, 25), DateTime.Parse(data.Text));
            // An impossible date, the 31st of February, is cleared rather than kept.
            data.Text = "31/02/2026";
            data.Sai();
            Assert.Equal("", data.Text);
        }
        finally
        {
            // Culture is per thread, so it is restored before the thread runs other tests.
            Thread.CurrentThread.CurrentCulture = anterior;
        }
    }
}

public class ParametroDinamicoTests : IClassFixture<SqlServerStandIn>
{
    readonly SqlServerStandIn db;
    public ParametroDinamicoTests(SqlServerStandIn db) => this.db = db;

    [Fact]
    public void DevolveOValorGravadoECriaOQueFaltaComSeuPadrao()
    {
        BancoLoja.Cria(db, "Parametros");
        BancoLoja.Executa(db, "Parametros", "insert into ParametroDinamico (CodEmp, Parametro, Grupo, Descricao, Valor, ValorPadrao) values (1, 'UTILIZA_CAIXA_CEGO', 'PDV', 'x', 'S', 'N')");
        var pd = new Principal.Classes.BuscaParametroDinamico();
        Assert.Equal("S", pd.buscaParametroDinamico("UTILIZA_CAIXA_CEGO", 1, "PDV", "x", "N"));
        // A parameter that is absent from the table comes back as the default passed in, and the
        // next line checks that it was also stored.
        Assert.Equal("30", pd.buscaParametroDinamico("DIAS_ALERTA_VENCIMENTO", 1, "GERAL", "dias", "30"));
        Assert.Equal("30", BancoLoja.Valor(db, "Parametros", "select Valor from ParametroDinamico where Parametro = 'DIAS_ALERTA_VENCIMENTO' and CodEmp = 1"));
    }
}
