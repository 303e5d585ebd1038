namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// This enum will be user for WLAN only not BR/EDR or BLE
    /// </summary>
    public enum STBC_Enable
    {
        /// <summary>
        /// This applies to WLAN only. The value 1 means enabled.
        /// </summary>
        STBC_Disabled = 0,
        STBC_Enabled = 1,
        tilib_STBC_Disable = STBC_Disabled,
        tilib_STBC_Enable = STBC_Enabled
    }
}
