/*
 * Three enums name WLAN transmit measurements. Two of them group combinations into blocks of ten,
 * each block led by its first measurement, and the third names single measurement kinds.
 */
namespace RALNOZA.TILib.WCNTester
{
    public enum TxWlanMeasure
    {
        none,
        EVM_Power,
        EVM_Power_MaskMargins,
        EVM_Power_MaskMargins_SpectralFlatness,
        EVM_Power_SpectralFlatness,

        Power = 10,

        MaskMargins = 20,
        MaskMargins_Power,
        /// <summary>
        /// This name has the value 22 here, but 21 in TxWlanMeasurement, so numbers can't be
        /// carried over between the two enums.
        /// </summary>
        MaskMargins_MaskTraces,
        MaskMargins_SpectralFlatness,

        SpectralFlatness = 30,
        SpectralFlatness_Power
    }



    /// <summary>
    /// Values run 0 to 4 implicitly, one for each single measurement kind.
    /// </summary>
    public enum TxWlanMeasureSelect
    {
        EVM_and_Power,
        Power_Avg_Peak,
        MaskMargins,
        MaskTraces,
        SpectralFlatness
    }

    public enum TxWlanMeasurement
    {
        none,
        EVM_Power,
        EVM_Power_MaskMargins,
        EVM_Power_MaskMargins_SpectralFlatness,
        EVM_Power_SpectralFlatness,
        Power = 10,
        Power_MaskMargins,
        Power_MaskMargins_SpectralFlatness,
        Power_SpectralFlatness,
        MaskMargins = 20,
        MaskMargins_MaskTraces,
        SpectralFlatness = 30

    }
}
