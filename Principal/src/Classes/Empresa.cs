/*
 * Looks up single codes by exact name in the Empresa and Secao tables, each method returning the
 * Codigo column of the first matching row as a string.
 */
using Principal.Classes;
using System.Data.SqlClient;
namespace Principal.Classes
{
    public class Empresa
    {
        private Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Returns the Codigo of the first company whose NomeReduzido matches exactly. When nothing
        /// matches, Read returns false and reading the column throws, so callers must pass a name
        /// that exists.
        /// </summary>
        public string buscaCodigoEmpresa(string nomereduzido)
        {
            comando.Connection = conn.conectar();

            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select Codigo from Empresa where NomeReduzido = @nomereduzido";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@nomereduzido", nomereduzido ?? "");
            SqlDataReader c = comando.ExecuteReader();
            c.Read();

            return c["Codigo"].ToString();
        }

        /// <summary>
        /// Same lookup against Secao by exact Descricao, and it throws in the same way when no
        /// section matches.
        /// </summary>
        public string buscaCodigoSecao(string descricao)
        {
            comando.Connection = conn.conectar();

            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select Codigo from Secao where Descricao = @descricao";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@descricao", descricao ?? "");
            SqlDataReader c = comando.ExecuteReader();
            c.Read();

            return c["Codigo"].ToString();
        }
    }
}
