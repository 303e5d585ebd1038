using System;
using System.Linq;
using SELSATRO.CYNENIA.NFC.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.NFC.Tests
{
    public class NciPacketTests
    {
        [Fact]
        public void Encode_NfceeModeSet_GivesNciHeaderLengthAndFields()
        {
            NfceeModeSetCmd cmd = new NfceeModeSetCmd();
            cmd.UserFields.NfceeId = 0x01;
            cmd.UserFields.NfceeMode = 0x01;
            // MT=1 PBF=0 GID=2 | RFU=0 OID=1 | length 2 | payload
            Assert.Equal(new byte[] { 0x22, 0x01, 0x02, 0x01, 0x01 }, cmd.ToByteArray());
        }

        [Fact]
        public void Encode_FromScriptText_FindsThePacketAndSetsItsFields()
        {
            PacketBase packet = new NFCPacketList().StringToPacket("NfceeModeSetCmd: NfceeId=0x10, NfceeMode=1");
            Assert.Equal(new byte[] { 0x22, 0x01, 0x02, 0x10, 0x01 }, Assert.IsType<NfceeModeSetCmd>(packet).ToByteArray());
            Assert.Throws<Exception>(() => new NFCPacketList().StringToPacket("NoSuchCmd: A=1"));
        }

        [Fact]
        public void Decode_NfceeDiscoverNtf_FromTheNfcPacketList()
        {
            // MT=3 GID=2 OID=0, NFCEE 0x10 enabled, 1 protocol (0x80), 1 TLV of 2 bytes
            byte[] bytes = { 0x62, 0x00, 0x09, 0x10, 0x00, 0x01, 0x80, 0x01, 0x00, 0x02, 0xAB, 0xCD };
            NfceeDiscoverNtf ntf = Assert.IsType<NfceeDiscoverNtf>(new NFCPacketList().BytesToPacket(bytes));
            Assert.Equal(0x10u, ntf.UserFields.NfceeId);
            Assert.Equal(new uint[] { 0x80 }, ntf.UserFields.SupportedNfceeProtocolsList);
            Assert.Equal(new uint[] { 0xAB, 0xCD }, ntf.UserFields.NfceeInformationTlvList.Single().ValueList);
            Assert.Equal("Nfcee Discover Ntf", ntf.Info.Name);
        }

        [Fact]
        public void Decode_ATypedResponseDecodesAsItsTypeAndAnUnknownOneAsGeneric()
        {
            // CORE_RESET_RSP: status OK, NCI 1.0, configuration kept
            Assert.IsType<CoreResetRsp>(new NFCPacketList().BytesToPacket(new byte[] { 0x40, 0x00, 0x03, 0x00, 0x10, 0x01 }));
            Assert.IsType<GenericResponse>(new NFCPacketList().BytesToPacket(new byte[] { 0x4F, 0x3E, 0x02, 0x00, 0x01 }));
        }

        [Fact]
        public void Receive_AStatusOnlyReplyReachesAGenericResponseWaitAndOnlyStatus5IsASyntaxError()
        {
            // As the firmware patch waits for the reply to its GID 0x0F OID 0x01 command
            ReceivePacketHandlerBase handler = new ReceivePacketHandlerBase(new NFCPacketList());
            handler.SetReceiveQueueState(true);
            handler.NotifyObserver(new IncomingPacketData(new byte[] { 0x4F, 0x01, 0x01, 0x00 }));
            handler.NotifyObserver(new IncomingPacketData(new byte[] { 0x4F, 0x01, 0x01, 0x05 }));
            Assert.Equal(new uint[] { 0 }, ((GenericResponse)handler.ReceiveOneType(typeof(GenericResponse), TimeSpan.FromMilliseconds(500))).UserFields.PayloadList);
            Assert.IsType<SyntaxErrorResponse>(handler.Receive(TimeSpan.FromMilliseconds(500)));
        }

        [Fact]
        public void Encode_GenericCommand_TakesGidOidAndPayloadFromItsFields()
        {
            GenericCommand cmd = new GenericCommand();
            cmd.UserFields.Gid = 0xF;
            cmd.UserFields.Oid = 0x1;
            cmd.UserFields.PayloadLength = 1;
            cmd.UserFields.PayloadList[0] = 0x01;
            Assert.Equal(new byte[] { 0x2F, 0x01, 0x01, 0x01 }, cmd.ToByteArray());
        }

        [Theory]
        [InlineData(new byte[] { 0x41, 0x01, 0x01, 0x00 })]       // a response, not the notification
        [InlineData(new byte[] { 0x61, 0x07, 0x02, 0x01 })]       // length says 2, one byte follows
        [InlineData(new byte[] { 0x61, 0x07, 0x01, 0x01, 0x00 })] // a byte more than the length
        public void Decode_RejectsWrongTypeOrLength(byte[] bytes)
        {
            Assert.False(new RfFieldInfoNtf().FromByteArray(bytes));
        }

        [Fact]
        public void Decode_RfFieldInfoNtf_ReadsItsStatus()
        {
            RfFieldInfoNtf ntf = new RfFieldInfoNtf();
            Assert.True(ntf.FromByteArray(new byte[] { 0x61, 0x07, 0x01, 0x01 }));
            Assert.Equal(RfFieldInfoNtf.UserFieldsWrapper.RfFieldStatusEnum.FIELD,
                RfFieldInfoNtf.UserFieldsWrapper.RfFieldStatusInfo.ValueToRfFieldStatus(ntf.UserFields.RfFieldStatus));
        }

        [Fact]
        public void Fields_CountFieldSizesItsListAndValuesAreBoundToTheirWidth()
        {
            CoreConnCreditsNtf ntf = new CoreConnCreditsNtf();
            ntf.UserFields.NumberOfEntries = 3;
            Assert.Equal(3, ntf.UserFields.EntryList.Count);
            ntf.UserFields.NumberOfEntries = 1;
            Assert.Single(ntf.UserFields.EntryList);
            Assert.Throws<Exception>(() => ntf.UserFields.NumberOfEntries = 0x100);
            Assert.Throws<Exception>(() => new GenericCommand().UserFields.Gid = 0x10);
        }

        [Fact]
        public void FieldInfo_EditingAFieldChangesThePacketBytes()
        {
            NfceeModeSetCmd cmd = new NfceeModeSetCmd();
            cmd.Info.UpdatePacketFromFieldInfo(1, "1");
            cmd.Info.UpdateFieldInfoFromPacket();
            Assert.Equal(0x01u, cmd.UserFields.NfceeMode);
            Assert.Equal("Enable the connected NFCEE", cmd.Info.FieldInfoList[1].ValueNote);
        }

        private class LastReceived : SELSATRO.Framework.IObserver<IncomingPacketData>
        {
            public IncomingPacketData Packet;
            public void NotifyObserver(IncomingPacketData packet) { Packet = packet; }
        }

        [Fact]
        public void Read_ADataReadySignalWhileThePayloadIsAwaitedKeepsTheRead()
        {
            // The device's data-ready command (0x01) starts a read: a length query, then the payload.
            ProtocolNCIReader reader = new ProtocolNCIReader();
            LastReceived received = new LastReceived();
            reader.RegisterReceiveDataObserver(received);
            reader.NotifyObserver(new IncomingPacketData(PacketDataType.PACKET_DATA_TYPE_COMMAND, new byte[] { 0x01 }));
            reader.NotifyObserver(new IncomingPacketData(PacketDataType.PACKET_DATA_TYPE_RESPONSE, new byte[] { 0x00, 0x00, 0x02 }));
            reader.NotifyObserver(new IncomingPacketData(PacketDataType.PACKET_DATA_TYPE_COMMAND, new byte[] { 0x01 }));   // signalled again
            reader.NotifyObserver(new IncomingPacketData(PacketDataType.PACKET_DATA_TYPE_RESPONSE, new byte[] { 0x40, 0x00, 0x02, 0x00, 0x01 }));
            Assert.Equal(new byte[] { 0x40, 0x00, 0x02, 0x00, 0x01 }, received.Packet.bytes);
        }
    }
}
