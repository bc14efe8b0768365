/*
 * Runs Menu as the main window, with visual styles, until it closes.
 */
using System;
using System.Windows.Forms;

namespace Ferramentas
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Menu());
        }
    }
}
