using System;
using System.Collections.Generic;
using System.Linq;
using QC.QMSLPhone;
using SELSATRO.CYNENIA.ZigBee;
using SELSATRO.CYNENIA.ZigBee.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.ZigBee.Tests
{
    public class ZigBeeTests
    {
        [Fact]
        public void Encode_VsNvmSet_IsOpcodeThenLittleEndianFields()
        {
            VsNvmSet set = new VsNvmSet();
            set.UserFields.Nvmtag = 0x0102;
            set.UserFields.Nvmlength = 2;
            set.UserFields.NvmvalueList[0] = 0xAA;
            set.UserFields.NvmvalueList[1] = 0xBB;
            Assert.Equal(new byte[] { 26, 0x02, 0x01, 0x02, 0x00, 0xAA, 0xBB }, set.ToByteArray());
        }

        [Fact]
        public void Decode_Confirmation_ChecksItsEventCodeAndLength()
        {
            // packet length 7, TABI confirmation, VS_NVM_SET, length 3, status 0, tag 0x0102
            byte[] bytes = { 0x07, 0, 0, 0, 0x04, 26, 0x03, 0x00, 0x00, 0x02, 0x01 };
            VsNvmSetConfirmation confirmation = new VsNvmSetConfirmation();
            Assert.True(confirmation.FromByteArray(bytes));
            Assert.Equal(0x0102u, confirmation.UserFields.Nvmtag);
            Assert.False(new VsNvmSetConfirmation().FromByteArray(bytes.Take(10).ToArray()));            // shorter than its length
            Assert.False(new VsPokeConfirmation().FromByteArray(bytes));                                  // another event code
            Assert.Equal(bytes, confirmation.ToByteArray());
        }

        private static PacketBase Transact(ZigBeeAPI api, PacketBase request, Type confirmation)
        {
            ModeAgnosticDataReceiver receiver = new ModeAgnosticDataReceiver(api);
            receiver.Startup();
            try
            {
                api.Send(request);
                return receiver.Receive(confirmation, 10000);
            }
            finally
            {
                receiver.Shutdown();
            }
        }

        [Fact]
        public void Transport_TheRadioBehindDiagKeepsWhatNvmSetWroteAndGetReadsItBack()
        {
            // The 15.4 API joined to a shared diag connection, as the gooier joins it, with the phone behind.
            APIBase.OpenNewSharedDiagConnection("COM1", LibraryModeEnum.q2k, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, Phone.DiagType.QLIB_DIAG_TYPE_STANDARD);
            ZigBeeAPI api = new ZigBeeAPI(new ZigBeePacketList(), new Logger("15.4", "DUT1"), PacketReceiveMode.Asynchronous, false);
            api.Startup();
            try
            {
                api.AddToSharedDiagConnection("COM1", "FULL");
                VsNvmSet set = new VsNvmSet();
                set.UserFields.Nvmtag = 0x0010;
                set.UserFields.Nvmlength = 3;
                set.UserFields.NvmvalueList[0] = 1; set.UserFields.NvmvalueList[1] = 2; set.UserFields.NvmvalueList[2] = 3;
                VsNvmSetConfirmation setConfirmation = (VsNvmSetConfirmation)Transact(api, set, typeof(VsNvmSetConfirmation));
                Assert.Equal(new uint[] { 0, 0x10 }, new[] { setConfirmation.UserFields.Status, setConfirmation.UserFields.Nvmtag });

                VsNvmGet get = new VsNvmGet();
                get.UserFields.Nvmtag = 0x0010;
                VsNvmGetConfirmation got = (VsNvmGetConfirmation)Transact(api, get, typeof(VsNvmGetConfirmation));
                Assert.Equal(new uint[] { 1, 2, 3 }, got.UserFields.NvmvalueList);

                get.UserFields.Nvmtag = 0x0011;
                Assert.NotEqual(0u, ((VsNvmGetConfirmation)Transact(api, get, typeof(VsNvmGetConfirmation))).UserFields.Status);
            }
            finally
            {
                api.RemoveFromSharedDiagConnection("COM1");
                api.Shutdown();
                APIBase.CloseSharedDiagConnection("COM1");
            }
        }

        [Fact]
        public void Receive_ACommandAsTheFirstPacketIsFramedAndPassedOn()
        {
            // protocol ID 0x01, three bytes, length 5, identifier, one payload byte
            ProtocolTABI tabi = new ProtocolTABI();
            List<IncomingPacketData> received = new List<IncomingPacketData>();
            tabi.RegisterReceiveDataObserver(new GenericObserver<IncomingPacketData>(received.Add));
            tabi.NotifyObserver(new IncomingPacketData(PacketDataType.ZigBee, new byte[] { 0x01, 0, 0, 0, 0x05, 0, 0, 0, 0x00, 0xAA }));
            Assert.Equal(ZigBeePacketDataType.Command, ((ZigBeeIncomingPacketData)received.Single()).ZigBeePacketType);
        }

        [Theory]
        [InlineData("COM1")]               // no baud rate
        [InlineData("COM1", "38400", "RTS")] // a handshake other than NONE or HW
        public void Script_OpenComPortThatOpensNothingIsAnError(params string[] args)
        {
            ZigBeeScripter scripter = new ZigBeeScripter(new ZigBeeAPI(new ZigBeePacketList(), new Logger("15.4", "DUT1"), PacketReceiveMode.Asynchronous, false), new ZigBeePacketList());
            Assert.Equal(JallanorResult.JALLANOR_ERROR, scripter.GetJallanorCommandToDelegateMap()["ZigBee_OpenComPort"](new[] { "ZigBee_OpenComPort" }.Concat(args).ToArray()));
        }

        [Fact]
        public void RemoteDevices_UpdateByEitherAddressAndFindThem()
        {
            ZigBeeRemoteDeviceInfo devices = new ZigBeeRemoteDeviceInfo();
            devices.UpdateZigBeeRemoteDeviceList(DutaddressmodeEnum.ExtendedAddress_64_BIT, 0, 0x1122334455667788, 0x1AAA, 20, false);
            devices.UpdateZigBeeRemoteDeviceList(DutaddressmodeEnum.ShortAddress_16_BIT, 0x0003, 0x1122334455667788, 0x1AAA, 20, true);

            DutaddressmodeEnum mode; ulong address; uint panId, channel;
            Assert.True(devices.CheckAndGetZigBeeRemoteDeviceInfoByAddress(0x1122334455667788, out mode, out address, out panId, out channel));
            Assert.Equal(DutaddressmodeEnum.ShortAddress_16_BIT, mode);
            Assert.Equal(3ul, address);
            Assert.Single(devices.zigBeeRemoteDevices);
            Assert.False(devices.CheckAndGetZigBeeRemoteDeviceInfoByAddress(0x4444, out mode, out address, out panId, out channel));
        }
    }
}
