/*
 * Builds string tokens from a key and the moment the token object is constructed. Token captures
 * the key and DateTime.Now once, so every value it computes comes from that single instant. The
 * protected X0, X1 and X2 mix date parts with the key's ASCII byte sum. The Nivel classes combine
 * them into numeric strings of growing width, RawDateToken joins the formatted date and hour with
 * the key, and GuidToken hashes the key with a fresh random Guid on each call.
 */
using System;
using System.Linq;
using System.Text;

namespace Pridemex.NewFramework
{
    /// <summary> 
    /// Provê meios para identificação de uma informação.
    /// </summary>
    public class Token
    {
        private readonly string _key;
        private readonly DateTime _date;

        public Token(string key)
        {
            _key = key;
            // Captured once, so repeated Create calls on one instance give the same Nivel and
            // RawDateToken output.
            _date = DateTime.Now;
        }

        protected DateTime Date
        {
            get { return _date; }
        }

        protected string Key
        {
            get { return _key.EnsureNotNull(); }
        }

        #region Properties Calculated

        protected double X0
        {
            // The two-digit year goes through AsDouble and is scaled by 100 before the day is
            // added, so the day fills the last two decimal places.
            get { return _date.ToString("yy").AsDouble() * 100.0 + _date.Day; }
        }

        protected double X1
        {
            get { return _date.Year + _date.Month + _date.Day + _date.Hour; }
        }

        protected double X2
        {
            // Example: key "AB" has ASCII bytes 65 and 66, sum 131, so at hour 10 X2 is 141.
            // Characters outside ASCII are encoded as '?' (63).
            get { return Key.GetBytes(Encoding.ASCII).Sum(x => x.AsDouble()) + Date.Hour; }
        }

        #endregion
    }

    /// <summary>
    /// Nivel 1.
    /// </summary>
    public class Nivel1Token : Token, IToken
    {
        public Nivel1Token(string key)
            : base(key)
        { }

        public string Create()
        {
            // The format "000000" pads to at least six digits and rounds the double; larger values
            // print more digits, so six is a minimum length, not a fixed one.
            var result = ((Date.Hour + Date.Day + Date.Month) * X0 + X1 * 8 + X2).ToString("000000");

            // The parity of X2 picks the orientation: with X2 = 141 (odd) the digits pass through
            // Reverse, and with an even X2 they stay as computed.
            result = (X2 % 2 == 0) ? result : result.Reverse();

            return result;
        }
    }

    /// <summary>
    /// Nivel 2.
    /// </summary>
    public class Nivel2Token : Token, IToken
    {
        public Nivel2Token(string key)
            : base(key)
        { }

        public string Create()
        {
            var result = ((Date.Hour + Date.Day + Date.Month) * (X0 * 64) + ((X1 + X2) * 512)).ToString("00000000");

            result = (X2 % 2 == 0) ? result : result.Reverse();

            return result;
        }
    }

    /// <summary>
    /// Nivel 3.
    /// </summary>
    public class Nivel3Token : Token, IToken
    {
        public Nivel3Token(string key)
            : base(key)
        { }

        public string Create()
        {
            // Scaling by 2^12 and 2^16 widens the number; the ten-zero format again sets only a
            // minimum length.
            var result = ((Date.Hour + Date.Day + Date.Month) * (X0 * MathHelper.Pow(2.0, 12.0)) + ((X1 + X2) * MathHelper.Pow(2.0, 16.0))).ToString("0000000000");

            result = (X2 % 2 == 0) ? result : result.Reverse();

            return result;
        }
    }

    /// <summary>
    /// Nivel 4.
    /// </summary>
    public class Nivel4Token : Token, IToken
    {
        public Nivel4Token(string key)
            : base(key)
        { }

        public string Create()
        {
            var result = ((Date.Hour + Date.Day + Date.Month) * (X0 * MathHelper.Pow(2.0, 32.0)) + ((X1 + X2) * MathHelper.Pow(2.0, 36.0))).ToString("0000000000000000");

            result = (X2 % 2 == 0) ? result : result.Reverse();

            return result;
        }
    }

    /// <summary>
    /// Current date and hour as digits, followed by the key.
    /// </summary>
    public class RawDateToken : Token, IToken
    {
        public RawDateToken(string key)
            : base(key)
        { }

        public string Create()
        {
            // The pattern yyyyMMddHH always gives ten digits, so the key starts at position ten.
            return Date.ToString("yyyyMMddHH") + Key;
        }
    }

    /// <summary>
    /// Guid-shaped token hashed from the key and a new random Guid, so two tokens of the same key differ.
    /// </summary>
    public class GuidToken : Token, IToken
    {
        public GuidToken(string key)
            : base(key)
        { }

        public string Create()
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // MD5 yields exactly 16 bytes, the length the Guid constructor requires; "N"
                // prints them as 32 hex digits without dashes.
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Key + System.Guid.NewGuid().ToString("N")));
                return new System.Guid(hash).ToString("N");
            }
        }
    }
}
