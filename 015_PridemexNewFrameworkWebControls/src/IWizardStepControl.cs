namespace Pridemex.NewFramework.Web.Controls
{
    /// <summary>
    /// Interface para Controles que são filhos de Wizard
    /// </summary>
    /// <remarks>
    /// Utilizando a interface, o objeto wizard pode disparar ações contra os controles filhos
    /// </remarks>
    public interface IWizardStepControl
    {
        /// <summary>
        /// Método executado quando o step esta sendo carregado
        /// </summary>
        void LoadStep();

        /// <summary>
        /// Método executado quando o step esta descarregando
        /// </summary>
        void UnloadStep();

        /// <summary>
        /// Método executado na validação do Wizard
        /// </summary>
        /// <returns>Indica se a validação do step ocorreu como esperado</returns>
        bool ValidateStep();

        /// <summary>
        /// Método executado no cancelamento do Wizard
        /// </summary>
        void CancelStep();
    }  
}
