/*
 * Asks the neighbourhood repository, resolved through IoC, whether the same name already exists in
 * the same municipality, and returns false when no repository is registered.
 */
using System;
using Pridemex.Domain.Entities;
using System.Linq.Expressions;
using Pridemex.Domain.Contract;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Core
{
    public static class BairroHelper
    {
        public static Boolean HasBairro(this Bairro e)
        {
            var repository = IoC.TryResolve<IBairroRepository>();
            return repository.IsNotNull() && repository.HasBairro(e.Nome, e.IdMunicipio);
        }
    }
}
