/*
 * Builds business exceptions for identity failures. Each static factory looks up the matching text
 * from IdentityMessages, wraps it in a BusinessException and returns it typed as Exception, so
 * callers write throw IdentityError.X(). The message text is resolved at the moment the exception
 * object is created. The class holds no state of its own and only adds factories to ResourceError.
 */
using System;
using Pridemex.Foundation.Core.Resource;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Identity;

namespace Pridemex.Foundation.Core
{
    public class IdentityError : ResourceError
    {
        /// <summary>
        /// Returns the exception instead of throwing it, so the throw, and with it the start of the
        /// stack trace, stays at the caller.
        /// </summary>
        public static Exception UserInvalid()
        {
            return new BusinessException(IdentityMessages.UserInvalid);
        }

        public static Exception LoginInvalid()
        {
            return new BusinessException(IdentityMessages.LoginInvalid);
        }

        public static Exception PasswordInvalid()
        {
            return new BusinessException(IdentityMessages.PasswordInvalid);
        }

        public static Exception PasswordMatchInvalid()
        {
            return new BusinessException(IdentityMessages.PasswordMatchInvalid);
        }

        public static Exception PasswordExpired()
        {
            return new BusinessException(IdentityMessages.PasswordExpired);
        }

        public static Exception EmailInvalid()
        {
            return new BusinessException(IdentityMessages.EmailInvalid);
        }

        public static Exception LoginOrPasswordInvalid()
        {
            return new BusinessException(IdentityMessages.LoginOrPasswordInvalid);
        }

        public static Exception UserDisabled()
        {
            return new BusinessException(IdentityMessages.UserDisabled);
        }

        public static Exception UserBlocked()
        {
            return new BusinessException(IdentityMessages.UserBlocked);
        }

        public static Exception LoginAlreadyRegistered()
        {
            return new BusinessException(IdentityMessages.LoginAlreadyRegistered);
        }

        public static Exception RequiredEmailVerification()
        {
            return new BusinessException(IdentityMessages.RequiredEmailVerification);
        }

        public static Exception RequiredPasswordFormat()
        {
            return new BusinessException(IdentityMessages.RequiredPasswordFormat);
        }

        public static Exception RequiredPasswordMinLength()
        {
            return new BusinessException(IdentityMessages.RequiredPasswordMinLength);
        }

        /// <summary>
        /// Overload that places the required length inside the message through
        /// RequiredPasswordMinLengthWith. UserManager passes its configured TamanhoSenha here, so a
        /// configured size of 8 yields the formatted text carrying 8.
        /// </summary>
        public static Exception RequiredPasswordMinLength(int count)
        {
            return new BusinessException(IdentityMessages.RequiredPasswordMinLengthWith(count));
        }

        public static Exception KeyInvalid()
        {
            return new BusinessException(IdentityMessages.KeyInvalid);
        }

        public static Exception AnswerInvalid()
        {
            return new BusinessException(IdentityMessages.AnswerInvalid);
        }

    }
}
