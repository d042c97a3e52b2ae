/*
 * Checks CPF, CNPJ and PIS numbers by recomputing their modulo-11 check digits from weighted sums
 * of the leading digits and comparing them with the end of the string, and checks that an IP
 * string has four integer parts between 0 and 255. The identifier checks first reduce the input
 * with ExtractDigits, then require IsNumeric, reject input for which IsSingleChar holds, and
 * demand a minimum length before any arithmetic. Each check returns its answer as a bool, starting
 * from false, except IsValidIp, which starts from true and clears it on any failure.
 */
using System;

namespace Pridemex.NewFramework
{
    public static class Validate
    {
        /// <summary>
        /// Valida um cpf.
        /// </summary>
        public static bool IsValidCpf(string cpf)
        {
            bool result = false;
            cpf = cpf.ExtractDigits();

            // Requires at least 11 characters; longer input is accepted, with the weights reading
            // digits from the start while the final check compares the end.
            if (cpf.IsNumeric() && !cpf.IsSingleChar() && !(cpf.Length < 11))
            {
                int digitOne = 0;
                int digitTwo = 0;
                int[] pesos1CPF = { 10, 9, 8, 7, 6, 5, 4, 3, 2 };
                int[] pesos2CPF = { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };
                int sum1 = 0;
                int sum2 = 0;

                // First check digit: the first nine digits times weights 10 down to 2.
                for (int i = 0; i <= pesos1CPF.GetUpperBound(0); i++)
                {
                    sum1 += pesos1CPF[i] * Convert.ToInt32(cpf[i].ToString());
                }

                int mod1 = sum1 % 11;
                // Remainder 0 or 1 gives 0, any other gives 11 minus it; e.g. sum1 = 162 gives 162
                // % 11 = 8 and digitOne = 3.
                if (mod1 == 1 || mod1 == 0)
                {
                    digitOne = 0;
                }
                else
                {
                    digitOne = 11 - mod1;
                }

                // The second sum weights the first ten digits, 11 down to 2, so the input's own
                // tenth digit enters it rather than the computed digitOne; a wrong tenth digit
                // still fails at EndsWith.
                for (int i = 0; i <= pesos2CPF.GetUpperBound(0); i++)
                {
                    sum2 += pesos2CPF[i] * Convert.ToInt32(cpf[i].ToString());
                }

                int mod2 = sum2 % 11;
                if (mod2 == 1 || mod2 == 0)
                {
                    digitTwo = 0;
                }
                else
                {
                    digitTwo = 11 - mod2;
                }

                string digits = digitOne.ToString() + digitTwo.ToString();

                // Both computed digits must form the last two characters, so digitOne 3 and
                // digitTwo 0 require the string to end in "30".
                result = cpf.EndsWith(digits);
            }

            return result;
        }

        /// <summary>
        /// Valida um cnpj.
        /// </summary>
        public static bool IsValidCnpj(string cnpj)
        {
            bool result = false;
            cnpj = cnpj.ExtractDigits();

            // At least 14 characters are required; the two weight sets cover the first 12 and
            // first 13 digits.
            if (cnpj.IsNumeric() && !cnpj.IsSingleChar() && !(cnpj.Length < 14) )
            {
                int digitOne = 0;
                int digitTwo = 0;
                int[] pesos1CNPJ = { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
                int[] pesos2CNPJ = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
                int sum1 = 0;
                int sum2 = 0;

                for (int i = 0; i <= pesos1CNPJ.GetUpperBound(0); i++)
                {
                    sum1 += pesos1CNPJ[i] * Convert.ToInt32(cnpj[i].ToString());
                }

                int mod1 = sum1 % 11;
                // mod1 < 2 is the same 0-or-1 rule as the CPF check; e.g. remainder 10 gives digit
                // 1.
                if (mod1 < 2)
                {
                    digitOne = 0;
                }
                else
                {
                    digitOne = 11 - mod1;
                }

                for (int i = 0; i <= pesos2CNPJ.GetUpperBound(0); i++)
                {
                    sum2 += pesos2CNPJ[i] * Convert.ToInt32(cnpj[i].ToString());
                }

                int mod2 = sum2 % 11;
                if (mod2 < 2)
                {
                    digitTwo = 0;
                }
                else
                {
                    digitTwo = 11 - mod2;
                }

                string digits = digitOne.ToString() + digitTwo.ToString();

                result = cnpj.EndsWith(digits);
            }

            return result;
        }

        /// <summary>
        /// Valida um pis.
        /// </summary>
        public static bool IsValidPis(string pis)
        {
            bool result = false;
            pis = pis.ExtractDigits();

            // Eleven characters minimum; the first ten digits are weighted and a single check
            // digit is compared.
            if (pis.IsNumeric() && !pis.IsSingleChar() && !(pis.Length < 11))
            {
                int[] pesosPIS = { 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
                int sum1 = 0;

                for (int i = 0; i <= pesosPIS.GetUpperBound(0); i++)
                {
                    sum1 += pesosPIS[i] * Convert.ToInt32(pis[i].ToString());
                }

                int mod1 = sum1 % 11;
                // mod1 is reused to hold the check digit: remainder 0 or 1 gives 0, otherwise 11
                // minus it, e.g. remainder 4 gives 7.
                if (mod1 < 2)
                {
                    mod1 = 0;
                }
                else
                {
                    mod1 = 11 - mod1;
                }

                // Only the last character is compared, against the single computed digit.
                result = pis.EndsWith(mod1.ToString());
            }

            return result;
        }

        /// <summary>
        /// Valida um ip.
        /// </summary>
        public static bool IsValidIp(string ip)
        {
            bool result = true;
            try
            {
                var split = ip.SplitWith(".");

                // Exactly four parts are required, so "10.0.0" fails here.
                if (split.HasCountOf(4))
                {
                    foreach (string item in split)
                    {
                        // Convert.ToInt32 throws FormatException or OverflowException on
                        // non-numeric or oversized parts, which the catch turns into false; it
                        // also accepts surrounding spaces and a sign, so " 10" and "+10" pass.
                        int value = Convert.ToInt32(item);

                        if (value < 0 || value > 255)
                        {
                            result = false;
                            break;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch
            {
                // Any exception raised while splitting or converting counts as an invalid address.
                result = false;
            }

            return result;
        }
    }
}
