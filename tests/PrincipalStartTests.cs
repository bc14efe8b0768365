/*
 * Drives the program's start against the fixture's SQL Server on 127.0.0.1. Each test writes
 * Parametros.ini into the current directory, points it at its own database, and then calls the
 * program code that reads that file. One test runs the first connection and the version-update
 * dialog on a database that does not exist yet. One runs Program.Main through reflection, with a
 * WinForms timer closing dialogs and the main window so Main can return. One builds each
 * connection class and checks the login it took from the file; static parametros fields are set
 * before the calls that read them.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

public class PrincipalStartTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public PrincipalStartTests(SqlServerStandIn db)
    {
        this.db = db;
    }

    /// <summary>
    /// ExecuteScalar returns the first column of the first row, or null when Parametros_tb has no
    /// rows.
    /// </summary>
    private object Versao(string banco)
    {
        using var con = new SqlConnection(db.ConnectionString(banco));
        con.Open();
        return new SqlCommand("SELECT Versao FROM Parametros_tb", con).ExecuteScalar();
    }

    [Fact]
    public void PrimeiraConexaoCriaOBancoEAAtualizacaoLevaOAVersaoDoPrograma()
    {
        // LojaNova does not exist on the server yet, so the next call has to create it.
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=LojaNova\r\n");
        parametros.versaoatual = Principal.Variaveis.Versao.versao;

        // The start's first connection creates the missing database with its parameters table.
        new Conexao().conectar();
        // The stored version is set to 0 and the target to the program's version before the dialog
        // runs; the assert reads the version the dialog left in Parametros_tb.
        parametros.versaobanco = 0;
        new AtualizacaoVersao().ShowDialog();

        Assert.Equal(Principal.Variaveis.Versao.versao.ToString(), Versao("LojaNova").ToString());
    }

    [Fact]
    public void ProgramaAbreAJanelaPrincipalNumBancoNovo()
    {
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=LojaInicio\r\n");
        Type programa = typeof(parametros).Assembly.GetType("Principal.Program");
        Assert.NotNull(programa);

        Form principal = null;
        string aviso = null;
        // A WinForms timer ticks only while a message loop pumps on this thread, so it acts from
        // inside the dialogs and windows Main shows, polling every 500 ms.
        var relogio = new System.Windows.Forms.Timer { Interval = 500 };
        relogio.Tick += Fechar;
        relogio.Start();
        void Fechar(object s, EventArgs e)
        {
            // A message box during the start (the Load reports its errors in one) fails the test;
            // the questions the start asks (the company's segment) are closed unanswered.
            Form caixa = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name != "AtualizacaoVersao");
            if (caixa != null)
            {
                // The box's text is gathered from its private string fields; null plus a string
                // gives that string, so any message box leaves aviso non-null.
                if (caixa.GetType().Name.Contains("MessageBox"))
                    aviso += string.Join(" ", caixa.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(c => c.FieldType == typeof(string)).Select(c => c.GetValue(caixa)));
                caixa.Close();
                return;
            }
            // Only a visible frmPrincipal ends the polling; until then the timer keeps running.
            principal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "frmPrincipal" && f.Visible);
            if (principal == null) return;
            relogio.Stop();
            // The ?. leaves the call out when the form has no field named fechar.
            principal.GetType().GetField("fechar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)?.SetValue(principal, true);
            // Closing the window the program's way ends the application (Application.Exit), which
            // under Mono ends every later message loop of the test run too.
            principal.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), principal, "frmPrincipal_FormClosed");
            // CreateDelegate binds a new delegate to the same form and method, and such delegates
            // compare equal, so the -= above removes the form's own handler before this Close.
            principal.Close();
        }
        // Invoke blocks until Main returns; the timer closes the main window so that it can.
        programa.GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);

        Assert.NotNull(principal);
        Assert.Null(aviso);
        Assert.True(principal.IsMdiContainer && principal.MainMenuStrip != null, "frmPrincipal opened without its designer's menu");
        // The normal start, not only the update dialog, also brings the new database to the
        // program's version.
        Assert.Equal(Principal.Variaveis.Versao.versao.ToString(), Versao("LojaInicio").ToString());
    }

    [Fact]
    public void ConexoesEntramComOLoginDoParametrosIni()
    {
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port +
            "\r\nBanco=LojaLogin\r\nUsuario=loja\r\nSenha=segredo\r\nUsuarioBancoVendas=vendas\r\nSenhaBancoVendas=nuvem\r\n");
        // Builds a Principal.Classes type by name with the given constructor arguments and reads
        // one private instance field; a SqlConnection comes back as a SqlConnectionStringBuilder
        // so its user and password can be read.
        object Campo(string classe, string campo, params object[] args)
        {
            Type t = typeof(parametros).Assembly.GetType("Principal.Classes." + classe);
            object valor = t.GetField(campo, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Activator.CreateInstance(t, args));
            return valor is SqlConnection c ? new SqlConnectionStringBuilder(c.ConnectionString) : valor;
        }

        var nova = new Principal.Classes.ConexaoNova();
        // The connection is opened and disposed at once; the login is then read from its
        // connection string.
        nova.Abrir().Dispose();
        var local = new SqlConnectionStringBuilder(nova.ConnectionString);
        Assert.Equal("loja segredo", local.UserID + " " + local.Password);
        foreach (var b in new[] { (SqlConnectionStringBuilder)Campo("ConexaoPDV", "con", "SRV"), (SqlConnectionStringBuilder)Campo("ConexaoExterna", "conex") })
            Assert.Equal("loja segredo", b.UserID + " " + b.Password);
        // The cloud sales connection takes the separate UsuarioBancoVendas and SenhaBancoVendas
        // entries rather than Usuario and Senha.
        var vendas = (SqlConnectionStringBuilder)Campo("ConexaoComercialNuvem", "con");
        Assert.Equal("vendas nuvem", vendas.UserID + " " + vendas.Password);
        // new object[] { null } passes one null argument, whereas a bare null would become the
        // params array itself; this field holds only the login part of a connection string.
        Assert.Equal("User Id=loja;Password=segredo;", Campo("CargaPDV", "login", new object[] { null }));
    }
}
