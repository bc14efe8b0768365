/*
 * Static holder of one cloud connection string, computed once when the class is first used.
 * CriarConexao returns a new, unopened SqlConnection that the caller must open and dispose.
 */
using System.Data.SqlClient;

namespace Principal.Classes
{
    public class ConexaoNuvemNova
    {
        // Parametros.ini [CONEXAO] ServidorNuvem names the cloud server; without it the address
        // below is used.
        private static readonly string _servidorNuvem = new IniFile(System.Environment.CurrentDirectory + "\\Parametros.ini").IniReadValue("CONEXAO", "ServidorNuvem");

        /// <summary>
        /// Relies on _servidorNuvem being declared above it, because static field initializers run
        /// in textual order.
        /// </summary>
        private static readonly string _connectionString =
            "Data Source=" + (_servidorNuvem != "" ? _servidorNuvem : @"servidor.example,1435\INSTANCIA") + @";
              Initial Catalog=Milafen;
              User ID=app_user;
              Password=<SENHA_NUVEM>;
              Min Pool Size=5;
              Max Pool Size=250;
              Connect Timeout=20;
              Pooling=true;";

        public static string ConnectionString => _connectionString;

        public static SqlConnection CriarConexao()
        {
            return new SqlConnection(_connectionString);
        }
    }
}
