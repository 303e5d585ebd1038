/*
 * Declares operations on device NV memory: address-based reads and writes, file pulls and pushes,
 * file comparison, and named device-config access.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public interface IWlanNVMemAccess
    {
        /// <summary>
        /// Reads iMemSize at iMemAddr and hands the contents back as a string, unlike NVMemWrite's
        /// uint value.
        /// </summary>
        void NVMemRead(byte iMemOption, uint iMemAddr, out string iMemValue, uint iMemSize);
        void NVMemWrite(byte iMemOption, uint iMemAddr, uint iMemValue);
        void NVPull(RALNOZA.CTE.WLANTestSuite.WLANTestSuiteCalibration.NVMEM_OPTION iMemOption, string dstFileName);
        void NVPush(RALNOZA.CTE.WLANTestSuite.WLANTestSuiteCalibration.NVMEM_OPTION iMemOption, string srcFileName);
        bool NVCompare(string fileName1, string fileName2, out string difference);
        void NVGetDevCfg(string DevConfigName, out string DevConfigValue);
        void NVSetDevCfg(string DevConfigName, string DevConfigValue);
    }
}
