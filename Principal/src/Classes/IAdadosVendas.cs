/*
 * Builds short text summaries from a SQL Server sales database: this month's best sellers, sales
 * by weekday, top products with cost and sale price, stock with the recent daily average, the
 * company segment, and stocked products without recent sales. Every public method runs the same
 * sequence: disconnect the shared Conexao, build a query, create a SqlCommand on the connection
 * that conectar returns, read the rows with a SqlDataReader, append one formatted line per row to
 * a StringBuilder, disconnect again and return the text. Four methods bind @codEmp from
 * parametros.CodEmpresa; the first two methods query every company's sales.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Principal.Classes
{
    /// <summary>
    /// Each method returns one "- " line per row, or an empty string when the query returns no
    /// rows.
    /// </summary>
    public class IAdadosVendas
    {
        /// <summary>
        /// This single instance serves all six methods, and each method calls desconectar on it
        /// both before it builds its query and after it reads the rows.
        /// </summary>
        Conexao conn = new Conexao();
        #region ObterResumoVendas
        /// <summary>
        /// The filter compares both MONTH and YEAR with GETDATE, so a call in March counts only
        /// this year's March sales. Only active products (Ativo = 'S') are included, and fewer than
        /// five lines come back when fewer products sold this month.
        /// </summary>
        public string ObterResumoVendas()
        {
            StringBuilder resumoProdutos = new StringBuilder();
            // The method disconnects before the query runs and again after reading, so every call
            // starts and ends on the shared Conexao.
            conn.desconectar();

            //escreve o resumo das ultimas vendas
            string sqlCommand = $"SELECT TOP 5 NomeProduto, SUM(Quantidade) AS TotalVendido FROM VendaD d join VendaC c on c.Codigo = d.CodigoVendaC join Produto prd on prd.Codigo = d.CodProduto WHERE MONTH(c.DataMovimento) = MONTH(GETDATE()) AND YEAR(c.DataMovimento) = YEAR(GETDATE()) and prd.Ativo = 'S' GROUP BY NomeProduto ORDER BY TotalVendido DESC";
            // The SqlCommand constructor takes the connection that conectar returns, so the
            // command runs on the shared Conexao.
            SqlCommand command = new SqlCommand(sqlCommand, conn.conectar());

            conn.conectar();
            SqlDataReader dr = command.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // AppendLine ends each entry with a newline; for example, a product "Cafe"
                    // with 12 units sold gives "- Cafe: 12 unidades".
                    resumoProdutos.AppendLine($"- {dr["NomeProduto"]}: {dr["TotalVendido"]} unidades");
                }
            }
            conn.desconectar();
            return resumoProdutos.ToString();
        }
        #endregion

        #region ObterResumoVendasDiasDaSemana
        /// <summary>
        /// There is no date or company filter, so every sale header in VendaC is counted. DATEPART
        /// is grouped as well as DATENAME so that it can be used in the ORDER BY; day names follow
        /// the session language, and the order follows the server's DATEFIRST setting.
        /// </summary>
        public string ObterResumoVendasDiasDaSemana()
        {
            StringBuilder resumoVendas = new StringBuilder();
            conn.desconectar();

            //escreve o resumo das vendas por dia da semana
            string sqlCommand = $"SELECT DATENAME(WEEKDAY, DataMovimento) AS DiaSemana, COUNT(*) AS QuantidadeVendas,\r\n    SUM(TotalVenda) AS TotalVendido\r\nFROM \r\n    VendaC\r\nGROUP BY \r\n    DATENAME(WEEKDAY, DataMovimento),\r\n    DATEPART(WEEKDAY, DataMovimento)\r\nORDER BY \r\n    DATEPART(WEEKDAY, DataMovimento)";
            SqlCommand command = new SqlCommand(sqlCommand, conn.conectar());

            conn.conectar();
            SqlDataReader dr = command.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // QuantidadeVendas counts sale headers, so "unidades" here means number of
                    // sales, not items.
                    resumoVendas.AppendLine($"- {dr["DiaSemana"]}: {dr["QuantidadeVendas"]} unidades : {dr["TotalVendido"]}");
                }
            }
            conn.desconectar();
            return resumoVendas.ToString();
        }
        #endregion

        #region ObterResumoProdutosMargem
        /// <summary>
        /// Products are ranked by quantity sold over all dates. Prices are taken from the company's
        /// ProdutoPreco rows, but the VendaD rows are not filtered by company.
        /// </summary>
        public string ObterResumoProdutosMargem()
        {
            StringBuilder resumoMargens = new StringBuilder();
            conn.desconectar();

            //escreve o resumo dos produtos e margens
            string sqlCommand = $"SELECT TOP 10 prd.Codigo, prd.Descricao, pre.PrecoCusto, pre.PrecoVenda, SUM(vd.Quantidade) AS TotalVendido FROM Produto prd JOIN ProdutoPreco pre ON pre.CodProduto = prd.Codigo JOIN VendaD vd ON vd.CodProduto = prd.Codigo WHERE pre.CodEmp = @codEmp AND prd.Ativo = 'S' GROUP BY prd.Codigo, prd.Descricao, pre.PrecoCusto, pre.PrecoVenda ORDER BY SUM(vd.Quantidade) DESC";
            SqlCommand command = new SqlCommand(sqlCommand, conn.conectar());
            command.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());

            conn.conectar();
            SqlDataReader dr = command.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // The output shows only the code, description, cost and sale price; the margin
                    // is not computed here, and TotalVendido is used only to rank the products.
                    resumoMargens.AppendLine($"- {dr["Codigo"]} Código do Produto: {dr["Descricao"]} , {dr["PrecoCusto"]} Custo do Produto, {dr["PrecoVenda"]} Preço de Venda do Produto");
                }
            }
            conn.desconectar();
            return resumoMargens.ToString();
        }
        #endregion

        #region ObterProdutosVenda
        /// <summary>
        /// MediaDiaria is the units sold in the last 30 days divided by the number of distinct days
        /// with sales, not by 30; for example, 20 units over 4 sale days gives 5. The date and
        /// company conditions sit inside the LEFT JOIN, so products with no recent sales still
        /// appear, and ISNULL reports 0 for them.
        /// </summary>
        public string ObterProdutosVenda()
        {
            StringBuilder resumoEstoque = new StringBuilder();
            conn.desconectar();

            //escreve o resumo dos produtos, estoque e media diaria de venda
            string sqlCommand = $"SELECT top 50 p.Codigo, p.Descricao, e.EstoqueAtual, ISNULL(SUM(v.Quantidade)/COUNT(DISTINCT CONVERT(date, c.DataMovimento)), 0) AS MediaDiaria FROM Produto p JOIN ProdutoEstoque e ON e.CodProduto = p.Codigo LEFT JOIN (VendaD v join VendaC c on c.Codigo = v.CodigoVendaC AND c.DataMovimento >= DATEADD(DAY, -30, GETDATE()) and c.CodEmp = @codEmp) ON v.CodProduto = p.Codigo WHERE p.Ativo = 'S' and e.CodEmp = @codEmp GROUP BY p.Codigo, p.Descricao, e.EstoqueAtual";
            SqlCommand command = new SqlCommand(sqlCommand, conn.conectar());
            // The company code is passed as a string, so the server converts it to the column's
            // type in the comparison.
            command.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());

            conn.conectar();
            SqlDataReader dr = command.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    resumoEstoque.AppendLine($"- {dr["Codigo"]} Código do Produto: {dr["Descricao"]} , {dr["EstoqueAtual"]} Estoque Atual do Produto, {dr["MediaDiaria"]} Média de Venda diária do produto");
                }
            }
            conn.desconectar();
            return resumoEstoque.ToString();
        }
        #endregion

        #region ObterSegmentoEmpesa
        /// <summary>
        /// isnull turns a missing segment into '', so a company without a segment yields "- "
        /// followed by a newline, while an unknown company code yields an empty string.
        /// </summary>
        public string ObterSegmentoEmpesa()
        {
            StringBuilder resumoSegmento = new StringBuilder();
            conn.desconectar();

            //escreve o segmento da empresa
            string sqlCommand = $"Select isnull(Segmento,'') Segmento from Empresa where Codigo = @codEmp";
            SqlCommand command = new SqlCommand(sqlCommand, conn.conectar());
            command.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());

            conn.conectar();
            SqlDataReader dr = command.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    resumoSegmento.AppendLine($"- {dr["Segmento"]}");
                }
            }
            conn.desconectar();
            return resumoSegmento.ToString();
        }
        #endregion

        #region ObterResumoProdutoSemGiro
        /// <summary>
        /// Lists up to 10 active products, in order of description, that have stock above 0 and
        /// whose last sale for this company is more than 30 days old or never happened. Style 103
        /// formats the last sale date as dd/mm/yyyy.
        /// </summary>
        public string ObterResumoProdutoSemGiro()
        {
            StringBuilder resumoSemGiro = new StringBuilder();
            conn.desconectar();

            //escreve o resumo dos produtos sem giro
            string sqlCommand = $"SELECT Top 10 p.Codigo, p.Descricao, convert(varchar, MaX(v.DataMovimento), 103) as DataMovimento FROM Produto p LEFT JOIN (VendaD d inner join VendaC v ON v.Codigo = d.CodigoVendaC and v.CodEmp = @codEmp) on d.CodProduto = p.Codigo join ProdutoEstoque est on est.CodProduto = p.Codigo where est.CodEmp = @codEmp and est.EstoqueAtual > 0 and p.Ativo = 'S'  GROUP BY p.Codigo, p.Descricao HAVING MAX(v.DataMovimento) < DATEADD(DAY, -30, GETDATE()) OR MAX(v.DataMovimento) IS NULL ORDER BY Descricao";
            SqlCommand command = new SqlCommand(sqlCommand, conn.conectar());
            command.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());

            conn.conectar();
            SqlDataReader dr = command.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // A product that has never sold has a null date, and DBNull prints as empty,
                    // so its line reads "-  Name ,  Data Última Venda".
                    resumoSemGiro.AppendLine($"-  {dr["Descricao"]} , {dr["DataMovimento"]} Data Última Venda");
                }
            }
            conn.desconectar();
            return resumoSemGiro.ToString();
        }
        #endregion
    }
}
