/*
 * On each read of a property or field, while AspectSetting.Enabled is on, replaces a null value
 * with DefaultValue, or with Reflector.ForceInstance of the location's type when there is no
 * DefaultValue. AspectHelper.TryProceedSetValue then tries to store the replacement back into the
 * location.
 */
using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Configuration;
using System;

namespace Pridemex.Foundation.Core.Aspect
{
	[Serializable]
	[AspectConfiguration(AspectPriority=30)]
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class CheckNullAttribute : LocationInterceptionAspect
	{
		private object _defaultValue;

		public object DefaultValue
		{
			get
			{
				return this._defaultValue;
			}
		}

		public CheckNullAttribute()
		{
		}

		public CheckNullAttribute(object defaultValue)
		{
			this._defaultValue = defaultValue;
		}

		public override void OnGetValue(LocationInterceptionArgs args)
		{
			// The base call runs first so args.Value holds the location's current value before the
			// null test.
			base.OnGetValue(args);
			if (AspectSetting.Enabled)
			{
				Type locationType = args.Location.LocationType;
				if (args.Value.IsNull())
				{
					args.Value = (this._defaultValue.IsNotNull() ? this._defaultValue : Reflector.ForceInstance(locationType));
					AspectHelper.TryProceedSetValue(args);
				}
			}
		}
	}
}
