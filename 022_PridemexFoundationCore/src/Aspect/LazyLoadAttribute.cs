using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Pridemex.Foundation.Core.Data;
using Pridemex.NewFramework;
using PostSharp.Aspects;
using PostSharp.Aspects.Configuration;
using PostSharp.Extensibility;

namespace Pridemex.Foundation.Core.Aspect
{
 /// <summary>
 /// Loads a related entity or collection on first read. A reference with a foreign key on this
 /// instance loads that parent; otherwise (and for collections) the children whose foreign key
 /// equals this instance's id are loaded. Without an explicit ForeignKeyName the keys are found
 /// from [ForeignKey] and then by name (Id + property, Id + type).
 /// </summary>
 [Serializable]
 [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
 [AspectConfiguration(AspectPriority = 3)]
 public sealed class LazyLoadAttribute : LocationInterceptionAspect
 {
  private string _foreignKeyName;
  private Type _loadType;

  public LazyLoadAttribute()
  {}

  public LazyLoadAttribute(string foreignKeyName)
  {
   _foreignKeyName = foreignKeyName;
  }

  /// <summary>
  /// The concrete type to load for the property.
  /// </summary>
  public LazyLoadAttribute(Type loadType)
  {
   _loadType = loadType;
  }

  public string ForeignKeyName
  {
   get { return _foreignKeyName; }
  }

  public override void OnGetValue(LocationInterceptionArgs args)
  {
   base.OnGetValue(args);

   if (AspectSetting.LazyLoadEnabled)
   {
    var loadValue = IsLoadValue(args);

    if (loadValue)
    {
     // Only IVersion instances carry a version, falling back to the current read version. Other
     // instances always pass 0.
     int? versionId = args.Instance.IsAssignableTo<IVersion>() ? (args.Instance.GetVersion() ?? VersionHelper.GetVersion(EnumVersionType.Read)) : 0;
     var locationType = args.Location.LocationType;
     object value = null;
     var id = args.Instance.GetId();

     if (locationType.IsEnumerable())
     {
      var typeArgument = _loadType ?? locationType.GetGenericArguments().FirstOrDefault();
      value = List(id, versionId, locationType, typeArgument, args.Instance.GetType());
     }
     else
     {
      // An interface type is replaced by the concrete type registered in IoC, so ILazyLoad<> can
      // be resolved for it.
      locationType = _loadType ?? (locationType.IsInterface ? IoC.TryResolve(locationType).GetType() : locationType);
      var propertyinfo = GetInstanceKey(args);

      if (propertyinfo.IsNotNull())
      {
       // With a foreign key on this instance, the single parent is loaded by that key. Otherwise
       // the first child whose foreign key equals this instance's id is loaded.
       var fkId = Convert.ToInt32(propertyinfo.TryGetValue(args.Instance));
       value = Find(fkId, locationType);
      }
      else
      {
       value = First(id, versionId, locationType, args.Instance.GetType());
      }
     }

     args.Value = value;
     // Stores the loaded value, so the next read finds it and skips loading.
     AspectHelper.TryProceedSetValue(args);
    }
   }
  }

  public override void OnSetValue(LocationInterceptionArgs args)
  {
   if (AspectSetting.LazyLoadEnabled)
   {
    var locationType = args.Location.LocationType;

    if (!locationType.IsEnumerable())
    {
     var propertinfo = GetInstanceKey(args);

     if (propertinfo.IsNotNull())
     {
      var valueId = args.Value.GetId();
      var fkId = Convert.ToInt32(propertinfo.TryGetValue(args.Instance));

      // Assigning a different object clears the stale foreign key, so the next read does not
      // reload the old entity.
      if (valueId != fkId)
       args.Instance.SetPropertyValue(propertinfo.Name, null);
     }

     // Clears the instance version after a reference is assigned.
     args.Instance.SetVersion(null, false);
    }
   }

   base.OnSetValue(args);
  }

  private dynamic List(int masterId, int? version, Type typeList, Type typeArgument, Type masterType)
  {
   var type = !typeArgument.IsInterface ? typeArgument : IoC.TryResolve(typeArgument).GetType();
   dynamic list = FindAll(masterId, version, type, masterType);
   var result = typeArgument.IsInterface ? Cast(list, typeList) : list;
   // Never returns null. An empty instance of the list type stands in for "nothing found".
   return result ?? Reflector.ForceInstance(typeList);
  }

  private dynamic First(int masterId, int? version, Type type, Type masterType)
  {
   dynamic list = FindAll(masterId, version, type, masterType);
   var result = list != null ? Enumerable.FirstOrDefault(list) : null;
   return result ?? Reflector.ForceInstance(type);
  }

  private dynamic FindAll(int masterId, int? version, Type type, Type masterType)
  {
   dynamic result = null;
   var childKey = GetChildKey(type, masterType);

   // Ids of 0 or below mean the entity is unsaved, so no query is made.
   if (masterId > 0 && childKey.IsNotNull())
   {
    var iLazyLoad = IoC.TryResolve(typeof(ILazyLoad<>).MakeGenericType(type));

    if (iLazyLoad.IsNotNull())
    {
     // Builds x => x.ChildKey == masterId. For example, masterId 7 with key "OrderId" gives
     // x => x.OrderId == 7.
     var parameter = Expression.Parameter(type, "x");
     var propertyExpression = Expression.Property(parameter, childKey.Name);
     var constantExpression = Expression.Constant(masterId, propertyExpression.Type);
     var equalExpression = Expression.Equal(propertyExpression, constantExpression);
     var lambdaExpression = Expression.Lambda(equalExpression, parameter);
     result = Reflector.InvokeMethod(iLazyLoad, "FindAll", lambdaExpression, version);
    }
   }

   return result;
  }

  private dynamic Find(int id, Type type)
  {
   dynamic result = null;

   if (id > 0)
   {
    var iLazyLoad = IoC.TryResolve(typeof(ILazyLoad<>).MakeGenericType(type));

    if (iLazyLoad.IsNotNull())
     result = Reflector.InvokeMethod(iLazyLoad, "Find", id);
   }

   return result ?? Reflector.ForceInstance(type);
  }

  private dynamic Cast(dynamic list, Type type)
  {
   // The list type is instantiated and filled with the concrete items, so an interface-typed
   // collection receives a matching type.
   dynamic result = Reflector.ForceInstance(type);

   if (list != null)
    result.AddRange(list);

   return result;
  }

  private bool IsLoadValue(LocationInterceptionArgs args)
  {
   bool result = true;
   var type = args.Location.LocationType;

   if (!type.IsEnumerable())
   {
    var propertinfo = GetInstanceKey(args);

    if (propertinfo.IsNotNull())
    {
     var oldInstance = propertinfo.TryGetValue(args.Instance);

     if (oldInstance.IsNotNull())
     {
      var fkId = Convert.ToInt32(oldInstance);
      var newId = args.Value.IsNotNull() ? args.Value.GetId() : 0;
      // Reloads when the value is empty, or when a positive foreign key points somewhere else (fk
      // 5 with loaded id 3 reloads).
      result = args.Value.IsNull() || (fkId > 0 && fkId != newId);
     }
     else
     {
      // A null foreign key means no related record, so nothing is loaded.
      result = false;
     }
    }
    else
    {
     result = args.Value.IsNull();
    }
   }
   else
   {
    if (args.Value.IsNotNull())
    {
     var iArgs = args.Location.LocationType.TryGetElementType();
     var hashSetType = typeof(HashSet<>).MakeGenericType(iArgs);

     // A HashSet value is taken as not yet loaded. It is converted to a List and stored back,
     // which avoids loading again.
     if (args.Value.IsAssignableTo(hashSetType))
     {
      dynamic value = ConvertHelper.ConvertToType(args.Value, hashSetType);
      args.Value = Enumerable.ToList(value);
      AspectHelper.TryProceedSetValue(args);
      result = args.Value.IsNull();
     }
     else
     {
      result = false;
     }
    }
   }

   return result;
  }

  /// <summary>
  /// The foreign key on this instance that points at the referenced entity: the explicit name,
  /// the property's [ForeignKey], a key whose [ForeignKey] names the property, or Id + property name.
  /// </summary>
  private PropertyInfo GetInstanceKey(LocationInterceptionArgs args)
  {
   var type = args.Instance.GetType();
   var navigation = args.Location.PropertyInfo;
   var names = new List<string> { _foreignKeyName };
   if (navigation.IsNotNull())
   {
    names.Add(ForeignKeyOf(navigation));
    names.AddRange(type.GetProperties().Where(x => ForeignKeyOf(x) == navigation.Name).Select(x => x.Name));
    names.Add("Id" + navigation.Name);
   }
   return FindKey(type, names);
  }

  /// <summary>
  /// The foreign key on the child type that points back at the master type: the explicit name,
  /// the [ForeignKey] of a child's reference to the master (or of a key naming it), or Id + the
  /// master's type name (or one of its base types).
  /// </summary>
  private PropertyInfo GetChildKey(Type childType, Type masterType)
  {
   var names = new List<string> { _foreignKeyName };
   foreach (var reference in childType.GetProperties().Where(x => x.PropertyType.IsAssignableFrom(masterType) && !x.PropertyType.IsValueType()))
   {
    names.Add(ForeignKeyOf(reference));
    names.AddRange(childType.GetProperties().Where(x => ForeignKeyOf(x) == reference.Name).Select(x => x.Name));
   }
   for (var type = masterType; type.IsNotNull() && type != typeof(object); type = type.BaseType)
   {
    names.Add("Id" + type.Name);
   }
   return FindKey(childType, names);
  }

  private static string ForeignKeyOf(PropertyInfo property)
  {
   var attribute = property.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute), true).FirstOrDefault();
   return attribute.IsNotNull() ? ((System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute)attribute).Name : null;
  }

  /// <summary>
  /// The first of the names that is a numeric key property of the type.
  /// </summary>
  private static PropertyInfo FindKey(Type type, IEnumerable<string> names)
  {
   return names.Where(x => x.IsNotEmpty())
               .Select(x => type.GetProperty(x))
               .FirstOrDefault(x => x.IsNotNull() && (Nullable.GetUnderlyingType(x.PropertyType) ?? x.PropertyType) == typeof(int));
  }
 }
}
