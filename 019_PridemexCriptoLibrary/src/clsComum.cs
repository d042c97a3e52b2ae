/*
 * Holds two shared static key strings and converts between hexadecimal text and byte arrays, with
 * Bin2Hex writing two uppercase digits per byte and Hex2Bin reading them back in pairs.
 */
using System;

namespace Pridemex.Cripto.Library
{
    class clsComum
    {
        protected static string _FirstKey = "FIRST-KEY-PLACEHOLDER"; //Chave Principal do Algoritmo
        protected static string _SecoundKey = "SECOND-KEY-PLACEHOLDER"; //Chave Secundária do Algoritmo
        
        protected static object Hex2Bin(string _Linha) {
            // The array holds Length / 2 bytes, so with an odd length the final character is
            // collected but never parsed.
            System.Byte[] rawdata = new System.Byte[_Linha.Length / 2];
            int charCount = 1;
            int byteIndex = 0;
            System.Text.StringBuilder hexPair = new System.Text.StringBuilder();
            System.Char[] chars = null;
            chars = System.Text.Encoding.ASCII.GetChars(System.Text.Encoding.ASCII.GetBytes(_Linha));
            foreach(char item in chars) {
                hexPair.Append(item.ToString());
                if(charCount == 2) {
                    // Reset to 0 so the increment below makes it 1 for the next pair; for example,
                    // "0aFF" yields bytes 10 and 255.
                    charCount = 0;
                    rawdata[byteIndex] = (System.Byte)(Int32.Parse(Int32.Parse(hexPair.ToString(), System.Globalization.NumberStyles.HexNumber).ToString()));
                    hexPair.Remove(0, hexPair.Length);
                    byteIndex++;
                }
                charCount++;
            }
            return rawdata;
        }

        protected static string Bin2Hex(System.Byte[] input) {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            for(int i = 0; i < input.Length; i++) {
                // HexEscape returns "%XX" with uppercase digits, so byte 10 becomes "0A".
                result.Append(Uri.HexEscape((char)input[i]).Replace("%", "").ToString());
            }
            return result.ToString();
        }
    }
}
