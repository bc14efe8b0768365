/*
 * Writes one loss record into the Perdas table, using the server's getdate() for both date columns
 * and placing the company code in the SQL text.
 */
using System;
using System.Data.SqlClient;

namespace Principal.Classes
{
    public class Perdas
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Returns true once the insert has run and false on any exception; the error itself is
        /// dropped.
        /// </summary>
        public bool inserePerdas(string codigoProduto, string unidade, string custoUnitario, string quantidade, string custoTotal, int codigoEmpresa, string usuario)
        {
            try
            {
                comando.Connection = conn.conectar();

                // Each numeric text is turned from dot-grouped, comma-decimal form into
                // dot-decimal form: "1.234,56" loses its dots to become "1234,56", then becomes
                // "1234.56".
                string custoUni = custoUnitario;
                custoUni = custoUni.Replace(".", "");
                custoUni = custoUni.Replace(',', '.');

                string qtd = quantidade;
                qtd = qtd.Replace(".", "");
                qtd = qtd.Replace(',', '.');

                string custoTot = custoTotal;
                custoTot = custoTot.Replace(".", "");
                custoTot = custoTot.Replace(',', '.');
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "INSERT INTO Perdas(CodProduto, Unidade, CustoUnitario, Quantidade, CustoTotal, CodEmp, Data, DataHora, Usuario) values (@codProduto, @unidade, @custoUnitario, @quantidade, @custoTotal, '" + codigoEmpresa.ToString() + "', getdate(), getdate(), @usuario)";
                // The command is a field reused by every call, so old parameters are cleared
                // first.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@codProduto", codigoProduto ?? "");
                comando.Parameters.AddWithValue("@unidade", unidade ?? "");
                comando.Parameters.AddWithValue("@custoUnitario", custoUni);
                comando.Parameters.AddWithValue("@quantidade", qtd);
                comando.Parameters.AddWithValue("@custoTotal", custoTot);
                comando.Parameters.AddWithValue("@usuario", usuario ?? "");
                comando.ExecuteNonQuery();

                conn.desconectar();
                return true;
            }catch(Exception)
            {
                return false;
            }
        }

        
    }
}
