/*
 * Asks the street repository, resolved through IoC, whether the same name exists for that CEP and
 * street type, and returns false when no repository is registered.
 */
using System;
using Pridemex.Domain.Entities;
using Pridemex.NewFramework;
using Pridemex.Domain.Contract;

namespace Pridemex.Domain.Core
{
    public static class LogradouroHelper
    {
        public static Boolean HasLogradouro(this Logradouro e)
        {
            var repository = IoC.TryResolve<ILogradouroRepository>();
            return repository.IsNotNull() && repository.HasLogradouro(e.Nome, e.IdCep, e.IdTipo);
        }
    }
}
