using System.Threading;
using SELSATRO.CYNENIA.BT.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.BT.Tests
{
    public class RuleTests
    {
        [Theory]
        // A complete SDU carries the sequence number and SDU length before its bytes.
        [InlineData(IsoData.UserFieldsWrapper.PbFlagEnum.COMPLETE_SDU, new byte[] { 0x05, 0x20, 0x06, 0x00, 0x07, 0x00, 0x02, 0x00, 0xAA, 0xBB })]
        // A continuation fragment carries the bytes only.
        [InlineData(IsoData.UserFieldsWrapper.PbFlagEnum.CONTINUATION_FRAGMENT, new byte[] { 0x05, 0x10, 0x02, 0x00, 0xAA, 0xBB })]
        public void IsoData_LoadHeaderOnlyOnFirstOrCompleteSdus(IsoData.UserFieldsWrapper.PbFlagEnum flag, byte[] bytes)
        {
            IsoData iso = new IsoData();
            iso.UserFields.ConnectionHandle = 0x005;
            iso.UserFields.SetPbFlagAsPbFlagEnum(flag);
            iso.UserFields.PacketSequenceNumber = 7;
            iso.UserFields.IsoSduLength = 2;
            iso.UserFields.IsoSduList.AddRange(new uint[] { 0xAA, 0xBB });
            Assert.Equal(bytes, iso.ToByteArray());

            IsoData back = new IsoData();
            Assert.True(back.FromByteArray(bytes));
            Assert.Equal(new uint[] { 0xAA, 0xBB }, back.UserFields.IsoSduList);
            Assert.Equal(flag, back.UserFields.GetPbFlagAsPbFlagEnum());
        }

        [Fact]
        public void IsoData_LoadLengthMustMatchTheBytes()
        {
            Assert.False(new IsoData().FromByteArray(new byte[] { 0x05, 0x10, 0x03, 0x00, 0xAA, 0xBB }));
        }

        [Theory]
        [InlineData(0, true)]   // no LE buffers: LE links share the BR/EDR pool
        [InlineData(4, false)]
        public void AclBuffers_LeLinksUseTheirOwnPoolOnlyWhenTheControllerHasOne(int leBuffers, bool shared)
        {
            BTAPI api = new BTAPI(new BTPacketList(), new Logger("BT", "DUT1"), PacketReceiveMode.Asynchronous, new BTConfigSettings());
            AclDataBufferHandler handler = new AclDataBufferHandler(new SpecificPacketNotifier(), api, new ManualResetEvent(false));
            handler.SetAclBuffers(8, leBuffers);
            handler.AddBTConnection(1);
            handler.AddLEConnection(2);
            Assert.Equal(shared, handler.GetAclDataQueue(1) == handler.GetAclDataQueue(2));
            Assert.Equal(shared ? 8 : leBuffers, handler.GetAclDataQueue(2).MaximumBufferAvailable);
            handler.RemoveConnection(2);
            Assert.Null(handler.GetAclDataQueue(2));
        }

        [Theory]
        [InlineData(ProtocolHCI.SleepModeState.NONE, ConnectionSpecificProtocolInfo.SleepModeState.NONE)]
        [InlineData(ProtocolHCI.SleepModeState.IN_BAND_ALWAYS_AWAKE, ConnectionSpecificProtocolInfo.SleepModeState.IN_BAND_ALWAYS_AWAKE)]
        public void SleepMode_IsMatchedByName(ProtocolHCI.SleepModeState mode, ConnectionSpecificProtocolInfo.SleepModeState expected)
        {
            BTAPI api = new BTAPI(new BTPacketList(), new Logger("BT", "DUT1"), PacketReceiveMode.Asynchronous, new BTConfigSettings());
            api.SetSleepMode(mode);
            Assert.Equal(expected, api.GetSleepMode());
        }
    }
}
