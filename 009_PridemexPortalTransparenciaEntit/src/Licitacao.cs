using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    /// <summary>
    /// Public tender.
    /// </summary>
    [Serializable]
    public class Licitacao : IEntity
	{
		public int Id { get; set; }

        /// <summary>
        /// Número do processo
        /// </summary>
        public int? Processo { get; set; }

        /// <summary>
        /// Número da licitação
        /// </summary>
        public int Numero { get; set; }

        /// <summary>
        /// Ano da licitação
        /// </summary>
        public int Ano { get; set; }

        public string LicitacaoAno
        {
            // Number first, then year: number 12 in 2014 gives "12/2014".
            get { return Numero + "/" + Ano; }
        }

        /// <summary>
        /// Data da licitação
        /// </summary>
        public DateTime DataAbertura { get; set; }

        /// <summary>
        /// Código da modalidade
        /// </summary>
        public string CodigoModalidade { get; set; }

        /// <summary>
        /// Nome da Modalidade
        /// </summary>
        public string DescricaoModalidade { get; set; }

        /// <summary>
        /// Objeto da licitação
        /// </summary>
        public string Objeto { get; set; }

        /// <summary>
        /// Situação da Licitacao 
        /// </summary>
        public string FlStatus { get; set; }

        /// <summary>
        /// Typed status, kept next to the text flag FlStatus; DescricaoStatus reads only this one.
        /// </summary>
        public EnumStatusLicitacao Status { get; set; }

        public string DescricaoStatus
        {
            get 
            {
                // The display text comes from the enum's description.
                return Status.GetDescription();
            }
        }

        public bool IsFinalizado { get; set; }
	}
}
