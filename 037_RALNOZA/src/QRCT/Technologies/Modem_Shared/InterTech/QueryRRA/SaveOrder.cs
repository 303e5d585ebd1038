/*
 * Assigns consecutive values 0 to 16, starting at SelectCarrier. NotUsed holds value 9, so
 * Resource and the later members keep their numbers.
 */
namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryRRA
{
    public enum SaveOrder
    {
        SelectCarrier = 0,
        Subscription,
        Technology,
        CarrierIndex,
        Band,
        Channel,
        Bandwidth,
        RxTxIndicator,
        Chain,
        NotUsed,
        Resource,
        Reason, 
        RFMContextProperties,
        SubTechnology,
        RFMContext,
        BandwidthPart,
        SubCarrierSpacing
    }
}
