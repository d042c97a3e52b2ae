/*
 * Extension methods that read a StringReader by count, one char at a time, or up to a given char
 * or string. Scanning is done on a reader produced by Clone, and '\0' stands for end of input
 * because ReadChar leaves its buffer zeroed when nothing is left. ReadUntil uses IndexOf's count
 * to decide how many chars to read.
 */
using System;
using System.IO;

namespace Pridemex.NewFramework
{
    public static class StringReaderExtensions
    {
        /// <summary>
        /// When fewer than lenght chars remain, the unfilled tail of the buffer stays '\0'.
        /// </summary>
        public static string Read(this StringReader reader, int lenght)
        {
            char[] buffer = new char[lenght];
            reader.Read(buffer, 0, lenght);
            return buffer.Concat();
        }

        public static char ReadChar(this StringReader reader)
        {
            char[] buffer = new char[1];
            reader.Read(buffer, 0, 1);
            return buffer[0];
        }

        public static string ReadUntil(this StringReader reader, char find)
        {
            int index = reader.IndexOf(find);
            // The count from IndexOf includes the found char itself, so "abc" read until 'b'
            // returns "ab"; when nothing is found, the rest of the text is returned.
            return index < 0 ? reader.ReadToEnd() : reader.Read(index);
        }

        public static string ReadUntil(this StringReader reader, string find)
        {
            int index = reader.IndexOf(find);
            return index < 0 ? reader.ReadToEnd() : reader.Read(index);
        }

        /// <summary>
        /// Returns the 1-based position of find, counting find itself, e.g. 2 for 'b' in "abc";
        /// reaching '\0' gives -1 unless '\0' is what is sought.
        /// </summary>
        public static int IndexOf(this StringReader reader, char find)
        {
            int index = 0;
            StringReader tempReader = reader.Clone();
            char c;
            do
            {
                c = tempReader.ReadChar();
                index++;
            } while (c != find && c != 0);
            if (c == 0 && find != 0)
            {
                index = -1;
            }
            return index;
        }

        /// <summary>
        /// Repeatedly locates find's first char, then checks the following chars on a further
        /// reader produced by Clone, adding each located offset to the running index until the
        /// whole string matches or no candidate remains (-1).
        /// </summary>
        public static int IndexOf(this StringReader reader, string find)
        {
            int index = 0;
            StringReader tempReader = reader.Clone();
            bool finded = false;
            do
            {
                int i = tempReader.IndexOf(find[0]);
                if (i != -1)
                {
                 finded = true;
                 tempReader.Read(i - 1);
                 StringReader matchReader = tempReader.Clone();
                 for (int j = 0; j < find.Length; j++)
                 {
                     finded &= find[j] == matchReader.ReadChar();
                     if (!finded)
                     {
                         tempReader.ReadChar();
                         break;
                     }
                 }
                 index += i;
                }
                else
                {
                    index = i;
                }
            } while (!finded && index != -1);
            return index;
        }
     }
}
