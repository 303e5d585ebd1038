using System;
using System.Linq;
using SELSATRO.CYNENIA.FM.Packets;
using SELSATRO.Framework;
using Xunit;

namespace SELSATRO.CYNENIA.FM.Tests
{
    public class FMPacketTests
    {
        [Fact]
        public void Encode_Tune_WritesFromTheFrequencyRegister()
        {
            Tune tune = new Tune();
            tune.UserFields.TuneFrequency = 0x40;
            tune.UserFields.TuneControl = 0x01;
            // FREQ is register 4 in the register map.
            Assert.Equal(new byte[] { 0x04, 0x40, 0x01 }, tune.ToByteArray());
        }

        [Fact]
        public void Encode_RadioControl_PacksItsBitFieldsIntoOneRegisterByte()
        {
            RadioControl radioControl = new RadioControl();
            radioControl.UserFields.HighAndLowSideInjection = 0x2;
            radioControl.UserFields.Band = 0x1;
            radioControl.UserFields.RadioControl = 0x1;
            // RDCTRL (3): 10 0 00 1 01
            Assert.Equal(new byte[] { 0x03, 0x85 }, radioControl.ToByteArray());
            Assert.Equal(BandMapEnum.JAPAN, radioControl.UserFields.GetBandAsBandEnum());
        }

        [Fact]
        public void Decode_ReadI2cResponse_TakesTheLengthAndThatManyBytes()
        {
            ReadI2cResponse response = new ReadI2cResponse();
            Assert.True(response.FromByteArray(new byte[] { 0x02, 0xAB, 0xCD }));
            Assert.Equal(new uint[] { 0xAB, 0xCD }, response.UserFields.DataList);
        }

        [Theory]
        [InlineData(new byte[] { 0x05, 0x40, 0x01 })]        // another register
        [InlineData(new byte[] { 0x04, 0x40, 0x01, 0x00 })]  // a byte too many
        public void Decode_Tune_RejectsOtherRegistersAndLengths(byte[] bytes)
        {
            Assert.False(new Tune().FromByteArray(bytes));
        }

        [Fact]
        public void RegisterMap_AddressIsThePlaceInTheMap()
        {
            Assert.Equal(RegisterMapEnum.XFRCTRL, RegisterMapInfo.ValueToRegisterMap(RegisterMapInfo.RegisterMapToValue(RegisterMapEnum.XFRCTRL)));
            Assert.Equal(RegisterMapEnum.InvalidRegisterMapValue, RegisterMapInfo.ValueToRegisterMap(200));
        }

        [Fact]
        public void Script_WaitIsrWithATimeoutThatIsNoNumberIsAnError()
        {
            FMScripter scripter = new FMScripter(new FMAPI(new FMPacketList(), new Logger("FM", "DUT1"), PacketReceiveMode.Asynchronous));
            Assert.Equal(JallanorResult.JALLANOR_ERROR, scripter.GetJallanorCommandToDelegateMap()["I2C_FMWaitISR"](new[] { "I2C_FMWaitISR", "five" }));
        }

        [Fact]
        public void FieldInfo_ListsTheFieldsAndRejectsReadOnlyOnes()
        {
            BlockPeek peek = new BlockPeek();
            Assert.Equal(7, peek.Info.FieldInfoList.Count);
            Assert.Throws<Exception>(() => peek.Info.UpdatePacketFromFieldInfo(0, "1"));
            peek.Info.UpdatePacketFromFieldInfo(6, "1234");
            Assert.Equal(0x1234u, peek.UserFields.Address);
        }
    }
}
