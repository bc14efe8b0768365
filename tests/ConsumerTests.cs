/*
 * Drives the comanda screen's private handlers by reflection and checks the rows they leave in the
 * database. The constructor builds and seeds a fresh database. Sql and Linhas read and write it
 * directly, Chama and Campo reach private members, and ComDialogos answers the modal dialogs a
 * blocked handler opens. Each test opens a table, launches items and leaves with Escape before
 * reopening the table for the next step.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Consumer;
using Principal;
using Xunit;

namespace Tests;

/// <summary>
/// The comanda screen (LancamentoComandaMesa) of the table-service program, driven through its own
/// handlers against the SQL Server stand-in: a database made by the program's own update, a shop
/// with two print points (kitchen and bar), three products and an open cash register.
/// </summary>
public class ConsumerTests : IClassFixture<SqlServerStandIn>
{
    readonly SqlServerStandIn server;
    /// <summary>
    /// xunit builds a new instance for each test, so every test gets its own database, named
    /// Consumer plus eight hex digits of a new Guid.
    /// </summary>
    readonly string banco = "Consumer" + Guid.NewGuid().ToString("N").Substring(0, 8);

    public ConsumerTests(SqlServerStandIn s)
    {
        server = s;
        // pt-BR culture makes screen totals read with a decimal comma, as in "45,00"; Linhas
        // formats database values with a dot instead.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        string pasta = Path.Combine(Path.GetTempPath(), banco);
        Directory.CreateDirectory(pasta);
        File.WriteAllText(Path.Combine(pasta, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + server.Port + "\r\nBanco=" + banco + "\r\n[CAIXA]\r\nTerminal=1\r\n");
        // Walks up from the test binaries to the folder holding Suite.sln to reach Principal/Sql;
        // if no parent holds it, the walk reaches a null path and Path.Combine throws.
        string raiz = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(raiz, "Suite.sln"))) raiz = Path.GetDirectoryName(raiz);
        Directory.CreateDirectory(Path.Combine(pasta, "Sql"));
        foreach (string script in Directory.GetFiles(Path.Combine(raiz, "Principal", "Sql")))
            File.Copy(script, Path.Combine(pasta, "Sql", Path.GetFileName(script)), true);
        // The working folder holds both Parametros.ini and the copied Sql scripts, and it is set
        // before the update dialog runs; ShowDialog blocks until that dialog closes.
        Environment.CurrentDirectory = pasta;
        // The database and its tables come from the program's own update, as a new install runs it.
        new AtualizacaoVersao().ShowDialog();
        Sql("insert into Empresa (Razao, Fantasia, EmiteNFCE, EmiteSAT) values ('LOJA', 'LOJA', 'N', 'N')");
        Sql("insert into Cliente (Nome, TipoCliente, Inativo) values ('CONSUMIDOR', 'NORMAL', 'N')");
        Sql("insert into Usuario (Usuario, Senha) values ('USUARIO', '1')");
        Sql("insert into Secao (Descricao) values ('LANCHES')");
        // In a fresh database the identities follow insert order, so COZINHA is print point 1 and
        // BAR is 2.
        Sql("insert into PontoImpressao (Descricao, Impressora) values ('COZINHA', 'IMP_COZINHA'), ('BAR', 'IMP_BAR')");
        // These become products 1, 2 and 3, the codes Lanca types and the queries expect; only
        // REFRIGERANTE goes to the bar's print point.
        Produto("X-BURGER", 1, "20.00");
        Produto("REFRIGERANTE", 2, "6.50");
        Produto("BATATA", 1, "12.00");
        Sql("insert into CaixaC (CodEmp, Terminal, Status, DataHoraAbertura) values (1, 1, 'A', getdate())");
        Sql("update Parametros_tb set FechaVendaConsumer = 'S'");
        Parametro("UTILIZA_PONTO_IMPRESSAO_CONSUMER", "S");
        Parametro("IMPRIME_PONTO_IMPRESSAO_AUTOMATICO", "S");
        Parametro("IMPRIMIR_FINALIZACAO_COMANDA_SERVIDOR_IMPRESSAO", "T");
        // The static parametros state is shared by every screen, so the company and user are set
        // here for each test.
        parametros.CodEmpresaConsumer = 1;
        parametros.usuarioConsumer = "USUARIO";
    }

    void Produto(string nome, int ponto, string preco)
    {
        // @n appears twice but is bound once, since Sql binds each distinct name once;
        // SCOPE_IDENTITY in the same batch returns the new product's code.
        int codigo = Convert.ToInt32(Sql("insert into Produto (Descricao, DescricaoConsumer, Unidade, Ativo, BotaoConsumer, CodSecao, CodPontoImpressao, QuantidadeEmbalagem) values (@n, @n, 'UN', 'S', 'S', 1, @p, 0); select SCOPE_IDENTITY()", nome, ponto));
        // Invariant parsing keeps "6.50" as 6.5 under the pt-BR culture set above.
        Sql("insert into ProdutoPreco (CodProduto, CodEmp, PrecoVenda, PrecoCusto) values (@c, 1, @v, 1)", codigo, decimal.Parse(preco, CultureInfo.InvariantCulture));
    }

    void Parametro(string nome, string valor) =>
        Sql("insert into ParametroDinamico (CodEmp, Parametro, Grupo, Descricao, Valor, ValorPadrao) values (1, @p, 'CONSUMER', @p, @v, @v)", nome, valor);

    object Sql(string sql, params object[] valores)
    {
        using (var c = new SqlConnection(server.ConnectionString(banco)))
        {
            c.Open();
            var cmd = new SqlCommand(sql, c);
            var nomes = System.Text.RegularExpressions.Regex.Matches(sql, "@[a-z]+").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value).Distinct().ToList();
            for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue(nomes[i], valores[i]);
            return cmd.ExecuteScalar();
        }
    }

    /// <summary>
    /// Turns each row into its columns joined by "|" and formatted invariantly, so decimals keep a
    /// dot and a NULL becomes an empty string, as the "CHP||000123" row shows.
    /// </summary>
    List<string> Linhas(string sql) 
    {
        var r = new List<string>();
        using (var c = new SqlConnection(server.ConnectionString(banco)))
        {
            c.Open();
            using (var dr = new SqlCommand(sql, c).ExecuteReader())
                while (dr.Read()) r.Add(string.Join("|", Enumerable.Range(0, dr.FieldCount).Select(i => Convert.ToString(dr.GetValue(i), CultureInfo.InvariantCulture))));
        }
        return r;
    }

    static object Chama(Form f, string metodo, params object[] args) =>
        f.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, args);

    static T Campo<T>(Form f, string nome) =>
        (T)f.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

    /// <summary>Opens the table's comanda screen as the board's button does.</summary>
    static LancamentoComandaMesa AbreMesa(int mesa)
    {
        // The table number is set in the static parametros before the screen is built; DoEvents
        // then handles the messages queued by showing the form.
        parametros.codigocomanda = mesa;
        var f = new LancamentoComandaMesa(false, null, null);
        f.Show();
        Application.DoEvents();
        return f;
    }

    /// <summary>Types a code in the search box and presses Enter, then Inserir.</summary>
    static void Lanca(LancamentoComandaMesa f, string codigo, string quantidade = null)
    {
        Campo<TextBox>(f, "txbBuscaProduto").Text = codigo;
        Chama(f, "txbBuscaProduto_KeyDown", null, new KeyEventArgs(Keys.Return));
        if (quantidade != null)
        {
            Campo<TextBox>(f, "txbQuantidade").Text = quantidade;
            // Leave is raised by hand, as moving focus away would, and only when a quantity is
            // given.
            Chama(f, "txbQuantidade_Leave", null, EventArgs.Empty);
        }
        Chama(f, "btnInserir_Click", null, EventArgs.Empty);
    }

    /// <summary>Runs a handler that opens modal dialogs, answering each with the given action.</summary>
    static List<string> ComDialogos(Action acao, Action<Form> responde)
    {
        // The Windows Forms timer ticks on the UI thread, and ShowDialog runs its own message
        // loop, so ticks still fire while acao is blocked inside a dialog. Each tick records and
        // answers every open modal form, and a form still open on the next tick is answered again.
        var vistos = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            foreach (Form aberto in Application.OpenForms.Cast<Form>().ToList())
                if (aberto.Modal) { vistos.Add(aberto.GetType().Name + ":" + aberto.Text); responde(aberto); }
        };
        timer.Start();
        try { acao(); } finally { timer.Stop(); }
        return vistos;
    }

    [Fact]
    public void ComandaDaMesaAteVendaFechada()
    {
        var f = AbreMesa(3);
        Lanca(f, "1");
        Lanca(f, "2", "2");
        // The third item comes from the section's product button.
        Chama(f, "CliqueSecao", new Button { Text = "LANCHES" }, EventArgs.Empty);
        // Clicking the section fills flowProdutos with product buttons; Single fails unless
        // exactly one of them starts with BATATA.
        var botao = Campo<FlowLayoutPanel>(f, "flowProdutos").Controls.OfType<Button>().Single(b => b.Text.StartsWith("BATATA"));
        Chama(f, "CliqueProduto", botao, EventArgs.Empty);
        Assert.Equal(3, Campo<DataGridView>(f, "dgvProduto").Rows.Count);
        // 20.00 + 2 × 6.50 + 12.00 = 45.00, shown with a decimal comma.
        Assert.Equal("45,00", Campo<TextBox>(f, "lblSubTotal").Text);
        Chama(f, "LancamentoComandaMesa_KeyDown", null, new KeyEventArgs(Keys.Escape));
        // Escape leaves the screen with the comanda for table 3 saved as open, O.
        Assert.Equal(new[] { "3|O|45.00" }, Linhas("select NumeroComanda, Situacao, Total from ComandaC"));

        // Paying in cash: the payment dialog is confirmed with the amount it offers.
        f = AbreMesa(3);
        // The payment dialog is confirmed through its Adicionar handler; any other modal form is
        // closed.
        var dialogos = ComDialogos(() => Chama(f, "dinheiroToolStripMenuItem_Click", null, EventArgs.Empty),
            d => { if (d is Principal.Aplicacoes.FormaPagamentoPDV) d.GetType().GetMethod("btnAdicionar_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, new object[] { null, EventArgs.Empty }); else d.Close(); });
        Assert.Equal("FormaPagamentoPDV:Forma de pagamento (Esc cancela)", dialogos[0]);

        Assert.Equal(new[] { "DIN|45.00|3" }, Linhas("select v.FormaPagamento, v.TotalVenda, c.NumeroComanda from VendaC v join ComandaC c on c.Codigo = v.CodComandaC"));
        // Product 2 was launched with quantity 2, so its line totals 2 × 6.50 = 13.00.
        Assert.Equal(new[] { "1|1.000|20.00", "2|2.000|13.00", "3|1.000|12.00" }, Linhas("select CodProduto, Quantidade, PrecoTotal from VendaD order by CodProduto"));
        Assert.Equal(new[] { "1|S|1.000", "2|S|2.000", "3|S|1.000" }, Linhas("select CodProduto, TipoMovimento, Quantidade from Estoque order by CodProduto"));
        Assert.Equal(new[] { "DIN|45.00" }, Linhas("select TipoPagamento, Valor from ContaReceber"));
        Assert.Equal(new[] { "45.00" }, Linhas("select DIN from CAIXAD"));
        Assert.Equal(new[] { "L" }, Linhas("select Situacao from ComandaC"));
    }

    [Fact]
    public void CancelamentoVaiParaOPontoDeImpressaoDoProduto()
    {
        var f = AbreMesa(5);
        Lanca(f, "1");
        Lanca(f, "2");
        Chama(f, "LancamentoComandaMesa_KeyDown", null, new KeyEventArgs(Keys.Escape));
        // The round sent to production is one COMANDA row for sequence 1 of table 5.
        Assert.Equal(new[] { "COMANDA|1|5" }, Linhas("select Tipo, Sequencia, NumeroComanda from ServidorImpressao"));

        // Cancelling the soft drink (item 2) after it went to production sends the cancellation to
        // the bar's printer, not the kitchen's.
        f = AbreMesa(5);
        // The CancelaIten dialog gets item 2 in its only TextBox and an Enter through its KeyDown
        // handler.
        ComDialogos(() => Chama(f, "CancelaIten"), d => { if (d is CancelaIten) { d.Controls.OfType<TextBox>().Single().Text = "2"; d.GetType().GetMethod("CancelaIten_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, new object[] { null, new KeyEventArgs(Keys.Return) }); } else d.Close(); });
        // Product 2 has print point 2, BAR, so the cancellation goes to IMP_BAR.
        Assert.Equal(new[] { "CANCELAMENTO|IMP_BAR|1 - REFRIGERANTE" }, Linhas("select Tipo, Impressora, Observacao from ServidorImpressao where Tipo = 'CANCELAMENTO'"));
        // Only the burger is left on the comanda.
        Assert.Equal(new[] { "1" }, Linhas("select CodProduto from ComandaD"));
        f.Close();
    }
    [Fact]
    public void MesaAbertaNoPainelTransferidaParaMesaOcupada()
    {
        var f = AbreMesa(4);
        Lanca(f, "2");
        Chama(f, "LancamentoComandaMesa_KeyDown", null, new KeyEventArgs(Keys.Escape));
        f = AbreMesa(7);
        Lanca(f, "1");
        Chama(f, "LancamentoComandaMesa_KeyDown", null, new KeyEventArgs(Keys.Escape));
        Sql("update Usuario set Inativo = 'N'");
        // The user is made active and granted PermTransferirMesa before logging in through the
        // user and password dialog below.
        Sql("insert into UsuarioPermissao (CodUsuario, Tipo, Permissao, Grupo, Valor) values (1, 'PERMISSAO', 'PermTransferirMesa', 'CONSUMER', 'S')");

        // Table 4 is opened from the board (its button's handler), and moved onto table 7 through
        // the comanda's menu: user and password, then the table number.
        var painel = new global::Consumer.Consumer();
        // ComDialogos answers a dialog again on every tick while it stays open, so feitos makes
        // sure each form is answered once.
        var feitos = new HashSet<Form>();
        // Each dialog is answered by its type. The transfer dialog gets 7 and an Enter raised
        // through the protected Control.OnKeyDown, and any other form is closed.
        ComDialogos(() => Chama(painel, "b_Clique", new Button { Name = "4" }, EventArgs.Empty), d =>
        {
            if (!feitos.Add(d)) return;
            // BeginInvoke queues the menu handler, which opens further dialogs, so it runs after
            // this tick returns instead of inside it.
            if (d is LancamentoComandaMesa) d.BeginInvoke((Action)(() => Chama(d, "transferênciaDeMesaComandaToolStripMenuItem_Click", null, EventArgs.Empty)));
            else if (d is UsuarioSenha) { d.Controls.Find("txbUsuario", true)[0].Text = "USUARIO"; d.Controls.Find("txbSenha", true)[0].Text = "1"; d.AcceptButton.PerformClick(); }
            else if (d is global::Consumer.Aplicacoes.TransferenciaMesaComanda) { d.Controls.OfType<TextBox>().Single().Text = "7"; typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, new object[] { new KeyEventArgs(Keys.Return) }); }
            else d.Close();
        });
        painel.Dispose();

        // Table 4 is freed, L, and table 7 stays open holding the items of both tables.
        Assert.Equal(new[] { "4|L", "7|O" }, Linhas("select NumeroComanda, Situacao from ComandaC order by NumeroComanda"));
        Assert.Equal(new[] { "1|7", "2|7" }, Linhas("select d.CodProduto, c.NumeroComanda from ComandaD d join ComandaC c on c.Codigo = d.CodComandaC order by d.CodProduto"));
    }

    [Fact]
    public void ChequeAPrazoGravaAVendaComoCHPEONumeroDoChequeNaSuaColuna()
    {
        var f = AbreMesa(6);
        Lanca(f, "1");
        // The document typed into the payment dialog is stored as the cheque number.
        ComDialogos(() => Chama(f, "chequeAPrazoToolStripMenuItem_Click", null, EventArgs.Empty),
            d => { if (d is Principal.Aplicacoes.FormaPagamentoPDV) { d.Controls.Find("txbDocumento", true)[0].Text = "000123"; d.GetType().GetMethod("btnAdicionar_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d, new object[] { null, EventArgs.Empty }); } else d.Close(); });

        Assert.Equal(new[] { "CHP|20.00" }, Linhas("select FormaPagamento, TotalVenda from VendaC"));
        // Conta is NULL, which Linhas shows as empty, while 000123 lands in NumeroCheque.
        Assert.Equal(new[] { "CHP||000123" }, Linhas("select TipoPagamento, Conta, NumeroCheque from ContaReceber"));
    }
}
