/*
 * Works out a category's depth in a three-level tree. nivelCategorias does this from the dotted
 * code text alone. nivelCategoriaNovo asks the Categoria table through the shared Conexao, reads
 * one row and closes the connection, returning 0 when the code is not found.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Principal;
using System.Windows.Forms;

namespace Principal.Classes
{
    public class Categoria
    {
        private Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();


        /// <summary>
        /// Expects the 11-character form NNN.NNN.NNN; shorter text makes Remove throw and
        /// non-digits make int.Parse throw. A level set while an earlier one is zero falls to 4:
        /// 000.005.000 and 123.000.005 both return 4.
        /// </summary>
        public int nivelCategorias(string codigoCategoria)
        {

            int nivel1 = int.Parse(codigoCategoria.Remove(3, 8)); // Exemplo 123.000.000  -> Resultado -> 123
            int nivel2 = int.Parse(codigoCategoria.Remove(0, 4).Remove(3, 4));// Exemplo 123.000.000  -> Resultado -> 000
            int nivel3 = int.Parse(codigoCategoria.Remove(0, 8));// Exemplo 123.000.000  -> Resultado -> 000

            if (nivel1 > 0 && nivel2 == 0 && nivel3 == 0)
            {
                return 1;
            }
            else if (nivel1 > 0 && nivel2 > 0 && nivel3 == 0)
            {
                return 2;
            }
            else if (nivel1 > 0 && nivel2 > 0 && nivel3 > 0)
            {
                return 3;
            }
            else
                return 4;
        }

        public int nivelCategoriaNovo(string codigoCategoria)
        {
            conn.desconectar();

            // Level comes from parent links: no parent gives 1, a parent that itself has no parent
            // gives 2, and anything deeper is reported as 3.
            string sql = "SELECT c.Codigo, c.Descricao, " +
                         "CASE " +
                         "  WHEN c.ParentCodigo IS NULL THEN 1 " +
                         "  WHEN EXISTS (SELECT 1 FROM Categoria x WHERE x.Codigo = c.ParentCodigo AND x.ParentCodigo IS NULL) THEN 2 " +
                         "  ELSE 3 " +
                         "END AS Nivel " +
                         "FROM Categoria c " +
                         "where c.Codigo = @codigoCategoria";

            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            // A null code is sent as an empty string, so the query runs instead of failing on a
            // null parameter value.
            comando.Parameters.AddWithValue("@codigoCategoria", codigoCategoria ?? "");
            conn.conectar();

            SqlDataReader dr = comando.ExecuteReader();

            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // Only the first row is used; the reader is closed and the shared connection
                    // released before returning.
                    int nivel = int.Parse(dr["Nivel"].ToString());
                    dr.Close();
                    conn.desconectar();
                    return nivel;
                }
            }

            // Reached when no row matched, so 0 marks a code not present in Categoria.
            conn.desconectar();
            return 0;
        }

    }
}
