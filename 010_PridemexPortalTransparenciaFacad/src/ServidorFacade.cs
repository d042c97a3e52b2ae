/*
 * Exposes server and database operations by handing each call straight to one of two injected
 * business objects: server calls go to IServidorBusiness and database calls to
 * IBancoDadosBusiness. Every public method carries [AutoResult]. The facade holds no state beyond
 * those two references and needs no particular order of calls.
 */
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;
using System.Collections.Generic;

namespace Pridemex.PortalTransparencia.Facade
{
    public class ServidorFacade : BaseFacade, IServidorFacade
    {
        readonly IServidorBusiness _bus;
        /// <summary>
        /// Handles database records, including listing those that belong to a given server id.
        /// </summary>
        readonly IBancoDadosBusiness _busBancoDados;

        /// <summary>
        /// Both dependencies are stored as given; the constructor does not check them for null.
        /// </summary>
        public ServidorFacade(IServidorBusiness bus, IBancoDadosBusiness busBancoDados)
        {
            _bus = bus;
            _busBancoDados = busBancoDados;
        }

        [AutoResult]
        public Servidor Obter(int id)
        {
            return _bus.Obter(id);
        }

        [AutoResult]
        public Servidor ObterPorTipo(EnumTipoServidor tipo)
        {
            return _bus.ObterPorTipo(tipo);
        }

        [AutoResult]
        public void Excluir(int id)
        {
            _bus.Excluir(id);
        }

        [AutoResult]
        public void Salvar(Servidor entidade)
        {
            _bus.Salvar(entidade);
        }

        [AutoResult]
        public IList<BancoDados> ListarBancoDados(int idServidor)
        {
            // The listing of a server's databases goes through the database business object, not
            // the server one.
            return _busBancoDados.ListarPorServidor(idServidor);
        }

        [AutoResult]
        public IList<Servidor> Listar()
        {
            return _bus.Listar();
        }

        [AutoResult]
        public BancoDados ObterBancoDados(int id)
        {
            return _busBancoDados.Obter(id);
        }

        [AutoResult]
        public void SalvarBancoDados(BancoDados banco)
        {
            _busBancoDados.Salvar(banco);
        }

        [AutoResult]
        public void ExcluirBancoDados(int id)
        {
            _busBancoDados.Excluir(id);
        }

        [AutoResult]
        public void AtualizarVersao()
        {
            // Takes no arguments, so the server business object alone decides what gets updated.
            _bus.AtualizarVersao();
        }
    }
}
