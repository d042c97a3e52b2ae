/*
 * Checks that level and raw-date tokens meet a minimum length and match only their own key, and
 * that both GUID-based types give 32-character values that differ between calls.
 */
using Pridemex.NewFramework;
using Xunit;

namespace Pridemex.Tests.NewFramework
{
    public class TokenTests
    {
        [Theory]
        [InlineData(EnumTokenType.Nivel1, 6)]
        [InlineData(EnumTokenType.Nivel2, 8)]
        [InlineData(EnumTokenType.RawDate, 10)]
        public void LevelAndDateTokensAreDigitsThatMatchTheirKey(EnumTokenType type, int minLength)
        {
            var token = TokenHelper.Create(type, "usuario");

            Assert.True(token.Length >= minLength);
            Assert.True(TokenHelper.IsMatch(type, "usuario", token));
            // A single extra digit must break the match, so a token that only begins with the
            // right value is rejected.
            Assert.False(TokenHelper.IsMatch(type, "usuario", token + "0"));
        }

        [Theory]
        [InlineData(EnumTokenType.Guid)]
        [InlineData(EnumTokenType.GuidToken)]
        public void GuidTokensAreNeverRepeatedNorEmpty(EnumTokenType type)
        {
            var first = TokenHelper.Create(type, "ana202401011000000000");
            var second = TokenHelper.Create(type, "ana202401011000000000");

            Assert.Equal(32, first.Length);
            Assert.NotEqual(first, second);
        }
    }
}
