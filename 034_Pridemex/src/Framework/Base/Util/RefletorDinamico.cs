/*
 * Wraps one Type and answers reflection questions about it: which public instance properties it
 * has, which of them carry a given attribute, which property matches a name, and which DbType a
 * property maps to. Members that inspect the wrapped type read the one fixed in the constructor,
 * so one instance serves one type. The static GetConvertedObject and GetCastedObject work on any
 * type passed to them and turn a raw value, such as a database field, into that CLR type.
 * GetConvertedObject converts the value, while GetCastedObject mostly unboxes it.
 */
using System;
using System.Linq;

using System.Reflection;
using System.Data;

using System.ComponentModel;

namespace Pridemex.Framework.Base.Util
{
    public class RefletorDinamico
    {
        /// <summary>
        /// The wrapped type, set once in the constructor and read by every member that inspects
        /// properties or class attributes.
        /// </summary>
        private readonly Type T;

        /// <summary>
        /// Uses exact Type equality, so a type derived from T returns false.
        /// </summary>
        public bool CheckType(Type t)
        {
            return t == T;
        }

        public RefletorDinamico(Type T)
        {
            this.T = T;
        }

        public bool HasAttribute( PropertyInfo pi, Type attributeType)
        {
            // Passing true also finds attributes declared on an overridden base property.
            var atts = pi.GetCustomAttributes(attributeType, true);
            return atts != null && atts.Length >= 1;
        }

        /// <summary>
        /// Includes public instance properties inherited from base classes, unlike Propriedades,
        /// which keeps only those T declares.
        /// </summary>
        public PropertyInfo[] PropriedadesUndec
        {
            get
            {
                var b = BindingFlags.Public | BindingFlags.Instance;
                return T.GetProperties( b );
            }
        }

        public PropertyInfo[] PropriedadesComAtributo(Type attributeType, bool inherited= true)
        {
            BindingFlags b;

            b = BindingFlags.Public | BindingFlags.Instance;
            // The inherited flag only chooses which properties are searched. Attribute matching in
            // HasAttribute always looks up the inheritance chain.
            if (!inherited) b = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance;
            var props = T.GetProperties(b);
            

            return props.Where(pi => HasAttribute(pi, attributeType)).ToArray();
        }

        public PropertyInfo[] Propriedades
        {
            get
            {
                // return the CLR properties for the type
                var b = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance;
                // DeclaredOnly drops properties that T inherits from base classes.
                return T.GetProperties( b );
            }
        }

        /// <summary>
        /// The search is case-insensitive because both sides are lowered, so "nome" finds a
        /// property named Nome. It covers inherited properties and returns the first match in
        /// reflection order, or null if there is none. A null name throws NullReferenceException.
        /// </summary>
        public PropertyInfo Propriedade(string name)
        {
            foreach (PropertyInfo pi in PropriedadesUndec)
            {
                if (pi.Name.ToLower() == name.ToLower())
                {
                    return pi;
                }
            }

            return null;
        }

        public PropertyInfo Propriedade(string name, bool a)
        {
            // Unlike the one-argument overload, this searches only the properties declared on T,
            // and it still ignores case.
            return Propriedades.FirstOrDefault<PropertyInfo>(pi => pi.Name.ToLower() == name.ToLower());
        }

        public E[] Atributos<E>(MemberInfo pi)
        {
            // Inherit is false, so only attributes placed directly on the member are returned.
            return pi.GetCustomAttributes(typeof(E), false) as E[];
        }

        public E Atributo<E>(MemberInfo pi)
        {
            var at = this.Atributos<E>(pi);

            // With no such attribute the result is default(E), which is null for attribute
            // classes.
            if (at.Length > 0) return at[0];
            else return default(E);
        }

