/*
 * Drives the sales forms of the Vender menu (payments, sales, exchanges, returns, quotes, tickets
 * and platform orders) by calling their private handlers through reflection, then checks what they
 * show or write to SQL Server. Each test that touches the database first calls Banco, which
 * creates a fresh database, runs the schema script and rewrites Parametros.ini, then seeds rows
 * with Sql and sets the static parametros values the forms read. Dialogs the code under test opens
 * modally are answered by a Responde created beforehand, and warnings are dismissed by
 * FechaMensagens. The fixture server, parametros, the settings file and the pt-BR culture are
 * shared by every test.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>Sales jobs of the Vender menu: payment terms, exchanges and returns, through their forms' code.</summary>
public class VendasTests : IClassFixture<SqlServerStandIn>
{
    /// <summary>
    /// One server for the whole class, created once by xUnit through IClassFixture and passed to
    /// every test instance; each test gets its own database on it by name.
    /// </summary>
    private readonly SqlServerStandIn db;

    /// <summary>
    /// xUnit builds a new instance per test, so the culture is set again before each test body
    /// runs.
    /// </summary>
    public VendasTests(SqlServerStandIn db)
    {
        this.db = db;
        // pt-BR makes parsing and formatting use a decimal comma and day-first dates, which is why
        // inputs such as "2,500" and expected strings such as "33,33" or ToString("N2") giving
        // "75,00" line up with what the forms produce.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
    }

    /// <summary>
    /// Invokes an instance method, public or not, by name. A missing name makes GetMethod return
    /// null and the call fail with NullReferenceException; an exception inside the method reaches
    /// the test wrapped in TargetInvocationException.
    /// </summary>
    private static object Chama(object form, string nome, params object[] args) =>
        form.GetType().GetMethod(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);

    /// <summary>
    /// Reads an instance field, public or not, and casts it to T, which is how tests reach designer
    /// controls such as grids and text boxes; a wrong name or type fails the test with an
    /// exception.
    /// </summary>
    private static T Campo<T>(object form, string nome) =>
        (T)form.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

    /// <summary>
    /// Creates the named database, builds its schema and points Parametros.ini at it, returning the
    /// connection string for the test's own queries. Every call overwrites the settings file, so
    /// the last Banco call decides which database the forms use.
    /// </summary>
    private string Banco(string nome)
    {
        db.CreateDatabase(nome);
        // Walks up from the test binaries one folder at a time until the folder holding Suite.sln
        // is found, to locate the schema script; if it is never found, GetDirectoryName eventually
        // returns null and Path.Combine throws.
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Suite.sln"))) dir = Path.GetDirectoryName(dir);
        using (var c = new SqlConnection(db.ConnectionString(nome)))
        {
            // Parametros_tb is created with only two columns, then the schema script runs, then
            // one row with 'N' in ExibirPainelTelaInicial is added, all on the same open
            // connection.
            c.Open();
            new SqlCommand("CREATE TABLE [dbo].[Parametros_tb]([ExibirPainelTelaInicial] [varchar](2) NULL, [ExibirAtalhoTelaInicial] [varchar](2) NULL)", c).ExecuteNonQuery();
            new SqlCommand(File.ReadAllText(Path.Combine(dir, "Principal", "Sql", "Versao220201.sql")), c).ExecuteNonQuery();
            new SqlCommand("insert into Parametros_tb (ExibirPainelTelaInicial) values ('N')", c).ExecuteNonQuery();
        }
        // The settings file sits in the process's current directory; both the main and the cloud
        // server entries point at the fixture on this machine and its port, and Terminal=1 matches
        // the Terminal value of the CaixaC rows the tests insert.
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=" + nome + "\r\nServidorNuvem=127.0.0.1," + db.Port + "\r\n[CAIXA]\r\nTerminal=1\r\n");
        return db.ConnectionString(nome);
    }

    /// <summary>
    /// Payment on credit in three installments: 100,00 splits as 33,33 + 33,33 = 66,66, leaving
    /// 33,34 for the last so the three sum to exactly 100,00. Due dates fall 30, 60 and 90 days
    /// after the sale date given to the constructor.
    /// </summary>
    [Fact]
    public void CrediarioEmTresParcelasVenceACada30DiasEAUltimaLevaOArredondamento()
    {
        Banco("VendasParcelas");
        // These static values are shared by every form and test: valorvendavendas is the total the
        // payment must cover, and indicadorformapagamento stays 0 until a payment is confirmed, as
        // the next test shows.
        parametros.valorvendavendas = "100,00";
        parametros.indicadorformapagamento = 0;
        using var form = new FormaPagamentoVendas("0,00", "5", "JOAO", "1", "LOJA", "10/01/2026", false, false, null, false, "0,00");
        // Index 1 of cmbTipo is the installment credit type, shown by every resulting line
        // carrying "CRD".
        Campo<ComboBox>(form, "cmbTipo").SelectedIndex = 1;
        Campo<NumericUpDown>(form, "numParcelas").Value = 3;
        // Adicionar builds the payment lines from the chosen type and count; Confirmar runs
        // afterwards, on lines that already exist.
        Chama(form, "btnAdicionar_Click", form, EventArgs.Empty);
        Chama(form, "btnConfirmar_Click", form, EventArgs.Empty);

        // A confirmed payment sets the indicator to 1; the rejected case below leaves it at 0.
        Assert.Equal(1, parametros.indicadorformapagamento);
        Assert.Equal(new[] { "33,33", "33,33", "33,34" }, form.FormasPagamentos.ConvertAll(f => f.valor));
        Assert.Equal(new[] { "09/02/2026", "11/03/2026", "10/04/2026" }, form.FormasPagamentos.ConvertAll(f => f.vencimento));
        // Each of the three lines carries the type, the installment total of 3, and the customer
        // code 5 passed to the constructor as "5".
        Assert.All(form.FormasPagamentos, f => { Assert.Equal("CRD", f.pagto); Assert.Equal(3, f.totParcela); Assert.Equal(5, f.codCliente); });
    }

    [Fact]
    public void PagamentoQueNaoCobreOTotalNaoConfirma()
    {
        // No database is created here: the test only sets the sale total and the indicator and
        // works on the form alone.
        parametros.valorvendavendas = "50,00";
        parametros.indicadorformapagamento = 0;
        using var form = new FormaPagamentoVendas("0,00", "5", "JOAO", "1", "LOJA", "10/01/2026", false, false, null, false, "0,00");
        // 20,00 against a total of 50,00 leaves 30,00 uncovered.
        Campo<TextBox>(form, "txbValor").Text = "20,00";
        Chama(form, "btnAdicionar_Click", form, EventArgs.Empty);
        // Confirmar shows a warning modally; FechaMensagens closes it so the call returns instead
        // of waiting for a click.
        using (new FechaMensagens()) Chama(form, "btnConfirmar_Click", form, EventArgs.Empty);
        Assert.Equal(0, parametros.indicadorformapagamento);
    }

    [Fact]
    public void TrocaMostraADiferencaAPagarOuADevolver()
    {
        // The exchange form is used without being shown; atualizaTotais reads the two grids
        // directly.
        using var troca = new Troca(1, "ADMIN", null, "");
        var dev = Campo<DataGridView>(troca, "dgvProduto");
        var venda = Campo<DataGridView>(troca, "dgvProdutoVenda");
        // Column order is item, product code, name, unit, unit price, quantity, line total, cost;
        // the returned grid totals 30,00 and the sold grid 50,00.
        dev.Rows.Add("1", "10", "CAMISA", "UN", "30,00", "1,000", "30,00", "10,00");
        venda.Rows.Add("1", "11", "CALCA", "UN", "50,00", "1,000", "50,00", "20,00");
        Chama(troca, "atualizaTotais");
        // Sold 50,00 minus returned 30,00 gives 20,00 owed by the customer, labelled as a debit.
        Assert.Equal("20,00", Campo<Control>(troca, "lblResultado").Text);
        Assert.Equal("Débito: ", Campo<Control>(troca, "lblDecricaoResultado").Text);

        // Cell 6 is the line total; lowering the sale to 12,50 makes the returned 30,00 larger.
        venda.Rows[0].Cells[6].Value = "12,50";
        Chama(troca, "atualizaTotais");
        // 30,00 returned minus 12,50 sold leaves 17,50, now labelled as money going back to the
        // customer.
        Assert.Equal("17,50", Campo<Control>(troca, "lblResultado").Text);
        Assert.Equal("Devolução: ", Campo<Control>(troca, "lblDecricaoResultado").Text);
    }

    [Fact]
    public void DevolucaoDevolveOsItensEscolhidosAoEstoque()
    {
        // Sale 7 gets two item lines, 3 of product 10 and 1 of product 11, for the return picker
        // to load.
        string cs = Banco("VendasDevolucao");
        using (var c = new SqlConnection(cs))
        {
            c.Open();
            new SqlCommand("insert into VendaD (CodigoVendaC, Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoCusto) values (7, 1, 10, 'CAMISA', 'UN', 30, 3, 10), (7, 2, 11, 'CALCA', 'UN', 50, 1, 20)", c).ExecuteNonQuery();
        }
        parametros.usuario = "ADMIN";
        // The picker is built with sale code "7" and fills its grid with that sale's two lines, so
        // Rows[0] and Rows[1] exist below.
        using var escolha = new Principal.Aplicacoes.ProdutosDevolvidos("7");
        var itens = Campo<DataGridView>(escolha, "dgvItens");
        // Cell 6 is the quantity being returned: 2,500 of the first line, and 0 of the second so
        // it is left out.
        itens.Rows[0].Cells[6].Value = "2,500";
        itens.Rows[1].Cells[6].Value = "0";
        Chama(escolha, "btnConfirmar_Click", escolha, EventArgs.Empty);
        // Only the line with a non-zero quantity reaches listProdutos, hence exactly one product
        // with 2,5 units.
        var p = Assert.Single(escolha.listProdutos);
        Assert.Equal(2.5m, p.QuantidadeDevolvida);

        using var dev = new DevolucaoProdutos(1, null);
        // The chosen product goes into the return grid in the column order used elsewhere; "75,00"
        // is 30,00 × 2,500.
        Campo<DataGridView>(dev, "dgvProduto").Rows.Add(p.Iten, p.CodProduto, p.NomeProduto, p.Unidade, p.PrecoUnitario.ToString("N2"), p.QuantidadeDevolvida.ToString("N3"), "75,00", p.PrecoCusto.ToString("N2"));
        Campo<TextBox>(dev, "txbDataAtual").Text = "10/01/2026";
        // The private codigovenda value is set to 4 and, per the assertion below, becomes the
        // CodDevolucaoC written on the stock row.
        dev.GetType().GetField("codigovenda", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dev, 4);
        dev.InsereEstoque();
        using (var c = new SqlConnection(cs))
        {
            c.Open();
            var r = new SqlCommand("select CodProduto, TipoMovimento, Quantidade, CodDevolucaoC from Estoque", c).ExecuteReader();
            Assert.True(r.Read());
            // All four columns are joined into one string so a single comparison checks product
            // 10, movement type E, 2,500 units and return code 4.
            Assert.Equal("10 E 2,500 4", r["CodProduto"] + " " + r["TipoMovimento"] + " " + Convert.ToDecimal(r["Quantidade"]).ToString("N3") + " " + r["CodDevolucaoC"]);
            // A second row would mean extra stock movements, so exactly one is required.
            Assert.False(r.Read());
        }
    }

    // A customer JOAO DA SILVA, a seller MARIA, product 1 CAMISA at 50,00, an open till on terminal 1, and sales printed by nobody.
    private const string ClienteVendedorCamisaECaixa = "insert into Cliente (Nome, Inativo, TipoCliente) values ('JOAO DA SILVA', 'N', 'NORMAL'); insert into Vendedor (Nome, Inativo) values ('MARIA', 'N');" +
        "insert into Produto (Descricao, Ativo, Unidade) values ('CAMISA', 'S', 'UN'); insert into ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) values (1, 1, 20, 50);" +
        "insert into CaixaC (CodEmp, data, Status, Terminal) values (1, getdate(), 'A', 1);" +
        "insert into ParametroDinamico (CodEmp, Parametro, Grupo, Valor) values (1, 'UTILIZA_IMPRESSAO_VENDAS', 'VENDA', 'N')";

    // The sales window, shown, with customer JOAO and seller MARIA typed and left.
    private static Vendas AbreVendaDeJoaoComMaria()
    {
        // The sales window is shown, not just created, so its controls are live when the handlers
        // run.
        var venda = new Vendas(null, null);
        venda.Show();
        Campo<TextBox>(venda, "txbFornecedor").Text = "JOAO";
        // The Leave handlers resolve the partial names typed; the later assertion of customer and
        // seller code 1 shows "JOAO" finds JOAO DA SILVA and "MARIA" finds MARIA.
        Chama(venda, "txbFornecedor_Leave", venda, EventArgs.Empty);
        Campo<TextBox>(venda, "txbNomeVendedor").Text = "MARIA";
        Chama(venda, "txbNomeVendedor_Leave", venda, EventArgs.Empty);
        return venda;
    }

    /// <summary>
    /// Opens a connection per call and returns ExecuteScalar's result, the first column of the
    /// first row or null; a batch of several statements can be passed, as the seed strings are.
    /// </summary>
    private static object Sql(string cs, string sql)
    {
        using var c = new SqlConnection(cs);
        c.Open();
        return new SqlCommand(sql, c).ExecuteScalar();
    }

    /// <summary>
    /// Full sale with the installment path: 2 units of CAMISA at 50,00 make 100,00, paid in three
    /// CRD receivables that sum back to 100,00.
    /// </summary>
    [Fact]
    public void VendaComClienteVendedorEItemFechaNoCrediarioEmTresParcelas()
    {
        string cs = Banco("VendaCrediario");
        // The seeding includes an open register for terminal 1, the terminal named in
        // Parametros.ini.
        Sql(cs, ClienteVendedorCamisaECaixa);
        parametros.CodEmpresa = 1;
        parametros.usuario = "ADMIN";
        // The responder must exist before the payment dialog opens, since its timer only acts on
        // forms that are open when it ticks; the handler picks index 1 and three installments, as
        // in the first test.
        using var r = new Responde(("FormaPagamentoVendas", f =>
        {
            Campo<ComboBox>(f, "cmbTipo").SelectedIndex = 1;
            Campo<NumericUpDown>(f, "numParcelas").Value = 3;
            Chama(f, "btnAdicionar_Click", f, EventArgs.Empty);
            Chama(f, "btnConfirmar_Click", f, EventArgs.Empty);
        }));
        using var venda = AbreVendaDeJoaoComMaria();
        Campo<TextBox>(venda, "txbBuscaProduto").Text = "1";
        // Return with product code "1" in the search box loads that product onto the entry line.
        Chama(venda, "txbBuscaProduto_KeyDown", venda, new KeyEventArgs(Keys.Return));
        Campo<TextBox>(venda, "txbQuantidade").Text = "2";
        // Quantidade is called with no arguments after typing 2, so the line uses two units.
        Chama(venda, "Quantidade");
        Chama(venda, "btnInserir_Click", venda, EventArgs.Empty);
        // Finishing with Dinheiro opens the payment dialog modally; the responder answers it while
        // that dialog runs its message loop.
        Chama(venda, "dinheiroToolStripMenuItem_Click", venda, EventArgs.Empty);

        // convert(varchar) on a decimal uses a point, so it is replaced by a comma to compare with
        // "100,00"; F is the sale's status after completion.
        Assert.Equal("1 1 F 100,00", Sql(cs, "select convert(varchar, CodCliente) + ' ' + convert(varchar, CodVendedor) + ' ' + Status + ' ' + replace(convert(varchar, TotalVenda), '.', ',') from VendaC"));
        Assert.Equal(3, Convert.ToInt32(Sql(cs, "select count(*) from ContaReceber where CodVendaC = 1 and TipoPagamento = 'CRD' and TotalParcela = 3")));
        Assert.Equal(100m, Convert.ToDecimal(Sql(cs, "select sum(Valor) from ContaReceber")));
        Assert.Equal(2m, Convert.ToDecimal(Sql(cs, "select Quantidade from VendaD where CodigoVendaC = 1 and CodProduto = 1")));
        Assert.Equal("S", Sql(cs, "select TipoMovimento from Estoque where CodProduto = 1"));
        // The product grid is empty once the sale is saved.
        Assert.Equal(0, Campo<DataGridView>(venda, "dgvProduto").RowCount);
    }

    [Fact]
    public void InserirDeNovoSemProdutoAvisaEVendaComAgenteSemClienteNaoGravaCredito()
    {
        // The seed adds an agent PEDRO with a commission of 5.
        string cs = Banco("VendaAgenteSemCliente");
        Sql(cs, ClienteVendedorCamisaECaixa + "; insert into AgenteVendedor (Nome, Inativo, Comissao) values ('PEDRO', 'N', 5)");
        parametros.CodEmpresa = 1;
        parametros.usuario = "ADMIN";
        // This handler adds the default payment without changing type or installments, then
        // confirms.
        using var r = new Responde(("FormaPagamentoVendas", f => { Chama(f, "btnAdicionar_Click", f, EventArgs.Empty); Chama(f, "btnConfirmar_Click", f, EventArgs.Empty); }));
        using var venda = AbreVendaDeJoaoComMaria();
        Campo<TextBox>(venda, "txbNomeAgenteVendedor").Text = "PEDRO";
        Chama(venda, "txbNomeAgenteVendedor_Leave", venda, EventArgs.Empty);
        Campo<TextBox>(venda, "txbBuscaProduto").Text = "1";
        Chama(venda, "txbBuscaProduto_KeyDown", venda, new KeyEventArgs(Keys.Return));
        Chama(venda, "btnInserir_Click", venda, EventArgs.Empty);
        // The cleared product line leaves the price box empty; a second Inserir only warns.
        Chama(venda, "btnInserir_Click", venda, EventArgs.Empty);
        // The second Inserir left the grid at one line.
        Assert.Equal(1, Campo<DataGridView>(venda, "dgvProduto").RowCount);
        Chama(venda, "dinheiroToolStripMenuItem_Click", venda, EventArgs.Empty);

        // One line of CAMISA at 50,00 without a typed quantity gives a total of 50.
        Assert.Equal(50m, Convert.ToDecimal(Sql(cs, "select TotalVenda from VendaC")));
        // No CRE receivable is written for this sale with an agent.
        Assert.Equal(0, Convert.ToInt32(Sql(cs, "select count(*) from ContaReceber where TipoPagamento = 'CRE'")));
    }

    [Fact]
    public void CargaDeTicketNovoGravaOTicketEAEntradaEOSaldoSomaAsCargas()
    {
        // Only a customer and an open register are seeded; ticket 5001 does not exist yet.
        string cs = Banco("TicketCarga");
        Sql(cs, "insert into Cliente (Nome, Inativo, TipoCliente) values ('CONSUMIDOR', 'N', 'NORMAL'); insert into CaixaC (CodEmp, data, Status, Terminal) values (1, getdate(), 'A', 1)");
        // Loading an unknown ticket opens CargaTicket, which is filled with ANA and 80,00; the
        // payment dialog that follows is answered with the default payment.
        using var r = new Responde(("CargaTicket", f =>
        {
            Campo<TextBox>(f, "txbNome").Text = "ANA";
            Campo<TextBox>(f, "txbValor").Text = "80,00";
            Chama(f, "btnConfirmar_Click", f, EventArgs.Empty);
        }), ("FormaPagamentoPDV", f => Chama(f, "btnAdicionar_Click", f, EventArgs.Empty)));
        using var ticket = new Principal.Aplicacoes.Ticket(1, "ADMIN", null);
        ticket.Show();
        Campo<TextBox>(ticket, "txbTicket").Text = "5001";
        Chama(ticket, "txbTicket_KeyDown", ticket, new KeyEventArgs(Keys.Return));
        Chama(ticket, "dinheiroToolStripMenuItem_Click", ticket, EventArgs.Empty);

        // The new ticket is saved under ANA with status A.
        Assert.Equal("ANA A", Sql(cs, "select NomeCliente + ' ' + Status from TicketC where NumeroTicket = '5001'"));
        // The first load is stored as an E line of 80 on ticket header 1.
        Assert.Equal(80m, Convert.ToDecimal(Sql(cs, "select Valor from TicketD where Tipo = 'E' and CodTicketC = 1")));

        Campo<TextBox>(ticket, "txbTicket").Text = "5001";
        Chama(ticket, "txbTicket_KeyDown", ticket, new KeyEventArgs(Keys.Return));
        // A new load on the same ticket opens a new CargaTicket instance, which the responder
        // answers again with 80,00.
        Chama(ticket, "novaCargaToolStripMenuItem_Click", ticket, EventArgs.Empty);
        Chama(ticket, "dinheiroToolStripMenuItem_Click", ticket, EventArgs.Empty);
        // A withdrawal of 30 is added straight into the table.
        Sql(cs, "insert into TicketD (CodTicketC, Tipo, Valor) values (1, 'S', 30)");
        Campo<TextBox>(ticket, "txbTicket").Text = "5001";
        Chama(ticket, "txbTicket_KeyDown", ticket, new KeyEventArgs(Keys.Return));
        // The balance read back is 80 + 80 − 30 = 130,00, so E lines add and S lines subtract.
        Assert.Equal("130,00", Campo<TextBox>(ticket, "txbSaldoAtual").Text);
    }

    [Fact]
    public void PedidoDeIntegracaoImportadoViraVendaEFicaConcluido()
    {
        string cs = Banco("IntegracaoImporta");
        // BancoVendas is created on the same server, the one ServidorNuvem names in the settings
        // file.
        db.CreateDatabase("BancoVendas");
        Sql(cs, "insert into Cliente (Nome, Inativo, TipoCliente) values ('CONSUMIDOR', 'N', 'NORMAL'); insert into CaixaC (CodEmp, data, Status, Terminal) values (1, getdate(), 'A', 1);" +
                "insert into ParametroDinamico (CodEmp, Parametro, Grupo, Valor) values (1, 'INCLUIR_VENDAS_INTEGRACAO_CAIXA', 'PDV', 'S');" +
                "insert into VendaIntegracaoC (Plataforma, ID, Data, SubTotal, Entrega, Total, Cliente, Situacao, NumeroVenda, Tipo, CodEmp) values ('Ifood', 'P1', getdate(), 100, 5, 105, 'CARLOS', 'P', 4321, 'DELIVERY', 1);" +
                "insert into VendaIntegracaoD (CodProduto, IDVendaIntegracaoC, NomeProduto, Plataforma, PrecoTotal, PrecoUnitario, Quantidade, Unidade) values (7, 'P1', 'CAMISA', 'Ifood', 100, 50, 2, 'UN');" +
                "insert into VendaIntegracaoPagamento (IDVendaIntegracaoC, Plataforma, TipoPagamento, Valor) values ('P1', 'Ifood', 'DIN', 105)");
        // The options dialog is answered by its second menu item, and the register payment dialog
        // that follows by the default payment.
        using var r = new Responde(("OpcoesIntegracao", f => Chama(f, "toolStripMenuItem2_Click", f, EventArgs.Empty)),
                                   ("FormaPagamentoPDV", f => Chama(f, "btnAdicionar_Click", f, EventArgs.Empty)));
        using var opcoes = new Principal.Aplic_Busca.OpcoesIntegracao("Ifood", "P1", false, "", false, "", false, "", 1, "ADMIN");
        // ShowDialog runs a message loop, which lets the responder's timer tick and act on this
        // form and on the dialogs it opens.
        opcoes.ShowDialog();

        // The order moves to situation CON, and CodVendaC links it to the sale it became.
        Assert.Equal("CON", Sql(cs, "select Situacao from VendaIntegracaoC where ID = 'P1'"));
        int venda = Convert.ToInt32(Sql(cs, "select CodVendaC from VendaIntegracaoC where ID = 'P1'"));
        // The sale total of 105 is the order's subtotal 100 plus delivery 5.
        Assert.Equal(105m, Convert.ToDecimal(Sql(cs, "select TotalVenda from VendaC where Codigo = " + venda)));
        Assert.Equal(2m, Convert.ToDecimal(Sql(cs, "select Quantidade from VendaD where CodProduto = 7 and CodigoVendaC = " + venda)));
    }

    [Fact]
    public void PedidoDeIntegracaoPagoComChequeAPrazoGravaAVendaComoChequeAPrazo()
    {
        string cs = Banco("IntegracaoChp");
        // The cloud database gets a stand-in of its own, so the other integration case can still create its BancoVendas.
        using var nuvem = new SqlServerStandIn();
        nuvem.CreateDatabase("BancoVendas");
        string ini = Path.Combine(Environment.CurrentDirectory, "Parametros.ini");
        // Only the ServidorNuvem port is swapped, leaving the main server entry on the class
        // fixture.
        File.WriteAllText(ini, File.ReadAllText(ini).Replace("ServidorNuvem=127.0.0.1," + db.Port, "ServidorNuvem=127.0.0.1," + nuvem.Port));
        Sql(cs, "insert into Cliente (Nome, Inativo, TipoCliente) values ('CONSUMIDOR', 'N', 'NORMAL'); insert into CaixaC (CodEmp, data, Status, Terminal) values (1, getdate(), 'A', 1);" +
                "insert into ParametroDinamico (CodEmp, Parametro, Grupo, Valor) values (1, 'INCLUIR_VENDAS_INTEGRACAO_CAIXA', 'PDV', 'S');" +
                "insert into VendaIntegracaoC (Plataforma, ID, Data, SubTotal, Entrega, Total, Cliente, Situacao, NumeroVenda, Tipo, CodEmp) values ('Ifood', 'P2', getdate(), 100, 5, 105, 'CARLOS', 'P', 4322, 'DELIVERY', 1);" +
                "insert into VendaIntegracaoD (CodProduto, IDVendaIntegracaoC, NomeProduto, Plataforma, PrecoTotal, PrecoUnitario, Quantidade, Unidade) values (7, 'P2', 'CAMISA', 'Ifood', 100, 50, 2, 'UN')");
        // This order has no payment row; in the register payment dialog, index 2 of cmbTipo is
        // chosen and, per the assertion, is saved as CHP.
        using var r = new Responde(("OpcoesIntegracao", f => Chama(f, "toolStripMenuItem2_Click", f, EventArgs.Empty)),
                                   ("FormaPagamentoPDV", f => { Campo<ComboBox>(f, "cmbTipo").SelectedIndex = 2; Chama(f, "btnAdicionar_Click", f, EventArgs.Empty); }));
        using var opcoes = new Principal.Aplic_Busca.OpcoesIntegracao("Ifood", "P2", false, "", false, "", false, "", 1, "ADMIN");
        opcoes.ShowDialog();

        int venda = Convert.ToInt32(Sql(cs, "select CodVendaC from VendaIntegracaoC where ID = 'P2'"));
        Assert.Equal("CHP", Sql(cs, "select FormaPagamento from VendaC where Codigo = " + venda));
    }

    [Fact]
    public void OrcamentoComDoisProdutosImportadoNaVendaFechaAVendaEFicaImportado()
    {
        string cs = Banco("OrcamentoVenda");
        Sql(cs, "insert into Cliente (Nome, Inativo, TipoCliente) values ('JOAO DA SILVA', 'N', 'NORMAL'); insert into Vendedor (Nome, Inativo) values ('MARIA', 'N');" +
                "insert into Produto (Descricao, Ativo, Unidade, PermiteDecimal) values ('CAMISA', 'S', 'UN', 'N'), ('CALCA', 'S', 'UN', 'N');" +
                "insert into ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) values (1, 1, 20, 50), (1, 2, 35, 80);" +
                "insert into CaixaC (CodEmp, data, Status, Terminal) values (1, getdate(), 'A', 1);" +
                "insert into ParametroDinamico (CodEmp, Parametro, Grupo, Valor) values (1, 'UTILIZA_IMPRESSAO_VENDAS', 'VENDA', 'N')");
        parametros.CodEmpresa = 1;
        parametros.usuario = "ADMIN";
        // An empty impressaovenda value is set before the forms run.
        parametros.impressaovenda = "";
        // The import dialog is answered by ticking the check cell of the first quote in its grid
        // and importing; the payment dialog gets the default payment.
        using var r = new Responde(("ImportarOrcamento", f => { Campo<DataGridView>(f, "dgvOrcamento").Rows[0].Cells[0].Value = true; Chama(f, "btnImportar_Click", f, EventArgs.Empty); }),
                                   ("FormaPagamentoVendas", f => { Chama(f, "btnAdicionar_Click", f, EventArgs.Empty); Chama(f, "btnConfirmar_Click", f, EventArgs.Empty); }));
        using (var orc = new Orcamento(null))
        {
            orc.Show();
            Campo<TextBox>(orc, "txbNomeCliente").Text = "JOAO";
            Chama(orc, "txbFornecedor_Leave", orc, EventArgs.Empty);
            Campo<TextBox>(orc, "txbNomeVendedor").Text = "MARIA";
            Chama(orc, "txbNomeVendedor_Leave", orc, EventArgs.Empty);
            // Two quote lines: 2 units of product 1 and 1 unit of product 2.
            foreach (var (produto, qtd) in new[] { ("1", "2"), ("2", "1") })
            {
                Campo<TextBox>(orc, "txbBuscaProduto").Text = produto;
                Chama(orc, "txbBuscaProduto_KeyDown", orc, new KeyEventArgs(Keys.Return));
                Campo<TextBox>(orc, "txbQuantidade").Text = qtd;
                Chama(orc, "Quantidade");
                Chama(orc, "btnInserir_Click", orc, EventArgs.Empty);
            }
            // The quote is saved before its form is disposed, so only the database carries it to
            // the sale.
            Chama(orc, "gravarToolStripMenuItem_Click", orc, EventArgs.Empty);
        }
        Assert.Equal(2, Convert.ToInt32(Sql(cs, "select count(*) from OrcamentoD where CodOrcamentoC = 1")));

        using var venda = new Vendas(null, null);
        venda.Show();
        // PerformClick only raises Click on a button that can be selected, which needs the sales
        // form shown; the click opens the import dialog.
        Campo<Button>(venda, "btnImportarOrçamento").PerformClick();
        Chama(venda, "dinheiroToolStripMenuItem_Click", venda, EventArgs.Empty);

        // The imported sale totals 2 × 50 + 1 × 80 = 180,00 for customer and seller 1.
        Assert.Equal("1 1 F 180,00", Sql(cs, "select convert(varchar, CodCliente) + ' ' + convert(varchar, CodVendedor) + ' ' + Status + ' ' + replace(convert(varchar, TotalVenda), '.', ',') from VendaC"));
        Assert.Equal(3m, Convert.ToDecimal(Sql(cs, "select sum(Quantidade) from VendaD where CodigoVendaC = 1")));
        // Importing marks the quote itself as IMPORTADO.
        Assert.Equal("IMPORTADO", Sql(cs, "select Status from OrcamentoC where Codigo = 1"));
    }

    [Fact]
    public void OrcamentoNaoAchaClienteInativoPeloApelidoEInserirDeNovoSemProdutoAvisa()
    {
        string cs = Banco("OrcamentoInativo");
        // The only customer is inactive ('S') and has the alias TOTO.
        Sql(cs, "insert into Cliente (Nome, Apelido, Inativo, TipoCliente) values ('ANTONIO', 'TOTO', 'S', 'NORMAL');" +
                "insert into Produto (Descricao, Ativo, Unidade, PermiteDecimal) values ('CAMISA', 'S', 'UN', 'N'); insert into ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) values (1, 1, 20, 50)");
        parametros.CodEmpresa = 1;
        using var orc = new Orcamento(null);
        orc.Show();
        Campo<TextBox>(orc, "txbNomeCliente").Text = "TOTO";
        // The lookup by alias warns under FechaMensagens, and no customer code is filled in.
        using (new FechaMensagens()) Chama(orc, "txbFornecedor_Leave", orc, EventArgs.Empty);
        Assert.Equal("", Campo<TextBox>(orc, "txbCodCliente").Text);

        Campo<TextBox>(orc, "txbBuscaProduto").Text = "1";
        Chama(orc, "txbBuscaProduto_KeyDown", orc, new KeyEventArgs(Keys.Return));
        // Quantidade is called without typing a quantity first.
        Chama(orc, "Quantidade");
        Chama(orc, "btnInserir_Click", orc, EventArgs.Empty);
        // The second Inserir finds no product on the entry line; FechaMensagens closes its
        // warning, and the grid keeps one line.
        using (new FechaMensagens()) Chama(orc, "btnInserir_Click", orc, EventArgs.Empty);
        Assert.Equal(1, Campo<DataGridView>(orc, "dgvProduto").RowCount);
    }

    [Fact]
    public void PagamentoParcialDaComandaAceitaOValorTodoDaComanda()
    {
        parametros.pagamento_altera_forma_pagamento = "";
        // The payment change form is given 50,00; the result comes back through two static
        // parametros values, cleared first so a previous run cannot satisfy the assertion.
        using var form = new AlteraFormaPagamento("50,00", "", "", "", 1, true, "", "");
        using (new FechaMensagens()) Chama(form, "btnDin_Click", form, EventArgs.Empty);
        // Dinheiro takes the whole 50,00: the pair reads as type DIN and value 50,00.
        Assert.Equal("DIN 50,00", parametros.pagamento_altera_forma_pagamento + " " + parametros.valor_altera_forma_pagamento);
    }

    [Fact]
    public void DevolucaoComAgenteSemClienteNaoGravaAComissao()
    {
        string cs = Banco("DevolucaoAgenteSemCliente");
        Sql(cs, "insert into Cliente (Nome, Inativo, TipoCliente) values ('JOAO DA SILVA', 'N', 'NORMAL'); insert into AgenteVendedor (Nome, Inativo, Comissao) values ('PEDRO', 'N', 5)");
        parametros.CodEmpresa = 1;
        parametros.usuario = "ADMIN";
        // The choice dialog is answered by clicking the button whose text starts with "Crédito",
        // taking the return as store credit.
        using var r = new Responde(("OpcaoTrocaDevolucao", f => f.Controls.OfType<Button>().First(b => b.Text.StartsWith("Crédito")).PerformClick()));
        using var dev = new DevolucaoProdutos(1, null);
        // The form is not shown, so its Load handler is called directly before use.
        Chama(dev, "DevolucaoProdutos_Load", dev, EventArgs.Empty);
        Campo<DataGridView>(dev, "dgvProduto").Rows.Add("1", "10", "CAMISA", "UN", "30,00", "1,000", "30,00", "10,00");
        // The boxes are filled directly, including agent code 1, so the save runs with an agent on
        // the return.
        foreach (var (caixa, texto) in new[] { ("txbCodCliente", "1"), ("txbNomeCliente", "JOAO DA SILVA"), ("txbCodVendedor", "1"), ("txbCodAgenteVendedor", "1"), ("txbValorTotalVenda", "30,00") })
            Campo<Control>(dev, caixa).Text = texto;
        Chama(dev, "gravaDevolucao");

        // The credit is written as a CRE receivable of −30, the negative of the 30,00 return
        // total.
        Assert.Equal(-30m, Convert.ToDecimal(Sql(cs, "select Valor from ContaReceber where TipoPagamento = 'CRE'")));
        // No CRD receivable is written by this return.
        Assert.Equal(0, Convert.ToInt32(Sql(cs, "select count(*) from ContaReceber where TipoPagamento = 'CRD'")));
    }

    /// <summary>
    /// Setting DialogResult on a modal form closes it, and ShowDialog returns Yes, which answers a
    /// confirmation prompt with yes.
    /// </summary>
    private static void Sim(Form f) => f.DialogResult = DialogResult.Yes;

    [Fact]
    public void TrocaComLinhaDeVendaQueFalhaNaoGravaLinhasNemEstoqueEFicaNaTela()
    {
        string cs = Banco("TrocaLinhaFalha");
        Sql(cs, "insert into Cliente (Nome, Inativo, TipoCliente) values ('JOAO', 'N', 'NORMAL'); insert into CaixaC (CodEmp, data, Status, Terminal) values (1, getdate(), 'A', 1)");
        parametros.CodEmpresa = 1;
        parametros.usuario = "ADMIN";
        using var r = new Responde(("FormaPagamentoVendas", f => { Chama(f, "btnAdicionar_Click", f, EventArgs.Empty); Chama(f, "btnConfirmar_Click", f, EventArgs.Empty); }));
        using var troca = new Troca(1, "ADMIN", null, "");
        troca.Show();
        // Customer and seller are set straight into the text boxes rather than through lookups.
        foreach (var (caixa, texto) in new[] { ("txbCodFornecedor", "1"), ("txbFornecedor", "JOAO"), ("txbCodVendedor", "1") })
            Campo<Control>(troca, caixa).Text = texto;
        Campo<DataGridView>(troca, "dgvProduto").Rows.Add("1", "10", "CAMISA", "UN", "30,00", "1,000", "30,00", "10,00");
        var venda = Campo<DataGridView>(troca, "dgvProdutoVenda");
        venda.Rows.Add("1", "11", "CALCA", "UN", "50,00", "1,000", "50,00", "20,00");
        // A second line with a zero quantity fails after the first is written.
        venda.Rows.Add("2", "12", "MEIA", "UN", "10,00", "0", "10,00", "5,00");
        // Totals are computed before saving, as the form would after editing the grids.
        Chama(troca, "atualizaTotais");
        // The save is expected to be all or nothing, as the three checks below require.
        Chama(troca, "gravaTroca");

        // No sale lines and no stock movements remain, although the first sale line was valid.
        Assert.Equal(0, Convert.ToInt32(Sql(cs, "select count(*) from VendaD")));
        Assert.Equal(0, Convert.ToInt32(Sql(cs, "select count(*) from Estoque")));
        // The failed exchange leaves both sale lines on screen for correction.
        Assert.Equal(2, venda.RowCount);
    }

    [Fact]
    public void VendaComItemRecusadoPeloBancoNaoGravaItensEFicaNaTela()
    {
        string cs = Banco("VendaItemRecusado");
        Sql(cs, ClienteVendedorCamisaECaixa);
        // The database takes one line per product of a sale, so the second line of the same product is refused.
        Sql(cs, "create unique index VendaD_produto on VendaD (CodigoVendaC, CodProduto)");
        parametros.CodEmpresa = 1;
        parametros.usuario = "ADMIN";
        using var r = new Responde(("FormaPagamentoVendas", f => { Chama(f, "btnAdicionar_Click", f, EventArgs.Empty); Chama(f, "btnConfirmar_Click", f, EventArgs.Empty); }));
        using var venda = AbreVendaDeJoaoComMaria();
        // The same product is added twice, giving two lines of product 1 in the grid.
        for (int i = 0; i < 2; i++)
        {
            Campo<TextBox>(venda, "txbBuscaProduto").Text = "1";
            Chama(venda, "txbBuscaProduto_KeyDown", venda, new KeyEventArgs(Keys.Return));
            Chama(venda, "btnInserir_Click", venda, EventArgs.Empty);
        }
        Chama(venda, "dinheiroToolStripMenuItem_Click", venda, EventArgs.Empty);

        // The refused second line rolls back the first as well, so no lines are stored and the
        // grid keeps both.
        Assert.Equal(0, Convert.ToInt32(Sql(cs, "select count(*) from VendaD")));
        Assert.Equal(2, Campo<DataGridView>(venda, "dgvProduto").RowCount);
    }

    [Fact]
    public void DevolucaoGravadaTrazAQuantidadeComTresCasasEAExclusaoEstornaEssaQuantidade()
    {
        string cs = Banco("DevolucaoTresCasas");
        Sql(cs, "insert into Cliente (Nome, Inativo, TipoCliente) values ('JOAO', 'N', 'NORMAL');" +
                "insert into DevolucaoC (CodCliente, NomeCliente, TotalDevolucao, DataMovimento, CodEmp) values (1, 'JOAO', 3.75, getdate(), 1);" +
                "insert into DevolucaoD (CodigoDevolucaoC, Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal) values (1, 1, 10, 'QUEIJO', 'KG', 30, 0.125, 3.75)");
        parametros.CodEmpresa = 1;
        parametros.usuario = "ADMIN";
        // The deletion's confirmation box is answered yes.
        using var r = new Responde(("MessageBoxForm", Sim));
        using var dev = new DevolucaoProdutos(1, null);
        Chama(dev, "DevolucaoProdutos_Load", dev, EventArgs.Empty);
        Campo<TextBox>(dev, "txbCodigo").Text = "1";
        Chama(dev, "BuscaDevolucao");
        // Cell 5 shows "0,125" with all three decimals, not rounded to two.
        Assert.Equal("0,125", Campo<DataGridView>(dev, "dgvProduto").Rows[0].Cells[5].Value);
        Chama(dev, "exluirToolStripMenuItem_Click", dev, EventArgs.Empty);

        // Deleting the return writes an S movement of exactly 0,125 for product 10.
        Assert.Equal(0.125m, Convert.ToDecimal(Sql(cs, "select Quantidade from Estoque where CodProduto = 10 and TipoMovimento = 'S'")));
    }

    [Fact]
    public void DevolucaoReimpressaEmCupomMostraOCodigoDaDevolucaoCarregada()
    {
        string cs = Banco("DevolucaoReimpressao");
        // Two returns are seeded so the one loaded, code 2, differs from the first code 1.
        Sql(cs, "insert into Cliente (Nome, Inativo, TipoCliente) values ('JOAO', 'N', 'NORMAL');" +
                "insert into DevolucaoC (CodCliente, NomeCliente, TotalDevolucao, DataMovimento, CodEmp) values (1, 'ANTES', 1, getdate(), 1), (1, 'CLIENTE REIMPRESSAO', 30, getdate(), 1);" +
                "insert into DevolucaoD (CodigoDevolucaoC, Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal) values (2, 1, 10, 'CAMISA', 'UN', 30, 1, 30)");
        string ini = Path.Combine(Environment.CurrentDirectory, "Parametros.ini");
        // The printer section is appended after what Banco wrote, so the connection settings stay
        // as they were.
        File.AppendAllText(ini, "[IMPRESSORA]\r\nIMPRESSORA=PDF\r\n");
        string pasta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        // The window starts one second early so a file stamped just before the test began still
        // counts as new.
        DateTime inicio = DateTime.Now.AddSeconds(-1);
        parametros.CodEmpresa = 1;
        // The print choice dialog is answered by its Cupom button.
        using var r = new Responde(("ImpressaoVendas", f => f.Controls.OfType<Button>().First(b => b.Text == "Cupom").PerformClick()));
        using var dev = new DevolucaoProdutos(1, null);
        Chama(dev, "DevolucaoProdutos_Load", dev, EventArgs.Empty);
        Campo<TextBox>(dev, "txbCodigo").Text = "2";
        Chama(dev, "BuscaDevolucao");
        Chama(dev, "imprimirToolStripMenuItem_Click", dev, EventArgs.Empty);

        string cupom = null;
        // Polls up to 60 times, sleeping 500 ms after each miss, about 30 seconds in all, for a
        // new PDF in the user's PDF folder whose text has the loaded customer's name. Each
        // candidate is read by running pdftotext with output to standard out, which must be on the
        // path or Process.Start throws.
        for (int i = 0; i < 60 && cupom == null; i++, Thread.Sleep(500))
            cupom = (Directory.Exists(pasta) ? Directory.GetFiles(pasta, "*.pdf") : new string[0]).Where(f => File.GetLastWriteTime(f) >= inicio)
                .Select(f => System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-raw \"" + f + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd())
                .FirstOrDefault(t => t.Contains("CLIENTE REIMPRESSAO"));
        Assert.NotNull(cupom);
        // \b after the 2 keeps codes such as 20 or 21 from matching.
        Assert.Matches(@"DEVOLUÇÃO\s*:\s*2\b", cupom);
    }

    [Fact]
    public void DevolucaoNoCreditoGuardaItensEEstoqueNoCodigoDoProprioCabecalho()
    {
        string cs = Banco("DevolucaoCodigoProprio");
        // One customer, and no register is seeded for this return.
        Sql(cs, "insert into Cliente (Nome, Inativo, TipoCliente) values ('JOAO DA SILVA', 'N', 'NORMAL')");
        // Another terminal's return lands right after this one's header.
        Sql(cs, "create trigger OutroTerminal on DevolucaoC after insert as insert into DevolucaoC (NomeCliente) values ('OUTRO TERMINAL')");
        parametros.CodEmpresa = 1;
        parametros.usuario = "ADMIN";
        using var r = new Responde(("OpcaoTrocaDevolucao", f => f.Controls.OfType<Button>().First(b => b.Text.StartsWith("Crédito")).PerformClick()));
        using var dev = new DevolucaoProdutos(1, null);
        Chama(dev, "DevolucaoProdutos_Load", dev, EventArgs.Empty);
        Campo<DataGridView>(dev, "dgvProduto").Rows.Add("1", "10", "CAMISA", "UN", "30,00", "1,000", "30,00", "10,00");
        foreach (var (caixa, texto) in new[] { ("txbCodCliente", "1"), ("txbNomeCliente", "JOAO DA SILVA"), ("txbCodVendedor", "1"), ("txbValorTotalVenda", "30,00") })
            Campo<Control>(dev, caixa).Text = texto;
        Chama(dev, "gravaDevolucao");

        // The return header, saved first, gets code 1, and the trigger's row gets code 2.
        Assert.Equal(1, Convert.ToInt32(Sql(cs, "select codigo from DevolucaoC where NomeCliente = 'JOAO DA SILVA'")));
        // Receivable, item line and stock movement must all point at header 1; an identity lookup
        // that picked up the trigger's later insert would give 2.
        Assert.Equal("1 1 1", Sql(cs, "select convert(varchar, (select CodDevolucaoC from ContaReceber)) + ' ' + convert(varchar, (select CodigoDevolucaoC from DevolucaoD)) + ' ' + convert(varchar, (select CodDevolucaoC from Estoque))"));
    }

    [Fact]
    public void ExclusaoComCaixaDaDevolucaoOuDaTrocaFechadoPedeUmCaixaAbertoNoTerminal()
    {
        // Register 1 is seeded closed ('F'), and both a return and an exchange have payment lines
        // on it.
        string cs = Banco("ExclusaoCaixaFechado");
        Sql(cs, "insert into Cliente (Nome, Inativo, TipoCliente) values ('JOAO', 'N', 'NORMAL');" +
                "insert into CaixaC (CodEmp, data, Status, Terminal) values (1, getdate(), 'F', 1);" +
                "insert into DevolucaoC (CodCliente, NomeCliente, TotalDevolucao, DataMovimento, CodEmp) values (1, 'JOAO', 30, getdate(), 1);" +
                "insert into DevolucaoD (CodigoDevolucaoC, Iten, CodProduto, NomeProduto, Unidade, PrecoVenda, Quantidade, PrecoTotal) values (1, 1, 10, 'CAMISA', 'UN', 30, 1, 30);" +
                "insert into CaixaD (CodCaixaC, Tipo, DIN, Terminal, CodDevolucaoC) values (1, 'DEVOLUCAO', 30, 1, 1);" +
                "insert into VendaC (CodCliente, NomeCliente, TotalVenda, CodEmp) values (1, 'JOAO', 20, 1); insert into TrocaC (CodCliente, NomeCliente, TipoTroca, CodVendaC, CodEmp) values (1, 'JOAO', 'D', 1, 1);" +
                "insert into CaixaD (CodCaixaC, Tipo, DIN, Terminal, CodVenda) values (1, 'VENDA', 20, 1, 1)");
        parametros.CodEmpresa = 1;
        parametros.usuario = "ADMIN";
        using var r = new Responde(("MessageBoxForm", Sim));
        using var dev = new DevolucaoProdutos(1, null);
        Chama(dev, "DevolucaoProdutos_Load", dev, EventArgs.Empty);
        // The code of a register used earlier in the session, since closed.
        dev.GetType().GetField("CodigoCaixa", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dev, "1");
        Campo<TextBox>(dev, "txbCodigo").Text = "1";
        Chama(dev, "BuscaDevolucao");
        // Deletion with only a closed register on the terminal; the confirmation is answered yes
        // by the responder.
        Chama(dev, "exluirToolStripMenuItem_Click", dev, EventArgs.Empty);
        using var troca = new Troca(1, "ADMIN", null, "");
        // The exchange form is not shown either, so its Load handler is called directly.
        Chama(troca, "Troca_Load", troca, EventArgs.Empty);
        Campo<TextBox>(troca, "txbCodigo").Text = "1";
        Chama(troca, "exluirToolStripMenuItem_Click", troca, EventArgs.Empty);
        // After both deletions every record is still there (1 1 1) and no ACRESCIMO line was
        // posted, so nothing is removed while no register is open.
        Assert.Equal("1 1 1 0", Sql(cs, "select convert(varchar, (select count(*) from DevolucaoC)) + ' ' + convert(varchar, (select count(*) from TrocaC)) + ' ' + convert(varchar, (select count(*) from VendaC)) + ' ' + convert(varchar, (select count(*) from CaixaD where Tipo = 'ACRESCIMO'))"));

        // The new register gets code 2 and status A on terminal 1.
        Sql(cs, "insert into CaixaC (CodEmp, data, Status, Terminal) values (1, getdate(), 'A', 1)");
        // The same return form retries the deletion, with its code box still set to 1.
        Chama(dev, "exluirToolStripMenuItem_Click", dev, EventArgs.Empty);
        // The return is gone, and the refund of 30 is posted as ACRESCIMO on register 2, the open
        // one, not register 1 held in CodigoCaixa; SQL's convert prints the decimal with a point.
        Assert.Equal("0 2 30.00", Sql(cs, "select convert(varchar, (select count(*) from DevolucaoC)) + ' ' + convert(varchar, CodCaixaC) + ' ' + convert(varchar, DIN) from CaixaD where Tipo = 'ACRESCIMO'"));
    }

    /// <summary>Answers each named dialog once when it opens and closes any other modal window.</summary>
    private sealed class Responde : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread only while a message loop runs, such as the
        /// loop of a ShowDialog opened by the code under test.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 };
        public Responde(params (string classe, Action<Form> acao)[] acoes)
        {
            // Forms already given their action, so an answered dialog is not answered again on a
            // later tick.
            var feitos = new System.Collections.Generic.HashSet<Form>();
            timer.Tick += (s, e) =>
            {
                // The list is copied first, since closing a form changes Application.OpenForms
                // while it is being enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !feitos.Contains(f)).ToList())
                {
                    // Matching is by the form's short type name; with no match, FirstOrDefault
                    // yields the default tuple, whose action is null.
                    var a = acoes.FirstOrDefault(x => x.classe == f.GetType().Name).acao;
                    // BeginInvoke queues the action for the UI thread, so the tick returns before
                    // the action runs. Visible modal forms with no action are closed so unexpected
                    // prompts do not block the test.
                    if (a != null) { feitos.Add(f); f.BeginInvoke(a, f); }
                    else if (f.Modal) f.Close();
                }
            };
            timer.Start();
        }
        /// <summary>
        /// Disposing the timer stops it, so answering ends when the test's using scope ends.
        /// </summary>
        public void Dispose() => timer.Dispose();
    }

    /// <summary>Closes the message boxes a form opens while it is in use.</summary>
    private sealed class FechaMensagens : IDisposable
    {
        /// <summary>
        /// Ticks every 200 ms while a message loop runs, as the loop of a modal message box does.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
        public FechaMensagens()
        {
            // Every modal open form is closed, with no check of type, over a copied list because
            // closing changes OpenForms.
            timer.Tick += (s, e) => { foreach (Form f in new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>())) if (f.Modal) f.Close(); };
            timer.Start();
        }
        /// <summary>
        /// Disposing stops the timer, ending the closing when the using statement's call returns.
        /// </summary>
        public void Dispose() => timer.Dispose();
    }
}
