/*
 * Reads the extra user-account switches from the foundationIdentity app config section, on top of
 * what UserAppConfig already provides. Each property is backed by a named attribute read through
 * the base element indexer and converted with ConvertTo on every read. The ConfigurationProperty
 * defaults give false, or 0 for the count, when an attribute is absent. The ConfigKey names match
 * those on UsuarioConfig, which copies these values.
 */
using System.Configuration;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Configuration;
using Pridemex.Foundation.Identity;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Identity
{
    [Config("UsuarioConfig")]
    public class UsuarioAppConfig : UserAppConfig, IUsuarioConfig
    {
        [ConfigKey("IsSomenteCadastroPorAdmin")]
        [ConfigurationProperty("requireRegisterByAdmin", DefaultValue = false)]
        public bool IsSomenteCadastroPorAdmin
        {
            // The attribute name differs from the property name, so the key in the config file
            // must stay requireRegisterByAdmin.
            get { return this["requireRegisterByAdmin"].ConvertTo<bool>(); }
            set { this["requireRegisterByAdmin"] = value; }
        }

        [ConfigKey("IsRequerEmail")]
        [ConfigurationProperty("requireEmail", DefaultValue = false)]
        public bool IsRequerEmail
        {
            get { return this["requireEmail"].ConvertTo<bool>(); }
            set { this["requireEmail"] = value; }
        }

        [ConfigKey("IsHabilitaHistoricoSenha")]
        [ConfigurationProperty("enablePasswordLog", DefaultValue = false)]
        public bool IsHabilitaHistoricoSenha
        {
            get { return this["enablePasswordLog"].ConvertTo<bool>(); }
            set { this["enablePasswordLog"] = value; }
        }

        [ConfigKey("QtdHistoricoSenha")]
        [ConfigurationProperty("passwordLog", DefaultValue = 0)]
        public int QtdHistoricoSenha
        {
            // UsuarioManager passes this count to the password history lookup and to the
            // repeated-password error.
            get { return this["passwordLog"].ConvertTo<int>(); }
            set { this["passwordLog"] = value; }
        }
        
        [ConfigKey("IsUsuarioCustom")]
        [ConfigurationProperty("customUser", DefaultValue = false)]
        public bool IsUsuarioCustom
        {
            get { return this["customUser"].ConvertTo<bool>(); }
            set { this["customUser"] = value; }
        }
    }
}
