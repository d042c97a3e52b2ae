/*
 * Node of a menu tree, holding a title, a URL and child items.
 */
using System.Collections.Generic;

namespace Pridemex.Framework.UI
{
  public class MenuItem
    {
      public string Url { get; set; }
      public string Titulo { get; set; }
        public List<MenuItem> Itens
        {
            get
            {
                return _itens;
            }
            set
            {
                _itens = value;
            }
        }

        /// <summary>
        /// Starts empty so children can be added without a null check.
        /// </summary>
        private List<MenuItem> _itens = new List<MenuItem>();
    }
}
