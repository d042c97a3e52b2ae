using System.ComponentModel;

namespace Pridemex.Foundation.Web
{
    /// <summary>
    /// Dialog command kinds, each tagged with an upper-case Description text.
    /// </summary>
    public enum EnumMessageCommandType
    {
        [Description("NONE")]
        None,

        [Description("CONFIRM")]
        Confirm,

        [Description("CANCEL")]
        Cancel
    }
}
