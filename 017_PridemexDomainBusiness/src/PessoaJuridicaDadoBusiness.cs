namespace Pridemex.Domain.Business
{
    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Data;

    /// <summary>
    /// Esta classe é responsável por aplicar as regras relacionados a entidade PessoaJuridicaDado
    /// </summary>
    public class PessoaJuridicaDadoBusiness : BaseBusiness, IPessoaJuridicaDadoBusiness
    {
        /// <summary>
        /// Repositório da classe.
        /// </summary>
        private readonly IPessoaJuridicaDadoRepository _rep;

        /// <summary>
        /// Inicializa uma nova instância da classe PessoaJuridicaDadoBusiness.
        /// </summary>
        /// <param name="rep">Parâmetro do tipo IPessoaJuridicaDadoRepository.</param>
        public PessoaJuridicaDadoBusiness(IPessoaJuridicaDadoRepository rep)
        {
            _rep = rep;
        }

        /// <summary>
        /// Método para salvar uma entidade.
        /// </summary>
        /// <param name="e">Parâmetro do tipo PessoaJuridicaDado.</param>
        public void Salvar(PessoaJuridicaDado e)
        {
            _rep.Salvar(e);
        }

        /// <summary>
        /// Método para listar todas as entidades.
        /// </summary>
        /// <returns>Objeto do tipo PessoaJuridicaDado.</returns>
        public System.Collections.Generic.IList<PessoaJuridicaDado> Listar()
        {
            return _rep.Listar();
        }

        /// <summary>
        /// Método para obter uma entidade.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        /// <returns>Objeto do tipo PessoaJuridicaDado.</returns>
        public PessoaJuridicaDado Obter(int id)
        {
            return _rep.Obter(id);
        }

        /// <summary>
        /// Classe que representa a exclusão da entidade PessoaJuridicaDado.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        public void Excluir(int id)
        {
            _rep.Excluir(id);
        }
    }
}
