namespace Pridemex.NewFramework
{
    /// <summary>
    /// Provedor de instancias singleton.
    /// </summary>
    public static class Singleton<T>
    {
        private static readonly object objLocker = new object();
        private static T _instance;

        /// <summary>
        /// Obtem a instancia singleton do tipo solicitado.
        /// </summary>
        public static T GetInstance()
        {
            lock (objLocker)
            {
                return _instance;
            }
        }

        /// <summary>
        /// Obtem a instancia singleton do tipo solicitado.
        /// </summary>
        public static T GetInstance(T defaultValue)
        {
            lock (objLocker)
            {
                if (_instance.IsNull())
                {
                    _instance = defaultValue;
                }

                return _instance;
            }
        }

        /// <summary>
        /// Define o valor da instancia singleton.
        /// </summary>
        public static T SetInstance(T value)
        {
            lock (objLocker)
            {
                _instance = value;
                return _instance;
            }
        }
    }
}
