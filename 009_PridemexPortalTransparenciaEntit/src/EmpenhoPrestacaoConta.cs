namespace Pridemex.PortalTransparencia.Entities
{
    using System;
    using Pridemex.Foundation.Core;

    /// <summary>
    /// Supporting document for the accountability report of a commitment.
    /// </summary>
    [Serializable]
    public class EmpenhoPrestacaoConta : IEntity
    {
        /// <summary>
        /// Identificador da entidade
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Código do Empenho
        /// </summary>
        public int Empenho { get; set; }
        /// <summary>
        /// MAJORADO - invalido?
        /// </summary>
        public int Empenhob { get; set; }
        /// <summary>
        /// Número do Documento
        /// </summary>
        public string Documento { get; set; }
        /// <summary>
        /// Série do Documento
        /// </summary>
        public string Serie { get; set; }
        /// <summary>
        /// Código Tipo Documento
        /// </summary>
        public int DocumentoTipo { get; set; }
        /// <summary>
        /// Descrição do Tipo do Documento
        /// </summary>
        public string DescricaoDocumentoTipo { get; set; }
        /// <summary>
        /// Data Emissão
        /// </summary>
        public DateTime DataEmissao { get; set; }
        /// <summary>
        /// Valor do Documento
        /// </summary>
        public decimal ValorNota{ get; set; }
        /// <summary>
        /// Valor Glosado no Documento
        /// </summary>
        public decimal ValorGlosado { get; set; }
        /// <summary>
        /// Valor Considerado Documento
        /// </summary>
        public decimal ValorConsiderado { get { return this.ValorNota - this.ValorGlosado; } }
        /// <summary>
        /// Observação no Documento
        /// </summary>
        public string Observacao { get; set; }

    }
}
