/*
 * Asks the agency repository, resolved through IoC, whether this number already exists for the
 * same bank, and returns false when no repository is registered.
 */
using System;
using Pridemex.Domain.Entities;
using Pridemex.NewFramework;
using Pridemex.Domain.Contract;

namespace Pridemex.Domain.Core
{
    public static class AgenciaHelper
    {
        public static Boolean HasNumero(this Agencia e)
        {
            var repository = IoC.TryResolve<IAgenciaRepository>();
            return repository.IsNotNull() && repository.HasNumero(e.Numero, e.IdBanco);
        }
    }
}
