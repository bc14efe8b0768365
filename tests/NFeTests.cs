/*
 * Drives the NF-e issue window (EmissaoNFE) end to end through its private handlers, with each
 * test on its own database created on the shared SQL Server fixture. Cadastros seeds one company,
 * city, customer, note type, CFOP, NCM, product, price and tax rule, and registers a self-signed
 * certificate whose thumbprint it writes to Empresa. PreencheNota then fills the window the way a
 * user would. Each test fires the send, print, e-mail, cancel or correction handlers and checks
 * the stored rows, the XML and the files written. Dialogs the handlers open are answered by
 * WinForms timers that poll Application.OpenForms on the UI thread's message loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>The NF-e issue window over the base schema in the SQL Server stand-in.</summary>
public class NFeTests : IClassFixture<SqlServerStandIn>
{
    /// <summary>
    /// One fixture instance serves every test in the class, so each test creates its own database
    /// by name (LojaNFe, LojaNFeItem, ...) to keep its rows apart from the others.
    /// </summary>
    readonly SqlServerStandIn db;

    public NFeTests(SqlServerStandIn db)
    {
        this.db = db;
        // pt-BR on the current thread, which the window's controls also run on, so typed values
        // such as "5,00" and "2,50" parse with a comma as the decimal separator.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
    }

    /// <summary>
    /// A company, a customer, a product with its price and tax rule, and the note type that an NF-e
    /// of one item needs.
    /// </summary>
    internal static void Cadastros(SqlServerStandIn db, string banco)
    {
        // The codes used below (city 1, product 1, company 1, note type 1, contributor type 1, tax
        // rule 1) assume that each table's first row gets code 1 in the fresh database.
        BancoLoja.Cria(db, banco);
        // ProximaNFE 1 makes the first note number 1, which the tests later query by NumeroNota =
        // 1. The TributacaoD row matches SP, contributor type 1 and note type 1 with CFOP 5102,
        // CSOSN 102 and zero ICMS and IPI.
        BancoLoja.Executa(db, banco,
            "insert into Empresa (Razao, Fantasia, Cnpj, Ie, Endereco, NumeroEndereco, Bairro, Cidade, Estado, CEP, IBGE, Telefone, EmiteNFE, ProximaNFE, SerieNFe, AmbienteNFE, RegimeEmpresa) " +
            "values ('LOJA LTDA', 'LOJA', '11.222.333/0001-81', '123456789', 'RUA A', '10', 'CENTRO', 'SAO PAULO', 'SP', '01001000', '3550308', '1133334444', 'S', 1, 1, 'HOMOLOGAÇÃO', '1');" +
            "insert into Cidade (Nome, UF, IBGE) values ('SAO PAULO', 'SP', '3550308');" +
            "insert into Cliente (CodCidade, Nome, Cpf, Rg, Endereco, NumeroEndereco, Bairro, NomeCidade, UF, CEP, Email, ContribuinteICMS, CodTipoContribuinte, NomeTipoContribuinte, FisicaJuridica, Inativo) " +
            "values (1, 'JOSE DA SILVA', '529.982.247-25', '12345', 'RUA B', '20', 'CENTRO', 'SAO PAULO', 'SP', '01002000', 'jose@exemplo.com.br', '9', 1, 'NAO CONTRIBUINTE', 'F', 'N');" +
            "insert into TipoNotaFiscal (Descricao, MovimentaEstoque, SaidaEntrada) values ('VENDA', 'N', 'S');" +
            "insert into CFOP (CFOP, Descricao) values (5102, 'VENDA DE MERCADORIA');" +
            "insert into NCM (NCM, Descricao, CEST, AliqNacIBPTax, AliqEstIBPTax, AliqImpIBPTax) values ('22021000', 'AGUAS', '0300700', 0, 0, 0);" +
            "insert into Produto (Descricao, Unidade, NCM, CSTPisCofins, CodTributacao, Ativo, EAN) values ('AGUA MINERAL', 'UN', '22021000', '01', 1, 'S', '');" +
            "insert into ProdutoPreco (CodEmp, CodProduto, PrecoCusto, PrecoVenda) values (1, 1, 1, 2.5);" +
            "insert into TributacaoD (CodTributacaoC, CodEmp, UF, CodTipoContribuinte, CodTipoNotaFiscal, CFOP, CSOSN, CSTIPI, ICMS, RedICMS, ICMSST, RedICMSST, IVA, IPI) " +
            "values (1, 1, 'SP', 1, 1, '5102', '102', '99', 0, 0, 0, 0, 0, 0);");
        // Static parameters read by the window. They are set after seeding and stay set for every
        // later test in the process.
        parametros.CodEmpresa = 1;
        parametros.usuario = "ADMIN";
        // The company's digital certificate: a self-signed one in the user's certificate store.
        string der = Path.Combine(Path.GetTempPath(), "nfe-cert-" + db.Port + ".der");
        // openssl writes a 30-day self-signed RSA certificate in DER. The key goes to /dev/null,
        // so the certificate added to the store has no private key. WaitForExit ensures the file
        // is complete before it is read.
        Process.Start(new ProcessStartInfo("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout /dev/null -days 30 -subj /CN=LOJA -outform DER -out " + der) { UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
        var cert = new X509Certificate2(File.ReadAllBytes(der));
        var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadWrite);
        store.Add(cert);
        store.Close();
        // There is no WHERE clause, so every Empresa row gets the thumbprint; here that is the
        // single seeded company. This links the company to the store entry just added.
        BancoLoja.Executa(db, banco, "update Empresa set CertificadoDigital = '" + cert.Thumbprint + "'");
    }

    /// <summary>Fills the window as the user does: note type, customer and one item by code, and its payment.</summary>
    internal static void PreencheNota(EmissaoNFE nfe)
    {
        // Each step reads what the previous one filled, so the order below matters.
        Forms.Evento(nfe, "txbCodigo_Leave");
        // Codes, not names, are typed into the name boxes: "1" picks note type 1 on Return and
        // customer 1 on leave, both seeded by Cadastros.
        Forms.Campo<TextBox>(nfe, "txbNomeTipoNotaFiscal").Text = "1";
        Forms.Chama(nfe, "txbNomeTipoNotaFiscal_KeyDown", nfe, new KeyEventArgs(Keys.Return));
        Forms.Campo<TextBox>(nfe, "txbNomeCliente").Text = "1";
        Forms.Evento(nfe, "txbNomeCliente_Leave");
        Forms.Campo<TextBox>(nfe, "txbBuscaProduto").Text = "1";
        Forms.Evento(nfe, "txbBuscaProduto_Leave");
        // calculaQuantidade is called directly, between typing the quantity and inserting the
        // item. Worked example: quantity 2 at the seeded price 2.5 gives an item of 2 × 2.50 =
        // 5.00.
        Forms.Campo<TextBox>(nfe, "txbQuantidade").Text = "2";
        Forms.Chama(nfe, "calculaQuantidade");
        Forms.Evento(nfe, "btnInserir_Click_1");
        // The payment of 5,00 equals the item total of 5.00. The comma relies on the pt-BR culture
        // set in the constructor.
        Forms.Campo<TextBox>(nfe, "txbValorPagamento").Text = "5,00";
        Forms.Evento(nfe, "btnInserirPagamento_Click");
    }

    [Fact]
    public void EmiteNFeDeUmItemEImprimeODANFE()
    {
        Cadastros(db, "LojaNFe");
        // Collects the texts of messages the window shows, read back through Textos.
        using var mensagens = new Mensagens();
        // The DANFE layout question and the "note issued" message are answered by closing them.
        using var dialogos = new Timer { Interval = 50 };
        dialogos.Tick += (s, e) =>
        {
            // ToList copies OpenForms first, because closing a form while enumerating the live
            // collection would change it.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f is ImpressaoDANFE || f is Principal.Aplicacoes.MensagemNotaEmitida) f.Close();
        };
        dialogos.Start();
        // Show is called before any handler fires, so the form is loaded when its handlers touch
        // its controls.
        using var nfe = new EmissaoNFE("");
        nfe.Show();
        PreencheNota(nfe);
        Forms.Evento(nfe, "btnEnviar_Click");

        Assert.Equal("ENVIADA", BancoLoja.Valor(db, "LojaNFe", "select Status from NotaFiscalC where NumeroNota = 1 and ModeloNota = 'NFE'"));
        string chave = (string)BancoLoja.Valor(db, "LojaNFe", "select Chave from NotaFiscalC where NumeroNota = 1");
        string xml = (string)BancoLoja.Valor(db, "LojaNFe", "select XMLNFE from NotaFiscalC where NumeroNota = 1");
        // The XML uses a dot as the decimal separator regardless of the thread culture: 2 × 2.50 =
        // 5.00. cStat 100 is the authorization status stored with the note.
        Assert.Contains("<vNF>5.00</vNF>", xml);
        Assert.Contains("<cStat>100</cStat>", xml);

        // Printing writes the DANFE as text under ACBr\DANFE in the working directory, in a file
        // named after the note's key read above.
        Forms.Evento(nfe, "btnImprimir_Click");
        string danfe = File.ReadAllText(Path.Combine(Environment.CurrentDirectory, "ACBr", "DANFE", chave + ".txt"));
        Assert.Contains("AGUA MINERAL", danfe);
        // The customer's CPF is printed as digits only, with the seeded punctuation removed.
        Assert.Contains("JOSE DA SILVA  CNPJ/CPF 52998224725", danfe);
        Assert.Contains("PROTOCOLO DE AUTORIZAÇÃO: " + BancoLoja.Valor(db, "LojaNFe", "select Protocolo from NotaFiscalC where NumeroNota = 1"), danfe);

        // The XML goes to the customer from the company's DANFE account.
        BancoLoja.Executa(db, "LojaNFe", "update Empresa set EmailDANFE = 'nfe@loja.com.br'");
        // Success is reported through a message, which mensagens collects.
        Forms.Evento(nfe, "btnEnviarEmail_Click");
        Assert.Contains("E-mail enviado com sucesso", mensagens.Textos);
        // Takes the newest file in ACBr\Outbox by last write time, because earlier tests sharing
        // the directory may have left messages there.
        string eml = File.ReadAllText(new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, "ACBr", "Outbox")).GetFiles().OrderBy(f => f.LastWriteTimeUtc).Last().FullName);
        Assert.Contains("To: jose@exemplo.com.br", eml);
        Assert.Contains(chave, eml);
    }

    // A note of two items whose second item row the database refuses keeps none of its items and
    // is not sent; once the row is accepted, sending again stores both items under the same note.
    [Fact]
    public void NotaComItemRecusadoNaoGuardaItensNemEEnviada()
    {
        Cadastros(db, "LojaNFeItem");
        // Series 4 gives this note a key that differs from the other tests' notes. The unique
        // index on CodNotaFiscalC allows only one NotaFiscalD row per note, so inserting the
        // second item row fails.
        BancoLoja.Executa(db, "LojaNFeItem", "update Empresa set SerieNFe = 4; create unique index NotaFiscalD_um_item on NotaFiscalD (CodNotaFiscalC)");
        using var mensagens = new Mensagens();
        using var dialogos = new Timer { Interval = 50 };
        dialogos.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f is ImpressaoDANFE || f is Principal.Aplicacoes.MensagemNotaEmitida) f.Close();
        };
        dialogos.Start();
        using var nfe = new EmissaoNFE("");
        nfe.Show();
        PreencheNota(nfe);
        // Adds a second item line: product 1 at quantity 1, so 1 × 2.50. A matching 2,50 payment
        // follows, giving two item rows totalling 7.50.
        Forms.Campo<TextBox>(nfe, "txbBuscaProduto").Text = "1";
        Forms.Evento(nfe, "txbBuscaProduto_Leave");
        Forms.Campo<TextBox>(nfe, "txbQuantidade").Text = "1";
        Forms.Chama(nfe, "calculaQuantidade");
        Forms.Evento(nfe, "btnInserir_Click_1");
        Forms.Campo<TextBox>(nfe, "txbValorPagamento").Text = "2,50";
        Forms.Evento(nfe, "btnInserirPagamento_Click");
        Forms.Evento(nfe, "btnEnviar_Click");

        // Exactly one message is expected, and it carries SQL Server's UNIQUE index error. The
        // note stays PENDENTE with no item rows, so the first row's insert did not persist either.
        // The grid still holds both items, which lets the same window send again.
        Assert.Single(mensagens.Textos);
        Assert.Contains("UNIQUE", mensagens.Textos[0]);
        Assert.Equal("PENDENTE", BancoLoja.Valor(db, "LojaNFeItem", "select Status from NotaFiscalC"));
        Assert.Equal(0, Convert.ToInt32(BancoLoja.Valor(db, "LojaNFeItem", "select count(*) from NotaFiscalD")));
        Assert.Equal(2, Forms.Campo<DataGridView>(nfe, "dgvProduto").RowCount);

        // With the index dropped, the second send stores both item rows. A single NotaFiscalC row
        // shows that the resend reuses the pending note instead of adding another.
        BancoLoja.Executa(db, "LojaNFeItem", "drop index NotaFiscalD_um_item on NotaFiscalD");
        Forms.Evento(nfe, "btnEnviar_Click");

        Assert.Equal("ENVIADA", BancoLoja.Valor(db, "LojaNFeItem", "select Status from NotaFiscalC"));
        Assert.Equal(2, Convert.ToInt32(BancoLoja.Valor(db, "LojaNFeItem", "select count(*) from NotaFiscalD")));
        Assert.Equal(1, Convert.ToInt32(BancoLoja.Valor(db, "LojaNFeItem", "select count(*) from NotaFiscalC")));
    }

    [Fact]
    public void RecusaItemDeProdutoSemNCM()
    {
        Cadastros(db, "LojaNFeNCM");
        // With NCM null on the product, the insert inside PreencheNota must be refused with the
        // blank-NCM message. IsNewRow rows are excluded from the count because the grid's empty
        // new-entry row is not an item.
        BancoLoja.Executa(db, "LojaNFeNCM", "update Produto set NCM = null");
        using var mensagens = new Mensagens();
        using var nfe = new EmissaoNFE("");
        nfe.Show();
        PreencheNota(nfe);

        Assert.Contains("NCM está em branco, verifique!", mensagens.Textos);
        Assert.Equal(0, Forms.Campo<DataGridView>(nfe, "dgvProduto").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
    }

    [Fact]
    public void PesquisaDeClienteFechadaSemEscolhaNaoDeixaOClienteAnterior()
    {
        Cadastros(db, "LojaNFeCli");
        // Adds two customers whose names start with MARIA. The timer closes any PesquisaCliente
        // the lookup opens, without choosing either one.
        BancoLoja.Executa(db, "LojaNFeCli", "insert into Cliente (CodCidade, Nome, Cpf, UF, Inativo, TipoCliente) values (1, 'MARIA SOUZA', '111.444.777-35', 'SP', 'N', 'NORMAL'), (1, 'MARIA LIMA', '390.533.447-05', 'SP', 'N', 'NORMAL')");
        using var fecha = new Timer { Interval = 50 };
        fecha.Tick += (s, e) => { foreach (var f in Application.OpenForms.OfType<PesquisaCliente>().ToList()) f.Close(); };
        fecha.Start();
        using var nfe = new EmissaoNFE("");
        nfe.Show();
        // PreencheNota has already set customer 1. The empty code and CPF asserted below show that
        // the earlier customer was cleared rather than kept.
        PreencheNota(nfe);
        Forms.Campo<TextBox>(nfe, "txbNomeCliente").Text = "MARIA";
        Forms.Evento(nfe, "txbNomeCliente_Leave");

        Assert.Equal("", Forms.Campo<TextBox>(nfe, "txbCodCliente").Text);
        Assert.Equal("", Forms.Campo<TextBox>(nfe, "txbCPF").Text);
    }

    [Fact]
    public void InformacoesDeCertificadoForaDoRepositorioAvisaSemErro()
    {
        Cadastros(db, "LojaNFeCert");
        // Replaces the thumbprint with one other than the certificate Cadastros added. The menu
        // handler must report it in a message that contains the value.
        BancoLoja.Executa(db, "LojaNFeCert", "update Empresa set CertificadoDigital = '00AA11BB22CC'");
        using var mensagens = new Mensagens();
        using var nfe = new EmissaoNFE("");
        nfe.Show();

        Forms.Evento(nfe, "informaçõesDoCertificadoToolStripMenuItem_Click");

        Assert.Contains(mensagens.Textos, t => t.Contains("00AA11BB22CC"));
    }

    /// <summary>
    /// Answers the windows the cancel and correction jobs open as the user does: the reason and the
    /// correction text are typed and confirmed, "cancel the NF-e?" gets Yes, other messages are closed.
    /// </summary>
    static Timer Dialogos(System.Collections.Generic.List<string> textos, string texto)
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Closes the DANFE layout question and the "note issued" message; the other
                // branches handle the rest.
                if (f is ImpressaoDANFE || f is Principal.Aplicacoes.MensagemNotaEmitida) f.Close();
                else if (f is MotivoCancelamentoNFe && f.Tag == null)
                {
                    // Tag marks a window as already answered, so a later tick does not retype and
                    // click again while the window is still closing.
                    f.Tag = 1;
                    // Uses whichever TextBox and Button come first in the window's Controls
                    // collection.
                    f.Controls.OfType<TextBox>().First().Text = texto;
                    f.Controls.OfType<Button>().First().PerformClick();
                }
                else if (f is CartaCorrecaoNFE && f.Tag == null)
                {
                    f.Tag = 1;
                    Forms.Campo<TextBox>(f, "txbCorrecao").Text = texto;
                    // The click is queued with BeginInvoke, so it runs from the message loop after
                    // this tick has finished its pass over OpenForms, rather than inside it.
                    f.BeginInvoke(new Action(Forms.Campo<Button>(f, "btnEnviar").PerformClick));
                }
                else if (f.GetType().Name == "MessageBoxForm")
                {
                    // MessageBoxForm is matched by type name. Its text is read from the non-public
                    // field msgbox_text when that field exists, and from the window caption
                    // otherwise.
                    string msg = (f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(f) as string) ?? f.Text;
                    textos.Add(msg);
                    // Only the question about cancelling the NF-e is answered Yes; setting
                    // DialogResult on a modal form closes it with that result. Every other message
                    // is closed after its text is recorded.
                    if (msg.Contains("cancelar a NFe")) f.DialogResult = DialogResult.Yes; else f.Close();
                }
            }
        };
        timer.Start();
        return timer;
    }

    [Fact]
    public void CancelaUmaNFeEnviada()
    {
        Cadastros(db, "LojaNFeCanc");
        BancoLoja.Executa(db, "LojaNFeCanc", "update Empresa set SerieNFe = 2"); // a key of its own: the authority refuses a second note 1 of series 1
        var textos = new System.Collections.Generic.List<string>();
        using var dialogos = Dialogos(textos, "CLIENTE DESISTIU DA COMPRA");
        using var nfe = new EmissaoNFE("");
        nfe.Show();
        PreencheNota(nfe);
        Forms.Evento(nfe, "btnEnviar_Click");
        // Checks the window's status box, not the table, before moving on to the cancellation.
        Assert.Equal("ENVIADA", Forms.Campo<Control>(nfe, "txbStatusNFe").Text);

        // In this flow the timer answers Yes to the cancel question and types the reason into
        // MotivoCancelamentoNFe.
        Forms.Evento(nfe, "btnConsultarNFe_Click");

        Assert.Contains("Nota fiscal cancelada com sucesso!", textos);
        Assert.Equal("CANCELADA", BancoLoja.Valor(db, "LojaNFeCanc", "select Status from NotaFiscalC where NumeroNota = 1"));
        string xml = (string)BancoLoja.Valor(db, "LojaNFeCanc", "select XMLCancelamento from NotaFiscalC where NumeroNota = 1");
        Assert.Contains("CLIENTE DESISTIU DA COMPRA", xml);
        // 110111 is the NF-e cancellation event type, stored in XMLCancelamento together with the
        // reason typed.
        Assert.Contains("<tpEvento>110111</tpEvento>", xml);
    }

    [Fact]
    public void EnviaCartaDeCorrecaoDeUmaNFe()
    {
        Cadastros(db, "LojaNFeCCe");
        BancoLoja.Executa(db, "LojaNFeCCe", "update Empresa set SerieNFe = 3"); // a key of its own: the authority refuses a second note 1 of series 1
        var textos = new System.Collections.Generic.List<string>();
        using var dialogos = Dialogos(textos, "ENDERECO DO CLIENTE E RUA B 20 FUNDOS");
        using var nfe = new EmissaoNFE("");
        nfe.Show();
        PreencheNota(nfe);
        Forms.Evento(nfe, "btnEnviar_Click");

        // Opens CartaCorrecaoNFE. Dialogos types the correction text and queues a click on its
        // send button.
        Forms.Evento(nfe, "enviarCartaDeCorreçãoToolStripMenuItem_Click");

        Assert.Contains("Carta de correção emitida com sucesso!", textos);
        string xml = (string)BancoLoja.Valor(db, "LojaNFeCCe", "select XMLCartaCorrecao from NotaFiscalC where NumeroNota = 1");
        Assert.Contains("ENDERECO DO CLIENTE E RUA B 20 FUNDOS", xml);
        // 110110 is the NF-e correction-letter event type.
        Assert.Contains("<tpEvento>110110</tpEvento>", xml);

        // A second letter for the same NF-e. A refused letter leaves its window open; it is closed
        // so that the refusal is reported.
        textos.Clear();
        // Every 200 ms, closes any CartaCorrecaoNFE once a message containing "não enviada" has
        // been collected. A refused letter's window then ends and the refusal is reported.
        using var fecha = new Timer { Interval = 200 };
        fecha.Tick += (s, e) => { if (textos.Any(t => t.Contains("não enviada"))) foreach (var f in Application.OpenForms.OfType<CartaCorrecaoNFE>().ToList()) f.Close(); };
        fecha.Start();

        // The second window is a new form with a null Tag, so Dialogos types and sends the same
        // text again.
        Forms.Evento(nfe, "enviarCartaDeCorreçãoToolStripMenuItem_Click");

        Assert.Contains("Carta de correção emitida com sucesso!", textos);
        xml = (string)BancoLoja.Valor(db, "LojaNFeCCe", "select XMLCartaCorrecao from NotaFiscalC where NumeroNota = 1");
        // The second event for the same note carries sequence 2 in the stored correction XML.
        Assert.Contains("<nSeqEvento>2</nSeqEvento>", xml);
    }

    // A card-paid integration order leaves with its SAT coupon when the company issues SAT and
    // EMITIR_SAT_VENDA_CARTAO is S.
    [Fact]
    public void PedidoDeIntegracaoPagoNoCartaoEmiteOSAT()
    {
        // A BancoVendas database is created besides the store database. The ini gets the cloud
        // server address and terminal 1, appended to whatever the file already holds.
        BancoLoja.Cria(db, "IntegracaoSAT");
        db.CreateDatabase("BancoVendas");
        File.AppendAllText("Parametros.ini", "ServidorNuvem=127.0.0.1," + db.Port + "\r\n[CAIXA]\r\nTerminal=1\r\n");
        // Seeds customers CONSUMIDOR and a CARTAO-type VISA, and an open till (Status A) on
        // terminal 1, matching the ini. Both dynamic parameters are set to S. Order S1 totals 100,
        // from 2 units at 50.
        BancoLoja.Executa(db, "IntegracaoSAT",
            "insert into Empresa (Razao, Cnpj, Ie, EmiteSAT) values ('LOJA LTDA', '11.222.333/0001-81', '123456789', 'S');" +
            "insert into Cliente (Nome, Inativo, TipoCliente) values ('CONSUMIDOR', 'N', 'NORMAL'), ('VISA', 'N', 'CARTAO'); insert into CaixaC (CodEmp, data, Status, Terminal) values (1, getdate(), 'A', 1);" +
            "insert into ParametroDinamico (CodEmp, Parametro, Grupo, Valor) values (1, 'INCLUIR_VENDAS_INTEGRACAO_CAIXA', 'PDV', 'S'), (1, 'EMITIR_SAT_VENDA_CARTAO', 'VENDA', 'S');" +
            "insert into VendaIntegracaoC (Plataforma, ID, Data, SubTotal, Entrega, Total, Cliente, Situacao, NumeroVenda, Tipo, CodEmp) values ('Ifood', 'S1', getdate(), 100, 0, 100, 'CARLOS', 'P', 4400, 'DELIVERY', 1);" +
            "insert into VendaIntegracaoD (CodProduto, IDVendaIntegracaoC, NomeProduto, Plataforma, PrecoTotal, PrecoUnitario, Quantidade, Unidade) values (1, 'S1', 'CAMISA', 'Ifood', 100, 50, 2, 'UN')");
        // Company 1 is also set as the consumer company read by the integration flow.
        parametros.CodEmpresaConsumer = 1;
        using var mensagens = new Mensagens();
        // feitos holds each form already handled. HashSet.Add returns false for a form seen
        // before, so each visible form is acted on at most once across ticks.
        var feitos = new System.Collections.Generic.HashSet<Form>();
        using var passos = new Timer { Interval = 150 };
        passos.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && feitos.Add(f)).ToList())
                if (f.GetType().Name == "OpcoesIntegracao") f.BeginInvoke((Action)(() => Forms.Evento(f, "toolStripMenuItem2_Click")));
                else if (f.GetType().Name == "FormaPagamentoPDV") f.BeginInvoke((Action)(() => { Forms.Campo<ComboBox>(f, "cmbTipo").SelectedIndex = 3; Forms.Evento(f, "btnAdicionar_Click"); }));
                else if (f.Modal) f.Close();
        };
        passos.Start();
        using var opcoes = new Principal.Aplic_Busca.OpcoesIntegracao("Ifood", "S1", false, "", false, "", false, "", 1, "ADMIN");
        // ShowDialog blocks here until the flow closes the options window; every step runs from
        // the timer meanwhile.
        opcoes.ShowDialog();

        // TipoFiscal SAT on the sale linked to order S1 through CodVendaC shows that the coupon
        // was issued.
        Assert.Equal("SAT", BancoLoja.Valor(db, "IntegracaoSAT", "select TipoFiscal from VendaC where Codigo = (select CodVendaC from VendaIntegracaoC where ID = 'S1')"));
    }
}
