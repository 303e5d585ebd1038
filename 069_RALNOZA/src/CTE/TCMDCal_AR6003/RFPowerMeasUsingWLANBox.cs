using System;
using QC.QMSLPhone;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.CTE.TCMDCal_AR6003
{
    /// <summary>Power and EVM measured with a WLAN tester.</summary>
    public class RFPowerMeasUsingWLANBox : RFPowerMeasAbstract
    {
        private IWCNTester tester;

        public override void InitEquip(string equipName, bool reset)
        {
            tester = (IWCNTester)ResourceManager.GetAnInstrument(equipName, this);
            tester.ConnectToTester(true);
        }

        public override void DeInitEquip()
        {
            tester.DisconnectToTester();
            tester = null;
        }

        public override void EnableAveraging(AveragingOptions avgOption, int averagingCount)
        {
        }

        public override double MeasureRFPower(int freq, Phone.WLAN_DataRate rate)
        {
            // The WCN tester library offers no WLAN transmit measurement.
            throw new AR6003CalCustomException("WLAN transmit power measurement is not offered by the WCN tester library");
        }

        public override void MeasureRFPowerAndEVM(int freq, double expectedPwr, Phone.WLAN_DataRate rate, ChannelEstimationOption chestimate,
            out double avgPwr, out double avgEVM, out double dataRateMb)
        {
            throw new AR6003CalCustomException("WLAN transmit EVM measurement is not offered by the WCN tester library");
        }
    }
}
