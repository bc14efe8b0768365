/*
 * Looks up products by EAN barcode in the EAN table and returns the matching CodProduto as an int,
 * or 0 when no row matches. Each method builds its own SqlCommand on the connection returned by
 * the shared Conexao, and disposes the command and reader after reading the first row.
 */
using Centralizador.Administracao;
using Centralizador.Conexao.Repositorio;
using Principal.Aplic_Busca;
using System.Data.SqlClient;
using System.Linq;


namespace Principal.Classes
{
    public class BuscaProdutoCadastro
    {
        #region Atributos

        private Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();

        #endregion

        #region Metodos
        /// <summary>
        /// Returns the code of the first product row for this EAN; a null ean is sent as an empty
        /// string. The CodProduto text is converted with int.Parse.
        /// </summary>
        public int buscaProdutoEAN(string ean)
        {
            conn.desconectar();
            string strEan = "SELECT CodProduto from EAN where EAN = @ean";
            SqlCommand cmdEAN = new SqlCommand(strEan, conn.conectar());
            cmdEAN.Parameters.AddWithValue("@ean", ean ?? "");
            conn.conectar();
            using (cmdEAN)
            using (SqlDataReader rdEan = cmdEAN.ExecuteReader())
            {
                if (rdEan.HasRows)
                {
                    rdEan.Read();
                    return int.Parse(rdEan["CodProduto"].ToString());
                }
                else
                    return 0;
            }

        }

        /// <summary>
        /// With a non-empty codigoProduto, the query excludes that product, so the result is some
        /// other product already using the EAN. If the EAN belongs to product 10, checking with
        /// '10' returns 0 and checking with '12' returns 10.
        /// </summary>
        public int verificaEANExiste(string EAN, string codigoProduto)
        {
            string utilizadoOutroProduto="";
            if (codigoProduto != "")
                utilizadoOutroProduto = "and CodProduto != @codigoProduto";

            conn.desconectar();
            string strEan = "SELECT CodProduto from EAN where EAN = @EAN "+ utilizadoOutroProduto+" ";
            SqlCommand cmdEAN = new SqlCommand(strEan, conn.conectar());
            cmdEAN.Parameters.AddWithValue("@EAN", EAN ?? "");
            if (codigoProduto != "")
                cmdEAN.Parameters.AddWithValue("@codigoProduto", codigoProduto ?? "");
            conn.conectar();
            using (cmdEAN)
            using (SqlDataReader rdEan = cmdEAN.ExecuteReader())
            {
                if (rdEan.HasRows)
                {
                    rdEan.Read();
                    return int.Parse(rdEan["CodProduto"].ToString());
                }
                else
                    return 0;
            }

        }

        #endregion
    }
}
