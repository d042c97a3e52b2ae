namespace Pridemex.Domain.Business
{
    using Pridemex.Domain.Contract;
    using Pridemex.Domain.Entities;
    using Pridemex.Domain.Security;
    using Pridemex.Foundation.Core;
    using Pridemex.Foundation.Core.Aspect;
    using Pridemex.Foundation.Core.Data;
    using Pridemex.NewFramework;

    /// <summary>
    /// Esta classe é responsável por aplicar as regras relacionados a entidade Instituição
    /// </summary>
    public class InstituicaoBusiness : BaseBusiness, IInstituicaoBusiness
    {
        /// <summary>
        /// Classe que representa a persistência do objeto Instituição 
        /// </summary>
        private readonly IInstituicaoRepository _rep;

        /// <summary>
        /// Classe que representa a regra de negócio de Cep 
        /// </summary>
        private readonly ICepBusiness _busCep;

        /// <summary>
        /// Classe que representa a persistência do objeto Pessoa
        /// </summary>
        private readonly IPessoaBusiness _busPessoa;

        private readonly ICabecalhoRelatorioRepository _repCabecalho;

        /// <summary>
        /// Inicializa uma nova instância da classe InstituicaoBusiness.
        /// </summary>
        /// <param name="rep">Parâmetro do tipo IInstituicaoRepository.</param>
        /// <param name="busPessoa">Parâmetro do tipo IPessoaBusiness.</param>
        /// <param name="busCep">Parâmetro do tipo ICepBusiness.</param>
        /// <param name="repCabecalho">Parâmetro do tipo ICabecalhoRelatorioRepository.</param>
        public InstituicaoBusiness(IInstituicaoRepository rep, IPessoaBusiness busPessoa, ICepBusiness busCep, ICabecalhoRelatorioRepository repCabecalho)
        {
            _rep = rep;
            _busPessoa = busPessoa;
            _busCep = busCep;
            _repCabecalho = repCabecalho;
        }

        /// <summary>
        /// Método para salvar uma entidade.
        /// </summary>
        /// <param name="e">Parâmetro do tipo Instituicao.</param>
        [TransactionScope]
        public void Salvar(Instituicao e)
        {
            // Validation runs under the "INSERIR" rule set and throws before anything reaches the
            // repository, so an invalid entity is never persisted.
            e.ValidateThrow("INSERIR");

            _rep.Salvar(e);
        }

        /// <summary>
        /// Método para salvar uma entidade.
        /// </summary>
        /// <param name="e">Parâmetro do tipo Instituicao.</param>
        /// <param name="logo">Parâmetro do tipo byte.</param>
        [TransactionScope]
        public void Salvar(Instituicao e, byte[] logo)
        {
            // Accents are stripped before validation so the stored path and the file name written
            // to disk are the same string.
            e.LogoUrl = e.LogoUrl.RemoveAcents();

            e.ValidateThrow("INSERIR");

            _rep.Salvar(e);

            // The file is written only when both the bytes and the path are present; otherwise
            // only the record is saved.
            if (logo.IsNotNull() && e.LogoUrl.IsNotNull())
            {
                // The base folder is the parent of the application's base directory, not the base
                // directory itself.
                string raiz = System.IO.Directory.GetParent(System.AppDomain.CurrentDomain.BaseDirectory).FullName;

                // A trailing separator is needed for the prefix test below. For example, root
                // "C:\app" becomes "C:\app\", so "C:\app2\logo.png" does not pass as being inside
                // "C:\app".
                string raizComSeparador = raiz.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())
                    ? raiz
                    : raiz + System.IO.Path.DirectorySeparatorChar;

                // GetFullPath collapses ".." segments, and Combine returns LogoUrl unchanged when
                // it is rooted, so the check below sees the real target location.
                string novoCaminho = System.IO.Path.GetFullPath(System.IO.Path.Combine(raiz, e.LogoUrl));
                // The comparison ignores case, matching Windows file-system behaviour. Any target
                // outside the root throws.
                if (!novoCaminho.StartsWith(raizComSeparador, System.StringComparison.OrdinalIgnoreCase))
                {
                    throw new System.ArgumentException("O caminho do logo deve estar dentro da pasta da aplicação.");
                }

                System.IO.File.WriteAllBytes(novoCaminho, logo);
            }
        }

        /// <summary>
        /// Método para obter uma entidade.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        /// <returns>Objeto do tipo Instituicao.</returns>
        public Instituicao Obter(int id)
        {
            return _rep.Obter(id);
        }

        /// <summary>
        /// Método para obter a ultima instituicão.
        /// </summary>
        /// <returns>Objeto do tipo Instituicao.</returns>
        public Instituicao ObterUltima()
        {
            var retorno = _rep.Obter();
            var param = PridemexParamHelper.Ler();

            if (retorno.IsNull())
            {
                retorno = new Instituicao
                {
                   CNPJ = param.Cliente.CNPJ,
                   NumeroCep = param.Cliente.CEP,
                   NomeMunicipio = param.Cliente.Cidade,
                   NomeBairro = param.Cliente.Bairro,
                   NomeLogradouro = param.Cliente.Logradouro,
                   Estado = EnumHelper.GetEnumAttempts<EnumTipoEstado>(x => x.GetSigla() == param.Cliente.Estado, x => x.GetDescription() == param.Cliente.Estado)
                };
            }

            // This also overwrites the name of an existing stored record in the returned object,
            // though not in the database.
            retorno.RazaoSocial = param.Cliente.Nome;
            return retorno;
        }

        /// <summary>
        /// Método para listar todas as entidades.
        /// </summary>
        /// <returns>Objeto do tipo Instituicao.</returns>
        public System.Collections.Generic.IList<Instituicao> Listar()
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
        /// Classe que representa a exclusão da entidade Instituicao.
        /// </summary>
        /// <param name="id">Parâmetro do tipo int.</param>
        [TransactionScope]
        public void Excluir(int id)
        {
            _rep.Excluir(id);
        }
    }
}
