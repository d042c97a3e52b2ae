/*
 * Exposes person and ethnicity operations by passing each call straight to one of five business
 * components received in the constructor, with no logic of its own. Each method calls exactly one
 * business method and returns its result unchanged. General person lookups, saving and the untyped
 * listings go through the general person component. The typed listings use the component for their
 * kind, and ethnicity lookups and listings use their own component.
 */
using System.Collections.Generic;
using Pridemex.Domain.Contract;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Aspect;

namespace Pridemex.Domain.Facade
{
    public class PessoaFacade : BaseFacade, IPessoaFacade
    {
        private readonly IPessoaBusiness _bus;
        private readonly IPessoaFisicaBusiness _busPessoaFisica;
        private readonly IPessoaJuridicaBusiness _busPessoaJuridica;
        private readonly IPessoaEspecialBusiness _busPessoaEspecial;
        private readonly IEtniaBusiness _busEtnia;

        /// <summary>
        /// The references are stored without null checks, so a missing component only fails when a
        /// method that uses it is called.
        /// </summary>
        public PessoaFacade(IPessoaBusiness bus, 
                            IPessoaFisicaBusiness busPessoaFisica, 
                            IPessoaJuridicaBusiness busPessoaJuridica,
                            IPessoaEspecialBusiness busPessoaEspecial,
                            IEtniaBusiness busEtnia)
        {
            _bus = bus;
            _busPessoaFisica = busPessoaFisica;
            _busPessoaJuridica = busPessoaJuridica;
            _busPessoaEspecial = busPessoaEspecial;
            _busEtnia = busEtnia;
        }

        /// <summary>
        /// Salvar is the only method marked with TransactionScope. Every other method carries
        /// AutoResult alone.
        /// </summary>
        [AutoResult]
        [TransactionScope]
        public void Salvar(IPessoa e)
        {
            _bus.Salvar(e);
        }

        [AutoResult]
        public IPessoa ObterPessoa(int id)
        {
            return _bus.Obter(id);
        }

        [AutoResult]
        public IPessoa ObterPessoaPorCpf(string cpf)
        {
            return _bus.ObterPorCpf(cpf);
        }

        [AutoResult]
        public IPessoa ObterPessoaPorCnpj(string cnpj)
        {
            return _bus.ObterPorCnpj(cnpj);
        }

        /// <summary>
        /// The special-person lookup goes through the general person component; _busPessoaEspecial
        /// is used only for the two special-person listings.
        /// </summary>
        [AutoResult]
        public IPessoa ObterPessoaEspecial(string identificador)
        {
            return _bus.ObterPessoaEspecial(identificador);
        }

        [AutoResult]
        public Etnia ObterEtnia(int id)
        {
            return _busEtnia.Obter(id);
        }

        /// <summary>
        /// Searches by the ethnicity's code, not by the id that ObterEtnia takes.
        /// </summary>
        [AutoResult]
        public Etnia ObterEtniaPorCodigo(int codigo)
        {
            return _busEtnia.ObterPorCodigo(codigo);
        }

        [AutoResult]
        public IList<PessoaFisica> ListarPessoaFisica()
        {
            return _busPessoaFisica.Listar();
        }

        /// <summary>
        /// The paging object is passed through untouched. Whatever paging or filter data it holds
        /// is read by the business layer.
        /// </summary>
        [AutoResult]
        public IObjectDataList ListarPessoaFisicaPaginado(IObjectDataList obj)
        {
            return _busPessoaFisica.ListarPaginado(obj);
        }

        [AutoResult]
        public IList<PessoaJuridica> ListarPessoaJuridica()
        {
            return _busPessoaJuridica.Listar();
        }

        [AutoResult]
        public IObjectDataList ListarPessoaJuridicaPaginado(IObjectDataList obj)
        {
            return _busPessoaJuridica.ListarPaginado(obj);
        }

        [AutoResult]
        public IList<PessoaEspecial> ListarPessoaEspecial()
        {
            return _busPessoaEspecial.Listar();
        }

        [AutoResult]
        public IObjectDataList ListarPessoaEspecialPaginado(IObjectDataList obj)
        {
            return _busPessoaEspecial.ListarPaginado(obj);
        }

        /// <summary>
        /// Returns the interface type from the general component, unlike the listings typed per
        /// person kind above.
        /// </summary>
        [AutoResult]
        public IList<IPessoa> ListarPessoa()
        {
            return _bus.Listar();
        }

        [AutoResult]
        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _bus.ListarPaginado(obj);
        }


        [AutoResult]
        public IList<Etnia> ListarEtnia()
        {
            return _busEtnia.Listar();
        }

        [AutoResult]
        public IObjectDataList ListarEtniaPaginado(IObjectDataList obj)
        {
            return _busEtnia.ListarPaginado(obj);
        }
    }
}
