/*
 * Starts the whole program through its non-public Program.Main on the database LojaEmpresa, which
 * gets no other setup here, and checks that the company it logs into is code 1 and carries
 * Empresa's Razao. A WinForms timer drives the otherwise blocking Main: it closes start-up
 * dialogs, reads the main window's company label, and closes that window so Main returns. A
 * product is then saved for that company in the same database.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>The start on a new database logs into a company that exists, so the registers work per company.</summary>
public class InicioEmpresaTests : IClassFixture<SqlServerStandIn>
{
    readonly SqlServerStandIn db;

    public InicioEmpresaTests(SqlServerStandIn db)
    {
        this.db = db;
        // pt-BR makes the product form read "2,50" as 2.50 further down.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
    }

    [Fact]
    public void InicioNumBancoNovoEntraNumaEmpresaQueOProdutoGravadoUsa()
    {
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=LojaEmpresa\r\n");
        string rotulo = null;
        var relogio = new System.Windows.Forms.Timer { Interval = 500 };
        relogio.Tick += (s, e) =>
        {
            // The start's questions (the segment, the version's news) are closed unanswered.
            Form caixa = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name != "AtualizacaoVersao");
            // Only one dialog is closed per tick, and the main window is looked at only on a tick
            // where no other modal form but AtualizacaoVersao is open.
            if (caixa != null) { caixa.Close(); return; }
            Form principal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmPrincipal && f.Visible);
            if (principal == null) return;
            // Stopping the timer first keeps later ticks from acting on the window while it
            // closes.
            relogio.Stop();
            rotulo = Forms.Campo<ToolStripStatusLabel>(principal, "lbEmpresa").Text;
            principal.GetType().GetField("fechar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(principal, true);
            // The program's closing ends the application (Application.Exit), and with it every
            // later message loop of the test run under Mono.
            principal.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), principal, "frmPrincipal_FormClosed");
            principal.Close();
        };
        relogio.Start();
        // The method is found by reflection because it is not public. The call returns only after
        // the timer has closed the main window and the program's loop has ended.
        typeof(parametros).Assembly.GetType("Principal.Program").GetMethod("Main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);

        // CodEmpresa and empresa are static, so the values set during start-up still hold after
        // Main returns.
        Assert.Equal(1, parametros.CodEmpresa);
        Assert.Equal(BancoLoja.Valor(db, "LojaEmpresa", "select Razao from Empresa where Codigo = 1"), parametros.empresa);
        Assert.Equal(parametros.empresa, rotulo);

        BancoLoja.Executa(db, "LojaEmpresa", "insert into Secao (Descricao, Inativo) values ('BEBIDAS', 'N')");
        using var mensagens = new Mensagens();
        // Passes the company code that start-up chose, so the saved price and stock rows are
        // expected under CodEmp 1.
        using (var form = new Produto(null, null, null, null, 0, null, parametros.CodEmpresa, false))
        {
            form.Show();
            Forms.Campo<TextBox>(form, "txbDescricao").Text = "AGUA MINERAL 500ML";
            Forms.Campo<TextBox>(form, "txbCodSecao").Text = "1";
            Forms.Campo<TextBox>(form, "txbSecao").Text = "BEBIDAS";
            Forms.Campo<TextBox>(form, "txbPrecoCusto").Text = "1,00";
            Forms.Campo<TextBox>(form, "txbPrecoVenda").Text = "2,50";
            Forms.Evento(form, "salvarToolStripMenuItem_Click");
        }
        Assert.Empty(mensagens.Textos);
        Assert.Equal(2.50m, BancoLoja.Valor(db, "LojaEmpresa", "select PrecoVenda from ProdutoPreco where CodProduto = 1 and CodEmp = 1"));
        Assert.Equal(1L, Convert.ToInt64(BancoLoja.Valor(db, "LojaEmpresa", "select count(*) from ProdutoEstoque where CodProduto = 1 and CodEmp = 1")));
    }
}
