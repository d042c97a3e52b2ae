/*
 * Turns dates into integer versions and back, and reads or writes versions through an
 * IVersionSelector taken from IoC. DateToVersion writes year, month and day as one yyyyMMdd
 * number. VersionToDate pads it to eight digits and splits it into 4, 2 and 2 characters.
 * GetVersion returns 0 when no selector resolves, and SetVersion then does nothing.
 */
using Pridemex.NewFramework;
using System;
using System.Collections.Generic;

namespace Pridemex.Foundation.Core
{
    public static class VersionHelper
    {
        #region Métodos

        public static Int32? DateToVersion(this DateTime value)
        {
            return value.ToString("yyyyMMdd").ConvertTo<Int32>();
        }

        public static DateTime VersionToDate(this Int32? value)
        {
            // The eight-digit mask keeps the fixed positions that the Substring calls below depend
            // on.
            var date = MaskHelper.Format("00000000", value);

            var ano = date.Substring(0, 4).AsInt();
            var mes = date.Substring(4, 2).AsInt();
            var dia = date.Substring(6, 2).AsInt();

            return new DateTime(ano, mes, dia);
        }

        public static Int32 GetVersion(EnumVersionType type)
        {
            var selector = IoC.TryResolve<IVersionSelector>();

            var result = new Int32?(0);

            if (selector.IsNotNull())
            {
                // A selector that returns null still ends as 0 through GetValueOrDefault.
                result = selector.GetVersion(type);
            }

            return result.GetValueOrDefault();
        }

        public static void SetVersion(EnumVersionType type, Int32? version)
        {
            var selector = IoC.TryResolve<IVersionSelector>();

            if (selector.IsNotNull())
            {
                selector.SetVersion(type, version);
            }
        }

        #endregion
    }
}
