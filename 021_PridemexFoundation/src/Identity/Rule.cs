/*
 * Serializable rule record that can point to a parent Rule through IdPai and Pai and hold child
 * Rule instances in Filhos.
 */
using System;
using System.Collections.Generic;
using Pridemex.Foundation.Core;

namespace Pridemex.Foundation.Identity
{
    [Serializable]
    public class Rule : IEntity, IRule, IHierarchical<Rule>
    {
        public int Id { get; set; }
        public int IdUser { get; set; }
        /// <summary>
        /// Nullable, so a Rule can have no parent id.
        /// </summary>
        public int? IdPai { get; set; }
        public string Nome { get; set; }
        public string Legenda { get; set; }

        public Rule Pai { get; set; }
        public ICollection<Rule> Filhos { get; set; }
    }
}
