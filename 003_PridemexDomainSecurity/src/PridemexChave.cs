/*
 * Holds a license key as three parts so that each part can be stored in a different place. Chave
 * joins the parts on read and splits a whole key into thirds on write.
 */
using Pridemex.Foundation.Core;
using Pridemex.NewFramework;

namespace Pridemex.Domain.Security
{
    public class PridemexChave
    {
        private string _nivel1;
        private string _nivel2;
        private string _nivel3;

        public string Chave
        {
            // Reports empty unless all three parts are filled, so a partly stored key never comes
            // back as a shortened string.
            get
            {
                if (Nivel1.IsEmpty() || Nivel2.IsEmpty() || Nivel3.IsEmpty())
                    return string.Empty;

                return StringHelper.Concat(Nivel1, Nivel2, Nivel3);
            }
            set 
            {
                // A null or empty value leaves all three parts untouched, and any earlier part
                // values are not cleared.
                var chave = value.EnsureNotNull();

                if (chave.IsNotEmpty())
                {
                 // Integer division puts any remainder in the last part. A 10-character key gives
                 // numero 3 and parts of 3, 3 and 4 characters. With 1 or 2 characters numero is
                 // 0, so the whole key goes to Nivel1 and Chave keeps reading empty.
                 var numero   = chave.Length / 3;
                 if (numero > 0)
                 {
                     Nivel1= chave.Substring(0, numero);
                     Nivel2= chave.Substring(numero * 1, numero);
                     Nivel3= chave.Substring(numero * 2, chave.Length - numero * 2);
                 }
                 else
                 {
                     Nivel1= chave;
                 }
                }
            }
        }


        public string Nivel1
        {
            get
            {
                return _nivel1.EnsureNotNull();
            }
            set
            {
                _nivel1 = value;
            }
        }

        public string Nivel2
        {
            get
            {
                return _nivel2.EnsureNotNull();
            }
            set
            {
                _nivel2 = value;
            }
        }

        public string Nivel3
        {
            get
            {
                return _nivel3.EnsureNotNull();
            }
            set
            {
                _nivel3 = value;
            }
        }

    }
}
