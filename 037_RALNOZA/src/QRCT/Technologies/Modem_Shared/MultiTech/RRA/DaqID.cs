namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech.RRA
{
    /// <summary>
    /// The property IDs that tag an RFMContext's routing fields: the RRA property numbers
    /// (Constants.RRA.PropertyTypes) under the names the data acquisition gives them.
    /// </summary>
    public enum DaqID : ulong
    {
        RF_Device_ID = (ulong)Constants.RRA.PropertyTypes.DEVICE,
        Signal_Path_ID = (ulong)Constants.RRA.PropertyTypes.SIGNAL_PATH,
        Antenna_Path_ID = (ulong)Constants.RRA.PropertyTypes.ANTENNA_PATH,
        Antenna_Number = (ulong)Constants.RRA.PropertyTypes.ANTENNA_NUMBER,
        PLL_ID = (ulong)Constants.RRA.PropertyTypes.PLL_ID,
        Path_Filter_Type = (ulong)Constants.RRA.PropertyTypes.PATH_FILTER_TYPE,
        NBIoT_Primary_ID = (ulong)Constants.RRA.PropertyTypes.NB_ID,
        Lane_Primary_ID = (ulong)Constants.RRA.PropertyTypes.LANE_ID,
    }
}
