namespace Pridemex.Domain.Business
{
    using System.Linq;

    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Aspect;
    using Pridemex.Foundation.Core.Data;
    using Pridemex.NewFramework;

    /// <summary>
    /// Esta classe é responsável por aplicar as regras relacionados a entidade Pessoa
    /// </summary>
    public class PessoaBusiness : BaseBusiness, IPessoaBusiness
    {
        /// <summary>
        /// Repositório da classe.
        /// </summary>
        private readonly IPessoaRepository _rep;

        /// <summary>
        /// Business da classe.
        /// </summary>
        private readonly IPessoaFisicaBusiness _busPessoaFisica;

        /// <summary>
        /// Business da classe.
        /// </summary>
        private readonly IPessoaJuridicaBusiness _busPessoaJuridica;

        /// <summary>
        /// Business da classe.
        /// </summary>
        private readonly IPessoaEspecialBusiness _busPessoaEspecial;

        /// <summary>
        /// Business da classe.
        /// </summary>
        private readonly IDocumentoBusiness _busDocumento;

        /// <summary>
        /// Business da classe.
        /// </summary>
        private readonly IContatoBusiness _busContato;

        /// <summary>
        /// Inicializa uma nova instância da classe PessoaBusiness.
        /// </summary>
        /// <param name="rep">Parâmetro do tipo IPessoaRepository.</param>
        /// <param name="busPessoaFisica">Parâmetro do tipo IPessoaFisicaBusiness.</param>
        /// <param name="busPessoaJuridica">Parâmetro do tipo IPessoaJuridicaBusiness.</param>
        /// <param name="busPessoaEspecial">Parâmetro do tipo IPessoaEspecialBusiness.</param>
        /// <param name="busDocumento">Parâmetro do tipo IDocumentoBusiness.</param>
        /// <param name="busContato">Parâmetro do tipo IContatoBusiness.</param>
        public PessoaBusiness(IPessoaRepository rep, IPessoaFisicaBusiness busPessoaFisica, IPessoaJuridicaBusiness busPessoaJuridica, IPessoaEspecialBusiness busPessoaEspecial, IDocumentoBusiness busDocumento, IContatoBusiness busContato)
        {
            _rep = rep;
            _busPessoaFisica = busPessoaFisica;
            _busPessoaJuridica = busPessoaJuridica;
            _busPessoaEspecial = busPessoaEspecial;
            _busDocumento = busDocumento;
            _busContato = busContato;
        }

        /// <summary>
        /// Método para salvar uma entidade.
        /// </summary>
        /// <param name="e">Parâmetro do tipo IPessoa.</param>
        [TransactionScope]
        public void Salvar(IPessoa e)
        {
            // Subtype dispatch is by runtime type. Anything that is neither PessoaFisica nor
            // PessoaJuridica is treated as PessoaEspecial.
            if (e.IsOfType<PessoaFisica>())
            {
                var pessoaFisica = e.CastAs<PessoaFisica>();
                // The individual document properties are added to the Documentos collection before
                // the subtype save, so SalvarDocumentos below persists them along with any already
                // in the list.
                pessoaFisica.Documentos.Adicionar(pessoaFisica.CNH);
                pessoaFisica.Documentos.Adicionar(pessoaFisica.CTPS);
                pessoaFisica.Documentos.Adicionar(pessoaFisica.PIS);
                pessoaFisica.Documentos.Adicionar(pessoaFisica.RA);
                pessoaFisica.Documentos.Adicionar(pessoaFisica.RG);
                pessoaFisica.Documentos.Adicionar(pessoaFisica.TE);
                pessoaFisica.Documentos.Adicionar(pessoaFisica.Conselho);
                pessoaFisica.Documentos.Adicionar(pessoaFisica.NIS);

                _busPessoaFisica.Salvar(pessoaFisica);
            }
            else if (e.IsOfType<PessoaJuridica>())
            {
                var pessoaJuridica = e.CastAs<PessoaJuridica>();
                // Companies contribute only the IM and IE documents.
                pessoaJuridica.Documentos.Adicionar(pessoaJuridica.IM);
                pessoaJuridica.Documentos.Adicionar(pessoaJuridica.IE);

                _busPessoaJuridica.Salvar(pessoaJuridica);
            }
            else
            {
                var pessoaEspecial = e.CastAs<PessoaEspecial>();
                _busPessoaEspecial.Salvar(pessoaEspecial);
            }

            // This must follow the subtype save because each document takes e.Id, which the save
            // is expected to set; PessoaEspecialBusiness.Salvar assigns it explicitly.
            SalvarDocumentos(e);

            SalvarContatos(e);
        }

        /// <summary>
        /// Método para salvar documentos.
        /// </summary>
        /// <param name="e">Parâmetro do tipo IPessoa.</param>
        private void SalvarDocumentos(IPessoa e)
        {
            // The collection is copied first so that saving a document cannot disturb the loop if
            // it changes the source collection.
            var documentos = e.Documentos.ToList();
            foreach (var documento in documentos)
            {
                documento.IdPessoa = e.Id;
                _busDocumento.Salvar(documento);
            }
        }

        /// <summary>
        /// Método para salvar contatos.
        /// </summary>
        /// <param name="e">Parâmetro do tipo IPessoa.</param>
        private void SalvarContatos(IPessoa e)
        {
            // The collection is copied first, as with documents.
            var contatos = e.Contatos.ToList();
            foreach (var contato in contatos)
            {
                contato.IdPessoa = e.Id;
                _busContato.Salvar(contato);
            }
        }

        /// <summary>
        /// Método para obter uma entidade.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        /// <returns>Objeto do tipo IPessoa.</returns>
        public IPessoa Obter(int id)
        {
            return _rep.Obter(id);
        }

        /// <summary>
        /// Método para obter uma entidade por cpf
        /// </summary>
        /// <param name="cpf">Parâmetro do tipo string.</param>
        /// <returns>Objeto do tipo IPessoa.</returns>
        public IPessoa ObterPorCpf(string cpf)
        {
            return _busPessoaFisica.ObterPorCpf(cpf);
        }

        /// <summary>
        /// Método para obter uma entidade por cnpj
        /// </summary>
        /// <param name="cnpj">Parâmetro do tipo string.</param>
        /// <returns>Objeto do tipo IPessoa.</returns>
        public IPessoa ObterPorCnpj(string cnpj)
        {
            return _busPessoaJuridica.ObterPorCnpj(cnpj);
        }

        /// <summary>
        /// Método para obter uma Pessoa Especial por identificador
        /// </summary>
        /// <param name="identificador">Parâmetro do tipo string.</param>
        /// <returns>Objeto do tipo IPessoa.</returns>
        public IPessoa ObterPessoaEspecial(string identificador)
        {
            return _busPessoaEspecial.ObterPorIdentificador(identificador);
        }

        /// <summary>
        /// Método para listar todas as entidades.
        /// </summary>
        /// <returns>Objeto do tipo IPessoa.</returns>
        public System.Collections.Generic.IList<IPessoa> Listar()
        {
            return _rep.Listar().ToList<IPessoa>();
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
        /// Classe que representa a exclusão da entidade Pessoa.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        [TransactionScope]
        public void Excluir(int id)
        {
            _rep.Excluir(id);
        }
    }
}
