/*
 * Runs Principal's stock windows and classes against SQL Server databases made per test, then
 * reads back the rows they wrote. Windows are built, shown where their code needs it and driven by
 * calling their handlers by name through Chama and Caixa. A WinForms timer answers the modal
 * windows a save opens and records their type names. The cases cover the sale price suggestion, a
 * typed and an XML goods receipt, a supplier quotation written to a second database, a kit sale
 * cancelled after an exchange, and three failures: a refused item row, non-numeric input and a
 * refused ingredient movement. Linha turns a query result into one line of text, so each assert
 * compares a single string.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>Stock jobs: the sale price suggestion and the goods receipt, through their windows' code.</summary>
public class EstoqueTests : IClassFixture<SqlServerStandIn>
{
    private readonly SqlServerStandIn db;

    public EstoqueTests(SqlServerStandIn db)
    {
        // Amounts are typed and compared with the pt-BR comma.
        this.db = db;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
    }

    /// <summary>
    /// Looks the method up by name alone: an overloaded name makes GetMethod throw, and a missing
    /// one fails as a null reference when Invoke is called.
    /// </summary>
    private static object Chama(object form, string nome, params object[] args) =>
        form.GetType().GetMethod(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);

    /// <summary>
    /// Reads a control field by name and casts it, so the name must belong to a TextBox.
    /// </summary>
    private static TextBox Caixa(object form, string nome) =>
        (TextBox)form.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

    // Types one goods-receipt item: product code, quantity, unit cost and new sale price, each field left in turn.
    private static void DigitaItem(object form, string codigo, string quantidade, string custo, string venda)
    {
        Caixa(form, "txbBuscaProduto").Text = codigo;
        Chama(form, "txbBuscaProduto_KeyDown", form, new KeyEventArgs(Keys.Return));
        Caixa(form, "txbQuantidade").Text = quantidade;
        Chama(form, "txbQuantidade_Leave", form, EventArgs.Empty);
        Caixa(form, "txbPrecoCusto").Text = custo;
        Chama(form, "txbPrecoCusto_Leave", form, EventArgs.Empty);
        Caixa(form, "txbPrecoVendaVista").Text = venda;
        // The box is txbPrecoVendaVista, but the handler that takes the new price is
        // txbNovoPrecoVenda_Leave.
        Chama(form, "txbNovoPrecoVenda_Leave", form, EventArgs.Empty);
    }

    /// <summary>
    /// Builds a database from the program's version script alone, not from the schema
    /// BancoLoja.Cria builds.
    /// </summary>
    private void Banco(string nome)
    {
        db.CreateDatabase(nome);
        // The loop climbs from the test binary's folder to the one holding Suite.sln, where
        // Principal/Sql holds the script.
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Suite.sln"))) dir = Path.GetDirectoryName(dir);
        using (var c = new SqlConnection(db.ConnectionString(nome)))
        {
            c.Open();
            // A two-column Parametros_tb is created before the script runs.
            new SqlCommand("CREATE TABLE [dbo].[Parametros_tb]([ExibirPainelTelaInicial] [varchar](2) NULL, [ExibirAtalhoTelaInicial] [varchar](2) NULL)", c).ExecuteNonQuery();
            new SqlCommand(File.ReadAllText(Path.Combine(dir, "Principal", "Sql", "Versao220201.sql")), c).ExecuteNonQuery();
        }
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=" + nome + "\r\n");
    }

    [Fact]
    public void SugestaoDePrecoDivideOCustoPeloQueSobraDasPercentagensEAProvaFechaNoPreco()
    {
        Banco("EstoqueSugestao");
        parametros.CodEmpresa = 1;
        // The constructor takes a cost of 100,00, which the load handler shows in txbPrecoVenda
        // before any percentage is set.
        using var form = new Principal.Aplicacoes.SugestaoPreco("100,00");
        Chama(form, "SugestaoPreco_Load", form, EventArgs.Empty);
        Assert.Equal("100,00", Caixa(form, "txbPrecoVenda").Text);

        Caixa(form, "txbImposto").Text = "10,00";
        Caixa(form, "txbMargemLucro").Text = "20,00";
        // Recomputes the price from the two boxes before the apply handler reads it.
        Chama(form, "atualizaValores");
        Chama(form, "btnAplicarPrecoVenda_Click", form, EventArgs.Empty);

        // 100 / (1 − 0,10 − 0,20) = 142,857, shown as 142,86; the proof lines are 10% of it
        // (14,29) and 20% of it (28,57), and they add back to the price.
        Assert.Equal("142,86", form.precoVenda);
        Assert.Equal("14,29", Caixa(form, "txbProvaImpostos").Text);
        Assert.Equal("28,57", Caixa(form, "txbProvaMargemLucro").Text);
        Assert.Equal("142,86", Caixa(form, "txbProvaTotal").Text);
    }

    [Fact]
    public void EntradaDigitadaGravaItemEstoqueNovosPrecosEContaAPagar()
    {
        BancoLoja.Cria(db, "EstoqueEntrada");
        // Compared with the XML receipt test, EntradaXML is 'N' here and the payables parameter is
        // set to 'S'; stock starts at 10.
        BancoLoja.Executa(db, "EstoqueEntrada", "update Parametros_tb set EntradaXML = 'N', PrecoPrazoVendas = 'N'; " +
            "insert into Empresa (Razao, Cnpj) values ('EMPRESA LTDA', '11222333000181'); insert into Fornecedor (Nome, Inativo) values ('DISTRIBUIDORA ABC', 'N'); " +
            "insert into Produto (Descricao, Ativo, Unidade, PermiteDecimal) values ('ARROZ 5KG', 'S', 'UN', 'N'); " +
            "insert into ProdutoPreco (CodProduto, CodEmp, PrecoVenda, PrecoCusto, PrecoVendaPrazo) values (1, 1, 25, 18, 25); insert into ProdutoEstoque (CodProduto, CodEmp, EstoqueAtual) values (1, 1, 10); " +
            "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp) values (1, 'E', 10, 0, 0, 1); " +
            "insert into ParametroDinamico (CodEmp, Parametro, Grupo, Valor) values (1, 'LANCA_CONTA_PAGAR_FINAL_ENTRADA', 'ENTRADA_MERCADORIA', 'S')");
        parametros.CodEmpresa = 1;
        parametros.usuario = "USUARIO";
        // Looked up by name, so that this project builds while the window waits for its register window.
        var form = (Form)Activator.CreateInstance(typeof(Conexao).Assembly.GetType("Principal.EntradaMercadoria"), false, "");
        // Show raises Load, which the handlers below run after.
        form.Show();
        Caixa(form, "txbNumeroNota").Text = "12345";
        Caixa(form, "txbFornecedor").Text = "1";
        Chama(form, "txbFornecedor_Leave", form, EventArgs.Empty);
        // 12 units at a cost of 20,00 with a new sale price of 28,00.
        DigitaItem(form, "1", "12", "20,00", "28,00");
        // (28 − 20) / 20 = 40% margin.
        Assert.Equal("40,00", Caixa(form, "txbMargem").Text);
        Chama(form, "btnInserir_Click", form, EventArgs.Empty);

        // Saving asks for the payables (confirmed as offered: the total in one instalment), then whether to print (no).
        var vistos = new List<string>();
        // The names of the windows answered are kept, so the order of the dialogs the save opens
        // can be checked.
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            foreach (Form d in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                vistos.Add(d.GetType().Name);
                // The payables window is confirmed with the values it offers; every other modal
                // window is closed.
                if (d is Principal.Aplicacoes.ContaPagarEntradaMercadoria) Chama(d, "btnConfirmar_Click", d, EventArgs.Empty); else d.Close();
            }
        };
        timer.Start();
        // The timer stops in finally, so it cannot touch windows of later tests even when the save
        // throws.
        try { Chama(form, "salvarToolStripMenuItem_Click", form, EventArgs.Empty); } finally { timer.Stop(); }
        form.Dispose();

        Assert.Equal("ContaPagarEntradaMercadoria", vistos[0]);
        // 12 × 20,00 = 240,00; Linha formats invariantly, so decimals come back with a dot.
        Assert.Equal("1|12345|240.00", Linha("select CodFornecedor, NumeroNota, TotalEntrada from EntradaC"));
        Assert.Equal("1|12.000|20.00|28.00|40.00", Linha("select CodProduto, Quantidade, PrecoCusto, NovaVenda, NovaMargem from EntradaD"));
        // The line's own sale price, not the price box, which is emptied once the item is in the grid.
        Assert.Equal("28.00", Linha("select PrecoVenda from EntradaD"));
        Assert.Equal("1|E|12.000|1", Linha("select CodProduto, TipoMovimento, Quantidade, Entrada from Estoque where Entrada = 1"));
        // 10 in stock + 12 received = 22.
        Assert.Equal("22.000", Linha("select EstoqueAtual from ProdutoEstoque"));
        Assert.Equal("20.00|28.00", Linha("select PrecoCusto, PrecoVenda from ProdutoPreco"));
        // One instalment of the full 240, tied to receipt 1.
        Assert.Equal("240.00|1|1|1", Linha("select Valor, Parcela, TotalParcela, CodigoEntradaC from ContaPagar"));
    }

    [Fact]
    public void CotacaoGravaFornecedoresEProdutosNoBancoLocalENoDaCotacao()
    {
        BancoLoja.Cria(db, "EstoqueCotacao");
        // ServidorNuvem points the quotation's second database at the same server.
        File.AppendAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "ServidorNuvem=127.0.0.1," + db.Port + "\r\n");
        db.CreateDatabase("Cotacao");
        // The Cotacao database's schema comes from Sql/Cotacao.sql beside the test binary.
        BancoLoja.Executa(db, "Cotacao", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "Cotacao.sql")));
        BancoLoja.Executa(db, "EstoqueCotacao", "insert into Empresa (Razao, Fantasia, Cnpj) values ('EMPRESA LTDA', 'LOJA', '11222333000181'); " +
            "insert into Fornecedor (Nome, Inativo) values ('DISTRIBUIDORA ABC', 'N'), ('ATACADO XYZ', 'N'); " +
            "insert into Produto (Descricao, Ativo, Unidade) values ('ARROZ 5KG', 'S', 'UN'), ('FEIJAO 1KG', 'S', 'UN'); " +
            "insert into ProdutoPreco (CodProduto, CodEmp, PrecoVenda, PrecoCusto) values (1, 1, 25, 18), (2, 1, 9, 6)");
        parametros.CodEmpresa = 1;
        parametros.usuario = "USUARIO";
        using var form = new Principal.Aplicacoes.CadCotacao();
        form.Show();
        Caixa(form, "txbDescricao").Text = "COMPRA MENSAL";
        // Each pass uses the same code for the supplier and the product, adding supplier 1 with
        // product 1, then supplier 2 with product 2.
        foreach (string codigo in new[] { "1", "2" })
        {
            Caixa(form, "txbFornecedor").Text = codigo;
            Chama(form, "txbFornecedor_Leave", form, EventArgs.Empty);
            Chama(form, "btnInserir_Click", form, EventArgs.Empty);
            Caixa(form, "txbBuscaProduto").Text = codigo;
            Chama(form, "txbBuscaProduto_KeyDown", form, new KeyEventArgs(Keys.Return));
            // Gives quantities of "10,000" and "20,000".
            Caixa(form, "txbQuantidade").Text = codigo + "0,000";
            Chama(form, "button1_Click", form, EventArgs.Empty);
        }
        // Saving opens the sending window, closed as it is.
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) => { foreach (Form d in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) d.Close(); };
        timer.Start();
        try { Chama(form, "salvarToolStripMenuItem_Click", form, EventArgs.Empty); } finally { timer.Stop(); }

        Assert.Equal("1|COMPRA MENSAL|A", Linha("select Codigo, Descricao, Situacao from CotacaoC", "EstoqueCotacao"));
        // The quotation database holds the same quotation as ABERTA, with the company's CNPJ.
        Assert.Equal("1|ABERTA|11222333000181", Linha("select Codigo, Situacao, CNPJ from CotacaoC", "Cotacao"));
        string lancamentos = "select CodFornecedor, CodProduto, Quantidade from CotacaoLancamento order by CodFornecedor, CodProduto";
        // Each product is recorded for each supplier: four rows, ordered by supplier and product.
        Assert.Equal("1|1|10.000;1|2|20.000;2|1|10.000;2|2|20.000", Linha(lancamentos, "EstoqueCotacao"));
        // The quotation database holds the same rows as the local one.
        Assert.Equal(Linha(lancamentos, "EstoqueCotacao"), Linha(lancamentos, "Cotacao"));
    }

    [Fact]
    public void EntradaPorXmlDoFornecedorGravaEstoqueCustoPrecoEContasAPagarDasDuplicatas()
    {
        BancoLoja.Cria(db, "EstoqueXml");
        // The supplier's CNPJ matches the note's issuer; ProdutoFornecedor links the supplier's
        // codes A5 and F1 to products 1 and 2, with F1 packed 10 to a unit bought.
        BancoLoja.Executa(db, "EstoqueXml", "update Parametros_tb set EntradaXML = 'S', PrecoPrazoVendas = 'N', AlterarPrecoEntrada = 'M'; " +
            "insert into Empresa (Razao, Cnpj) values ('EMPRESA LTDA', '11222333000181'); insert into Fornecedor (Nome, Inativo, Cpf) values ('DISTRIBUIDORA ABC', 'N', '44555666000199'); " +
            "insert into Produto (Descricao, Ativo, Unidade, PermiteDecimal) values ('ARROZ 5KG', 'S', 'UN', 'N'), ('FEIJAO 1KG', 'S', 'UN', 'N'); " +
            "insert into ProdutoPreco (CodProduto, CodEmp, PrecoVenda, PrecoCusto, PrecoVendaPrazo) values (1, 1, 27, 18, 27), (2, 1, 9, 6, 9); " +
            "insert into ProdutoEstoque (CodProduto, CodEmp, EstoqueAtual) values (1, 1, 10), (2, 1, 0); " +
            "insert into ProdutoFornecedor (CodFornecedor, CodProduto, CodProdutoFornecedor, NomeFornecedor, QuantidadeEmbalagem) values (1, 1, 'A5', 'DISTRIBUIDORA ABC', 1), (1, 2, 'F1', 'DISTRIBUIDORA ABC', 10); " +
            "insert into ParametroDinamico (CodEmp, Parametro, Grupo, Valor) values (1, 'LANCA_CONTA_PAGAR_FINAL_ENTRADA', 'ENTRADA_MERCADORIA', 'S')");
        parametros.CodEmpresa = 1;
        parametros.usuario = "USUARIO";
        string chave = "35240144555666000199550010000007771000007771";
        // The import reads C:\ObvaNo\Documentos Eletronicos\XML Fornecedor\<key>-procNFe.xml: File.Exists takes the
        // path as one name, the read maps it to folders, so the folder stands under both spellings.
        string pasta = "C:/ObvaNo/Documentos Eletronicos/XML Fornecedor";
        // Outside Windows, "C:/..." is a relative path, so these folders are made under the
        // current directory.
        Directory.CreateDirectory(pasta);
        // When no directory carries the backslash name, a symbolic link with that literal name is
        // made, pointing at the folder just created.
        if (!Directory.Exists(@"C:\ObvaNo\Documentos Eletronicos\XML Fornecedor"))
            System.Diagnostics.Process.Start("ln", "-s \"" + Environment.CurrentDirectory + "/" + pasta + "\" 'C:\\ObvaNo\\Documentos Eletronicos\\XML Fornecedor'").WaitForExit();
        // Builds one item element: product code, name, quantity, unit price, total and an ICMS00
        // block whose base is the item total.
        string item(int n, string cod, string nome, string qtd, string unit, string total) =>
            "<det nItem=\"" + n + "\"><prod><cProd>" + cod + "</cProd><cEAN>SEM GTIN</cEAN><xProd>" + nome + "</xProd><NCM>10063021</NCM><CFOP>5102</CFOP><uCom>UN</uCom>" +
            "<qCom>" + qtd + "</qCom><vUnCom>" + unit + "</vUnCom><vProd>" + total + "</vProd></prod><imposto><ICMS><ICMS00><CST>00</CST><vBC>" + total + "</vBC><vICMS>0.00</vICMS></ICMS00></ICMS></imposto></det>";
        // A note of two items, 120,00 + 140,00 = 260,00, to be paid in two duplicates of 130,00.
        File.WriteAllText(pasta + "/" + chave + "-procNFe.xml",
            "<nfeProc xmlns=\"http://www.portalfiscal.inf.br/nfe\" versao=\"4.00\"><NFe><infNFe Id=\"NFe" + chave + "\" versao=\"4.00\"><ide><serie>1</serie><nNF>777</nNF></ide>" +
            "<emit><CNPJ>44555666000199</CNPJ><xNome>DISTRIBUIDORA ABC LTDA</xNome><enderEmit><xLgr>RUA A</xLgr><nro>1</nro><xBairro>CENTRO</xBairro><xMun>SAO PAULO</xMun><UF>SP</UF><CEP>01001000</CEP></enderEmit><IE>111222333</IE></emit>" +
            item(1, "A5", "ARROZ TIPO 1 5KG", "6.0000", "20.0000000000", "120.00") + item(2, "F1", "FEIJAO FARDO 10X1KG", "2.0000", "70.0000000000", "140.00") +
            "<total><ICMSTot><vST>0.00</vST><vIPI>0.00</vIPI><vOutro>0.00</vOutro><vNF>260.00</vNF></ICMSTot></total>" +
            "<cobr><dup><nDup>001</nDup><dVenc>2025-02-15</dVenc><vDup>130.00</vDup></dup><dup><nDup>002</nDup><dVenc>2025-03-15</dVenc><vDup>130.00</vDup></dup></cobr></infNFe></NFe>" +
            "<protNFe versao=\"4.00\"><infProt><chNFe>" + chave + "</chNFe><nProt>135240000000001</nProt></infProt></protNFe></nfeProc>");
        // The receipt window again, built by name with the same constructor arguments.
        var form = (Form)Activator.CreateInstance(typeof(Conexao).Assembly.GetType("Principal.EntradaMercadoria"), false, "");
        form.Show();

        // The key is typed in the key window, each item's prices are recorded as offered, the payables
        // confirmed as the duplicates give them; the other windows are closed (no printing).
        var vistos = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            foreach (Form d in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                vistos.Add(d.GetType().Name);
                if (d is ChaveNFEEntradaMercadoria) { Caixa(d, "txbChave").Text = chave; Chama(d, "btnChave_Click", d, EventArgs.Empty); }
                else if (d is AlteraPrecoEntradaMercadoria) Chama(d, "btnGravar_Click", d, EventArgs.Empty);
                else if (d is Principal.Aplicacoes.ContaPagarEntradaMercadoria) Chama(d, "btnConfirmar_Click", d, EventArgs.Empty);
                else d.Close();
            }
        };
        timer.Start();
        try
        {
            // button1_Click opens the key window, where the timer types the key.
            Chama(form, "button1_Click", form, EventArgs.Empty);
            Chama(form, "salvarToolStripMenuItem_Click", form, EventArgs.Empty);
        }
        finally { timer.Stop(); form.Dispose(); }

        // The windows in order: key, supplier link list (closed), one price window per item,
        // payables and a final message box.
        Assert.Equal(new[] { "ChaveNFEEntradaMercadoria", "ListaVinculoFornecedor", "AlteraPrecoEntradaMercadoria", "AlteraPrecoEntradaMercadoria", "ContaPagarEntradaMercadoria", "MessageBoxForm" }, vistos);
        Assert.Equal("1|777|260.00|" + chave, Linha("select CodFornecedor, NumeroNota, TotalEntrada, ChaveXML from EntradaC", "EstoqueXml"));
        // Item 2 is 2 packs of 10, so 20 units enter stock.
        Assert.Equal("1|E|6.000|1;2|E|20.000|1", Linha("select CodProduto, TipoMovimento, Quantidade, Entrada from Estoque order by CodProduto", "EstoqueXml"));
        // 140,00 / 20 units gives a cost of 7,00; both new prices keep the earlier price-to-cost
        // ratio of 1,5 (27/18 and 9/6): 20 × 1,5 = 30 and 7 × 1,5 = 10,50.
        Assert.Equal("1|20.00|30.00;2|7.00|10.50", Linha("select CodProduto, PrecoCusto, PrecoVenda from ProdutoPreco order by CodProduto", "EstoqueXml"));
        // Each duplicate becomes one payable with its own due date and number, out of 2.
        Assert.Equal("130.00|2025-02-15|1|2|ENTRADA DE MERCADORIA: 777;130.00|2025-03-15|2|2|ENTRADA DE MERCADORIA: 777",
            Linha("select Valor, convert(varchar(10), DataVencimento, 120), Parcela, TotalParcela, Observacao from ContaPagar order by Parcela", "EstoqueXml"));
        // The supplier's note is recorded under its CNPJ with the note's total.
        Assert.Equal("44555666000199|260.00", Linha("select CNPJFornecedor, Valor from NotaFiscalFornecedor", "EstoqueXml"));
    }

    // The rows the query gives, separated by ';'.
    [Fact]
    public void CancelarVendaDeKitTrocadoDesfazSoAsSaidasDaVenda()
    {
        BancoLoja.Cria(db, "EstoqueKit");
        // Product 1 is a kit holding 2 of product 2.
        BancoLoja.Executa(db, "EstoqueKit", "insert into ProdutoComponentes (CodProdutoBase, CodProduto, Quantidade) values (1, 2, 2)");
        parametros.usuario = "USUARIO";
        var componentes = new Principal.Classes.VerificaComponentes();
        // The sale, the exchange's return entry and the cancellation run in that order on the same
        // arguments.
        componentes.insereEstoqueProdutosComponentes(1, "1", "7", "2026-01-10", 1);
        componentes.entradaEstoqueProdutosComponentesTroca(1, "1", "7", "2026-01-10", 1, "DEVOLUÇÃO DA TROCA: 1", 1);
        componentes.retiraEstoqueProdutosComponentes(1, "1", "7", "2026-01-10", 1);

        // The sale's out and its undoing cancel each other, so only the exchange's entry of 2 is
        // left for product 2.
        Assert.Equal("2.000", Linha("select sum(case TipoMovimento when 'E' then Quantidade else -Quantidade end) from Estoque where CodProduto = 2", "EstoqueKit"));
    }

    // A receipt of two items whose second item row is refused by the database.
    [Fact]
    public void EntradaComItemRecusadoNaoMexeNoEstoqueENaoLimpaATela()
    {
        BancoLoja.Cria(db, "EstoqueItemRecusado");
        // The unique index allows one EntradaD row per receipt, so the second item's row is
        // refused.
        BancoLoja.Executa(db, "EstoqueItemRecusado", "update Parametros_tb set EntradaXML = 'N', PrecoPrazoVendas = 'N'; " +
            "insert into Empresa (Razao, Cnpj) values ('EMPRESA LTDA', '11222333000181'); insert into Fornecedor (Nome, Inativo) values ('DISTRIBUIDORA ABC', 'N'); " +
            "insert into Produto (Descricao, Ativo, Unidade, PermiteDecimal) values ('ARROZ 5KG', 'S', 'UN', 'N'), ('FEIJAO 1KG', 'S', 'UN', 'N'); " +
            "insert into ProdutoPreco (CodProduto, CodEmp, PrecoVenda, PrecoCusto, PrecoVendaPrazo) values (1, 1, 25, 18, 25), (2, 1, 9, 6, 9); " +
            "insert into ProdutoEstoque (CodProduto, CodEmp, EstoqueAtual) values (1, 1, 0), (2, 1, 0); " +
            "create unique index EntradaD_uma_linha on EntradaD (CodigoEntradaC)");
        parametros.CodEmpresa = 1;
        parametros.usuario = "USUARIO";
        // mensagens.Textos is read below for the messages the handlers showed.
        using var mensagens = new Mensagens();
        var form = (Form)Activator.CreateInstance(typeof(Conexao).Assembly.GetType("Principal.EntradaMercadoria"), false, "");
        form.Show();
        Caixa(form, "txbNumeroNota").Text = "555";
        Caixa(form, "txbFornecedor").Text = "1";
        Chama(form, "txbFornecedor_Leave", form, EventArgs.Empty);
        foreach (string codigo in new[] { "1", "2" })
        {
            // Three units at 10,00 each, with a sale price of 15,00, for each product.
            DigitaItem(form, codigo, "3", "10,00", "15,00");
            Chama(form, "btnInserir_Click", form, EventArgs.Empty);
        }
        Chama(form, "salvarToolStripMenuItem_Click", form, EventArgs.Empty);

        // The database's UNIQUE violation reaches a shown message instead of escaping the handler.
        Assert.Contains(mensagens.Textos, t => t.Contains("UNIQUE"));
        Assert.Equal("0", Linha("select count(*) from EntradaD", "EstoqueItemRecusado"));
        // Neither the first item's row nor any stock movement stays once the second item is
        // refused.
        Assert.Equal("0", Linha("select count(*) from Estoque", "EstoqueItemRecusado"));
        // The grid still holds both items after the failed save.
        Assert.Equal(2, Forms.Campo<DataGridView>(form, "dgvProduto").RowCount);
        form.Dispose();
    }

    // A non-numeric quantity or total cost is reported, as a bad margin is, instead of escaping the handler.
    [Fact]
    public void CustoTotalComQuantidadeNaoNumericaAvisaSemErro()
    {
        BancoLoja.Cria(db, "EstoqueCustoTotal");
        parametros.CodEmpresa = 1;
        using var mensagens = new Mensagens();
        var form = (Form)Activator.CreateInstance(typeof(Conexao).Assembly.GetType("Principal.EntradaMercadoria"), false, "");
        form.Show();
        // "4x" is not a number, so both leave handlers meet it.
        Caixa(form, "txbQuantidade").Text = "4x";
        Caixa(form, "txbCustoTotal").Text = "10,00";
        Forms.Evento(form, "txbCustoTotal_Leave");
        Forms.Evento(form, "txbQuantidade_Leave");
        form.Dispose();

        // Each of the two leave handlers shows one message.
        Assert.Equal(2, mensagens.Textos.Count);
    }

    // A production whose second ingredient movement is refused leaves no movement of that run.
    [Fact]
    public void ProducaoDeReceitaComSaidaRecusadaNaoBaixaNenhumIngrediente()
    {
        BancoLoja.Cria(db, "EstoqueReceita");
        // The unique index allows one movement of each type per product. Recipe 1 makes product 1
        // from 2 of product 2 and 1 of product 3; recipe 2 makes product 4 from products 5 and 2.
        BancoLoja.Executa(db, "EstoqueReceita", "insert into ProdutoPreco (CodProduto, CodEmp, PrecoVenda, PrecoCusto) values (1, 1, 20, 0), (2, 1, 5, 2), (3, 1, 5, 1), (4, 1, 20, 0), (5, 1, 5, 3); " +
            "insert into Receitac (CodEmp, CodProduto, Inativo, Quantidade) values (1, 1, 'N', 1), (1, 4, 'N', 1); " +
            "insert into ReceitaD (CodReceitaC, CodProduto, Quantidade, CustoMP, CustoTotal, Percentual) values (1, 2, 2, 0, 0, 0), (1, 3, 1, 0, 0, 0), (2, 5, 1, 0, 0, 0), (2, 2, 1, 0, 0, 0); " +
            "create unique index Estoque_um_movimento on Estoque (CodProduto, TipoMovimento)");
        parametros.usuario = "USUARIO";
        string movimentos = "select CodProduto, TipoMovimento, Quantidade from Estoque order by CodProduto";

        // Recipe 1 is produced once and reports "OK".
        Assert.Equal("OK", new Principal.Classes.Receita().produzReceita(1, 1, 1, "1", "0"));
        // One entry for the product made and one out for each ingredient.
        Assert.Equal("1|E|1.000;2|S|2.000;3|S|1.000", Linha(movimentos, "EstoqueReceita"));

        // Recipe 2 takes product 5 and then product 2, whose second out movement the index refuses.
        Assert.Equal("Não foi possível retirar os produtos do estoque!", new Principal.Classes.Receita().produzReceita(2, 1, 1, "4", "0"));
        // The result is the same as before: no row for product 4 and none for product 5, whose out
        // came before the refused one.
        Assert.Equal("1|E|1.000;2|S|2.000;3|S|1.000", Linha(movimentos, "EstoqueReceita"));
    }

    /// <summary>
    /// Reads the EstoqueEntrada database unless another is named.
    /// </summary>
    private string Linha(string sql, string banco = "EstoqueEntrada")
    {
        using var c = new SqlConnection(db.ConnectionString(banco));
        c.Open();
        using var r = new SqlCommand(sql, c).ExecuteReader();
        var linhas = new List<string>();
        while (r.Read())
            linhas.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r[i], CultureInfo.InvariantCulture))));
        // Rows are joined with ';', and a query with no rows gives an empty string.
        return string.Join(";", linhas);
    }
}
