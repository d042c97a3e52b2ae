/*
 * Reads strings from the resources that ResourceManager finds for type T, and formats them when
 * arguments are given. Lookups go through ResourceHelper.TryGetString, so an empty name or a
 * lookup exception yields an empty string.
 */
namespace Pridemex.Foundation.Core.Resource
{
    using System;
    using System.Resources;
    using Pridemex.NewFramework;

    /// <summary>
    /// Informações de resource de acesso externo.
    /// </summary>
    /// <typeparam name="T"> Resource Type.</typeparam>
    public class ResourceFactory<T> : IResource, IMessageResource
    {
        private ResourceManager Resource;

        public ResourceFactory()
        {

            this.Resource = new ResourceManager(typeof(T));
            // Keys match without regard to case, so "success" and "Success" find the same entry.
            this.Resource.IgnoreCase = true;
        }

        public string GetString(string name)
        {
            return this.Resource.TryGetString(name);
        }

        public string GetString(string name, System.Globalization.CultureInfo culture)
        {
            return this.Resource.TryGetString(name, culture);
        }

        public string GetMessage(string name, params object[] args)
        {
            var message = this.GetString(name);

            // With no arguments, the raw text is returned and its braces stay as they are; "Item
            // {0}" with ("x") becomes "Item x".
            if (args.HasItems())
            {
                message = message.FormatWith(args);
            }

            return message;
        }
    }
}
