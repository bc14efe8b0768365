/*
 * Follows the same connect and disconnect pattern as the PDV connection, but with different
 * settings. The data source and initial catalog are fixed literals set in the constructor. Only
 * the user and password come from Parametros.ini. conectar runs the VerificaExisteBanco check and
 * CriaBanco on the first call, then opens the shared SqlConnection if closed and returns it.
 * desconectar closes it when open.
 */
using System;
using System.Data.SqlClient;
using MetroFramework;
using MetroFramework.Forms;

namespace Principal.Classes
{
    public class ConexaoExterna
    {
        private String Servidor;
        private String Banco;
        private int encontroubanco = 0;
        SqlConnection conex = new SqlConnection();
        private string encontrou = "S";

        public ConexaoExterna()
        {
            Servidor = "Servidor";
            Banco = "BancoGerencial";

            try
            {
                IniFile ini = new IniFile(Environment.CurrentDirectory + "\\Parametros.ini");
                // Min and Max Pool Size keep between 5 and 250 pooled connections for this string,
                // and Connect Timeout=20 makes Open give up after 20 seconds.
                conex.ConnectionString = "Data Source = '" + Servidor + "'; Initial Catalog = '" + Banco + "'; User id=" + ini.IniReadValue("CONEXAO", "Usuario") + "; Password=" + ini.IniReadValue("CONEXAO", "Senha") + "; Min Pool Size=5;Max Pool Size=250; Connect Timeout=20";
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

            if (conex.State == System.Data.ConnectionState.Closed)
            {
                conex.Open();
            }
            return (conex);
        }

        public void desconectar()
        {
            if (conex.State == System.Data.ConnectionState.Open)
            {
                conex.Close();
            }
        }
    }
}
