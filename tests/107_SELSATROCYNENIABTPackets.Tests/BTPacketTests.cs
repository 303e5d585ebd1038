using SELSATRO.CYNENIA.BT.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.BT.Tests
{
    public class BTPacketTests
    {
        [Fact]
        public void Encode_Reset_IsOpcodeLittleEndianAndZeroLength()
        {
            Assert.Equal(new byte[] { 0x03, 0x0C, 0x00 }, new Reset().ToByteArray());
        }

        [Fact]
        public void Decode_CommandCompleteForReset_IsPickedFromThePacketList()
        {
            PacketBase packet = new BTPacketList().BytesToPacket(new byte[] { 0x0E, 0x04, 0x01, 0x03, 0x0C, 0x00 });
            CommandCompleteForReset complete = Assert.IsType<CommandCompleteForReset>(packet);
            Assert.Equal(ErrorCodeEnum.SUCCESS, ErrorCodeInfo.ValueToErrorCode(complete.UserFields.Status));
        }

        [Fact]
        public void AclData_EncodesAndDecodesItsFields()
        {
            AclData acl = new AclData();
            acl.UserFields.Handle = 0x01;
            acl.UserFields.Flags = 0x20;
            acl.UserFields.DataLength = 2;
            acl.UserFields.DataList[0] = 0xAA;
            acl.UserFields.DataList[1] = 0x55;
            byte[] bytes = acl.ToByteArray();
            AclData back = new AclData();
            Assert.True(back.FromByteArray(bytes));
            Assert.Equal(new uint[] { 0xAA, 0x55 }, back.UserFields.DataList);
        }

        [Theory]
        [InlineData(0x81u)] // -127 dBm
        [InlineData(0xF6u)] // -10 dBm
        [InlineData(0xFFu)] // -1 dBm
        public void ExtendedAdvertisingTxPower_NegativeLevelIsItsSignedByte(uint code)
        {
            Assert.Equal(ExtendedAdvertisingTxPowerInfo.ValueToExtendedAdvertisingTxPower(code), (ExtendedAdvertisingTxPowerEnum)code);
        }

        [Theory]
        [InlineData(new byte[] { 0x0E, 0x05, 0x01, 0x03, 0x0C, 0x00 })] // length says 5, 4 follow
        [InlineData(new byte[] { 0x0E, 0x04, 0x01, 0x01, 0x04, 0x00 })] // answers Inquiry, not Reset
        public void Decode_CommandComplete_RejectsWrongLengthOrOpcode(byte[] bytes)
        {
            Assert.False(new CommandCompleteForReset().FromByteArray(bytes));
        }
    }
}
