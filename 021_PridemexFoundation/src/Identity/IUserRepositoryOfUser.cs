namespace Pridemex.Foundation.Identity
{
    /// <summary>
    /// Repository of the identity's own User.
    /// </summary>
    public interface IUserRepository : IUserRepository<User>
    {
    }

    /// <summary>
    /// Repository of the identity's own Rule.
    /// </summary>
    public interface IRuleRepository : IRuleRepository<Rule>
    {
    }
}
