using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Pridemex.Framework.Base.Atributos.Entidade;
using Pridemex.Framework.Base.Util;

namespace Pridemex.Framework.Base.Data.QueryBuilder
{
    public abstract class QueryBuilder : IPopulador
    {
        #region Atributos

        private Entidade entAtr = null;

        private Dictionary<System.Reflection.PropertyInfo, Campo> campos = null;

        /// <summary>
        /// Obtem um objeto do padrão DAO que possibilita o acesso a reflexão do código do objeto manipulado
        /// </summary>
		/// <value>
        /// Atributo do objeto <see cref="RefletorDinamico"/>
		/// </value>
        protected RefletorDinamico rd; 

        /// <summary>
        /// Obtem guarda um objeto responsavel pelo copiar os campos de um datareader para um objeto
        /// </summary>
		/// <value>
        /// Atributo do objeto <see cref="Populador"/>
		/// </value>
        private Populador _populador; 

        #endregion Atributos

        #region Propriedades


        /// <summary>
        /// Obtem um objeto do padrão DAO que possibilita o acesso a reflexão do código do objeto manipulado
        /// </summary>
		/// <value>
        /// Atributo do objeto <see cref="RefletorDinamico"/>
		/// </value>
        public RefletorDinamico Refletor { get { return rd; } }

        /// <summary>
        /// Obtem o atributo <see cref="Entidade"/> que contem as configurações da entidade obtida através do objeto manipulado.
        /// </summary>
		/// <value>
        /// Obtem o atributo <see cref="Entidade"/>
		/// </value>
        protected Entidade EntAtr
        {
            get
            {
                return entAtr ?? (entAtr = rd.AtributoClasse<Entidade>(true));
            }
        }

        /// <summary>
        /// Script para passar por parametro para marcar o campo de status como ativo. Obtem do campo CampoStatus da <see cref="Campo"/> em uma propriedade da entidade
        /// </summary>
		/// <value>
        /// String que especifica ativo
		/// </value>
		/// <remarks>
        /// Obtem "0" 
		/// </remarks>
        public string Ativo { get { return "0"; } }


        /// <summary>
        /// Script para passar por parametro para marcar o campo de status como inativo. Obtem do campo CampoStatus da <see cref="Campo"/> em uma propriedade da entidade
        /// </summary>
		/// <value>
        /// String que especifica inativo
		/// </value>
		/// <remarks>
        /// Obtem "1" 
		/// </remarks>
        public string Inativo { get { return "1"; } }

        /// <summary>
        /// Obtem os campos da classe <see cref="Campo"/> a partir de reflexão do objeto manipulado
        /// </summary>
		/// <value>
        /// Uma lista chave valor, chave= a propriedade e valor= o objeto <see cref="Campo"/>
		/// </value>
        public Dictionary<System.Reflection.PropertyInfo, Campo> Campos
        {
            get
            {
                if (campos == null)
                {
                    campos = new Dictionary<System.Reflection.PropertyInfo, Campo>();
                    foreach (var propriedade in rd.PropriedadesUndec)
                    {
                        Campo campo = rd.Atributo<Campo>(propriedade);
                        if (campo == null) continue;

                        campos.Add(propriedade, campo);
                    }
                }

                return campos;
            }
        }
        #endregion Propriedades

        #region Construtores

        protected QueryBuilder(RefletorDinamico rd)
        {
            this.rd = rd;
        }

        #endregion Construtores

        #region Metodos abstratos

        /// <summary>
        /// Obtem o nome passado de parametro de forma parecida com o banco
        /// </summary>
		/// <param name="name">
        /// Parametro que vai ser transformado para incluir na query para identificar os parametros.
		/// </param>
		/// <value>
        /// String contendo o parametro transformado
		/// </value>
        /// <example>
        /// String: @cdToken, Oracle: :cdToken, DB2: ?
		/// </example>
        public abstract string GetParameterName(string name);

        /// <summary>
        /// Obtem a instrução de Identity no ultimo insert do banco de dados
        /// </summary>
		/// <param name="sufix">
        /// Passar um sufixo para acrescentar no paremtro, pois o valor na reflexão é mantido
		/// </param>
        /// <returns>
        /// String contendo a instrução
		/// </returns>
        /// <example>
        /// String: SELECT @@IDENTITY
		/// </example>
        public abstract string GetLastIdCommand(string sufix);

        /// <summary>
        /// Obtem o nome do parametro de datetime atual do banco em uma transação
        /// </summary>
		/// <param name="sufix">
        /// Passar um sufixo para acrescentar no paremtro, pois o valor na reflexão é mantido
		/// </param>
        /// <returns>
        /// String contendo o nome
		/// </returns>
        /// <example>
        /// String returns @cdM or  [@cdM]
		/// </example>
        public abstract string GetM(string sufix);

        /// <summary>
        /// Identidade se o banco tem suporte
        /// </summary>
		/// <value>
        /// Boolean se o banco tem suporte
		/// </value>
        public abstract bool SupportIdentity { get; }

        /// <summary>
        /// Obtem um script que obtem a proxima linha de uma sequencia no banco de dados
        /// </summary>
        /// <param name="fieldName">
        /// Nome da chave primaria ou qualquer campo que precisa de uma sequencia
		/// </param>
        /// <returns>
        /// String contendo o script
		/// </returns>
        /// <example>
        /// Strinc NEXT VALUE FOR seq_x
		/// </example>
        public abstract string GetSequenceNextVal(string fieldName);

