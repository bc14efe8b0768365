using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal;

namespace CrmCard
{
    static class Program
    {
        /// <summary>
        /// CrmCard.exe opens a new card; CrmCard.exe CODE opens the stored card CODE.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            // The user and company that the card reads are set here, as a login would, and the
            // database is brought up to this version first, as the main program's start does.
            parametros.usuario = "USUARIO";
            parametros.usuarioCRM = "USUARIO";
            parametros.CodEmpresa = 1;
            parametros.CodEmpresaCRM = 1;
            parametros.versaoatual = Principal.Variaveis.Versao.versao;

            Conexao conn = new Conexao();
            using (SqlDataReader reader = new SqlCommand("SELECT Versao FROM Parametros_tb", conn.conectar()).ExecuteReader())
                parametros.versaobanco = reader.Read() ? Convert.ToInt32(reader[0].ToString()) : 0;
            conn.desconectar();
            if (parametros.versaobanco != parametros.versaoatual)
                new AtualizacaoVersao().ShowDialog();

            Application.Run(new CRM.Card(args.Length > 0 ? int.Parse(args[0]) : 0, parametros.usuarioCRM, "RA"));
        }
    }
}
