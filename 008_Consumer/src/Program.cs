using System;
using System.Windows.Forms;

namespace Consumer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // No login window exists: the company and user the windows read are set here, the
            // way the finance program's start sets its own.
            Principal.parametros.CodEmpresaConsumer = 1;
            Principal.parametros.usuarioConsumer = "USUARIO";
            Principal.parametros.senhaUsuarioConsumer = "";
            Principal.parametros.empresaconsumer = "EMPRESA";
            Application.EnableVisualStyles();
            Application.Run(new Consumer());
        }
    }
}
