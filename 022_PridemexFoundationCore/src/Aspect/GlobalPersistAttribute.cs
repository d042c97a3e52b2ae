/*
 * Mirrors a property or field into a shared store through GlobalHelper, keyed by Key or else by
 * the location's full name. Reads prefer the stored value and fill the store from the field when
 * nothing is stored there. Writes update both the field and the store.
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
 [AspectConfiguration(AspectPriority = 2)]
 public sealed class GlobalPersistAttribute : LocationInterceptionAspect
 {
  private string _key;
  private object _defaultValue;

  public GlobalPersistAttribute()
  {}

  public GlobalPersistAttribute(string key)
  {
   _key = key;
  }

  public string Key
  {
   get { return _key; }
  }

  public object DefaultValue
  {
   get { return _defaultValue; }
   set { _defaultValue = value; }
  }

  public override void OnGetValue(LocationInterceptionArgs args)
  {
   object value = null;
   var keyName = GetKeyName(args);
   value = GlobalHelper.TryGetValue(keyName);

   // When nothing is stored, the field is read and stored only if it is non-null, so a null field
   // leaves the store empty.
   if (value.IsNull())
   {
    base.OnGetValue(args);

    if (args.Value.IsNotNull())
    {
     GlobalHelper.TrySetValue(keyName, args.Value);
    }
   }

   if (args.Location.LocationType.IsEnum)
   {
    // Stored enum values are parsed from their text form into the location's enum type.
    value = value.IsNotNull() ? System.Enum.Parse(args.Location.LocationType, value.ToString()) : null;
   }

   var result = value.IsNotNull() ? value : args.Value;
   args.Value = result;
   AspectHelper.TryProceedSetValue(args);
  }

  public override void OnSetValue(LocationInterceptionArgs args)
  {
   base.OnSetValue(args);
   var keyName = GetKeyName(args);
   var value = args.Value;
   GlobalHelper.TrySetValue(keyName, value);
  }

  private string GetKeyName(LocationInterceptionArgs args)
  {
   return Key.IsNotEmpty() ? Key : args.LocationFullName;
  }
 }
}
