/*
 * Manages server records, allowing at most one server per Tipo on save, and on delete removing the
 * server's databases through the database business layer before the server itself.
 */
using System.Collections;
using System.Collections.Generic;
using Pridemex.Foundation.Core;
using Pridemex.PortalTransparencia.Contract;
using Pridemex.PortalTransparencia.Entities;

namespace Pridemex.PortalTransparencia.Business
{
    /// <summary>
    /// Negócio de servidor
    /// </summary>
    public class ServidorBusiness : BaseBusiness, IServidorBusiness
    {
        private readonly IBancoDadosBusiness _busBancoDados;
        private readonly IServidorRepository _rep;

        /// <summary>
        /// Instancia
        /// </summary>
        /// <param name="rep"></param>
        /// <param name="busBancoDados"></param>
        public ServidorBusiness(IServidorRepository rep, IBancoDadosBusiness busBancoDados)
        {
            _rep = rep;
            _busBancoDados = busBancoDados;
        }
        /// <inheritdoc/>
        public void Salvar(Servidor e)
        {

            // Tipo.Value throws InvalidOperationException when Tipo has no value, so a server
            // needs a type before it can be saved.
            var se = ObterPorTipo(e.Tipo.Value);
            // A match with the same Id is the record being updated, so only a different server of
            // that type counts as a duplicate.
            if (se != null && se.Id != e.Id)
                throw new BusinessException("Tipo de servidor duplicado");

            _rep.Salvar(e);
        }
        /// <inheritdoc/>
        public Servidor Obter(int id)
        {

            return _rep.Obter(id);
        }
        /// <inheritdoc/>
        public void Excluir(int id)
        {

            // Databases listed for this server are each deleted through the database business
            // layer before the server row is touched.
            var bases = _busBancoDados.ListarPorServidor(id);

            foreach (var item in bases.GetItems())
            {

                _busBancoDados.Excluir(item.Id);
            }


            // Reached only after every listed database was deleted; an exception from any Excluir
            // above stops before this call and leaves the server in place.
            _rep.Excluir(id);
        }
        /// <inheritdoc/>
        public Servidor ObterPorTipo(EnumTipoServidor tipo)
        {
            return _rep.ObterPorTipo(tipo);
        }
        /// <inheritdoc/>
        public IList<Servidor> Listar()
        {
            return _rep.Listar();
        }

        /// <inheritdoc/>
        public void AtualizarVersao()
        {
            _rep.AtualizarVersao();
        }
    }
}
