namespace Pridemex.Foundation.Core.Trace
{
    using Pridemex.NewFramework;
    using log4net;
    using log4net.Config;

    /// <summary>
    /// Disponibiliza a captura de logs utilizando o framework Log4Net.
    /// </summary>
    public class Log4NetTracer : ITracer
    {
        /// <summary>
        /// Inicia uma instância de <see cref="Log4NetTracer" />.
        /// </summary>
        public Log4NetTracer()
        {
            // Reads the log4net configuration from the application config each time an instance is
            // created.
            XmlConfigurator.Configure();
        }

        /// <summary>
        /// Registra logs que representam ações criticas.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        public void Critical(string name, string message)
        {
            // Each call looks up the logger by name, so name selects the log4net logger and its
            // configured level.
            var logger = GetLogger(name);

            logger.Fatal(message);
        }

        /// <summary>
        /// Registra logs que representam ações criticas.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        /// <param name="args">Valores adicionados na mensagem.</param>
        public void Critical(string name, string message, params object[] args)
        {
            var logger = GetLogger(name);

            // Uses log4net format methods, so message takes composite-format placeholders such as
            // {0}.
            logger.FatalFormat(message, args);
        }

        /// <summary>
        /// Registra logs que representam erros.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        public void Error(string name, string message)
        {
            var logger = GetLogger(name);

            // Maps to log4net Error.
            logger.Error(message);
        }

        /// <summary>
        /// Registra logs que representam erros.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        /// <param name="args">Valores adicionados na mensagem.</param>
        public void Error(string name, string message, params object[] args)
        {
            var logger = GetLogger(name);

            logger.ErrorFormat(message, args);
        }

        /// <summary>
        /// Registra logs que representam alertas.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        public void Warning(string name, string message)
        {
            var logger = GetLogger(name);

            // Maps to log4net Warn.
            logger.Warn(message);
        }

        /// <summary>
        /// Registra logs que representam alertas.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        /// <param name="args">Valores adicionados na mensagem.</param>
        public void Warning(string name, string message, params object[] args)
        {
            var logger = GetLogger(name);

            logger.WarnFormat(message, args);
        }


        /// <summary>
        /// Registra logs que representam informações.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        public void Info(string name, string message)
        {
            var logger = GetLogger(name);

            // Maps to log4net Info.
            logger.Info(message);
        }

        /// <summary>
        /// Registra logs que representam informações.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        /// <param name="args">Valores adicionados na mensagem.</param>
        public void Info(string name, string message, params object[] args)
        {
            var logger = GetLogger(name);

            logger.InfoFormat(message, args);
        }

        /// <summary>
        /// Registra logs que representam informações de debug.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        public void Debug(string name, string message)
        {
            var logger = GetLogger(name);

            // Maps to log4net Debug, which is dropped when the logger's level is above Debug.
            logger.Debug(message);
        }

        /// <summary>
        /// Registra logs que representam informações de debug.
        /// </summary>
        /// <param name="name">Nome do log.</param>
        /// <param name="message">Mensagem do log.</param>
        /// <param name="args">Valores adicionados na mensagem.</param>
        public void Debug(string name, string message, params object[] args)
        {
            var logger = GetLogger(name);

            logger.DebugFormat(message, args);
        }

        /// <summary>
        /// LogManager keeps loggers per name, so repeated lookups return the same logger.
        /// </summary>
        private ILog GetLogger(string name)
        {
            var logger = LogManager.GetLogger(name);

            return logger;
        }
    }

}
