using QC.QMSLPhone;
using RALNOZA.CTE.FmFactoryTests;
using Xunit;

namespace RALNOZA.CTE.FmFactoryTests.Tests
{
    /// <summary>
    /// The FM receiver steps of the FM factory tests on the phone: init, tune, and the station
    /// parameters with the RSSI the suite converts to dBm.
    /// </summary>
    public class FmRxTests
    {
        private static FmTests ConnectedSuite()
        {
            FmTests suite = new FmTests();
            Assert.True(suite.ConnectPhone(true, 0, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM));
            Phone.PhoneInstance.FTM_FM_RX_DISABLE_RECEIVER();
            return suite;
        }

        private static bool Init(FmTests suite)
        {
            return suite.FM_Rx_InitReceiver(0, Phone.FM_Bands.FM_US_EU_BAND, Phone.FM_Emphasis.FM_EMPHASIS_75US,
                Phone.FM_ChanSpacing.FM_CHSPACE_100_KHZ, Phone.FM_RdsStd.FM_RDS_STD_RDS, 76000, 108000, 0);
        }

        [Theory]
        [InlineData(98100, -60.0, -60, 1)]   // the station's carrier: its level, a service
        [InlineData(98100, -110.0, -110, 0)] // below sensitivity: heard, no service
        [InlineData(99100, -60.0, -120, 0)]  // another station: the noise floor
        public void StationParametersReportTheCarrierAtTheTunedStation(uint tunedKHz, double signalDbm, int expectedRssiDbm, byte expectedService)
        {
            FmTests suite = ConnectedSuite();
            Phone.PhoneInstance.FmSignalKHz = 98100;
            Phone.PhoneInstance.FmSignalDbm = signalDbm;

            Assert.True(Init(suite));
            Assert.True(suite.FTM_FM_Rx_SetStation(tunedKHz));
            uint station;
            byte rssiRaw, service, stereo, rdsSync, mute;
            int rssiDbm;
            Assert.True(suite.FTM_FM_Rx_GetStationParameters(out station, out rssiRaw, out rssiDbm, out service, out stereo, out rdsSync, out mute));

            Assert.Equal(tunedKHz, station);
            Assert.Equal(expectedRssiDbm, rssiDbm);
            Assert.Equal(expectedService, service);
        }

        [Fact]
        public void InitReceiverConfiguresAReceiverThatIsAlreadyOn()
        {
            FmTests suite = ConnectedSuite();
            Assert.True(Init(suite));
            Assert.True(Init(suite));
            Assert.True(Phone.PhoneInstance.FmRxEnabled);
        }

        [Fact]
        public void ConnectPhoneWithoutAutoDetectTakesTheGivenPort()
        {
            FmTests suite = new FmTests();
            Assert.False(suite.ConnectPhone(false, 7, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM));   // no phone on COM7
            Assert.True(suite.ConnectPhone(false, 1, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM));
            Assert.Equal(1u, Phone.PhoneInstance.GetPhoneComPort());
        }

        [Fact]
        public void StepsFailWithoutAConnectedPhone()
        {
            FmTests suite = ConnectedSuite();
            Assert.True(suite.DisconnectPhone());
            Assert.False(Init(suite));
        }
    }
}
