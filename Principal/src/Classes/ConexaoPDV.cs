/*
 * Wraps one long-lived SqlConnection to BancoPDV on a server passed in by the caller, with Usuario
 * and Senha read from Parametros.ini. conectar reopens the shared connection when it is closed or
 * broken, and replaces it with a fresh object if that fails. On its first call it checks that the
 * local database exists. BeginTransacao, Commit and Rollback act on one stored transaction, and
 * conectar must have opened the connection before BeginTransacao.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Principal.Classes
{
    class ConexaoPDV
    {
        /// <summary>
        /// Set by BeginTransacao; Commit and Rollback do nothing while it is null.
        /// </summary>
        private SqlTransaction trans;

        string Servidor;
        string Banco;

        [DllImport("wininet.dll")]
        extern public static bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// Starts at 0 and becomes 1 after the first database check, so conectar runs that check
        /// once per instance.
        /// </summary>
        int encontroubanco = 0;        
        SqlConnection con = new SqlConnection();

        bool banconuvem = false;

        public ConexaoPDV(string servidor)
        {
            Servidor = servidor;
            Banco = "BancoPDV";
            try
            {
                IniFile ini = new IniFile(Environment.CurrentDirectory + "\\Parametros.ini");
                con.ConnectionString = "Data Source=" + Servidor + ";Initial Catalog=" + Banco + ";User ID=" + ini.IniReadValue("CONEXAO", "Usuario") + ";Password=" + ini.IniReadValue("CONEXAO", "Senha") + ";Min Pool Size=5;Max Pool Size=300;Connect Timeout=120;MultipleActiveResultSets=True;";
            }
            catch (Exception ex)
            {

            }
        }

        public SqlTransaction BeginTransacao()
        {
            trans = con.BeginTransaction();
            return trans;
        }

        public void Commit()
        {
            trans?.Commit();   // executa o commit na transaçao que estava aberta
        }
        public void Rollback()
        {
            trans?.Rollback();   // desfaz a transaçao que estava aberta
        }

        string encontrou = "S";
        public SqlConnection conectar()
        {

            var verificaExisteBanco = new VerificaExisteBanco();

            if (!banconuvem)
            {
                if (encontroubanco == 0)
                {
                    bool existeBanco = verificaExisteBanco.verificaExisteBancoDados();
                    if (!existeBanco)
                    {
                        verificaExisteBanco.CriaBanco();
                        // Only the Banco field changes here; con.ConnectionString, built in the
                        // constructor, keeps its earlier value.
                        Banco = parametros.banco;
                        encontroubanco = 1;
                    }
                    else
                    {
                        encontroubanco = 1;
                    }
                }
            }

            try
            {
                // A Broken connection has to be closed before Open is accepted again.
                if (con.State == ConnectionState.Broken)
                {
                    con.Close();
                    con.Open();
                }
                else if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
            }
            catch (Exception e)
            {
                // Se a conexão principal falhar, cria uma nova conexão
                try
                {
                    // Built from the old connection's string, so the failed object is dropped and
                    // later calls and transactions use the replacement.
                    con = new SqlConnection(con.ConnectionString);
                    con.Open();
                }
                catch (Exception ex)
                {
                    throw new Exception("Erro ao tentar reconectar ao banco de dados: " + ex.Message);
                }
            }

            return con;
        }

        public SqlConnection NovaConexao()
        {
            // Clone copies the connection's settings into a separate connection. That connection
            // is opened here and owned by the caller, and the shared one is untouched.
            var nova = (SqlConnection)((ICloneable)con).Clone();
            nova.Open();
            return nova;
        }

        public void desconectar()
        {
            if (con.State == System.Data.ConnectionState.Open)
            {
                con.Close();
            }      
        }

        /// <summary>
        /// Strips a trailing instance name, so SRV\INST (length 8, backslash at 3, remove 5) gives
        /// SRV. A name with no backslash, or one only at position 0, comes back unchanged.
        /// </summary>
        public string buscaServidor()
        {

            int posicaoBarra = Servidor.LastIndexOf('\\');

            int total = Servidor.Length;

            int quantidadeRemover = total - posicaoBarra;
            if (posicaoBarra > 0)
                return Servidor.Remove(posicaoBarra, quantidadeRemover);

            else
                return Servidor;
        }

        /// <summary>
        /// Calls WinINet's InternetGetConnectedState; the Description flags are discarded and only
        /// the boolean result is returned.
        /// </summary>
        public bool IsConnected()
        {
            int Description;
            return InternetGetConnectedState(out Description, 0);

        }
    }
}
