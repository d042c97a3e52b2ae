using Pridemex.NewFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pridemex.Foundation.Core
{
    public static class MaskHelper
    {
        #region Format

        public static string FormatTo(this object value, string format)
        {
            return Format(format, value);
        }

        public static string FormatTo(this object value, string format, EnumFormatDirection direction)
        {
            return Format(format, value, direction);
        }

        public static string Format(string format, object value, int index = -1)
        {
            return Format(format, value, EnumFormatDirection.LeftToRight, index);
        }

        public static string Format(string format, object value, EnumFormatDirection direction, int index = -1)
        {
            //Make sure the format provided is a metaformat
            //To do this just wrap it with {0: }
            string metaformat = "{0:" + format + "}";

            //Note: string.Format will internally call the Format(IFormatProvider, format, object)
            //where format = metaformat, object = value, IFormatProvider = new MaskFormatter
            return string.Format(new MaskFormatter(direction, index), metaformat, value);
        }

        public static string Format<TItem>(this IMask<TItem> mask, object value, int index = -1)
            where TItem : IMaskItem
        {
            string metaformat = GetFormat<TItem>(mask);

            return Format(metaformat, value, index);
        }

        public static string Format<TItem>(this IMask<TItem> mask, object value, EnumFormatDirection direction, int index = -1)
            where TItem : IMaskItem
        {
            string metaformat = GetFormat<TItem>(mask);

            return Format(metaformat, value, direction, index);
        }

        public static string Format<TItem>(this IEnumerable<TItem> items, object value, int index = -1)
            where TItem : IMaskItem
        {
            string metaformat = GetFormat<TItem>(items);

            return Format(metaformat, value, index);
        }

        public static string Format<TItem>(this IEnumerable<TItem> items, object value, EnumFormatDirection direction, int index = -1)
            where TItem : IMaskItem
        {
            string metaformat = GetFormat<TItem>(items);

            return Format(metaformat, value, direction, index);
        }

        public static string Format(string format, IEnumerable<string> values, int index = -1)
        {
            UMask mask = GetMask(format);

            return Format<UMaskItem>(mask, values, index);
        }

        public static string Format<TItem>(this IMask<TItem> mask, IEnumerable<string> values, int index = -1)
            where TItem : IMaskItem
        {
            return Format<TItem>(mask.Itens, values, index);
        }

        public static string Format<TItem>(this IEnumerable<TItem> items, IEnumerable<string> values, int index = -1)
            where TItem : IMaskItem
        {
            //Variável do valor formatado resultante
            var result = string.Empty;

            //Ordenação dos itens da máscara
            var _items = items.OrderBy(x => x.Index);

            //Definindo o índice máximo
            var maxIndex = (index > -1) ? index : _items.Count();

            //Looping para formatar os valores conforme a máscara
            for (int i = 0; i < maxIndex; i++)
            {
                //Item na máscara
                var item = _items.ElementAtOrDefault(i, Reflector.CreateInstance<TItem>());

                //Valor
                var value = values.ElementAtOrDefault(i).AsString();

                //Formatação do valor
                var formatedValue = FormatValue(item.Formato, value);

                //Concatenação do valor e do separador
                result += formatedValue + item.Separador;
            }

            return result;
        }

        public static string Format<TItem>(this IMaskValue<TItem> mask, int index = -1)
            where TItem : IMaskValueItem
        {
            return Format(mask.Itens, index);
        }

        public static string Format<TItem>(this IEnumerable<TItem> items, int index = -1)
            where TItem : IMaskValueItem
        {
            //Variável do valor formatado resultante
            var result = string.Empty;

            //Ordenação dos itens da máscara
            var _items = items.OrderBy(x => x.Index).ToList();

            //Definindo o índice máximo
            var maxIndex = (index > -1) ? index : _items.Count();

            //Looping para formatar os valores conforme a máscara
            for (int i = 0; i < maxIndex; i++)
            {
                //Item na máscara
                var item = _items.ElementAtOrDefault(i, Reflector.CreateInstance<TItem>());

                //Verifica se é o último item
                bool isLast = (i == maxIndex - 1);

                //Formatação do valor
                var formatedValue = FormatValue(item.Formato, item.Valor);

                //Concatenação do valor e do separador
                result += isLast ? formatedValue : formatedValue + item.Separador;
            }

            return result;
        }

        public static string FormatWith(string format, params object[] args)
        {
            return Format(format, args.ConvertAllTo<string>());
        }

        public static string FormatWith<TItem>(this IMask<TItem> mask, params object[] args)
            where TItem : IMaskItem
        {
            return Format(mask, args.ConvertAllTo<string>());
        }

        #endregion Format

        #region GetFormat

        public static string GetFormat(string formatedValue)
        {
            string metaFormat = string.Empty;

            //Converte o valor em um conjunto de chars
            var chars = formatedValue.ToArray();

            //Checa se a char anterior é escape
            bool isEscape = false;

            //Percorre cada caractere para efetuar o replace da formatação
            for (int i = 0; i < chars.Length; i++)
            {
                //Caractere de controle
                var item = chars.ElementAtOrDefault(i).AsString();

                //Obtém o tipo de formatador da string, baseado no seu valor
                var type = GetFormatterTypeByValue(item);

                //Concatena
                metaFormat += isEscape ? item : GetFormat(type, item);

                //Define se a char será ignorada
                isEscape = type == EnumMaskFormatterType.Quotation;
            }

            return metaFormat;
        }

        public static string GetFormat<TItem>(this IMask<TItem> mask, int index = -1)
            where TItem : IMaskItem
        {
            return GetFormat<TItem>(mask.Itens, index);
        }

        public static string GetFormat<TItem>(this IEnumerable<TItem> items, int index = -1)
            where TItem : IMaskItem
        {
            //Variável da máscara resultante
            var result = string.Empty;

            //Ordenação dos itens da máscara
            var _items = items.OrderBy(x => x.Index).ToList();

            //Definindo o índice máximo
            var maxIndex = (index > -1) ? index : _items.Count();

            //Looping para montar a máscara
            for (int i = 0; i < maxIndex; i++)
            {
                var item = _items.ElementAtOrDefault(i, Reflector.CreateInstance<TItem>());

                bool isLast = (i == maxIndex - 1);

                // The separator is left off the last item, so with index = 2 the result ends at
                // the second format and not at its separator.
                result += isLast ? item.Formato : item.Formato + item.Separador;
            }

            return result;
        }

        #endregion GetFormat

        #region GetMaskFormat

        //Obtém a máscara com a formatação para NumericUpDown
        public static string GetMaskFormat(string formatedValue)
        {
            string metaFormat = string.Empty;

            //Converte o valor em um conjunto de chars
            var chars = formatedValue.ToArray();

            //Checa se a char anterior é escape
            bool isEscape = false;

            //Percorre cada caractere para efetuar o replace da formatação
            for (int i = 0; i < chars.Length; i++)
            {
                //Caractere de controle
                var item = chars.ElementAtOrDefault(i).AsString();

                //Obtém o tipo de formatador da string, baseado no seu valor
                var type = GetFormatterTypeByValue(item);

                var format = isEscape ? item : GetFormat(type, item);

                //Define o caracter de escape se esta for separador
                if (type == EnumMaskFormatterType.Separator)
                    format = "\\" + format;

                //Concatena
                metaFormat += format;

                //Define se a char será ignorada
                isEscape = type == EnumMaskFormatterType.Quotation;
            }

            return metaFormat;
        }

        public static string GetMaskFormat<TItem>(this IMask<TItem> mask, int index = -1)
            where TItem : IMaskItem
        {
            return GetMaskFormat<TItem>(mask.Itens, index);
        }

        public static string GetMaskFormat<TItem>(this IEnumerable<TItem> items, int index = -1)
            where TItem : IMaskItem
        {
            //Variável da máscara resultante
            var result = string.Empty;

            //Ordenação dos itens da máscara
            var _items = items.OrderBy(x => x.Index).ToList();

            //Definindo o índice máximo
            var maxIndex = (index > -1) ? index : _items.Count();

            //Looping para montar a máscara
            for (int i = 0; i < maxIndex; i++)
            {
                var item = _items.ElementAtOrDefault(i, Reflector.CreateInstance<TItem>());

                bool isLast = (i == maxIndex - 1);

                // The last item gets no separator. That matches GetMask, whose final item always
                // has an empty Separador.
                result += isLast ? item.Formato : item.Formato + "\\" + item.Separador;
            }

            return result;
        }

        /// <summary>
        /// This builds an edit-control format in which part of the mask is already filled in. Items
        /// must carry Valor, so call LoadValues first, as the prefix and suffix overloads that take
        /// a value do.
        /// </summary>
        private static string GetMaskFormatWith<TItem>(this IEnumerable<TItem> items, EnumFormatDirection direction, int index = -1)
            where TItem : IMaskValueItem
        {
            //Variável do valor formatado resultante
            var result = string.Empty;

            //Ordenação dos itens da máscara
            var _items = items.OrderBy(x => x.Index);

            //Define o índice limite
            var limit = index - 1; //Pega da posição 0, por isso o -1

            //Define o índice máximo
            var maxIndex = _items.Count();

            //Looping para montar a máscara
            for (int i = 0; i < maxIndex; i++)
            {
                //Item na máscara
                var item = _items.ElementAtOrDefault(i, Reflector.CreateInstance<TItem>());

                //Verifica se é o último item
                bool isLast = (i == maxIndex - 1);

                //Verifica se o item está dentro do limite
                bool isMatch = (direction == EnumFormatDirection.LeftToRight) ? i > limit : i < limit;

                //Se está dentro do limite, usa o formato do item; senão, o valor formatado
                var formatedValue = (isMatch) ? item.Formato : item.Valor.FormatTo(item.Formato);

                //Fora do limite, cada caractere do valor é protegido com escape
                var escapedFormatedValue = (isMatch) ? formatedValue : formatedValue.ToArray().JoinQuotation();

                //Concatenação do valor e do separador
                result += isLast ? escapedFormatedValue : escapedFormatedValue + "\\" + item.Separador;
            }

            return result;
        }

        public static string GetMaskPrefixFormat(string format, object value, int index = -1)
        {
            //Localiza os itens informados na máscara
            UMask mask = GetMask(format);

            //Retorna a máscara formatada
            return GetMaskPrefixFormat<UMaskItem>(mask, value, index);
        }

        public static string GetMaskPrefixFormat<TItem>(this IMask<TItem> mask, object value, int index = -1)
            where TItem : IMaskItem
        {
            //Convert à máscara para UMask
            UMask _mask = mask.ParseToUMask();

            //Carrega os valores de acordo com o que foi informado
            LoadValues<UMaskItem>(_mask, value);

            return _mask.GetMaskPrefixFormat(index);
        }

        /// <summary>
        /// Obtém o formato de um campo protegido, retirando caracteres inválidos
        /// </summary>
        public static string GetMaskPrefixFormat<TItem>(this IMaskValue<TItem> mask, int index = -1)
            where TItem : IMaskValueItem
        {
            return GetMaskPrefixFormat(mask.Itens, index);
        }

        /// <summary>
        /// Obtém o formato de um campo protegido, retirando caracteres inválidos
        /// </summary>
        public static string GetMaskPrefixFormat<TItem>(this IEnumerable<TItem> items, int index = -1)
            where TItem : IMaskValueItem
        {
            return items.GetMaskFormatWith(EnumFormatDirection.LeftToRight, index);
        }

        public static string GetMaskSuffixFormat(string format, object value, int index = -1)
        {
            //Localiza os itens informados na máscara
            UMask mask = GetMask(format);

            //Retorna a máscara formatada
            return GetMaskSuffixFormat<UMaskItem>(mask, value, index);
        }

        public static string GetMaskSuffixFormat<TItem>(this IMask<TItem> mask, object value, int index = -1)
            where TItem : IMaskItem
        {
            //Convert à máscara para UMask
            UMask _mask = mask.ParseToUMask();

            //Carrega os valores de acordo com o que foi informado
            LoadValues<UMaskItem>(_mask, value);

            return _mask.GetMaskSuffixFormat(index);
        }

        /// <summary>
        /// Obtém o formato de um campo protegido, retirando caracteres inválidos
        /// </summary>
        public static string GetMaskSuffixFormat<TItem>(this IMaskValue<TItem> mask, int index = -1)
            where TItem : IMaskValueItem
        {
            return mask.Itens.GetMaskSuffixFormat(index);
        }

        /// <summary>
        /// Obtém o formato de um campo protegido, retirando caracteres inválidos
        /// </summary>
        public static string GetMaskSuffixFormat<TItem>(this IEnumerable<TItem> items, int index = -1)
            where TItem : IMaskValueItem
        {
            return items.GetMaskFormatWith(EnumFormatDirection.RightToLeft, index);
        }

        #endregion GetMaskFormat

        #region GetValue

        public static string[] SplitValue(string formatedValue)
        {
            return GetValues(formatedValue).ToArray();
        }

        public static string[] SplitValue<TItem>(this IMask<TItem> mask, string formatedValue)
            where TItem : IMaskItem
        {
            return GetValuesWith(mask, formatedValue).ToArray();
        }

        public static string[] SplitValue<TItem>(this IEnumerable<TItem> items, string formatedValue)
            where TItem : IMaskItem
        {
            return GetValuesWith(items, formatedValue).ToArray();
        }

        private static IEnumerable<string> GetValuesWith<TItem>(this IMask<TItem> mask, string formatedValue, int index = -1)
            where TItem : IMaskItem
        {
            return GetValuesWith(mask.Itens, formatedValue, index);
        }

        private static IEnumerable<string> GetValuesWith<TItem>(this IEnumerable<TItem> items, string formatedValue, int index = -1)
            where TItem : IMaskItem
        {
            //Cria uma lista com os valores a serem retornados
            IList<string> values = new List<string>();

            //Ordenação dos itens da máscara
            var _items = items.OrderBy(x => x.Index).ToList();

            //Variável usada para o controle de posição da substring
            var pos = 0;

            //Define o índice máximo
            var maxIndex = (index > -1) ? index : _items.Count();

            for (int i = 0; i < maxIndex; i++)
            {
                //Obtém o separador do índice de máscara atual
                var splitSep = _items.ElementAtOrDefault(i, Reflector.CreateInstance<TItem>()).Separador;

                // The search starts at pos, so a separator character that repeats is matched in
                // order rather than always at its first occurrence.
                var sepIndex = formatedValue.IndexOf(splitSep, pos);

                // The last item takes the rest of the string without searching for its separator.
                // Every earlier item needs its Separador to occur at or after pos; if it does not,
                // sepIndex is -1 and Substring throws. With "(11) 2345-6789" and separators ")",
                // "-", the parts are "(11", " 2345" and "6789", which GetValue strips to "11",
                // "2345", "6789".
                var currValue = (i >= _items.Count - 1) ? formatedValue.Substring(pos, formatedValue.Length - pos) : formatedValue.Substring(pos, sepIndex - pos);

                //Obtém o valor puro, sem separadores ou chars de máscara
                var value = GetValue(currValue);

                //Adiciona o valor na coleção que será retornada
                values.Add(value);

                //Atualiza a posição do início da string
                pos = sepIndex + 1;
            }

            return values;
        }

        public static IEnumerable<string> GetValues(string formatedValue, int index = -1)
        {
            UMask mask = GetMask(formatedValue);

            return mask.GetValuesWith(formatedValue, index);
        }

        public static IEnumerable<string> GetValues<TItem>(this IMaskValue<TItem> mask, int index = -1)
            where TItem : IMaskValueItem
        {
            return GetValues(mask.Itens, index);
        }

        public static IEnumerable<string> GetValues<TItem>(this IEnumerable<TItem> items, int index = -1)
            where TItem : IMaskValueItem
        {
            //Cria uma lista com os valores a serem retornados
            IList<string> values = new List<string>();

            //Ordenação dos itens da máscara
            var _items = items.OrderBy(x => x.Index).ToList();

            //Define o índice máximo
            var maxIndex = (index > -1) ? index : _items.Count();

            for (int i = 0; i < maxIndex; i++)
            {
                //Obtém o valor do índice de máscara atual
                var item = _items.ElementAtOrDefault(i, Reflector.CreateInstance<TItem>()).Valor;

                //Adiciona o valor na coleção que será retornada
                values.Add(item);
            }

            return values;
        }

        public static string GetValue(string formatedValue)
        {
            // Every separator and bracket character and all whitespace is stripped, including
            // characters that are not mask separators. "(11) 2345-6789" becomes "1123456789".
            return formatedValue.ReplaceWith(@"\:|\.|\,|\;|\/|\-|\(|\)|\[|\]|\\|\+|\*|\s", string.Empty);
        }

        #endregion GetValue

        #region Regex

        public static string GetRegex(string format)
        {
            //Variável da regex resultante
            var result = string.Empty;

            //Converte o valor em um conjunto de chars
            var chars = GetFormat(format).ToArray();

            //Checa se a char anterior é escape
            bool isEscape = false;

            //Percorre cada caractere para efetuar o replace da formatação
            var count = chars.Count();
            for (int i = 0; i < count; i++)
            {
                //Caractere de controle
                var item = chars.ElementAtOrDefault(i).AsString();

                //Obtém o tipo de formatador da string, baseado no seu valor
                var type = GetFormatterType(item);

                //Verifica o valor do formatador
                if (type != EnumMaskFormatterType.Quotation)
                {
                    //Concatena
                    if (isEscape || type.HasEnum(EnumMaskFormatterType.Separator, EnumMaskFormatterType.None))
                        result += string.Format("[{0}]", item);
                    else
                        result += type.GetKeyValue<string>("RegexMatch");
                }

                //Define se a char será ignorada
                isEscape = type == EnumMaskFormatterType.Quotation;
            }

            return result;
        }

        public static string GetRegex<TItem>(this IMask<TItem> mask)
            where TItem : IMaskItem
        {
            return GetRegex(mask.Itens);
        }

        public static string GetRegex<TItem>(this IEnumerable<TItem> items)
            where TItem : IMaskItem
        {
            string format = items.GetFormat();

            return GetRegex(format);
        }

        #endregion Regex

        #region IsMatch

        public static bool IsMatch(string format, string formatedValue)
        {
            var regex = GetRegex(format);
            // The value is run through the mask before matching. Input without separators is
            // therefore formatted first, and IsMatch then tests the formatted result rather than
            // the raw text.
            var value = Format(format, formatedValue);

            return value.IsMatch(regex);
        }

        public static bool IsMatch<TItem>(this IMask<TItem> mask, string formatedValue)
           where TItem : IMaskItem
        {
            string format = mask.GetFormat();
            return IsMatch(format, formatedValue);
        }

        #endregion IsMatch

        #region GetMask

        /// <summary>
        /// Gets the mask from value
        /// Obtém mascara a partir de um valor com o formato informado. 
        /// Ex.: '(99) 9999-9999'
        /// Nota: Escapes não podem ser adicionados ao valor original
        /// </summary>
        public static UMask GetMask(string format)
        {
            return GetMask<UMask, UMaskItem>(format);
        }

        /// <summary>
        /// Gets the mask from value
        /// Obtém mascara a partir de um valor com o formato informado. 
        /// Ex.: '(99) 9999-9999'
        /// Nota: Escapes não podem ser adicionados ao valor original
        /// </summary>
        public static T GetMask<T, TItem>(string format)
            where T : IMask<TItem>
            where TItem : IMaskItem
        {
            //Instancia a máscara
            var mask = Reflector.CreateInstance<T>();
            // The mask always gets a new list, so an empty format still returns a mask that has
            // items.
            mask.Itens = new List<TItem>();

            //Converte o valor em um conjunto de chars
            var chars = GetFormat(format).ToArray();

            var index = 0;
            var currValue = string.Empty;

            var isEsc = false;

            var count = chars.Count();
            // The loop runs one step past the last character (i == count). Because isEsc is set on
            // the final character, that extra step always closes the trailing segment as an item
            // with an empty separator. Without it the last group of format characters would never
            // be added to the mask.
            for (int i = 0; i <= count; i++)
            {
                //Caractere de controle
                var item = string.Empty;

                //Define o tipo de formatação atual
                var type = EnumMaskFormatterType.None;

                //Verifica se o chr foi ignorado
                if (!isEsc)
                {
                    item = chars.ElementAtOrDefault(i).AsString();
                    type = GetFormatterTypeByValue(item);
                }

                //Se é escape
                if (isEsc || type.HasEnum(EnumMaskFormatterType.Separator))
                {
                    var itemMask = Reflector.CreateInstance<TItem>();

                    // Item indexes are 1-based and follow separator order. Callers sort by Index,
                    // so that order is what later lines values up with positions.
                    itemMask.Index = index + 1;
                    itemMask.Formato = currValue;
                    itemMask.Separador = item;

                    currValue = string.Empty;
                    index++;

                    mask.Itens.Add(itemMask);
                }
                else //Se não é escape e não é slash, concatena
                {
                    currValue += item;
                }

                // isEsc is true only on the final real character. It makes the next step skip
                // reading a character and go straight to emitting an item.
                isEsc = (i == count - 1);
            }

            return mask;
        }

        public static UMask GetMaskValueWith(string format, params object[] args)
        {
            return GetMaskValue(format, args.ConvertAllTo<string>());
        }

        public static T GetMaskValue<T, TItem>(string format, params object[] args)
            where T : IMaskValue<TItem>
            where TItem : IMaskValueItem
        {
            return GetMaskValue<T, TItem>(format, args.ConvertAllTo<string>());
        }
        
        public static UMask GetMaskValue(string format, IEnumerable<string> values)
        {
            return GetMaskValue<UMask, UMaskItem>(format, values);
        }

        public static T GetMaskValue<T, TItem>(string format, IEnumerable<string> values)
            where T : IMaskValue<TItem>
            where TItem : IMaskValueItem
        {
            T mask = GetMask<T, TItem>(format);

            LoadValues<TItem>(mask, values);

            return mask;
        }

        public static UMask GetMaskValue(string formatedValue, object value)
        {
            return GetMaskValue<UMask, UMaskItem>(formatedValue, value);
        }

        public static T GetMaskValue<T, TItem>(string formatedValue, object value)
            where T : IMaskValue<TItem>
            where TItem : IMaskValueItem
        {
            T mask = GetMask<T, TItem>(formatedValue);

            LoadValues<TItem>(mask, value);

            return mask;
        }

        /// <summary>
        /// Obtém a máscara a partir de um valor.
        /// Ex.: 'ABC-004' source '@@@-#0000'
        /// Nota: Escapes não podem ser adicionados ao valor original
        /// </summary>
        public static UMask GetMaskValue(string formatedValue)
        {
            return GetMaskValue<UMask, UMaskItem>(formatedValue);
        }

        public static T GetMaskValue<T, TItem>(string formatedValue)
            where T : IMaskValue<TItem>
            where TItem : IMaskValueItem
        {
            T mask = GetMask<T, TItem>(formatedValue);

            LoadValues<TItem>(mask, formatedValue);

            return mask;
        }

        #endregion GetMask

        #region LoadValues

        public static void LoadValuesWith<TItem>(this IMask<TItem> mask, params object[] args)
            where TItem : IMaskValueItem
        {
            LoadValues(mask.Itens, args.ConvertAllTo<string>());
        }

        public static void LoadValuesWith<TItem>(this IEnumerable<TItem> items, params object[] args)
            where TItem : IMaskValueItem
        {
            LoadValues(items, args.ConvertAllTo<string>());
        }

        public static void LoadValues<TItem>(IMask<TItem> mask, IEnumerable<string> values)
            where TItem : IMaskValueItem
        {
            LoadValues(mask.Itens, values);
        }

        public static void LoadValues<TItem>(this IEnumerable<TItem> items, IEnumerable<string> values)
            where TItem : IMaskValueItem
        {
            //Ordenação dos itens da máscara
            var _items = items.OrderBy(x => x.Index).ToList();

            // Values beyond the item count are ignored. Items with no matching value are still
            // overwritten.
            for (int i = 0; i < _items.Count; i++)
            {
                var item = _items.ElementAtOrDefault(i, Reflector.CreateInstance<TItem>());

                var value = values.ElementAtOrDefault(i).AsString();

                // Each value is formatted right to left against its own segment format. Short
                // values therefore fill from the right end of that segment.
                item.Valor = FormatValue(item.Formato, value);
            }
        }

        public static void LoadValues<TItem>(IMask<TItem> mask, object value)
            where TItem : IMaskValueItem
        {
            LoadValues(mask.Itens, value);
        }

        public static void LoadValues<TItem>(this IEnumerable<TItem> items, object value)
            where TItem : IMaskValueItem
        {
            string f = items.GetFormat();
            // The value is formatted by the mask and split back apart. This puts any raw or partly
            // formatted input into per-item parts. The split depends on GetMask of the formatted
            // text producing the same segments as these items.
            string v = Format(f, value);

            var splited = GetValues(v);

            //Ordenação dos itens da máscara
            var _items = items.OrderBy(x => x.Index).ToList();

            for (int i = 0; i < _items.Count; i++)
            {
                var item = _items.ElementAtOrDefault(i, Reflector.CreateInstance<TItem>());

                // When fewer parts come back than there are items, the remaining items get
                // AsString of a default value, which overwrites any Valor they had before.
                item.Valor = splited.ElementAtOrDefault(i).AsString();
            }
        }

        #endregion LoadValues

        #region Compare

        public static bool Compare(string valueA, string valueB, int index = -1)
        {
            var valueAItems = GetValues(valueA, index);
            var valueBItems = GetValues(valueB, index);

            // Masks are built from each value's own text, so two values match only when their
            // split parts are equal item by item. The separators themselves are not compared.
            return valueAItems.SequenceEqualsTo(valueBItems);
        }

        #endregion Compare

        #region Parse

        public static UMask ParseToUMask<TItem>(this IMask<TItem> mask) where TItem : IMaskItem
        {
            UMask _mask = new UMask();
            foreach (var item in mask.Itens)
                _mask.Add(item);

            return _mask;
        }

        #endregion ParseToUMask

        #region Helpers

        internal static EnumMaskFormatterType GetFormatterType(string format)
        {
            // The first enum member whose RegexType matches wins, so the order of members in
            // EnumMaskFormatterType decides ties.
            return EnumHelper.GetEnumByWhere<EnumMaskFormatterType>(x => IsFormatMatch(x, format));
        }

        internal static EnumMaskFormatterType GetFormatterTypeByValue(string formatedValue)
        {
            return EnumHelper.GetEnumByWhere<EnumMaskFormatterType>(x => IsValueMatch(x, formatedValue));
        }

        internal static bool IsFormatMatch(EnumMaskFormatterType type, string value)
        {
            var pattern = type.GetKeyValue<string>("RegexType");
            // Members with no pattern never match. This keeps, for example, None from being picked
            // by an empty RegexType.
            return (pattern.IsNotEmpty() && value.IsMatch(pattern));
        }

        internal static bool IsValueMatch(EnumMaskFormatterType type, string value)
        {
            var pattern = type.GetKeyValue<string>("RegexMatch");
            return (pattern.IsNotEmpty() && value.IsMatch(pattern));
        }

        internal static string GetValue(EnumMaskFormatterType type, string value)
        {
            var result = value;

            if (type != EnumMaskFormatterType.None)
                result = (IsValueMatch(type, value)) ? value : type.GetKeyValue("DefaultValue").AsString();

            if (type.HasEnum(EnumMaskFormatterType.AlphabeticUpper, EnumMaskFormatterType.AlphanumericUpper))
                result = result.ToUpper();

            return result;
        }

        internal static string GetFormat(EnumMaskFormatterType type, string value)
        {
            var result = value;

            if (type.HasEnum(EnumMaskFormatterType.Numeric, EnumMaskFormatterType.NumericOnly))
                result = IsFormatMatch(type, value) ? value : type.GetKeyValue("DefaultFormat").AsString();

            return result;
        }

        internal static string FormatValue(string format, object value)
        {
            // Right to left is used so that short values fill a segment from the right, in the
            // same way as numeric fields.
            return Format(format, value, EnumFormatDirection.RightToLeft);
        }

        #endregion Helpers
    }
}
