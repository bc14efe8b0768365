/*
 * Drives the card write-off window, the PDV, the integration orders window, the main window and
 * two business classes, each through its own handlers, against one database shared by every test
 * in the class. The constructor runs before each test. It rewrites Parametros.ini, creates the
 * schema only the first time, and sets statics that the windows read. Rows accumulate across
 * tests, so each test picks its data by unique names or clears VendaIntegracaoC when it ends.
 * Dialogs are answered by WinForms timers, whose ticks run on the UI thread while a modal loop
 * pumps messages. Background polls are stopped or awaited by pumping messages with
 * Application.DoEvents in bounded loops.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>The card settlement window and the closing of the PDV, through their own handlers.</summary>
public class JanelasTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;
    private const string Banco = "JanelasTeste";

    public JanelasTests(SqlServerStandIn db)
    {
        this.db = db;
        // Amounts shown in the windows are formatted with this culture, which is why the checks
        // expect values such as 195,00.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
        // Cria rewrites Parametros.ini each time, so the [CAIXA] section has to be appended after
        // it, in every test.
        BancoLoja.Cria(db, Banco);
        File.AppendAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CAIXA]\r\nTerminal=1\r\n");
        // These are process-wide statics that the windows read; other test classes set them too,
        // so each test sets them again here.
        parametros.CodEmpresa = 1; parametros.usuario = "TESTE";
    }

    /// <summary>Lists the card's open titles and ticks the first, as a click on its box does: the
    /// cell enters editing, its box turns on, then CellContentClick.</summary>
    private static DataGridView MarcaOPrimeiro(BaixaCartao form, string cartao)
    {
        form.Show();
        Forms.Campo<TextBox>(form, "txbNomeCliente").Text = cartao;
        // Leave runs before the search, as it would when focus moves from the name box to the
        // button.
        Forms.Evento(form, "txbNomeCliente_Leave");
        Forms.Evento(form, "btnBuscar_Click");
        var grid = Forms.Campo<DataGridView>(form, "dgvCliente");
        // The checkbox cell must be current and in edit mode before its editing value can be set,
        // mirroring the order of a real click.
        grid.CurrentCell = grid.Rows[0].Cells[0];
        grid.BeginEdit(false);
        ((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = true;
        // The handler is public and is called directly with row 0, column 0, after the box has
        // already turned on.
        form.dgvCliente_CellContentClick(grid, new DataGridViewCellEventArgs(0, 0));
        return grid;
    }

    /// <summary>Writes the ticked titles off into the bank account, answering Yes and "compensate".</summary>
    private static void BaixaNaConta(BaixaCartao form, string conta)
    {
        Forms.Campo<TextBox>(form, "txbNomeConta").Text = conta;
        Forms.Evento(form, "txbNomeConta_Leave");
        // Snapshot of the forms already open, so the timer answers only dialogs that the write-off
        // opens.
        var abertos = Application.OpenForms.Cast<Form>().ToList();
        using var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // Only new modal forms are handled: the compensate dialog gets opcao S and is closed,
            // and any other dialog is answered Yes.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !abertos.Contains(f)).ToList())
                if (f is Principal.Aplicacoes.MensagemCompensarBanco m) { m.opcao = "S"; f.Close(); }
                else f.DialogResult = DialogResult.Yes;
        };
        timer.Start();
        // The write-off runs here, and the dialogs it opens are answered by the timer while their
        // modal loops pump messages.
        Forms.Evento(form, "btnDin_Click");
    }

    [Fact]
    public void UmCartaoMarcadoSozinhoEBaixadoNaConta()
    {
        BancoLoja.Executa(db, Banco, "INSERT INTO Cliente (Nome, TipoCliente, TaxaCartao) VALUES ('VISA JANELAS', 'CARTAO', 2.5); INSERT INTO ContaBancaria (Descricao, Inativo) VALUES ('BANCO JANELAS', 'N')");
        int cartao = Convert.ToInt32(BancoLoja.Valor(db, Banco, "SELECT Codigo FROM Cliente WHERE Nome = 'VISA JANELAS'"));
        // Two open card titles of 200 and 80 for the same card client; only the first row will be
        // ticked.
        BancoLoja.Executa(db, Banco, $"INSERT INTO ContaReceber (CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, TipoPagamento, CodEmp, CodVendaC) VALUES (1, 'VENDA', getdate(), dateadd(day, 30, getdate()), {cartao}, 'VISA JANELAS', 200, 1, 1, 'CRC', 1, 1), (1, 'VENDA', getdate(), dateadd(day, 30, getdate()), {cartao}, 'VISA JANELAS', 80, 1, 1, 'CRC', 1, 2)");

        using var form = new BaixaCartao();
        var grid = MarcaOPrimeiro(form, "VISA JANELAS");
        Assert.Equal(2, grid.Rows.Count);
        // 200 less the 2.5 % card fee of 5.00 gives 195,00; the 80 title is not ticked, so it adds
        // nothing.
        Assert.Equal("195,00", Forms.Campo<TextBox>(form, "txbTotalLiquidoSelecionado").Text);

        BaixaNaConta(form, "BANCO JANELAS");

        // Only the ticked title is paid, and at its full 200, not the net amount.
        Assert.Equal(200m, Convert.ToDecimal(BancoLoja.Valor(db, Banco, $"SELECT ValorPago FROM ContaReceber WHERE CodCliente = {cartao} and Valor = 200")));
        Assert.Equal(DBNull.Value, BancoLoja.Valor(db, Banco, $"SELECT ValorPago FROM ContaReceber WHERE CodCliente = {cartao} and Valor = 80"));
        // The bank movement records the gross 200 under the card's name.
        Assert.Equal(200m, Convert.ToDecimal(BancoLoja.Valor(db, Banco, "SELECT ValorMovimento FROM MovimentacaoBancaria WHERE Historico = 'VISA JANELAS'")));
        // The grid is refreshed after the write-off and keeps only the unpaid 80 title.
        Assert.Equal(1, grid.Rows.Count);
    }

    [Fact]
    public void CartaoMarcadoELimpoNaoBaixaNadaNemQuebra()
    {
        BancoLoja.Executa(db, Banco, "INSERT INTO Cliente (Nome, TipoCliente, TaxaCartao) VALUES ('ELO LIMPAR', 'CARTAO', 2); INSERT INTO ContaBancaria (Descricao, Inativo) VALUES ('BANCO LIMPAR', 'N')");
        int cartao = Convert.ToInt32(BancoLoja.Valor(db, Banco, "SELECT Codigo FROM Cliente WHERE Nome = 'ELO LIMPAR'"));
        BancoLoja.Executa(db, Banco, $"INSERT INTO ContaReceber (CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, TipoPagamento, CodEmp, CodVendaC) VALUES (1, 'VENDA', getdate(), dateadd(day, 30, getdate()), {cartao}, 'ELO LIMPAR', 50, 1, 1, 'CRC', 1, 3)");

        using var form = new BaixaCartao();
        MarcaOPrimeiro(form, "ELO LIMPAR");
        // Clearing after the tick must leave nothing selected, so the write-off that follows has
        // nothing to pay.
        Forms.Evento(form, "toolLimpar_Click");

        BaixaNaConta(form, "BANCO LIMPAR");

        // The test passes only if BaixaNaConta also ran without an exception while no title was
        // selected.
        Assert.Equal(DBNull.Value, BancoLoja.Valor(db, Banco, $"SELECT ValorPago FROM ContaReceber WHERE CodCliente = {cartao}"));
    }

    [Fact]
    public void PdvComImpressaoCentralizadaFecha()
    {
        // This parameter turns on the centralised printing that the PDV reads when it starts.
        BancoLoja.Executa(db, Banco, "INSERT INTO ParametroDinamico (CodEmp, Parametro, Grupo, Valor) VALUES (1, 'UTILIZA_IMPRESSAO_CENTRALIZADOR', 'PDV', 'S')");
        using var pdv = new PDV(false, null, null, false);
        pdv.Show();
        Forms.Evento(pdv, "btnFechar_Click");
        // Being disposed shows that the close handler ran to the end.
        Assert.True(pdv.IsDisposed);
    }

    [Fact]
    public void PedidosDeIntegracaoNumaSoConsultaComContadorPintadoNaJanela()
    {
        // One pending order of 105.
        BancoLoja.Executa(db, Banco, "INSERT INTO VendaIntegracaoC (Plataforma, ID, Data, SubTotal, Entrega, Total, Cliente, Situacao, NumeroVenda, Tipo, CodEmp) VALUES ('Ifood', 'J1', getdate(), 100, 5, 105, 'ANA', 'P', 11, 'DELIVERY', 1)");
        // Mono then throws, as Windows does under a debugger, where a control is touched off its thread.
        Control.CheckForIllegalCrossThreadCalls = true;
        try
        {
            using var form = new Principal.Aplicacoes.VendasIntegracao(1, "TESTE");
            form.Show();
            var pendentes = Forms.Campo<DataGridView>(form, "dgvPendente");
            var contador = Forms.Campo<Label>(form, "txbQuantidadePendente");
            // Waits at most 100 × 50 ms = 5 s, pumping messages so the poll's updates can reach
            // the label, until the counter turns IndianRed.
            for (int i = 0; i < 100 && contador.ForeColor != System.Drawing.Color.IndianRed; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            Assert.Equal(System.Drawing.Color.IndianRed, contador.ForeColor);

            // A second order arrives and an order window closes: the running poll makes a whole pass now, no second poll starts.
            BancoLoja.Executa(db, Banco, "INSERT INTO VendaIntegracaoC (Plataforma, ID, Data, SubTotal, Entrega, Total, Cliente, Situacao, NumeroVenda, Tipo, CodEmp) VALUES ('Ifood', 'J2', getdate(), 50, 5, 55, 'BIA', 'P', 12, 'DELIVERY', 1)");
            var outra = (System.Threading.Tasks.Task)Forms.Chama(form, "buscaVendasAsync");
            // Runs at least 10 rounds (0.5 s) even when the count is already 2, and at most 110,
            // so a late second pass would still show up.
            for (int i = 0; i < 110 && (contador.Text != "2" || i < 10); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            // The extra call finished without starting a poll of its own.
            Assert.Equal(System.Threading.Tasks.TaskStatus.RanToCompletion, outra.Status);
            // Both orders are listed after a single pass.
            Assert.Equal(2, pendentes.Rows.Count);
            form.Close();
            // Woken, the poll sees the closed window and ends now rather than in 30 s.
            Forms.Campo<System.Threading.AutoResetEvent>(form, "novaConsulta").Set();
        }
        finally { Control.CheckForIllegalCrossThreadCalls = false; }
    }

    /// <summary>Opens the integration orders window and waits until its pending column shows <paramref name="linhas"/> orders.</summary>
    private static DataGridView PedidosNaJanela(Principal.Aplicacoes.VendasIntegracao form, int linhas)
    {
        form.Show();
        var pendentes = Forms.Campo<DataGridView>(form, "dgvPendente");
        // Waits at most 100 × 50 ms = 5 s, pumping messages, for the expected number of rows.
        for (int i = 0; i < 100 && pendentes.Rows.Count < linhas; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        return pendentes;
    }

    [Fact]
    public void PedidoSemTaxaNaoParaOsSeguintes()
    {
        // The first order has a NULL Entrega; the second is an ordinary delivery that must still
        // be listed after it.
        BancoLoja.Executa(db, Banco, "DELETE FROM VendaIntegracaoC; INSERT INTO VendaIntegracaoC (Plataforma, ID, Data, SubTotal, Entrega, Total, Cliente, Situacao, NumeroVenda, Tipo, CodEmp) VALUES " +
            "('Ifood', 'N1', getdate(), 30, NULL, 30, 'CAIO', 'P', 21, 'RETIRADA', 1), ('Ifood', 'N2', getdate(), 40, 5, 45, 'DORA', 'P', 22, 'DELIVERY', 1)");
        try
        {
            using var mensagens = new Mensagens();
            using var form = new Principal.Aplicacoes.VendasIntegracao(1, "TESTE");
            var pendentes = PedidosNaJanela(form, 2);
            Assert.Equal(2, pendentes.Rows.Count);
            // The NULL fee is shown as 0,00 in the first row.
            Assert.Contains("Taxa: 0,00", pendentes.Rows[0].Cells[2].Value.ToString());
            // No error dialog appeared while the orders were loaded.
            Assert.Empty(mensagens.Textos);
            form.Close();
            // Wakes the waiting poll so it sees the closed window and ends.
            Forms.Campo<System.Threading.AutoResetEvent>(form, "novaConsulta").Set();
        }
        finally { BancoLoja.Executa(db, Banco, "DELETE FROM VendaIntegracaoC"); }
    }

    [Fact]
    public void JanelaFechadaDuranteAConsultaEncerraSemErro()
    {
        // Both orders are in situation C, which this test watches arriving in the confirmed grid.
        BancoLoja.Executa(db, Banco, "DELETE FROM VendaIntegracaoC; INSERT INTO VendaIntegracaoC (Plataforma, ID, Data, SubTotal, Entrega, Total, Cliente, Situacao, NumeroVenda, Tipo, CodEmp) VALUES ('Ifood', 'F1', getdate(), 10, 0, 10, 'FABIO', 'C', 41, 'RETIRADA', 1), ('Ifood', 'F2', getdate(), 12, 0, 12, 'GIL', 'C', 42, 'RETIRADA', 1)");
        try
        {
            using var mensagens = new Mensagens();
            using var form = new Principal.Aplicacoes.VendasIntegracao(1, "TESTE");
            // The window's own poll is left waiting; this one's end is watched.
            typeof(Principal.Aplicacoes.VendasIntegracao).GetField("consultando", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, true);
            form.Show();
            // The window closes as the pass adds its first order.
            Forms.Campo<DataGridView>(form, "dgvConfirmado").RowsAdded += (s, e) => form.BeginInvoke((MethodInvoker)form.Close);
            // Runs the pass on a pool thread, as the window's own poll does, so that Close reaches
            // the window through BeginInvoke.
            var consulta = System.Threading.Tasks.Task.Run(() => Forms.Chama(form, "consultaVendas"));
            // Pumps messages for at most 5 s so the queued Close can run while the pass is still
            // going.
            for (int i = 0; i < 100 && !consulta.IsCompleted; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            // The window closed and the pass still ended without raising an exception or showing a
            // message box.
            Assert.True(form.IsDisposed);
            Assert.True(consulta.IsCompleted);
            Assert.Empty(mensagens.Textos);
        }
        finally { BancoLoja.Executa(db, Banco, "DELETE FROM VendaIntegracaoC"); }
    }

    [Fact]
    public void DuploCliqueDepoisDaAtualizacaoAbreOPedidoAtual()
    {
        BancoLoja.Executa(db, Banco, "DELETE FROM VendaIntegracaoC; INSERT INTO VendaIntegracaoC (Plataforma, ID, Data, SubTotal, Entrega, Total, Cliente, Situacao, NumeroVenda, Tipo, CodEmp) VALUES ('Ifood', 'D1', getdate(), 20, 0, 20, 'EVA', 'P', 31, 'RETIRADA', 1)");
        // Creates BancoVendas on the same server, for the cloud connection added next to use.
        db.CreateDatabase("BancoVendas");
        string ini = Path.Combine(Environment.CurrentDirectory, "Parametros.ini");
        // Adds a ServidorNuvem entry right after the [CONEXAO] header, pointing at this same
        // server.
        File.WriteAllText(ini, File.ReadAllText(ini).Replace("[CONEXAO]\r\n", "[CONEXAO]\r\nServidorNuvem=127.0.0.1," + db.Port + "\r\n"));
        try
        {
            using var form = new Principal.Aplicacoes.VendasIntegracao(1, "TESTE");
            PedidosNaJanela(form, 1);
            string aberto = null;
            using var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Records the platform and order id of the options window that the double click
                // opens, then closes it so the handler can return.
                foreach (var f in Application.OpenForms.OfType<Principal.Aplic_Busca.OpcoesIntegracao>().ToList()) { aberto = f.plataforma + " " + f.idproduto; f.Close(); }
            };
            timer.Start();
            Forms.Evento(form, "dgvPendente_DoubleClick");
            // The window must open for order D1, the row currently in the grid after the refresh.
            Assert.Equal("Ifood D1", aberto);
            form.Close();
            Forms.Campo<System.Threading.AutoResetEvent>(form, "novaConsulta").Set();
        }
        finally { BancoLoja.Executa(db, Banco, "DELETE FROM VendaIntegracaoC"); }
    }

    [Fact]
    public void PedidoDePlataformaComDataInvalidaAvisaQuemGrava()
    {
        var venda = new Principal.Classes.Vendas();
        // ontem is not a date, so the insert has to throw a FormatException instead of storing the
        // order.
        Assert.ThrowsAny<FormatException>(() => venda.insereVendaIntegracaoC("AFV", "V1", "ontem", "10,00", "0,00", "10,00", "V1", "RETIRADA", "HUGO", "", "", "P", "", "", "", "", "", "", "", "IMEDIATA", "ontem", "", "1", 1, "1"));
        // The failed insert left no row behind.
        Assert.Equal(0, Convert.ToInt32(BancoLoja.Valor(db, Banco, "SELECT count(*) FROM VendaIntegracaoC WHERE ID = 'V1'")));
    }

    [Fact]
    public void CriticaDePagamentoDeOutroTipoNaoConta()
    {
        BancoLoja.Executa(db, Banco, "INSERT INTO Critica (Descricao, UsuarioLibera) VALUES ('PIX BLOQUEADO', 'S')");
        int critica = Convert.ToInt32(BancoLoja.Valor(db, Banco, "SELECT Codigo FROM Critica WHERE Descricao = 'PIX BLOQUEADO'"));
        // The criticism applies to PIX payments of type BLOQUEIO only.
        BancoLoja.Executa(db, Banco, $"INSERT INTO CriticaPagamento (CodCritica, Inativo, Pagamento, Tipo) VALUES ({critica}, 'N', 'PIX', 'BLOQUEIO')");
        var criticas = new Principal.Classes.CriticaVenda();
        // The same payment under another type returns 0, meaning no match.
        Assert.Equal(0, criticas.verificaPagamentoExiste("PIX", "INCENTIVO"));
        // The matching type returns the criticism's code.
        Assert.Equal(critica, criticas.verificaPagamentoExiste("PIX", "BLOQUEIO"));
    }

    /// <summary>The main window built without its Load, which would run the whole start.</summary>
    private static frmPrincipal PrincipalSemCarga()
    {
        var principal = new frmPrincipal();
        // A delegate built for the same instance and method compares equal to the one already
        // attached, so -= removes the Load handler.
        principal.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), principal, "frmPrincipal_Load");
        return principal;
    }

    [Fact]
    public void LiberacaoPendenteMostraOPainelDeNotificacoes()
    {
        // A user together with one pending release, for the poll to find.
        BancoLoja.Executa(db, Banco, "INSERT INTO Usuario (Usuario, Senha, Inativo) VALUES ('LIBERA', 'L1', 'N'); INSERT INTO Liberacao (Tipo, Status) VALUES ('LIMITE DE CRÉDITO', 'P')");
        // Gives LIBERA the permission to release sale criticisms.
        BancoLoja.Executa(db, Banco, "INSERT INTO UsuarioPermissao (CodUsuario, Permissao, Grupo, Valor) SELECT Codigo, 'LiberaCriticaVenda', 'VENDAS', 'S' FROM Usuario WHERE Usuario = 'LIBERA'");
        parametros.usuario = "LIBERA"; parametros.senhausuario = "L1";
        Control.CheckForIllegalCrossThreadCalls = true;
        try
        {
            using var principal = PrincipalSemCarga();
            // Removes the close handler so that disposing the window runs only the base close.
            principal.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), principal, "frmPrincipal_FormClosed");
            principal.Show();
            var painel = Forms.Campo<Panel>(principal, "panelNotificacoes");
            // Hidden first, so seeing it visible proves that the poll showed it.
            painel.Visible = false;
            // Mono's Invoke marshals only for a control whose own handle exists (Windows uses its parent's);
            // the release screen that the button opens as it shows is not among these files.
            var botao = Forms.Campo<Button>(principal, "btnLiberacaoAutomatica");
            // Reading Handle creates the button's handle, so Invoke on it can marshal.
            Assert.NotEqual(IntPtr.Zero, botao.Handle);
            // Stops the release screen from opening when the poll shows the button.
            botao.VisibleChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), principal, "btnLiberacaoAutomatica_VisibleChanged");
            // The start runs the poll on a pool thread, as here.
            var consulta = System.Threading.Tasks.Task.Run(() => Forms.Chama(principal, "liberacaoAutomatica"));
            // Waits at most 5 s, pumping messages so the poll's Invoke calls can run, until the
            // panel shows or the poll ends.
            for (int i = 0; i < 100 && !painel.Visible && !consulta.IsCompleted; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            // A cross-thread touch would fault the task; a null Exception shows the poll kept to
            // the UI thread.
            Assert.Null(consulta.Exception);
            Assert.True(painel.Visible);
        }
        finally { Control.CheckForIllegalCrossThreadCalls = false; }
    }

    [Fact]
    public void AvisosDeMensagemNovaDeixamUmSoTratadorDoCliqueNoAviso()
    {
        using var principal = PrincipalSemCarga();
        // Shown twice to check that handlers are not added once for each notice.
        Forms.Chama(principal, "MostrarNotificacaoMensagemNova");
        Forms.Chama(principal, "MostrarNotificacaoMensagemNova");
        // OnActivated is the toolkit's private static event field; its invocation list holds every
        // handler attached to it.
        var tratadores = (Delegate)typeof(Microsoft.Toolkit.Uwp.Notifications.ToastNotificationManagerCompat)
            .GetField("OnActivated", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        // Exactly one handler, so a click on a notice runs the action once.
        Assert.Single(tratadores.GetInvocationList());
    }
}
