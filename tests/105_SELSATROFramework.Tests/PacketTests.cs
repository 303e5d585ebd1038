using System.Linq;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.Framework.Tests
{
    public class PacketTests
    {
        [Fact]
        public void Encode_PacksFieldsMsbFirstLittleEndianLowByteFirstAndPadsLastByte()
        {
            OpcodePacket packet = new OpcodePacket { Value = 0xA, Wide = 0x1234 };
            // 0x01 | 1010 | 0x34 | 0x12 | 4 zero pad bits
            Assert.Equal(new byte[] { 0x01, 0xA3, 0x41, 0x20 }, packet.ToByteArray());
        }

        [Fact]
        public void Decode_PicksThePacketWhoseHeaderMatches_AfterOthersRejectedTheBytes()
        {
            // The first candidate reads the opcode and gives up; the next must still see every bit.
            PacketBase packet = new TestPacketList().BytesToPacket(new byte[] { 0x02, 0x53, 0x41, 0x20 });
            OtherOpcodePacket other = Assert.IsType<OtherOpcodePacket>(packet);
            Assert.Equal(5u, other.Value);
            Assert.Equal(0x1234u, other.Wide);
        }

        [Theory]
        [InlineData(new byte[] { 0x03, 0x00, 0x00, 0x00 })]        // no packet has opcode 3
        [InlineData(new byte[] { 0x01, 0x00 })]                    // too short for the fields
        [InlineData(new byte[] { 0x01, 0x00, 0x00, 0x00, 0x00 })]  // a byte too many
        public void Decode_RejectsBytesNoPacketTakes(byte[] bytes)
        {
            Assert.Throws<System.Exception>(() => new TestPacketList().BytesToPacket(bytes));
        }

        [Fact]
        public void DeepCopy_RebuildsTheFieldsAndKeepsFlags()
        {
            OpcodePacket packet = new OpcodePacket { Value = 7, Wide = 0xBEEF, Flags = (uint)PacketStateFlag.TransmitSuccess };
            OpcodePacket copy = (OpcodePacket)packet.DeepCopy();
            Assert.Equal(new[] { 7u, 0xBEEFu, 1u }, new[] { copy.Value, copy.Wide, copy.Flags });
        }

        [Theory]
        [InlineData(new uint[] { 0x12 }, 0x12u)]
        [InlineData(new uint[] { 0x12, 0x34 }, 0x1234u)]
        [InlineData(new uint[] { 0x12, 0x34, 0x56 }, 0x123456u)]
        public void UintListToUint_MsbFirst_EndsOnTheLastElementAsLsb(uint[] bytes, uint expected)
        {
            Assert.Equal(expected, Conversions.UintListToUint(bytes.ToList()));
        }

        [Theory]
        [InlineData("0A FF", new byte[] { 0x0A, 0xFF })]
        [InlineData("", new byte[0])]
        public void PacketData_DecodesHexAscii(string hex, byte[] expected)
        {
            PacketData data = new PacketData(System.Text.Encoding.ASCII.GetBytes(hex.Replace(" ", "")), true);
            Assert.Equal(expected, data.bytes);
            Assert.Equal(hex.Replace(" ", ""), System.Text.Encoding.ASCII.GetString(data.ToHexAsciiByteArray()));
        }
    }
}
