/*
 * Turns a digit string into an interleaved 2 of 5 barcode bitmap. code2of5 builds a module string
 * of '1' for bar and '0' for space, and makeImage paints each module as one 50-pixel column, so
 * the image is as wide as the string is long.
 */
using System.Drawing;


namespace ImageHandler
{
    public static class CBar
    {
        public static Bitmap makeImage(string cbar)
        {
            cbar = code2of5(cbar);            
            int altura = 50;
            int pLarguraBarra = cbar.Length;
            Bitmap image = new Bitmap(pLarguraBarra, altura, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics g = Graphics.FromImage(image);

            g.FillRectangle(Brushes.White, 0, 0, pLarguraBarra, altura);

            for (short i = 0; i < cbar.Length; i++)
            {
                if (cbar.Substring(i, 1) == "0")
                {
                    g.DrawLine(Pens.White, i, 0, i, altura);
                }
                else
                {
                    g.DrawLine(Pens.Black, i, 0,  i, altura);
                }
            }
            return image;
        }

        /// <summary>
        /// Builds interleaved patterns for every pair 00 to 99, then turns each input pair into
        /// narrow (one module) and wide (three module) elements inside fixed leading and trailing
        /// patterns.
        /// </summary>
        private static string code2of5(string pTexto)
        {
            string pRetorno = "";
            string pCode = "";
            string[] codigo = new string[100];

// Rotina para gerar todos as combinacoes
            int Seq = 0;
            codigo[0] = "00110";
            codigo[1] = "10001";
            codigo[2] = "01001";
            codigo[3] = "11000";
            codigo[4] = "00101";
            codigo[5] = "10100";
            codigo[6] = "01100";
            codigo[7] = "00011";
            codigo[8] = "10010";
            codigo[9] = "01010";

            // Counting down keeps slots 0 to 9 intact while they are read: when l is 0 each pair
            // overwrites slot c, and slot 0, which all of those steps read, is written last.
            for (short l = 9; l > -1; l--)
            {
                for (short c = 9; c > -1; c--)
                {
                    Seq = (l * 10) + c;
                    pCode = "";
                    for (short j = 0; j < 5; j++)
                    {
                        // '10001' and '01001' interleave to '1001000011'.
                        pCode = pCode + codigo[l].Substring(j, 1) + codigo[c].Substring(j, 1);
                    }
                    codigo[Seq] = pCode;
                }
            }

            pCode = pTexto;
            // Pairs need an even length, so '5' becomes '05'.
            if (pCode.Length % 2 != 0){
                pCode = "0" + pCode;
            }

            string Seq2 = "";
            int Seq1 = 0;

            do {
                int.TryParse(pCode.Substring(0, 2), out Seq1);
                pCode = pCode.Substring(2);
                Seq2 = codigo[Seq1];
                // Even positions are bars and odd ones spaces: '1001000011' yields
                // '111010001010111000', which with the frame makes the image 27 pixels wide.
                for (int i = 0; i < 10; i += 2){
                    if (Seq2.Substring(i, 1) == "0")
                    {
                        pRetorno += "1";
                    } else {
                        pRetorno += "111";
                    }

                    if (Seq2.Substring( (i+1), 1) == "0"){
                        pRetorno += "0";
                    } else {
                        pRetorno += "000";
                    }
                }
            }while (pCode.Length > 1);

            pRetorno = "1010" + pRetorno + "11101";
            return pRetorno;
        }
    }
}
