/*
 * Byte-backed enumerations for choosing a hash algorithm and whether a data call returns a data
 * set or a data reader.
 */
namespace Pridemex.Framework.Core.StructEnum
{
    public static class _Enums
    {
        public enum eReturnAlgorithm : byte
        {
            eraMD5 = 0
            ,eraSHA1 = 1
            ,eraSHA512 = 2
        }
        public enum eReturnTypes : byte
        {
            ertDataSet = 0
            ,ertDataReader = 1
        }
    }
}
