/*
 * Puts one client's March 2026 billing into a new ReciboTeste database and presses
 * ImpressaoRecibo's generate button four times. After each run it checks that RECIBO.pdf under
 * C:\ObvaNo names the client as renamed just before that run. A timer answers Yes to each dialog
 * the run opens, and iTextSharp reads the content of the PDF's first page.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>Part 004's receipt window generating RECIBO.pdf again in the same session.</summary>
public class ReciboTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public ReciboTests(SqlServerStandIn db)
    {
        this.db = db;
        // Set up as FinanceiroTests does: pt-BR amounts, C:\ObvaNo under both spellings, the base schema.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
        // On Linux this is a relative C: folder with ObvaNo inside. The ln command adds a link
        // whose name is literally C:\ObvaNo, so both spellings reach that folder.
        Directory.CreateDirectory("C:/ObvaNo");
        if (!Directory.Exists("C:\\ObvaNo"))
            System.Diagnostics.Process.Start("ln", "-s \"$PWD/C:/ObvaNo\" 'C:\\ObvaNo'".Replace("$PWD", Environment.CurrentDirectory)).WaitForExit();
        db.CreateDatabase("ReciboTeste");
        Executar("CREATE TABLE Parametros_tb (Codigo int)");
        Executar(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "Versao220201.sql")));
    }

    /// <summary>
    /// Rewrites Parametros.ini on every call so that the form's own connections also point at
    /// ReciboTeste.
    /// </summary>
    private object Executar(string sql)
    {
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=ReciboTeste\r\n");
        using var con = new SqlConnection(db.ConnectionString("ReciboTeste"));
        con.Open();
        return new SqlCommand(sql, con).ExecuteScalar();
    }

    private static object Membro(object form, string nome, params object[] args)
    {
        const BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        var campo = form.GetType().GetField(nome, f);
        // If the name is a field, its value is returned; any other name is taken as a method and
        // invoked with args.
        return campo != null ? campo.GetValue(form) : form.GetType().GetMethod(nome, f).Invoke(form, args);
    }

    [Fact]
    public void CadaGeracaoSeguidaDeixaUmReciboCompleto()
    {
        Executar("INSERT INTO Cliente (Nome, CPF, Endereco) VALUES ('CLIENTE 0', '111', 'RUA A')");
        Executar("INSERT INTO Servico (Descricao) VALUES ('HONORARIOS MENSAIS')");
        Executar("INSERT INTO LancamentoEventos (CodCliente, CodServico, Complemento) VALUES (1, 1, 'REF 03/2026')");
        Executar("INSERT INTO ContaReceber (CodCliente, Valor, DataMovimento, DataVencimento) VALUES (1, 300, '2026-03-01', '2026-03-10')");
        // Ties the receivable and the event to month 3 of 2026, the values the month and year
        // combos are set to.
        Executar("INSERT INTO ControleLancamentoEventos (AnoFaturamento, CodCliente, CodContaReceber, CodLancamentoEventos, MesFaturamento, ValorFaturamento) VALUES (2026, 1, 1, 1, 3, 300)");
        string pdf = Path.Combine("C:\\ObvaNo", "RECIBO.pdf");

        using var form = new Financeiro.Aplicacoes.ImpressaoRecibo();
        ((ComboBox)Membro(form, "cmbMesVencimento")).Text = "3";
        ((ComboBox)Membro(form, "cmbAnoVencimento")).Text = "2026";
        // Gerar with an empty list prints every client of the month (twice), then the listed client (twice);
        // each run renames the client, so each PDF must come from its own run.
        for (int vez = 1; vez <= 4; vez++)
        {
            Executar($"UPDATE Cliente SET Nome = 'CLIENTE {vez}'");
            // From the third run on, the grid holds client 1, so runs 3 and 4 generate from the
            // list instead of from the whole month.
            if (vez == 3) ((DataGridView)Membro(form, "dgvCliente")).Rows.Add("1", "CLIENTE");
            // Forms open before the run are left out, so the timer answers only the new modal
            // dialogs.
            var abertos = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !abertos.Contains(f)).ToList()) f.DialogResult = DialogResult.Yes; };
            timer.Start();
            try { Membro(form, "btnGerar_Click", form, EventArgs.Empty); } finally { timer.Stop(); }

            var leitor = new iTextSharp.text.pdf.PdfReader(File.ReadAllBytes(pdf));
            // The page content is decoded as Windows-1252 so the name can be searched as plain
            // text.
            Assert.Contains($"CLIENTE {vez}", System.Text.Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(1)));
        }
    }
}
