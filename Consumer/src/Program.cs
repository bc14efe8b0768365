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
            // way the finance program's start sets its own; the company's name is company 1's
            // Razao, read as Principal's start reads it.
            Principal.parametros.CodEmpresaConsumer = 1;
            Principal.parametros.usuarioConsumer = "USUARIO";
            Principal.parametros.senhaUsuarioConsumer = "";
            Principal.Program.EntraNaEmpresa(new Principal.Conexao(), 1);
            Principal.parametros.empresaconsumer = Principal.parametros.empresa;
            Application.EnableVisualStyles();
            Application.Run(new Consumer());
        }
    }
}
