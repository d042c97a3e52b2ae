/*
 * Disability types as long flags that combine by bitwise OR, so Fisica|Visual is 5. Each value is
 * a power of two, while Codigo runs 1 to 6.
 */
using Pridemex.Foundation.Core;
using System;
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
  [Flags]
  public enum EnumTipoDeficienciaFisica : long
  {
    [Description("INDEFINIDO")]
    Indefinido = 0,

    [Description("FISICA"), Codigo(1)]
    Fisica = 1,

    [Description("AUDITIVA"), Codigo(2)]
    Auditiva = 2,

    [Description("VISUAL"), Codigo(3)]
    Visual = 4,

    [Description("MENTAL"), Codigo(4)]
    Mental = 8,

    [Description("MULTIPLA"), Codigo(5)]
    Multipla = 16,

    [Description("REABILITADO"), Codigo(6)]
    Reabilitado = 32
  }
}
