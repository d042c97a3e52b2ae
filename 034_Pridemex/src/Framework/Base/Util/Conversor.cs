/*
 * Reflection helpers that move values between objects, collections and ADO.NET rows. One group
 * joins property values into delimited strings. Another (DePara) creates one new object per source
 * item and copies named properties into it. The Popular overloads fill objects from the current
 * IDataReader row or a DataRow by matching column names to property names. Property lookup goes
 * through RefletorDinamico and value conversion through RefletorDinamico.GetConvertedObject. A
 * class-typed property other than string or byte[] receives a new instance holding only its key,
 * built by PopularObjetoRico. The helpers that take an IEnumerable return null when it is null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Pridemex.Framework.Base.Util
{
    public static class Conversor
    {
        /// <summary>
        /// Retorna os valores das palavras da coleção.
        /// </summary>
        /// <param name="collection">Coleção</param>
        /// <param name="separador">Valor utilizado para saparar a Lista</param>
        /// <returns>Palavras concatenadas</returns>
        public static string PropriedadeAsString(System.Collections.IEnumerable collection, string nomeProprieade, string separador)
        {
            if (collection == null) return null;
            var sb = new StringBuilder();
            RefletorDinamico rd;
            foreach (var item in collection)
            {
                rd = new RefletorDinamico(item.GetType());
                // An empty property name appends the item itself, through its ToString.
                if (nomeProprieade != string.Empty)
                {
                    sb.Append(rd.Propriedade(nomeProprieade).GetValue(item, null));
                }
                else
                {
                    sb.Append(item);
                }
                sb.Append(separador);
            }
            // Cuts the trailing separator: items a and b with ", " build "a, b, " and return "a,
            // b". An empty collection gives an empty string rather than null.
            return sb.Length > 0 ? sb.Remove(sb.Length - separador.Length, separador.Length).ToString() : string.Empty;
        }

        /// <summary>
        /// Same joining as the first overload, but values for which pred returns true are wrapped
        /// in prefixo and sufixo; with a string test and a quote for both, a and b become 'a','b'.
        /// Unlike the first overload, a missing property raises ArgumentException naming it.
        /// </summary>
        public static string PropriedadeAsString(System.Collections.IEnumerable collection, string nomeProprieade, string separador, Predicate<object> pred, string prefixo, string sufixo)
        {
            if (collection == null) return null;
            var sb = new StringBuilder();
            RefletorDinamico rd;
            System.Reflection.PropertyInfo pr;
            object ob;
            bool b;
            foreach (var item in collection)
            {
                rd = new RefletorDinamico(item.GetType());

                if (nomeProprieade != string.Empty)
                {
                    pr = rd.Propriedade(nomeProprieade);
                    if (pr == null)
                        throw new ArgumentException(string.Format("Coleção passada como parametro não contem a propriedade de nome {0}", nomeProprieade));
                    ob = pr.GetValue(item, null);
                }
                else
                {
                    ob = item;
                }

                // pred receives the raw value, which may be null when the property holds null.
                b = pred(ob);

                if (b)
                    sb.Append(prefixo);

                sb.Append(ob);

                if (b)
                    sb.Append(sufixo);

                sb.Append(separador);
            }
            return sb.Length > 0 ? sb.Remove(sb.Length - separador.Length, separador.Length).ToString() : string.Empty;
        }

        /// <summary>
        /// Retorna os valores das palavras da DataTable.
        /// </summary>
        /// <param name="dataTable">Tabela</param>
        /// <param name="nomeColuna">Coluna</param>
        /// <param name="separador">Valor utilizado para saparar a Lista</param>
        /// <returns>Palavras concatenadas</returns>
        public static string ColunaAsString(DataTable dataTable, string nomeColuna, string separador)
        {
            // An empty table returns null, whereas rows that are all skipped give an empty string.
            if (dataTable.Rows.Count <= 0)
                return null;

            var sb = new StringBuilder();

            foreach (DataRow item in dataTable.Rows)
            {
                // Only values that are exactly an empty string are skipped. A non-string value,
                // including DBNull, passes this test because as string yields null, and it is
                // appended through its text form.
                if ((item[nomeColuna] as string) != string.Empty)
                {
                    sb.Append(item[nomeColuna] + separador);
                }
            }
            return sb.Length > 0 ? sb.Remove(sb.Length - separador.Length, separador.Length).ToString() : string.Empty;

        }

        /// <summary>
        /// Retorna a coleção com os valores das propriedades
        /// </summary>
        /// <typeparam name="T">Tipo da Propriedade</typeparam>
        /// <param name="collection">Coleção de Entrada</param>
        /// <param name="nomeProprieade">Propriedade</param>
        /// <returns>Coleção</returns>
        public static List<T> PropriedadeAs<T>(System.Collections.IEnumerable collection, string nomeProprieade)
        {
            if (collection == null) return null;
            var col = new List<T>();

            RefletorDinamico rd;
            foreach (var item in collection)
            {
                // The property is looked up on each item's own type and its value converted to T.
                rd = new RefletorDinamico(item.GetType());

                col.Add((T)RefletorDinamico.GetConvertedObject(typeof(T), rd.Propriedade(nomeProprieade).GetValue(item, null)));
            }
            return col;
        }

        /// <summary>
        /// For each source item a fresh T is created, and one property value is copied from
        /// propOrigem to propDestino after conversion to the destination property's type.
        /// </summary>
        public static List<T> DePara<T>(System.Collections.IEnumerable colOrigem, string propOrigem, string propDestino)
            where T : new()
        {
            if (colOrigem == null) return null;
            var col = new List<T>();
            T t;
            RefletorDinamico rdO, rdD;
            System.Reflection.PropertyInfo prO, prD;
            object valP;
            foreach (var item in colOrigem)
            {
                T t2;
                t2 = default(T);
                // default(T) is null only for reference types, so those are created with
                // Activator.CreateInstance, while value types start from their default value.
                t = t2 == null ? Activator.CreateInstance<T>() : default(T);
                rdO = new RefletorDinamico(item.GetType());
                prO = rdO.Propriedade(propOrigem, false);
                valP = prO.GetValue(item, null);

                rdD = new RefletorDinamico(typeof(T));
                prD = rdD.Propriedade(propDestino, false);
                prD.SetValue(t, RefletorDinamico.GetConvertedObject(prD.PropertyType, valP), null);
                col.Add(t);
            }
            return col;
        }

        /// <summary>
        /// Here the source item itself is the value, so a list of numbers with propDestino Id
        /// yields one T per number with Id set.
        /// </summary>
        public static List<T> DePara<T>(System.Collections.IEnumerable colOrigem, string propDestino)
            where T : new()
        {
            if (colOrigem == null) return null;
            var col = new List<T>();
            T t;
            RefletorDinamico rdD;
            System.Reflection.PropertyInfo prD;
            foreach (var item in colOrigem)
            {
                T t2;
                t2 = default(T);
                t = t2 == null ? Activator.CreateInstance<T>() : default(T);
                rdD = new RefletorDinamico(typeof(T));
                prD = rdD.Propriedade(propDestino, false);
                prD.SetValue(t, RefletorDinamico.GetConvertedObject(prD.PropertyType, item), null);
                col.Add(t);
            }
            return col;
        }
        /// <summary>
        /// Splits a string property and assigns the parts in order to the destination names. For
        /// example, value 7;abc with separator ';' and destinations Id and Nome gives Id 7 and Nome
        /// abc. The property value must be a non-null string, and propDestino must have at least as
        /// many names as there are parts.
        /// </summary>
        public static List<T> DePara<T>(System.Collections.IEnumerable colOrigem, string propOrigem, char separator, params string[] propDestino)
            where T : new()
        {
            if (colOrigem == null) return null;
            var col = new List<T>();
            T t;
            RefletorDinamico rdO;
            System.Reflection.PropertyInfo prO;
            string valP;
            foreach (var item in colOrigem)
            {
                T t2;
                t2 = default(T);
                t = t2 == null ? Activator.CreateInstance<T>() : default(T);

                rdO = new RefletorDinamico(item.GetType());
                prO = rdO.Propriedade(propOrigem, false);
                valP = prO.GetValue(item, null) as string;
                var source = valP.Split(new char[] { separator });
                for (int i = 0; i < source.Length; i++)
                {
                    var rdD = new RefletorDinamico(typeof(T));
                    var prD = rdD.Propriedade(propDestino[i], false);
                    prD.SetValue(t, RefletorDinamico.GetConvertedObject(prD.PropertyType, source[i]), null);
                }
                col.Add(t);
            }
            return col;
        }

        /// <summary>
        /// Pairs the two arrays by index, copying propOrigem[i] into propDestino[i]; propDestino
        /// must be at least as long as propOrigem.
        /// </summary>
        public static List<T> DePara<T>(System.Collections.IEnumerable colOrigem, string[] propOrigem, string[] propDestino)
            where T : new()
        {
            if (colOrigem == null) return null;
            var col = new List<T>();
            T t;
            object valP;
            foreach (var item in colOrigem)
            {
                T t2;
                t2 = default(T);
                t = t2 == null ? Activator.CreateInstance<T>() : default(T);
                for (int i = 0; i < propOrigem.Length; i++)
                {
                    var rdO = new RefletorDinamico(item.GetType());
                    var prO = rdO.Propriedade(propOrigem[i], false);
                    valP = prO.GetValue(item, null);
                    var rdD = new RefletorDinamico(typeof(T));
                    var prD = rdD.Propriedade(propDestino[i], false);
                    prD.SetValue(t, RefletorDinamico.GetConvertedObject(prD.PropertyType, valP), null);
                }
                col.Add(t);
            }
            return col;
        }


        /// <summary>                                                                    
        /// Retorna a coleção com as propriedades distintas
        /// </summary>
        /// <typeparam name="T">Tipo da Propriedade</typeparam>
        /// <param name="colOrigem">Coleção de Entrada</param>
        /// <param name="prop">Propriedade</param>
        /// <returns>Coleção</returns>
        public static List<T> PropDistinta<T>(System.Collections.IEnumerable colOrigem, string prop)
        {
            if (colOrigem == null) return null;
            var col = new List<T>();

            RefletorDinamico rd;
            T propCol;
            foreach (var item in colOrigem)
            {
                rd = new RefletorDinamico(item.GetType());
                propCol = (T)RefletorDinamico.GetConvertedObject(typeof(T), rd.Propriedade(prop).GetValue(item, null));
                // Contains uses default equality and scans the list, so values keep the order of
                // their first occurrence, and each item costs a pass over what was kept.
                if (!col.Contains(propCol))
                {
                    col.Add(propCol);
                }
            }
            return col;
        }

        /// <summary>
        /// Reads the current row of an already positioned reader. Column names come from the schema
        /// table, and each non-null column is written to the property of the same name. Columns
        /// without a matching property are ignored. Any failure is rethrown as ApplicationException
        /// naming the model type, with the original exception inside.
        /// </summary>
        public static T Popular<T>(IDataReader dr) where T : new()
        {
            RefletorDinamico rd;
            List<string> listColum;
            T t;
            object valor;
            System.Reflection.PropertyInfo pi;
            StringBuilder msg;
            try
            {
                rd = new RefletorDinamico(typeof(T));
                listColum = new List<string>();

                var dtFields = dr.GetSchemaTable();
                foreach (DataRow i in dtFields.Rows)
                {
                    // Takes the first field of each schema-table row as the column name.
                    var fieldName = i.ItemArray[0].ToString();
                    listColum.Add(fieldName);
                }
                T t2;
                t2 = default(T);
                t = t2 == null ? Activator.CreateInstance<T>() : default(T);

                foreach (string item in listColum)
                {
                    // DBNull becomes null and is skipped, so null columns leave the property at
                    // the value set by T's constructor.
                    valor = dr[item] == DBNull.Value ? null : dr[item];
                    if (valor != null)
                    {
                        pi = rd.Propriedade(item, true);
                        if (pi != null)
                        {
                            // IsClass is true for string and arrays too; VerificarClassCustom
                            // excludes string and byte[] so those are converted directly instead
                            // of being built as objects.
                            if (pi.PropertyType.IsClass)
                            {
                                if (VerificarClassCustom(pi.PropertyType))
                                {
                                    var type = pi.PropertyType;
                                    valor = PopularObjetoRico(valor, type, item);
                                }
                            }
                            pi.SetValue(t, RefletorDinamico.GetConvertedObject(pi.PropertyType, valor), null);
                        }
                    }
                }
                return t;
            }
            catch (Exception ex)
            {
                msg = new StringBuilder();
                msg.Append("Erro ao refletir o valor na propriedade,");
                msg.Append("Classe Modelo " + typeof(T).FullName + ".");
                throw new ApplicationException(msg.ToString(), ex);
            }
        }

        /// <summary>
        /// Uses the object's type name as the column prefix, so for type Cliente only columns named
        /// Cliente.something are read.
        /// </summary>
        public static T Popular<T>(object obj, IDataReader dr) where T : new()
        {
            if (obj == null)
            {
                T t2;
                t2 = default(T);
                var rd2 = t2 == null ? Activator.CreateInstance<T>() : default(T);
                obj = rd2;
            }
            var name = obj.GetType().Name;
            return Popular<T>(obj, name, dr);
        }

        /// <summary>
        /// Fills an existing object, or a new T when obj is null, from columns whose names start
        /// with nomeObj followed by a dot. The prefix is removed to get the property name, so
        /// Cliente.Nome sets Nome. Columns with no matching property are ignored.
        /// </summary>
        public static T Popular<T>(object obj, string nomeObj, IDataReader dr)
            where T : new()
        {
            System.Reflection.PropertyInfo pi;
            object valor;
            if (obj == null)
            {
                T varValue;
                varValue = default(T);
                var rd2 = varValue == null ? Activator.CreateInstance<T>() : default(T);
                obj = rd2;
            }
            var rdD = new RefletorDinamico(obj.GetType());
            var listColum = new List<string>();

            var dtFields = dr.GetSchemaTable();
            foreach (DataRow i in dtFields.Rows)
            {
                var fieldName = i.ItemArray[0].ToString();
                if (fieldName.StartsWith(nomeObj + "."))
                    listColum.Add(fieldName);
            }
            foreach (string item in listColum)
            {
                var campoSql = item;
                // Replace removes every occurrence of the prefix, not just the leading one.
                var campoObj = campoSql.Replace(nomeObj + ".", "");
                valor = dr[campoSql] == DBNull.Value ? null : dr[campoSql];
                if (valor != null)
                {
                    pi = null;
                    if (campoSql == nomeObj + "Id")
                        pi = rdD.Propriedade("Id", false);
                    else if (campoSql.ToLower().StartsWith(nomeObj.ToLower() + "."))
                        pi = rdD.Propriedade(campoObj, false);
                    if (pi != null)
                        pi.SetValue(obj, RefletorDinamico.GetConvertedObject(pi.PropertyType, valor), null);
                }
            }
            // obj must be a T, or this cast throws InvalidCastException.
            return (T)obj;
        }

        public static T Popular<T>(DataRow dr) where T : new()
        {
            // Defaults conversion to the pt-BR culture, which affects how text such as numbers and
            // dates is parsed.
            return Popular<T>(dr, new System.Globalization.CultureInfo("pt-BR"));
        }
        /// <summary>
        /// DataRow counterpart of the reader version: it maps every column of the row's table by
        /// name and passes Cinfo to the conversion.
        /// </summary>
        public static T Popular<T>(DataRow dr, System.Globalization.CultureInfo Cinfo) where T : new()
        {
            RefletorDinamico rd;
            List<string> listColum;
            T t;
            object valor;
            System.Reflection.PropertyInfo pi;
            StringBuilder msg;

            try
            {
                rd = new RefletorDinamico(typeof(T));
                listColum = new List<string>();

                foreach (DataColumn item in dr.Table.Columns)
                {
                    var fieldName = item.ColumnName;
                    listColum.Add(fieldName);
                }
                T t2;
                t2 = default(T);
                t = t2 == null ? Activator.CreateInstance<T>() : default(T);

                foreach (string item in listColum)
                {
                    valor = dr[item] == DBNull.Value ? null : dr[item];
                    if (valor != null)
                    {
                        pi = rd.Propriedade(item, true);
                        if (pi != null)
                        {
                            if (pi.PropertyType.IsClass)
                            {
                                if (VerificarClassCustom(pi.PropertyType))
                                {
                                    var type = pi.PropertyType;
                                    valor = PopularObjetoRico(valor, type, item);
                                }
                            }
                            // Byte array properties decode Base64 text when the column holds a string.
                            if (pi.PropertyType == typeof(byte[]) && valor is string)
                                valor = Convert.FromBase64String(valor.ToString());
                            pi.SetValue(t, RefletorDinamico.GetConvertedObject(pi.PropertyType, valor, Cinfo), null);
                        }
                    }
                }
                return t;
            }
            catch (Exception ex)
            {
                msg = new StringBuilder();
                msg.Append("Erro ao refletir o valor na propriedade,");
                msg.Append(string.Format("Classe Modelo {0}.", typeof(T).FullName));
                throw new ApplicationException(msg.ToString(), ex);
            }
        }


        /// <summary>
        /// Columns are selected when they start with the type name, without requiring a dot. For
        /// type Cliente, ClienteId is mapped to Id and Cliente.Nome to Nome. Other names sharing
        /// the prefix, such as ClienteCodigo, are looked up unchanged.
        /// </summary>
        public static T Popular<T>(object obj, DataRow dr) where T : new()
        {
            if (obj == null)
            {
                T t2;
                t2 = default(T);
                var rd2 = t2 == null ? Activator.CreateInstance<T>() : default(T);
                obj = rd2;
            }
            var rdD = new RefletorDinamico(obj.GetType());
            var listColum = new List<string>();
            foreach (DataColumn item in dr.Table.Columns)
            {
                var fieldName = item.ColumnName;
                if (fieldName.StartsWith(obj.GetType().Name))
                    listColum.Add(fieldName);
            }
            foreach (string item in listColum)
            {
                var campoSql = item;
                var campoObj = (campoSql.Replace(obj.GetType().Name + ".", ""));
                var valor = dr[campoSql] == DBNull.Value ? null : dr[campoSql];
                if (valor != null)
                {
                    System.Reflection.PropertyInfo pi = null;
                    if (campoSql == obj.GetType().Name + "Id")
                    {
                        pi = rdD.Propriedade("Id", false);
                    }
                    else
                    {
                        pi = rdD.Propriedade(campoObj, false);
                    }
                    if (pi != null)
                    {
                        pi.SetValue(obj, RefletorDinamico.GetConvertedObject(pi.PropertyType, valor), null);
                    }
                }
            }
            return (T)obj;
        }

        /// <summary>
        /// Returns true for every type except string, byte and byte[]; callers treat true as a
        /// related entity to be built by PopularObjetoRico.
        /// </summary>
        private static bool VerificarClassCustom(Type type)
        {
            bool t1 = true;
            if (type == typeof(string))
                t1 = false;
            else if (type == typeof(byte))
                t1 = false;
            else if (type == typeof(byte[]))
                t1 = false;
            return t1;
        }
        /// <summary>
        /// Builds an instance of the property's type through its public parameterless constructor,
        /// which Activator.CreateInstance requires. It sets the property named like the column, or
        /// else Id, to the column value. For example, column Cliente with value 7 on a type with
        /// only Id gives an object whose Id is 7.
        /// </summary>
        private static object PopularObjetoRico(object objvalue, System.Type tipoRico, string nomeCampo)
        {
            var newex = new RefletorDinamico(tipoRico);
            object newObj = Activator.CreateInstance(tipoRico);
            var piId = newex.Propriedade(nomeCampo, true) ?? newex.Propriedade("Id", true);
            if (piId != null)
            {
                piId.SetValue(newObj, RefletorDinamico.GetConvertedObject(piId.PropertyType, objvalue), null);
            }
            return newObj;
        }
    }
}
