/*
 * Holds process-wide defaults that other helpers read: a text encoding, set to ISO-8859-1, and a
 * culture.
 */
using System.Globalization;
using System.Text;

namespace Pridemex.NewFramework
{
    public static class DefaultSetting
    {
        static DefaultSetting()
        {
            Encoding = Encoding.GetEncoding("ISO-8859-1");
            // The culture is captured once, on first use of the type, so later thread culture
            // changes are not seen unless this property is reassigned.
            Culture = CultureInfo.CurrentCulture;
        }
        /// <summary>
        ///  預設編碼(ISO-8859-1)
        /// </summary>
        public static Encoding Encoding { get; set; }
        /// <summary>
        /// 全域環境設定
        /// </summary>
        public static CultureInfo Culture { get; set; }
    }
}
