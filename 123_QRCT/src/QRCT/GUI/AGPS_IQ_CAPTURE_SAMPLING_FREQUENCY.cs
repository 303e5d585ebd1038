/*
 * Two sampling-rate choices for AGPS IQ capture: OneMHz is 0 and TwoKHz is 1.
 */
namespace QRCT.GUI
{
    public enum AGPS_IQ_CAPTURE_SAMPLING_FREQUENCY
    {
        OneMHz = 0,
        TwoKHz
    }
}
