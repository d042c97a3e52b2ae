/*
 * Supplies a string key on read. When PropertyName is set, the key is the text of that property's
 * value. Otherwise a new GUID is produced whenever the stored value is empty.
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
 [AspectConfiguration(AspectPriority = 10)]
 public sealed class VersionKeyAttribute : LocationInterceptionAspect
 {
  private string _propertyName;

  public VersionKeyAttribute()
  {}

  public VersionKeyAttribute(string propertyName)
  {
   _propertyName = propertyName;
  }

  public string PropertyName
  {
   get { return _propertyName; }
  }

  public override void OnGetValue(LocationInterceptionArgs args)
  {
   base.OnGetValue(args);

   if (PropertyName.IsNotEmpty())
   {
    var id = args.Instance.GetPropertyValue(PropertyName);
    args.Value = id.AsString();
   }
   else if (args.Value.IsEmpty())
    args.Value = Guid.NewGuid().ToString();

   // Passes the produced value on after the read, as the other location aspects here do after they
   // replace a read value.
   AspectHelper.TryProceedSetValue(args);
  }
 }
}
