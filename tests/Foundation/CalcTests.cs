/*
 * Checks that FleeCalcAdapter evaluates expressions using the parameters and functions registered
 * on it.
 */
using Pridemex.Foundation.Core.Calc;
using Xunit;

namespace Pridemex.Tests.Foundation
{
    public class CalcTests
    {
        private class Dobro : ICalcFunction
        {
            /// <summary>
            /// Unboxes its argument as double, which is why SALARIO is added as 1500d.
            /// </summary>
            public object Eval(params object[] parameters) { return (double)parameters[0] * 2; }
        }

        [Fact]
        public void FleeResolvesTheEnginesParametersAndFunctions()
        {
            var calc = new FleeCalcAdapter();
            calc.AddParameter("SALARIO", 1500d);
            calc.AddFunction("DOBRO", new Dobro());

            Assert.Equal(4500d, calc.Evaluate("[SALARIO] * 3"));
            Assert.Equal(3000d, calc.Evaluate("DOBRO(SALARIO)"));
        }
    }
}
