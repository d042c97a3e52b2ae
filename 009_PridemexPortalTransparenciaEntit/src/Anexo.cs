namespace Pridemex.PortalTransparencia.Entities
{
    using System;
    using Pridemex.Foundation.Core;

    /// <summary>
    /// Document attached to a contract.
    /// </summary>
    [Serializable]
    public class Anexo : IEntity
    {
        /// <summary>
        /// Id do Anexo
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Ano do anexo
        /// </summary>
        public int Ano { get; set; }

        /// <summary>
        /// Numero do Anexo
        /// </summary>
        public int Numero { get; set; }

        /// <summary>
        /// Data do documento
        /// </summary>
        public DateTime Data { get; set; }

        /// <summary>
        /// Data de Publicação do Documento na internet
        /// </summary>
        public DateTime DataPublicacao { get; set; }

        /// <summary>
        /// Nome do Anexo
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Descrição do conteudo do anexo
        /// </summary>
        public string Descricao { get; set; }

        /// <summary>
        /// Caminho para acesso do anexo no Geodemandas
        /// </summary>
        public string URI { get; set; }

        /// <summary>
        /// Raw file content; when it is filled, the whole file travels with the entity, including
        /// when it is serialized.
        /// </summary>
        public byte[] Arquivo { get; set; }
	}
}
