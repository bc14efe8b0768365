using System;
using System.Windows.Forms;
using Principal;

namespace CrmCard
{
    static class Program
    {
        /// <summary>
        /// CrmCard.exe opens a new card; CrmCard.exe CODE opens the stored card CODE. The database
        /// is the one Parametros.ini names, reached through Principal's Conexao as every part does.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            // No login window exists: the user and company that the card reads are set here, the
            // way the finance program's start sets its own.
            parametros.usuario = "USUARIO";
            parametros.usuarioCRM = "USUARIO";
            parametros.CodEmpresa = 1;
            parametros.CodEmpresaCRM = 1;

            Application.Run(new CRM.Card(args.Length > 0 ? int.Parse(args[0]) : 0, parametros.usuarioCRM, "RA"));
        }
    }
}
