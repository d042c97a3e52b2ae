using System;

namespace Pridemex.Foundation.Web
{
    /// <summary>
    /// Assembly-wide logging settings: which properties a logging listener tracks, hides or
    /// ignores. Only declared (004 AssemblyInfo); nothing reads it yet.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ListenerBehaviorAttribute : Attribute
    {
        public bool InterceptLoggingBag { get; set; }
        public bool TrackAccessForLoggingProperties { get; set; }
        public object[] TrackAccessForLoggingPropertiesIgnoredValues { get; set; }
        public bool TrackChangeForLoggingProperties { get; set; }
        public object[] TrackChangeForLoggingPropertiesIgnoredValues { get; set; }
        public string[] PropertiesToHide { get; set; }
        public string[] IgnoredProperties { get; set; }
    }
}
