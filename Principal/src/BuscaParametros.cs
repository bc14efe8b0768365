/*
 * Reads one setting from the first row of Parametros_tb, where the argument is a column name
 * inserted directly into the SELECT text, and returns it as a bool, decimal, int or string. Each
 * method points the shared command at a connection from the Conexao field, reopens it, runs a
 * reader and reads a single row. Only buscaParamentros calls desconectar after reading.
 */
namespace Principal;

using System.Data.SqlClient;

public class BuscaParametros
{
    Conexao conn = new Conexao();
    SqlCommand comando = new SqlCommand();

    /// <summary>
    /// Returns true only when the stored text is exactly "S"; "s", "N", an empty value or anything
    /// else gives false.
    /// </summary>
    public bool buscaParamentros(string parametro)
    {
        comando.Connection = conn.conectar();
        conn.desconectar();
        conn.conectar();
        comando.CommandText = "SELECT " + parametro + " as Parametro FROM Parametros_tb";
        SqlDataReader drPar = comando.ExecuteReader();
        drPar.Read();
        string valor = drPar["Parametro"].ToString();
        conn.desconectar();
        if (valor == "S")
        {
            return true;
        }
        else
            return false;


    }

    public decimal buscaParamentrosValor(string parametro)
    {
        comando.Connection = conn.conectar();
        conn.desconectar();
        conn.conectar();
        // isnull turns a NULL column into 0, so decimal.Parse receives a number, parsed with the
        // current culture.
        comando.CommandText = "SELECT isnull(" + parametro + ",0) as Parametro FROM Parametros_tb";
        SqlDataReader drPar = comando.ExecuteReader();
        drPar.Read();
        return decimal.Parse(drPar["Parametro"].ToString());
    }

    public int buscaParamentrosInteiro(string parametro)
    {
        // Unlike the other three methods, this one does not call desconectar before conectar.
        comando.Connection = conn.conectar();
        conn.conectar();
        comando.CommandText = "SELECT isnull(" + parametro + ",0) as Parametro FROM Parametros_tb";
        SqlDataReader drPar = comando.ExecuteReader();
        drPar.Read();
        return int.Parse(drPar["Parametro"].ToString());
    }
    
    public string buscaParamentrosString(string parametro)
    {
        comando.Connection = conn.conectar();
        conn.desconectar();
        conn.conectar();
        // A NULL column comes back as an empty string.
        comando.CommandText = "SELECT isnull(" + parametro + ",'') as Parametro FROM Parametros_tb";
        SqlDataReader drPar = comando.ExecuteReader();
        drPar.Read();
        return drPar["Parametro"].ToString();
    }
}
