namespace Pridemex.Foundation.Core
{
    using Pridemex.NewFramework;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Auxiliar de códigos hierárquicos.
    /// </summary>
    public static class HierarchicalCodeHelper
    {
        /// <summary>
        /// Formata o código hierárquico.
        /// </summary>
        /// <typeparam name="T">Tipo do código.</typeparam>
        /// <param name="value">Código.</param>
        /// <param name="format">Formato.</param>
        /// <param name="index">Índice base zero na corte, padrão é o máximo</param>
        /// <returns>Valor codificado.</returns>
        public static string Format<T>(this IHierarchicalCode<T> value, string format, int index = -1) where T : IHierarchicalCode<T>
        {
            // The cast requires the instance to be of type T, as the type constraint intends.
            var values = ((T)value).GetCodeValues(index);

            return MaskHelper.Format(format, values);
        }

        /// <summary>
        /// Obtém o código hierárquico.
        /// </summary>
        /// <typeparam name="T">Tipo do código.</typeparam>
        /// <param name="values">Valores do código.</param>
        /// <param name="index">Índice base zero na corte, padrão é o máximo</param>
        /// <returns>Códigos.</returns>
        public static T GetHierarchical<T>(IEnumerable<string> values, int index = -1) where T : IHierarchicalCode<T>
        {
            var codes = CodeHelper.GetCodes<T>(values);

            return GetHierarchical(codes, index);
        }

        /// <summary>
        /// Obtém o código hierárquico.
        /// </summary>
        /// <typeparam name="T">Tipo do código.</typeparam>
        /// <param name="formatedValue">Valor formatado.</param>
        /// <param name="index">Índice base zero na corte, padrão é o máximo</param>
        /// <returns>Códigos.</returns>
        public static T GetHierarchical<T>(string formatedValue, int index = -1) where T : IHierarchicalCode<T>
        {
            var codes = CodeHelper.GetCodes<T>(formatedValue);

            return GetHierarchical(codes, index);
        }

        /// <summary>
        /// Obtém o código hierárquico.
        /// </summary>
        /// <typeparam name="T">Tipo do código.</typeparam>
        /// <param name="codes">Códigos.</param>
        /// <param name="index">Índice base zero na corte, padrão é o máximo</param>
        /// <returns>Códigos.</returns>
        public static T GetHierarchical<T>(IEnumerable<T> codes, int index = -1) where T : IHierarchicalCode<T>
        {
            // Builds the node at depth next and, through recursion, its chain of children down to
            // depth 1.
            var result = Reflector.CreateInstance<T>();
            var list = codes.OrderBy(x => x.Index).ToList();
            var count = list.Count;
            // An index of -1 means the full depth, so next equals the number of codes.
            var next = index > -1 ? index : count;
            var parent = Reflector.CreateInstance<T>();

            // The recursion stops at depth 1, so it runs next - 1 times.
            if (next > 1)
            {
                // The unsorted codes are passed on; each call sorts them again by Index.
                parent = GetHierarchical<T>(codes, next - 1);
            }

            // Counting from the end of the sorted list: with 3 codes and next 3, start is 0, so
            // this node takes the first code, and its child takes the second.
            var start = count - next;
            // If start is out of range, the code comes from a new empty instance instead of
            // throwing.
            var codigo = list.ElementAtOrDefault(start, Reflector.CreateInstance<T>()).Codigo;

            // Index is one-based: start 0 gives Index 1.
            result.Index = start + 1;
            result.Codigo = codigo;

            // The deepest node, with Index equal to count, gets no child, which ends the chain.
            if (result.Index < count)
            {
                result.Filhos.Add(parent);
            }

            return result;
        }
        
        /// <summary>
        /// Recupera os valores do código hierárquico.
        /// </summary>
        /// <typeparam name="T">Tipo hierárquico.</typeparam>
        /// <param name="value">Valor.</param>
        /// <param name="index">Índice base zero na corte, padrão é o máximo</param>
        /// <returns>Valores do hierárquico.</returns>
        public static IEnumerable<string> GetCodeValues<T>(this T value, int index = -1) where T : IHierarchicalCode<T>
        {
            return CodeHelper.GetCodeValues(value.SplitParentNodes(index));
        }

        /// <summary>
        /// Separa os nós ascendentes contando a partir do topo.
        /// </summary>
        /// <typeparam name="T">Tipo hierárquico.</typeparam>
        /// <param name="value">Valor.</param>
        /// <param name="index">Índice base zero na corte, padrão é o máximo</param>
        /// <returns>Hierárquicos.</returns>
        public static IEnumerable<T> SplitParentNodes<T>(this T value, int index = -1) where T : IHierarchicalCode<T>
        {
            var list = HierarchicalHelper.SplitParentNodes(value).OrderBy(x => x.Index);

            // Index is zero-based, so index + 1 nodes are kept: index 2 keeps the top three. A
            // negative index counts as no cut, so all nodes are returned.
            if (index > -1)
            {
                return list.Take(index + 1).ToList();
            }
            else
            {
                return list.ToList();
            }
        }

        /// <summary>
        /// Separa os nós descendentes contando a partir do topo.
        /// </summary>
        /// <typeparam name="T">Tipo hierárquico.</typeparam>
        /// <param name="value">Valor.</param>
        /// <param name="index">Índice base zero na corte, padrão é o máximo</param>
        /// <returns>Hierárquicos.</returns>
        public static IEnumerable<T> SplitChildNodes<T>(this T value, int index = -1) where T : IHierarchicalCode<T>
        {
            // Same cut as for parent nodes, but the result is lazy and is evaluated again each
            // time it is enumerated.
            var list = HierarchicalHelper.SplitChildNodes(value).OrderBy(x => x.Index);

            if (index > -1)
            {
                return list.Take(index + 1);
            }
            else
            {
                return list;
            }
        }

        /// <summary>
        /// Compara se este conjunto de nós é igual a outro.
        /// </summary>
        /// <typeparam name="T">Tipo hierárquico.</typeparam>
        /// <param name="value">Valor x.</param>
        /// <param name="other">Valor y.</param>
        /// <returns>Se os nós são igual.</returns>
        public static bool Compare<T>(this T value, T other) where T : IHierarchicalCode<T>
        {
            // Both sides are split in full, so the whole path from the top is compared in order,
            // not just the last node.
            var thisGroup = value.SplitParentNodes(-1);
            var otherGroup = other.SplitParentNodes(-1);

            return thisGroup.SequenceEqualsTo(otherGroup);
        }
    }
}
