/*
 * Flags enum of data types, each with a Description name and, except None, a FORMAT key/value
 * pattern used when formatting values.
 */
using System;
using System.ComponentModel;

namespace Pridemex.NewFramework
{
    /// <summary>
    /// Values are powers of two so types can be combined, e.g. Numeric | Currency = 12.
    /// </summary>
    [Flags()]
    public enum EnumDataType
    {
        [Description("NONE")]
        None = 0,
        [Description("STRING")]
        [KeyValue("FORMAT", "")]
        String = 1,
        [Description("INTEGER")]
        [KeyValue("FORMAT", "0")]
        Integer = 2,
        [Description("NUMERIC")]
        [KeyValue("FORMAT", "0.00")]
        Numeric = 4,
        [Description("CURRENCY")]
        [KeyValue("FORMAT", "0.00")]
        Currency = 8,
        [Description("PERCENT")]
        [KeyValue("FORMAT", "0.0000")]
        Percent = 16,
        [Description("FRACTION")]
        [KeyValue("FORMAT", "00/00")]
        Fraction = 32,
    }
}
