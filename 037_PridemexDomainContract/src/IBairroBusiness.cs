using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="Bairro"/>.
    /// </summary>
    public interface IBairroBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Valida (regras "INSERIR"), salva e copia o Id gravado para a entidade.
        /// </summary>
        void Salvar(Bairro e);

        IList<Bairro> Listar();

        IList<Bairro> ListarPorMunicipio(int idMunicipio);

        IObjectDataList ListarPaginado(IObjectDataList obj);

        IObjectDataList ListarPorMunicipioPaginado(IObjectDataList obj, int idMunicipio);

        Bairro Obter(int id);

        Bairro ObterPorCodigo(int codigo);

        void Excluir(int id);
    }
}
