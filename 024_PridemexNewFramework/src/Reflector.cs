/*
 * Reflection helpers that create objects from a type name or a Type, read and write properties by
 * name, invoke methods by name, collect attributes and produce default values. Almost every member
 * goes through GetType(object), which returns a Type argument unchanged and otherwise takes the
 * object's runtime type, so callers may pass either an instance or the Type to inspect. Object
 * creation funnels into CreateInstance(Type, object[]), which returns null instead of calling
 * Activator for types it cannot build. The generic, string-named, default-value and ForceInstance
 * helpers all build on that method. Property and method lookups by name use the two BindingFlags
 * constants, so names match regardless of case and non-public, instance, static and inherited
 * static members are all searched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Pridemex.NewFramework
{
    public static class Reflector
    {
        /// <summary>
        /// Used by GetProperty: IgnoreCase lets "name" match Name, and FlattenHierarchy adds public
        /// and protected static properties declared on base classes; two properties differing only
        /// in case make Type.GetProperty throw AmbiguousMatchException.
        /// </summary>
        public const BindingFlags PropertyBindingFlags = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public |
                                                            BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.GetProperty;
        /// <summary>
        /// Used by InvokeMethod; the InvokeMethod flag tells Type.InvokeMember to call a method
        /// rather than get or set a field or property, with the same case-insensitive,
        /// all-visibility search.
        /// </summary>
        public const BindingFlags MethodBindingFlags = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public |
                                                          BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.InvokeMethod;

        // ==========================================================

        public static object CreateInstance(string typeName)
        {
            object result = null;

            // Resolves the name against the loaded assemblies via GetType(string); an empty or
            // unknown name leaves result null, and a found type is built through
            // CreateInstance(Type) with no constructor arguments.
            Type type = GetType(typeName);
            if (type.IsNotNull())
            {
                result = CreateInstance(type);
            }

            return result;
        }

        /// <summary>
        /// Cria uma instancia de um tipo.
        /// </summary>
        public static T CreateInstance<T>(params object[] parameters)
        {
            // typeof(T) is passed explicitly, so this call resolves to the Type extension overload
            // with the given constructor arguments rather than back to itself.
            return CreateInstance<T>(typeof(T), parameters);
        }

        /// <summary>
        /// Cria uma instancia de um tipo.
        /// </summary>
        public static T CreateInstance<T>(this Type type, params object[] parameters)
        {
            return (T)CreateInstance(type, parameters);
        }

        /// <summary>
        /// Cria uma instancia de um tipo.
        /// </summary>
        public static object CreateInstance(this Type type, params object[] parameters)
        {
            object result = null;

            // Returns null, without calling Activator, for a null Type, an interface, void, an
            // abstract type, or a type that gets no arguments and lacks a public parameterless
            // constructor; when arguments are given the constructor check is skipped and Activator
            // throws MissingMethodException if no constructor fits them.
            if (type.IsNotNull() && !type.IsInterface && !type.IsVoid() && !type.IsAbstract && ((parameters != null && parameters.Length > 0) || type.HasDefaultConstructor()))
            {
                // Value types pass HasDefaultConstructor, so CreateInstance(typeof(int)) returns a
                // boxed 0.
                result = Activator.CreateInstance(type, parameters);
            }

            return result;
        }

        /// <summary>
        /// Criar uma instancia genérica de um tipo.
        /// </summary>
        public static T CreateGenericTypeInstance<T>(Type genericType, params Type[] typeArguments)
        {
            return (T)CreateGenericTypeInstance(genericType, typeArguments);
        }

        /// <summary>
        /// Criar uma instancia genérica de um tipo.
        /// </summary>
        public static T CreateGenericTypeInstance<T>(Type genericType, Type[] typeArguments, params object[] parameters)
        {
            return (T)CreateGenericTypeInstance(genericType, typeArguments, parameters);
        }

        /// <summary>
        /// Criar uma instancia genérica de um tipo.
        /// </summary>
        public static object CreateGenericTypeInstance(Type genericType, params Type[] typeArguments)
        {
            // Closes the open generic definition, e.g. typeof(List<>) with typeof(string) gives
            // List<string>; MakeGenericType throws if the number of arguments does not match the
            // definition.
            Type type = genericType.MakeGenericType(typeArguments);
            object instance = CreateInstance(type);

            return instance;
        }

        /// <summary>
        /// Criar uma instancia genérica de um tipo.
        /// </summary>
        public static object CreateGenericTypeInstance(Type genericType, Type[] typeArguments, params object[] parameters)
        {
            Type type = genericType.MakeGenericType(typeArguments);
            // Same as the overload above, except that the constructor arguments are forwarded to
            // CreateInstance.
            object instance = CreateInstance(type, parameters);

            return instance;
        }

        // ==========================================================

        public static T GetPropertyValue<T>(this object instance, string propertyName)
        {
            // default(T) becomes the fallback value handed to ConvertTo.
            return GetPropertyValue<T>(instance, propertyName, default(T));
        }

        public static T GetPropertyValue<T>(this object instance, string propertyName, T defaultValue)
        {
            return GetPropertyValue(instance, propertyName).ConvertTo<T>(defaultValue);
        }

        public static object GetPropertyValue(this object instance, string propertyName)
        {
            // A null instance or an empty name gives a null PropertyInfo from GetProperty, and
            // that null is what TryGetValue then receives.
            PropertyInfo property = GetProperty(instance, propertyName);
            return property.TryGetValue(instance);
        }

        public static void SetPropertyValue(this object instance, string propertyName, object value)
        {
            PropertyInfo property = GetProperty(instance, propertyName);
            property.TrySetValue(instance, value);
        }

        /// <summary>
        /// Obtem a propriedade de uma instancia.
        /// </summary>
        public static PropertyInfo GetProperty(this object instance, string propertyName)
        {
            // Both a non-null value and a non-empty name are required; otherwise null is returned
            // without any reflection call.
            if (instance.IsNotNull() && propertyName.IsNotEmpty())
            {
                // Passing a Type makes the lookup run on that type itself, which together with the
                // Static flag lets static properties be found by name.
                Type type = GetType(instance);
                PropertyInfo result = type.GetProperty(propertyName, PropertyBindingFlags);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Obtem as propriedades de uma instancia que atendem ao filtro.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetProperties(this object instance, Func<PropertyInfo, bool> predicate)
        {
            IEnumerable<PropertyInfo> result = instance.GetProperties();
            if (result != null)
            {
                // Where is lazy, so the predicate runs only when the caller enumerates the result.
                result = result.Where(predicate);
            }

            return result;
        }

        public static IEnumerable<PropertyInfo> GetProperties(this object instance)
        {
            // Uses the default Type.GetProperties search, which covers public instance and static
            // properties only, narrower than the flags GetProperty uses.
            return GetType(instance).GetProperties();
        }

        public static IEnumerable<PropertyInfo> GetPropertiesWith<T>(this object instance)
           where T : Attribute
        {
            return GetPropertiesWith<T>(instance, true);
        }

        public static IEnumerable<PropertyInfo> GetPropertiesWith<T>(this object instance, bool includeInherited)
            where T : Attribute
        {
            IEnumerable<PropertyInfo> properties = GetProperties(instance);
            // Iterator method: nothing runs until enumeration, and a property is yielded when
            // GetCustomAttributes finds at least one attribute of type T on it.
            foreach (PropertyInfo item in properties)
            {
                bool isDefined = item.GetCustomAttributes(typeof(T), includeInherited).Length > 0;
                if (isDefined)
                {
                    yield return item;
                }
            }
        }

        public static IEnumerable<PropertyInfo> GetNonIndexerProperties(this object instance)
        {
            // Keeps properties that pass IsPublic and take no index parameters, so an indexer such
            // as this[int] is dropped.
            return instance.GetProperties(x => x.IsPublic() && !x.GetIndexParameters().Any());
        }

        // ==========================================================

        public static T InvokeMethod<T>(this object instance, string methodName, params object[] parameters)
        {
            // The untyped result, null for a void method or a skipped call, is passed through
            // ConvertTo<T>.
            return InvokeMethod(instance, methodName, parameters).ConvertTo<T>();
        }

        public static object InvokeMethod(this object instance, string methodName, params object[] parameters)
        {
            object result = null;

            // The call is skipped, returning null, for a null instance or one for which
            // IsOfType<Type> holds.
            if (instance.IsNotNull() && !instance.IsOfType<Type>())
            {
                Type type = GetType(instance);
                // InvokeMember matches the name regardless of case and chooses an overload by the
                // argument types; a missing method raises MissingMethodException, and an exception
                // thrown inside the method arrives wrapped in TargetInvocationException.
                result = type.InvokeMember(methodName, MethodBindingFlags, null, instance, parameters);
            }

            return result;
        }

        // ==========================================================

        public static T GetAttribute<T>(this object instance)
            where T : Attribute
        {
            // The single-attribute overloads default includeInherited to false, while the
            // GetAttributes and HasAttribute overloads without the flag default it to true.
            return instance.GetAttribute<T>(false);
        }

        public static T GetAttribute<T>(this object instance, Func<T, bool> predicate)
            where T : Attribute
        {
            return instance.GetAttribute<T>(predicate, false);
        }

        public static T GetAttribute<T>(this object instance, Func<T, bool> predicate, bool includeInherited)
            where T : Attribute
        {
            // Returns the first attribute that passes the predicate, or null when none does.
            return instance.GetAttributes<T>(predicate, includeInherited).FirstOrDefault();
        }

        public static T GetAttribute<T>(this object instance, bool includeInherited)
            where T : Attribute
        {
            return instance.GetAttributes<T>(includeInherited).FirstOrDefault();
        }

        public static IEnumerable<T> GetAttributes<T>(this object instance)
            where T : Attribute
        {
            return instance.GetAttributes<T>(true);
        }

        public static IEnumerable<T> GetAttributes<T>(this object instance, Func<T, bool> predicate)
            where T : Attribute
        {
            return instance.GetAttributes<T>(predicate, true);
        }

        public static IEnumerable<T> GetAttributes<T>(this object instance, Func<T, bool> predicate, bool includeInherited)
            where T : Attribute
        {
            var result = instance.GetAttributes<T>(includeInherited);
            // The predicate is applied only when HasItems holds; otherwise the unfiltered sequence
            // is returned as is.
            if (result.HasItems())
            {
                result = result.Where(predicate);
            }

            return result;
        }

        public static IEnumerable<T> GetAttributes<T>(this object instance, bool includeInherited)
            where T : Attribute
        {
            IEnumerable<object> result = Enumerable.Empty<object>();

            if (instance.IsNotNull())
            {
                // Values that pass IsAssignableTo<MemberInfo> are cast and asked for their own
                // attributes; any other value is read through the Type that GetType(instance)
                // returns.
                if (instance.IsAssignableTo<MemberInfo>())
                {
                    MemberInfo member = instance.CastAs<MemberInfo>();
                    result = member.GetCustomAttributes(typeof(T), includeInherited);
                }
                else
                {
                    Type type = GetType(instance);
                    result = type.GetCustomAttributes(typeof(T), includeInherited);
                }
            }

            // OfType<T> converts the object sequence to T; a null instance leaves the initial
            // empty sequence, so the result is empty.
            return result.OfType<T>();
        }

        public static bool HasAttribute<T>(this object instance)
            where T : Attribute
        {
            // Count() enumerates every matching attribute just to test for one; inherited
            // attributes are included here.
            return instance.GetAttributes<T>().Count() > 0;
        }

        public static bool HasAttribute<T>(this object instance, Func<T, bool> predicate)
            where T : Attribute
        {
            return instance.GetAttributes(predicate).Count() > 0;
        }

        public static bool HasAttribute<T>(this object instance, bool includeInherited)
           where T : Attribute
        {
            return instance.GetAttributes<T>(includeInherited).Count() > 0;
        }

        public static bool HasAttribute<T>(this object instance, Func<T, bool> predicate, bool includeInherited)
           where T : Attribute
        {
            return instance.GetAttributes(predicate, includeInherited).Count() > 0;
        }

        // ==========================================================

        public static T GetDefaultValue<T>(this T value)
        {
            // A non-null value supplies its runtime type, so a variable typed as a base class gets
            // a default built for the derived type, which still casts back to T.
            Type type = value != null ? value.GetType() : typeof(T);
            return (T)GetDefaultValue(type);
        }

        public static T GetDefaultValue<T>()
        {
            return (T)GetDefaultValue(typeof(T));
        }

        public static object GetDefaultValue(this Type type)
        {
            // Strings get string.Empty rather than null; every other type goes through
            // CreateInstance, so a class with a public parameterless constructor yields a new
            // object, a value type a zeroed one, and an interface or abstract type null.
            if (type.IsString())
            {
                return string.Empty;
            }

            return CreateInstance(type);
        }

        public static T GetDefault<T>(this T value)
        {
            Type type = value != null ? value.GetType() : typeof(T);
            return (T)GetDefault(type);
        }

        public static T GetDefault<T>()
        {
            return (T)GetDefault(typeof(T));
        }

        public static object GetDefault(this Type type)
        {
            // Mirrors default(T) for a runtime Type: typeof(int) gives a boxed 0, typeof(int?)
            // gives null because Activator returns an empty Nullable as null, and reference types
            // give null.
            if (type.IsValueType)
            {
                return CreateInstance(type);
            }

            return null;
        }

        // ==========================================================

        public static Type GetType(object instance)
        {
            if(instance == null) return null;
            // A Type argument is returned as is rather than the type of the Type object, which
            // lets callers pass either an object or the Type to inspect.
            return instance as Type ?? instance.GetType();
        }

        public static Type GetType(string assemblyName, string typeName)
        {
            Type result = null;

            // Takes the first loaded assembly whose simple name passes EquivalentTo with
            // assemblyName; assemblies not yet loaded into the current AppDomain are not found.
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies()
                                        .FirstOrDefault(x => x.GetName().Name.EquivalentTo(assemblyName));
            if (assembly.IsNotNull())
            {
                // Assembly.GetType needs the namespace-qualified type name and returns null when
                // the assembly does not define it.
                result = assembly.GetType(typeName);
            }

            return result;
        }

        public static Type GetType(string typeName)
        {
            Type result = null;

            if (typeName.IsNotEmpty())
            {
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                // Searches in GetAssemblies order and stops at the first hit, so when several
                // loaded assemblies define the same full name the earliest one wins.
                foreach (Assembly assembly in assemblies)
                {
                    Type temp = assembly.GetType(typeName);

                    if (temp != null)
                    {
                        result = temp;
                        break;
                    }
                }
            }

            return result;
        }

        // ==========================================================

        public static T ForceInstance<T>()
        {
            return (T)ForceInstance(typeof(T));
        }

        public static object ForceInstance(this Type type)
        {
            object instance = null;

            // Interfaces cannot be instantiated, so only generic interfaces that pass IsEnumerable
            // get a concrete collection; any other interface returns null.
            if (type.IsInterface)
            {
                if (type.IsEnumerable() && type.IsGenericType)
                {
                    object temp = null;

                    // One generic argument maps to List<>, two to Dictionary<,>, each closed over
                    // what TryGetElementType returns for positions 0 and 1; any other argument
                    // count leaves temp null.
                    if (type.GetGenericArguments().Length == 1)
                    {
                        temp = CreateGenericTypeInstance(typeof(List<>), type.TryGetElementType(0));
                    }
                    else if (type.GetGenericArguments().Length == 2)
                    {
                        temp = CreateGenericTypeInstance(typeof(Dictionary<,>), type.TryGetElementType(0), type.TryGetElementType(1));
                    }

                    // The built collection is kept only if it can be assigned to the requested
                    // interface; otherwise null is returned.
                    if (temp != null && temp.IsAssignableTo(type))
                    {
                        instance = temp;
                    }
                }
            }
            else
            {
                // Nullable<T> is unwrapped first, so int? yields a boxed 0 instead of null, and
                // GetDefaultValue then gives string.Empty for strings.
                Type typeE = Nullable.GetUnderlyingType(type) ?? type;
                instance = typeE.GetDefaultValue();
            }

            return instance;
        }

        public static bool HasDefaultConstructor(this Type type)
        {
            // Value types always count as having one; for other types
            // Type.GetConstructor(Type.EmptyTypes) sees only public instance constructors, so a
            // private parameterless constructor yields false.
            return type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null;
        }
    }
}
