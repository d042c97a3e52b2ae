/*
 * Builds a mask from ordered segments, each with a name, format and separator. Every Add overload
 * ends in the index-based Add, which creates a new UMaskItem and appends it. The indexer reads a
 * segment's Valor back by name. Tamanho measures the formatted mask through MaskHelper.GetFormat.
 * TamanhoFormato adds up the trimmed lengths of each format.
 */
using Pridemex.Foundation.Core.Aspect;
using Pridemex.NewFramework;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Pridemex.Foundation.Core
{
    public class UMask : IMaskValue, IMaskValue<UMaskItem>, IMask<UMaskItem>
    {
        #region Propriedades
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [CheckNull]
        public ICollection<UMaskItem> Itens { get; set; }

        public Int32 Tamanho
        {
            get { return MaskHelper.GetFormat(Itens).Length; }
        }

        public Int32 TamanhoFormato
        {
            // A null Formato counts as 0 through EnsureNotNull, and spaces around a format are not
            // counted.
            get { return Itens.Sum(x => x.Formato.EnsureNotNull().Trim().Length); }
        }

        public String this[Object name]
        {
            get
            {
                String result = String.Empty;

                // Matches the first item whose Nome is EquivalentTo the key's string form; with no
                // match, an empty string is returned.
                var item = Itens.FirstOrDefault(x => x.Nome.EquivalentTo(name.AsString()));

                if (item.IsNotNull())
                {
                    result = item.Valor.EnsureNotNull();
                }

                return result;
            }
        }

        #endregion

        #region Métodos

        public void Add(IMaskItem item)
        {
            Add(item.Index, string.Empty, item.Formato, item.Separador);
        }

        public void Add(IMaskValueItem item)
        {
            Add(item.Index, item.Nome, item.Formato, item.Separador);
        }

        public void Add(String formato, String separador = null)
        {
            Add(string.Empty, formato, separador);
        }

        public void Add(Object nome, String formato, String separador = null)
        {
            // The next index is the current item count, so a mask with 3 items gives the new one
            // index 3.
            var index = Itens.Count;

            Add(index, nome, formato, separador);        
        }

        public void Add(Int32 index, Object nome, String formato, String separador = null)
        {
            // With Itens null, the item is dropped without error.
            if (Itens.IsNotNull())
            {
                var item = new UMaskItem();
                item.Index = index;
                item.Nome = nome.AsString();
                item.Formato = formato;
                item.Separador = separador;

                Itens.Add(item);
            }        
        }

        /// <summary>
        /// Each incoming item passes through an Add overload, so a new UMaskItem is stored and its
        /// Valor is not carried over.
        /// </summary>
        public void AddRange(IEnumerable<UMaskItem> itens)
        {
            foreach (var item in itens)
            {
                Add(item);
            }
        }

        #endregion
    }
}
