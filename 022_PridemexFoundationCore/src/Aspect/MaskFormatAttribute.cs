/*
 * Applies a mask to string properties or fields. Reads return the stored value formatted with Mask
 * in the given Direction, and writes strip the mask through MaskHelper.GetValue before storing.
 * Other types pass through unchanged.
 */
using System;
using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Configuration;
using PostSharp.Extensibility;

namespace Pridemex.Foundation.Core.Aspect
{
 [Serializable]
 [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
 [AspectConfiguration(AspectPriority = 20)]
 public sealed class MaskFormatAttribute : LocationInterceptionAspect
 {
  private string _mask;
  /// <summary>
  /// Keeps the enum's default value when the single-argument constructor is used.
  /// </summary>
  private EnumFormatDirection _direction;

  public MaskFormatAttribute(string mask)
  {
   _mask = mask;
  }

  public MaskFormatAttribute(string mask, EnumFormatDirection direction)
  {
   _mask = mask;
   _direction = direction;
  }

  public string Mask
  {
   get { return _mask; }
  }

  public EnumFormatDirection Direction
  {
   get { return _direction; }
  }

  public override void OnGetValue(LocationInterceptionArgs args)
  {
   base.OnGetValue(args);
   var locationType = args.Location.LocationType;

   if (locationType.IsString())
    args.Value = MaskHelper.Format(_mask, args.Value, _direction, -1);
  }

  public override void OnSetValue(LocationInterceptionArgs args)
  {
   var locationType = args.Location.LocationType;

   if (locationType.IsString())
   {
    var value = args.Value.AsString();
    // The field holds the unmasked form, and the mask is applied again only on read.
    args.Value = MaskHelper.GetValue(value);
   }

   base.OnSetValue(args);
  }
 }
}
