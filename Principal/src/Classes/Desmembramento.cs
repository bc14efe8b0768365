/*
 * Handles product break-down. A DesmembramentoC header ties a source product to DesmembramentoD
 * rows that list products with percentages. Given a header code, insereEstoqueDesmembramento turns
 * an incoming quantity into one stock entry per listed product. insereCustoDesmembramento turns a
 * cost into each listed product's ProdutoPreco cost. Both load the percentage rows first, and both
 * verifica methods look up active headers. All methods share one Conexao and one reusable
 * SqlCommand field, closing and reopening the connection between steps.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
namespace Principal.Classes
{
    public class Desmembramento
    {
        private Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// One DesmembramentoD row; the percentages are whole numbers that are divided by 100 when
        /// applied.
        /// </summary>
        public class produtosDesmembramento
        {
            public string codigoProduto { get; set; }
            public decimal percentualEstoque { get; set; }
            public decimal percentualDesossa { get; set; }
            public decimal percentualCusto { get; set; }
            public decimal percentualPerdas { get; set; }
        }

        /// <summary>
        /// Returns the Codigo of an active DesmembramentoC row for the product other than
        /// codigoDesossaC, or 0 when there is none. With several matches, the first row read is
        /// used.
        /// </summary>
        public int verificaProdutoExiste(int codigoProduto, int codigoDesossaC)
        {
            comando.Connection = conn.conectar();

            string filtroCodDesossa = "";

            // Zero or a negative code adds no exclusion, so every active header for the product is
            // considered.
            if (codigoDesossaC > 0)
                filtroCodDesossa = " and Codigo <> '" + codigoDesossaC.ToString() + "'";

            conn.desconectar();

            conn.conectar();

            comando.CommandText = "select isnull(Codigo,0) as Codigo from DesmembramentoC " +
                                    " where CodProduto = '" + codigoProduto.ToString() + "' and Inativo = 'N' " + filtroCodDesossa + " ";

            SqlDataReader dr = comando.ExecuteReader();
            // When HasRows is true, this Read has already loaded the first row for the Codigo
            // lookup; isnull turns a null Codigo into 0.
            dr.Read();

            if (dr.HasRows)
                return int.Parse(dr["Codigo"].ToString());
            else
                return 0;
        }

        /// <summary>
        /// Inserts one 'E' Estoque row per listed product, linked to entry codigoEntradaC, with
        /// quantity estoqueEntrada × PercentualEstoque / 100. For example, 50 entering at 30% gives
        /// 15.00. An empty percentage list inserts nothing.
        /// </summary>
        public void insereEstoqueDesmembramento(string codigoDesmembramentoC, decimal estoqueEntrada, string codigoEntradaC)
        {
            Estoque estoq = new Estoque();
            comando.Connection = conn.conectar();
            List<produtosDesmembramento> produtos = new List<produtosDesmembramento>();

            conn.desconectar();

            string sql = "select CodProduto, PercentualEstoque, PercentualDesossa, PercentualCusto, PercentualPerdas " +
                         "from DesmembramentoD where CodDesmembramentoC = @codigoDesmembramentoC";

            SqlCommand cm = new SqlCommand(sql, conn.conectar());
            cm.Parameters.AddWithValue("@codigoDesmembramentoC", codigoDesmembramentoC ?? "");
            conn.conectar();
            SqlDataReader dr = cm.ExecuteReader();
            // Each percentage goes through ToString and decimal.Parse, so a NULL column (empty
            // text) makes the parse throw.
            while (dr.Read())
            {
                produtosDesmembramento prod = new produtosDesmembramento();
                prod.codigoProduto = dr["CodProduto"].ToString();
                prod.percentualEstoque = decimal.Parse(dr["PercentualEstoque"].ToString());
                prod.percentualDesossa = decimal.Parse(dr["PercentualDesossa"].ToString());
                prod.percentualCusto = decimal.Parse(dr["PercentualCusto"].ToString());
                prod.percentualPerdas = decimal.Parse(dr["PercentualPerdas"].ToString());

                produtos.Add(prod);
            }
            conn.desconectar();

            if (produtos.Count > 0)
            {
                for (int cont = 0; cont < produtos.Count; cont++)
                {
                    decimal entradaEstoque = estoqueEntrada * produtos[cont].percentualEstoque / 100; // PARA ENTRAR O VALOR DO PERCENTUAL INTEIRO

                    // N2 formats with the current culture. Removing '.' and turning ',' into '.'
                    // gives a dot-decimal string only when the culture uses '.' for thousands and
                    // ',' for decimals: 1.234,50 becomes 1234.50.
                    string estqEntrada = entradaEstoque.ToString("N2");
                    estqEntrada = estqEntrada.Replace(".", "");
                    estqEntrada = estqEntrada.Replace(',', '.');


                    conn.desconectar();
                    conn.conectar();

                    // The command object is reused on every pass, so the previous pass's
                    // parameters are cleared before new ones are added.
                    comando.Parameters.Clear();
                    // Data and DataHora both take the server's getdate(), Venda is stored empty,
                    // and CodEmp comes from parametros.CodEmpresa.
                    comando.CommandText = "" +
                          "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) " +
                          "values (@codigoProduto, 'E', @quantidade," +
                                                "@codigoEntradaC, '', @codEmp, getdate(), " +
                          "@observacao, getdate(), @usuario)";
                    comando.Parameters.AddWithValue("@codigoProduto", produtos[cont].codigoProduto ?? "");
                    comando.Parameters.AddWithValue("@quantidade", estqEntrada);
                    comando.Parameters.AddWithValue("@codigoEntradaC", codigoEntradaC ?? "");
                    comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                    comando.Parameters.AddWithValue("@observacao", "ENTRADA DESMEMBRAMENTO: " + codigoDesmembramentoC);
                    comando.Parameters.AddWithValue("@usuario", parametros.usuario ?? "");

                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
            }
        }


        /// <summary>
        /// Uses the same percentage load as the stock method. Each listed product's PrecoCusto for
        /// the current company becomes custoAtual × PercentualCusto / 100, so 20.00 at 25% sets
        /// 5.00. A product with no ProdutoPreco row for that company is left as is, because the
        /// update matches nothing.
        /// </summary>
        public void insereCustoDesmembramento(string codigoDesmembramentoC, decimal custoAtual, string codigoEntradaC)
        {
            Estoque estoq = new Estoque();
            comando.Connection = conn.conectar();
            List<produtosDesmembramento> produtos = new List<produtosDesmembramento>();

            conn.desconectar();

            string sql = "select CodProduto, PercentualEstoque, PercentualDesossa, PercentualCusto, PercentualPerdas " +
                         "from DesmembramentoD where CodDesmembramentoC = @codigoDesmembramentoC";

            SqlCommand cm = new SqlCommand(sql, conn.conectar());
            cm.Parameters.AddWithValue("@codigoDesmembramentoC", codigoDesmembramentoC ?? "");
            conn.conectar();
            SqlDataReader dr = cm.ExecuteReader();
            while (dr.Read())
            {
                produtosDesmembramento prod = new produtosDesmembramento();
                prod.codigoProduto = dr["CodProduto"].ToString();
                prod.percentualEstoque = decimal.Parse(dr["PercentualEstoque"].ToString());
                prod.percentualDesossa = decimal.Parse(dr["PercentualDesossa"].ToString());
                prod.percentualCusto = decimal.Parse(dr["PercentualCusto"].ToString());
                prod.percentualPerdas = decimal.Parse(dr["PercentualPerdas"].ToString());

                produtos.Add(prod);
            }
            conn.desconectar();

            if (produtos.Count > 0)
            {
                for (int cont = 0; cont < produtos.Count; cont++)
                {
                    decimal novoCustoDesmembramento = custoAtual * produtos[cont].percentualCusto / 100;   // PARA ENTRAR O VALOR DO PERCENTUAL INTEIRO

                    // Same culture-dependent N2 conversion as the stock entries, so the cost is
                    // rounded to two decimals before it is stored.
                    string novoCusto = novoCustoDesmembramento.ToString("N2");
                    novoCusto = novoCusto.Replace(".", "");
                    novoCusto = novoCusto.Replace(',', '.');

                    conn.desconectar();
                    conn.conectar();

                    comando.Parameters.Clear();
                    comando.CommandText = "update ProdutoPreco set PrecoCusto = @precoCusto " +
                                            "where CodProduto = @codigoProduto and CodEmp = @codEmp ";
                    comando.Parameters.AddWithValue("@precoCusto", novoCusto);
                    comando.Parameters.AddWithValue("@codigoProduto", produtos[cont].codigoProduto ?? "");
                    comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());

                    comando.ExecuteNonQuery();
                    conn.desconectar();
                }
            }
        }

        /// <summary>
        /// Returns the active header's Codigo as text, or "0" when the product has none.
        /// </summary>
        public string verificaProdutoDesmembramento(string codigoProduto)
        {
            conn.desconectar();

            string sql = "select Codigo from DesmembramentoC where CodProduto = @codigoProduto and Inativo = 'N'";

            SqlCommand cm = new SqlCommand(sql, conn.conectar());
            cm.Parameters.AddWithValue("@codigoProduto", codigoProduto ?? "");
            conn.conectar();
            SqlDataReader dr = cm.ExecuteReader();
            if (dr.Read())
            {
                return dr["Codigo"].ToString();
            }
            else
            {
                conn.desconectar();
                return "0";
            }
        }

    }
}
