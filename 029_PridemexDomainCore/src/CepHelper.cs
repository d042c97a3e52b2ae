/*
 * Asks the CEP repository, resolved through IoC, whether this number is already stored, and
 * returns false when no repository is registered.
 */
using System;
using Pridemex.Domain.Entities;
using Pridemex.NewFramework;
using Pridemex.Domain.Contract;

namespace Pridemex.Domain.Core
{
    public static class CepHelper
    {
        public static Boolean HasNumero(this Cep e)
        {
            var repository = IoC.TryResolve<ICepRepository>();
            return repository.IsNotNull() && repository.HasNumero(e.Numero);
        }
    }
}
