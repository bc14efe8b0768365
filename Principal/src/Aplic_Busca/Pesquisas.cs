/*
 * Concrete lookups built on PesquisaPadrao, each supplying a title, a SELECT filtered by
 * @pesquisa, and its starting text (parametros.pesquisa, text passed in, or empty). Lookups whose
 * queries name more parameters, such as @codEmp or the numbered @c0, @c1 and so on, add them in
 * Parametros. Where callers need more than code and name, Escolher either calls the base first,
 * which fills parametros.codigo and parametros.pesquisa from cells 0 and 1, and then adds fields,
 * or skips the base and writes its own public fields. In both cases the SELECT's column order
 * decides what each cell index means.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// The Pesquisa* lookups: each opens on parametros.pesquisa (or the text it is given) and hands
    /// the chosen row back through parametros.codigo / parametros.pesquisa or the fields its callers read.
    /// </summary>
    public class PesquisaProduto : PesquisaPadrao
    {
        /// <summary>
        /// Kept for Parametros; the inner join with ProdutoPreco on this company lists only
        /// products that have a price row for it.
        /// </summary>
        private int codEmp;

        /// <param name="fabricante">true searches the manufacturer's code instead of the description.</param>
        public PesquisaProduto(int codEmp, bool fabricante)
            : base("Pesquisa Produto", "SELECT prd.Codigo, prd.Descricao, pre.PrecoVenda, pre.PrecoCusto, prd.NCM, prd.CSTPisCofins FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                   (fabricante ? "WHERE prd.CodFabricante = @pesquisa" : "WHERE prd.Descricao LIKE '%' + @pesquisa + '%'") +
                   " and prd.Ativo = 'S' and pre.CodEmp = @codEmp ORDER BY prd.Descricao", parametros.pesquisa)
        {
            // Assigned after the base constructor; the query does not run until Load, so
            // Parametros sees this value.
            this.codEmp = codEmp;
        }

        protected override void Parametros(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@codEmp", codEmp);
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            // The base fills parametros.codigo and parametros.pesquisa from Codigo and Descricao;
            // cells 2 and 3 are the sale and cost prices.
            base.Escolher(linha);
            // Formatted with two decimals in the current culture; for example, 1234.5 gives
            // "1,234.50", or "1.234,50" in a comma-decimal culture.
            parametros.precovendanota = Convert.ToDecimal(linha.Cells[2].Value).ToString("N2");
            parametros.precocusto = Convert.ToDecimal(linha.Cells[3].Value).ToString("N2");
            // Read by name, so a null NCM or CST becomes "".
            parametros.ncm = Campo(linha, "NCM");
            parametros.cstpiscofins = Campo(linha, "CSTPisCofins");
        }
    }

    public class PesquisaServico : PesquisaPadrao
    {
        private int codEmp;

        /// <summary>
        /// Same shape as the product lookup, but it filters on Inativo = 'N' instead of Ativo =
        /// 'S'.
        /// </summary>
        public PesquisaServico(int codEmp)
            : base("Pesquisa Serviço", "SELECT prd.Codigo, Descricao, PrecoVenda, PrecoCusto FROM Servico as prd inner join ServicoPreco as pre on pre.CodServico = prd.Codigo " +
                   "WHERE Descricao LIKE '%' + @pesquisa + '%' and Inativo = 'N' and pre.CodEmp = @codEmp ORDER BY Descricao", parametros.pesquisa)
        {
            this.codEmp = codEmp;
        }

        protected override void Parametros(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@codEmp", codEmp);
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            base.Escolher(linha);
            // Cells 2 and 3 follow the SELECT: sale price, then cost price.
            parametros.precovendanota = Convert.ToDecimal(linha.Cells[2].Value).ToString("N2");
            parametros.precocusto = Convert.ToDecimal(linha.Cells[3].Value).ToString("N2");
        }
    }

    /// <summary>Active customers of type NORMAL by name or nickname; crediario keeps out those
    /// blocked for credit sales, todos lists every Cliente row.</summary>
    public class PesquisaCliente : PesquisaPadrao
    {
        /// <summary>
        /// Keeps the active NORMAL filter; only the credit-sale block is optional.
        /// </summary>
        public PesquisaCliente(bool crediario) : this(crediario, false)
        {
        }

        public PesquisaCliente(bool crediario, bool todos)
            : base("Pesquisa Cliente", "SELECT Codigo, Nome, Apelido, CPF, RG, Endereco, NumeroEndereco, Bairro, NomeCidade, UF, CEP, Email, ContribuinteICMS, CodTipoContribuinte, NomeTipoContribuinte FROM Cliente " +
                   "WHERE (Nome LIKE '%' + @pesquisa + '%' or Apelido LIKE '%' + @pesquisa + '%')" +
                   (todos ? "" : " and Inativo = 'N' and TipoCliente = 'NORMAL'") +
                   (crediario ? " and BloqueiaVendaCrediario = 'N'" : "") + " ORDER BY Nome", parametros.pesquisa)
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            base.Escolher(linha);
            // Customers store the house number in NumeroEndereco, whereas the supplier lookup
            // passes Numero.
            DadosNota(linha, "NumeroEndereco");
        }
    }

    /// <summary>The customer lookup under the name the write-off and NF-e windows open it by.</summary>
    public class buscaCliente : PesquisaCliente
    {
        /// <summary>
        /// Opens with neither the credit-sale filter nor the all-rows option.
        /// </summary>
        public buscaCliente() : base(false)
        {
        }
    }

    public class PesquisaVendedor : PesquisaPadrao
    {
        /// <summary>
        /// Uses the base Escolher: cell 0 (Codigo) goes to parametros.codigo and cell 1 (Nome) to
        /// parametros.pesquisa.
        /// </summary>
        public PesquisaVendedor()
            : base("Pesquisa Vendedor", "SELECT Codigo, Nome FROM Vendedor WHERE Inativo = 'N' and Nome LIKE '%' + @pesquisa + '%' ORDER BY Nome", parametros.pesquisa)
        {
        }
    }

    public class PesquisaFornecedor : PesquisaPadrao
    {
        /// <summary>
        /// Apelido is searched but not selected, so it does not appear in the grid.
        /// </summary>
        public PesquisaFornecedor()
            : base("Pesquisa Fornecedor", "SELECT Codigo, Nome, CPF, RG, Endereco, Numero, Bairro, NomeCidade, UF, CEP, Email, ContribuinteICMS, CodTipoContribuinte, NomeTipoContribuinte FROM Fornecedor " +
                   "WHERE Inativo = 'N' and (Nome LIKE '%' + @pesquisa + '%' or Apelido LIKE '%' + @pesquisa + '%') ORDER BY Nome", parametros.pesquisa)
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            base.Escolher(linha);
            DadosNota(linha, "Numero");
        }
    }

    public class PesquisaContaBancaria : PesquisaPadrao
    {
        /// <summary>
        /// isnull counts a NULL Inativo as active.
        /// </summary>
        public PesquisaContaBancaria()
            : base("Pesquisa Conta Bancária", "SELECT Codigo, Descricao FROM ContaBancaria WHERE isnull(Inativo, 'N') = 'N' and Descricao LIKE '%' + @pesquisa + '%' ORDER BY Descricao", parametros.pesquisa)
        {
        }
    }

    public class PesquisaTributacao : PesquisaPadrao
    {
        public PesquisaTributacao()
            : base("Pesquisa Tributação", "SELECT Codigo, Descricao FROM TributacaoC WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Descricao", parametros.pesquisa)
        {
        }
    }

    public class PesquisaSecao : PesquisaPadrao
    {
        public PesquisaSecao()
            : base("Pesquisa Seção", "SELECT Codigo, Descricao FROM Secao WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Descricao", parametros.pesquisa)
        {
        }
    }

    /// <summary>Plan-of-accounts codes are text ("1.01.01.001"): the choice goes to parametros.codigoplanocontas.</summary>
    public class PesquisaPlanoContas : PesquisaPadrao
    {
        public PesquisaPlanoContas()
            : base("Pesquisa Plano de Contas", "SELECT Codigo, Descricao FROM PlanoContas WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Codigo", parametros.pesquisa)
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            parametros.codigoplanocontas = linha.Cells[0].Value.ToString();
            parametros.pesquisa = linha.Cells[1].Value.ToString();
        }
    }

    public class PesquisaNCM : PesquisaPadrao
    {
        /// <summary>
        /// Both stay "" when the window closes without a choice, so the caller can test for that.
        /// </summary>
        public string codigoncmretornado = "";
        public string descricaoncmretornado = "";

        /// <summary>
        /// The code matches by prefix and the description anywhere: typing 8471 lists NCMs starting
        /// with 8471 plus any description containing it.
        /// </summary>
        public PesquisaNCM()
            : base("Pesquisa NCM", "SELECT NCM, Descricao FROM NCM WHERE NCM LIKE @pesquisa + '%' or Descricao LIKE '%' + @pesquisa + '%' ORDER BY NCM", parametros.pesquisa)
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            // Results stay on this instance, and parametros is not touched.
            codigoncmretornado = linha.Cells[0].Value.ToString();
            descricaoncmretornado = linha.Cells[1].Value.ToString();
        }
    }

    public class PesquisaCentroCusto : PesquisaPadrao
    {
        public PesquisaCentroCusto()
            : base("Pesquisa Centro de Custo", "SELECT Codigo, Descricao FROM CentroCusto WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Descricao", parametros.pesquisa)
        {
        }
    }

    /// <summary>Cards are Cliente rows with TipoCliente 'CARTAO'; codigoCart stays null when nothing is chosen.</summary>
    public class PesquisaCartao : PesquisaPadrao
    {
        /// <summary>
        /// All four stay null until a row is chosen.
        /// </summary>
        public string codigoCart;
        public string descricaoCart;
        public string tipocartaoCart;
        public string vencimentopadraocartaoCart;

        public PesquisaCartao(string texto)
            : base("Pesquisa Cartão", "SELECT Codigo, Nome, TipoCartao, Dias FROM Cliente WHERE Nome LIKE '%' + @pesquisa + '%' and TipoCliente = 'CARTAO' ORDER BY Nome", texto)
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            // Indexes follow the SELECT: Codigo, Nome, TipoCartao, Dias.
            codigoCart = linha.Cells[0].Value.ToString();
            descricaoCart = linha.Cells[1].Value.ToString();
            tipocartaoCart = linha.Cells[2].Value.ToString();
            vencimentopadraocartaoCart = linha.Cells[3].Value.ToString();
        }
    }

    /// <summary>PIX accounts are Cliente rows with TipoCliente 'PIX'; codigoPIX stays null when nothing is chosen.</summary>
    public class PesquisaPIX : PesquisaPadrao
    {
        /// <summary>
        /// All four stay null until a row is chosen.
        /// </summary>
        public string codigoPIX;
        public string descricaoPIX;
        public string codigocontabancariaPIX;
        public string nomecontabancariaPIX;

        public PesquisaPIX(string texto)
            : base("Pesquisa PIX", "SELECT Codigo, Nome, CodConta, NomeConta FROM Cliente WHERE Nome LIKE '%' + @pesquisa + '%' and TipoCliente = 'PIX' ORDER BY Nome", texto)
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            // Indexes follow the SELECT: Codigo, Nome, CodConta, NomeConta.
            codigoPIX = linha.Cells[0].Value.ToString();
            descricaoPIX = linha.Cells[1].Value.ToString();
            codigocontabancariaPIX = linha.Cells[2].Value.ToString();
            nomecontabancariaPIX = linha.Cells[3].Value.ToString();
        }
    }

    public class PesquisaTipoNotaFiscal : PesquisaPadrao
    {
        public PesquisaTipoNotaFiscal()
            : base("Pesquisa Tipo de Nota Fiscal", "SELECT Codigo, Descricao FROM TipoNotaFiscal WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Descricao", parametros.pesquisa)
        {
        }
    }

    public class PesquisaFamilia : PesquisaPadrao
    {
        public PesquisaFamilia()
            : base("Pesquisa Família", "SELECT Codigo, Descricao FROM Familia WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Descricao", parametros.pesquisa)
        {
        }
    }

    public class PesquisaCidade : PesquisaPadrao
    {
        public PesquisaCidade()
            : base("Pesquisa Cidade", "SELECT Codigo, Nome, UF FROM Cidade WHERE Nome LIKE '%' + @pesquisa + '%' ORDER BY Nome", parametros.pesquisa)
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            base.Escolher(linha);
            // Cell 2 is UF; the base has already set the city's code and name.
            parametros.uf = linha.Cells[2].Value.ToString();
        }
    }

    public class PesquisaTransportadora : PesquisaPadrao
    {
        public PesquisaTransportadora()
            : base("Pesquisa Transportadora", "SELECT Codigo, Nome FROM Transportadora WHERE Nome LIKE '%' + @pesquisa + '%' ORDER BY Nome", parametros.pesquisa)
        {
        }
    }

    public class PesquisaTipoContribuinte : PesquisaPadrao
    {
        public PesquisaTipoContribuinte()
            : base("Pesquisa Tipo de Contribuinte", "SELECT Codigo, Descricao FROM TipoContribuinte WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Descricao", parametros.pesquisa)
        {
        }
    }

    /// <summary>codigo stays "" when nothing is chosen.</summary>
    public class PesquisaMovimentacaoEstoque : PesquisaPadrao
    {
        public string codigo = "";
        public string nome = "";

        public PesquisaMovimentacaoEstoque(string texto)
            : base("Pesquisa Movimentação de Estoque", "SELECT Codigo, Descricao FROM MovimentacaoEstoque WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Descricao", texto)
        {
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            codigo = linha.Cells[0].Value.ToString();
            nome = linha.Cells[1].Value.ToString();
        }
    }

    /// <summary>Open tabs of the company; the chosen tab goes to parametros.codigocomandaformatado as "$" and
    /// its number, the form the PDV's product box takes a tab in.</summary>
    public class PesquisaComandaPendente : PesquisaPadrao
    {
        /// <summary>
        /// Starts with empty text, so the first search lists every open tab of the company. isnull
        /// lets tabs without a name match, since NULL LIKE '%' is not true.
        /// </summary>
        public PesquisaComandaPendente()
            : base("Comandas Pendentes", "SELECT NumeroComanda, NomeComanda FROM ComandaC WHERE Situacao = 'O' and CodEmp = @codEmp and isnull(NomeComanda, '') LIKE '%' + @pesquisa + '%' ORDER BY NumeroComanda", "")
        {
        }

        protected override void Parametros(SqlCommand cmd)
        {
            // The company comes from parametros.CodEmpresa at search time, not from the
            // constructor.
            cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa);
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            // For example, tab 15 becomes "$15"; parametros.codigo and parametros.pesquisa are not
            // set.
            parametros.codigocomandaformatado = "$" + linha.Cells[0].Value.ToString();
        }
    }
}

namespace Principal.Aplic_Busca
{
    /// <summary>Chooses among the customers a free-text lookup matched (BuscaCodigo): the chosen code
    /// goes to codigoRetornado, which stays 0 when the window closes without a choice.</summary>
    public class PesquisaClienteClasse : PesquisaPadrao
    {
        public int codigoRetornado { get; private set; }
        private List<Classes.BuscaCodigo.Cliente> clientes;

        public PesquisaClienteClasse(List<Classes.BuscaCodigo.Cliente> clientes)
            : base("Pesquisa Cliente", "SELECT Codigo, Nome, Apelido FROM Cliente WHERE Codigo IN (" + string.Join(", ", clientes.Select((c, i) => "@c" + i)) + ") " +
                   "and (Nome LIKE '%' + @pesquisa + '%' or isnull(Apelido, '') LIKE '%' + @pesquisa + '%') ORDER BY Nome", "")
        {
            // Stored after the base constructor has built the SQL; Parametros reads it when Load
            // runs the search.
            this.clientes = clientes;
        }

        protected override void Parametros(SqlCommand cmd)
        {
            // int.Parse turns each text code into the number the IN list compares with, and index
            // i pairs each value with @c plus i.
            for (int i = 0; i < clientes.Count; i++)
                cmd.Parameters.AddWithValue("@c" + i, int.Parse(clientes[i].codigo));
        }

        protected override void Escolher(DataGridViewRow linha)
        {
            codigoRetornado = Convert.ToInt32(linha.Cells[0].Value);
        }
    }
}
