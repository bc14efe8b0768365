/*
 * Reads one permission column, named by the caller and inserted into the SELECT text, for the user
 * whose name and password match and whose Inativo flag is 'N'.
 */
namespace Principal;

using System.Data.SqlClient;


public class BuscaPermissao
{
    Conexao conn = new Conexao();
    SqlCommand comando = new SqlCommand();

    public decimal buscaPermissaoValor(string permissao, string usuario, string senha)
    {
        comando.Connection = conn.conectar();
        conn.desconectar();
        conn.conectar();
        comando.CommandText = "SELECT " + permissao + " as permissao FROM Usuario where Usuario = @Usuario and Senha = @Senha and Inativo = 'N'";
        comando.Parameters.Clear();
        comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
        comando.Parameters.AddWithValue("@Senha", senha ?? "");
        SqlDataReader dr = comando.ExecuteReader();
        // Returns -1 when no active user matches the credentials.
        if (!dr.HasRows)
            return -1;
        dr.Read();
        // The permission column must hold text that decimal.Parse accepts in the current culture.
        return decimal.Parse(dr["permissao"].ToString());
    }
   
}
