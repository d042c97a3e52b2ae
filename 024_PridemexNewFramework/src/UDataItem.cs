/*
 * Key, value and display-text record; EnumConverter writes enums in this shape.
 */
using System;

namespace Pridemex.NewFramework
{

    [Serializable]
    public class UDataItem : IUDataItem
    {
        public object Key { get; set; }
        public object Value { get; set; }
        public string Text { get; set; }
    }
}
