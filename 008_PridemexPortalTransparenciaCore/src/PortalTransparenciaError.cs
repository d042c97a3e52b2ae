/*
 * Portal-specific domain error type that adds nothing to DomainError.
 */
using Pridemex.Domain.Core;

namespace Pridemex.PortalTransparencia.Core
{
    public class PortalTransparenciaError: DomainError
    {
    }
}
