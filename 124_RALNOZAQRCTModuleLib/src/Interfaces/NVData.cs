using System.ComponentModel;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    /// <summary>
    /// This enum is to determine the merge type while merging two NV files.
    /// </summary>
    public enum NVEngineMergeAction
    {
        /// <summary> NV Item amalgamation - merge based on Optimal ID </summary>
        [Description("NV item level overwrite and append.\n" +
            "NV items with same ID: Instance from Source appears in Output and instance in Base will be discarded.\n" +
            "NV items with different ID: Instanced from Source and Base will both appear in Output.")]
        NVOverwriteOrAppend,

        /// <summary> NV Item amalgamation - merge based on NV item Names </summary>
        [Description("For Tree NV and Variant NV items with RFM path merge data based on RFM path and variant type, for all other NV itmes functionality is same as NVOverwriteAppend.\n")]
        Smart        
    };    

    /// <summary>
    /// TreeNV_Tech_Enum Values according to TreeNV Blob Extraction
    /// </summary>
    public enum NodeTreeNodeTechTreeNV
    {                
        /// <summary>
        /// CDMA
        /// </summary>
        CDMA,
        /// <summary>
        /// WCDMA
        /// </summary>
        WCDMA,
        /// <summary>
        /// GSM
        /// </summary>
        GSM,
        /// <summary>
        /// GPS
        /// </summary>
        GPS = 7,
        /// <summary>
        /// LTE
        /// </summary>
        LTE = 10,
        /// <summary>
        /// TDSCDMA
        /// </summary>
        TDSCDMA = 11,
        /// <summary>
        /// WLAN
        /// </summary>
        WLAN = 12,
        /// <summary>
        /// 5G_MMW
        /// </summary>
        NR5G_MMW = 17,
        /// <summary>
        /// 5G_SUB6
        /// </summary>
        NR5G_SUB6 = 18
    };

    /// <summary>
    /// Tree NV according to TreeNV Blob Extraction
    /// </summary>
    public enum NodeTreeNodeTechLegacy
    {
        /// <summary>
        /// LTE
        /// </summary>
        LTE = 0,
        /// <summary>
        /// WCDMA
        /// </summary>
        WCDMA = 1,
        /// <summary>
        /// GSM
        /// </summary>
        GSM = 2,
        /// <summary>
        /// CDMA
        /// </summary>
        CDMA = 3,
        /// <summary>
        /// TDSCDMA
        /// </summary>
        TDSCDMA = 4,
        /// <summary>
        /// NR5G_MMW
        /// </summary>
        NR5G_MMW = 5
    };

    /// <summary>
    /// Enums for Different Node Type (Kind)
    /// </summary>
    public enum NodeTreeNodeType
    {
        /// <summary>
        /// Root Node
        /// </summary>
        ROOT,

        /// <summary>
        /// Index Node which holds NV items 
        /// </summary>
        INDEX,

        /// <summary>
        /// Tab Node
        /// </summary>
        DATA,

        /// <summary>
        /// Data Type ID node of Tech
        /// </summary>
        DATA_TYPE_ID,

        /// <summary>
        /// Data Instance ID Node of Tech
        /// </summary>
        DATA_INSTANCE_ID,
        
        /// <summary>
        /// Tech Node 
        /// </summary>
        TECH = 0x14,

        /// <summary>
        /// Band Node 
        /// </summary>
        BAND,

        /// <summary>
        /// Sub band Node 
        /// </summary>
        SUB_BAND,

        /// <summary>
        /// Device Node 
        /// </summary>
        DEVICE,

        /// <summary>
        /// Signal Path Node 
        /// </summary>
        SIGNAL_PATH,

        /// <summary>
        /// Antenna Node 
        /// </summary>
        ANTENNA,

        /// <summary>
        /// Beam Node 
        /// </summary>
        BEAM,

        /// <summary>
        /// PLL Node 
        /// </summary>
        PLL,

        /// <summary>
        /// RF TRX Node 
        /// </summary>
        RF_TRX,

        /// <summary>
        /// SRD Node 
        /// </summary>
        SDR,

        /// <summary>
        /// NDR State Node 
        /// </summary>
        NDR_STATE,

        /// <summary>
        /// RX Node 
        /// </summary>
        RX = 0x32,

        /// <summary>
        /// TX Node 
        /// </summary>
        TX,

        /// <summary>
        /// Configuration Data Node 
        /// </summary>
        CONFIG_DATA,

        /// <summary>
        /// Antenna Tuner Table Type Node 
        /// </summary>
        ATUNER_TBL_TYPE = 0x64,

        /// <summary>
        /// Antenna Tuner Table ID Node 
        /// </summary>
        ATUNER_TBL_ID,

        /// <summary>
        /// TX Cal Node 
        /// </summary>
        TX_CAL = 0xC8,

        /// <summary>
        /// RX Cal Node 
        /// </summary>
        RX_CAL,

        /// <summary>
        /// FBRX Cal Node 
        /// </summary>
        FBRX_CAL,

        /// <summary>
        /// FB IP2 Cal Node 
        /// </summary>
        IP2_CAL = 0xCC,

        /// <summary>
        /// JRF Cal Node 
        /// </summary>
        JRF_CAL,

        /// <summary>
        /// RX FD RSB Cal Node 
        /// </summary>
        RX_FD_RSB_CAL,

        /// <summary>
        /// TX FD RSB Cal Node 
        /// </summary>
        TX_FD_RSB_CAL,

        /// <summary>
        /// CA RX RSB Cal Node 
        /// </summary>
        CA_RX_RSB_CAL,

        /// <summary>
        /// TX Offset Cal Node 
        /// </summary>
        TX_OFFSET_CAL = 0xD2
    };    
}
