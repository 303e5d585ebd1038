using System;
using System.Linq;
using NetworkInstruments;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.RFSwitch;
using Xunit;

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// The Mini-Circuits RC-8SPDT-A18 switch box as the ResourceManager creates it from a
    /// configuration, talking HTTP to a stand-in box on this machine.
    /// </summary>
    public class RcSwitchTests
    {
        private IRFSwitch Create(MiniCircuitsRcSwitch box, string serialNumber)
        {
            Bench.Load(Bench.FacadeInstrument("RCSW", "MinicCircuitsRC8SpdtA18", "094_ralnoza.dll",
                "<OptionalConfigInfoList><InfoItem Name=\"IPAddress\" Value=\"" + box.Host + "\" /><InfoItem Name=\"IPPort\" Value=\""
                + box.Port + "\" /><InfoItem Name=\"SerialNumber\" Value=\"" + serialNumber + "\" />"
                + "<InfoItem Name=\"TxPath\" Value=\"B:2;D:2;X:2;H:1\" /></OptionalConfigInfoList>"));
            return (IRFSwitch)ResourceManager.GetAnInstrument("RCSW", this);
        }

        [Fact]
        public void SwitchBoxConnectsSetsAndReadsBackItsSwitches()
        {
            using (var box = new MiniCircuitsRcSwitch("11710140010", 8))
            {
                var rc = Create(box, "11710140010");

                rc.ConnectToSwitch();
                rc.SetSwitchsPort(0x81);
                rc.SetSwitchPosition(3, 2);
                rc.SetSwitchPosition(8, 1);
                Assert.Equal(new[] { 2, 1, 2, 1, 1, 1, 1, 1 }, Enumerable.Range(1, 8).Select(rc.GetSwitchPosition));

                rc.SetSwitchConfiguration("TxPath");
                Assert.Equal(new[] { 2, 2, 2, 2, 1, 1, 1, 1 }, Enumerable.Range(1, 8).Select(rc.GetSwitchPosition));
            }
        }

        [Fact]
        public void SwitchBoxRefusesABoxWithAnotherSerialNumber()
        {
            using (var box = new MiniCircuitsRcSwitch("11710140010", 8))
            {
                var e = Assert.Throws<Exception>(() => Create(box, "11710149999").ConnectToSwitch());
                Assert.Contains("correct SerialNumber", e.Message);
            }
        }

        [Theory]
        [InlineData(0, 1)]
        [InlineData(9, 1)]
        [InlineData(1, 0)]
        [InlineData(1, 3)]
        public void SwitchBoxRefusesASwitchOrPositionOutOfRange(int switchIndex, int position)
        {
            using (var box = new MiniCircuitsRcSwitch("11710140010", 8))
            {
                var rc = Create(box, "11710140010");
                rc.ConnectToSwitch();

                Assert.Throws<ArgumentOutOfRangeException>(() => rc.SetSwitchPosition(switchIndex, position));
                Assert.Equal(0, box.States);
            }
        }
    }
}
