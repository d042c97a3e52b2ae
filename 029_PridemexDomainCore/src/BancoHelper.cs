/*
 * Extension checks on Banco that use the bank repository resolved through IoC: one asks whether
 * the bank is linked to other records, the other whether its code already exists. Both return
 * false when no repository is registered.
 */
using System;
using Pridemex.Domain.Entities;
using Pridemex.NewFramework;
using Pridemex.Domain.Contract;

namespace Pridemex.Domain.Core
{
    public static class BancoHelper
    {
        public static Boolean IsVinculado(this Banco e)
        {
            var repository = IoC.TryResolve<IBancoRepository>();
            return repository.IsNotNull() && repository.IsVinculado(e.Id);
        }

        public static Boolean HasCodigo(this Banco e)
        {
            var repository = IoC.TryResolve<IBancoRepository>();
            return repository.IsNotNull() && repository.HasCodigo(e.Codigo);
        }

    }
}
