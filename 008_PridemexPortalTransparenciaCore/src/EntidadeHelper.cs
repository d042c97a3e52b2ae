/*
 * Resolves the entity repository from the IoC container on each call and returns its main entity
 * code for the given fiscal year.
 */
using System;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using Pridemex.NewFramework;
using Pridemex.Domain.Identity;

namespace Pridemex.PortalTransparencia.Core
{
    public static class EntidadeHelper
    {
        public static Int32 ObterEntidadePrincipal(Int32 exercicio)
        {
            IEntidadeRepository entidadeRepository = IoC.TryResolve<IEntidadeRepository>();
            return entidadeRepository.ObterEntidadePrincipal(exercicio);
        }

    }
}
