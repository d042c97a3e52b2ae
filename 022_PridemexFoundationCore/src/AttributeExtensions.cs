/*
 * Reads metadata attributes through reflection from enum members and from objects. Each enum
 * method finds the member's field by the value's ToString name and reads one attribute from it.
 * When the field or the attribute is missing, it falls back to a default. GetTableName reads a
 * TableAttribute from an object and otherwise uses the object's runtime type name.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.NewFramework;

namespace Pridemex.Foundation.Core
{
    public static class AttributeExtensions
    {
        public static int GetCodigo(this Enum value)
        {
            return value.GetCodigo<int>();
        }

        /// <summary>
        /// When no field matches the ToString name, as for a combined flags value, result stays
        /// null before ConvertTo. When the field has no CodigoAttribute, GetLongValue of the value
        /// is used instead.
        /// </summary>
        public static T GetCodigo<T>(this Enum value)
        {
            object result = null;

            var fieldInfo = value.GetType().GetField(value.ToString());

            if (fieldInfo.IsNotNull())
            {
                var att = fieldInfo.GetAttribute<CodigoAttribute>();

                if (att.IsNotNull())
                {
                    result = att.Codigo;
                }
                else
                {
                    result = value.GetLongValue();
                }
            }

            return result.ConvertTo<T>();
        }

        /// <summary>
        /// Returns string.Empty, not null, when the field or its SiglaAttribute is missing;
        /// GetMascara follows the same rule with MascaraAttribute.Formato.
        /// </summary>
        public static string GetSigla(this Enum value)
        {
            string result = string.Empty;

            var fieldInfo = value.GetType().GetField(value.ToString());

            if (fieldInfo.IsNotNull())
            {
                var att = fieldInfo.GetAttribute<SiglaAttribute>();

                if (att.IsNotNull())
                {
                    result = att.Sigla;
                }
            }

            return result;
        }

        public static string GetMascara(this Enum value)
        {
            string result = string.Empty;

            var fieldInfo = value.GetType().GetField(value.ToString());

            if (fieldInfo.IsNotNull())
            {
                var att = fieldInfo.GetAttribute<MascaraAttribute>();

                if (att.IsNotNull())
                {
                    result = att.Formato;
                }
            }

            return result;
        }

        /// <summary>
        /// A null value gives string.Empty; a missing attribute, or one whose Name IsEmpty, falls
        /// back to the runtime type name.
        /// </summary>
        public static string GetTableName(this object value)
        {
            string result = string.Empty;

            if (value.IsNotNull())
            {
                var attr = value.GetAttribute<TableAttribute>();

                if (attr.IsNotNull())
                {
                    result = attr.Name;
                }

                if (result.IsEmpty())
                {
                    result = value.GetType().Name;
                }
            }

            return result;
        }
    }
}
