using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.CYNENIA.FMHCI.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.FMHCI.Tests
{
    public class FMHCIPacketTests
    {
        [Fact]
        public void Encode_SetMuteMode_IsOpcodeLengthAndParameters()
        {
            SetMuteMode cmd = new SetMuteMode();
            cmd.UserFields.HardMute = 1;
            cmd.UserFields.SoftMute = 0;
            uint opcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_MUTE_MODE);
            Assert.Equal(new byte[] { (byte)opcode, (byte)(opcode >> 8), 0x02, 0x01, 0x00 }, cmd.ToByteArray());
        }

        [Fact]
        public void Decode_CommandComplete_IsMatchedByTheOpcodeItAnswers()
        {
            uint opcode = CommandOpcodeInfo.CommandOpcodeToValue(CommandOpcodeEnum.SET_MUTE_MODE);
            byte[] bytes = { 0x0E, 0x04, 0x01, (byte)opcode, (byte)(opcode >> 8), 0x00 };
            PacketBase packet = new FMHCIPacketList().BytesToPacket(bytes);
            CommandCompleteForSetMuteMode complete = Assert.IsType<CommandCompleteForSetMuteMode>(packet);
            Assert.Equal(ErrorCodeEnum.SUCCESS, ErrorCodeInfo.ValueToErrorCode(complete.UserFields.Status));
            Assert.Contains(typeof(CommandCompleteForSetMuteMode), new SetMuteMode().ExpectedResponseTypes);
        }

        [Theory]
        [InlineData(new byte[] { 0x0E, 0x05, 0x01, 0x05, 0x4C, 0x00 })] // length says 5, 4 follow
        [InlineData(new byte[] { 0x0F, 0x04, 0x01, 0x05, 0x4C, 0x00 })] // a command status, not complete
        public void Decode_CommandComplete_RejectsWrongLengthOrEvent(byte[] bytes)
        {
            Assert.False(new CommandCompleteForSetMuteMode().FromByteArray(bytes));
        }

        [Fact]
        public void Script_PokeWordReversesEachFullGroupOfFourAndKeepsTheRestInOrder()
        {
            FMHCIAPI api = new FMHCIAPI(new FMHCIPacketList(), new Logger("FM HCI", "DUT1"), PacketReceiveMode.Asynchronous, false);
            List<PacketBase> sent = new List<PacketBase>();
            api.RegisterSendPacketObserver(new GenericObserver<PacketBase>(sent.Add));
            FMHCIScripter scripter = new FMHCIScripter(api, new FMHCIPacketList());
            Assert.Equal(JallanorResult.JALLANOR_OK, scripter.GetJallanorCommandToDelegateMap()["HciFMPoke"](new[] { "HciFMPoke", "12", "0", "7", "0", "1", "2", "3", "4", "5", "6" }));
            Assert.Equal(new uint[] { 3, 2, 1, 0, 4, 5, 6 }, ((PokeWord)sent.Single()).UserFields.DataList);
        }

        [Fact]
        public void Encode_TuneStation_PutsTheFrequencyLittleEndian()
        {
            TuneStation tune = new TuneStation();
            tune.UserFields.TuneFrequency = 98100;
            byte[] bytes = tune.ToByteArray();
            Assert.Equal(new byte[] { 0x04, 0x34, 0x7F, 0x01, 0x00 }, bytes.Skip(2).ToArray());
        }
    }
}
