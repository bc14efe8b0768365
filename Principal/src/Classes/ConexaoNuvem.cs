/*
 * Wraps one SqlConnection whose connection string, with pool sizes and a 20-second connect
 * timeout, is set once in the constructor. conectar opens it only when it is Closed and returns
 * it, and desconectar closes it only when it is Open. Repeated calls of either therefore do
 * nothing, and a connection in any other state is returned as it is.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace Principal.Classes
{
    public class ConexaoNuvem
    {
        private int encontroubanco = 0;
        private SqlConnection con = new SqlConnection();

        public ConexaoNuvem() //Construtor
        {
            try
            {
                con.ConnectionString = "Data Source = 'sistema.example,1435\\SISTEMA'; Initial Catalog = 'Sistema'; User id=<USUARIO_BANCO>; Password=<SENHA_BANCO>; Min Pool Size=5;Max Pool Size=250; Connect Timeout=20";
            }
            catch (Exception) {}
        }

        //metodos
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
