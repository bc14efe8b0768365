using System.Data.SqlClient;

namespace Principal
{
    public class VericaRegistro
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public bool buscaRegistro(string codigo, string tabela, string condicao, string exetocodigo = "")
        {
            comando.Connection = conn.conectar();
            string adicional = "";
            comando.Parameters.Clear();
            // Empty exetocodigo excludes nothing; otherwise the row with that Codigo is left out
            // of the count.
            if (exetocodigo != "")
            {
                adicional = " and Codigo <> @exetocodigo";
                comando.Parameters.AddWithValue("@exetocodigo", exetocodigo ?? "");
            }
            comando.Parameters.AddWithValue("@condicao", condicao ?? "");
            conn.conectar();
            comando.CommandText = "SELECT count(" + codigo + ") as codigo FROM " + tabela + " WHERE " + codigo + " = @condicao " + adicional;
            SqlDataReader registro = comando.ExecuteReader();
            // A count query returns exactly one row, even when nothing matches.
            registro.Read();
            int total = int.Parse(registro["codigo"].ToString());
            conn.desconectar();
            if (total >= 1)
            {
                return true; ;
            }
            return false;
        }

    }
}
