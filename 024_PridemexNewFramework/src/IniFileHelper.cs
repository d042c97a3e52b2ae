namespace Pridemex.NewFramework
{
    public static class IniFileHelper
    {
        /// <summary>
        /// 寫入INI檔案
        /// </summary>
        /// <param name="path">檔案路徑</param>
        /// <param name="section">節點名稱</param>
        /// <param name="key">鍵值</param>
        /// <param name="value">設定值</param>
        public static void Write(string path, string section, string key, object value)
        {
            IniFile ini = new IniFile(path);
            // INI files hold text only, so the value is turned into a string with AsString before
            // writing.
            ini.Write(section, key, value.AsString());
        }

        /// <summary>
        /// 讀出INI檔案
        /// </summary>
        /// <param name="path">檔案路徑</param>
        /// <param name="section">節點名稱</param>
        /// <param name="key">鍵值</param>
        /// <returns></returns>
        public static T Read<T>(string path, string section, string key)
        {
            // The raw text is read and then converted with ConvertTo<T>, so a missing key reaches
            // the conversion as an empty string.
            return Read(path, section, key).ConvertTo<T>();
        }
        /// <summary>
        /// 讀出INI檔案
        /// </summary>
        /// <param name="path">檔案路徑</param>
        /// <param name="section">節點名稱</param>
        /// <param name="key">鍵值</param>
        /// <returns></returns>
        public static object Read(string path, string section, string key)
        {
            // A new IniFile is built on every call, and an empty path falls back to config.ini.
            IniFile ini = new IniFile(path);
            return ini.Read(section, key);
        }
    }
}
