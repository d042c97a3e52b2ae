/*
 * Defines the shape of a configurable report: title, header flag, orientation, print type and an
 * ordered list of columns. Each column carries its source, format and header.
 */
using System.Collections.Generic;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Entities
{
    public interface IRelatorioDinamico
    {
        string Nome { get; set; }
        bool ExibirCabecalho { get; set; }
        EnumRelOrientacao Orientacao { get; set; }
        EnumRelTipoImpressao TipoImpressao { get; set; }
        IList<RelatorioDinamicoColuna> Colunas { get; set; }
    }

    public interface IRelatorioDinamicoColuna
    {
        string Coluna { get; set; }
        string Formato { get; set; }
        string Cabecalho { get; set; }
        /// <summary>
        /// Points back to the owning report.
        /// </summary>
        RelatorioDinamico Relatorio { get; set; }
    }
}
