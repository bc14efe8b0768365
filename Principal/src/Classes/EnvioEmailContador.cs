/*
 * Logs one e-mail sent to a company's accountant by inserting a single row into EnvioXMLContador.
 */
using Principal.Classes;
using System.Data.SqlClient;
namespace Principal.Classes
{
    public class EnvioEmailContador
    {
        private Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Both DataHoraEnvio and Data take the server's current time, while the period start and
        /// end are stored from the strings given, with no parsing here. Nothing is caught, so a
        /// connection or insert failure reaches the caller.
        /// </summary>
        public void insereEmailContador(string emailcontador, string datainicioenvio,string datafimenvio, int codigoEmpresa)
        {
            comando.Connection = conn.conectar();
            conn.desconectar();
            conn.conectar();

            comando.CommandText = "insert into EnvioXMLContador(EmailContador, DataHoraEnvio, DataInicio, DataFim, Data, CodEmp) values (@email, getdate(), " 
                                   + "@datainicio, @datafim, getdate(), @codemp)";
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@email", emailcontador ?? "");
            // Null dates become empty strings so that both parameters carry a value.
            comando.Parameters.AddWithValue("@datainicio", datainicioenvio ?? "");
            comando.Parameters.AddWithValue("@datafim", datafimenvio ?? "");
            comando.Parameters.AddWithValue("@codemp", codigoEmpresa);
                                
            comando.ExecuteNonQuery();

            conn.desconectar();
        }

       
    }
}
