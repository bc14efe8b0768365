using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;




namespace Principal.Classes
{
    /// <summary>
    /// Wraps one SqlConnection for the cloud sales database; callers share it through conectar and
    /// desconectar.
    /// </summary>
    public class ConexaoComercialNuvem
    {
        private readonly SqlConnection con;

        public ConexaoComercialNuvem()
        {
            try
            {
                // The verbatim string keeps its line breaks and leading spaces; SqlConnection
                // trims whitespace around each key and value, so they parse normally.
                // Parametros.ini [CONEXAO] ServidorNuvem names the cloud server; without it the
                // cloud address below is used.
                IniFile ini = new IniFile(Environment.CurrentDirectory + "\\Parametros.ini");
                string servidorNuvem = ini.IniReadValue("CONEXAO", "ServidorNuvem");
                string conectaBanco = "Data Source=" + (servidorNuvem != "" ? servidorNuvem : "203.0.113.10,14330") + @";
                                   Initial Catalog=BancoVendas;
                                   User ID=" + ini.IniReadValue("CONEXAO", "UsuarioBancoVendas") + @";
                                   Password=" + ini.IniReadValue("CONEXAO", "SenhaBancoVendas") + @";
                                   Min Pool Size=5;
                                   Max Pool Size=250;
                                   Connect Timeout=20";

                con = new SqlConnection(conectaBanco);
            }
            catch (Exception ex)
            {
                // If construction fails, con stays null and the first call to conectar throws
                // NullReferenceException.
                Console.WriteLine("Erro ao inicializar conexão: " + ex.Message);
            }
        }

        /// <summary>
        /// Opens only from Closed; a Broken connection is returned as it is.
        /// </summary>
        public SqlConnection conectar()
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            return con;
        }

        public void desconectar()
        {
            if (con.State == ConnectionState.Open)
            {
                con.Close();
            }
        }
    }
}
