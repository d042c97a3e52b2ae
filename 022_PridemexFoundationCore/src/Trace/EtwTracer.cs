namespace Pridemex.Foundation.Core.Trace
{
    using System.Diagnostics;

    /// <summary>
    /// Writes through System.Diagnostics TraceSource. Listeners and switches come from the
    /// application config under each source name.
    /// </summary>
    public class EtwTracer : ITracer
    {
        /// <summary>
        /// Inicia uma instância de <see cref="EtwTracer" />.
        /// </summary>
        public EtwTracer()
        {
            
        }

        /// <summary>
        /// Registra logs que representam ações criticas.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        public void Critical(string name, string message)
        {
            // Critical maps to TraceEventType.Critical.
            this.TraceEvent(name, TraceEventType.Critical, message);
        }

        /// <summary>
        /// Registra logs que representam ações criticas.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        /// <param name="args">Valores adicionados na mensagem.</param>
        public void Critical(string name, string message, params object[] args)
        {
            this.TraceEventFormat(name, TraceEventType.Critical, message, args);
        }

        /// <summary>
        /// Registra logs que representam erros.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        public void Error(string name, string message)
        {
            this.TraceEvent(name, TraceEventType.Error, message);
        }

        /// <summary>
        /// Registra logs que representam erros.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        /// <param name="args">Valores adicionados na mensagem.</param>
        public void Error(string name, string message, params object[] args)
        {
            this.TraceEventFormat(name, TraceEventType.Error, message, args);
        }

        /// <summary>
        /// Registra logs que representam alertas.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        public void Warning(string name, string message)
        {
            this.TraceEvent(name, TraceEventType.Warning, message);
        }

        /// <summary>
        /// Registra logs que representam alertas.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        /// <param name="args">Valores adicionados na mensagem.</param>
        public void Warning(string name, string message, params object[] args)
        {
            this.TraceEventFormat(name, TraceEventType.Warning, message, args);
        }


        /// <summary>
        /// Registra logs que representam informações.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        public void Info(string name, string message)
        {
            this.TraceEvent(name, TraceEventType.Information, message);
        }

        /// <summary>
        /// Registra logs que representam informações.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        /// <param name="args">Valores adicionados na mensagem.</param>
        public void Info(string name, string message, params object[] args)
        {
            this.TraceEventFormat(name, TraceEventType.Information, message, args);
        }

        /// <summary>
        /// Registra logs que representam informações de debug.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        public void Debug(string name, string message)
        {
            // Debug maps to Verbose, so the source switch must allow Verbose for it to be written.
            this.TraceEvent(name, TraceEventType.Verbose, message);
        }

        /// <summary>
        /// Registra logs que representam informações de debug.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        /// <param name="args">Valores adicionados na mensagem.</param>
        public void Debug(string name, string message, params object[] args)
        {
            this.TraceEventFormat(name, TraceEventType.Verbose, message, args);
        }

        /// <summary>
        /// Creates a new TraceSource for every event, and the event id is always 0.
        /// </summary>
        public void TraceEvent(string name, TraceEventType type, string message)
        {
            var tracer = new TraceSource(name);

            tracer.TraceEvent(type, 0, message);
        }

        /// <summary>
        /// Uses the args overload, so message takes composite-format placeholders.
        /// </summary>
        public void TraceEventFormat(string name, TraceEventType type, string message, params object[] args)
        {
            var tracer = new TraceSource(name);

            tracer.TraceEvent(type, 0, message, args);
        }
    }

}
