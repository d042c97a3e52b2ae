/*
 * Fills objects from database rows by matching column names to property names through
 * RefletorDinamico and writing converted values by reflection. The generic overload resolves every
 * column on each call. The overloads taking an object cache the column-to-property map in instance
 * fields and reuse it on later calls. With hasClassName set, only columns prefixed with the
 * object's type name and a dot are mapped, so one row holding columns for several types can fill
 * one object of each type in turn. The last overload copies same-named properties between two
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using Pridemex.Framework.Base.Util;

namespace Pridemex.Framework.Base.Data.QueryBuilder
{
    public class Populador : IPopulador
    {
        #region Atributos
        /// <summary>
        /// Column names by ordinal; a slot stays null while its column has not been mapped for any
        /// type seen so far.
        /// </summary>
        private string[] campos = null;
        private string startMask = null;
        /// <summary>
        /// Resolved property per column ordinal, parallel to campos; a null slot marks a column
        /// still unmapped, which is what makes a call with another type remap from that slot.
        /// </summary>
        private PropertyInfo[] pis = null;
        private string nomePropriedade = null;
        /// <summary>
        /// Culture passed to RefletorDinamico.GetConvertedObject by the cached overloads; the
        /// generic overload passes none.
        /// </summary>
        private readonly CultureInfo ci = new CultureInfo("pt-BR");
        private object objvalue;
        /// <summary>
        /// Type of the object filled by the last cached call; a call with the same type skips
        /// remapping entirely.
        /// </summary>
        private Type previousType = null;

        #endregion

        #region Methods
        #region IPopulador Members

        /// <summary>
        /// Popula um objeto populavel
        /// </summary>
        /// <typeparam name="T">Tipo do objeto</typeparam>
        /// <param name="dr">Reader do objeto</param>
        /// <returns>objeto tipado</returns>
        public T Popular<T>(IDataReader dr) where T : new()
        {

            // Builds a fresh name list on each call, so this overload keeps no state and fills the
            // reader's current row; the local campos hides the field.
            var rd = new RefletorDinamico(typeof(T));
            List<string> campos = new List<string>();
            string campo;

            // Each schema row describes one result column, and its first item is taken as the
            // column name.
            foreach (DataRow dri in dr.GetSchemaTable().Rows)
            {
                campo = dri.ItemArray[0].ToString();
                campos.Add(campo);
            }

            T obj = new T();
            object value;
            PropertyInfo pi;
            foreach (string nomeCampo in campos)
            {
                // DBNull becomes null and is skipped, so the property keeps whatever value T's
                // constructor gave it.
                value = dr[nomeCampo] == DBNull.Value ? null : dr[nomeCampo];
                if (value != null)
                {
                    // Columns with no matching property are ignored.
                    pi = rd.Propriedade(nomeCampo);
                    if (pi != null)
                    {
                        pi.SetValue(obj, RefletorDinamico.GetConvertedObject(pi.PropertyType, value), null);
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Popula um objeto populavel
        /// </summary>
        /// <param name="obj">Tipo do objeto</param>
        /// <param name="dr">Reader do objeto</param>
        public void Popular(object obj, IDataReader dr)
        {
            this.Popular(obj, dr, false);
        }

        /// <summary>
        /// Popula um objeto populavel
        /// </summary>
        /// <param name="obj">Tipo do objeto</param>
        /// <param name="dr">Reader do objeto</param>
        /// <param name="hasClassName">Define se a classe é parametrizada.</param>
        public void Popular(object obj, IDataReader dr, bool hasClassName)
        {
            int cidx = dr.GetSchemaTable().Rows.Count;
            int initIndex = 0;

            bool preencher = pis == null;

            Type currentType = obj.GetType();

            // A new type reuses the cache but resumes at the first unmapped slot. For example, if
            // Pedido mapped columns 0-2 of a row whose columns 3-4 are Cliente.*, passing a
            // Cliente remaps starting at index 3.
            if (previousType != currentType)
            {
                if (pis != null)
                {
                    for (int i = 0; i < pis.Length; i++)
                    {
                        if (pis[i] == null)
                        {
                            preencher = true;
                            initIndex = i;
                            break;
                        }
                    }
                }
            }

            if (preencher)
            {
                startMask = hasClassName ? string.Format("{0}.", currentType.Name) : null;

                if (campos == null)
                {
                    // The arrays are created once, sized by the first call's column count, so
                    // every later call on this instance is expected to see the same column layout.
                    campos = new string[cidx];
                    pis = new PropertyInfo[cidx];
                }

                RefletorDinamico rd = null;
                string[] props = new string[cidx];

                for (int i = initIndex; i < cidx; i++)
                {
                    if (pis[i] == null)
                    {
                        string rsCampo = dr.GetSchemaTable().Rows[i].ItemArray[0].ToString();
                        // Searches only earlier ordinals filled in this pass, case-insensitively,
                        // so when two columns share a name only the first one is mapped.
                        int nomePropriedadeRepetida = Array.IndexOf<string>(props, rsCampo.ToLower(), 0, i);

                        // With hasClassName, a column qualifies only if it starts with, for
                        // example, "Pedido." for a Pedido object; without it every column
                        // qualifies.
                        if (nomePropriedadeRepetida < 0 && (!hasClassName || rsCampo.StartsWith(startMask)))
                        {
                            if (rd == null)
                            {
                                rd = new RefletorDinamico(currentType);
                            }

                            campos[i] = rsCampo;
                            // Strips the type prefix, so "Pedido.Numero" looks up the property
                            // Numero.
                            nomePropriedade = startMask != null ? campos[i].Replace(startMask, "") : campos[i];
                            pis[i] = rd.Propriedade(nomePropriedade);
                            props[i] = rsCampo.ToLower();
                        }
                    }
                }
            }

            for (int i = 0; i < campos.Length; i++)
            {
                // Only properties resolved through the current object's type are written; slots
                // mapped for another type in the same row are passed over.
                if (pis[i] != null && pis[i].ReflectedType == currentType)
                {
                    objvalue = dr[i] == DBNull.Value ? null : dr[i];
                    if (objvalue != null)
                    {
                        pis[i].SetValue(obj, RefletorDinamico.GetConvertedObject(pis[i].PropertyType, objvalue, ci), null);
                    }
                }
            }
            // Remembered so that the next call with the same type skips the remapping check.
            previousType = currentType;
        }

        /// <summary>
        /// Popula um objeto populavel
        /// </summary>
        /// <param name="obj">Tipo do objeto</param>
        /// <param name="dr">Reader do objeto</param>
        /// <param name="hasClassName">Define se a classe é parametrizada.</param>
        public void Popular(object obj, DataRow dr, bool hasClassName)
        {
            // Uses the same mapping and caching as the reader overload but reads names from the
            // row's table columns; both overloads share the cached fields, so one instance should
            // stay with one column layout.
            int cidx = dr.Table.Columns.Count;
            int initIndex = 0;

            bool preencher = pis == null;

            Type currentType = obj.GetType();

            if (previousType != currentType)
            {
                if (pis != null)
                {
                    for (int i = 0; i < pis.Length; i++)
                    {
                        if (pis[i] == null)
                        {
                            preencher = true;
                            initIndex = i;
                            break;
                        }
                    }
                }
            }

            if (preencher)
            {
                startMask = hasClassName ? string.Format("{0}.", currentType.Name) : null;

                if (campos == null)
                {
                    campos = new string[cidx];
                    pis = new PropertyInfo[cidx];
                }

                RefletorDinamico rd = null;
                string[] props = new string[cidx];

                for (int i = initIndex; i < cidx; i++)
                {
                    if (pis[i] == null)
                    {
                        string rsCampo = dr.Table.Columns[i].ColumnName.ToString();
                        int nomePropriedadeRepetida = Array.IndexOf<string>(props, rsCampo.ToLower(), 0, i);

                        if (nomePropriedadeRepetida < 0 && (!hasClassName || rsCampo.StartsWith(startMask)))
                        {
                            if (rd == null)
                            {
                                rd = new RefletorDinamico(currentType);
                            }

                            campos[i] = rsCampo;
                            nomePropriedade = startMask != null ? campos[i].Replace(startMask, "") : campos[i];
                            pis[i] = rd.Propriedade(nomePropriedade);
                            props[i] = rsCampo.ToLower();
                        }
                    }
                }
            }

            for (int i = 0; i < campos.Length; i++)
            {
                if (pis[i] != null && pis[i].ReflectedType == currentType)
                {
                    objvalue = dr[i] == DBNull.Value ? null : dr[i];
                    if (objvalue != null)
                    {
                        pis[i].SetValue(obj, RefletorDinamico.GetConvertedObject(pis[i].PropertyType, objvalue, ci), null);
                    }
                }
            }
            previousType = currentType;
        }

        /// <summary>
        /// Popula um objeto populavel
        /// </summary>
        /// <param name="_ClassTableO">Tipo do objeto</param>
        /// <param name="_ClassTableD">Reader do objeto</param>
        public void Popular(object _ClassTableO, object _ClassTableD)
        {
            // Iterates the destination's public instance properties and reads each one from the
            // origin by name.
            Type _ClasseTableDest = _ClassTableD.GetType();
            PropertyInfo[] _PropInfoDest = _ClasseTableDest.GetProperties();

            Type _ClasseTableOrig = _ClassTableO.GetType();

            foreach (PropertyInfo propriedade in _PropInfoDest)
            {
                try
                {
                    // The name match ignores case, so an origin Nome fills a destination NOME.
                    PropertyInfo pi = _ClasseTableOrig.GetProperty(propriedade.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
                    if (pi != null)
                    {
                        var valor = pi.GetValue(_ClassTableO, null);
                        // Destinations without a public setter are left unchanged; any exception
                        // for a property, such as a type mismatch in SetValue, is swallowed and
                        // the loop moves on.
                        if (propriedade.GetSetMethod() != null)
                            propriedade.SetValue(_ClassTableD, valor, null);
                    }
                }
                catch { }
            }
        }

        #endregion
        #endregion
    }
}
