/*
 * Attribute that tags a class, field or property with a context name, repeatable on one target;
 * the constructor stores the name and Name returns it unchanged.
 */
using System;

namespace Pridemex.Foundation.Core
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class AuditContextAttribute : Attribute
    {
        private string _name;

        /// <summary>
        /// Construtor de audit context
        /// </summary>
        /// <param name="name">Nome do contexto</param>
        public AuditContextAttribute(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
