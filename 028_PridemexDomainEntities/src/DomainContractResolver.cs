/*
 * Lets JSON deserialization build the right Pessoa subclass. The resolver attaches PessoaConverter
 * to Pessoa and every type that inherits it, and the converter reads the object's Tipo field to
 * pick which class to instantiate.
 */
using Pridemex.NewFramework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Pridemex.Domain.Entities
{
  public class DomainContractResolver : PridemexContractResolver
  {
    protected override JsonConverter ResolveContractConverter(Type objectType)
    {
      JsonConverter converter = base.ResolveContractConverter(objectType);

      // A converter from the base resolver is kept as is; PessoaConverter is used only when there
      // is none.
      if (ObjectExtensions.IsNull(converter) && ObjectExtensions.IsOfTypeOrInherits<Pessoa>(objectType))
      {
        converter = new PessoaConverter();
      }
      return converter;
    }
  }

  public class PessoaConverter : PridemexCreationConverter<Pessoa>
  {
    protected override Pessoa Create(Type objectType, JObject jObject)
    {
      Pessoa model;

      switch (EnumHelper.GetEnum<EnumTipoPessoa>(jObject["Tipo"]))
      {
        case EnumTipoPessoa.Fisica:
          model = new PessoaFisica();
          break;

        case EnumTipoPessoa.Juridica:
          model = new PessoaJuridica();
          break;

        case EnumTipoPessoa.Especial:
          model = new PessoaEspecial();
          break;

        // A Tipo that matches none of the three subtypes yields a plain Pessoa.
        default:
          model = new Pessoa();
          break;
      }

      return model;
    }
  }
}
