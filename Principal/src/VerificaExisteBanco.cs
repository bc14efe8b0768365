/*
 * Checks whether the database named by the CONEXAO Banco key of Parametros.ini, read from the
 * current directory, exists on the configured server, and can create it. The existence check and
 * the creation each open their own connection to master, built from the ini's Servidor, Usuario
 * and Senha values. CriaBanco creates the database with its data and log files in a fixed folder,
 * then calls criaParametros, which builds Parametros_tb through the Conexao class and seeds it
 * with one row.
 */
using System;
using System.Data.SqlClient;

namespace Principal
{
    public class VerificaExisteBanco
    {
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public bool verificaExisteBancoDados()
        {
            String exe = System.Environment.CurrentDirectory.ToString();
            IniFile ini = new IniFile(exe + "\\Parametros.ini");

            string servidor = ini.IniReadValue("CONEXAO", "Servidor");
            string banco = "Master";
            SqlConnection Existe = new SqlConnection();
            // Connects to master rather than the target database, because the target may not exist
            // yet.
            Existe.ConnectionString = "Data Source = '" + servidor + "'; Initial Catalog = '" + banco + "'; User id=" + ini.IniReadValue("CONEXAO", "Usuario") + "; Password=" + ini.IniReadValue("CONEXAO", "Senha");
            string banco_ini = ini.IniReadValue("CONEXAO", "Banco");
            Existe.Open();
            string selectDB = "SELECT name, database_id, create_date  FROM sys.databases";
            SqlCommand select = new SqlCommand(selectDB, Existe);
            SqlDataReader read = select.ExecuteReader();
            // Compares each database name to the ini value with an exact, case-sensitive string
            // match; no rows or no match gives false.
            if (read.HasRows == true)
            {
                while (read.Read())
                {
                    string banco_nome = read["name"].ToString();
                    if (banco_nome == banco_ini)
                        return true;
                }
            }
            else
            {
                return false;
            }
            return false;
        }

        public void CriaBanco()
        {
            String exe = System.Environment.CurrentDirectory.ToString();
            IniFile ini = new IniFile(exe + "\\Parametros.ini");
            string servidor = ini.IniReadValue("CONEXAO", "Servidor");
            string banco = "Master";
            SqlConnection Existe = new SqlConnection();
            Existe.ConnectionString = "Data Source = '" + servidor + "'; Initial Catalog = '" + banco + "'; User id=" + ini.IniReadValue("CONEXAO", "Usuario") + "; Password=" + ini.IniReadValue("CONEXAO", "Senha");
            string banco_ini = ini.IniReadValue("CONEXAO", "Banco");
            Existe.Open();
            string extensao_mdf = ".mdf";
            string extensao_ldf = ".ldf";
            string extensao_log = "_log";
            // For Banco=Dados these become Dados.mdf, Dados.ldf and Dados_log.
            string bancoMDF = banco_ini + extensao_mdf;
            string bancoLDF = banco_ini + extensao_ldf;
            string bancoLOG = banco_ini + extensao_log;


            comando.Connection = Existe;
            // Bracketed names double any closing bracket so they remain valid identifiers, while
            // file names double single quotes so they stay inside their string literals.
            bancoLOG = "[" + bancoLOG.Replace("]", "]]") + "]";
            banco_ini = "[" + (banco_ini ?? "").Replace("]", "]]") + "]";
            bancoMDF = bancoMDF.Replace("'", "''");
            bancoLDF = bancoLDF.Replace("'", "''");

            comando.CommandText = "USE master; CREATE DATABASE " + banco_ini + "  ON ( NAME = " + banco_ini + ", FILENAME = 'C:\\ObvaNo\\Banco\\" + bancoMDF + "' ) LOG ON  ( NAME = " + bancoLOG + ",  FILENAME = 'C:\\ObvaNo\\Banco\\" + bancoLDF + "' );  ";
            comando.ExecuteNonQuery();
            Existe.Close();
            // Tables are created only after the database exists, through the Conexao connection
            // rather than this master connection.
            criaParametros();
        }

        public void criaParametros()
        {
            comando.Connection = conn.conectar();
            conn.conectar();
            // The table starts with two flag columns, and Versao and Codigo are then added by
            // separate ALTER statements, with a reconnect before each step.
            comando.CommandText = "CREATE TABLE [dbo].[Parametros_tb]([ExibirPainelTelaInicial] [varchar](2) NULL,	[ExibirAtalhoTelaInicial] [varchar](2) NULL) ON [PRIMARY]";
            comando.ExecuteNonQuery();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "ALTER TABLE Parametros_tb ADD Versao int";
            comando.ExecuteNonQuery();
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "ALTER TABLE Parametros_tb ADD Codigo int";
            comando.ExecuteNonQuery();
            conn.desconectar();

            conn.conectar();
            // Seeds the single parameters row: both flags 'S', Codigo 1 and Versao 0.
            comando.CommandText = "insert into Parametros_tb (ExibirPainelTelaInicial, ExibirAtalhoTelaInicial, Codigo, Versao) values ('S', 'S', 1, 0)";
            comando.ExecuteNonQuery();
            conn.desconectar();
        }

    }
}
