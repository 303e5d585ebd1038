using QC.QMSLPhone;
using RALNOZA.CTE;
using Xunit;

namespace RALNOZA.CTE.Tests
{
    /// <summary>
    /// The ANT factory tests on the phone: connecting it and starting the ANT transmitter test with
    /// the payload given as hex text.
    /// </summary>
    public class AntFactoryTests
    {
        [Fact]
        public void TransmitterTestStartsOnTheConnectedPhone()
        {
            ANTFactoryTests suite = new ANTFactoryTests();
            Assert.True(suite.ConnectPhone(Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM));

            Assert.True(suite.ANT_Transmitter_Test(66, 200, 100, 1, 1, 1, "A1B2C3"));

            Phone phone = Phone.PhoneInstance;
            Assert.Equal("TX", phone.AntTest);
            Assert.Equal(66, phone.AntFrequencyOffset);
            Assert.Equal(new byte[] { 0xA1, 0xB2, 0xC3 }, phone.AntPayload);
            Assert.True(suite.DisconnectPhone());
        }

        [Theory]
        [InlineData(true, "ZZ")]       // not hex
        [InlineData(false, "A1B2")]    // no phone connected
        public void TransmitterTestFailsWithoutAPayloadOrPhone(bool connect, string payload)
        {
            ANTFactoryTests suite = new ANTFactoryTests();
            if (connect)
                Assert.True(suite.ConnectPhone(Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM));
            else
                Phone.PhoneInstance.DisconnectServer();

            Assert.False(suite.ANT_Transmitter_Test(66, 200, 100, 1, 1, 1, payload));
            Phone.PhoneInstance.DisconnectServer();
        }
    }
}
