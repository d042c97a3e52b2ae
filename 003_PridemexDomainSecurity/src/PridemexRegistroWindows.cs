/*
 * Stores the three key parts in the Windows registry, each in a different hive. Nivel1 goes under
 * ClassesRoot, Nivel2 under LocalMachine and Nivel3 under CurrentUser. All three use the subkey
 * path in KeyLocal, then a subkey named from the client code, under a value named XN. Reading and
 * writing must use the same client code, because the subkey names come from it.
 */
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;
using Microsoft.Win32;

namespace Pridemex.Domain.Security
{
    public class PridemexRegistroWindows : IPridemexRegistroBuilder
    {
        public static string KeyRoot = @"SOFTWARE\PRIDEMEX";
        public static string KeyUser = @"SOFTWARE\PRIDEMEX";
        public static string KeyLocal = @"SOFTWARE\PRIDEMEX";
        /// <summary>
        /// Name of the registry value that holds each part inside its per-level subkey.
        /// </summary>
        static string Key = "XN";

        readonly string _codCliente;

        public PridemexRegistroWindows(string codCliente)
        {
            _codCliente = codCliente;
        }

        protected string KeyN1
        {
            get
            {
                // Same naming as the file store: client ABC uses subkeys XAK, XBY and XCZ. Missing
                // characters become N.
                return StringHelper.Format("X{0}K", _codCliente.IsNotEmpty() && _codCliente.Length >= 1 ? _codCliente.Substring(0, 1) : "N");
            }
        }

        protected string KeyN2
        {
            get
            {
                return StringHelper.Format("X{0}Y", _codCliente.IsNotEmpty() && _codCliente.Length >= 2 ? _codCliente.Substring(1, 1) : "N");
            }
        }

        protected string KeyN3
        {
            get
            {
                return StringHelper.Format("X{0}Z", _codCliente.IsNotEmpty() && _codCliente.Length >= 3 ? _codCliente.Substring(2, 1) : "N");
            }
        }

        #region IPridemexRegistroBuilder

        public PridemexChave ObterChave()
        {
            var chave = new PridemexChave();

            // CreateSubKey opens the key or creates it when absent, so even a read creates empty
            // keys. A missing value falls back to the part's current value, which is the unset
            // default of a new PridemexChave.
            chave.Nivel1 = Registry.ClassesRoot.CreateSubKey(KeyLocal).CreateSubKey(KeyN1).GetValue(Key, chave.Nivel1).AsString();
            chave.Nivel2 = Registry.LocalMachine.CreateSubKey(KeyLocal).CreateSubKey(KeyN2).GetValue(Key, chave.Nivel2).AsString();
            chave.Nivel3 = Registry.CurrentUser.CreateSubKey(KeyLocal).CreateSubKey(KeyN3).GetValue(Key, chave.Nivel3).AsString();

            return chave;
        }


        public void GravarChave(PridemexChave chave)
        {
            // The hive order must match ObterChave, or the parts would be read back into the wrong
            // levels.
            Registry.ClassesRoot.CreateSubKey(KeyLocal).CreateSubKey(KeyN1).SetValue(Key, chave.Nivel1);
            Registry.LocalMachine.CreateSubKey(KeyLocal).CreateSubKey(KeyN2).SetValue(Key, chave.Nivel2);
            Registry.CurrentUser.CreateSubKey(KeyLocal).CreateSubKey(KeyN3).SetValue(Key, chave.Nivel3);
        }
        #endregion 
    }
}
