/*
 * Creates an empty user of the requested IUser type through Reflector.CreateInstance, with no
 * fields filled.
 */
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Identity
{
    public static class UserHelper
    {
        public static TUser Empty<TUser>()
            where TUser : IUser
        {
            TUser t = Reflector.CreateInstance<TUser>();
            return t;
        }
    }
}
