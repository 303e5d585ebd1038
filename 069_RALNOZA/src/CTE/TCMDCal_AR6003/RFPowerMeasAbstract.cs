using System;
using QC.QMSLPhone;
using RALNOZA.TestResource;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.CTE.TCMDCal_AR6003
{
    /// <summary>
    /// Transmit power measured at the test equipment, corrected by the station path loss.
    /// </summary>
    public abstract class RFPowerMeasAbstract
    {
        public enum AveragingOptions
        {
            Off,
            On,
        }

        protected string configFileName;
        protected string rfPathName;

        public double LastMeasuredPower { get; protected set; }

        public void SetConfigFileName(string configFileName)
        {
            this.configFileName = configFileName;
            ResourceManager.ConfigFileName = configFileName;
        }

        public void SetCalFileNameAndPath(string calFileName, string rfPathName)
        {
            QTAStationCalMgr.StationCalDataFileName = calFileName;
            this.rfPathName = rfPathName;
        }

        protected double PathLoss(int freq)
        {
            return QTAStationCalMgr.GetPathLoss(rfPathName, freq);
        }

        public abstract void InitEquip(string equipName, bool reset);
        public abstract void DeInitEquip();
        public abstract void EnableAveraging(AveragingOptions avgOption, int averagingCount);
        public abstract double MeasureRFPower(int freq, Phone.WLAN_DataRate rate);
        public abstract void MeasureRFPowerAndEVM(int freq, double expectedPwr, Phone.WLAN_DataRate rate, ChannelEstimationOption chestimate,
            out double avgPwr, out double avgEVM, out double dataRateMb);
    }
}
