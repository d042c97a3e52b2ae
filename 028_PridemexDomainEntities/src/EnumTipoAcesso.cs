using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Pridemex.Domain.Entities
{
    /// <summary>
    /// Enum que representa os tipos de acesso
    /// </summary>
    public enum EnumTipoAcesso
    {
        /// <summary>
        /// Tipo de acesso, acesso liberado para todos
        /// </summary>
        [Description("LIBERADO")]
        [XmlEnum("TODOS")]
        Todos = 0,
        /// <summary>
        /// Tipo de acesso, acesso liberado somente para autenticado
        /// </summary>
        [Description("AUTENTICADO")]
        [XmlEnum("AUTENTICADO")]
        Autenticado = 1,
        /// <summary>
        /// Tipo de acesso, acesso liberado somente para master
        /// </summary>
        [Description("MASTER")]
        [XmlEnum("MASTER")]
        Master = 2,
        /// <summary>
        /// Tipo de acesso, acesso liberado somente para admin
        /// </summary>
        [Description("ADMIN")]
        [XmlEnum("ADMIN")]
        Admin = 3,
        /// <summary>
        /// Tipo de acesso, acesso liberado somente para root
        /// </summary>
        [Description("ROOT")]
        [XmlEnum("ROOT")]
        Root = 4,
        /// <summary>
        /// Tipo de acesso, acesso negado
        /// </summary>
        [Description("NENHUM")]
        [XmlEnum("NENHUM")]
        Nenhum = 5
    }
}
