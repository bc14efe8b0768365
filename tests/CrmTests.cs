/*
 * Drives the CRM deal card (CRM.Card) through its own handlers against a database the class fills
 * once with stages, a user, a customer, two products and a service. One test builds a new card
 * with two products, a service and a note, saves it, then reopens it by code and compares its
 * boxes and grids. The other saves a card while a trigger inserts a second CRMC row, and checks
 * that the card's product still points at the card's own code. Handlers are reached by name
 * through the Forms helpers, and Enter imitates the Return key the search boxes react to.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>The CRM deal card, through its own handlers, on the stand-in with the base schema.</summary>
public class CrmTests : IClassFixture<SqlServerStandIn>
{
    readonly SqlServerStandIn db;

    /// <summary>
    /// xunit runs this before each test with the same fixture, so both tests share the database
    /// named "Crm".
    /// </summary>
    public CrmTests(SqlServerStandIn db)
    {
        this.db = db;
        // Totals are compared as pt-BR text, such as "630,00".
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        BancoLoja.Cria(db, "Crm");
        // The rows are put in once for all the cases of the class.
        if (System.Convert.ToInt32(BancoLoja.Valor(db, "Crm", "select count(*) from CRMEtapas")) == 0)
        BancoLoja.Executa(db, "Crm", "update Parametros_tb set AlteraPrecoUnitario = 'S', AlteraPrecoTotal = 'S', PrecoPrazoVendas = 'N'; " +
            "insert into CRMEtapas (Descricao) values ('REUNIAO'), ('PROPOSTA'), ('FOLLOW UP'), ('NEGOCIACAO'), ('FECHAMENTO'); " +
            "insert into Usuario (Usuario, Inativo) values ('USUARIO', 'N'); " +
            "insert into Cliente (Nome, Inativo, TipoCliente, Email, Celular) values ('MARIA SOUZA', 'N', 'NORMAL', 'maria@example.com', '19999990001'); " +
            "insert into Produto (Descricao, Ativo, Unidade, PermiteDecimal) values ('PRODUTO A', 'S', 'UN', 'N'), ('PRODUTO B', 'S', 'KG', 'S'); " +
            "insert into ProdutoPreco (CodProduto, CodEmp, PrecoVenda, PrecoCusto) values (1, 1, 200, 120), (2, 1, 80, 50); " +
            "insert into Servico (Descricao, Inativo, PrecoVenda, PrecoCusto) values ('INSTALACAO', 'N', 150, 60); insert into ServicoPreco (CodEmp, CodServico) values (1, 1); " +
            "insert into ParametroDinamico (CodEmp, Parametro, Grupo, Valor) values (1, 'UTILIZA_SERVICO_CARD_CRM', 'CRM', 'S')");
        // Company 1 and the user "USUARIO" match the price rows and the Usuario row inserted
        // above.
        parametros.CodEmpresa = 1;
        parametros.CodEmpresaCRM = 1;
        parametros.usuarioCRM = "USUARIO";
    }

    static void Enter(Form card, string caixa, string texto, string handler)
    {
        Forms.Campo<TextBox>(card, caixa).Text = texto;
        // The KeyDown handler gets the card as sender and a Return key, as pressing Enter in the
        // box would give it.
        Forms.Chama(card, handler, card, new KeyEventArgs(Keys.Return));
    }

    /// <summary>
    /// Gives one string per grid row: the chosen columns' values joined by spaces, with an empty
    /// cell joining as empty text.
    /// </summary>
    static string[] Linhas(Form card, string grade, params int[] colunas) =>
        Forms.Campo<DataGridView>(card, grade).Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", colunas.Select(c => r.Cells[c].Value))).ToArray();

    [Fact]
    public void GravaEReabreOCardComProdutosServicosEAnotacoes()
    {
        int codigo;
        // Code 0 opens a new card.
        using (var card = new CRM.Card(0, "USUARIO", "NO"))
        {
            // Show raises the card's Load event before any box is filled.
            card.Show();
            Forms.Campo<TextBox>(card, "txbDescricaoCard").Text = "PROPOSTA LOJA";
            Forms.Campo<TextBox>(card, "txbNomeCliente").Text = "MARIA";
            // Leaving the customer box turns "MARIA" into the full customer; the assert on
            // reopening finds MARIA SOUZA and her e-mail.
            Forms.Evento(card, "txbFornecedor_Leave");
            Enter(card, "txbBuscaProduto", "1", "txbBuscaProduto_KeyDown");
            Forms.Campo<TextBox>(card, "txbQuantidade").Text = "2";
            // A quantity of 2 for product 1 gives 2 × 200 = 400.
            Forms.Evento(card, "txbQuantidade_Leave_1");
            Forms.Evento(card, "btnInserir_Click_1");
            Enter(card, "txbBuscaProduto", "2", "txbBuscaProduto_KeyDown");
            // Product 2 goes in with the quantity the window leaves, stored as 1,00, so 80.
            Forms.Evento(card, "btnInserir_Click_1");
            Enter(card, "txbBuscaServico", "1", "txbBuscaServico_KeyDown");
            Forms.Evento(card, "btnInserirServico_Click_1");
            Forms.Campo<TextBox>(card, "txbAnotacao").Text = "LIGAR NA SEGUNDA";
            Forms.Evento(card, "btnInserirAnotacao_Click");
            // A new card already shows its code, which is read before saving so the card can be
            // reopened by it.
            codigo = int.Parse(Forms.Campo<TextBox>(card, "txbCodigo").Text);
            Forms.Evento(card, "salvarToolStripMenuItem_Click");
        }

        // Reopening by code loads everything from the database, so each assert checks what the
        // save wrote.
        using (var card = new CRM.Card(codigo, "USUARIO", ""))
        {
            card.Show();
            Assert.Equal("PROPOSTA LOJA MARIA SOUZA maria@example.com", Forms.Campo<TextBox>(card, "txbDescricaoCard").Text + " " + Forms.Campo<TextBox>(card, "txbNomeCliente").Text + " " + Forms.Campo<TextBox>(card, "txbEmail").Text);
            Assert.True(Forms.Campo<RadioButton>(card, "radioNegociacao").Checked);
            Assert.Equal(new[] { "1 PRODUTO A 200,00 2,00 400,00", "2 PRODUTO B 80,00 1,00 80,00" }, Linhas(card, "dgvProduto", 1, 2, 4, 5, 6));
            Assert.Equal(new[] { "1 INSTALACAO 150,00 1,00 150,00" }, Linhas(card, "dgvServico", 1, 2, 3, 4, 5));
            Assert.Equal(new[] { "LIGAR NA SEGUNDA NEGOCIACAO" }, Linhas(card, "dgvAnotacao", 1, 2));
            // 400 + 80 for the products plus 150 for the service.
            Assert.Equal("630,00", Forms.Campo<TextBox>(card, "txbTotalGeral").Text);
        }
    }

    [Fact]
    public void CardNovoGuardaOsProdutosNoProprioCodigoMesmoComOutroCardGravadoJunto()
    {
        // Another user's card is written in the same instant as this one.
        BancoLoja.Executa(db, "Crm", "CREATE TRIGGER OutroUsuario ON CRMC AFTER INSERT AS INSERT INTO CRMC (Descricao) SELECT 'OUTRO USUARIO' FROM inserted WHERE Descricao = 'CARD JUNTO'");
        // The trigger's own insert has the description 'OUTRO USUARIO', which its filter skips, so
        // it adds only one row per card.
        using (var card = new CRM.Card(0, "USUARIO", "NO"))
        {
            card.Show();
            Forms.Campo<TextBox>(card, "txbDescricaoCard").Text = "CARD JUNTO";
            Enter(card, "txbBuscaProduto", "1", "txbBuscaProduto_KeyDown");
            Forms.Evento(card, "btnInserir_Click_1");
            Forms.Evento(card, "salvarToolStripMenuItem_Click");
        }

        // Exactly one product row joins to the row named 'CARD JUNTO', not to the row the trigger
        // inserted right after it.
        Assert.Equal(1, System.Convert.ToInt32(BancoLoja.Valor(db, "Crm", "select count(*) from CRMProdutos p join CRMC c on c.codigo = p.CodCRMC where c.Descricao = 'CARD JUNTO'")));
    }
}
