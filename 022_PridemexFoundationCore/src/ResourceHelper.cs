/*
 * Looks up localized strings and messages in three ways. ResourceManager extensions return an
 * empty string instead of throwing. Static lookups go to an IResource or IMessageResource taken
 * from the IoC container, and return an empty string when none is resolved. Generic overloads
 * instead ask Reflector for an instance of the named resource type and call it without a null
 * check.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Text;
using Pridemex.Foundation.Core.Resource;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
	public static class ResourceHelper
	{
		public static string TryGetString(
			this ResourceManager resource,
			string name)
		{
			// Uses the current UI culture as the default.
			return resource.TryGetString(
				name,
				CultureInfo.CurrentUICulture);
		}

		public static string TryGetString(
			this ResourceManager resource,
			string name,
			CultureInfo culture)
		{
			// Stays empty when the name fails IsNotEmpty, and is reset to empty if GetString
			// throws.
			var value = string.Empty;

			try
			{
				if (name.IsNotEmpty())
				{
					value = resource.GetString(
						name,
						culture);
				}
			}
			catch (Exception)
			{
				value = string.Empty;
			}

			return value;
		}

		public static string GetMessage(string name, params object[] args)
		{
			var resource = IoC.TryResolve<IMessageResource>();

			// An unresolved resource yields an empty string instead of a call on null.
			if (!resource.IsNotNull())
			{
				return string.Empty;
			}

			return resource.GetMessage(name, args);
		}

		public static string GetMessage<TResource>(string name, params object[] args) where TResource : IMessageResource
		{
			var resource = Reflector.CreateInstance<TResource>();

			return resource.GetMessage(name, args);
		}

		public static string GetString(string name)
		{
			var resource = IoC.TryResolve<IResource>();

			if (!resource.IsNotNull())
			{
				return string.Empty;
			}

			return resource.GetString(name);
		}

		public static string GetString<TResource>(string name) where TResource : IResource
		{
			var resource = Reflector.CreateInstance<TResource>();

			return resource.GetString(name);
		}

		public static string GetString(string name, CultureInfo culture)
		{
			var resource = IoC.TryResolve<IResource>();

			if (!resource.IsNotNull())
			{
				return string.Empty;
			}

			return resource.GetString(name, culture);
		}

		public static string GetString<TResource>(string name, CultureInfo culture) where TResource : IResource
		{
			// Unlike the IoC path, this result is used unchecked.
			var resource = Reflector.CreateInstance<TResource>();

			return resource.GetString(name, culture);
		}
	}
}
