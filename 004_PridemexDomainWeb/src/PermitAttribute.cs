using System;

namespace Pridemex.Domain.Web {
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class PermitAttribute : Attribute {
        EnumPermitType _type;

        public EnumPermitType Type {
            get { return _type; }
        }

        public PermitAttribute() {
            _type = EnumPermitType.Authenticated;
        }

        public PermitAttribute(EnumPermitType type) {
            _type = type;
        }
    }
  
}
