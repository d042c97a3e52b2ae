using System;
using PostSharp.Aspects;

namespace Pridemex.Foundation.Core.Aspect
{
    /// <summary>
    /// Metodos de apoio aos aspectos.
    /// </summary>
    public static class AspectHelper
    {
        
        /// <summary>
        /// Interpreta a continuação somente se o acesso a propriedade existe.
        /// </summary>
        /// <param name="value">Argumentos da interceptação.</param>
        public static void TryProceedSetValue(this LocationInterceptionArgs value)
        {
            try
            {
                if (value.Location.PropertyInfo.CanWrite)
                {
                    value.ProceedSetValue();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Interpreta a continuação somente se o acesso a propriedade existe.
        /// </summary>
        /// <param name="value">Argumentos da interceptação.</param>
        public static void TryProceedGetValu(this LocationInterceptionArgs value)
        {
            try
            {
                if (value.Location.PropertyInfo.CanRead)
                {
                    value.ProceedGetValue();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
