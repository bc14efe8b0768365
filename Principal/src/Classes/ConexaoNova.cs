/*
 * Builds one connection string at construction from Parametros.ini [CONEXAO]. Each Abrir call then
 * returns a new, already opened SqlConnection that the caller owns and should dispose. When Banco
 * equals Nuvem in any letter case, the Nuvem-suffixed keys are used and the stored password is
 * decrypted first. Otherwise Servidor, Banco, Usuario and Senha are used directly. For the local
 * database, Abrir first makes sure the database exists.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace Principal.Classes
{
    public class ConexaoNova
    {
        private readonly string _connectionString;
        private readonly bool _bancoNuvem;

        public ConexaoNova()
        {
            string arquivoIni = Path.Combine(Environment.CurrentDirectory, "Parametros.ini");
            IniFile ini = new IniFile(arquivoIni);

            string servidorChave = ini.IniReadValue("CONEXAO", "Servidor");
            string bancoChave = ini.IniReadValue("CONEXAO", "Banco");

            // Case-insensitive, so Nuvem, nuvem or NUVEM all select the cloud keys.
            _bancoNuvem = string.Equals(bancoChave, "Nuvem", StringComparison.OrdinalIgnoreCase);

            if (_bancoNuvem)
            {
                // When ServidorNuvem is empty, all four cloud keys are written back empty,
                // overwriting any BancoNuvem, UsuarioNuvem or SenhaNuvem values already in the
                // file.
                if (ini.IniReadValue("CONEXAO", "ServidorNuvem") == "")
                {
                    ini.IniWriteValue("CONEXAO", "ServidorNuvem", "");
                    ini.IniWriteValue("CONEXAO", "BancoNuvem", "");
                    ini.IniWriteValue("CONEXAO", "UsuarioNuvem", "");
                    ini.IniWriteValue("CONEXAO", "SenhaNuvem", "");
                }

                string servidorNuvemChave = ini.IniReadValue("CONEXAO", "ServidorNuvem");
                string bancoNuvemChave = ini.IniReadValue("CONEXAO", "BancoNuvem");
                string usuarioNuvemChave = ini.IniReadValue("CONEXAO", "UsuarioNuvem");
                string senhaNuvemChave = ini.IniReadValue("CONEXAO", "SenhaNuvem");

                // Only a non-blank password goes through decryption; a blank one is placed in the
                // string as it is.
                if (!string.IsNullOrWhiteSpace(senhaNuvemChave))
                    senhaNuvemChave = CriptografiaValdir.Seguranca.DesCriptografar(senhaNuvemChave, "<CHAVE_CRIPTOGRAFIA>");

                _connectionString =
                    $"Data Source={servidorNuvemChave};" +
                    $"Initial Catalog={bancoNuvemChave};" +
                    $"User ID={usuarioNuvemChave};" +
                    $"Password={senhaNuvemChave};" +
                    "Min Pool Size=5;Max Pool Size=250;Connect Timeout=120;" +
                    "MultipleActiveResultSets=True;";
            }
            else
            {
                _connectionString =
                    $"Data Source={servidorChave};" +
                    $"Initial Catalog={bancoChave};" +
                    $"User ID={ini.IniReadValue("CONEXAO", "Usuario")};" +
                    $"Password={ini.IniReadValue("CONEXAO", "Senha")};" +
                    "Min Pool Size=5;" +
                    "Max Pool Size=300;" +
                    "Connect Timeout=120;" +
                    "MultipleActiveResultSets=True;";
            }

            if (string.IsNullOrWhiteSpace(_connectionString))
                throw new Exception("ConnectionString inválida. Verifique Parametros.ini.");
        }

        public SqlConnection Abrir()
        {
            // The existence check runs on every Abrir for the local database, before the
            // connection is opened.
            if (!_bancoNuvem)
                GarantirBancoLocal();

            // A new object is created on each call. With pooling, disposing it returns the
            // physical connection to the pool, which keeps at least five.
            var conn = new SqlConnection(_connectionString);
            conn.Open();
            return conn;
        }

        public string ConnectionString => _connectionString;

        /// <summary>
        /// Asks VerificaExisteBanco whether the database exists and calls CriaBanco only when the
        /// answer is false.
        /// </summary>
        private static void GarantirBancoLocal()
        {
            var verificaExisteBanco = new VerificaExisteBanco();
            bool existe = verificaExisteBanco.verificaExisteBancoDados();
            if (!existe)
            {
                verificaExisteBanco.CriaBanco();
            }
        }
    }
}
