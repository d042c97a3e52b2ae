/*
 * Extension casts from IPessoa to the individual, company and special person types, each of which
 * passes a fresh instance of the target type to CastAs.
 */
using System.Linq.Expressions;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core.Validation;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Core
{
    public static class PessoaHelper
    {
        public static PessoaFisica AsFisica(this IPessoa e)
        {
            return e.CastAs<PessoaFisica>(new PessoaFisica());
        }

        public static PessoaJuridica AsJuridica(this IPessoa e)
        {
            return e.CastAs<PessoaJuridica>(new PessoaJuridica());
        }

        public static PessoaEspecial AsEspecial(this IPessoa e)
        {
            return e.CastAs<PessoaEspecial>(new PessoaEspecial());
        }
    }
}
