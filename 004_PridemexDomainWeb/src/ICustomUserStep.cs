/*
 * Extends the wizard step control contract with Salvar, which returns a Result.
 */
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.NewFramework.Web.Controls;

namespace Pridemex.Domain.Web {
    public interface ICustomUserStep : IWizardStepControl {        
        Result Salvar();
    }
}
