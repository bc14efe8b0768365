/*
 * Inserts one ValidadeProduto row holding a product's lot and expiry date. The date is rewritten
 * as yyyy-MM-dd before it is sent, and DataHoraLancamento comes from the server's getdate(). The
 * method returns true on success and false if the insert throws.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal.Classes;

namespace Principal.Classes
{
    public class ControleValidadeProduto
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        public bool insereValidadeProduto(string codigoProduto, string dataValidade, string lote, int codigoEmpresa)
        {
            comando.Connection = conn.conectar();
            // DateTime.Parse uses the current culture and runs before the try. Text it cannot
            // parse throws to the caller instead of returning false, and any time part is dropped
            // by the format.
            dataValidade = DateTime.Parse(dataValidade).ToString("yyyy-MM-dd");

            try
            {
                conn.desconectar();
                conn.conectar();
                // Clears parameters left on the comando field by an earlier call.
                comando.Parameters.Clear();
                comando.CommandText = "INSERT INTO ValidadeProduto(CodProduto, Lote, DataValidade, CodEmp, DataHoraLancamento) " +
                    "VALUES (@CodProduto, @Lote, @DataValidade, @CodEmp, getdate())";
                comando.Parameters.AddWithValue("@CodProduto", codigoProduto ?? "");
                comando.Parameters.AddWithValue("@Lote", lote ?? "");
                comando.Parameters.AddWithValue("@DataValidade", dataValidade);
                comando.Parameters.AddWithValue("@CodEmp", codigoEmpresa.ToString());
                comando.ExecuteNonQuery();
                conn.desconectar();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
    }
}
