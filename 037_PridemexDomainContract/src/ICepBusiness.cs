using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Regras de negócio de <see cref="Cep"/>.
    /// </summary>
    public interface ICepBusiness : IBusiness, IResultBag<Result>
    {
        /// <summary>
        /// Inclui o CEP quando ainda não tem Id; um CEP com Id não é alterado.
        /// </summary>
        void Salvar(Cep e);

        void Salvar(string numero, string logradouro, int idMunicipio);

        void Salvar(string numero, string logradouro, int idMunicipio, string bairro);

        Cep Obter(int id);

        Cep ObterPorNumero(string numero);

        IList<Cep> Listar();

        IList<Cep> ListarPorEstado(EnumTipoEstado estado);

        IList<Cep> ListarPorMunicipio(int idMunicipio);

        IObjectDataList ListarPaginado(IObjectDataList obj);

        IObjectDataList ListarPorEstadoPaginado(IObjectDataList obj, EnumTipoEstado estado);

        IObjectDataList ListarPorMunicipioPaginado(IObjectDataList obj, int idMunicipio);

        void Excluir(int id);
    }
}
