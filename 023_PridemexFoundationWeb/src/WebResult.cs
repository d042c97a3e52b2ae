/*
 * An immutable, serializable pair of a web result type and its message text. TypeName returns the
 * type's GetDescription text.
 */
using System;

using Pridemex.NewFramework;

namespace Pridemex.Foundation.Web
{
    [Serializable]
    public class WebResult
    {
        private EnumWebResultType _type;
        private string _message;

        public EnumWebResultType Type { get { return _type; } }

        public string TypeName { get { return _type.GetDescription(); } }

        public string Message { get { return _message; } }

        public WebResult(EnumWebResultType type, string message)
        {
            _type = type;
            _message = message;
        }
    }
}
