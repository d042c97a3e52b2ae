/*
 * Sends log calls to whichever ILogger the IoC container resolves, resolving again on every call;
 * when none is registered, the message or exception is dropped without error. With Log4NetLogger
 * registered, every overload is written at the Error level.
 */
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Log
{
    using System;

    /// <summary>
    /// Realiza o helper gerencia das configurações e chamada de Log´s da aplicação.
    /// </summary>
    public static class LogHelper
    {
        public static void Log(string message)
        {
            var tracer = IoC.TryResolve<ILogger>();

            if (tracer != null)
            {
                tracer.Log(message);
            }
        }

        public static void Log(Exception ex)
        {
            var tracer = IoC.TryResolve<ILogger>();

            if (tracer != null)
            {
                tracer.Log(ex);
            }
        }

        public static void Log(string message, Exception ex)
        {
            var tracer = IoC.TryResolve<ILogger>();

            if (tracer != null)
            {
                tracer.Log(message, ex);
            }
        }
    }
}
