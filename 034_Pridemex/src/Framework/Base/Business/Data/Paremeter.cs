using System.Data;

namespace Pridemex.Framework.Base.Business.Data
{
    /// <summary>
    /// Classe Parametro de pesquisa SQL
    /// </summary>
    public class Paremeter
    {
        #region Atributos
        /// <summary>
        /// Nome
        /// </summary>
        private string _Name;

        /// <summary>
        /// Tipo de Dado
        /// </summary>
        private DbType _Type;

        /// <summary>
        /// Valor
        /// </summary>
        private object _Value;
        #endregion

        #region Propriedades
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public DbType DbType
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion
    }
}
