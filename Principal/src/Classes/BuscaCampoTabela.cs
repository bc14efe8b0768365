using System;
using System.Data.SqlClient;
using System.Globalization;

namespace Principal.Classes
{
    /// <summary>
    /// Reads one field of one row: the row whose Codigo (or the given condition field) equals the
    /// value. Table and field names come from the calling code; the value goes as a parameter.
    /// A missing row or a NULL gives "".
    /// </summary>
    public class BuscaCampoTabela
    {
        Conexao conn = new Conexao();

        public string buscaCampoTabela(string campo, string tabela, object codigo)
        {
            return buscaCampoTabelaCondicao(campo, tabela, "Codigo", codigo);
        }

        public string buscaCampoTabelaCondicao(string campo, string tabela, string campoCondicao, object valor)
        {
            try
            {
                SqlCommand comando = new SqlCommand("SELECT " + campo + " AS Campo FROM " + tabela + " WHERE " + campoCondicao + " = @valor", conn.conectar());
                comando.Parameters.AddWithValue("@valor", valor ?? "");
                object resultado = comando.ExecuteScalar();
                return resultado == null || resultado == DBNull.Value ? "" : resultado.ToString();
            }
            finally
            {
                conn.desconectar();
            }
        }

        public string buscaDescricaoNCM(string ncm)
        {
            return buscaCampoTabelaCondicao("Descricao", "NCM", "NCM", ncm);
        }

        /// <summary>
        /// Makes sure the column exists: adds it with the given type and fills it with the default
        /// when missing. False when it can't be added.
        /// </summary>
        public bool insereCampoTabela(string campo, string tabela, string tipo, string padrao)
        {
            try
            {
                SqlCommand comando = new SqlCommand("SELECT COUNT(1) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tabela AND COLUMN_NAME = @campo", conn.conectar());
                comando.Parameters.AddWithValue("@tabela", tabela);
                comando.Parameters.AddWithValue("@campo", campo);
                if (Convert.ToInt32(comando.ExecuteScalar()) > 0)
                    return true;

                new SqlCommand("ALTER TABLE " + tabela + " ADD " + campo + " " + tipo, conn.conectar()).ExecuteNonQuery();
                SqlCommand atualiza = new SqlCommand("UPDATE " + tabela + " SET " + campo + " = @padrao", conn.conectar());
                atualiza.Parameters.AddWithValue("@padrao", padrao ?? "");
                atualiza.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                conn.desconectar();
            }
        }
    }

    /// <summary>Company settings kept as columns of Empresa.</summary>
    public class BuscaParametrosEmpresa
    {
        BuscaCampoTabela campo = new BuscaCampoTabela();

        public bool buscaParamentrosEmpresa(string parametro, int codigoEmpresa)
        {
            return buscaParamentrosEmpresaString(parametro, codigoEmpresa) == "S";
        }

        public string buscaParamentrosEmpresaString(string parametro, int codigoEmpresa)
        {
            return campo.buscaCampoTabela(parametro, "Empresa", codigoEmpresa);
        }
    }

    /// <summary>Prices of a product in a company (ProdutoPreco).</summary>
    public class VerificaPrecoPromocaoProduto
    {
        Conexao conn = new Conexao();

        /// <summary>The promotional price in force today, or 0 when there is none.</summary>
        public decimal buscaPrecoPromocao(int codigoProduto, int codigoEmpresa)
        {
            return buscaValor("SELECT PrecoPromocao FROM ProdutoPreco WHERE CodProduto = @produto AND CodEmp = @empresa " +
                "AND DataInicioPromocao <= @hoje AND DataFimPromocao >= @hoje AND DataInicioPromocao <> '1900-01-01' AND DataFimPromocao <> '1900-01-01'",
                codigoProduto, codigoEmpresa);
        }

        /// <summary>What a chilled unit costs on top of the price (DiferencaGelado), or 0.</summary>
        public decimal buscaPrecoGelado(int codigoProduto, int codigoEmpresa)
        {
            return buscaValor("SELECT DiferencaGelado FROM ProdutoPreco WHERE CodProduto = @produto AND CodEmp = @empresa", codigoProduto, codigoEmpresa);
        }

        private decimal buscaValor(string sql, int codigoProduto, int codigoEmpresa)
        {
            try
            {
                SqlCommand comando = new SqlCommand(sql, conn.conectar());
                comando.Parameters.AddWithValue("@produto", codigoProduto);
                comando.Parameters.AddWithValue("@empresa", codigoEmpresa);
                comando.Parameters.AddWithValue("@hoje", DateTime.Today);
                object valor = comando.ExecuteScalar();
                return valor == null || valor == DBNull.Value ? 0 : Convert.ToDecimal(valor);
            }
            finally
            {
                conn.desconectar();
            }
        }
    }

    /// <summary>
    /// Cashback ledger: one Cashback row per credit ("C") or debit ("D") of a customer. The value
    /// comes as the callers write it for SQL ("1234.56").
    /// </summary>
    public class Cashback
    {
        Conexao conn = new Conexao();

        public void insereCashbach(string tipo, string valor, object codigoVenda, int codigoEmpresa, string historico, int codigoCliente, string usuario)
        {
            decimal quantia = decimal.Parse(valor, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
            try
            {
                SqlCommand comando = new SqlCommand("INSERT INTO Cashback (CodEmp, CodCliente, CodVenda, Tipo, Valor, Historico, DataHora, Usuario) " +
                    "VALUES (@empresa, @cliente, @venda, @tipo, @valor, @historico, GETDATE(), @usuario)", conn.conectar());
                comando.Parameters.AddWithValue("@empresa", codigoEmpresa);
                comando.Parameters.AddWithValue("@cliente", codigoCliente);
                comando.Parameters.AddWithValue("@venda", codigoVenda?.ToString() ?? "");
                comando.Parameters.AddWithValue("@tipo", tipo);
                comando.Parameters.AddWithValue("@valor", quantia);
                comando.Parameters.AddWithValue("@historico", historico ?? "");
                comando.Parameters.AddWithValue("@usuario", usuario ?? "");
                comando.ExecuteNonQuery();
            }
            finally
            {
                conn.desconectar();
            }
        }
    }
}
