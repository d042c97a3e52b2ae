/*
 * Builds localized business messages and exceptions for the domain layer. DomainResources holds
 * the resource keys. DomainMessages turns each key into text through GetMessage, passing along
 * arguments for messages with placeholders. DomainError wraps that text in BusinessException
 * objects for callers to throw.
 */
using System;
using Pridemex.Domain.Core.Resource;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Resource;

namespace Pridemex.Domain.Core
{
    public class DomainError : ResourceError
    {
        /// <summary>
        /// Returns the exception instead of throwing it, so the call site writes throw
        /// DomainError.CustomError().
        /// </summary>
        public static Exception CustomError()
        {
            return new BusinessException(ResourceMessages.Error);
        }

        public static Exception SemAcessoSistema(String sistema)
        {
            return new BusinessException(DomainMessages.SemAcessoSistema(sistema));
        }

        public static Exception SenhaRepetida(Int32 qtd)
        {
            return new BusinessException(DomainMessages.SenhaRepetida(qtd));
        }
    }

    public class DomainMessages : ResourceMessages
    {
        /// <summary>
        /// Expression-bodied properties are evaluated on every read, so each access repeats the
        /// resource lookup.
        /// </summary>
        public static string ConfirmarExclusao => DomainResources.ConfirmarExclusao.GetMessage<DomainResources>();

        public static string CodigoDuplicado => DomainResources.CodigoDuplicado.GetMessage<DomainResources>();
        
        public static string RegistroVinculado => DomainResources.RegistroVinculado.GetMessage<DomainResources>();
        
        public static string RegistroDuplicado => DomainResources.RegistroDuplicado.GetMessage<DomainResources>();

        public static string SemAcessoSistema(String sistema) => DomainResources.SemAcessoSistema.GetMessage<DomainResources>(sistema);

        public static string SenhaRepetida(Int32 qtd) => DomainResources.SenhaRepetida.GetMessage<DomainResources>(qtd);
    }

    public class DomainResources : ResourceFactory<DomainRes>
    {
        /// <summary>
        /// Each constant holds a resource key whose text equals its identifier, and DomainMessages
        /// looks it up.
        /// </summary>
        public const string ConfirmarExclusao = "ConfirmarExclusao";
        public const string CodigoDuplicado = "CodigoDuplicado";
        public const string RegistroVinculado = "RegistroVinculado";
        public const string RegistroDuplicado = "RegistroDuplicado";
        public const string SemAcessoSistema = "SemAcessoSistema";
        public const string SenhaRepetida = "SenhaRepetida";
    }
}
