using RALNOZA.QTuner;
using Xunit;

namespace QTuner.Tests
{
    public class QTunerUtilsTests
    {
        [Theory]
        [InlineData("  Tx Power_2-dBm", null, "Tx Power_2-dBm")]   // leading spaces go, inner ones stay
        [InlineData("Band#1 (PCS)!", null, "Band1 PCS")]           // other characters go
        [InlineData("Café.v2", ".", "Caf.v2")]                     // exceptions stay, non-ASCII letters go
        [InlineData(" .x", " .", ".x")]                             // a leading space goes even as an exception
        public void KeepsOnlyCharactersAllowedInNames(string input, string exceptions, string expected)
        {
            Assert.Equal(expected, QTunerUtils.RemoveIllegalCharacters(input, exceptions == null ? null : exceptions.ToCharArray()));
        }
    }
}
