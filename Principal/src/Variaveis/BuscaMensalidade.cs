/*
 * Returns a client's monthly-fee sale total from VendaC for a given year and month, or 0 when no
 * row matches.
 */
using System.Data.SqlClient;

namespace Principal.Variaveis
{
    public class BuscaMensalidade
    {
        private Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();
        public decimal buscaMensalista( int codigocliente, string mes, string ano)
        {
            comando.Connection = conn.conectar();
            decimal TotalVenda;
            TotalVenda = 0;
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(TotalVenda,0) TotalVenda from VendaC " +
                "where CodCliente = @CodCliente " +
                "and Mensalidade = 'S' and YEAR(DataMovimento) = @Ano and MONTH(DataMovimento) = @Mes ";
            // The command is a field reused across calls, so old parameters are cleared before new
            // ones are added.
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@CodCliente", codigocliente.ToString());
            comando.Parameters.AddWithValue("@Ano", ano ?? "");
            comando.Parameters.AddWithValue("@Mes", mes ?? "");
            SqlDataReader dr = comando.ExecuteReader();
            // Only the first matching row is read, and any later rows are ignored. A null total
            // arrives as 0 through isnull in the SQL.
            if (dr.HasRows)
            {
                dr.Read();
                TotalVenda = decimal.Parse(dr["TotalVenda"].ToString());
            }

            conn.desconectar();
           
            return TotalVenda;

        }
    }
}
