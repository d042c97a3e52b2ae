/*
 * A wizard step base that keeps the user being edited in two persisted fields: a plain Usuario and
 * an optional IUsuarioCustom wrapper around it. GetUsuario<T> creates the wrapper on first use and
 * seeds it with the plain user, while SetUsuario replaces both fields at once. Reads of Usuario
 * prefer the wrapper's user once its Id is set.
 */
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Web;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web.Controls;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Identity;

namespace Pridemex.Domain.Web
{
    public class BaseUsuarioStep
        : BaseStepControl, IWizardStepControl
    {
        [CheckNull]
        protected Usuario Usuario
        {
            get
            {
                // The wrapper's user wins only when its Id is above zero, and it is then copied
                // into the plain field; with Id 0 the plain field is returned as it stands.
                if (_usuarioCustom.IsNotNull() && (_usuarioCustom.Usuario.Id > 0))
                {
                    _usuario = _usuarioCustom.Usuario;
                }
                return _usuario;
            }
            set { _usuario = value; }
        }

        public UsuarioLogado UsuarioLogado { get { return UsuarioLogadoHelper.UsuarioLogado; } }

        protected T GetUsuario<T>() where T : class, IUsuarioCustom
        {
            // Created only once, so a later call with a different T reuses the existing instance.
            if (_usuarioCustom.IsNull())
            {
                _usuarioCustom = Reflector.CreateInstance<T>();
                _usuarioCustom.Usuario = _usuario;
            }

            return _usuarioCustom.CastAs<T>();
        }

        protected void SetUsuario<T>(T usuarioCustom) where T : class, IUsuarioCustom
        {
            _usuarioCustom = usuarioCustom;
            // Keeps the plain field in step with the wrapper, so Usuario returns this user even
            // while its Id is still 0.
            _usuario = usuarioCustom.Usuario;
        }

        // Kept under the keys the wizard pages (wfAdminWizard, wfUser) keep theirs, so page and
        // step hold one user.
        [Persist("Usuario")]
        private Usuario _usuario { get; set; }

        [Persist("UsuarioCustom")]
        private IUsuarioCustom _usuarioCustom { get; set; }
    }
}
