
namespace RALNOZA.TestResource
{
    public enum QTABandClassOption
    {
        /// <summary>
        /// Values run contiguously from 0 to 23 with no gaps, so a new member should take 24.
        /// </summary>
        StartStopStep = 0,
        Bluetooth = 1,

        // CDMA Band classes
        CDMA_BC0 = 2,    // BC0-A  
        /// <summary>
        /// Each CDMA value is its band class number plus 2, e.g. CDMA_BC7 is 9.
        /// </summary>
        CDMA_BC1 = 3,    // BC1-A  Band Class 1, all blocks
        CDMA_BC2 = 4,    // BC2-A  Band Class 2 (TACS)
        CDMA_BC3 = 5,    // BC3-A  Band Class 3 (JTACS)
        CDMA_BC4 = 6,    // BC4-A  Band Class 4 (Korean PCS)
        CDMA_BC5 = 7,    // BC5-A  Band Class 5 (450 MHz)
        CDMA_BC6 = 8,    // BC6-A  Band Class 6 (2 GHz IMT2000)
        CDMA_BC7 = 9,    // BC7-A  Band Class 7 (700 MHz)
        CDMA_BC8 = 10,   // BC8-A  Band Class 8 (1800 MHz)
        CDMA_BC9 = 11,   // BC9-A  Band Class 9 (900 MHz)
        CDMA_BC10 = 12,  // BC10-A Band Class 10 (Secondary 800 MHz)

        //WCDMA Band Classes
        WCDMA_BC1 = 13,
        /// <summary>
        /// WCDMA values stay contiguous while band numbers skip, so WCDMA_BC8 is 18, not the band
        /// number plus an offset.
        /// </summary>
        WCDMA_BC2 = 14,
        WCDMA_BC3 = 15,
        WCDMA_BC4 = 16,
        WCDMA_BC5 = 17,
        WCDMA_BC8 = 18,
        WCDMA_BC9 = 19,

        // GSM Band Classes
        GSM_850 = 20,
        /// <summary>
        /// The GSM members carry frequency names rather than band class numbers.
        /// </summary>
        GSM_900 = 21,
        GSM_1800 = 22,
        GSM_1900 = 23

        // next values: 24
    };
}
