namespace Pridemex.Domain.Business
{
    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Data;

    /// <summary>
    /// Esta classe é responsável por aplicar as regras relacionados a entidade Municipio
    /// </summary>
    public class MunicipioBusiness : BaseBusiness, IMunicipioBusiness
    {
        /// <summary>
        /// Classe que representa a persistência do objeto Municipio 
        /// </summary>
        private readonly IMunicipioRepository _rep;

        /// <summary>
        /// Inicializa uma nova instância da classe MunicipioBusiness.
        /// </summary>
        /// <param name="rep">Parâmetro do tipo IMunicipioRepository.</param>
        public MunicipioBusiness(IMunicipioRepository rep)
        {
            _rep = rep;
        }

        /// <summary>
        /// Método para obter uma entidade.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        /// <returns>Objeto do tipo Municipio.</returns>
        public Municipio Obter(int id)
        {
            return _rep.Obter(id);
        }

        /// <summary>
        /// Método para obter o município pelo código.
        /// </summary>
        /// <param name="codigo">Parâmetro do tipo int.</param>
        /// <returns>Objeto do tipo Municipio.</returns>
        public Municipio ObterPorCodigo(int codigo)
        {
            return _rep.ObterPorCodigo(codigo);
        }

        /// <summary>
        /// Método para listar todas as entidades.
        /// </summary>
        /// <returns>Objeto do tipo Municipio.</returns>
        public System.Collections.Generic.IList<Municipio> Listar()
        {
            return _rep.Listar();
        }

        /// <summary>
        /// Método para listar as entidades filtradas por estado.
        /// </summary>
        /// <param name="estado">Parâmetro do tipo EnumTipoEstado.</param>
        /// <returns>Objeto do tipo Municipio.</returns>
        public System.Collections.Generic.IList<Municipio> ListarPorEstado(EnumTipoEstado estado)
        {
            return _rep.ListarPorEstado(estado);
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
        /// Método para listar as entidades paginadas por estado.
        /// </summary>
        /// <param name="obj">Paramêtro do tipo IObjectDataList.</param>
        /// <param name="estado">Parâmetro do tipo EnumTipoEstado.</param>
        /// <returns>Objeto do tipo IObjectDataList.</returns>
        public IObjectDataList ListarPorEstadoPaginado(IObjectDataList obj, EnumTipoEstado estado)
        {
            return _rep.ListarPorEstadoPaginado(obj, estado);
        }
    }
}
