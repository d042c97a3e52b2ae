/*
 * Marks a property with two settable strings, NomeCampo and ForeignKey; it can be applied once per
 * property, is inherited by overriding properties, and holds no logic of its own.
 */
using System;

namespace Pridemex.Framework.Base.Atributos.Entidade
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class RelatorioCampo : System.Attribute
    {
        private string _nomeCampo;
        public string NomeCampo
        {
          get { return _nomeCampo ; }
          set { _nomeCampo = value; }
        }
        private string _forKey;
        public string ForeignKey
        {
          get { return _forKey ; }
          set { _forKey = value; }
        }
    }
}
