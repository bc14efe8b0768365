/*
 * Holds one SqlConnection to a second SQL Server database. The constructor builds its connection
 * string from four values read through BuscaParametroDinamico. Callers open the connection with
 * conectar and close it with desconectar, and both act only on the connection's current state.
 * IsConnected is separate and reports whether Windows, through wininet, considers the machine
 * online.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows;

namespace Principal.Classes
{
    public class ConexaoTransferencia
    {
        SqlConnection con = new SqlConnection();

        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        
        /// <summary>
        /// Declares the wininet function. Description receives connection flags, and the reserved
        /// argument must be 0.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        public static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// Reads server, user, database and password in turn. Only an empty server name stops the
        /// connection string from being built.
        /// </summary>
        public ConexaoTransferencia()
        {
            string NomeServidor = pd.buscaParametroDinamico("SERVIDOR_ENVIO_PRODUTOS_TRANSFERENCIA", 0, "TRANSFERENCIA_PRODUTOS", 
                "NOME DO SERVIDOR PARA ENVIO DOS PRODUTOS DE TRANSFERENCIA", "");
            string NomeUsuario = pd.buscaParametroDinamico("USUARIO_BANCO_SERVIDOR_ENVIO_PRODUTOS_TRANSFERENCIA", 0, "TRANSFERENCIA_PRODUTOS",
                "NOME DE USUÁRIO DO BANCO DE DADOS PARA ENVIO DOS PRODUTOS DE TRANSFERÊNCIA", "");
            string NomeBanco = pd.buscaParametroDinamico("BANCO_SERVIDOR_ENVIO_PRODUTOS_TRANSFERENCIA", 0, "TRANSFERENCIA_PRODUTOS",
                "BANCO DE DADOS PARA ENVIO DOS PRODUTOS DE TRANSFERÊNCIA", "");
            string SenhaBanco = pd.buscaParametroDinamico("SENHA_BANCO_SERVIDOR_ENVIO_PRODUTOS_TRANSFERENCIA", 0, "TRANSFERENCIA_PRODUTOS",
                "SENHA DO BANCO DE DADOS PARA ENVIO DOS PRODUTOS DE TRANSFERÊNCIA", "");

            // With no server name, ConnectionString stays empty, and SqlConnection.Open in
            // conectar will throw.
            if (NomeServidor == "")
                return;

            try
            {
                // The server and database are wrapped in single quotes; the user and password are
                // not. The pool holds 5 to 250 connections, and opening waits up to 20 seconds.
                con.ConnectionString = "Data Source = '" + NomeServidor + "'; Initial Catalog = '" + NomeBanco + "'; User id=" +
                    NomeUsuario + "; Password=" + SenhaBanco + "; Min Pool Size=5;Max Pool Size=250; Connect Timeout=20";
            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// Opens only from the Closed state and always returns the same connection object, so
        /// callers share one connection.
        /// </summary>
        public SqlConnection conectar()
        {
            VerificaExisteBanco vbanco = new VerificaExisteBanco();
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }
            return con;
        }

        public void desconectar()
        {
            // Closes only an Open connection, so calling it twice or before conectar has no
            // effect.
            if (con.State == System.Data.ConnectionState.Open)
            {
                con.Close();
            }
        }

        public bool IsConnected()
        {
            int Desc;
            // The flags written to Desc are discarded; only the boolean result is returned.
            return InternetGetConnectedState(out Desc, 0);
        }

    }
}
