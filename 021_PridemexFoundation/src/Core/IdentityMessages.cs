/*
 * Reads identity message texts from resources. Each property fetches, on every get, the entry
 * whose key equals the property name through ResourceHelper.GetMessage, with IdentityResources as
 * the source. Nothing is cached here, so each access repeats the lookup. IdentityError is the
 * caller that turns these texts into exceptions.
 */
using Pridemex.Foundation.Core.Resource;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Identity;

namespace Pridemex.Foundation.Core
{
    public class IdentityMessages : ResourceMessages
    {
        /// <summary>
        /// Keys are plain string literals, so renaming a property does not rename the resource
        /// entry it reads; the two must be kept in step by hand.
        /// </summary>
        public static string UserInvalid
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("UserInvalid"); }
        }

        public static string LoginInvalid
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("LoginInvalid"); }
        }

        public static string PasswordInvalid
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("PasswordInvalid"); }
        }

        public static string PasswordMatchInvalid
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("PasswordMatchInvalid"); }
        }

        public static string PasswordExpired
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("PasswordExpired"); }
        }

        public static string EmailInvalid
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("EmailInvalid"); }
        }

        public static string LoginOrPasswordInvalid
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("LoginOrPasswordInvalid"); }
        }

        public static string UserDisabled
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("UserDisabled"); }
        }

        public static string UserBlocked
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("UserBlocked"); }
        }

        public static string LoginAlreadyRegistered
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("LoginAlreadyRegistered"); }
        }

        public static string RequiredEmailVerification
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("RequiredEmailVerification"); }
        }

        public static string RequiredPasswordFormat
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("RequiredPasswordFormat"); }
        }

        public static string RequiredPasswordMinLength
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("RequiredPasswordMinLength"); }
        }

        /// <summary>
        /// This one is a method rather than a property because it passes count as an extra argument
        /// to GetMessage. It reads the separate RequiredPasswordMinLengthWith entry, which is meant
        /// to hold the length value.
        /// </summary>
        public static string RequiredPasswordMinLengthWith(int count)
        {
            return ResourceHelper.GetMessage<IdentityResources>("RequiredPasswordMinLengthWith", count);
        }

        public static string KeyInvalid
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("KeyInvalid"); }
        }

        public static string AnswerInvalid
        {
            get { return ResourceHelper.GetMessage<IdentityResources>("AnswerInvalid"); }
        }
    }
}
