/*
 * Combinable bit flags for control actions; Nothing is zero.
 */
using System;

namespace Pridemex.NewFramework.Web.Controls
{
    [Flags]
    internal enum EnumControlActions
    {
        Nothing = 0,
        Focus = 1,
        Override = 2,
        Validate = 4,
        Change = 8,
        Unchange = 16
    }
}
