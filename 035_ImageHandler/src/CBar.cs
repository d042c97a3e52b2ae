/*
 * Turns a string of decimal digits into an Interleaved 2 of 5 barcode bitmap. code2of5 expands the
 * digits into a string of '1' (bar) and '0' (space) modules. makeImage then draws one vertical
 * line per module, each 1 pixel wide and 50 pixels high, so the image width equals the module
 * count.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageHandler
{
    public static class CBar
    {
        public static Bitmap makeImage(string cbar)
        {

            cbar = code2of5(cbar);

            int Height = 50;
            // For example, "12" yields 4 start, 18 data and 5 stop modules, which makes a
            // 27-pixel-wide image.
            int Width = cbar.Length;

            Bitmap newImage = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);

            Graphics g = Graphics.FromImage(newImage);
            g.FillRectangle(Brushes.White, 0, 0, Width, Height);

            for (short i = 0; i < cbar.Length; i++)
            {
                if (cbar.Substring(i, 1) == "0")
                {
                    g.DrawLine(Pens.White, i, 0, i, Height);
                }
                else
                {
                    g.DrawLine(Pens.Black, i, 0, i, Height);

                }
            }

            return newImage;

        }


        private static string code2of5(string pTexto)
        {
            string cbar = "";
            string cOK = "";
            string[] pData = new string[100];
            int x = 0;

            pData[0] = "00110";
            pData[1] = "10001";
            pData[2] = "01001";
            pData[3] = "11000";
            pData[4] = "00101";
            pData[5] = "10100";
            pData[6] = "01100";
            pData[7] = "00011";
            pData[8] = "10010";
            pData[9] = "01010";


            short primero;

            short segundo;
            short i;

            // Builds the pattern for every pair from 00 to 99 by interleaving the two digits' five
            // elements. Counting down means pData[0..9] are overwritten only in the final pass,
            // after every other pair has read them.
            for (primero = 9; primero > -1; primero--)
            {
                for (segundo = 9; segundo > -1; segundo--)
                {
                    x = primero * 10 + segundo;
                    cOK = "";
                    for (i = 0; i < 5; i++)
                    {
                        cOK = cOK + pData[primero].Substring(i, 1) + pData[segundo].Substring(i, 1);
                    }
                    pData[x] = cOK;
                }
            }

            cOK = pTexto;
            // Digits are taken in pairs, so "123" becomes "0123".
            if (cOK.Length % 2 != 0)
            {
                cOK = "0" + cOK;
            }
            string cPar;
            int nPar = 0;
            do
            {
                // A non-numeric pair leaves nPar at 0 and is encoded as "00".
                int.TryParse(cOK.Substring(0, 2), out nPar);
                cOK = cOK.Substring(2);
                cPar = pData[nPar];
                // Even positions come from the first digit and become bars; odd positions come
                // from the second digit and become spaces. A 0 is one narrow module and a 1 is
                // three, so each pair adds 18 modules.
                for (int ii = 0; ii < 10; ii += 2)
                {
                    if (cPar.Substring(ii, 1) == "0")
                    {
                        cbar = cbar + "1";
                    }
                    else
                    {
                        cbar = cbar + "111";
                    }
                    if (cPar.Substring(ii + 1, 1) == "0")
                    {
                        cbar = cbar + "0";
                    }
                    else
                    {
                        cbar = cbar + "000";
                    }
                }
            } while (cOK.Length > 1);

            // Adds the start pattern (narrow bar, space, bar, space) and the stop pattern (wide
            // bar, narrow space, narrow bar).
            cbar = "1010" + cbar + "11101"; return cbar;

        }
    }
}
