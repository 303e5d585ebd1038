
/*
 * Names four RX or TX paths, each paired with its common counterpart, valued 10 through 13.
 */
namespace RALNOZA.TestResource
{
    public enum QTAAuxCalPath
    {
        // NTM signal paths
        RX0_CommonRX0 = 10,
        TX0_CommonTX0 = 11,
        RX1_CommonRX1 = 12,
        TX1_CommonTX1 = 13,
    }
}
