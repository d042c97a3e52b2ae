/*
 * Scope of a special date: federal, state, municipal or optional. Indefinido (0) is the only
 * member without a Description.
 */
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
  public enum EnumTipoDataEspecial
  {
    Indefinido = 0,
    [Description("FEDERAL")]
    Federal = 1,

    [Description("ESTADUAL")]
    Estadual = 2,

    [Description("MUNICIPAL")]
    Municipal = 3,

    [Description("FACULTATIVO")]
    Facultativo = 4
  }
}
