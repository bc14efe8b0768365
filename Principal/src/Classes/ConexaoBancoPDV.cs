/*
 * Builds a SQL Server connection from the CONEXAO section of Parametros.ini in the working
 * directory and hands out one SqlConnection per instance. On the first conectar call it asks
 * VerificaExisteBanco whether the database exists and calls CriaBanco when it does not. It then
 * opens the connection if it is closed. desconectar closes that same connection, so callers pair
 * the two around each use.
 */
using System;
using System.Data.SqlClient;
using MetroFramework;
using MetroFramework.Forms;

namespace Principal.Classes
{
    class ConexaoBancoPDV
    {
        private String Servidor;
        private String Banco;
        /// <summary>
        /// Stays 0 until conectar has completed the database existence check, then 1, so later
        /// calls on this instance skip the check.
        /// </summary>
        private int encontroubanco = 0;
        SqlConnection con = new SqlConnection();
        private string encontrou = "S";

        public ConexaoBancoPDV()
        {
            IniFile MyIni = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
            Servidor = MyIni.IniReadValue("CONEXAO", "ServidorPDV");
            Banco = MyIni.IniReadValue("CONEXAO", "BancoPDV");

            try
            {

                // Server and catalog come from ServidorPDV and BancoPDV, while user and password
                // use the same Usuario and Senha keys as ConexaoExterna.
                con.ConnectionString = "Data Source = '" + Servidor + "'; Initial Catalog = '" + Banco + "'; User id=" + MyIni.IniReadValue("CONEXAO", "Usuario") + "; Password=" + MyIni.IniReadValue("CONEXAO", "Senha") + "; Min Pool Size=5;Max Pool Size=250; Connect Timeout=20";
            }
            catch (Exception ex)
            {
            }
        }

        public SqlConnection conectar()
        {
            VerificaExisteBanco verificaexistebanco = new VerificaExisteBanco();

            if (encontroubanco == 0)
            {
                bool existebanco = verificaexistebanco.verificaExisteBancoDados();
                if (existebanco == false)
                {
                    verificaexistebanco.CriaBanco();
                    Banco = parametros.banco;
                    encontroubanco = 1;
                }
                else
                {
                    encontroubanco = 1;
                }
            }

            // Only a closed connection is opened, so repeated conectar calls without desconectar
            // return the already open object.
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }
            return (con);
        }

        public void desconectar()
        {
            if (con.State == System.Data.ConnectionState.Open)
            {
                con.Close();
            }
        }
    }
}
