using System;

namespace Pridemex.Framework.Base.Atributos.Entidade
{
    /// <summary>
    /// Only one Campo per member, and subclasses that override the member do not inherit it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class Campo : Attribute
    {
        private bool _ignorar;

        private string _nomeColuna;

        /// <summary>
        /// Representa o campo como uma data do sistema
        /// </summary>
        private bool _IsDataAtual;

        /// <summary>
        /// Valor ativo
        /// </summary>
        public static char Ativo = '0';

        /// <summary>
        /// Valor Inativo
        /// </summary>
        public static char Inativo = '1';

        /// <summary>
        /// Indica se o campo deve ter um valor como default
        /// </summary>
        private object _defaultValue;

        /// <summary>
        /// Indica se a propriedade deve ser ignorada.
        /// </summary>
        public bool Ignorar
        {
            set { _ignorar = value; }
            get { return _ignorar; }
        }

        /// <summary>
        /// Nome da coluna na tabela do banco do dados.
        /// </summary>
        public string NomeColuna
        {
            set { _nomeColuna = value; }
            get { return _nomeColuna; }
        }

        private string _tipoSequencia;

        /// <summary>
        /// Tipo da sequencia
        /// </summary>
        public string TipoSequencia
        {
            set { _tipoSequencia = value; }
            get { return _tipoSequencia; }
        }

        private string _assemblySequencia;

        /// <summary>
        /// Assembly da sequencia
        /// </summary>
        public string AssemblySequencia
        {
            set { _assemblySequencia = value; }
            get { return _assemblySequencia; }
        }

        /// <summary>
        /// Informa se a propriedade que possui este tipo de atributo possui uma sequencia
        /// </summary>
        public bool ContemSequencia
        {
            // A sequence exists when the framework default is requested or a sequence type name is
            // set; AssemblySequencia is not considered.
            get { return SequenciaDefault || !String.IsNullOrEmpty(TipoSequencia); }
        }

        private bool _sequenciaDefault;

        /// <summary>
        /// Informa se é para manter a sequencia padrão do framework
        /// </summary>
        public bool SequenciaDefault
        {
            set { _sequenciaDefault = value; }
            get { return _sequenciaDefault; }
        }

        /// <summary>
        /// Propriedade que representa o campo como uma coluna dependente. Ex.: Tabela Master - Detail.
        /// </summary>
        private bool _isColunaDependente;

        /// <summary>
        /// Informa se a propriedade ou campo é uma coluna dependente, ou seja, não será inserida diretamente, nem nos updates pois pertence a uma tabela dependente. Ex.: Tabela Master - Detail.
        /// </summary>
        public bool ColunaDependente
        {
            get { return _isColunaDependente; }
            set { _isColunaDependente = value; }
        }

        private bool _isCampoStatus = false;

        /// <summary>
        /// Informar se a propriedade ou campo corresponde ao status do objeto
        /// </summary>
        public bool CampoStatus
        {
            get { return _isCampoStatus; }
            set { _isCampoStatus = value; }
        }

        /// <summary>
        /// Obtém o valor que pode ser utilizado como default na execução de comandos de inserção.
        /// </summary>
        public object DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// Representa o campo como uma data do sistema
        /// </summary>
        public bool IsDataAtual
        {
            get { return _IsDataAtual; }
            set { _IsDataAtual = value; }
        }

    }
}
