/*
 * Decides whether a customer is late enough to need the delinquency release. It reads a
 * per-company day threshold through BuscaParametroDinamico. It then finds the oldest unpaid
 * ContaReceber due date for the customer and compares the days elapsed since then with that
 * threshold.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using MetroFramework;
using MetroFramework.Forms;

namespace Principal.Classes
{
    public class Inadiplencia
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();

        #region VERIFICAÇÃO DE INADIPLENCIA
        public bool verificaInadiplenciaCliente(int codigocliente, int codigoempresa)
        {
            comando.Connection = conn.conectar();
            int dias = int.Parse(pd.buscaParametroDinamico("DIAS_VERIFICA_INADIPLENCIA_CLIENTE", codigoempresa, "PDV", "QUANTIDADE DE DIAS DE VENCIMENTO PARA VERIFICAÇÃO DE INADIPLÊNCIA DO CLIENTE (VAI APARECER A TELA DE INADIPLÊNCIA PARA LIBERAÇÃO). EXEMPLO 10. PADRÃO: 0", "0"));
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select MIN(DataVencimento) as DataVencimento from ContaReceber where CodCliente = '" + codigocliente + "' and DataPagamento is null and ValorPago is null";
            SqlDataReader d = comando.ExecuteReader();
            d.Read();

            if (d.HasRows)
            {
                String dataVencimento = d["DataVencimento"].ToString();
                // MIN over no matching rows still returns one row holding NULL, which ToString
                // turns into an empty string, so a customer with nothing open returns false here
                // rather than through the HasRows else branch.
                if (dataVencimento == "")
                {
                    return false;
                }
                else
                {
                    DateTime dtprimeiroboleto = DateTime.Parse(d["DataVencimento"].ToString());
                    // Today is cut to midnight by formatting and reparsing, so diasatraso counts
                    // whole days. For example, if the bill was due on the 1st and today is the
                    // 11th, diasatraso is 10. That returns true when the threshold is 10 or less.
                    DateTime dtatual = DateTime.Parse(DateTime.Now.ToString("dd/MM/yyyy"));
                    int diasatraso = (int)dtatual.Subtract(dtprimeiroboleto).TotalDays;

                    if (diasatraso >= dias)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
