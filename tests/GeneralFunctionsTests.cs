/*
 * Checks that ASCIIStringToUnicode packs two bytes per character, first byte low: "ab" gives 0x61
 * low and 0x62 high, that is U+6261. It also checks that UnicodeStringToASCII reverses this, with
 * the zero padding of odd lengths dropped.
 */
using Xunit;

namespace CALRIRIX.Messaging.Tests
{
    public class GeneralFunctionsTests
    {
        [Fact]
        public void PackingIntoUnicodeAndBackGivesTheAsciiText()
        {
            Assert.Equal("\u6261", GeneralFunctions.ASCIIStringToUnicode("ab"));
            Assert.Equal("\u6261\u0063", GeneralFunctions.ASCIIStringToUnicode("abc")); // odd length: a zero byte completes it
            Assert.Equal("abc", GeneralFunctions.UnicodeStringToASCII(GeneralFunctions.ASCIIStringToUnicode("abc")));
            Assert.Equal("ab", GeneralFunctions.UnicodeStringToASCII("\u6261"));
        }
    }
}
