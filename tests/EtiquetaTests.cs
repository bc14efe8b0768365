/*
 * Drives the label-printing form EmissaoEtiqueta end to end against a shared database fixture. The
 * constructor seeds one company, one user and two priced products the first time it runs. Each
 * test then calls Imprime, which puts both products on the grid, picks a label model and presses
 * print. While printing, a WinForms timer confirms any label-configuration dialog and hands the
 * first other visible window to the test's callback, so the print call is not held up waiting for
 * a user. Each test then checks what was produced: a PDF file read with iTextSharp, or new files
 * in the user's PDF folder, which are polled for up to about 30 seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>The label window's print jobs: a shelf-label sheet as PDF and an offer poster on the CUPS-PDF queue "PDF".</summary>
public class EtiquetaTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public EtiquetaTests(SqlServerStandIn db)
    {
        this.db = db;
        // Culture is per thread, so it is set for every test; with pt-BR, prices come out with a
        // comma decimal and a dot thousands separator, as in the asserted R$ 1.234,50.
        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
        // Relative paths such as Parametros.ini then resolve to the test binaries' folder.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        Directory.CreateDirectory("C:/ObvaNo");
        // Both spellings of the output folder must reach one place; when the backslash name
        // doesn't exist, a symlink with that name is pointed at the folder just created under the
        // working directory.
        if (!Directory.Exists("C:\\ObvaNo"))
            System.Diagnostics.Process.Start("ln", "-s \"" + Environment.CurrentDirectory + "/C:/ObvaNo\" 'C:\\ObvaNo'").WaitForExit();
        BancoLoja.Cria(db, "Etiquetas");
        // Seeds only when Produto is empty, so later constructions against the same Etiquetas
        // database skip the inserts; ProdutoPreco and Imprime both refer to these products as
        // codes 1 and 2.
        if (Convert.ToInt32(BancoLoja.Valor(db, "Etiquetas", "select count(*) from Produto")) == 0)
            BancoLoja.Executa(db, "Etiquetas",
                "insert into Empresa (Codigo, Razao, Fantasia, Cnpj) values (1, 'MERCADO LTDA', 'MERCADO BOM PRECO', '12345678000190'); " +
                "insert into Usuario (Usuario, Inativo) values ('ADMIN', 'N'); " +
                "insert into Produto (Descricao, DescricaoResumida, Unidade, Ativo) values ('ARROZ TIPO 1 5KG', 'ARROZ T1 5KG', 'PCT', 'S'), ('CAFE TORRADO 500G', 'CAFE 500G', 'UN', 'S'); " +
                "insert into ProdutoPreco (CodProduto, CodEmp, PrecoVenda, PrecoVendaPrazo) values (1, 1, 24.90, 26.00), (2, 1, 1234.50, 18.00)");
        // Set on each construction because other test classes assign these static fields too;
        // FinanceiroTests, for example, sets usuario to TESTE.
        parametros.CodEmpresa = 1;
        parametros.usuario = "ADMIN";
    }

    /// <summary>Opens the window, puts both products on the grid and prints the given model, answering its windows.</summary>
    private static void Imprime(string modelo, Action<Form> janelaDoModelo)
    {
        using var form = new EmissaoEtiqueta();
        form.Show();
        // Each code is typed with quantity 1 and inserted, so the grid holds exactly two rows.
        foreach (string codigo in new[] { "1", "2" })
        {
            Forms.Campo<TextBox>(form, "txbCodProduto").Text = codigo;
            Forms.Campo<TextBox>(form, "txbQuantidade").Text = "1";
            Forms.Evento(form, "btnInserir_Click");
        }
        Forms.Campo<ComboBox>(form, "cmbModeloEtiqueta").Text = modelo;
        // The timer must start before btnImprimir_Click, because that handler opens modal windows
        // and only the message loops running inside them fire Tick.
        using var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // The configuration dialog is confirmed on every tick it is seen; any other
                // visible window is the model's output window, and the timer stops first so that
                // window is handled only once.
                if (f is Principal.Etiquetas.ConfiguracaoEtiqueta) Forms.Evento(f, "btnConfirmar_Click");
                else if (f != form && f.Visible) { timer.Stop(); janelaDoModelo(f); f.Close(); }
            }
        };
        timer.Start();
        Forms.Evento(form, "btnImprimir_Click");
        form.Close();
    }

    [Fact]
    public void EtiquetasDeGondolaSaemNumPdfComNomeEPrecoDeVenda()
    {
        string pdf = "C:/ObvaNo/etiqueta_gondola_a4.pdf";
        if (File.Exists(pdf)) File.Delete(pdf);

        // The empty callback leaves the extra window untouched, and Imprime then closes it.
        Imprime("GONDOLA-A4", janela => { });

        var leitor = new iTextSharp.text.pdf.PdfReader(pdf);
        // The raw content stream of page 1 is decoded as Windows-1252 so the text operators yield
        // the literal strings asserted below.
        string texto = Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(1));
        Assert.Contains("ARROZ T1 5KG", texto);
        Assert.Contains("R$ 24,90", texto);
        Assert.Contains("R$ 1.234,50", texto);
    }

    [Fact]
    public void CartazDeOfertaImprimeNaFilaPdf()
    {
        string pasta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        // Starting one second back lets a file stamped just before this instant still count as
        // new.
        DateTime inicio = DateTime.Now.AddSeconds(-1);

        // The output window for this model is a Cartaz, and its Imprimir sends the poster to the
        // queue before Imprime closes the window.
        Imprime("CARTAZ_OFERTA_A4_MEIA_FOLHA", janela => ((Principal.Aplicacoes.Cartaz)janela).Imprimir());

        string[] novos = new string[0];
        // The queue writes its PDF asynchronously, so this looks every 500 ms, at most 60 times;
        // the Sleep in the iterator runs after each look.
        for (int i = 0; i < 60 && novos.Length == 0; i++, Thread.Sleep(500))
            novos = Directory.Exists(pasta) ? Directory.GetFiles(pasta, "*.pdf").Where(f => File.GetLastWriteTime(f) >= inicio).ToArray() : novos;
        // Exactly one new file is expected, because the poster prints as a single job.
        Assert.Single(novos);
    }

    [Theory]
    [InlineData("GONDOLA_BOBINA_TERMICA")]
    [InlineData("GONDOLA_BOBINA_TERMICA_VISTA_PRAZO")]
    public void EtiquetaDeBobinaDesenhaCadaProdutoUmaSoVez(string modelo)
    {
        string pasta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        DateTime inicio = DateTime.Now;
        // Appends a printer section naming the PDF queue to Parametros.ini, so the thermal-roll
        // models send their jobs there.
        File.AppendAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[IMPRESSORA]\r\nIMPRESSORA=PDF\r\n");

        Imprime(modelo, janela => { });

        // One job per row; the queue is shared, so the labels are the new PDFs that name a product.
        List<string> etiquetas = new List<string>();
        // Each new PDF is turned into text with pdftotext -raw, and only texts that name a product
        // are kept, since other jobs can land in the shared folder.
        for (int i = 0; i < 60 && etiquetas.Count < 2; i++, Thread.Sleep(500))
            etiquetas = Directory.GetFiles(pasta, "*.pdf").Where(f => File.GetLastWriteTime(f) >= inicio)
                .Select(f => System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-raw \"" + f + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd())
                .Where(t => t.Contains("ARROZ") || t.Contains("CAFE")).ToList();
        Assert.Equal(2, etiquetas.Count);
        // Each label must contain exactly one product name, which fails if a product is drawn
        // twice or both share one job.
        Assert.All(etiquetas, t => Assert.Single(System.Text.RegularExpressions.Regex.Matches(t, "ARROZ|CAFE")));
    }
}
