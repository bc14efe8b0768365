/*
 * Counts EntradaC rows whose ChaveXML equals the given key, so a caller can tell whether an entry
 * with that key already exists; 0 means none.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using MetroFramework;
using MetroFramework.Forms;

namespace Principal.Classes
{
    public class ManifestoDestinatario
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        #region MANIFESTO DO DESTINATÁRIO
        public int buscaEntrada(String chave)
        {
            //SEMPRE PRIMEIRO MOMENTO FECHAR CONEXÃO
            comando.Connection = conn.conectar();
            conn.desconectar();

            conn.conectar();
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@Chave", chave ?? "");
            comando.CommandText = "SELECT count(Codigo) as Codigo from EntradaC where ChaveXML = @Chave";
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();

            // COUNT always yields one row, so Read succeeds and the value parses even when nothing
            // matches.
            return int.Parse(reader["Codigo"].ToString());
        }
        #endregion
    }
}
