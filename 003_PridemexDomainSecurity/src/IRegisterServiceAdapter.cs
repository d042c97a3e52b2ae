namespace Pridemex.Domain.Security
{
    /// <summary>
    /// The register service as the application reaches it (PridemexFactory.GetRegister).
    /// </summary>
    public interface IRegisterServiceAdapter : IRegisterService
    {
    }

    /// <summary>
    /// The authorization service as the application reaches it (PridemexFactory.GetAuthorization).
    /// </summary>
    public interface IAuthorizationServiceAdapter : IAuthorizationService
    {
    }
}
