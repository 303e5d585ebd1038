
/*
 * Numbers four additional-loss paths, two receive then two transmit, 0 through 3.
 */
namespace RALNOZA.TestResource
{
    public enum QTAAdditionalLossPath
    {
        AdditionalLoss_RX0 = 0,
        AdditionalLoss_RX1 = 1,
        AdditionalLoss_TX0 = 2,
        AdditionalLoss_TX1 = 3,
    };
}
