/*
 * Exercises the PDV till, sale, NFC-e, scale label, promotion, exchange, return, withdrawal,
 * credit statement, ticket and bonus paths, each test on a fresh database on the shared SQL Server
 * fixture. Banco creates the database from the versioned schema script. It then rewrites
 * Parametros.ini in the working directory with the server, the database and terminal 3, the
 * terminal the tests open tills on; the file is shared, so the latest Banco call decides what it
 * points to. Executar runs raw SQL for seeding and reading results back. Windows are driven
 * through private handlers, and receipt or print windows are dismissed by timers polling
 * Application.OpenForms.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Principal.Classes;
using Xunit;

namespace Tests;

/// <summary>The register and the fiscal document of a PDV sale, over the base schema in the SQL Server stand-in.</summary>
public class PdvTests : IClassFixture<SqlServerStandIn>
{
    /// <summary>
    /// One fixture instance is shared by the class, and each test names its own database through
    /// Banco.
    /// </summary>
    readonly SqlServerStandIn db;

    public PdvTests(SqlServerStandIn db)
    {
        this.db = db;
    }

    /// <summary>
    /// Creates the named database and finds the solution root by walking up from the binary's
    /// directory until Suite.sln appears. If no ancestor holds it, GetDirectoryName ends at null
    /// and Path.Combine throws. Then it runs the schema and rewrites the ini, returning the name
    /// unchanged.
    /// </summary>
    string Banco(string nome)
    {
        db.CreateDatabase(nome);
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Suite.sln"))) dir = Path.GetDirectoryName(dir);
        // Parametros_tb is created before the script runs. Several tests then insert Versao
        // 220201, the same number as the script's name.
        Executar(nome, "CREATE TABLE Parametros_tb (Codigo int IDENTITY(1,1) PRIMARY KEY, Versao int)");
        Executar(nome, File.ReadAllText(Path.Combine(dir, "Principal", "Sql", "Versao220201.sql")));
        // WriteAllText replaces the whole file, dropping sections appended by an earlier test,
        // such as [IMPRESSORA] in the withdrawal test.
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=" + nome + "\r\n[CAIXA]\r\nTerminal=3\r\n");
        return nome;
    }

    /// <summary>
    /// Opens a new connection for each call and returns the first column of the first row, or null
    /// when the batch returns no rows. A batch of several statements is sent as one command.
    /// </summary>
    object Executar(string banco, string sql)
    {
        using var con = new SqlConnection(db.ConnectionString(banco));
        con.Open();
        return new SqlCommand(sql, con).ExecuteScalar();
    }

    [Fact]
    public void CaixaAbertoSomaOsMovimentosPorTipoEFechaComODinheiroEsperado()
    {
        string banco = Banco("CaixaPdv");
        // abreCaixa returns the new till's code as a string. Opening another till on terminal 3
        // while this one is open throws InvalidOperationException.
        string codigo = new AberturaCaixa(1, null).abreCaixa("3", 100m, "OPERADOR");
        Assert.Equal(codigo, Caixa.caixaAberto(1, "3"));
        Assert.Throws<InvalidOperationException>(() => new AberturaCaixa(1, null).abreCaixa("3", 50m, "OPERADOR"));
        // The till's movements are a sale of 80 in DIN, a sale of 45.5 in CRC, a withdrawal of 30
        // in DIN and an addition of 10 in DIN.
        Executar(banco, "INSERT INTO CAIXAD (CodCaixaC, Tipo, DIN, Terminal, CodVenda) VALUES (" + codigo + ", 'VENDA', 80, 3, 1);" +
                        "INSERT INTO CAIXAD (CodCaixaC, Tipo, CRC, Terminal, CodVenda) VALUES (" + codigo + ", 'VENDA', 45.5, 3, 1);" +
                        "INSERT INTO CAIXAD (CodCaixaC, Tipo, DIN, Terminal) VALUES (" + codigo + ", 'RETIRADA', 30, 3);" +
                        "INSERT INTO CAIXAD (CodCaixaC, Tipo, DIN, Terminal) VALUES (" + codigo + ", 'ACRESCIMO', 10, 3);");

        var totais = Caixa.totaisCaixa(codigo);
        Assert.Equal(80m, totais["VENDA"]["DIN"]);
        Assert.Equal(45.5m, totais["VENDA"]["CRC"]);
        // Cash balance worked through: opening 100 + sale 80 − withdrawal 30 + addition 10 = 160.
        // The 45.5 in CRC is not counted.
        Assert.Equal(160m, Caixa.saldoDinheiro(totais));

        // After closing, caixaAberto returns an empty string for the terminal and CaixaC.Status
        // becomes F.
        Caixa.fechaCaixa(codigo, "GERENTE");
        Assert.Equal("", Caixa.caixaAberto(1, "3"));
        Assert.Equal("F", Executar(banco, "SELECT Status FROM CaixaC WHERE Codigo = " + codigo));
    }

    [Fact]
    public void NFCeDaVendaTemChaveValidaItensDescontoEPagamentosEFicaGuardada()
    {
        string banco = Banco("NfcePdv");
        // Sale 1 has two items: 2 UN × 10 = 20 and 1.25 KG × 8 = 10. That makes products 30,
        // discount 2 and total 28, paid as 20 in DIN and 8 in CRD. The second item has an empty
        // barcode.
        Executar(banco, "INSERT INTO Empresa (Razao, Fantasia, Cnpj, Ie, IBGE, Estado, SerieNFCE, AmbienteNFCE) VALUES ('LOJA LTDA', 'LOJA', '11.222.333/0001-81', '123', '3550308', 'SP', '1', '2');" +
                        "INSERT INTO Produto (Descricao, NCM, CFOP) VALUES ('ARROZ', '10063021', '5102');" +
                        "INSERT INTO VendaC (CodEmp, Desconto, Acrescimo, Status, TotalVenda) VALUES (1, 2, 0, 'F', 28);" +
                        "INSERT INTO VendaD (CodigoVendaC, CodProduto, NomeProduto, CodigoBarras, Unidade, Quantidade, PrecoVenda, PrecoTotal, Iten) VALUES (1, 1, 'ARROZ', '7891234567895', 'UN', 2, 10, 20, 1);" +
                        "INSERT INTO VendaD (CodigoVendaC, CodProduto, NomeProduto, CodigoBarras, Unidade, Quantidade, PrecoVenda, PrecoTotal, Iten) VALUES (1, 1, 'ARROZ', '', 'KG', 1.25, 8, 10, 2);" +
                        "INSERT INTO CAIXAD (Tipo, DIN, CodVenda) VALUES ('VENDA', 20, 1);" +
                        "INSERT INTO CAIXAD (Tipo, CRD, CodVenda) VALUES ('VENDA', 8, 1);");

        new DocumentosEletronicos().emitirNFCE(1, "1", "OPERADOR", "", false, true, out string retorno);

        // retorno is OK when the NFC-e was generated and stored.
        Assert.Equal("OK", retorno);
        string chave = (string)Executar(banco, "SELECT Chave FROM NotaFiscalC WHERE CodVendaC = 1");
        Assert.Equal(44, chave.Length);
        // The key has 44 digits, and the last is a check digit over the first 43. DigitoChave
        // recomputes it, and chave[43] - '0' turns the character into its numeric value for the
        // comparison.
        Assert.Equal(DocumentosEletronicos.DigitoChave(chave.Substring(0, 43)), chave[43] - '0');
        // The note is first stored as CONTINGENCIA; enviaNFCEContigencia below sends it and moves
        // it to ENVIADA.
        Assert.Equal("CONTINGENCIA", Executar(banco, "SELECT Status FROM NotaFiscalC WHERE CodVendaC = 1"));
        string xml = (string)Executar(banco, "SELECT XMLNFE FROM NotaFiscalC WHERE CodVendaC = 1");
        Assert.Contains("<vProd>30.00</vProd><vDesc>2.00</vDesc><vOutro>0.00</vOutro><vNF>28.00</vNF>", xml);
        // Each CAIXAD payment column becomes its own payment entry: DIN 20 under tPag 01 and CRD 8
        // under tPag 04.
        Assert.Contains("<tPag>01</tPag><vPag>20.00</vPag>", xml);
        Assert.Contains("<tPag>04</tPag><vPag>8.00</vPag>", xml);
        // The DANFE text file is named after the key, as in the NF-e print test.
        Assert.True(File.Exists(Path.Combine(Environment.CurrentDirectory, "ACBr", "DANFE", chave + ".txt")));

        new DocumentosEletronicos().enviaNFCEContigencia(1, out string mensagem);
        Assert.Equal("ENVIADA", Executar(banco, "SELECT Status FROM NotaFiscalC WHERE CodVendaC = 1"));
    }

    [Fact]
    public void EtiquetaDeBalancaComPesoVendeAQuantidadeDaEtiqueta()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        string banco = Banco("PesoPdv");
        // Product 1 is a scale product (ProdutoBal S, CodigoBalanca 7) priced 40 per KG, with
        // TIPO_LEITURA_ETIQUETA_BALANCA set to Q for company 1.
        Executar(banco, "INSERT INTO Empresa (Fantasia) VALUES ('LOJA'); INSERT INTO Parametros_tb (Versao) VALUES (220201);" +
                        "INSERT INTO Produto (Descricao, Unidade, Ativo, ProdutoBal, TipoBalanca, CodigoBalanca) VALUES ('QUEIJO', 'KG', 'S', 'S', 'P', 7);" +
                        "INSERT INTO ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) VALUES (1, 1, 20, 40);" +
                        "INSERT INTO ParametroDinamico (CodEmp, Parametro, Grupo, Valor) VALUES (1, 'TIPO_LEITURA_ETIQUETA_BALANCA', 'PDV', 'Q')");
        parametros.CodEmpresa = 1;
        using var pdv = new PDV(false, null, null, false);
        using var avisos = new Mensagens();
        Forms.Evento(pdv, "PDV_Load");
        Forms.Campo<TextBox>(pdv, "txbProduto").Text = "2000700012500";
        // Return in the product box reads the label. The expected row is 1.25 at 40, so PrecoTotal
        // = 1.25 × 40 = 50, with no message shown.
        Forms.Chama(pdv, "txbProduto_KeyDown", pdv, new KeyEventArgs(Keys.Return));

        Assert.Empty(avisos.Textos);
        Assert.Equal(1.25m, Convert.ToDecimal(Executar(banco, "SELECT Quantidade FROM VendaD")));
        Assert.Equal(50m, Convert.ToDecimal(Executar(banco, "SELECT PrecoTotal FROM VendaD")));

        // A label under 100 grams sells its weight too.
        Forms.Campo<TextBox>(pdv, "txbProduto").Text = "2000700000805";
        Forms.Chama(pdv, "txbProduto_KeyDown", pdv, new KeyEventArgs(Keys.Return));

        Assert.Empty(avisos.Textos);
        // The latest row by Codigo holds the second label: 0.08 × 40 = 3.2.
        Assert.Equal(0.08m, Convert.ToDecimal(Executar(banco, "SELECT TOP 1 Quantidade FROM VendaD ORDER BY Codigo DESC")));
        Assert.Equal(3.2m, Convert.ToDecimal(Executar(banco, "SELECT TOP 1 PrecoTotal FROM VendaD ORDER BY Codigo DESC")));
    }

    [Fact]
    public void PromocaoPrecoFixoGravaODescontoDoCombo()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        string banco = Banco("PromocaoPdv");
        // Fixed-price promotion 1, active from yesterday to tomorrow, prices 2 units of the EAN at
        // 15. Sale 1 already has 2 of that EAN at 10, totalling 20 with no discount.
        Executar(banco, "INSERT INTO Empresa (Fantasia) VALUES ('LOJA'); INSERT INTO Parametros_tb (Versao) VALUES (220201);" +
                        "INSERT INTO Scanntech (CodEmp, UtilizaScanntech) VALUES (1, 'S');" +
                        "INSERT INTO PromocoesScanntechC (ID, TipoFinal, Preco, Desconto, Status, VigenciaDesde, VigenciaAte) VALUES ('1', 'Preco_Fixo', 15, 0, 'A', getdate() - 1, getdate() + 1);" +
                        "INSERT INTO PromocoesscanntechD (CodPromocoesScanntechC, EAN, Quantidade) VALUES (1, '7891234567895', 2);" +
                        "INSERT INTO VendaD (CodigoVendaC, CodProduto, NomeProduto, CodigoBarras, Quantidade, PrecoVenda, PrecoTotal, DescontoTotal, Iten) VALUES (1, 1, 'ARROZ', '7891234567895', 2, 10, 20, 0, 1)");
        parametros.CodEmpresa = 1;
        using var pdv = new PDV(false, null, null, false);
        using var avisos = new Mensagens();
        Forms.Evento(pdv, "PDV_Load");
        Forms.Campo<TextBox>(pdv, "txbVenda").Text = "1";
        // verificaDescontoScanntech is called directly with sale code 1, after txbVenda holds the
        // same code. Worked example: 20 − 15 = 5 of discount on the row.
        Forms.Chama(pdv, "verificaDescontoScanntech", "1");

        Assert.Equal(5m, Convert.ToDecimal(Executar(banco, "SELECT DescontoTotal FROM VendaD")));
    }

    [Fact]
    public void TrocaComDiferencaAPagarFechaComOPagamentoNoCaixa()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        string banco = Banco("TrocaPdv");
        Executar(banco, "INSERT INTO Empresa (Fantasia) VALUES ('LOJA'); INSERT INTO Parametros_tb (Versao) VALUES (220201);" +
                        "INSERT INTO Cliente (Nome, TipoCliente) VALUES ('CONSUMIDOR', 'NORMAL');" +
                        "INSERT INTO Produto (Descricao, Unidade, Ativo) VALUES ('ARROZ', 'UN', 'S'), ('FEIJAO', 'UN', 'S');" +
                        "INSERT INTO ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) VALUES (1, 1, 15, 25), (1, 2, 5, 8.5)");
        parametros.CodEmpresa = 1;
        string caixa = new AberturaCaixa(1, null).abreCaixa("3", 100m, "OPERADOR");
        using var troca = new Principal.Aplicacoes.TrocaPDV("OPERADOR", null, null);
        using var avisos = new Mensagens();
        Forms.Evento(troca, "TrocaPDV_Load");
        var produto = Forms.Campo<TextBox>(troca, "txbProduto");
        // Returns product 1 (25) and sells products 1 and 2 (25 + 8.5). The difference to pay is
        // 33.5 − 25 = 8.50, shown with a comma under pt-BR.
        foreach (var (radio, codigo) in new[] { ("radioDevolucao", "1"), ("radioNovaVenda", "1"), ("radioNovaVenda", "2") })
        {
            Forms.Campo<RadioButton>(troca, radio).Checked = true;
            produto.Text = codigo;
            Forms.Chama(troca, "txbProduto_KeyDown", produto, new KeyEventArgs(Keys.Return));
        }
        Assert.Equal("8,50", Forms.Campo<TextBox>(troca, "txbTotal").Text);
        // listaPagamento is filled directly instead of through a payment window, with 8,50 in DIN,
        // the amount due.
        Forms.Campo<System.Collections.Generic.List<PagamentoPDV>>(troca, "listaPagamento").Add(new PagamentoPDV { tipoPagamento = "DIN", valorPago = "8,50", troco = "1,50", trocoPagamentoMaior = "1,50", codCliente = "1", nomeCliente = "CONSUMIDOR", codContaPIX = "0", dataVencimento = DateTime.Today.ToShortDateString() });
        // Enabled = true starts the timer at once. It closes any ImpressaoPDV window that
        // recording opens.
        using var semCupom = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
        semCupom.Tick += (s, e) => Application.OpenForms.OfType<ImpressaoPDV>().ToList().ForEach(f => f.Close());
        Forms.Chama(troca, "gravaVendaPagamentos");

        // Expects TipoTroca D, TotalTroca 8.5, a finished sale (Status F), and 8.5 in DIN on this
        // till's VENDA movements.
        Assert.Equal("D", Executar(banco, "SELECT TipoTroca FROM TrocaC"));
        Assert.Equal(8.5m, Convert.ToDecimal(Executar(banco, "SELECT TotalTroca FROM TrocaC")));
        Assert.Equal("F", Executar(banco, "SELECT Status FROM VendaC"));
        Assert.Equal(8.5m, Convert.ToDecimal(Executar(banco, "SELECT sum(DIN) FROM CAIXAD WHERE Tipo = 'VENDA' AND CodCaixaC = " + caixa)));
    }

    /// <summary>Returns product 1 in the PDV's exchange screen (Devolução) and records it, closing the receipt.</summary>
    private static void DevolveProduto1NoPdv()
    {
        using var troca = new Principal.Aplicacoes.TrocaPDV("OPERADOR", null, null);
        using var avisos = new Mensagens();
        Forms.Evento(troca, "TrocaPDV_Load");
        var produto = Forms.Campo<TextBox>(troca, "txbProduto");
        // Only a return is entered, no new sale, and toolStripMenuItem2_Click records it. The
        // caller must already have opened a till and seeded product 1.
        Forms.Campo<RadioButton>(troca, "radioDevolucao").Checked = true;
        produto.Text = "1";
        Forms.Chama(troca, "txbProduto_KeyDown", produto, new KeyEventArgs(Keys.Return));
        using var semCupom = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
        semCupom.Tick += (s, e) => Application.OpenForms.OfType<ImpressaoPDV>().ToList().ForEach(f => f.Close());
        Forms.Chama(troca, "toolStripMenuItem2_Click", troca, EventArgs.Empty);
    }

    [Fact]
    public void DevolucaoComAsVendasDoCaixaSoNoCartaoSaiDoDinheiro()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        string banco = Banco("DevolucaoPdv");
        Executar(banco, "INSERT INTO Empresa (Fantasia) VALUES ('LOJA'); INSERT INTO Parametros_tb (Versao) VALUES (220201);" +
                        "INSERT INTO Cliente (Nome, TipoCliente) VALUES ('CONSUMIDOR', 'NORMAL');" +
                        "INSERT INTO Produto (Descricao, Unidade, Ativo) VALUES ('ARROZ', 'UN', 'S');" +
                        "INSERT INTO ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) VALUES (1, 1, 15, 25)");
        parametros.CodEmpresa = 1;
        string caixa = new AberturaCaixa(1, null).abreCaixa("3", 100m, "OPERADOR");
        // The till's only sale movement is 40 in CRD with 0 in DIN. Even so, the 25 refund of
        // product 1 is expected in DIN on a DEVOLUCAO movement.
        Executar(banco, "INSERT INTO CAIXAD (CodCaixaC, Tipo, DIN, CRD, Terminal, CodVenda) VALUES (" + caixa + ", 'VENDA', 0, 40, 3, 1)");
        DevolveProduto1NoPdv();

        Assert.Equal(25m, Convert.ToDecimal(Executar(banco, "SELECT sum(DIN) FROM CAIXAD WHERE Tipo = 'DEVOLUCAO' AND CodCaixaC = " + caixa)));
    }

    [Fact]
    public void DevolucaoDeKitNoPdvDaEntradaDosComponentesNoEstoque()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        string banco = Banco("DevolucaoKitPdv");
        Executar(banco, "INSERT INTO Empresa (Fantasia) VALUES ('LOJA'); INSERT INTO Parametros_tb (Versao) VALUES (220201);" +
                        "INSERT INTO Cliente (Nome, TipoCliente) VALUES ('CONSUMIDOR', 'NORMAL');" +
                        "INSERT INTO Produto (Descricao, Unidade, Ativo) VALUES ('CESTA', 'UN', 'S'), ('ARROZ', 'UN', 'S');" +
                        "INSERT INTO ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) VALUES (1, 1, 15, 25);" +
                        "INSERT INTO ProdutoComponentes (CodProdutoBase, CodProduto, Quantidade) VALUES (1, 2, 2)");
        parametros.CodEmpresa = 1;
        parametros.usuario = "OPERADOR";
        new AberturaCaixa(1, null).abreCaixa("3", 100m, "OPERADOR");
        DevolveProduto1NoPdv();

        Assert.Equal("E", Executar(banco, "SELECT TipoMovimento FROM Estoque WHERE CodProduto = 2"));
    }

    [Fact]
    public void RetiradaComImpressoraAusenteFicaGravadaEFechaATela()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        string banco = Banco("RetiradaPdv");
        // Appends an [IMPRESSORA] section that names a printer not present to the ini Banco just
        // wrote.
        File.AppendAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[IMPRESSORA]\r\nIMPRESSORA=NAO EXISTE\r\n");
        Executar(banco, "INSERT INTO Empresa (Fantasia) VALUES ('LOJA')");
        string caixa = new AberturaCaixa(1, null).abreCaixa("3", 100m, "OPERADOR");
        using var retirada = new RetiradaCaixa("OPERADOR", 1, null);
        using var avisos = new Mensagens();
        using var imprimir = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
        // Answers each Imprimir window by clicking its button captioned Sim, so printing is
        // attempted on that printer.
        imprimir.Tick += (s, e) => Application.OpenForms.OfType<Principal.Aplicacoes.Imprimir>().ToList().ForEach(f => f.Controls.OfType<Button>().First(b => b.Text == "Sim").PerformClick());
        Forms.Evento(retirada, "RetiradaCaixa_Load");
        Forms.Campo<TextBox>(retirada, "txbMotivo").Text = "TROCO";
        Forms.Campo<TextBox>(retirada, "txbValorAbertura").Text = "30,00";
        Forms.Evento(retirada, "btnAbrirCaixa_Click");

        // The withdrawal must still be recorded: retirou is set, and 30,00 is stored as 30 in DIN
        // on a RETIRADA movement of this till.
        Assert.True(retirada.retirou);
        Assert.Equal(30m, Convert.ToDecimal(Executar(banco, "SELECT sum(DIN) FROM CAIXAD WHERE Tipo = 'RETIRADA' AND CodCaixaC = " + caixa)));
    }

    [Fact]
    public void ExtratoDoCrediarioTemComoCompraSoAParteNoCrediario()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        string banco = Banco("ExtratoPdv");
        // Sale 1 of 150 is split into 100 in CRD, unpaid, and 50 in DIN, paid today. The statement
        // must show only the 100 as the purchase value.
        Executar(banco, "INSERT INTO Empresa (Fantasia) VALUES ('LOJA'); INSERT INTO Cliente (Nome) VALUES ('JOAO');" +
                        "INSERT INTO VendaC (CodEmp, CodCliente, TotalVenda) VALUES (1, 1, 150);" +
                        "INSERT INTO ContaReceber (CodCliente, CodVendaC, TipoPagamento, Valor) VALUES (1, 1, 'CRD', 100);" +
                        "INSERT INTO ContaReceber (CodCliente, CodVendaC, TipoPagamento, Valor, DataPagamento, ValorPago) VALUES (1, 1, 'DIN', 50, getdate(), 50)");
        parametros.CodEmpresa = 1;
        // Porta points the ACBr printer at a unique temporary file, so the printed text can be
        // read back from disk.
        string porta = Path.Combine(Path.GetTempPath(), "extrato-" + Guid.NewGuid().ToString("N") + ".txt");
        var impressora = new ACBrLib.PosPrinter.ACBrPosPrinter();
        impressora.Config.Porta = porta;
        impressora.Ativar();

        Assert.Equal("OK", new ImpressaoACBR().impressaoExtratoClienteACBR("1", impressora));
        string texto = File.ReadAllText(porta);
        // The previous balance is 0,00 because customer 1 has no earlier purchases. Values use the
        // pt-BR comma.
        Assert.Contains("Saldo Anterior: R$ 0,00", texto);
        Assert.Contains("Valor da Compra: R$ 100,00", texto);
    }

    [Fact]
    public void PagamentoComTicketInexistenteNaoFechaAVendaNemLancaNoTicket()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        string banco = Banco("TicketPdv");
        Executar(banco, "INSERT INTO Empresa (Fantasia) VALUES ('LOJA'); INSERT INTO Parametros_tb (Versao) VALUES (220201);" +
                        "INSERT INTO Cliente (Nome, TipoCliente) VALUES ('CONSUMIDOR', 'NORMAL'), ('JOAO', 'NORMAL');" +
                        "INSERT INTO Produto (Descricao, Unidade, Ativo) VALUES ('ARROZ', 'UN', 'S');" +
                        "INSERT INTO ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) VALUES (1, 1, 15, 25);" +
                        "INSERT INTO TicketC (CodCliente, CodEmp, NomeCliente, NumeroTicket, Saldo, Status) VALUES (2, 1, 'JOAO', 100, 50, 'A')");
        parametros.CodEmpresa = 1;
        parametros.usuario = "OPERADOR";
        new AberturaCaixa(1, null).abreCaixa("3", 100m, "OPERADOR");
        using var pdv = new PDV(false, null, null, false);
        using var avisos = new Mensagens();
        Forms.Evento(pdv, "PDV_Load");
        Forms.Campo<TextBox>(pdv, "txbProduto").Text = "1";
        Forms.Chama(pdv, "txbProduto_KeyDown", pdv, new KeyEventArgs(Keys.Return));
        // A TKT payment of 25,00, the full price of the single product 1 entered above.
        Forms.Campo<System.Collections.Generic.List<PagamentoPDV>>(pdv, "listaPagamento").Add(new PagamentoPDV { tipoPagamento = "TKT", valorPago = "25,00", troco = "0,00", trocoPagamentoMaior = "0,00", numeroTicket = "7", codCliente = "1", nomeCliente = "CONSUMIDOR", codContaPIX = "0", dataVencimento = DateTime.Today.ToShortDateString() });
        using var semCupom = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
        semCupom.Tick += (s, e) => Application.OpenForms.OfType<ImpressaoPDV>().ToList().ForEach(f => f.Close());
        Forms.Chama(pdv, "gravaVendaPagamentos");

        // Exactly one message mentioning the ticket is expected, with no TicketD row written. The
        // sale stays P instead of closing as F.
        Assert.Single(avisos.Textos, t => t.Contains("ticket"));
        Assert.Equal(0, Convert.ToInt32(Executar(banco, "SELECT count(*) FROM TicketD")));
        Assert.Equal("P", Executar(banco, "SELECT Status FROM VendaC"));
    }

    [Fact]
    public void BonificacaoComErroNoCadastroAvisaOOperador()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        string banco = Banco("BonificacaoPdv");
        Executar(banco, "INSERT INTO Empresa (Fantasia) VALUES ('LOJA'); INSERT INTO Parametros_tb (Versao) VALUES (220201);" +
                        "INSERT INTO Produto (Descricao, Unidade, Ativo) VALUES ('ARROZ', 'UN', 'S');" +
                        "INSERT INTO ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) VALUES (1, 1, 15, 25);" +
                        "INSERT INTO BonificacaoC (CodEmp, CodProduto, DataInicio, DataFim, Descricao, Inativo, Quantidade, Tipo) VALUES (1, 1, getdate() - 1, getdate() + 1, 'LEVE 2', 'N', 1, 'Leve X e ganhe Y');" +
                        "INSERT INTO BonificacaoProduto (CodBonificacaoC, CodProduto) VALUES (1, 1)");
        parametros.CodEmpresa = 1;
        using var pdv = new PDV(false, null, null, false);
        using var avisos = new Mensagens();
        Forms.Evento(pdv, "PDV_Load");
        Forms.Campo<TextBox>(pdv, "txbProduto").Text = "1";
        Forms.Chama(pdv, "txbProduto_KeyDown", pdv, new KeyEventArgs(Keys.Return));
        // calculaBonificacao receives the sale code that the PDV placed in txbVenda when the
        // product was entered.
        Forms.Chama(pdv, "calculaBonificacao", Forms.Campo<TextBox>(pdv, "txbVenda").Text);

        Assert.Single(avisos.Textos, t => t.Contains("bonificação"));
    }
}
