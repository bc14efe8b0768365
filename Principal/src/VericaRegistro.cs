/*
 * Reports whether a table already holds a row whose given column equals a value, by running a
 * parameterized COUNT query over the shared Conexao and reading its single result row.
 */
using System.Data.SqlClient;

namespace Principal
{
    public class VericaRegistro
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public bool buscaRegistro(string campo, string tabela, string valor, string excetoCodigo = "")
        {
            comando.Connection = conn.conectar();
            string adicional = "";
            // The command object is reused across calls, so old parameters are cleared first to
            // keep them from piling up.
            comando.Parameters.Clear();
            // Empty excetoCodigo excludes nothing; otherwise the row with that Codigo is left out
            // of the count.
            if (excetoCodigo != "")
            {
                adicional = " and Codigo <> @exetocodigo";
                comando.Parameters.AddWithValue("@exetocodigo", excetoCodigo ?? "");
            }
            comando.Parameters.AddWithValue("@condicao", valor ?? "");
            conn.conectar();
            comando.CommandText = "SELECT count(" + campo + ") as codigo FROM " + tabela + " WHERE " + campo + " = @condicao " + adicional;
            SqlDataReader registro = comando.ExecuteReader();
            registro.Read();
            int total = int.Parse(registro["codigo"].ToString());
            conn.desconectar();
            // Any count of one or more means a match; a count of 2 still returns true.
            if (total >= 1)
            {
                return true; ;
            }
            return false;
        }

    }
}
