using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal;

namespace ZaldeNo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            // No login window exists: the user and company that the menu reads are set here, and
            // the database is brought up to this program's version first, as the finance
            // program's start does.
            parametros.usuario = "USUARIO";
            parametros.senhausuario = "";
            parametros.CodEmpresa = 1;
            parametros.versaoatual = Principal.Variaveis.Versao.versao;

            Conexao conn = new Conexao();
            using (SqlDataReader reader = new SqlCommand("SELECT Versao FROM Parametros_tb", conn.conectar()).ExecuteReader())
                parametros.versaobanco = reader.Read() ? Convert.ToInt32(reader[0].ToString()) : 0;
            conn.desconectar();
            if (parametros.versaobanco != parametros.versaoatual)
                new AtualizacaoVersao().ShowDialog();

            Principal.Program.CriaUsuarioDoInicio(conn);
            Principal.Program.EntraNaEmpresa(conn, parametros.CodEmpresa);

            Application.Run(new Menu());
        }
    }
}
