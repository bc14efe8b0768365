/*
 * Writes one audit row to the Log table. The user and company come from parametros, and both date
 * columns get the server's getdate(). Insert failures are not thrown but shown to the user in a
 * message box.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal.Variaveis
{
    public class InsereLog
    {
        private Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();
        /// <summary>
        /// insere Log no Sistma registrando todos toques no banco 
        /// </summary>
        /// <param name="cliente">Cliente que sofreou modificação</param>
        /// <param name="tabela">tabela que foi modificado</param>
        /// <param name="operacao">Operaçãoo Insert,Update</param>
        /// <param name="observacao">Campo de observaçaõ descrição dequal campo foi Alterado no Cliente</param>
        public void insereLog(string cliente, string tabela, string operacao, string observacao)
        {

            // This conectar call sits outside the try, so an exception here reaches the caller
            // instead of the message box.
            comando.Connection = conn.conectar();
            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "insert into Log(Cliente, Tabela, Usuario, Operacao, Data, CodEmp, Observacao, DataSemHora) values " +
              "(@Cliente, @Tabela, @Usuario, @Operacao, getdate(), @CodEmp, @Observacao, getdate())";
                // The command is a field reused across calls, and without clearing, a second call
                // would add duplicate parameter names.
                comando.Parameters.Clear();
                // Null text arguments are stored as empty strings, and the company code is sent as
                // text.
                comando.Parameters.AddWithValue("@Cliente", cliente ?? "");
                comando.Parameters.AddWithValue("@Tabela", tabela ?? "");
                comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                comando.Parameters.AddWithValue("@Operacao", operacao ?? "");
                comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                comando.Parameters.AddWithValue("@Observacao", observacao ?? "");
                comando.ExecuteNonQuery();
            conn.desconectar();

            }
            catch (Exception Err)
            {


                MessageBox.Show("Não Inseriu LOG " + Err.Message);
            }

        }

    }
}
