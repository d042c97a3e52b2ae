namespace Pridemex.Foundation.Core.Param
{
    /// <summary>
    /// Param provider
    /// </summary>
    public class ParamHelper
    {
        /// <summary>
        /// Retorna InformationParamsApp.
        /// </summary>
        public static object GetParam(string name)
        {           
            // Every call goes through ParamFactory.Current, so this class holds no parameters of
            // its own.
            return ParamFactory.Current.GetParam(name);
        }

        /// <summary>
        /// Verifica se existe InformationParamsApp.
        /// </summary>
        public static bool HasParam(string name)
        {
            return ParamFactory.Current.HasParam(name);
        }

        /// <summary>
        /// Adiciona InformationParamsApp.
        /// </summary>
        public static void AddParam(string name, object value)
        {
            // Writes into the shared store, so the value is seen by every caller of
            // ParamFactory.Current.
            ParamFactory.Current.AddParam(name, value);
        }
    }
}
