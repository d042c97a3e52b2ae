/*
 * Serializable name and value setting scoped by fiscal year; unlike Parametro, it carries no table
 * or column mapping attributes.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class ParametroContabilidade : IEntity
    {
        public int Id { get; set; }

        public int Exercicio { get; set; }

        public string Param { get; set; }

        public string Valor { get; set; }
    }
}
