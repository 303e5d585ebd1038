/*
 * Declares data-pattern and link-direction enums and a CDMA2000 extension of the base generator
 * contract, which lets callers query option availability, blank RF, and set the link type, radio
 * configuration, per-channel setup and overall state.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum TxData
    {
        ZERO,
        ONE,
        RANDOM,
        Alternating_0_1s,
        Alternating_1_0s,
    }

    public enum LinkType
    {
        FORWARD,
        REVERSE,
    }

    public interface ISignalGenerator_CDMA2k: ISignalGenerator
    {
        bool IsCDMA2KOptionAvailable();
        void EnableRFBlank(bool blank);
        bool IsRFBlankEnabled();
        void CDMA2K_SetLinkType(LinkType linkType);
        void CDMA2K_SetRadioConfig(int radioConfig);
        /// <summary>
        /// Pilot, DCCh, FCh and SCh setup each take a relative power and a TxData pattern; DCCh,
        /// FCh and SCh add an int data rate, and SCh alone takes an int choosing S1 or S2.
        /// </summary>
        void CDMA2K_SetupPilot(double relativePower, TxData txData);
        void CDMA2K_SetupDCCh(int dataRate, double relativePower, TxData txData);
        void CDMA2K_SetupFCh(int dataRate, double relativePower, TxData txData);
        void CDMA2K_SetupSCh(int dataRate, double relativePower, TxData txData, int s1OrS2);
        void CDMA2K_StateOnOff(bool onOff);                
    }
}
