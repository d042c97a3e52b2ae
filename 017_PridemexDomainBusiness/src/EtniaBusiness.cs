namespace Pridemex.Domain.Business
{
    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Data;

    /// <summary>
    /// Esta classe é responsável por aplicar as regras relacionados a entidade Etnia
    /// </summary>
    public class EtniaBusiness : BaseBusiness, IEtniaBusiness
    {
        /// <summary>
        /// Classe que representa a persistência do objeto Etnia 
        /// </summary>
        private readonly IEtniaRepository _rep;

        /// <summary>
        /// Inicializa uma nova instância da classe EtniaBusiness.
        /// </summary>
        /// <param name="rep">Parâmetro do tipo IEtniaRepository.</param>
        public EtniaBusiness(IEtniaRepository rep)
        {
            _rep = rep;
        }

        /// <summary>
        /// Método para obter uma entidade.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        /// <returns>Objeto do tipo Etnia.</returns>
        public Etnia Obter(int id)
        {
            return _rep.Obter(id);
        }

        /// <summary>
        /// Método para obter as etnias pelo código.
        /// </summary>
        /// <param name="codigo">Parâmetro do tipo int.</param>
        /// <returns>Objeto do tipo Etnia.</returns>
        public Etnia ObterPorCodigo(int codigo)
        {
            return _rep.ObterPorCodigo(codigo);
        }

        /// <summary>
        /// Método para listar todas as entidades.
        /// </summary>
        /// <returns>Objeto do tipo Etnia.</returns>
        public System.Collections.Generic.IList<Etnia> Listar()
        {
            return _rep.Listar();
        }

        /// <summary>
        /// Método para listar as entidades paginadas.
        /// </summary>
        /// <param name="obj">Paramêtro do tipo IObjectDataList.</param>
        /// <returns>Objeto do tipo IObjectDataList.</returns>
        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }
    }
}
