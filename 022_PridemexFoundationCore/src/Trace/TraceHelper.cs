/*
 * Static entry point for tracing. Each call resolves an ITracer from the IoC container at that
 * moment and forwards the name, message and arguments to the matching level; if nothing resolves,
 * the call does nothing. The implementations use the name to pick the TraceSource or log4net
 * logger, and they also do the formatting of args.
 */
namespace Pridemex.Foundation.Core.Trace
{
    using System.Diagnostics;
    using Pridemex.NewFramework;

    public static class TraceHelper
    {
        /// <summary>
        /// DebuggerStepThrough keeps the debugger from stopping inside this wrapper while stepping.
        /// </summary>
        [DebuggerStepThrough]
        public static void Critical(string name, string message)
        {
            // The tracer is resolved on every call and never cached, so a tracer registered after
            // startup is used by the next call.
            var tracer = IoC.TryResolve<ITracer>();

            if (tracer.IsNotNull())
            {
                tracer.Critical(name, message);
            }
        }

        /// <summary>
        /// Message and args are passed on unformatted; EtwTracer formats them through TraceSource,
        /// and Log4NetTracer through FatalFormat.
        /// </summary>
        [DebuggerStepThrough]
        public static void Critical(string name, string message, params object[] args)
        {
            var tracer = IoC.TryResolve<ITracer>();

            if (tracer.IsNotNull())
            {
                tracer.Critical(name, message, args);
            }
        }

        [DebuggerStepThrough]
        public static void Error(string name, string message)
        {
            var tracer = IoC.TryResolve<ITracer>();

            if (tracer.IsNotNull())
            {
                tracer.Error(name, message);
            }
        }

        [DebuggerStepThrough]
        public static void Error(string name, string message, params object[] args)
        {
            var tracer = IoC.TryResolve<ITracer>();

            if (tracer.IsNotNull())
            {
                tracer.Error(name, message, args);
            }
        }

        [DebuggerStepThrough]
        public static void Warning(string name, string message)
        {
            var tracer = IoC.TryResolve<ITracer>();

            if (tracer.IsNotNull())
            {
                tracer.Warning(name, message);
            }
        }

        [DebuggerStepThrough]
        public static void Warning(string name, string message, params object[] args)
        {
            var tracer = IoC.TryResolve<ITracer>();

            if (tracer.IsNotNull())
            {
                tracer.Warning(name, message, args);
            }
        }

        [DebuggerStepThrough]
        public static void Info(string name, string message)
        {
            var tracer = IoC.TryResolve<ITracer>();

            if (tracer.IsNotNull())
            {
                tracer.Info(name, message);
            }
        }

        [DebuggerStepThrough]
        public static void Info(string name, string message, params object[] args)
        {
            var tracer = IoC.TryResolve<ITracer>();

            if (tracer.IsNotNull())
            {
                tracer.Info(name, message, args);
            }
        }

        /// <summary>
        /// In EtwTracer, Debug maps to TraceEventType.Verbose; in Log4NetTracer, it maps to
        /// log4net's Debug.
        /// </summary>
        [DebuggerStepThrough]
        public static void Debug(string name, string message)
        {
            var tracer = IoC.TryResolve<ITracer>();

            if (tracer.IsNotNull())
            {
                tracer.Debug(name, message);
            }
        }

        /// <summary>
        /// Like the other overloads, this does nothing when no tracer resolves, and the args are
        /// dropped with the message.
        /// </summary>
        [DebuggerStepThrough]
        public static void Debug(string name, string message, params object[] args)
        {
            var tracer = IoC.TryResolve<ITracer>();

            if (tracer.IsNotNull())
            {
                tracer.Debug(name, message, args);
            }
        }
    }
}