        /// <summary>
        /// The name must match exactly, including case, so "id" does not find a property Id. A
        /// property whose type is not in the list, such as short or an enum, falls through and ends
        /// in the same exception as a missing field.
        /// </summary>
        public DbType RetornaDbType(string campo)
        {
            foreach (PropertyInfo pi in PropriedadesUndec)
            {
                if (pi.Name == campo)
                {
                    if (pi.PropertyType == typeof(string)) return DbType.String;
                    if (pi.PropertyType == typeof(int)) return DbType.Int32;
                    // Unsigned and other types are mapped to the nearest listed DbType. For
                    // example, uint maps to Int32, ulong to Int64, float and float? to Decimal,
                    // and char and Guid to String.
                    if (pi.PropertyType == typeof(uint)) return DbType.Int32;
                    if (pi.PropertyType == typeof(int?)) return DbType.Int32;
                    if (pi.PropertyType == typeof(DateTime)) return DbType.DateTime;
                    if (pi.PropertyType == typeof(DateTime?)) return DbType.DateTime;
                    if (pi.PropertyType == typeof(TimeSpan)) return DbType.Time;  //Time
                    if (pi.PropertyType == typeof(TimeSpan?)) return DbType.Time;  //Time
                    if (pi.PropertyType == typeof(char)) return DbType.String;  //String
                    if (pi.PropertyType == typeof(char?)) return DbType.String;  //String
                    if (pi.PropertyType == typeof(decimal)) return DbType.Decimal;
                    if (pi.PropertyType == typeof(decimal?)) return DbType.Decimal;
                    if (pi.PropertyType == typeof(double)) return DbType.Double;
                    if (pi.PropertyType == typeof(double?)) return DbType.Double;
                    if (pi.PropertyType == typeof(float)) return DbType.Decimal;    //Float
                    if (pi.PropertyType == typeof(float?)) return DbType.Decimal;    //Float
                    if (pi.PropertyType == typeof(long)) return DbType.Int64;
                    if (pi.PropertyType == typeof(ulong)) return DbType.Int64;    //ULong
                    if (pi.PropertyType == typeof(long?)) return DbType.Int64;
                    if (pi.PropertyType == typeof(byte)) return DbType.Byte;
                    if (pi.PropertyType == typeof(byte?)) return DbType.Byte;
                    if (pi.PropertyType == typeof(byte[])) return DbType.Binary;
                    if (pi.PropertyType == typeof(bool)) return DbType.Boolean;
                    if (pi.PropertyType == typeof(bool?)) return DbType.Boolean;
                    if (pi.PropertyType == typeof(object)) return DbType.Object;    //Variant
                    if (pi.PropertyType == typeof(Guid)) return DbType.String;
                    if (pi.PropertyType == typeof(Guid?)) return DbType.String;
                }
            }

            throw new Exception(String.Format("Tipo do campo não encontrado OU campo não encontrado no objeto, campo: [{0}]", campo));
        }

        /// <summary>
        /// Returns null when no field has that name. A matching field with no DescriptionAttribute
        /// also returns null.
        /// </summary>
        public object GetEnumDescription(Type value, string nomeCampo)
        {
            // The type passed in, not T, is searched. GetFields returns only public fields, and
            // names are compared case-sensitively.
            var fi = value.GetFields();
            foreach (var field in fi)
            {
                if (field.Name == nomeCampo)
                {                
                    var att = Atributo<DescriptionAttribute>(field);
                    return att != null ? att.Description : null;
                }
            }

            return null;
        }

        public static object GetConvertedObject(Type type, object o)
        {
            // Fixing the pt-BR culture means decimal and date text is read with a comma decimal
            // separator and day-first dates. For example, "1,5" with type decimal becomes 1.5m.
            return GetConvertedObject(type, o, new System.Globalization.CultureInfo("pt-BR"));
        }

        /// <summary>
        /// Most branches unbox, so o's runtime type must match exactly. A boxed long asked for as
        /// int throws InvalidCastException, and a null asked for as a non-nullable value type
        /// throws. Only the decimal and DateTime branches convert with Cinfo.
        /// </summary>
        public static object GetCastedObject(Type type, object o, System.Globalization.CultureInfo Cinfo)
        {
            if (type == typeof(string))
                return (string)o;
            if (type == typeof(int))
                return (int)o;
            if (type == typeof(int?))
                return (int?)o;
            if (type == typeof(uint))
                return (uint)o;
            if (type == typeof(long))
                return (long)o;
            if (type == typeof(float))
                return (float)o;
            if (type == typeof(double))
                return (double)o;
            if (type == typeof(decimal))
                return o != null ? Convert.ToDecimal(o, Cinfo) : 0;
            if (type == typeof(char))
                return (char)o;
            if (type == typeof(byte))
                return (byte)o;
            if (type == typeof(bool))
                return (bool)o;
            if (type == typeof(DateTime))
                return Convert.ToDateTime(o, Cinfo);
            if (type == typeof(TimeSpan))
                return (TimeSpan)o;
            if (type.IsEnum)
                return Convert.ToInt32(Enum.Parse(type, o.ToString(), true));
            if (type == typeof(byte[]))
                return o.Equals(DBNull.Value) ? null : o;

            if (type == typeof(long?))
                return (long?)o;
            if (type == typeof(DateTime?))
                return (DateTime?)(o != null ? Convert.ToDateTime(o, Cinfo) : (DateTime?)null);
            if (type == typeof(bool?))
                return (bool?)o;
            if (type == typeof(decimal?))
                return (decimal?)(o != null ? Convert.ToDecimal(o, Cinfo) : (decimal?)null);
            if (type == typeof(char?))
                return (char?)o;

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable <>))
            {
                Type[] enumargs = type.GetGenericArguments();
                if (enumargs.Length > 0)
                {
                    Type ntype = enumargs[0];
                    // For a nullable enum the result is the enum value itself, unlike the
                    // non-nullable branch, which returns an int.
                    if (ntype.BaseType == typeof(Enum))
                    {
                        if (o == null) return null;
                        return Enum.Parse(ntype, o.ToString(), true);
                    }
                }
            }

