/*
 * One mask segment: position, name, separator and format, plus the Valor that UMask's indexer
 * returns by name.
 */
using Pridemex.NewFramework;
using System;

namespace Pridemex.Foundation.Core
{
    public class UMaskItem : IMaskValueItem, IMaskItem
    {
        #region Propriedades

        public Int32 Index { get; set; }

        public String Nome { get; set; }

        public String Separador { get; set; }

        public String Formato { get; set; }

        public String Valor { get; set; }

        #endregion
    }
}
