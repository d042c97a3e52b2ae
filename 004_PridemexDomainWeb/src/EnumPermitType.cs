/*
 * Names access levels, each carrying separate XML and display spellings.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Pridemex.Domain.Web {
	public enum EnumPermitType {
		[XmlEnum("TODOS")]
		[Description("LIBERADO")]
		Everyone,
		[XmlEnum("AUTENTICADO")]
		[Description("AUTENTICADO")]
		Authenticated,
		[XmlEnum("ADMIN")]
		[Description("ADMIN")]
		Admin,
        [XmlEnum("ROOT")]
        [Description("ROOT")]
        Root,
        [XmlEnum("MASTER")]
        [Description("MASTER")]
        Master
	}
}
