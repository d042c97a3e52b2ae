namespace Pridemex.Domain.Business
{
    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Data;

    /// <summary>
    /// Esta classe é responsável por aplicar as regras relacionados a entidade PessoaEspecial
    /// </summary>
    public class PessoaEspecialBusiness : BaseBusiness, IPessoaEspecialBusiness
    {
        /// <summary>
        /// Repositório da classe.
        /// </summary>
        private readonly IPessoaEspecialRepository _rep;

        /// <summary>
        /// Inicializa uma nova instância da classe PessoaEspecialBusiness.
        /// </summary>
        /// <param name="rep">Parâmetro do tipo IPessoaEspecialRepository.</param>
        public PessoaEspecialBusiness(IPessoaEspecialRepository rep)
        {
            _rep = rep;
        }

        /// <summary>
        /// Método para salvar uma entidade.
        /// </summary>
        /// <param name="e">Parâmetro do tipo PessoaEspecial.</param>
        public void Salvar(PessoaEspecial e)
        {
            var id = _rep.Salvar(e);
            e.Id = id;
        }

        /// <summary>
        /// Método para obter uma entidade.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        /// <returns>Objeto do tipo PessoaEspecial.</returns>
        public PessoaEspecial Obter(int id)
        {
            return _rep.Obter(id);
        }

        /// <summary>
        /// Método para obter uma entidade por identificador.
        /// </summary>
        /// <param name="identificador">Parâmetro do tipo string.</param>
        /// <returns>Objeto do tipo PessoaEspecial.</returns>
        public PessoaEspecial ObterPorIdentificador(string identificador)
        {
            return _rep.ObterPorIdentificador(identificador);
        }

        /// <summary>
        /// Método para listar todas as entidades.
        /// </summary>
        /// <returns>Objeto do tipo PessoaEspecial.</returns>
        public System.Collections.Generic.IList<PessoaEspecial> Listar()
        {
            return _rep.Listar();
        }

        /// <summary>
        /// Método para listar as entidades paginadas.
        /// </summary>
        /// <param name="obj">Paramêtro do tipo IObjectDataList.</param>
        /// <returns>Objeto do tipo IObjectDataList.</returns>
        public IObjectDataList ListarPaginado(IObjectDataList obj)
        {
            return _rep.ListarPaginado(obj);
        }

        /// <summary>
        /// Classe que representa a exclusão da entidade PessoaEspecial.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        public void Excluir(int id)
        {
            _rep.Excluir(id);
        }
    }
}
