/*
 * These tests run the program's forms against a database supplied by the class fixture. Each test
 * writes Parametros.ini to point at its database, seeds rows with raw SQL, then uses reflection to
 * call private loaders or click handlers and read private grids, fields or opened MDI children.
 * Modal dialogs opened during those calls are handled by WinForms timers that tick inside the
 * dialog's own message loop, so they can fill in login prompts or close other boxes while the call
 * is still blocked.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;
using Dashboard = ZaldeNo.Aplicacoes.Dashboard;

namespace Tests;

/// <summary>
/// xUnit runs tests in the same named collection one at a time, which matters because each test
/// here rewrites Parametros.ini in the working directory.
/// </summary>
[Collection("Parametros.ini")]
public class ZaldeNoTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public ZaldeNoTests(SqlServerStandIn db)
    {
        this.db = db;
    }

    private void Executar(string sql)
    {
        // Each call opens its own connection to PainelTeste and sends the whole text as one batch,
        // including a full script file.
        using var con = new SqlConnection(db.ConnectionString("PainelTeste"));
        con.Open();
        new SqlCommand(sql, con).ExecuteNonQuery();
    }

    /// <summary>
    /// Looks up a private instance field by name. A misspelt name makes GetField return null, and
    /// the call then throws.
    /// </summary>
    private static T Campo<T>(Dashboard painel, string nome) =>
        (T)typeof(Dashboard).GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(painel);

    /// <summary>
    /// Flattens a grid into arrays of cell texts, with a null cell giving null, so the assertions
    /// can compare plain string arrays.
    /// </summary>
    private static string[][] Linhas(DataGridView grade) =>
        grade.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()).ToArray()).ToArray();

    [Fact]
    public void PainelMostraAsVendasDoMesEAsMargensDasLinhasGravadas()
    {
        // pt-BR formats decimals with a comma, as in "150,00". The finally block restores the
        // previous culture even if an assertion fails.
        CultureInfo anterior = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        try
        {
            db.CreateDatabase("PainelTeste");
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=PainelTeste\r\n");
            // criaParametros runs only after the ini has been written, so it sees this server and
            // database.
            new VerificaExisteBanco().criaParametros();
            Executar(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "Versao220201.sql")));
            // Company 1 has sales of 150 and 50 this month. Company 2's 999 and the 70 from two
            // months back are expected to be excluded, which leaves DINHEIRO 150,00 and PIX 50,00.
            // Sale 1 receives 160 with 10 change, which nets to 150.
            Executar("INSERT INTO VendaC (CodEmp, DataMovimento, TotalVenda, Status) VALUES (1, GETDATE(), 150, 'F'), (1, GETDATE(), 50, 'F'), (2, GETDATE(), 999, 'F'), (1, DATEADD(MONTH, -2, GETDATE()), 70, 'F')");
            Executar("INSERT INTO ContaReceber (CodEmp, CodVendaC, TipoPagamento, Valor, Troco) VALUES (1, 1, 'DINHEIRO', 160, 10), (1, 2, 'PIX', 50, NULL), (2, 3, 'DINHEIRO', 999, 0), (1, 4, 'PIX', 70, 0)");
            Executar("INSERT INTO Secao (Descricao) VALUES ('BEBIDAS')");
            Executar("INSERT INTO Produto (Descricao, Ativo, CodSecao) VALUES ('REFRIGERANTE', 'S', 1), ('AGUA', 'S', 1)");
            // Product 1 costs 9 and sells for 10, a 10% margin, so REFRIGERANTE is expected at
            // 10,00. The section's 30,00 matches a profit of 6 on sales of 20.
            Executar("INSERT INTO ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) VALUES (1, 1, 9, 10), (1, 2, 5, 10)");
            parametros.CodEmpresa = 1;

            using var painel = new Dashboard(null);
            // Reading Handle creates the window without showing it, before the loaders fill its
            // controls.
            _ = painel.Handle;
            // The four private loaders are called directly, in this order, instead of through the
            // form's own events.
            foreach (string metodo in new[] { "buscaEmpresa", "buscaVendaMensalGrid", "buscaProdutosMargemMenor", "buscaSecoesMargemLucro" })
                typeof(Dashboard).GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(painel, null);

            Assert.Equal(new[] { new[] { "DINHEIRO", "150,00" }, new[] { "PIX", "50,00" } }, Linhas(Campo<DataGridView>(painel, "dgvVendasMes")));
            Assert.Equal(new[] { new[] { "1 - REFRIGERANTE", "10,00" } }, Linhas(Campo<DataGridView>(painel, "dgvProdutosMargem")));
            Assert.Equal(new[] { new[] { "1 - BEBIDAS", "30,00" } }, Linhas(Campo<DataGridView>(painel, "dgvSecaoLucro")));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = anterior;
        }
    }

    /// <summary>Runs a menu handler, answering its login prompt with MILAFEN and the password given; closes any other prompt and returns its type.</summary>
    internal static string Autorizar(Form menu, string handler, string senha)
    {
        // Holds the type name of the last non-login dialog that was closed; it stays null if only
        // login prompts appeared.
        string outra = null;
        var relogio = new System.Windows.Forms.Timer { Interval = 200 };
        relogio.Tick += (s, e) =>
        {
            // The last modal form in OpenForms is the most recently opened dialog.
            Form caixa = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (caixa is UsuarioSenha)
            {
                caixa.Controls["txbUsuario"].Text = "MILAFEN";
                caixa.Controls["txbSenha"].Text = senha;
                ((Button)caixa.AcceptButton).PerformClick();
            }
            else if (caixa != null)
            {
                outra = caixa.GetType().Name;
                caixa.Close();
            }
        };
        relogio.Start();
        // The handler gets a null sender and empty event args. Invoke returns only once every
        // dialog it opened has closed.
        menu.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { null, EventArgs.Empty });
        relogio.Stop();
        return outra;
    }

    [Fact]
    public void EmpresaEParametroDinamicoAbremComAsSenhasDaConfiguracao()
    {
        BancoLoja.Cria(db, "SenhasTeste");

        using var menu = new ZaldeNo.Menu();
        // A null result means no dialog other than the login prompt appeared. The final assertion
        // then expects both forms open as MDI children, in the order they were opened.
        Assert.Null(Autorizar(menu, "menuEmpresa_Click", "MASTER_TESTE"));
        Assert.Null(Autorizar(menu, "parâmetroDinâmicoToolStripMenuItem_Click", "PARAMETRO_TESTE"));
        Assert.Equal(new[] { "Empresa", "ParametroDinamico" }, menu.MdiChildren.Select(f => f.GetType().Name));
    }

    [Fact]
    public void ProgramaAbreOMenuNumBancoNovo()
    {
        // ZaldeNoInicio is not created by this test, so Main starts against a database name that
        // has no prepared schema.
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=ZaldeNoInicio\r\n");
        Form menu = null;
        string aviso = null;
        bool comMenus = false;
        // Ticks every 500 ms, closing dialogs until a visible menu is found.
        var relogio = new System.Windows.Forms.Timer { Interval = 500 };
        relogio.Tick += Fechar;
        relogio.Start();
        void Fechar(object s, EventArgs e)
        {
            // A message box during the start fails the test; the questions the start asks (the
            // company's segment, the version's news) are closed unanswered.
            Form caixa = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name != "AtualizacaoVersao");
            if (caixa != null)
            {
                // A message box's private string fields are joined into aviso so the failing
                // assertion shows its text. Because aviso starts as null, += concatenates onto an
                // empty string.
                if (caixa.GetType().Name.Contains("MessageBox"))
                    aviso += string.Join(" ", caixa.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(c => c.FieldType == typeof(string)).Select(c => c.GetValue(caixa)));
                caixa.Close();
                return;
            }
            menu = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ZaldeNo.Menu && f.Visible);
            if (menu == null) return;
            relogio.Stop();
            comMenus = menu.IsMdiContainer && menu.Controls.OfType<MenuStrip>().Any(m => m.Items.Count > 0);
            // The private fechar field is set to true before Close, so the closing menu finds it
            // set.
            typeof(ZaldeNo.Menu).GetField("fechar", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(menu, true);
            menu.Close();
        }
        // Main runs on the test thread and blocks. The test observes everything through the timer
        // handler above, and the assertions run once Main returns.
        typeof(ZaldeNo.Menu).Assembly.GetType("ZaldeNo.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

        Assert.NotNull(menu);
        Assert.Null(aviso);
        Assert.True(comMenus, "the menu opened without its designer's menu");
    }
}
