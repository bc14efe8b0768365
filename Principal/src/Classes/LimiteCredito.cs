/*
 * Decides whether a sale would go over a customer's credit. It sums the customer's unpaid
 * ContaReceber values and reads Cliente.LimiteCredito. When the limit is 0 or the customer row is
 * missing, it falls back to a per-company parameter. It returns true when open debt plus the sale
 * reaches that limit.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Principal.Classes
{
    public class LimiteCredito
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();

        #region VERIFICA O LIMITE DE CADA CLIENTE
        public Boolean verificaLimite(String codigocliente, String codigoempresa, float valorvenda)
        {
            #region VERIFICA O LIMITE A RECEBER DO CLIENTE
            comando.Connection = conn.conectar();
            conn.desconectar();

            conn.conectar();
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@CodCliente", codigocliente ?? "");
            // isnull around SUM turns a customer with no open receivables into 0 instead of NULL,
            // so float.Parse always gets a number.
            comando.CommandText = "select isnull(SUM(Valor),0) as Valor from ContaReceber where CodCliente = @CodCliente and DataPagamento is null and ValorPago is null";
            SqlDataReader reader = comando.ExecuteReader();
            reader.Read();
            float valorareceberfloat = float.Parse(reader["Valor"].ToString());
            conn.desconectar();
            #endregion

            #region VERIFICA O LIMITE DE CRÉDITO DO CLIENTE
            conn.conectar();
            // Reuses the @CodCliente bound for the previous query, since Parameters is not cleared
            // between the two statements.
            comando.CommandText = "select isnull(LimiteCredito,0) as LimiteCredito from Cliente where Codigo = @CodCliente";
            SqlDataReader reader2 = comando.ExecuteReader();
            // A missing Cliente row gives 0 here, which then takes the default-limit branch below.
            float valorlimitefloat = reader2.Read() ? float.Parse(reader2["LimiteCredito"].ToString()) : 0;
            conn.desconectar();

            if (valorlimitefloat == 0)
            {
                valorlimitefloat = float.Parse(pd.buscaParametroDinamico("LIMITE_CREDITO_PADRAO_VENDA", int.Parse(codigoempresa), "VENDA", "VALOR DO LIMITE DE CRÉDITO PADRÃO PARA O CLIENTE QUE ESTIVER COM LIMITE = 0,00 LIMITE PADRÃO 300,00", "300,00"));
            }
            #endregion

            // For example, 250 open plus a 60 sale against a limit of 300 gives 310 >= 300, so
            // true; a total equal to the limit also returns true.
            if ((valorareceberfloat+valorvenda) >= valorlimitefloat)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
