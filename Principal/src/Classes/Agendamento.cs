/*
 * Inserts one schedule row into Agendamento and returns its code. The insert and the code lookup
 * share the class's Conexao and SqlCommand fields. The code is read back afterwards as the table's
 * highest codigo, and any exception gives 0.
 */
using System;
using System.Data.SqlClient;
using System.Linq;


namespace Principal.Classes
{
    public class Agendamento
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public int insereAgendamento(string dataAgendamento, string observacao, string usuario)
        {
            comando.Connection = conn.conectar();

            try
            {
                // Reformatting to yyyy-MM-dd lets SQL Server read the date regardless of its
                // language setting; an unparseable input throws and ends in the catch, returning
                // 0.
                string data = DateTime.Parse(dataAgendamento).ToString("yyyy-MM-dd");
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "insert into Agendamento(Data, DataHora, Observacao, UsuarioUltimaGravacao, DataHoraUltimaGravacao)values('" + data + "', getdate(), @Observacao, @Usuario, getdate() )";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Observacao", observacao ?? "");
                comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
                comando.ExecuteNonQuery();
                conn.desconectar();
                conn.desconectar();

                //busca o código gerado
                string comandoTexto = "select isnull(max(codigo),0) as Codigo from Agendamento";
                SqlCommand cmd = new SqlCommand(comandoTexto, conn.conectar());
                conn.conectar();
                SqlDataReader rd = cmd.ExecuteReader();
                if (rd.HasRows)
                {
                    while (rd.Read())
                    {
                        // Closes the reader and the connection before returning from inside the loop.
                        int codigo = Convert.ToInt32(rd["Codigo"]);
                        rd.Close();
                        conn.desconectar();
                        return codigo;
                    }
                }
                rd.Close();
                conn.desconectar();
                return 0;
            }
            catch 
            {
                // Every failure, from parsing to connection errors, returns the same 0 as the
                // no-row case, so callers cannot tell them apart.
                return 0;
            }
        }
    }
}
