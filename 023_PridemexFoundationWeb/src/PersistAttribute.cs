/*
 * A PostSharp location interception aspect that backs a field or property with an entry in the
 * request context, view state, session, application or global store. On read, OnGetValue looks the
 * key up in the chosen store. On a miss it reads the real location and caches any non-null result,
 * and a stored value wins over the field's own. On write, OnSetValue sets the location first and
 * then the store. GetKeyName uses the explicit Key if given, otherwise the member's full name,
 * prefixed with the page for Session and with user and page for Application.
 */
using System;

using PostSharp;
using PostSharp.Aspects;
using PostSharp.Aspects.Configuration;
using PostSharp.Extensibility;
using Pridemex.NewFramework;
using Pridemex.NewFramework.Web;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Foundation.Web
{
    public enum EnumLocation
    {
        None,
        Context,
        ViewState,
        Session,
        Application,
        Global
    }

    [Serializable]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    [AspectConfiguration(AspectPriority=2)]
    public sealed class PersistAttribute : LocationInterceptionAspect
    {
        private EnumLocation _locaction;
        private string _key;
        private object _defaultValue;

        /// <summary>
        /// With no arguments the value lives in ViewState, keyed by the member's full name.
        /// </summary>
        public PersistAttribute() : this(EnumLocation.ViewState) { }

        public PersistAttribute(EnumLocation location) : this(location, null) { }

        public PersistAttribute(string key) : this(EnumLocation.ViewState, key) { }

        public PersistAttribute(EnumLocation location, string key)
        {
            _locaction = location;
            _key = key;
        }

        public string Key { get { return _key; } }

        public EnumLocation Location { get { return _locaction; } }

        public object DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        public override void OnGetValue(LocationInterceptionArgs args)
        {
            object value = null;
            string key = this.GetKeyName(args);

            //seta o valor caso exista na cache ou ViewState
            switch (this.Location)
            {
                // EnumLocation.None matches no case, so value stays null and every read goes to
                // the underlying field or property.
                case EnumLocation.Context:
                    value = HttpHelper.Context.TryGetValue(key);
                    break;

                case EnumLocation.ViewState:
                    value = HttpHelper.ViewState.TryGetValue(key);
                    break;
                
                case EnumLocation.Session:
                    value = HttpHelper.Session.TryGetValue(key);
                    break;

                case EnumLocation.Application:
                    value = HttpHelper.Application.TryGetValue(key);
                    break;

                case EnumLocation.Global:
                    value = GlobalHelper.TryGetValue(key);
                    break;
            }

            //caso não encontre, faz chamada ao delegate
            if (value.IsNull())
            {
                // Reads the real field or property into args.Value.
                base.OnGetValue(args);

                //caso encontrou, guarda na cache
                if (args.Value.IsNotNull())
                {
                    // Only non-null values are cached, so a member whose value is null is re-read
                    // from the location on every access.
                    this.SetValue(args);
                }
            }

            if (args.Location.LocationType.IsEnum)
            {
                // A stored value is turned back into the member's enum type by parsing its string
                // form. For example, a stored 2 gives "2" and parses to
                // EnumSituacaoPagina.Cadastro, and a stored "Consulta" parses by name. A missing
                // entry stays null, so args.Value from the base read is kept.
                value = value.IsNotNull() ? Enum.Parse(args.Location.LocationType, value.ToString()) : null;
            }

            
            // The stored value, when present, replaces whatever the field itself holds.
            object itemPropert = value.IsNotNull() ? value : args.Value;
            args.Value = itemPropert;

            AspectHelper.TryProceedSetValue(args);
        }

        public override void OnSetValue(LocationInterceptionArgs args)
        {
            // The field is assigned first and the store second, so both hold the same value after
            // a write.
            base.OnSetValue(args);
            this.SetValue(args);
        }

        private void SetValue(LocationInterceptionArgs args)
        {
            string key = this.GetKeyName(args);
            object value = args.Value;

            switch (this.Location)
            {
                case EnumLocation.Context:
                    HttpHelper.Context.TrySetValue(key, value);
                    break;

                case EnumLocation.ViewState:
                    HttpHelper.ViewState.TrySetValue(key, value);
                    break;
                
                case EnumLocation.Session:
                    HttpHelper.Session.TrySetValue(key, value);
                    break;

                case EnumLocation.Application:
                    HttpHelper.Application.TrySetValue(key, value);
                    break;

                case EnumLocation.Global:
                    GlobalHelper.TrySetValue(key,value);
                    break;
            }
        }

        /// <summary>
        /// For example, with no Key and a field whose full name is N, Session gives
        /// "&lt;page&gt;_N" and Application gives "&lt;user&gt;_&lt;page&gt;_N", where page is
        /// HttpHelper.Page.AsString(). Context, ViewState, Global and None give just N.
        /// </summary>
        private string GetKeyName(LocationInterceptionArgs args)
        {
            if (Key.IsNotEmpty())
            {
                //retorna chave associada à property ou field
                return Key;
            }
            else
            {
                //caso o location seja de sessão ou aplicação, monta a chave com a página
                if (this.Location == EnumLocation.Session)
                {
                    //retorna chave da página
                    return string.Format("{0}_{1}", HttpHelper.Page.AsString(), args.LocationFullName);
                }
                else if (this.Location == EnumLocation.Application)
                {
                    string pagina = HttpHelper.Page.AsString();
                    // Including the identity name gives each user and page a separate Application
                    // entry.
                    string user = HttpHelper.Page.User.Identity.Name;

                    return string.Format("{0}_{1}_{2}", user, pagina, args.LocationFullName);
                }
                else
                {
                    return args.LocationFullName;
                }
            }
        }
    }
}
