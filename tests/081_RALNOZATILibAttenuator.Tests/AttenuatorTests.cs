using System;
using NetworkInstruments;
using RALNOZA.TILib.AttenuatorInterface;
using RALNOZA.TILib.ResourceManager;
using SerialInstruments;
using Xunit;

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// The attenuators as the ResourceManager creates them from a configuration: the ADAURA on a
    /// serial port, the MMP on a TCP link to its GPIB-Ethernet adapter.
    /// </summary>
    public class AttenuatorTests
    {
        private IAttenuatorInterface Adaura(int port)
        {
            Bench.Load(StreamBench.SerialInstrument("ATTEN", "ADAURA_USB2APT5", "081_ralnozatilibattenuator.dll", port));
            return (IAttenuatorInterface)ResourceManager.GetAnInstrument("ATTEN", this);
        }

        private IAttenuatorInterface Mmp(NetworkDevice device)
        {
            Bench.Load(StreamBench.TcpInstrument("ATTEN", "MMP", "081_ralnozatilibattenuator.dll", device.Host, device.Port));
            return (IAttenuatorInterface)ResourceManager.GetAnInstrument("ATTEN", this);
        }

        [Fact]
        public void AdauraSetsAndReadsBackEachChannel()
        {
            int port = StreamBench.NewPortNumber();
            using (new AdauraAttenuator("COM" + port, "A1234"))
            {
                var attenuator = Adaura(port);

                Assert.Contains("Serial Number: A1234", attenuator.GetDeviceName());
                attenuator.SetAttenuation(15.5, 2);
                attenuator.SetAttenuation(30.25);

                Assert.Equal(30.25, attenuator.GetAttenuation(1));
                Assert.Equal(15.5, attenuator.GetAttenuation(2));
                Assert.Equal(0, attenuator.GetAttenuation(4));
                Assert.Equal(-999, attenuator.GetAttenuation(5));
            }
        }

        [Fact]
        public void MmpSetsAndReadsBackOverItsLanAdapter()
        {
            using (var device = new MmpAttenuator("M77"))
            {
                var attenuator = Mmp(device);

                Assert.Contains("SN M77", attenuator.GetDeviceName());
                attenuator.SetAttenuation(12.345);
                Assert.Equal(12.35, attenuator.GetAttenuation());
                attenuator.SetAttenuation(0);
                Assert.Equal(0, attenuator.GetAttenuation());
            }
        }
    }
}
