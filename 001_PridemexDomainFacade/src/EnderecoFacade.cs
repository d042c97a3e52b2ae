/*
 * Exposes address reference data (countries, CEP codes, municipalities, neighbourhoods, street
 * types and streets) through one class that holds six business objects and forwards each call to
 * the one that owns that entity. No method adds logic of its own: arguments reach the business
 * call unchanged and its result is returned unchanged. Validation, not-found cases and empty
 * results are therefore whatever those business objects produce. Every operation carries the
 * AutoResult aspect attribute. Only neighbourhoods and streets have save and delete operations
 * here; the other entities are read-only through this class.
 */
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Domain.Identity;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.Foundation.Identity;
using System.Collections.Generic;

namespace Pridemex.Domain.Facade
{
    public class EnderecoFacade : BaseFacade, IEnderecoFacade
    {
        #region Fields
        /// <summary>
        /// Each business dependency is assigned once in the constructor and never reassigned, so
        /// the facade keeps no state of its own between calls.
        /// </summary>
        private readonly ICepBusiness _busCep;
        private readonly IMunicipioBusiness _busMunicipio;
        private readonly IPaisBusiness _busPais;
        private readonly IBairroBusiness _busBairro;
        private readonly ILogradouroBusiness _busLogradouro;
        private readonly ILogradouroTipoBusiness _busLogradouroTipo;
        #endregion

        /// <summary>
        /// The parameter order differs from the field order: the street-type business comes before
        /// the street business. Positional callers must follow this signature. Arguments are stored
        /// as given, with no null check, so a missing dependency only fails when a method that uses
        /// it is called.
        /// </summary>
        public EnderecoFacade(ICepBusiness busCep, IMunicipioBusiness busMunicipio, IPaisBusiness busPais, IBairroBusiness busBairro, ILogradouroTipoBusiness busLogradouroTipo, ILogradouroBusiness busLogradouro)
        {
            _busCep = busCep;
            _busMunicipio = busMunicipio;
            _busPais = busPais;
            _busLogradouroTipo = busLogradouroTipo;
            _busLogradouro = busLogradouro;
            _busBairro = busBairro;
        }


        #region Pais
        [AutoResult]
        public Pais ObterPais(int id)
        {
            return _busPais.Obter(id);
        }


        [AutoResult]
        public Pais ObterPaisPorCodigo(string codigo)
        {
            return _busPais.ObterPorCodigo(codigo);
        }


        [AutoResult]
        public IList<Pais> ListarPais()
        {
            return _busPais.Listar();
        }


        /// <summary>
        /// Paginated operations pass the IObjectDataList request straight through and return
        /// whatever IObjectDataList the business object produces. The facade never reads or changes
        /// it.
        /// </summary>
        [AutoResult]
        public IObjectDataList ListarPaisPaginado(IObjectDataList obj)
        {
            return _busPais.ListarPaginado(obj);
        }
        #endregion

        #region Cep
        [AutoResult]
        public Cep ObterCep(int id)
        {
            return _busCep.Obter(id);
        }


        /// <summary>
        /// This overload is chosen by argument type. An int goes to the id lookup above, while a
        /// string goes to the business lookup by number.
        /// </summary>
        [AutoResult]
        public Cep ObterCep(string cep)
        {
            return _busCep.ObterPorNumero(cep);
        }


        [AutoResult]
        public IList<Cep> ListarCep()
        {
            return _busCep.Listar();
        }


        [AutoResult]
        public IObjectDataList ListarCepPaginado(IObjectDataList obj)
        {
            return _busCep.ListarPaginado(obj);
        }


        /// <summary>
        /// The state filter is passed as the EnumTipoEstado value, with no conversion or check
        /// here.
        /// </summary>
        [AutoResult]
        public IList<Cep> ListarCepPorEstado(EnumTipoEstado estado)
        {
            return _busCep.ListarPorEstado(estado);
        }


        /// <summary>
        /// The paging object comes first and the filter second, the same order used by the
        /// municipality-filtered variant below.
        /// </summary>
        [AutoResult]
        public IObjectDataList ListarCepPorEstadoPaginado(IObjectDataList obj, EnumTipoEstado estado)
        {
            return _busCep.ListarPorEstadoPaginado(obj, estado);
        }


        [AutoResult]
        public IList<Cep> ListarCepPorMunicipio(int idMunicipio)
        {
            return _busCep.ListarPorMunicipio(idMunicipio);
        }


        [AutoResult]
        public IObjectDataList ListarCepPorMunicipioPaginado(IObjectDataList obj, int idMunicipio)
        {
            return _busCep.ListarPorMunicipioPaginado(obj, idMunicipio);
        }
        #endregion

        #region Municipio

        [AutoResult]
        public Municipio ObterMunicipio(int id)
        {
            return _busMunicipio.Obter(id);
        }


        [AutoResult]
        public Municipio ObterMunicipioPorCodigo(int codigo)
        {
            return _busMunicipio.ObterPorCodigo(codigo);
        }


