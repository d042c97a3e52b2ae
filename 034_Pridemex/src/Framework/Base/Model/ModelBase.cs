/*
 * Serializable base model whose fields each carry a Campo attribute.
 */
using System;
using Pridemex.Framework.Base.Atributos.Entidade;

namespace Pridemex.Framework.Base.Model
{
    [Serializable]
    public class ModelBase
    {
        /// <summary>
        /// Marked as the status field with default '0'; nullable, so it can stay unset.
        /// </summary>
        [Campo(CampoStatus = true, DefaultValue = '0')]
        public char? cd_Sr { get; set; }
        [Campo()]
        public string cd_Controle { get; set; }
        [Campo()]
        public string nm_UsuBloq { get; set; }
        [Campo()]
        public DateTime? dt_UsuBloq { get; set; }
        /// <summary>
        /// Only field flagged IsDataAtual.
        /// </summary>
        [Campo(IsDataAtual = true)]
        public DateTime? dt_Sr { get; set; }
    }
}
