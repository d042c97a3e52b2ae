namespace Pridemex.Domain.Business
{
    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Data;

    /// <summary>
    /// Esta classe é responsável por aplicar as regras relacionados a entidade Pais
    /// </summary>
    public class PaisBusiness : BaseBusiness, IPaisBusiness
    {
        /// <summary>
        /// Classe que representa a persistência do objeto Pais 
        /// </summary>
        private readonly IPaisRepository _rep;

        /// <summary>
        /// Inicializa uma nova instância da classe PaisBusiness.
        /// </summary>
        /// <param name="rep">Parâmetro do tipo IPaisRepository.</param>
        public PaisBusiness(IPaisRepository rep)
        {
            _rep = rep;
        }

        /// <summary>
        /// Método para listar todas as entidades.
        /// </summary>
        /// <returns>Objeto do tipo Pais.</returns>
        public System.Collections.Generic.IList<Pais> Listar()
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

        /// <summary>
        /// Método para obter uma entidade.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        /// <returns>Objeto do tipo Pais.</returns>
        public Pais Obter(int id)
        {
            return _rep.Obter(id);
        }

        /// <summary>
        /// Método para obter os paises por codigo.
        /// </summary>
        /// <param name="codigo">Parâmetro do tipo string.</param>
        /// <returns>Objeto do tipo Pais.</returns>
        public Pais ObterPorCodigo(string codigo)
        {
            return _rep.ObterPorCodigo(codigo);
        }
    }
}
