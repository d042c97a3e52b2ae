/*
 * Two exception types, DaoException and BusinessException, each passing only a message and an
 * optional inner exception to Exception, so callers can catch data-layer and business-layer errors
 * separately.
 */
using System;

namespace Pridemex.Framework.Base.Business
{
    public class DaoException : Exception
    {
        public DaoException(string message) : base(message)
        {
        }
        public DaoException(string message, Exception innerException) : base(message, innerException)
        {
        }

    }

    public class BusinessException : Exception
    {
        public BusinessException(string message) : base(message)
        {
        }

        public BusinessException(string message, Exception innerException) : base(message, innerException)
        {
        }
        
    }
}