        /// <summary>
        /// Obtem o script para cconverter uma data passado de parametro
        /// </summary>
		/// <param name="data">
        /// Data que vai ser convertida
		/// </param>
        /// <returns>
        /// String script convertido
		/// </returns>
        /// <example>
        /// String CONVERT(DATE, '01/01/2014', 105)
		/// </example>
        public abstract string DateConvert(DateTime data);
        public abstract string DateConvert(string fieldname);

        /// <summary>
        /// Obtem apenas o dia no banco 
        /// </summary>
		/// <param name="fieldname">
        /// Campo que vai conterr a data
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public abstract string Day(string fieldname);

        /// <summary>
        /// Obtem apenas o mês no banco 
        /// </summary>
		/// <param name="fieldname">
        /// Campo que vai conterr a data
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public abstract string Month(string fieldname);
        /// <summary>
        /// Obtem o ano no banco 
        /// </summary>
		/// <param name="fieldname">
        /// Campo que vai conterr a data
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public abstract string Year(string fieldname);

        /// <summary>
        /// Converte o campo em um tipo numerico em uma string com tamanho, caracter para preencher na esquerda (tamanho e digito) e sem casas decimais
        /// </summary>
		/// <param name="fieldname">
        /// Campo que vai conter a informação
		/// </param>
		/// <param name="tamanho">
        /// Campo que representa o tamanho da string que a informação vai conter
		/// </param>
		/// <param name="digito">
        /// Caracter que vai ser colocado na Esquerda para preencher, zero por exemplo
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public abstract string NumericConvert(string fieldname, int tamanho, int digito);

        /// <summary>
        /// Adiciona o caratere @ de forma automatica na primeira string do comando 
        /// </summary>
		/// <param name="cmd">
        /// Comando que vai conter as informações da query
		/// </param>
        /// <returns>
        /// string contendo o comando alterado
		/// </returns>
        public abstract string PrepareCommandText(string cmd);

        public abstract string GetStringAtrib(string filedName, string paramName);

        /// <summary>
        /// Obtem uma SubString de uma string no banco de dados
        /// </summary>
		/// <param name="fieldname">
        /// Obtem o campo que vai conter a informação
		/// </param>
		/// <param name="inicio">
        /// A partir de qual digito começa
		/// </param>
		/// <param name="cumprimento">
        /// Tamanho da string 
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public abstract string GetSubString(string fieldname, int inicio, int cumprimento);


        /// <summary>
        /// Obtem uma SubString de uma string no banco de dados
        /// </summary>
		/// <param name="fieldname">
        /// Obtem o campo que vai conter a informação
		/// </param>
		/// <param name="inicio">
        /// A partir de qual digito começa
		/// </param>
		/// <param name="substring">
        /// Coloca uma substring para ser passado como parametro e se basear na string
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public abstract string GetSubString(string fieldname, int inicio, string substring);

        /// <summary>
        /// Obtem uma SubString de uma string no banco de dados
        /// </summary>
		/// <param name="fieldname">
        /// Obtem o campo que vai conter a informação
		/// </param>
		/// <param name="substring">
        /// Coloca uma substring para ser passado como parametro e se basear na string
		/// </param>
		/// <param name="cumprimento">
        /// Tamanho da string 
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public abstract string GetSubString(string fieldname, string substring, int cumprimento);

        /// <summary>
        /// Obtem o tamanho de uma string do banco de dados
        /// </summary>
		/// <param name="fieldname">
        /// Nome do campo que vai conter a informação
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public abstract string GetLenght(string fieldname);

        /// <summary>
        /// Retorna a posição da substring passada, em uma string
        /// </summary>
		/// <param name="substring">
        /// Substring, string passada na query do banco de dados para indentificar a sua posição
		/// </param>
		/// <param name="fieldname">
        /// Campo que vai conter a informação
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public abstract string GetIndexOf(string substring, string fieldname);

        /// <summary>
        /// Passa uma lista de campos que serão concatenados no banco de dados, se basendo no nome da coluna passada por parametro.
        /// </summary>
        /// <param name="fieldname">
        /// Lista de campos que vai conter a informação
        /// </param>
        /// <returns>
        /// string contendo o script
        /// </returns>
        public abstract string GetConcat(params string[] fieldname);

        /// <summary>
        /// Realiza o cast no transact, se basendo no nome da coluna passada por parametro.
        /// </summary>
		/// <param name="fieldname">
        /// Nome do campo que vai ser feito um cast
		/// </param>
		/// <param name="tamanho">
        /// Tamanho campo que vai ser feito um cast
		/// </param>
		/// <param name="type">
        /// <see cref="DbType"/>
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public abstract string Cast(string fieldname,int tamanho , DbType type);

        #endregion Metodos abstratos

        #region Metodos Virtuais

        /// <summary>
        /// Obtem o nome do campo com esquema com aspas, quando é inserido no banco as aspas genericas com base no banco do usuario são adicionadas no nome do campo
        /// </summary>
		/// <param name="name">
        /// Nomde do campo
		/// </param>
		/// <value>
        /// String contendo o nome
		/// </value>
        public virtual string GetColumnName(string name)
        {
            return name;
        }

        /// <summary>
        /// Obtem o nome do campo com esquema com aspas, quando é inserido no banco as aspas genericas com base no banco do usuario são adicionadas no nome do campo ao final do concat (inclui , no campo)
        /// </summary>
		/// <param name="name">
        /// Nomde do campo
		/// </param>
		/// <value>
        /// String contendo o nome
		/// </value>
        public virtual string GetColumnConcatName(string name)
        {
            return string.Format("{0}, ", GetColumnName(name));
        }
        #endregion Metodos Virtuais

        #region Metodos Auxiliares

