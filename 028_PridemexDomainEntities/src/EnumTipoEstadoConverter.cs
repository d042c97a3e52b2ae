/*
 * Gives each EnumTipoEstado value its Sigla as its text by overriding GetText of the generic
 * EnumConverter.
 */
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
  public class EnumTipoEstadoConverter : EnumConverter<EnumTipoEstado>
  {
    public override string GetText(EnumTipoEstado value)
    {
      return value.GetSigla();
    }
  }
}
