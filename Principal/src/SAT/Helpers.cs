/*
 * Shows a single-file open dialog and returns the chosen path, or null when the user cancels.
 */
using System;
using System.Windows.Forms;

namespace Principal.SAT
{
    public static class Helpers
    {
        /// <summary>
        /// Abrir arquivos
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public static string OpenFiles(string filters)
        {
            using (var search = new OpenFileDialog())
            {
                // Together these make the dialog reject paths that do not exist, so a returned
                // name points at an existing file when it is chosen.
                search.CheckPathExists = true;
                search.CheckFileExists = true;
                search.Multiselect = false;
                search.Filter = filters;

                // Se for cancelar.
                if (search.ShowDialog().Equals(DialogResult.Cancel))
                    return null;

                return search.FileName;
            }
        }
    }
}
