/*
 * Supplies the web GlobalState, kept in session under "__GLOBALSTATE". The constructor reuses the
 * stored instance or creates and stores a new one. GetGlobalInternal runs OnInit on it on every
 * call. DisposeInternal clears it in place, so the emptied object stays in session.
 */
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web;

namespace Pridemex.Foundation.Web
{
    public class WebGlobalFactory : BaseGlobalFactory
    {
        private GlobalState _global;

        public WebGlobalFactory()
        {
            _global = HttpHelper.Session.TryGetValue("__GLOBALSTATE").CastAs<GlobalState>();
            if (_global.IsNull())
            {
                _global = new GlobalState();
                HttpHelper.Session.TrySetValue("__GLOBALSTATE", _global);
            }
        }

        protected override GlobalState GetGlobalInternal()
        {
            this.OnInit(_global);

            return _global;
        }

        protected override void DisposeInternal()
        {
           _global.Clear();
        }
    }
}
