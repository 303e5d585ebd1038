using System;
using QC.QMSLPhone;
using RALNOZA.TILib.PowerMeter;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.CTE.TCMDCal_AR6003
{
    /// <summary>Power measured with a power meter; a power meter has no EVM.</summary>
    public class RFPowerMeasUsingPM : RFPowerMeasAbstract
    {
        private IPowerMeter pm;

        public override void InitEquip(string equipName, bool reset)
        {
            pm = (IPowerMeter)ResourceManager.GetAnInstrument(equipName, this);
            if (reset)
                pm.Reset();
        }

        public override void DeInitEquip()
        {
            pm = null;
        }

        public override void EnableAveraging(AveragingOptions avgOption, int averagingCount)
        {
            pm.EnableAveraging(avgOption == AveragingOptions.On);
            if (avgOption == AveragingOptions.On)
                pm.EnableManualAverageMode(averagingCount);
        }

        public override double MeasureRFPower(int freq, Phone.WLAN_DataRate rate)
        {
            pm.SetFrequency(freq);
            LastMeasuredPower = pm.MeasurePower() + PathLoss(freq);
            return LastMeasuredPower;
        }

        public override void MeasureRFPowerAndEVM(int freq, double expectedPwr, Phone.WLAN_DataRate rate, ChannelEstimationOption chestimate,
            out double avgPwr, out double avgEVM, out double dataRateMb)
        {
            throw new AR6003CalCustomException("EVM cannot be measured with a power meter");
        }
    }
}
