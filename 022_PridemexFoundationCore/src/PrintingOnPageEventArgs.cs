/*
 * Carries a page position and page count during printing, plus a settable Cancel flag.
 */
using System;

namespace Pridemex.Foundation.Core
{
    public class PrintingOnPageEventArgs
    {
        #region Propriedades

        public Int32 PageIndex { get; set; }

        public Int32 PegeCount { get; set; }

        public Boolean Cancel { get; set; }

        #endregion
    }
}
