/*
 * Exercises the Produto register window on the Produto database through its save and code-leave
 * handlers. xUnit makes a new class instance for each test, so the constructor adds a LOJA LTDA
 * company and a BEBIDAS section every time and sets the static CodEmpresa to 1. Mensagens captures
 * message boxes, so a test can require that a save shows none or shows a given warning.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Principal;
using Xunit;

namespace Tests;

/// <summary>The product register window, through its own handlers, on the stand-in with the base schema.</summary>
public class ProdutoTests : IClassFixture<SqlServerStandIn>
{
    readonly SqlServerStandIn db;

    public ProdutoTests(SqlServerStandIn db)
    {
        this.db = db;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
        BancoLoja.Cria(db, "Produto");
        BancoLoja.Executa(db, "Produto", "insert into Empresa (Razao, Fantasia, Estado) values ('LOJA LTDA', 'LOJA', 'SP'); insert into Secao (Descricao) values ('BEBIDAS')");
        parametros.CodEmpresa = 1;
    }

    [Fact]
    public void CadastraProdutoComPrecoReabreEAlteraOPreco()
    {
        using var mensagens = new Mensagens();
        using (var form = new Produto(null, null, null, null, 0, null, 1, false))
        {
            form.Show();
            Forms.Campo<TextBox>(form, "txbDescricao").Text = "REFRIGERANTE COLA 2L";
            Forms.Campo<TextBox>(form, "txbCodSecao").Text = "1";
            Forms.Campo<TextBox>(form, "txbSecao").Text = "BEBIDAS";
            Forms.Campo<TextBox>(form, "txbPrecoCusto").Text = "5,00";
            Forms.Campo<TextBox>(form, "txbPrecoVenda").Text = "8,50";
            Forms.Evento(form, "salvarToolStripMenuItem_Click");
            Assert.Empty(mensagens.Textos);
        }
        // Prices live in ProdutoPreco per company, so the lookup joins to the product by its
        // description and filters on CodEmp 1.
        Assert.Equal(8.50m, BancoLoja.Valor(db, "Produto", "select p.PrecoVenda from ProdutoPreco p inner join Produto d on d.Codigo = p.CodProduto where d.Descricao = 'REFRIGERANTE COLA 2L' and p.CodEmp = 1"));

        using (var form = new Produto(null, null, null, null, 0, null, 1, false))
        {
            form.Show();
            Forms.Campo<TextBox>(form, "txbCodigo").Text = "1";
            // Leaving the code field loads the saved product into the form, with the prices
            // written back as pt-BR text.
            Forms.Evento(form, "txbCodigo_Leave");
            Assert.Equal("REFRIGERANTE COLA 2L", Forms.Campo<TextBox>(form, "txbDescricao").Text);
            Assert.Equal("5,00", Forms.Campo<TextBox>(form, "txbPrecoCusto").Text);
            Assert.Equal("8,50", Forms.Campo<TextBox>(form, "txbPrecoVenda").Text);
            Forms.Campo<TextBox>(form, "txbPrecoVenda").Text = "9,00";
            Forms.Evento(form, "salvarToolStripMenuItem_Click");
        }
        // mensagens spans both windows, so a message box from either save also fails the check
        // below.
        Assert.Equal(9.00m, BancoLoja.Valor(db, "Produto", "select PrecoVenda from ProdutoPreco where CodProduto = 1 and CodEmp = 1"));
        Assert.Empty(mensagens.Textos);
    }

    [Fact]
    public void AbertoPelaEntradaDeMercadoriaMantemAUnidadeDoFornecedor()
    {
        // Here the unit KG comes in through the constructor, and the last argument is true, unlike
        // the other tests.
        using var form = new Produto("SEM GTIN", "ARROZ TIPO 1 5KG", "", "KG", 20m, "", 1, true);
        form.Show();
        Assert.Equal("KG", Forms.Campo<ComboBox>(form, "txbUnidade").Text);
    }

    [Fact]
    public void MultiploInvalidoNaoGravaOProdutoSemPrecos()
    {
        using var mensagens = new Mensagens();
        using (var form = new Produto(null, null, null, null, 0, null, 1, false))
        {
            form.Show();
            Forms.Campo<TextBox>(form, "txbDescricao").Text = "SUCO UVA 1L";
            Forms.Campo<TextBox>(form, "txbCodSecao").Text = "1";
            Forms.Campo<TextBox>(form, "txbSecao").Text = "BEBIDAS";
            Forms.Campo<TextBox>(form, "txbPrecoCusto").Text = "4,00";
            Forms.Campo<TextBox>(form, "txbPrecoVenda").Text = "7,00";
            // Clearing the combo makes it the only invalid field; everything else matches a valid
            // save.
            Forms.Campo<ComboBox>(form, "cmbMultiplo").Text = "";
            Forms.Evento(form, "salvarToolStripMenuItem_Click");
        }
        Assert.Contains("Múltiplo inválido, verifique!", mensagens.Textos);
        // The warning stops the save before any row is written, so not even the product without
        // prices exists.
        Assert.Equal(0L, System.Convert.ToInt64(BancoLoja.Valor(db, "Produto", "select count(*) from Produto where Descricao = 'SUCO UVA 1L'")));
    }
}
