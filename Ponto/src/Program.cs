/*
 * Runs AjustePonto as the main window, with visual styles, until it closes.
 */
using System;
using System.Windows.Forms;

namespace Ponto
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new AjustePonto());
        }
    }
}
