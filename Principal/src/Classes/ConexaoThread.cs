/*
 * Builds a connection string once from Parametros.ini [CONEXAO]. Each Nova call returns a new,
 * opened SqlConnection, so separate threads can each hold their own connection instead of sharing
 * one. When Banco is exactly Nuvem, the Nuvem-suffixed keys are used with the password decrypted.
 * Otherwise Servidor, Banco, Usuario and Senha are read directly.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal.Classes
{
    public class ConexaoThread
    {
        private readonly string connectionString;

        public ConexaoThread()
        {
            IniFile ini = new IniFile(Environment.CurrentDirectory + "\\Parametros.ini");
            string servidorChave = ini.IniReadValue("CONEXAO", "Servidor");
            string bancoChave = ini.IniReadValue("CONEXAO", "Banco");

            // Exact, case-sensitive comparison: a value such as nuvem selects the local branch.
            if (bancoChave == "Nuvem")
            {
                string servidorNuvemChave = ini.IniReadValue("CONEXAO", "ServidorNuvem");
                string bancoNuvemChave = ini.IniReadValue("CONEXAO", "BancoNuvem");
                string usuarioNuvemChave = ini.IniReadValue("CONEXAO", "UsuarioNuvem");
                string senhaNuvemChave = ini.IniReadValue("CONEXAO", "SenhaNuvem");

                // Descriptografa a senha se necessário
                if (!string.IsNullOrEmpty(senhaNuvemChave))
                {
                    senhaNuvemChave = CriptografiaValdir.Seguranca.DesCriptografar(senhaNuvemChave, "<CHAVE_CRIPTOGRAFIA>");
                }

                // This cloud string does not set MultipleActiveResultSets, so each connection
                // built from it allows only one open reader at a time.
                connectionString = "Data Source=" + servidorNuvemChave +
                                   ";Initial Catalog=" + bancoNuvemChave +
                                   ";User ID=" + usuarioNuvemChave +
                                   ";Password=" + senhaNuvemChave +
                                   ";Min Pool Size=5;Max Pool Size=250;Connect Timeout=120;";
            }
            else
            {
                connectionString = "Data Source=" + servidorChave +
                                   ";Initial Catalog=" + bancoChave +
                                   ";User ID=" + ini.IniReadValue("CONEXAO", "Usuario") +
                                   ";Password=" + ini.IniReadValue("CONEXAO", "Senha") +
                                   ";Min Pool Size=5;Max Pool Size=300;Connect Timeout=120;" +
                                   "MultipleActiveResultSets=True;";
            }
        }

        // Sempre devolve uma conexão NOVA e já ABERTA
        public SqlConnection Nova()
        {
            // The caller owns the returned connection and should dispose it; pooling then reuses
            // the physical link.
            SqlConnection conn = new SqlConnection(connectionString);
            conn.Open();
            return conn;
        }
    }
}
