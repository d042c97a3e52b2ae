/*
 * Static tracing facade over System.Diagnostics. Each level has a plain overload and a params
 * overload that formats through StringHelper.Format and then calls the plain one, which hands its
 * event type to TraceEvent. TraceEvent writes through a TraceSource with event id 0. Before
 * writing any event other than Verbose, it gives the current logical operation a fresh correlation
 * ActivityId if none is set yet, so later events share that id.
 */
using System;
using System.Diagnostics;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
	public static class Tracing
	{
		/// <summary>
		/// DebuggerStepThrough makes the debugger step over these helpers instead of into them.
		/// </summary>
		[DebuggerStepThrough]
		public static void Start(string message)
		{
			TraceEvent(TraceEventType.Start, message);
		}

		[DebuggerStepThrough]
		public static void Start(string message, params object[] args)
		{
			Start(StringHelper.Format(message, args));
		}

		[DebuggerStepThrough]
		public static void Stop(string message)
		{
			TraceEvent(TraceEventType.Stop, message);
		}

		[DebuggerStepThrough]
		public static void Stop(string message, params object[] args)
		{
			Stop(StringHelper.Format(message, args));
		}

		[DebuggerStepThrough]
		public static void Verbose(string message)
		{
			TraceEvent(TraceEventType.Verbose, message);
		}

		[DebuggerStepThrough]
		public static void Verbose(string message, params object[] args)
		{
			Verbose(StringHelper.Format(message, args));
		}

		[DebuggerStepThrough]
		public static void Information(string message)
		{
			TraceEvent(TraceEventType.Information, message);
		}

		[DebuggerStepThrough]
		public static void Information(string message, params object[] args)
		{
			Information(StringHelper.Format(message, args));
		}

		[DebuggerStepThrough]
		public static void Warning(string message)
		{
			TraceEvent(TraceEventType.Warning, message);
		}

		[DebuggerStepThrough]
		public static void Warning(string message, params object[] args)
		{
			Warning(StringHelper.Format(message, args));
		}

		[DebuggerStepThrough]
		public static void Error(string message)
		{
			TraceEvent(TraceEventType.Error, message);
		}

		[DebuggerStepThrough]
		public static void Error(string message, params object[] args)
		{
			Error(StringHelper.Format(message, args));
		}

		/// <summary>
		/// Every event goes through the "Pridemex" trace source, so listeners and switch levels are
		/// set under that name in configuration.
		/// </summary>
		[DebuggerStepThrough]
		public static void TraceEvent(TraceEventType type, string message)
		{
			// A new TraceSource is built for each event; its listeners and switch level come from
			// configuration.
			var source = new TraceSource("Pridemex");
			
			// Verbose events never start an activity and reuse whatever id is already set. Once
			// assigned, the id is not cleared here, so a Stop event does not end it.
			if (System.Diagnostics.Trace.CorrelationManager.ActivityId == Guid.Empty &&
				type != TraceEventType.Verbose)
			{
				System.Diagnostics.Trace.CorrelationManager.ActivityId = Guid.NewGuid();
			}

			source.TraceEvent(type, 0, message);
		}
	}
}
