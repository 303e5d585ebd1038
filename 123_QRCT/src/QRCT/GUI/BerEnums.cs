// BER enums no part holds (the others are 037's, named in QRCTNames.cs): the TD-SCDMA BER session page's
// RMC types and TPC step sizes, and the HSDPA channels the WCDMA BER session page reconfigures (bits of a
// mask). Values picked in the pages' order.
namespace QLIB_FTM_TDSCDMA_BER
{
    public enum FTM_TDSCDMA_BER_RMC_Type_Enum
    {
        FTM_TDSCDMA_BER_RMC_TYPE_12_2_SC = 0, // picked
        FTM_TDSCDMA_BER_RMC_TYPE_12_2_MC = 1, // picked
        FTM_TDSCDMA_BER_RMC_TYPE_64 = 2, // picked
        FTM_TDSCDMA_BER_RMC_TYPE_144 = 3, // picked
        FTM_TDSCDMA_BER_RMC_TYPE_384 = 4, // picked
    }

    public enum FTM_TDSCDMA_BER_PCA_Size_Enum
    {
        FTM_TDSCDMA_BER_PCA_Size_0dB = 0, // picked
        FTM_TDSCDMA_BER_PCA_Size_1dB = 1, // picked
        FTM_TDSCDMA_BER_PCA_Size_2dB = 2, // picked
        FTM_TDSCDMA_BER_PCA_Size_3dB = 3, // picked
    }
}

namespace QRCT.GUI
{
    public enum FTM_HSDPA_BLER_RECFG_CH_BMASK : uint
    {
        DSCH = 0x1, // picked
        HS_PDSCH = 0x2, // picked
        HS_SCCH = 0x4, // picked
        HS_DPCCH = 0x8, // picked
    }
}
