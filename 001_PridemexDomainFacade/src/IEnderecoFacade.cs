/*
 * Declares address lookups across Cep, Municipio, Pais, Bairro, LogradouroTipo and Logradouro. It
 * covers single fetches by id or by a code, full and filtered lists, and IObjectDataList paged
 * counterparts of those lists. Only Logradouro and Bairro have save and delete operations, so the
 * other kinds are read-only through this interface.
 */
using System;
using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Facade {
    /// <summary>
    /// Facade para a entidade <see cref="Logradouro" />.
    /// </summary>
    /// <remarks>
    /// Ver também: <a href="http://martinfowler.com/eaaCatalog/remoteFacade.html">Martin Fowler's Catalog - Remote Facade</a>.
    /// </remarks>
    public interface IEnderecoFacade : Pridemex.Foundation.Core.IFacade, Pridemex.Foundation.Core.IResultBag<Pridemex.Foundation.Core.Result> {
        #region Metodos get
        
        /// <summary>
        /// ObterCep is overloaded, so an Int32 argument selects lookup by id and a string selects
        /// lookup by the cep text.
        /// </summary>
        Cep ObterCep(Int32 id);
        Cep ObterCep(string cep);
        Municipio ObterMunicipio(Int32 id);
        /// <summary>
        /// Municipio and Bairro codes are Int32 while the Pais code is a string, so callers must
        /// pass the matching type.
        /// </summary>
        Municipio ObterMunicipioPorCodigo(Int32 codigo);
        Pais ObterPais(Int32 id);
        Pais ObterPaisPorCodigo(string codigo);
        Bairro ObterBairro(Int32 id);
        Bairro ObterBairroPorCodigo(Int32 codigo);
        LogradouroTipo ObterTipoLogradouro(Int32 id);
        LogradouroTipo ObterTipoLogradouroPorCodDNE(string codigo);
        Logradouro ObterLogradouro(Int32 id);

        #endregion

        #region Metodos de listagem
        
        IList<Bairro> ListarBairro();
        IList<Bairro> ListarBairroPorMunicipio(Int32 idMunicipio);
        IList<Cep> ListarCep();
        IList<Municipio> ListarMunicipio();
        /// <summary>
        /// State filters take an EnumTipoEstado value, while city filters take an Int32
        /// municipality id.
        /// </summary>
        IList<Municipio> ListarMunicipioPorEstado(EnumTipoEstado estado);
        IList<Pais> ListarPais();
        IList<LogradouroTipo> ListarTipoLogradouro();
        IList<Logradouro> ListarLogradouro();
        IList<Logradouro> ListarLogradouroPorTipo(Int32 idTipo);
        IList<Cep> ListarCepPorEstado(EnumTipoEstado estado);
        IList<Cep> ListarCepPorMunicipio(Int32 idMunicipio);
        /// <summary>
        /// The paged methods pair with the list methods above, and when there is a filter it comes
        /// as an extra argument after the IObjectDataList.
        /// </summary>
        Foundation.Core.IObjectDataList ListarBairroPaginado(Foundation.Core.IObjectDataList obj);
        Foundation.Core.IObjectDataList ListarBairroPorMunicipioPaginado(Foundation.Core.IObjectDataList obj, Int32 idMunicipio);
        Foundation.Core.IObjectDataList ListarCepPaginado(Foundation.Core.IObjectDataList obj);
        Foundation.Core.IObjectDataList ListarMunicipioPaginado(Foundation.Core.IObjectDataList obj);
        Foundation.Core.IObjectDataList ListarMunicipioPorEstadoPaginado(Foundation.Core.IObjectDataList obj, EnumTipoEstado estado);
        Foundation.Core.IObjectDataList ListarPaisPaginado(Foundation.Core.IObjectDataList obj);
        Foundation.Core.IObjectDataList ListarLogradouroTipoPaginado(Foundation.Core.IObjectDataList obj);
        Foundation.Core.IObjectDataList ListarLogradouroPaginado(Foundation.Core.IObjectDataList obj);
        Foundation.Core.IObjectDataList ListarLogradouroPorTipoPaginado(Foundation.Core.IObjectDataList obj, Int32 idTipo);
        Foundation.Core.IObjectDataList ListarCepPorEstadoPaginado(Foundation.Core.IObjectDataList obj, EnumTipoEstado estado);
        Foundation.Core.IObjectDataList ListarCepPorMunicipioPaginado(Foundation.Core.IObjectDataList obj, Int32 idMunicipio);
        
        #endregion

        #region Metodos set
        
        void SalvarLogradouro(Logradouro e);
        void SalvarBairro(Bairro e);
        void ExcluirLogradouro(Int32 id);
        void ExcluirBairro(Int32 id);

        #endregion
    }
}
