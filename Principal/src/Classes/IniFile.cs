/*
 * Reads and writes single key values in an INI file through the Win32 profile functions, using a
 * path set at construction for both calls.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Principal
{
    //FUNÇÕES PARA UTILIZAR ARQUIVOS INI
    public class IniFile   
    {
        /// <summary>
        /// The field is public, so callers can point the same object at another file between calls.
        /// </summary>
        public string path;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
        string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
                 string key, string def, StringBuilder retVal,
        int size, string filePath);

        /// <summary>
        /// INILocal
        /// </summary>
        public IniFile(string INIPath)    
        {
            path = INIPath;
        }
        /// <summary>
        /// Escrever no arquivo INI
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }
        /// <summary>
        /// Ler arquivo INI
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            // The buffer holds at most 255 characters including the terminator, so longer values
            // come back cut short. A missing key returns the empty default.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp,
                                            255, this.path);
            return temp.ToString();

        }
    }

}
