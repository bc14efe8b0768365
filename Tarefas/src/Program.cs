/*
 * Runs the Menu form as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace Tarefas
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
