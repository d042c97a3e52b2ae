/*
 * Wraps an injected Documento repository, passing each call through unchanged. The one added step
 * is on save, where an IDocumento is first converted to a Documento entity. It then goes through
 * the entity overload, which carries the TransactionScope aspect attribute.
 */
namespace Pridemex.Domain.Business
{
    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Aspect;
    using System.Collections.Generic;

    public class DocumentoBusiness : BaseBusiness, IDocumentoBusiness
    {
        private readonly IDocumentoRepository _rep;

        public DocumentoBusiness(IDocumentoRepository rep)
        {
            this._rep = rep;
        }

        public void Salvar(IDocumento documento)
        {
            // DocumentoHelper turns the interface-typed input into the concrete entity, so both
            // Salvar overloads end in the same repository save.
            var e = DocumentoHelper.ToDocumento(documento);
            this.Salvar(e);
        }

        /// <summary>
        /// The repository save is marked with the TransactionScope aspect from the foundation
        /// library.
        /// </summary>
        [TransactionScope]
        public void Salvar(Documento e)
        {
            this._rep.Salvar(e);
        }
		
		public IList<Documento> Listar()
        {
            return this._rep.Listar();
        }

        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return this._rep.ListarPaginado(obj);
        }

        public Documento Obter(int id)
        {
            return this._rep.Obter(id);
        }
		
		public void Excluir(int id)
        {
            this._rep.Excluir(id);
        }
    }
}
