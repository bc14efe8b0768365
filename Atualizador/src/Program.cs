using System;
using System.Windows.Forms;

namespace Atualizador {
    static class Program {
        /// <summary>
        /// The WinForms UI thread and its dialogs need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.Run(new Atualizacao());
        }
    }
}
