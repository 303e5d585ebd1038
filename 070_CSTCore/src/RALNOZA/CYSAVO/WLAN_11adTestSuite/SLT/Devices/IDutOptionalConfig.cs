using System;
using System.Collections.Generic;

using RALNOZA.CTE.WLAN_11adTestSuite;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT;
using RALNOZA.CTE.WLAN_11adTestSuite.SLT.Devices;

namespace RALNOZA.CYSAVO.WLAN_11adTestSuite.SLT.Devices
{
    /// <summary>
    /// Every PC based DUT has parametric support that could vary from one DUT to another.
    /// Sometimes needs support in TILib/SLT level, so this interface could be used to bridge this.
    /// </summary>
    public interface IDutOptionalConfig
    {
        /// <summary>
        /// Gets DUT specific configurations
        /// </summary>
        List<IDutSpecificConfig_ItemInfo> GetDutOptionalConfigList();

        /// <summary>
        /// Returns all DUT specific configurations as a xml string
        /// </summary>
        string GetDutOptionalConfigListAsXml();

        /// <summary>
        /// Validates received parameters
        /// </summary>
        bool IsEntryValid(string key, string value);

        /// <summary>
        /// Change the dut config
        /// </summary>
        void SetDutOptionalConfig(string key, string value);

        /// <summary>
        /// Gets the underline type of the instance
        /// </summary>
        Type GetUnderlyingType();
    }
}
