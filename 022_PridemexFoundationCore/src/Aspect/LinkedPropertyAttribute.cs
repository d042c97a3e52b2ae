using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Configuration;
using System;

namespace Pridemex.Foundation.Core.Aspect
{
	/// <summary>
	/// Keeps this location in step with another property of the same instance named by
	/// PropertyName: reads pull the other value in, writes push this value out.
	/// </summary>
	[Serializable]
	[AspectConfiguration(AspectPriority=10)]
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class LinkedPropertyAttribute : LocationInterceptionAspect
	{
		private string _propertyName;

		public string PropertyName
		{
			get
			{
				return this._propertyName;
			}
		}

		public LinkedPropertyAttribute(string propertyName)
		{
			this._propertyName = propertyName;
		}

		public override void OnGetValue(LocationInterceptionArgs args)
		{
			if (AspectSetting.LinkedProperty)
			{
				Type locationType = args.Location.LocationType;
				lock (AspectSetting.Locker)
				{
					// The flag is cleared while the other property is read so its own linked
					// aspect does not call back into this one and recurse.
					AspectSetting.LinkedProperty = false;

					object obj = Reflector.GetPropertyValue(args.Instance, this.PropertyName);
					AspectSetting.LinkedProperty = true;
					if (args.Value != obj)
					{
						// A null source gives the location type's default; anything else is
						// converted to the location type before being stored.
						args.Value = (obj.IsNotNull() ? ConvertHelper.ConvertToType(obj, locationType) : Reflector.GetDefault(locationType));
						AspectHelper.TryProceedSetValue(args);
					}
				}
			}
			base.OnGetValue(args);
		}

		/// <summary>
		/// The base setter runs first, so this location already holds the new value before it is
		/// copied to the linked property.
		/// </summary>
		public override void OnSetValue(LocationInterceptionArgs args)
		{
			base.OnSetValue(args);
			if (AspectSetting.LinkedProperty)
			{
				Type type = args.Location.LocationType;
				object value = (args.Value.IsNotNull() ? ConvertHelper.ConvertToType(args.Value, type) : Reflector.GetDefault(type));
				lock (AspectSetting.Locker)
				{
					// Cleared under the shared lock so the reflected set does not bounce back
					// through the other property's aspect.
					AspectSetting.LinkedProperty = false;
					Reflector.SetPropertyValue(args.Instance, this.PropertyName, value);
					AspectSetting.LinkedProperty = true;
				}
			}
		}
	}
}
