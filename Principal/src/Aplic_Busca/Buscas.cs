/*
 * Each class gives PesquisaPadrao a title, a query and a third string argument, and some override
 * Parametros to add their own SQL parameters. Every query matches with LIKE '%' + @pesquisa + '%',
 * so the typed text can appear anywhere in the column. An empty search becomes '%%' and matches
 * every non-null value. Columns wrapped in isnull also match rows where they are null. Columns
 * compared plainly, such as Nome or Descricao, never match a null.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// The Busca* lookups of the registration and movement screens: the chosen record's code goes
    /// back through parametros.codigo.
    /// </summary>
    public class BuscaProdutoPDV : PesquisaPadrao
    {
        private int codEmp;

        /// <summary>
        /// The inner join and the filters list only active products ('S') that have a price row for
        /// this company. This class passes parametros.produtopdv as the third base argument where
        /// most others pass "".
        /// </summary>
        public BuscaProdutoPDV(int codEmp)
            : base("Busca Produto", "SELECT prd.Codigo, prd.Descricao, pre.PrecoVenda FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                   "WHERE prd.Descricao LIKE '%' + @pesquisa + '%' and prd.Ativo = 'S' and pre.CodEmp = @codEmp ORDER BY prd.Descricao", parametros.produtopdv)
        {
            this.codEmp = codEmp;
        }

        protected override void Parametros(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@codEmp", codEmp);
        }
    }

    /// <summary>
    /// Same join without the Ativo filter, returning Ativo so inactive products are listed too.
    /// </summary>
    public class BuscaProduto : PesquisaPadrao
    {
        private int codEmp;

        public BuscaProduto(int codEmp)
            : base("Busca Produto", "SELECT prd.Codigo, prd.Descricao, pre.PrecoVenda, prd.Ativo FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                   "WHERE prd.Descricao LIKE '%' + @pesquisa + '%' and pre.CodEmp = @codEmp ORDER BY prd.Descricao", "")
        {
            this.codEmp = codEmp;
        }

        protected override void Parametros(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@codEmp", codEmp);
        }
    }

    public class BuscaProdutosPromocao : PesquisaPadrao
    {
        public BuscaProdutosPromocao()
            : base("Produtos em Promoção", "SELECT prd.Codigo, prd.Descricao, pre.PrecoVenda, pre.PrecoPromocao FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                   "WHERE isnull(pre.PrecoPromocao, 0) > 0 and prd.Descricao LIKE '%' + @pesquisa + '%' and pre.CodEmp = @codEmp ORDER BY prd.Descricao", "")
        {
        }

        /// <summary>
        /// Reads parametros.CodEmpresa each time the query runs, not at construction. A null or
        /// zero PrecoPromocao keeps a product out.
        /// </summary>
        protected override void Parametros(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa);
        }
    }

    /// <summary>Lists what a customer bought; nothing is handed back.</summary>
    public class BuscaProdutosClientes : PesquisaPadrao
    {
        private int codCliente;

        /// <summary>
        /// Returns one row per sold item, newest sale first, so a sale's code repeats once for each
        /// matching item.
        /// </summary>
        public BuscaProdutosClientes(int codCliente, string nomeCliente)
            : base("Produtos - " + nomeCliente, "SELECT c.Codigo, d.NomeProduto, d.CodProduto, c.DataMovimento, d.Quantidade, d.PrecoVenda FROM VendaD as d inner join VendaC as c on c.Codigo = d.CodigoVendaC " +
                   "WHERE c.CodCliente = @codCliente and d.NomeProduto LIKE '%' + @pesquisa + '%' ORDER BY c.DataMovimento desc", "")
        {
            this.codCliente = codCliente;
        }

        protected override void Parametros(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@codCliente", codCliente);
        }

        /// <summary>
        /// The empty override means a chosen row runs none of the base class's choice handling.
        /// </summary>
        protected override void Escolher(DataGridViewRow linha)
        {
        }
    }

    public class BuscaFornecedor : PesquisaPadrao
    {
        /// <summary>
        /// This query and the ones through BuscaOperacaoBancaria take no company parameter.
        /// </summary>
        public BuscaFornecedor()
            : base("Busca Fornecedor", "SELECT Codigo, Nome, Cpf, Inativo FROM Fornecedor WHERE Nome LIKE '%' + @pesquisa + '%' ORDER BY Nome", "")
        {
        }
    }

    public class BuscaTransportadora : PesquisaPadrao
    {
        public BuscaTransportadora()
            : base("Busca Transportadora", "SELECT Codigo, Nome, Cpf, Cidade, UF FROM Transportadora WHERE Nome LIKE '%' + @pesquisa + '%' ORDER BY Nome", "")
        {
        }
    }

    public class BuscaCartao : PesquisaPadrao
    {
        /// <summary>
        /// Card operators are read from Cliente, restricted to rows with TipoCliente 'CARTAO'.
        /// </summary>
        public BuscaCartao()
            : base("Busca Cartão", "SELECT Codigo, Nome, TipoCartao, Dias FROM Cliente WHERE Nome LIKE '%' + @pesquisa + '%' and TipoCliente = 'CARTAO' ORDER BY Nome", "")
        {
        }
    }

    public class BuscaEntrada : PesquisaPadrao
    {
        /// <summary>
        /// The movement lookups order by Codigo descending, so the newest records come first.
        /// </summary>
        public BuscaEntrada()
            : base("Busca Entrada", "SELECT Codigo, NomeFornecedor, NumeroNota, DataEntrada, TotalEntrada FROM EntradaC WHERE isnull(NomeFornecedor, '') LIKE '%' + @pesquisa + '%' ORDER BY Codigo desc", "")
        {
        }
    }

    public class BuscaTroca : PesquisaPadrao
    {
        public BuscaTroca()
            : base("Busca Troca", "SELECT Codigo, NomeCliente, DataMovimento, TotalTroca FROM TrocaC WHERE isnull(NomeCliente, '') LIKE '%' + @pesquisa + '%' ORDER BY Codigo desc", "")
        {
        }
    }

    public class BuscaOrcamento : PesquisaPadrao
    {
        public BuscaOrcamento()
            : base("Busca Orçamento", "SELECT Codigo, NomeCliente, DataMovimento, TotalOrcamento, Status FROM OrcamentoC WHERE isnull(NomeCliente, '') LIKE '%' + @pesquisa + '%' ORDER BY Codigo desc", "")
        {
        }
    }

    public class BuscaDevolucao : PesquisaPadrao
    {
        /// <summary>
        /// Also returns CodVendaC, the sale the return refers to.
        /// </summary>
        public BuscaDevolucao()
            : base("Busca Devolução", "SELECT Codigo, NomeCliente, DataMovimento, TotalDevolucao, CodVendaC FROM DevolucaoC WHERE isnull(NomeCliente, '') LIKE '%' + @pesquisa + '%' ORDER BY Codigo desc", "")
        {
        }
    }

    public class BuscaEtiqueta : PesquisaPadrao
    {
        public BuscaEtiqueta()
            : base("Busca Etiqueta", "SELECT Codigo, Descricao, DataMovimento FROM EtiquetaC WHERE isnull(Descricao, '') LIKE '%' + @pesquisa + '%' ORDER BY Codigo desc", "")
        {
        }
    }

    public class BuscaContaReceber : PesquisaPadrao
    {
        public BuscaContaReceber()
            : base("Busca Conta a Receber", "SELECT Codigo, NomeCliente, DataVencimento, Valor, ValorPago FROM ContaReceber WHERE isnull(NomeCliente, '') LIKE '%' + @pesquisa + '%' ORDER BY Codigo desc", "")
        {
        }
    }

    public class BuscaOperacaoBancaria : PesquisaPadrao
    {
        public BuscaOperacaoBancaria()
            : base("Busca Operação Bancária", "SELECT Codigo, Descricao, Tipo FROM OperacaoBancaria WHERE Descricao LIKE '%' + @pesquisa + '%' ORDER BY Descricao", "")
        {
        }
    }
}

namespace Principal.Aplic_Busca
{
    /// <summary>The entries a product came in on, opened from the product screen.</summary>
    public class BuscaEntradaProdutos : PesquisaPadrao
    {
        /// <summary>
        /// Unlike the other lookups, the company code is kept and sent as a string.
        /// </summary>
        private string codEmp;
        private string codProduto;

        public BuscaEntradaProdutos(string codEmp, string codProduto, string descricao)
            : base("Entradas do Produto", "SELECT c.Codigo, d.NomeProduto, c.NomeFornecedor, c.NumeroNota, c.DataEntrada, d.Quantidade, d.PrecoCusto FROM EntradaD as d inner join EntradaC as c on c.Codigo = d.CodigoEntradaC " +
                   "WHERE c.CodEmp = @codEmp and (@codProduto = '' or d.CodProduto = @codProduto) and d.NomeProduto LIKE '%' + @pesquisa + '%' ORDER BY c.DataEntrada desc", codProduto == "" ? descricao : "")
        {
            this.codEmp = codEmp;
            this.codProduto = codProduto;
        }

        protected override void Parametros(SqlCommand cmd)
        {
            cmd.Parameters.AddWithValue("@codEmp", codEmp);
            // A null product code is sent as "", which widens the search to all products.
            cmd.Parameters.AddWithValue("@codProduto", codProduto ?? "");
        }
    }

    /// <summary>Order closings that are not being deleted, by order number or customer.</summary>
    public class BuscaFechamentoPedido : PesquisaPadrao
    {
        /// <summary>
        /// The left join keeps closings with no customer. The text matches either the order number
        /// or the customer name, and closings marked EXCLUINDO or EXCLUIDO are left out.
        /// </summary>
        public BuscaFechamentoPedido()
            : base("Busca Fechamento de Pedido", "SELECT f.Codigo, f.Pedido, c.Nome, f.Status, f.DataFechamento FROM FechamentoPedidoC as f left join Cliente as c on c.Codigo = f.CodCliente " +
                   "WHERE (isnull(f.Pedido, '') LIKE '%' + @pesquisa + '%' or isnull(c.Nome, '') LIKE '%' + @pesquisa + '%') and isnull(f.Status, '') NOT IN ('EXCLUINDO', 'EXCLUIDO') ORDER BY f.Codigo desc", "")
        {
        }
    }

    public class BuscaMotorista : PesquisaPadrao
    {
        /// <summary>
        /// Matches drivers by name only, ordered alphabetically.
        /// </summary>
        public BuscaMotorista()
            : base("Busca Motorista", "SELECT Codigo, Nome, CPF FROM Motorista WHERE Nome LIKE '%' + @pesquisa + '%' ORDER BY Nome", "")
        {
        }
    }
}
