using System.Collections.Generic;
using Pridemex.Domain.Entities;
using Pridemex.Foundation.Core;
using Pridemex.Foundation.Core.Data;

namespace Pridemex.Domain.Contract
{
    /// <summary>
    /// Repositório de <see cref="Cep"/>.
    /// </summary>
    public interface ICepRepository : IRepository<Cep>
    {
        /// <summary>
        /// Salva um CEP novo com bairro de nome vazio; um número já existente fica como está.
        /// </summary>
        void Salvar(string numero, string logradouro, int idMunicipio);

        /// <summary>
        /// Salva um CEP novo, criando o bairro e o tipo de logradouro quando faltam; um número já
        /// existente fica como está.
        /// </summary>
        void Salvar(string numero, string logradouro, int idMunicipio, string bairro);

        Cep ObterPorNumero(string numero);

        IList<Cep> ListarPorEstado(EnumTipoEstado estado);

        IList<Cep> ListarPorMunicipio(int idMunicipio);

        IObjectDataList<Cep> ListarPorEstadoPaginado(IObjectDataList obj, EnumTipoEstado estado);

        IObjectDataList<Cep> ListarPorMunicipioPaginado(IObjectDataList obj, int idMunicipio);

        /// <summary>
        /// Indica se já existe um CEP com o número, comparado como informado.
        /// </summary>
        bool HasNumero(string numero);
    }
}
