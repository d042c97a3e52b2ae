using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="Instituicao"/>.
    /// </summary>
    public interface IInstituicaoBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Valida (regras "INSERIR") e salva.
        /// </summary>
        void Salvar(Instituicao e);

        /// <summary>
        /// Valida e salva, gravando o logo em <see cref="Instituicao.LogoUrl"/> dentro da pasta da
        /// aplicação.
        /// </summary>
        void Salvar(Instituicao e, byte[] logo);

        Instituicao Obter(int id);

        /// <summary>
        /// Obtém a instituição cadastrada (ou uma nova preenchida pelo parâmetro de licença), com a
        /// razão social do cliente licenciado.
        /// </summary>
        Instituicao ObterUltima();

        IList<Instituicao> Listar();

        IObjectDataList ListarPaginado(IObjectDataList obj);

        void Excluir(int id);
    }
}