            // Types not matched above come back as the original object, uncast.
            return o;
        }

        /// <summary>
        /// Unlike GetCastedObject, this converts between types, so a boxed long 5 asked for as int
        /// gives 5, and numeric strings are parsed. Only the decimal and DateTime branches use
        /// Cinfo.
        /// </summary>
        public static object GetConvertedObject(Type type, object o, System.Globalization.CultureInfo Cinfo)
        {
            if (type == typeof(string))
                return Convert.ToString(o);
            if (type == typeof(int))
                return Convert.ToInt32(o);
            if (type == typeof(uint))
                return Convert.ToUInt32(o);
            if (type == typeof(long))
                return Convert.ToInt64(o);
            // Parses o's text with the current thread culture, not Cinfo. A null o throws here.
            if (type == typeof(float))
                return float.Parse( o.ToString() );
            if (type == typeof(double))
                return Convert.ToDouble(o);
            // A null o yields 0m instead of throwing.
            if (type == typeof(decimal))
                return (decimal)(o != null ? Convert.ToDecimal(o, Cinfo) : new decimal(0));
            if (type == typeof(char))
                return Convert.ToChar(o);
            if (type == typeof(byte))
                return Convert.ToByte(o);
            if (type == typeof(bool))
                return Convert.ToBoolean(o);

            if (type.IsEnum)
                return Convert.ToInt32(Enum.Parse(type, o.ToString(), true));

            if (type == typeof(byte[]))
                return o.Equals(DBNull.Value) ? null : o;

            if (type == typeof(DateTime))
                return Convert.ToDateTime(o, Cinfo);

            if (type == typeof(TimeSpan))
                return (TimeSpan)o;

            // Null and database null become null here.
            if (type == typeof(long?))
                return (long?)(o != null && !(o is DBNull) ? Convert.ToInt64(o) : (long?)null);
            if (type == typeof(DateTime?))
                return (DateTime?)(o != null ? Convert.ToDateTime(o, Cinfo) : (DateTime?)null);
            if (type == typeof(bool?))
                return (bool?)(o != null ? Convert.ToBoolean(o) : (bool?)null);
            if (type == typeof(decimal?))
                return (decimal?)(o != null ? Convert.ToDecimal(o, Cinfo) : (decimal?)null);
            if (type == typeof(int?))
                return (int?)(o != null ? Convert.ToInt32(o) : (int?)null);
            if (type == typeof(char?))
                return (char?)(o != null ? Convert.ToChar(o) : (char?)null);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                Type[] enumargs = type.GetGenericArguments();
                if (enumargs.Length > 0)
                {
                    Type ntype = enumargs[0];
                    // Checking the base type against Enum finds nullable enums. These return the
                    // enum value, or null for null or DBNull.
                    if (ntype.BaseType == typeof(Enum))
                    {
                        if (o == null || o is DBNull) return null;
                        return Enum.Parse(ntype, o.ToString(), true);
                    }
                }
            }
            // Unmatched types, including Guid and the other unlisted ones, are returned unchanged.
            return o;
        }

        public object GetDefaultValue(Type type)
        {
            if (type == typeof(DateTime))
                return default(DateTime);
            if (type == typeof(TimeSpan))
                return default(TimeSpan);
            // string gets an empty string rather than null.
            if (type == typeof(string))
                return string.Empty;
            if (type == typeof(int))
                return 0;
            if (type == typeof(uint))
                return 0u;
            if (type == typeof(long))
                return 0L;
            if (type == typeof(float))
                return 0f;
            if (type == typeof(double))
                return 0d;
            if (type == typeof(decimal))
                return (decimal)0;
            if (type == typeof(char))
                return '\0';
            if (type == typeof(byte))
                return (byte)0;
            if (type == typeof(bool))
                return false;
            
            
            // Other types, including nullables, enums and Guid, fall through to null.
            return null;
        }

        public string ClassName
        {
            get
            {
                // Name gives the short type name without the namespace.
                return T.Name;
            }
        }

        public Attribute[] Atributos(Type atribType, bool inherit )
        {
            // Reads attributes on the class itself. The inherit flag decides whether base-class
            // attributes count.
            return (Attribute[])T.GetCustomAttributes(atribType, inherit);
        }

        public E AtributoClasse<E>(bool inherit)
        {
            // Indexing [0] means T must carry at least one E attribute, otherwise
            // IndexOutOfRangeException is thrown. If several match, the first returned is used.
            return (E)T.GetCustomAttributes(typeof(E), inherit)[0];
        }
    }
}
