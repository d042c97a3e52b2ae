/*
 * Passes a resource key and format arguments to MensagemResource.Msg and returns its message.
 */
namespace Pridemex.Framework.Util
{
    public static class JChoDataBinder
    {
        public static string Eval(string key, params object[] args)
        {
            return Pridemex.Framework.Base.MensagemResource.Msg( key, args );
        }
    }
}
