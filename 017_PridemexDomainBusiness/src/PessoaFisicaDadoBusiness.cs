namespace Pridemex.Domain.Business
{
    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Data;

    /// <summary>
    /// Esta classe é responsável por aplicar as regras relacionados a entidade PessoaFisicaDado
    /// </summary>
    public class PessoaFisicaDadoBusiness : BaseBusiness, IPessoaFisicaDadoBusiness
    {
        /// <summary>
        /// Repositório da classe.
        /// </summary>
        private readonly IPessoaFisicaDadoRepository _rep;

        /// <summary>
        /// Inicializa uma nova instância da classe PessoaFisicaDadoBusiness.
        /// </summary>
        /// <param name="rep">Parâmetro do tipo IPessoaFisicaDadoRepository.</param>
        public PessoaFisicaDadoBusiness(IPessoaFisicaDadoRepository rep)
        {
            _rep = rep;
        }

        /// <summary>
        /// Método para salvar uma entidade.
        /// </summary>
        /// <param name="e">Parâmetro do tipo PessoaFisicaDado.</param>
        public void Salvar(PessoaFisicaDado e)
        {
            _rep.Salvar(e);
        }

        /// <summary>
        /// Método para obter uma entidade.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        /// <returns>Objeto do tipo PessoaFisicaDado.</returns>
        public PessoaFisicaDado Obter(int id)
        {
            return _rep.Obter(id);
        }

        /// <summary>
        /// Método para listar todas as entidades.
        /// </summary>
        /// <returns>Objeto do tipo PessoaFisicaDado.</returns>
        public System.Collections.Generic.IList<PessoaFisicaDado> Listar()
        {
            return _rep.Listar();
        }

        /// <summary>
        /// Classe que representa a exclusão da entidade PessoaFisicaDado.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        public void Excluir(int id)
        {
            _rep.Excluir(id);
        }
    }
}
