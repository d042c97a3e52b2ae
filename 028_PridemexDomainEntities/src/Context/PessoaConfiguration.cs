/*
 * Configures the Entity Framework mapping of Pessoa and its three subtypes. Id is generated by the
 * database, and the id_PessoaTipo column tells each row's type: 0 for a base Pessoa, and the
 * EnumTipoPessoa value for each subtype, which also maps the properties it inherits.
 */
using Pridemex.NewFramework;
using System.Data.Entity.ModelConfiguration;

namespace Pridemex.Domain.Entities.Context
{
  public class PessoaConfiguration : EntityTypeConfiguration<Pessoa>
  {
    public PessoaConfiguration()
    {
      this.Property(x => x.Id)
          .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity);

      this.Map(m =>
      {
        // Entity Framework needs distinct discriminator values, so no subtype's EnumTipoPessoa
        // value may also be 0.
        m.Requires("id_PessoaTipo").HasValue(0);
      });

      this.Map<PessoaFisica>(x =>
      {
        x.Requires("id_PessoaTipo").HasValue(EnumTipoPessoa.Fisica.GetValue());
        x.MapInheritedProperties();
      });

      this.Map<PessoaJuridica>(x =>
      {
        x.Requires("id_PessoaTipo").HasValue(EnumTipoPessoa.Juridica.GetValue());
        x.MapInheritedProperties();
      });

      this.Map<PessoaEspecial>(x =>
      {
        x.Requires("id_PessoaTipo").HasValue(EnumTipoPessoa.Especial.GetValue());
        x.MapInheritedProperties();
      });
    }
  }
}
