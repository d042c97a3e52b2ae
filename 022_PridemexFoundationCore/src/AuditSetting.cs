/*
 * Process-wide audit switch, false until set; every read and write takes the internal Locker.
 */
namespace Pridemex.Foundation.Core
{
    public static class AuditSetting
    {
        internal static readonly object Locker = new object();

        private static bool _enabled = false;

        public static bool Enabled
        {
            get
            {
                lock (Locker)
                {
                    return _enabled;
                }
            }
            set
            {
                lock (Locker)
                {
                    _enabled = value;
                }
            }
        }

    }
}
