/*
 * Reads and writes string values in one INI file at path by calling the Win32 private-profile
 * functions in kernel32.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Consumer
{
    public class IniFile
    {
        public string path;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(
          string section,
          string key,
          string val,
          string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
          string section,
          string key,
          string def,
          StringBuilder retVal,
          int size,
          string filePath);

        public IniFile(string INIPath)
        {
            this.path = INIPath;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            IniFile.WritePrivateProfileString(Section, Key, Value, this.path);
        }

        public string IniReadValue(string Section, string Key)
        {
            StringBuilder retVal = new StringBuilder(byte.MaxValue);
            // The buffer and size limit are 255 characters, so longer values come back truncated.
            // A missing section or key returns the empty default.
            IniFile.GetPrivateProfileString(Section, Key, "", retVal, (int)byte.MaxValue, this.path);
            return retVal.ToString();
        }
    }
}
