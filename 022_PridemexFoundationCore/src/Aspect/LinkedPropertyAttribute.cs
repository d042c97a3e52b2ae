using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Configuration;
using System;
using System.Linq;

namespace Pridemex.Foundation.Core.Aspect
{
	/// <summary>
	/// Keeps this location in step with another property named by PropertyName, of the same
	/// instance or (given a type) of the instance's related object of that type with this
	/// location's name: reads pull the other value in, writes push this value out. With a mask
	/// (or removeMask) the value passes without its mask, so both hold the raw text.
	/// </summary>
	[Serializable]
	[AspectConfiguration(AspectPriority=10)]
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class LinkedPropertyAttribute : LocationInterceptionAspect
	{
		private string _propertyName;
		private Type _linkedType;
		private bool _removeMask;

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

		public LinkedPropertyAttribute(string propertyName, bool removeMask)
		{
			this._propertyName = propertyName;
			this._removeMask = removeMask;
		}

		public LinkedPropertyAttribute(string propertyName, string mask)
			: this(propertyName, mask.IsNotEmpty())
		{
		}

		public LinkedPropertyAttribute(Type linkedType)
		{
			this._linkedType = linkedType;
		}

		/// <summary>
		/// The object that holds the linked property: the instance itself, or its related object
		/// of the linked type (null when there is none or it lacks the property).
		/// </summary>
		private object GetTarget(LocationInterceptionArgs args, out string propertyName)
		{
			propertyName = this.PropertyName ?? args.Location.Name;
			object target = args.Instance;
			if (this._linkedType.IsNotNull())
			{
				var related = args.Instance.GetType().GetProperties().FirstOrDefault(x => x.PropertyType == this._linkedType);
				target = related.IsNotNull() ? related.GetValue(args.Instance, null) : null;
			}
			return target.IsNotNull() && target.GetType().GetProperty(propertyName).IsNotNull() ? target : null;
		}

		private object Convert(object value, Type type)
		{
			if (this._removeMask && value is string)
			{
				value = MaskHelper.GetValue((string)value);
			}
			return value.IsNotNull() ? ConvertHelper.ConvertToType(value, type) : Reflector.GetDefault(type);
		}

		public override void OnGetValue(LocationInterceptionArgs args)
		{
			string propertyName = null;
			object target = AspectSetting.LinkedProperty ? this.GetTarget(args, out propertyName) : null;
			if (target.IsNotNull())
			{
				Type locationType = args.Location.LocationType;
				lock (AspectSetting.Locker)
				{
					// The flag is cleared while the other property is read so its own linked
					// aspect does not call back into this one and recurse.
					AspectSetting.LinkedProperty = false;

					object obj = Reflector.GetPropertyValue(target, propertyName);
					AspectSetting.LinkedProperty = true;
					if (args.Value != obj)
					{
						// A null source gives the location type's default; anything else is
						// converted to the location type before being stored.
						args.Value = this.Convert(obj, locationType);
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
			string propertyName = null;
			object target = AspectSetting.LinkedProperty ? this.GetTarget(args, out propertyName) : null;
			if (target.IsNotNull())
			{
				Type type = target.GetType().GetProperty(propertyName).PropertyType;
				object value = this.Convert(args.Value, type);
				lock (AspectSetting.Locker)
				{
					// Cleared under the shared lock so the reflected set does not bounce back
					// through the other property's aspect.
					AspectSetting.LinkedProperty = false;
					Reflector.SetPropertyValue(target, propertyName, value);
					AspectSetting.LinkedProperty = true;
				}
			}
		}
	}
}
