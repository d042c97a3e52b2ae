using System;

namespace Pridemex.Foundation.Core.Calc
{
    /// <summary>
    /// Parâmetros para o Log de execução de expressão.
    /// </summary>
    public partial class ExpressionLogEventArgs : EventArgs
    {
        /// <summary>
        /// Receives the script that was executed so log handlers can record it.
        /// </summary>
        public ExpressionLogEventArgs(string script)
        {
            Script = script;
        }

        /// <summary>
        /// Script executado
        /// </summary>
        public string Script { get; set; }
    }

    /// <summary>
    /// Propriedades para suportar um evento de log de executação de expressão.
    /// </summary>
    public delegate void ExpressionLogEventHandler(object sender, ExpressionLogEventArgs e);
}
