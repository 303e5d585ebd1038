using System;
using System.Text;
using RALNOZA.VISA;
using Xunit;

namespace RALNOZAVISA.Tests
{
    public class Visa32Tests : IDisposable
    {
        // Each test talks to its own instrument (the stand-in keeps one per resource string).
        private readonly Visa32 visa = new Visa32 { Resource = "TCPIP0::10.0.0." + Guid.NewGuid().ToString("N") + "::INSTR" };

        public void Dispose()
        {
            visa.Close();
        }

        [Fact]
        public void WrittenSettingIsReadBackAfterReopen()
        {
            visa.WriteString("SOURce:POWer -12.5");
            visa.Close();
            Assert.False(visa.IsOpen());

            visa.WriteString("SOUR:POW?");

            Assert.True(visa.IsOpen());
            Assert.Equal("-12.5\n", visa.ReadString());
        }

        [Fact]
        public void EscapedLineFeedSendsTwoCommands()
        {
            visa.WriteString(@"FREQ 1e9\nFREQ?");
            Assert.Equal("1e9\n", visa.ReadString());
        }

        [Fact]
        public void ReplyLongerThanOneReadArrivesWhole()
        {
            string label = new string('A', 600);
            visa.WriteString("CAT:LAB " + label);
            visa.WriteString("CAT:LAB?");
            Assert.Equal(label + "\n", visa.ReadString());
        }

        [Fact]
        public void BytesWrittenAreOneMessageAndTheReplyIsReadInPieces()
        {
            visa.Write(Encoding.ASCII.GetBytes("*IDN?"));

            Assert.Equal((byte)'S', visa.ReadByte());
            byte[] rest = visa.Read(8);
            Assert.Equal("tand-in,", Encoding.ASCII.GetString(rest));
            Assert.Contains(visa.Resource, visa.ReadString(200));
            Assert.Empty(visa.Read(0));
        }

        [Fact]
        public void TimeoutSetBeforeOpenIsAppliedAndWriteStringKeepsIt()
        {
            visa.IOTimeout = TimeSpan.FromMilliseconds(2500);
            visa.Open();
            Assert.Equal(2500, visa.IOTimeout.TotalMilliseconds);

            visa.WriteString("*CLS");
            Assert.Equal(2500, visa.IOTimeout.TotalMilliseconds);
        }

        [Fact]
        public void ReadWithNoReplyThrowsAndClosesTheSession()
        {
            visa.WriteString("NOSUCH?");

            Exception ex = Assert.Throws<Exception>(() => visa.ReadString());
            Assert.Contains("viRead() error: Timeout", ex.Message);
            Assert.False(visa.IsOpen());

            visa.WriteString("SYST:ERR?");
            Assert.Equal("-113,\"Undefined header\"\n", visa.ReadString());
        }

        [Fact]
        public void OpenOfUnknownResourceThrowsAndLeavesItClosed()
        {
            visa.Resource = "nothing";
            Exception ex = Assert.Throws<Exception>(() => visa.Open());
            Assert.StartsWith("viOpen() error: ", ex.Message);
            Assert.False(visa.IsOpen());
            visa.Close();
        }
    }
}
