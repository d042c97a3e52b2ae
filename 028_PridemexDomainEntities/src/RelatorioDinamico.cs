/*
 * Describes a report assembled at run time: its name, whether the header is shown, page
 * orientation, print type and the ordered list of columns.
 */
using System;
using System.Collections.Generic;

namespace Pridemex.Domain.Entities
{
    [Serializable]
    public class RelatorioDinamico : IRelatorioDinamico
    {
        public String Nome { get; set; }
        public Boolean ExibirCabecalho { get; set; }
        public EnumRelOrientacao Orientacao { get; set; }
        public EnumRelTipoImpressao TipoImpressao { get; set; }
        public IList<RelatorioDinamicoColuna> Colunas { get; set; }
    }
}
