namespace Pridemex.Foundation.Core.Log
{
    using System;
    using log4net;

    /// <summary>
    /// Disponibiliza a captura de logs utilizando o framework Log4Net.
    /// </summary>
    public class Log4NetLogger : ILogger
    {
        /// <summary>
        /// One fixed logger name is used for all messages.
        /// </summary>
        private readonly ILog _log;

        /// <summary>
        /// Inicializa uma nova instância de <see cref="Log4NetLogger" />.
        /// </summary>
        public Log4NetLogger()
        {
            // Reads the log4net configuration from the application config.
            log4net.Config.XmlConfigurator.Configure();

            _log = LogManager.GetLogger("PRIDEMEX");
        }

        /// <summary>
        /// Registra uma mensagem para rastreamento.
        /// </summary>
        /// <param name="message">Mensagem para registrar.</param>
        public void Log(string message)
        {
            // Every message is written at Error level, whatever it contains.
            _log.Error(message);
        }

        /// <summary>
        /// Registra uma mensagem para rastreamento.
        /// </summary>
        /// <param name="message">Mensagem para registrar.</param>
        /// <param name="ex">Exceção relacionada com mensagem.</param>
        public void Log(string message, Exception ex)
        {
            _log.Error(message, ex);
        }

        /// <summary>
        /// Registra uma exceção para rastreamento.
        /// </summary>
        /// <param name="ex">Exceção para registrar.</param>
        public void Log(Exception ex)
        {
            // ToString keeps the type, message and stack trace, including inner exceptions.
            _log.Error(ex.ToString());
        }
    }
}
