using RALNOZA.TILib.AttenuatorInterface;
using RALNOZA.TILib.ResourceManager;
using Xunit;

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// The Weinschel 4205A as the ResourceManager creates it on a stand-in VISA instrument, which
    /// ends its replies with CR LF as the driver expects.
    /// </summary>
    public class WeinschelTests
    {
        [Fact]
        public void Weinschel4205ASetsAndReadsBackTheAttenuation()
        {
            Bench.Load(Bench.Visa32Instrument("ATTEN", "WEINSCHEL_4205A", "081_ralnozatilibattenuator.dll", Bench.NewResource()));
            var attenuator = (IAttenuatorInterface)ResourceManager.GetAnInstrument("ATTEN", this);
            ResourceManager.WriteString("ATTEN", "*IDN Weinschel,4205A,1234,1.0\n", this);

            attenuator.SetAttenuation(42.5);

            Assert.Equal(42.5, attenuator.GetAttenuation());
        }
    }
}
