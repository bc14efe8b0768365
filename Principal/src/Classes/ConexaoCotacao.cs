/*
 * Holds one SqlConnection to the Cotacao database, built from Parametros.ini in the program's
 * working directory. conectar opens it only when closed and returns the same object on each call.
 * desconectar closes it only when open, so every caller of one instance shares a single
 * connection.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal.Classes
{
    public class ConexaoCotacao
    {
        int encontroubanco = 0;
        SqlConnection con = new SqlConnection();

        public ConexaoCotacao()
        {
            try
            {
                // Parametros.ini [CONEXAO] ServidorNuvem names the quotation server; without it the
                // address below is used.
                IniFile ini = new IniFile(Environment.CurrentDirectory + "\\Parametros.ini");
                string servidorNuvem = ini.IniReadValue("CONEXAO", "ServidorNuvem");
                // The server name is wrapped in single quotes. User and password come from the
                // UsuarioCotacao and SenhaCotacao keys.
                con.ConnectionString = "Data Source = '" + (servidorNuvem != "" ? servidorNuvem : "servidor.example,1435\\INSTANCIA") + "'; Initial Catalog = 'Cotacao'; User id=" + ini.IniReadValue("CONEXAO", "UsuarioCotacao") + "; Password=" + ini.IniReadValue("CONEXAO", "SenhaCotacao") + "; Min Pool Size=5;Max Pool Size=250; Connect Timeout=20";
            }
            catch (Exception ex)
            {

            }
        }

        public SqlConnection conectar()
        {
            if (con.State == System.Data.ConnectionState.Closed)
            {
                con.Open();
            }
            return con;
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
