/*
 * Implements ILogger over log4net. Plain messages are written at Info level, and anything with an
 * exception at Error level.
 */
using System;
using log4net;
using log4net.Config;
using NF = Pridemex.NewFramework;

namespace Pridemex.Foundation.Core.Log
{
	public class Log4NetAdapter : ILogger
	{
		private readonly ILog _log;

		public Log4NetAdapter()
		{
			// Loads the log4net setup from application configuration every time an adapter is
			// constructed.
			XmlConfigurator.Configure();

			// The logger is named after this adapter class, not after the caller.
			_log = LogManager.GetLogger(
				System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		}

		public void Log(string message)
		{
			_log.Info(message);
		}

		public void Log(string message, Exception ex)
		{
			_log.Error(message, ex);
		}

		public void Log(Exception ex)
		{
			// With no message, the exception's full text becomes the logged message.
			_log.Error(ex.ToString());
		}
	}
}
