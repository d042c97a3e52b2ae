using System;
using System.Web.UI;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Foundation.Web
{
    /// <summary>
    /// Base for wizard steps. Each step member is a no-op by default, so a step overrides only what
    /// it needs.
    /// </summary>
    public class BaseStepControl : BaseUserControl, IWizardStepControl
    {

        #region IWizardStepControl Members

        /// <summary>
        /// Executa quando passo está sendo carregado.
        /// </summary>
        /// <remarks>Este método por padrão não faz nada</remarks>
        public virtual void LoadStep()
        { 
        }

        /// <summary>
        /// Executa quando passo esta sendo saindo 
        /// </summary>
        /// <remarks>Este método por padrão não faz nada</remarks>
        public virtual void UnloadStep()
        { 
        }

        /// <summary>
        /// Executa quando o passo esta sendo feito a validação visando informar se permite sair do passo.
        /// </summary>
        /// <remarks>Este método por padrão retorna verdadeiro</remarks>
        public virtual bool ValidateStep() 
        {
            // Returning true lets the wizard leave the step; override to return false and keep the
            // user on the step.
            return true;
        }

        /// <summary>
        /// Executa quando o passo esta sendo cancelado
        /// </summary>
        /// <remarks>Este método por padrão não faz nada</remarks>
        public virtual void CancelStep() 
        { 
        }

        #endregion

        /// <summary>
        /// Pure pass-through overrides, so subclasses can still override these members.
        /// </summary>
        public override void OnMessageCommand(MessageEventArgs e)
        {
            base.OnMessageCommand(e);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
    }
}
