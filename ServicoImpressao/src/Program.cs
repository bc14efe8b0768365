/*
 * Runs the Menu form as the application's main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace ServicoImpressao
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Menu());
        }
    }
}
