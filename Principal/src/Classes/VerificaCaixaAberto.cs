using System.Data.SqlClient;

namespace Principal.Classes
{
    /// <summary>
    /// Queries the main database's cash-register tables to find whether a movement (a sale, an
    /// exchange, a return) went into a register and whether that register is still open. Same
    /// queries as VerificaCaixaAbertoPDVOFF, over the main connection.
    /// </summary>
    class VerificaCaixaAberto
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        /// <summary>True when the register holding the line whose column matches the value has status 'A'.</summary>
        public bool buscaStatusCaixa(string campodebusca, string codigobusca)
        {
            comando.Connection = conn.conectar();
            comando.CommandText = "select Status from CaixaC as c inner join CaixaD as D on c.Codigo = d.CodCaixaC where d.[" + (campodebusca ?? "").Replace("]", "]]") + "] = @codigobusca";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@codigobusca", codigobusca ?? "");
            SqlDataReader dr = comando.ExecuteReader();
            string status = dr.Read() ? dr["Status"].ToString() : "";
            conn.desconectar();
            return status == "A";
        }

        /// <summary>True when at least one register line has the value in the column.</summary>
        public bool VerificaCaiuNoCaixa(string campodebusca, string codigobusca)
        {
            comando.Connection = conn.conectar();
            comando.CommandText = "SELECT count(c.Codigo) as codigo from CaixaC as c inner join CaixaD as D on c.Codigo = d.CodCaixaC where d.[" + (campodebusca ?? "").Replace("]", "]]") + "] = @codigobusca";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@codigobusca", codigobusca ?? "");
            SqlDataReader dr = comando.ExecuteReader();
            dr.Read();
            int quantidade = int.Parse(dr["codigo"].ToString());
            conn.desconectar();
            return quantidade >= 1;
        }
    }
}