        /// <summary>
        /// Obtem o nome do parametro do campo de status esquema padrão
        /// </summary>
		/// <value>
        /// String contendo o nome do campo
		/// </value>
        /// <example>
        ///  @cdSr
		/// </example>
        public string GetParameterAtivo()
        {
            return GetParameterName(CampoStatus);
        }

        /// <summary>
        /// Obtem o sufixo de time do banco, padrão esquema de sem sufixo
        /// </summary>
		/// <value>
        /// String contendo o nome do campo concatenado com o sufixo ou não comumente usado como: @cdM
		/// </value>
        public string GetM()
        {
            return GetM(null);
        }
        
        /// <summary>
        /// Obtem o nome da tabela associada ao objeto
        /// </summary>
		/// <value>
        /// Obtem o nome da tabela associada a entidade, com o prefixo. Esta é o nome da entidade da classe <see cref="Entidade"/> ou, na falta dele, o nome da classe
		/// </value>
        public string EntidadeName {
            get
            {
                return string.IsNullOrEmpty(EntAtr.NomeEntidade) ? EntAtr.Prefixo + this.rd.ClassName : EntAtr.Prefixo + EntAtr.NomeEntidade;
            }
        }

        /// <summary>
        /// Obtem o nome da propriedade que é usada como campo de status. Esta é o nome da propriedade que contem a value CampoStatus da classe <see cref="Campo"/> 
        /// </summary>
		/// <value>
        /// Obtem o nome da propriedade que é usada como campo de status
		/// </value>
        public string CampoStatus {
            get
            {
                return Campos.ToList().Find(x => x.Value.CampoStatus).Key.Name;             
            }
        }

        /// <summary>
        /// Obtem a informação se a propriedade que contem a value ChavePrimaria da classe <see cref="Campo"/> é auto incremento 
        /// </summary>
		/// <value>
        /// Obtem booleano se a propriedade que contem a value ChavePrimaria da classe <see cref="Campo"/>  é auto incremento 
		/// </value>
        public bool AutoIncremento {
            get
            {
                return EntAtr.AutoIncremento;
            }
        }

        /// <summary>
        /// Adiciona um INNER JOIN no comando, podendo passar uma outra propriedade Entidade para concatenar se basenado no id da tabela
        /// </summary>
		/// <param name="joined">
        /// Entidade que vai ser concanetada
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public string InnerJoinWith(QueryBuilder joined)
        {
            return string.Format(" INNER JOIN {0} ON {2}.{1} =  {0}.{1} AND {0}.cd_Sr = 0 ", joined.EntidadeName, joined.ChavePrimaria, EntidadeName);
        }

        /// <summary>
        /// Adiciona um INNER JOIN no comando, podendo passar uma outra propriedade Entidade para concatenar se basenado no id da tabela
        /// </summary>
		/// <param name="joined">
        /// Entidade que vai ser concanetada
		/// </param>
        ///  <param name="idJoinFilho">
        /// Indica se é o join da Entidade filho para o pai
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public string InnerJoinWith(QueryBuilder joined, bool idJoinFilho)
        {
            if (idJoinFilho)
            {
                return string.Format(" INNER JOIN {0} ON {2}.{1} =  {0}.{1} AND {0}.cd_Sr = 0 ", joined.EntidadeName, this.ChavePrimaria, this.EntidadeName);
            }
            return InnerJoinWith(joined);
        }

        /// <summary>
        /// Adiciona um LEFT JOIN no comando, podendo passar uma outra propriedade Entidade para concatenar se basenado no id da tabela
        /// </summary>
		/// <param name="joined">
        /// Entidade que vai ser concanetada
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public string LeftJoinWith(QueryBuilder joined)
        {
            return string.Format(" LEFT JOIN {0} ON {2}.{1} =  {0}.{1} AND {0}.cd_Sr = 0 ", joined.EntidadeName, joined.ChavePrimaria, EntidadeName);
        }

        /// <summary>
        /// Adiciona um LEFT JOIN no comando, podendo passar uma outra propriedade Entidade para concatenar se basenado no id da tabela
        /// </summary>
		/// <param name="joined">
        /// Entidade que vai ser concanetada
		/// </param>
        ///  <param name="idJoinFilho">
        /// Indica se é o join da Entidade filho para o pai
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public string LeftJoinWith(QueryBuilder joined, bool idJoinFilho)
        {
            if (idJoinFilho)
            {
                return string.Format(" LEFT JOIN {0} ON {2}.{1} =  {0}.{1} AND {0}.cd_Sr = 0 ", joined.EntidadeName, this.ChavePrimaria, this.EntidadeName);
            }
            return LeftJoinWith(joined);
        }

        /// <summary>
        /// Obtem a propriedade que é chave primaria, esta é definda pelo ChavePrimaria da classe <see cref="Entidade"/>
        /// </summary>
		/// <value>
        /// String contendo o nome da propriedade
		/// </value>
        public string ChavePrimaria
        {
            get
            {
                return EntAtr.ChavePrimaria;
            }
        }

