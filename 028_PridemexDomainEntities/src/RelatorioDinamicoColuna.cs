/*
 * One report column, with its source column, format string and header text, plus a reference back
 * to the report that owns it.
 */
using System;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    public class RelatorioDinamicoColuna : IRelatorioDinamicoColuna
    {
        public String Coluna { get; set; }
        public String Formato { get; set; }
        public String Cabecalho { get; set; }
        public RelatorioDinamico Relatorio { get; set; }
    }
}
