/*
 * Reads and writes INI values through the Windows profile-string functions in kernel32, passing
 * the file path on each call, so no file handle is held between calls.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Pridemex.NewFramework
{
    public class IniFile
    {
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public IniFile(string path)
        {
            _path = path;
        }
        private readonly string _path;
        public string Path
        {
            // An empty path falls back to "config.ini"; the Windows profile functions look up a
            // name without a folder in the Windows directory, not the working one.
            get { return _path.IsNotEmpty() ? _path : "config.ini"; }
        }

        public void Write(string section, string key, string value)
        {
            WritePrivateProfileString(section, key, value, Path);
        }

        public string Read(string section, string key)
        {
            var temp = new StringBuilder(255);
            // The 255-character buffer truncates longer values, and a missing key returns the
            // empty default.
            int i = GetPrivateProfileString(section, key, "", temp, 255, Path);
            return temp.ToString();
        }
    }
}
