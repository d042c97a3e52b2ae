/*
 * Declares five severity levels, Critical through Debug. Each level takes a name and a message,
 * and each also has an overload with params args.
 */
namespace Pridemex.Foundation.Core.Trace
{
    /// <summary>
    /// Interface extendible para tracer de mensagens.
    /// </summary>
    public interface ITracer
    {
        void Critical(string name, string message);

        /// <summary>
        /// A call with only name and message binds to the two-string overload, not to this one with
        /// an empty args array.
        /// </summary>
        void Critical(string name, string message, params object[] args);

        void Error(string name, string message);

        void Error(string name, string message, params object[] args);

        void Warning(string name, string message);

        void Warning(string name, string message, params object[] args);

        void Info(string name, string message);

        void Info(string name, string message, params object[] args);

        void Debug(string name, string message);

        void Debug(string name, string message, params object[] args);
    }
}
