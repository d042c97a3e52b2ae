/*
 * Small shared types: GlobalBag reads GlobalState.Current on every access, GlobalSetting holds a
 * settable static Init delegate over a dictionary, and LeftJoin pairs one left and one right
 * value.
 */
using System.Collections.Generic;

namespace Pridemex.Foundation.Core
{
    public class GlobalBag : IGlobalBag
    {
        public GlobalState Global { get { return GlobalState.Current; } }
    }

    public static class GlobalSetting
    {
        public static System.Action<IDictionary<string, object>> Init { get; set; }
    }

    public sealed class LeftJoin<TLeft, TRight>
    {
        public TLeft Left { get; set; }

        public TRight Right { get; set; }
    }
}
