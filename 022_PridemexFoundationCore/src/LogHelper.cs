/*
 * Static logging entry points. Each call resolves an ILogger from the IoC container and forwards
 * to it. When none is registered, the message is dropped silently.
 */
using System;
using Pridemex.Foundation.Core.Log;
using Pridemex.NewFramework;
using Pridemex.Foundation.Core.Calc;
using Pridemex.Foundation.Core.Map;

namespace Pridemex.Foundation.Core
{
	public static class LogHelper
	{
		public static void Log(string message)
		{
			// Resolved on every call, so a logger registered later is picked up without
			// restarting.
			var log = IoC.TryResolve<ILogger>();

			if (log.IsNotNull())
			{
				log.Log(message);
			}
		}

		public static void Log(Exception ex)
		{
			var log = IoC.TryResolve<ILogger>();

			if (log.IsNotNull())
			{
				log.Log(ex);
			}
		}

		public static void Log(string message, Exception ex)
		{
			var log = IoC.TryResolve<ILogger>();

			if (log.IsNotNull())
			{
				log.Log(message, ex);
			}
		}
	}
}
