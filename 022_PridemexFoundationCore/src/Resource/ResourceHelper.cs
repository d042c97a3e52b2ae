namespace Pridemex.Foundation.Core.Resource
{
    using System.Globalization;
    using System.Resources;
    using Pridemex.NewFramework;

    public static class ResourceHelper
    {
        /// <summary>
        /// Uses CurrentUICulture, the same culture ResourceManager would use.
        /// </summary>
        public static string TryGetString(this ResourceManager resource, string name)
        {
            return resource.TryGetString(name, CultureInfo.CurrentUICulture);
        }

        public static string TryGetString(this ResourceManager resource, string name, CultureInfo culture)
        {
            // Empty name, missing key or failed lookup all give an empty string. A key that is
            // absent without an exception can still give null.
            var value = string.Empty;

            try
            {
                if (name.IsNotEmpty())
                {
                    value = resource.GetString(name, culture);
                }
            }
            catch (System.Exception)
            {
                value = string.Empty;
            }

            return value;
        }

        /// <summary>
        /// Retorna o valor do resource a partir de uma chave e valores.
        /// </summary>
        public static string GetMessage(string name, params object[] args)
        {
            // Without a registered IMessageResource the result is an empty string rather than an
            // exception.
            var resource = IoC.TryResolve<IMessageResource>();

            return resource.IsNotNull() ? resource.GetMessage(name, args) : string.Empty;
        }

        /// <summary>
        /// Retorna o valor do resource a partir de uma chave e valores.
        /// </summary>
        public static string GetMessage<TResource>(this string name, params object[] args) where TResource : IMessageResource
        {
            // Creates a new instance on every call, so TResource needs a constructor Reflector can
            // use.
            var resource = Reflector.CreateInstance<TResource>();

            return resource.GetMessage(name, args);
        }

        /// <summary>
        /// Retorna o valor do resource a partir de uma chave
        /// </summary>
        public static string GetString(string name)
        {
            // Without a registered IResource the result is an empty string.
            var resource = IoC.TryResolve<IResource>();

            return resource.IsNotNull() ? resource.GetString(name) : string.Empty;
        }

        /// <summary>
        /// Retorna o valor do resource a partir de uma chave e resource type relacionado
        /// </summary>
        public static string GetString<TResource>(string name) where TResource : IResource
        {
            var resource = Reflector.CreateInstance<TResource>();

            return resource.GetString(name);
        }

        /// <summary>
        /// Retorna o valor do resource a partir de uma chave e cultura
        /// </summary>
        public static string GetString(string name, CultureInfo culture)
        {
            var resource = IoC.TryResolve<IResource>();

            return resource.IsNotNull() ? resource.GetString(name, culture) : string.Empty;
        }

        /// <summary>
        /// Retorna o valor do resource a partir de uma chave, cultura e resource type.
        /// </summary>
        public static string GetString<TResource>(string name, CultureInfo culture) where TResource : IResource
        {
            var resource = Reflector.CreateInstance<TResource>();

            return resource.GetString(name, culture);
        }
    }
}