        /// <summary>
        /// Retorna todos os campos contidos na Entidade e adiciona o nome da tabela no nome do campo
        /// </summary>
        /// <param name="ignorarAutoIncremento">
        /// Se é auto incremento o banco de dados
		/// </param>
        /// <param name="usarClassName">
        /// Usar o nome da classe no lugar da propriedade da classe que é o nome da entidade
		/// </param>
        ///  <value>
        /// String contendo o nome da propriedades concatenadas
		/// </value>
        public string GetCampos(bool ignorarAutoIncremento = false, bool usarClassName = false)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in Campos.ToList())
            {
                if (ignorarAutoIncremento && SupportIdentity && item.Key.Name == EntAtr.ChavePrimaria && EntAtr.AutoIncremento)
                {
                    continue;
                }

                if (usarClassName)
                {
                    sb.AppendFormat("{0}.{1} '{2}", EntidadeName, item.Key.Name, GetColumnConcatName(this.rd.ClassName + "." + item.Key.Name + "'"));
                }
                else
                {
                    sb.AppendFormat("{0}.{1}", EntidadeName, GetColumnConcatName(item.Key.Name));
                }
            }

            return sb.ToString().Substring(0, sb.Length - ", ".Length);
        }

        /// <summary>
        /// Metodo IN do banco de dados
        /// </summary>
		/// <param name="campo">
        /// Nomde do campo que vai utilizar como comparasão na querie. Inclui também a Entidade passando no comando acrescentando um .
		/// </param>
        ///  <param name="coll">
        /// Lista de objeto, ele trabalha no esquema de String e pega o valor dentro da propriedade dos valores e concatena com um ,
		/// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public string In(string campo, System.Collections.IEnumerable coll)
        {
            string valores = "0";
            if (coll != null)
            {
                valores = Conversor.PropriedadeAsString(coll, campo, ",", x => x is string, "'", "'");
                valores = string.IsNullOrEmpty(valores) ? "0" : valores;
            }
            return string.Format(" {0}.{1} IN ({2})", this.EntidadeName, campo, valores);
        }

        /// <summary>
        /// Metodo IN do banco de dados
        /// </summary>
		/// <param name="campo">
        /// Nomde do campo que vai utilizar como comparasão na querie. Inclui também a Entidade passando no comando acrescentando um .
		/// </param>
        ///  <param name="coll">
        /// Lista de objeto, ele pega o valor inteiro e concatena na variavel com uma ,
        /// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public string In(string campo, IEnumerable<int> coll)
        {
            string valores = "0";
            if (coll != null && coll.Count() > 0)
            {
                foreach (var item in coll)
                {
                    valores += item.ToString() + ',';
                }
                valores = valores.Remove(valores.Length - 1, 1);
            }
            return string.Format(" {0}.{1} IN ({2})", this.EntidadeName, campo, valores);
        }

        /// <summary>
        /// Metodo IN do banco de dados
        /// </summary>
		/// <param name="campo">
        /// Nomde do campo que vai utilizar como comparasão na querie. Inclui também a Entidade passando no comando acrescentando um .
		/// </param>
        ///  <param name="coll">
        /// Lista de objeto, ele pega o valor inteiro e concatena na variavel com uma ,
        /// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        /// <example>
        /// string campo = Cd_Usuario
        /// List de 1 item = 5
        /// String comando = IN (05)
		/// </example>
        public string In2(string alias, string campo, IEnumerable<int> coll)
        {
            string valores = "0";
            if (coll != null && coll.Count() > 0)
            {
                foreach (var item in coll)
                {
                    valores += item.ToString() + ',';
                }
                valores = valores.Remove(valores.Length - 1, 1);
            }
            return string.Format(" {0}.{1} IN ({2})", alias, campo, valores);
        }

        /// <summary>
        /// Metodo IN do banco de dados
        /// </summary>
		/// <param name="campo">
        /// Nomde do campo que vai utilizar como comparasão na querie. Inclui também a Entidade passando no comando acrescentando um .
		/// </param>
        ///  <param name="coll">
        /// Lista de objeto, ele pega o valor inteiro e concatena na variavel com uma ,
        /// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        /// <example>
        /// string campo = Cd_Usuario
        /// List de 1 item = 5
        /// String comando = IN (05)
		/// </example>
        public string In(string @alias, string campo, IEnumerable<int> coll)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" ");
            sb.Append(alias);
            sb.Append(".");
            sb.Append(campo);
            sb.Append(" IN (0");
            if (coll != null && coll.Count() > 0)
            {
                foreach (var item in coll)
                {
                    sb.Append(item);
                    sb.Append(",");
                }
                sb = sb.Remove(sb.Length - 1, 1);
            }
            sb.Append(")");

            return sb.ToString();
            
        }

        /// <summary>
        /// Metodo IN do banco de dados
        /// </summary>
		/// <param name="campo">
        /// Nomde do campo que vai utilizar como comparasão na querie. Inclui também a Entidade passando no comando acrescentando um .
		/// </param>
        ///  <param name="coll">
        /// Lista de objeto, ele pega o valor da string e concatena na variavel com uma ,
        /// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        /// <example>
        /// string campo = Cd_Usuario
        /// List de 1 item = AABVCC
        /// String comando = IN ('AABVCC')
		/// </example>
        public string In(string alias, string campo, string[] coll)
        {
            string valores = "";
            if (coll != null && coll.Length > 0)
            {
                foreach (var item in coll)
                {
                    valores += "'" + (item ?? "").Replace("'", "''") + "',";
                }
                valores = valores.Remove(valores.Length - 1, 1);
            }
            if (valores.Length == 0) valores = "NULL";
            return string.Format(" {0}.{1} IN ({2})", alias, campo, valores);
        }

        /// <summary>
        /// Metodo IN do banco de dados
        /// </summary>
		/// <param name="campo">
        /// Nomde do campo que vai utilizar como comparasão na querie. Inclui também a Entidade passando no comando acrescentando um .
		/// </param>
        ///  <param name="coll">
        /// Lista de objeto, ele pega o valor da string e concatena na variavel com uma ,
        /// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        /// <example>
        /// string campo = Cd_Usuario
        /// List de 1 item = AABVCC
        /// String comando = IN ('AABVCC')
		/// </example>
		public string In(string campo, string[] coll)
		{
		    var valores = "";
		    if (coll != null && coll.Length > 0)
		    {
		        foreach (var item in coll)
		        {
		            valores += "'" + (item ?? "").Replace("'", "''") + "',";
		        }
		        valores = valores.Remove(valores.Length - 1, 1);
		    }
		    if (valores.Length == 0) valores = "NULL";
		    return $" {EntidadeName}.{campo} IN ({valores})";
		}

        /// <summary>
        /// Metodo NOT IN do banco de dados
        /// </summary>
		/// <param name="campo">
        /// Nomde do campo que vai utilizar como comparasão na querie. Inclui também a Entidade passando no comando acrescentando um .
		/// </param>
        ///  <param name="coll">
        /// Lista de objeto, ele trabalha no esquema de String e pega o valor dentro da propriedades dos valores e concatena com um ,
        /// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public string NotIn(string campo, System.Collections.IEnumerable coll)
        {
            string valores = "0";
            if (coll != null)
            {
                valores = Conversor.PropriedadeAsString(coll, campo, ",", x => x is string, "'", "'");
                valores = string.IsNullOrEmpty(valores) ? "0" : valores;
            }
            return string.Format(" {0}.{1} NOT IN ({2})", this.EntidadeName, campo, valores);
        }

        /// <summary>
        /// Metodo NOT IN do banco de dados
        /// </summary>
		/// <param name="campo">
        /// Nomde do campo que vai utilizar como comparasão na querie. Inclui também a Entidade passando no comando acrescentando um .
		/// </param>
        ///  <param name="coll">
        /// Lista de objeto, ele pega o valor inteiro e concatena com um ,
        /// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public string NotIn(string campo, IEnumerable<int> coll)
        {
            string valores = "0";
            if (coll != null && coll.Count() > 0)
            {
                foreach (var item in coll)
                {
                    valores += item.ToString() + ',';
                }
                valores = valores.Remove(valores.Length - 1, 1);
            }
            return string.Format(" {0}.{1} NOT IN ({2})", this.EntidadeName, campo, valores);
        }

        /// <summary>
        /// Metodo NOT IN do banco de dados
        /// </summary>
		/// <param name="campo">
        /// Nomde do campo que vai utilizar como comparasão na querie. Inclui também a Entidade passando no comando acrescentando um .
		/// </param>
        ///  <param name="coll">
        /// Lista de objeto, ele pega o valor da string e concatena com um ,
        /// </param>
        /// <returns>
        /// string contendo o script
		/// </returns>
        public string NotIn(string campo, string[] coll)
        {
            string valores = "";
            if (coll != null && coll.Length > 0)
            {
                foreach (var item in coll)
                {
                    valores += "'" + (item ?? "").Replace("'", "''") + "',";
                }
                valores = valores.Remove(valores.Length - 1, 1);
            }
            if (valores.Length == 0) return " 1=1";
            return string.Format(" {0}.{1} NOT IN ({2})", this.EntidadeName, campo, valores);
        }

        /// <summary>
        /// Obtem os parametros para um insert
        /// </summary>
		/// <param name="sufix">
        /// Sufixo que vai acompanhar os nomes dos parametros
		/// </param>
        ///  <value>
        /// String contendo o nome dos parametros de acordo com os campos. Utiliza e todas as propriedades reflexão, caso tenha auto-incremento use a instrução do banco para replicar
		/// </value>
        public string GetInsertParams(string sufix = null)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in Campos.ToList())
            {
                if (item.Key.Name == EntAtr.ChavePrimaria && EntAtr.AutoIncremento)
                {
                    if (SupportIdentity) continue;
                    sb.AppendFormat("{0}, ", GetSequenceNextVal(EntAtr.ChavePrimaria));
                }
                else
                {
                    sb.AppendFormat("{0}, ", GetParameterName(item.Key.Name + sufix));
                }
            }

            return sb.ToString().Substring(0, sb.Length - ", ".Length);
        }

        /// <summary>
        /// Obtem os parametros para um insert
        /// </summary>
		/// <value>
        /// Total de paramtros necessários para o insert, entra subtraido com os campos de autoincremento e acrescida se o banco não contem autoincremento
		/// </value>
        public int GetInsertParamsCount()
        {
            int qtd = 0;
            foreach (var item in Campos.ToList())
            {
                if (item.Key.Name == EntAtr.ChavePrimaria && EntAtr.AutoIncremento)
                {
                    if (SupportIdentity) continue;
                    qtd++;
                }
                else
                {
                    qtd++;
                }

            }
            return qtd;

        }

        /// <summary>
        /// Obtem as propriedades de sets para o metodo de Update
        /// </summary>
		/// <value>
        /// String contendo os pares campo = parametro de acordo com os campos. Utiliza todas as propriedades da reflexão, ignorando a chave primaria auto incremento quando o banco tem suporte a identity
		/// </value>
        /// <example>
        /// String : NmNome = @NmNome, CdUsuario = @CdUsuario
		/// </example>
        public string GetSets()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in Campos.ToList())
            {
                if (SupportIdentity && item.Key.Name == EntAtr.ChavePrimaria && EntAtr.AutoIncremento) continue;
                sb.AppendFormat(" {0} = {1}, ", item.Key.Name, GetParameterName(item.Key.Name));
            }
            return sb.ToString().Substring(0, sb.Length - ", ".Length);            
        }

        /// <summary>
        /// Obtem as propriedades de sets para o metodo de Update, passando os campos que não devem conter no Update
        /// </summary>
		/// <param name="camposIgnorados">
        /// Lista de campos que vão ser desconsiderados na criação do Set. Inclui utomaticamente o campo chave primaria como auto incremento
		/// </param>
        /// <value>
        /// String contendo o nome dos parametros de acordo com os campos. Utiliza e todas as propriedades reflexão
		/// </value>
        public string GetSets(params string[] camposIgnorados)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in Campos.ToList())
            {
                if (SupportIdentity && item.Key.Name == EntAtr.ChavePrimaria && EntAtr.AutoIncremento) continue;
                if (camposIgnorados.Where(x => x == item.Key.Name).Count() > 0) continue;
                sb.AppendFormat(" {0} = {1}, ", item.Key.Name, GetParameterName(item.Key.Name));
            }
            return sb.ToString().Substring(0, sb.Length - ", ".Length);           
        }

        /// <summary>
        /// Obtem as propriedades de sets para o metodo de Update, considerando os campos ativos para entrar
        /// </summary>
		/// <value>
        /// String contendo o nome dos parametros de acordo com os campos. Propriedades que contém a informação como Ativo que está no value do Atributo <see cref="Campo"/>
		/// </value>
        public string GetSetsAtivo()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in Campos.ToList())
            {
                if (item.Value.CampoStatus)
                {
                    sb.AppendFormat(" {0} = {1}, ", item.Key.Name, GetParameterName(item.Key.Name));
                }
            }
            return sb.ToString().Substring(0, sb.Length - ", ".Length);            
        }

        /// <summary>
        /// Obtem um parametro para uso de where de acordo com a chave primaria, contém o nome da entidade na query
        /// </summary>
		/// <value>
        /// String contendo o nome da propriedade e o nome da entidade concatenado. Utiliza a chave primaria para o where, Esta é definda pelo ChavePrimaria da classe <see cref="Entidade"/>
		/// </value>
        /// <example>
        /// String = Cd_Usuario = @CdUsuario
		/// </example>
        public string GetWhere()
        {
            return string.Format(" {0}.{1} = {2}", EntidadeName, this.EntAtr.ChavePrimaria, GetParameterName(this.EntAtr.ChavePrimaria));
        }

        /// <summary>
        /// Obtem um parametro para uso de where de acordo com o campo de status, contém o nome da entidade na query
        /// </summary>
		/// <value>
        /// String contendo o nome da propriedade e o nome da entidade concatenado. Utiliza os campos de status para o where, definidos pelo CampoStatus da classe <see cref="Campo"/>. Sem campo de status retorna 1=1
		/// </value>
        /// <example>
        /// String = Entidade.CdSr = @CdSr
		/// </example>
        public string GetWhereAtivo()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in Campos.ToList())
            {
                if (item.Value.CampoStatus)
                {
                    sb.AppendFormat(" {2}.{0} = {1} AND ", item.Key.Name, GetParameterName(item.Key.Name), EntidadeName);
                }
            }

            if (!string.IsNullOrEmpty(sb.ToString()))
                return sb.ToString().Substring(0, sb.Length - " AND ".Length);
            else
                return "1=1";
        }

        /// <summary>
        /// Obtem um parametro para uso de where de acordo com o parametro,contém o nome da entidade na query
        /// </summary>
		/// <param name="field">
        /// Nome do campo do parametro que vai ser passado no where, acrescenta 
		/// </param>
        ///  <value>
        /// String contendo o nome da propriedade e o nome da entidade concatenado. Utiliza os parametros passados na query
		/// </value>
        /// <example>
        /// String = Cd_Usuario = @CdUsuario
		/// </example>
        public string GetWhere(string field)
        {
            return GetWhere(field, this.EntidadeName);
        }

        /// <summary>
        /// Obtem um parametro para uso de where de acordo com o parametro e o alias passado
        /// </summary>
		/// <param name="field">
        /// Nome do campo do parametro que vai ser passado no where 
		/// </param>
        ///  <param name="alias">
        /// Nome da tabela para incluir na query. Para ser utilizado com Join
		/// </param>
        /// <value>
        /// String contendo o nome da propriedade e passado o alias na query. Utiliza os parametros da query passados no metodo
		/// </value>
        /// <example>
        /// String = Cd_Usuario = @CdUsuario
		/// </example>
        public string GetWhere(string field, string alias)
        {
            return string.Format(" {0}.{1} = {2}", alias, field, GetParameterName(field));
        }

        /// <summary>
        /// Identifica se a posição passada passa der insert, desconsidera autoincremento e campo com sequencia que não devem ser inseridos na query
        /// </summary>
		/// <param name="index">
        /// Numero da posição que vai ser passado para descobrir o campo associado
		/// </param>
        /// <value>
        /// booleano se é um campo de Insert 
		/// </value>
        public bool IsInsertParam(int index)
        {

            var item = Campos.ToList()[index];
            var propriedade = item.Key;
            var campo = item.Value;

            // caso tenha autoincremento, ignora-o
            if (EntAtr.AutoIncremento && propriedade.Name == EntAtr.ChavePrimaria || campo.ContemSequencia )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Identifica se é a propriedade de status ou não
        /// </summary>
		/// <param name="index">
        /// Numero da posição que vai ser passado para descobrir o campo associado
		/// </param>
        ///  <value>
        /// Booleano se o campo passado é o campo de status
		/// </value>
        public bool IsStatusParam(int index)
        {
            var item = Campos.ToList()[index];            
            var campo = item.Value;

            return campo.CampoStatus;
        }

        /// <summary>
        /// Obtém o valor original do item que deve ser inserido como script sql ou parametro
        /// </summary>
        /// <param name="index">
        /// Index que vai ser passado para obter as informações contidas da query.
        /// Posição da query que valor de parametro corresponde
		/// </param>
        /// <param name="item">
        /// Item que vai ser passado com as informações refletidas em getValue
		/// </param>
         ///  <returns>
        /// Object com o valor da propriedade na posição informada, obtido por reflexão, ou a data atual quando o campo é de data atual
		/// </returns>
        public object GetCommandOriginalValue(int index, object item)
        {
            var atributoCampo = Campos.ToList()[index];
            if (atributoCampo.Value.IsDataAtual)
            {
                return DateTime.Now;
            }
            else
            {                
                var prop = atributoCampo.Key;
                return prop.GetValue(item, null);                
            }
        }

        /// <summary>
        /// Obtém o valor do item que deve ser inserido como script sql ou parametro
        /// </summary>
        /// <param name="index">
        /// Index que vai ser passado para obter as informações contidas da query.
        /// Posição da query que valor de parametro corresponde
		/// </param>
        /// <param name="item">
        /// Item que vai ser passado com as informações refletidas em getValue
		/// </param>
         ///  <returns>
        /// Object com o valor da propriedade na posição informada, obtido por reflexão
		/// </returns>
        public object GetCommandValue(int index, object item)
        {
            Type type = null;
            return GetCommandValue(index, item, out type);
        }

        /// <summary>
        /// Obtém o valor do item que deve ser inserido como script sql ou parametro
        /// </summary>
        /// <param name="index">
        /// Index que vai ser passado para obter as informações contidas da query.
        /// Posição da query que valor de parametro corresponde
		/// </param>
        /// <param name="item">
        /// Item que vai ser passado com as informações refletidas em getValue
		/// </param>
        /// <param name="type">
        /// Tipo da propriedade na posição informada.
		/// </param>
        ///  <returns>
        /// object com o valor da propriedade obtido por reflexão; Guid é convertido em string, campo de data atual retorna a data atual e valor padrão retorna o DefaultValue do <see cref="Campo"/>
		/// </returns>
        public object GetCommandValue(int index, object item, out Type type)
        {
            var prop = Campos.ToList()[index].Key;
            var campo = Campos.ToList()[index].Value;
            type = prop.PropertyType;

            object initializeValue = (item == null)? null : prop.GetValue(item, null);

            if (EntAtr.IsGuid && prop.Name == EntAtr.ChavePrimaria) return ((Guid)prop.GetValue(item, null)).ToString();
            else if (type.ToString() == "System.Guid") return ((Guid)prop.GetValue(item, null)).ToString();
            else if (campo.IsDataAtual) return DateTime.Now;
            else
            {
                if (campo.DefaultValue != null && Equals(initializeValue, rd.GetDefaultValue(type)))
                {
                    return campo.DefaultValue;
                }
                return initializeValue;
            }
        }

        /// <summary>
        /// Obtém o valor do item que deve ser passado como parametro para o banco de dados
        /// </summary>
        /// <param name="campo">
        /// Nome do campo passado na query
        /// </param>
        /// <param name="item">
        /// Item de onde o valor é obtido por reflexão
        /// </param>
        /// <value>
        /// Object com o valor da propriedade de nome informado, ou o DefaultValue do <see cref="Campo"/>
        /// </value>
        public object GetCommandValue(string campo, object item)
        {
            var prop = Campos.ToList().FirstOrDefault(x => x.Key.Name == campo).Key;
            var atrCampo = Campos.ToList().FirstOrDefault(x => x.Key.Name == campo).Value;
            if (prop == null) throw new ArgumentException(
                string.Format("Objeto item [{0}] passado como parametro não contém a propriedade com nome [{1}]", item, campo));

            object valor = prop.GetValue(item, null);
            if (atrCampo.DefaultValue != null && Equals(valor, rd.GetDefaultValue(prop.PropertyType)))
            {
                return atrCampo.DefaultValue;
            }
            return valor;
        }

        /// <summary>
        /// Obtem o Dbtype da propriedade chave primaria
        /// </summary>
		/// <value>
        /// Enum <see cref="System.Data.DbType"/>
		/// </value>
        public DbType GetDbType()
        {
            return rd.RetornaDbType(this.ChavePrimaria);
        }

        /// <summary>
        /// Obtem o Dbtype que é setado no value qualquer da propriedade
        /// </summary>
		/// <param name="index">
        /// Numero da posição que vai ser passado para descobrir o campo associado
		/// </param>
        ///  <value>
        /// Enum <see cref="System.Data.DbType"/>
		/// </value>
        public DbType GetDbType(int index)
        {
            return rd.RetornaDbType(Campos.ToList()[index].Key.Name);
        }

        /// <summary>
        /// Obtem o Dbtype que é setado no value qualquer da propriedade
        /// </summary>
		/// <param name="campo">
        /// Nome do campo que vai conter a informação
		/// </param>
        ///  <value>
        /// Enum <see cref="System.Data.DbType"/>
		/// </value>
        public DbType GetDbType(string campo)
        {
            return rd.RetornaDbType(campo);
        }

        /// <summary>
        /// Obtem o nome da propriedade pela posição passada de parametro
        /// </summary>
		/// <param name="index">
        /// Numero da posição que vai ser passado para descobrir o campo associado
		/// </param>
        ///  <value>
        /// String contendo o nome do paremetro
		/// </value>
        /// <example>
        /// String: @Con_Incrivel
		/// </example>
        public string GetParameterName(int index)
        {
            return GetParameterName(Campos.ToList()[index].Key.Name);
        }

        /// <summary>
        /// Seta o valor da propriedade chave primaria do item
        /// </summary>
		/// <param name="item">
        /// Item que vai ser passado para receber o novo valor
		/// </param>
        /// <param name="valor">
        /// Valor para inserir no object
		/// </param>
        public void SetAutoIncrementoValue(object item, object valor)
        {
            var prop = Campos.ToList().Find(x => x.Key.Name == EntAtr.ChavePrimaria).Key;
            prop.SetValue(item, valor, null);
        }

        /// <summary>
        /// Verifica se a chave primaria preenchida tem valor diferente do padrão
        /// </summary>
        /// <param name="item">
        /// Item que vai ser passado para obter a chave primaria e comparar
		/// </param>
        ///  <value>
        /// Booleano se o campo de chave primaria tem valor, com base no campo ChavePrimaria da classe <see cref="Entidade"/>
		/// </value>
        public bool ChaveHasValue(object item)
        {
            var prop = Campos.ToList().Find(x => x.Key.Name == EntAtr.ChavePrimaria).Key;
            object valor = prop.GetValue(item, null);
            if (valor.Equals(rd.GetDefaultValue(prop.PropertyType)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Obtem o valor da propriedade chave primaria com base no campo ChavePrimaria da classe <see cref="Entidade"/> 
        /// </summary>
		/// <param name="item">
        /// Item que vai ser passado para obter as informações contidas no atributo.
		/// </param>
        ///  <returns>
        /// Object contendo o valor da propriedade
		/// </returns>
        public object GetChaveValue(object item)
        {
            var prop = Campos.ToList().Find(x => x.Key.Name == EntAtr.ChavePrimaria).Key;
            if (EntAtr.IsGuid)
            {
                return ((Guid)prop.GetValue(item, null)).ToString();
            }
            return prop.GetValue(item, null);
        }

        /// <summary>
        /// Verifica se contém sequencia
        /// </summary>
		/// <value>
        /// Booleano se contém sequencia
		/// </value>
        public bool CampoComSequencia
        {
            get { return CamposComSequencia.Count > 0; }
        }

        /// <summary>
        /// Obtem os campos que contenham sequencia
        /// </summary>
		/// <value>
        /// Lista chave valor <see cref="Campo"/> contendo os campos e informações que possuem sequencia 
		/// </value>
        public Dictionary<System.Reflection.PropertyInfo, Campo> CamposComSequencia
        {
            get
            {

                var campos = new Dictionary<System.Reflection.PropertyInfo, Campo>();
                foreach (var campo in this.Campos)
                {
                    if (campo.Value.ContemSequencia) campos.Add(campo.Key, campo.Value);
                }
                return campos;
            }
        }

        /// <summary>
        /// Obtem os nomes dos campos que são dependentes
        /// </summary>
		/// <value>
        /// String contendo os nomes dos campos dependentes
		/// </value>
        public string[] ColunasDependentes
        {
            get
            {

                var campos = new List<string>();
                foreach (var campo in this.Campos)
                {
                    if (campo.Value.ColunaDependente)
                    {
                        campos.Add(campo.Key.Name);
                    }
                }
                return campos.ToArray();
            }
        }

        #endregion Metodos Auxiliares

        #region Implementação IPopulador

        /// <summary>
        /// Obtém o objeto responsavel por popular os campos do objeto
        /// </summary>
		/// <value>
        /// Atributo <see cref="Populador"/>
		/// </value>
        private Populador _Populador
        {
            get { return _populador ?? (_populador = new Populador()); }
        }


        /// <summary>
        /// Popular é o metodo responsavel por popular todas as propriedades do banco de dados baseando nos alias passados pelo parametro <see cref="Campo"/>
        /// </summary>
		/// <param name="dr">
        /// Informações do dr.
		/// </param>
		/// <param name="obj">
        /// objeto que vai ser popular 
		/// </param>
        public void Popular(object obj, IDataReader dr)
        {
            _Populador.Popular(obj, dr, false);
        }

        /// <summary>
        /// Popular é o metodo responsavel por popular todas as propriedades do banco de dados baseando nos alias passados pelo parametro <see cref="Campo"/>
        /// </summary>
        /// <param name="dr">
        /// Informações do dr.
        /// </param>
        /// <param name="obj">
        /// objeto que vai ser popular 
        /// </param>
        /// <param name="hasClasName">
        /// contem o nome da classe como prefixo no campo 
        /// </param>
        public void Popular(object obj, IDataReader dr, bool hasClasName)
        {
            _Populador.Popular(obj, dr, hasClasName);
        }


        /// <summary>
        /// Popular é o metodo responsavel por popular todas as propriedades do objeto 
        /// </summary>
		/// <param name="_ClassTableO">
        /// _ClassTableO objeto com as informações que vai ser passado para o objeto de destino 
		/// </param>
        /// <param name="_ClassTableD">
        /// _ClassTableD objeto destino com as informações que vai ser passado do campo 
        /// </param>
        public void Popular(object _ClassTableO, object _ClassTableD)
        {
            _Populador.Popular(_ClassTableO, _ClassTableD);
        }

        #endregion

        /// <summary>
        /// Obtem o resultado se faz parte do atributo Entidade
        /// </summary>
		/// <value>
        /// Booleano que vai contem as informações da propriedade do atributo Entidade quando identifica se é uma propriedade guid.
		/// </value>
        public bool IsGuid
        {
            get
            {
                return EntAtr.IsGuid;
            }
        }
    }
}
