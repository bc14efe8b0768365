/*
 * Checks returnable containers against a control record. buscaVasilhame rejects an empty or
 * non-positive quantity, then asks for a control code through LeituraVasilhame. It reads the
 * unused (Utilizado = 'N') quantity for that code, container and company. If the product quantity
 * fits, it marks the control record used through atualizaVasilhameControleC and returns true. Both
 * methods share one Conexao and SqlCommand and clear its parameters before binding their own.
 */
using Principal.Aplicacoes;
using System;
using System.Data.SqlClient;

namespace Principal.Classes {
    public class Vasilhame {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        public bool buscaVasilhame(string codigovasilhameproduto, string quantidadeproduto, string codigoempresa)
        {
            comando.Connection = conn.conectar();

            if (quantidadeproduto == "")
                return false;
            else if (float.Parse(quantidadeproduto) <= 0)
                return false;

            LeituraVasilhame lv = new LeituraVasilhame();
            lv.ShowDialog();

            // An empty code from the dialog ends the check with false, before any query runs.
            if (lv.codigo == "")
            {
                return false;
            }

            try
            {
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.CommandText = "select Quantidade from VasilhameControleC c inner join VasilhameControleD d on c.Codigo = d.CodVasilhameControleC where c.Codigo = @codigo and d.CodVasilhame = @codigoVasilhame and c.CodEmp = @codigoEmpresa and Utilizado = 'N' ";
                comando.Parameters.AddWithValue("@codigo", lv.codigo ?? "");
                comando.Parameters.AddWithValue("@codigoVasilhame", codigovasilhameproduto ?? "");
                comando.Parameters.AddWithValue("@codigoEmpresa", codigoempresa ?? "");
                SqlDataReader dr1 = comando.ExecuteReader();

                dr1.Read();

                // HasRows reflects the whole result set regardless of the earlier Read, so an
                // unknown or already used code returns false.
                if (!dr1.HasRows)
                    return false;

                string quantidade = dr1["Quantidade"].ToString();

                conn.desconectar();               

                if (quantidade != "")
                {
                    if (float.Parse(quantidade) <= 0)
                        return false;

                    // Quantities compare as floats: a product quantity of 3 against 5 available
                    // passes and uses up the record, while 6 against 5 falls through to false.
                    // Only the header's Utilizado flag changes; the stored Quantidade is not
                    // reduced.
                    if (float.Parse(quantidadeproduto) <= float.Parse(quantidade))
                    {
                        atualizaVasilhameControleC(lv.codigo);
                        return true;
                    }
                }
               
            }
            catch (Exception)
            {
                return false;
            }

            return false;

        }

        /// <summary>
        /// Sets Utilizado = 'S' on the VasilhameControleC row, so later buscaVasilhame calls for
        /// that code find no unused row. It returns false only when the update throws.
        /// </summary>
        public bool atualizaVasilhameControleC(string codigovasilhamec)
        {
            comando.Connection = conn.conectar();

            try
            {
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.CommandText = "update VasilhameControleC set Utilizado = 'S' where Codigo = @codigo";
                comando.Parameters.AddWithValue("@codigo", codigovasilhamec ?? "");
                comando.ExecuteNonQuery();
                conn.desconectar();

                return true;
            }
            catch (Exception) {
                return false;
            }
        }


    }
}
