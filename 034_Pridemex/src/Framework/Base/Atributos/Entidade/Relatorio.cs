/*
 * Attribute that marks a property with report metadata: a prefix, an optional entity name and a
 * primary key, plus alternative keys that can be set after construction. All values except the
 * alternative keys are fixed by the constructor and only read back.
 */
using System;

namespace Pridemex.Framework.Base.Atributos.Entidade
{
    [AttributeUsage( AttributeTargets.Property, Inherited=true, AllowMultiple=false)]
    public class Relatorio : Attribute
    {
        private readonly string prefixo;
        private readonly string nomeEntidade;
        private readonly string chavePrimaria;
        private string[] v;

        public Relatorio( string prefixo, string nomeEntidade, string chavePrimaria)
        {
            this.prefixo = prefixo;
            this.nomeEntidade = nomeEntidade;
            this.chavePrimaria = chavePrimaria;
        }

        /// <summary>
        /// This form leaves NomeEntidade null, so code that reads the attribute must allow for a
        /// missing entity name.
        /// </summary>
        public Relatorio(string prefixo, string chavePrimaria)
        {
            this.prefixo = prefixo;
            this.chavePrimaria = chavePrimaria;
        }

        public string Prefixo
        { get { return prefixo; } }

        public string NomeEntidade
        { get { return nomeEntidade; } }

        public string ChavePrimaria
        { get { return chavePrimaria; } }

        /// <summary>
        /// The only writable member, so it is the one that can be given as a named argument where
        /// the attribute is applied.
        /// </summary>
        public string[] ChavePrimariaAlternativa
        {
            get => v;
            set => v = value;
        }
    }
}
