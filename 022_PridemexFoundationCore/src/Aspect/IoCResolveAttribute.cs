/*
 * When AspectSetting.Enabled is on and a property or field reads as null, resolves its declared
 * type with IoC.TryResolve, returns the result and tries to write it back through
 * AspectHelper.TryProceedSetValue.
 */
using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Configuration;
using System;

namespace Pridemex.Foundation.Core.Aspect
{
	[Serializable]
	[AspectConfiguration(AspectPriority=1)]
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class IoCResolveAttribute : LocationInterceptionAspect
	{
		public override void OnGetValue(LocationInterceptionArgs args)
		{
			base.OnGetValue(args);
			if (AspectSetting.Enabled)
			{
				if (args.Value.IsNull())
				{
					Type locationType = args.Location.LocationType;
					args.Value = IoC.TryResolve(locationType);
					AspectHelper.TryProceedSetValue(args);
				}
			}
		}
	}
}
