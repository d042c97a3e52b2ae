using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="Tela"/>.
    /// </summary>
    public interface ITelaBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Valida a lista e substitui a árvore de telas do sistema.
        /// </summary>
        void Salvar(EnumSistema sistema, IList<Tela> lista, bool requerRegra);

        void Salvar(IList<Tela> lista);

        IList<Tela> ListarPorSistema(EnumSistema sistema);

        /// <summary>
        /// Lista as telas do sistema corrente e as comuns a todos os sistemas.
        /// </summary>
        IList<Tela> ListarPorSistema();

        IList<Tela> ListarRoteamento();

        IObjectDataList ListarPaginado(IObjectDataList obj);
    }
}
