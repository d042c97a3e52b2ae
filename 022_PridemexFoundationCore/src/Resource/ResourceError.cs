/*
 * Builds exceptions but does not throw them, so callers must throw the returned value. Texts from
 * ResourceMessages are looked up in CoreResources when the method is called.
 */
namespace Pridemex.Foundation.Core.Resource
{
    using System;
    using Pridemex.NewFramework;

    public class ResourceError
    {
        public static Exception ValidationError()
        {
            return new ValidatorException(ResourceMessages.Error);
        }

        /// <summary>
        /// The given text is used unchanged, with no resource lookup.
        /// </summary>
        public static Exception ValidationError(string message)
        {
            return new ValidatorException(message);
        }

        public static Exception SourceEmpty()
        {
            return new BusinessException(ResourceMessages.SourceEmpty);
        }
    }
}
