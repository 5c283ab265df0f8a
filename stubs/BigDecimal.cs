// Stand-in for CognitioConsulting.Numerics.BigDecimal, which no registry serves: it hands on to the
// NuGet package ExtendedNumerics.BigDecimal.
using System.Numerics;

namespace CognitioConsulting.Numerics
{
    public struct BigDecimal
    {
        readonly ExtendedNumerics.BigDecimal value;

        BigDecimal(ExtendedNumerics.BigDecimal value) => this.value = value;

        public static BigDecimal Parse(string input) => new BigDecimal(ExtendedNumerics.BigDecimal.Parse(input));
        public BigInteger GetWholePart() => value.GetWholePart();
    }
}
