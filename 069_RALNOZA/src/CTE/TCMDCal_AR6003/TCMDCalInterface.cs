namespace RALNOZA.CTE.TCMDCal_AR6003
{
using QC.QMSLPhone;
using static QC.QMSLPhone.Phone;
using RALNOZA.TILib;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.CTE.ProcessUtility;

    /// <summary>
    /// OLPCConfigData
    /// </summary>
    public struct OLPC_CONFIG_DATA
    {
        /// <summary>
        /// Together with minMeasPwrGood, this bounds the measured power; min is expected not to
        /// exceed max.
        /// </summary>
        public double maxMeasPwrGood;
        public double minMeasPwrGood;
        public int HT40PwrDelta;
        public uint tpcVersion;
        public int CCKPwrDelta;
        public int zeroCalGolden;
        public double cal_tolerance;
    }

    /// <summary>
    /// Calibration settings grouping OLPC limits with logging and target-power flags.
    /// </summary>
    public struct CAL_CONFIG
    {
        /// <summary>
        /// The OLPC config data.
        /// </summary>
        public OLPC_CONFIG_DATA olpcConfigData;

        /// <summary>
        /// A value indicating whether [cal raw data log enable].
        /// </summary>
        public bool calRawDataLogEnable;

        /// <summary>
        /// A value indicating whether [cal W tgt PWR].
        /// </summary>
        public bool calWTgtPwr;
    }
}