        [AutoResult]
        public IList<Municipio> ListarMunicipio()
        {
            return _busMunicipio.Listar();
        }


        [AutoResult]
        public IObjectDataList ListarMunicipioPaginado(IObjectDataList obj)
        {
            return _busMunicipio.ListarPaginado(obj);
        }


        [AutoResult]
        public IList<Municipio> ListarMunicipioPorEstado(EnumTipoEstado estado)
        {
            return _busMunicipio.ListarPorEstado(estado);
        }


        [AutoResult]
        public IObjectDataList ListarMunicipioPorEstadoPaginado(IObjectDataList obj, EnumTipoEstado estado)
        {
            return _busMunicipio.ListarPorEstadoPaginado(obj, estado);
        }
        #endregion

        #region Bairro

        /// <summary>
        /// Saving returns nothing to the caller; any outcome of the save is handled inside the
        /// bairro business object.
        /// </summary>
        [AutoResult]
        public void SalvarBairro(Bairro e)
        {
            _busBairro.Salvar(e);
        }


        [AutoResult]
        public Bairro ObterBairro(int id)
        {
            // The this. prefix used in some methods makes no difference; it reaches the same field
            // as the unprefixed calls.
            return this._busBairro.Obter(id);
        }


        [AutoResult]
        public Bairro ObterBairroPorCodigo(int codigo)
        {
            return this._busBairro.ObterPorCodigo(codigo);
        }


        [AutoResult]
        public IList<Bairro> ListarBairro()
        {
            return this._busBairro.Listar();
        }


        [AutoResult]
        public IObjectDataList ListarBairroPaginado(IObjectDataList obj)
        {
            return _busBairro.ListarPaginado(obj);
        }


        [AutoResult]
        public IList<Bairro> ListarBairroPorMunicipio(int idMunicipio)
        {
            return _busBairro.ListarPorMunicipio(idMunicipio);
        }


        [AutoResult]
        public IObjectDataList ListarBairroPorMunicipioPaginado(IObjectDataList obj, int idMunicipio)
        {
            return _busBairro.ListarPorMunicipioPaginado(obj, idMunicipio);
        }


        /// <summary>
        /// Deletion is by id only. Whatever happens when the id does not exist is decided by the
        /// business object.
        /// </summary>
        [AutoResult]
        public void ExcluirBairro(int id)
        {
            _busBairro.Excluir(id);
        }
        #endregion

        #region Logradouro

        [AutoResult]
        public void SalvarLogradouro(Logradouro e)
        {
            _busLogradouro.Salvar(e);
        }


        /// <summary>
        /// The street-type operations in this region go to the street-type business object, not the
        /// street business object.
        /// </summary>
        [AutoResult]
        public LogradouroTipo ObterTipoLogradouro(int id)
        {
            return this._busLogradouroTipo.Obter(id);
        }


        /// <summary>
        /// The DNE code is a string, unlike the int codes used for municipalities and
        /// neighbourhoods.
        /// </summary>
        [AutoResult]
        public LogradouroTipo ObterTipoLogradouroPorCodDNE(string codigo)
        {
            return this._busLogradouroTipo.ObterTipoLogradouroPorCodDNE(codigo);
        }


        [AutoResult]
        public Logradouro ObterLogradouro(int id)
        {
            return this._busLogradouro.Obter(id);
        }


        [AutoResult]
        public IList<LogradouroTipo> ListarTipoLogradouro()
        {
            return this._busLogradouroTipo.Listar();
        }


        /// <summary>
        /// This name puts Tipo after Logradouro, while the matching non-paged list is
        /// ListarTipoLogradouro. Both go to the same business object.
        /// </summary>
        [AutoResult]
        public IObjectDataList ListarLogradouroTipoPaginado(IObjectDataList obj)
        {
            return _busLogradouroTipo.ListarPaginado(obj);
        }


        [AutoResult]
        public IList<Logradouro> ListarLogradouro()
        {
            return this._busLogradouro.Listar();
        }


        [AutoResult]
        public IObjectDataList ListarLogradouroPaginado(IObjectDataList obj)
        {
            return _busLogradouro.ListarPaginado(obj);
        }


        /// <summary>
        /// The filter is the street type's id, which is passed straight to the street business
        /// object.
        /// </summary>
        [AutoResult]
        public IList<Logradouro> ListarLogradouroPorTipo(int idTipo)
        {
            return _busLogradouro.ListarPorTipo(idTipo);
        }


        [AutoResult]
        public IObjectDataList ListarLogradouroPorTipoPaginado(IObjectDataList obj, int idTipo)
        {
            return _busLogradouro.ListarPorTipoPaginado(obj, idTipo);
        }


        /// <summary>
        /// Like ExcluirBairro, this only forwards the id to the business object and returns
        /// nothing.
        /// </summary>
        [AutoResult]
        public void ExcluirLogradouro(int id)
        {
            _busLogradouro.Excluir(id);
        }
        #endregion
    }
}
