using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="Logradouro"/>.
    /// </summary>
    public interface ILogradouroBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Valida (regras "INSERIR"), salva e copia o Id gravado para a entidade.
        /// </summary>
        void Salvar(Logradouro e);

        IList<Logradouro> Listar();

        IList<Logradouro> ListarPorTipo(int idTipo);

        IObjectDataList ListarPaginado(IObjectDataList obj);

        IObjectDataList ListarPorTipoPaginado(IObjectDataList obj, int idTipo);

        Logradouro Obter(int id);

        void Excluir(int id);
    }
}
