/*
 * Declares WCDMA ACP, link-direction and channel-setup enums and extends the base generator
 * contract with WCDMA state, link type, ARB sample clock rate in MHz, and separate downlink and
 * uplink setup calls. Each channel or multi-carrier setup call pairs a preset enum with a
 * customFileName string, and each of those preset enums ends in a Custom member.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum WCDMAOptACPOption
    {
        ADJ,
        ALT,
    }

    /// <summary>
    /// DOWN is the first member, so it has value 0 and is what an unset WCDMALinkType holds.
    /// </summary>
    public enum WCDMALinkType
    {
        DOWN,
        UP,
    }
    
    public enum WCDMADLChannelOption
    {
        DPCH1,
        DPCH3,
        PPSCH,
        PPDPCH1,
        PPDPCH3,
        TM1D16,
        TM1D32,
        TM1D64,
        TM2,
        TM3D16,
        TM3D32,
        TM4,
        TM5H2,
        TM5H4,
        TM5H8,
        Custom,      
        
    }

    public enum WCDMAULChannelOption
    {
        DPCCH,
        DDPDCH1,
        DDPDCH2,
        DDPDCH3,
        DDPDCH4,
        DDPDCH5,
        Custom,  

    }

    public enum WCDMADLMultiCarrierOption
    {
        CAR2,
        CAR3,
        CAR4,
        CAR4TM1D64,
        Custom,
    }
    /// <summary>
    /// Uplink offers a scramble-code setter and no multi-carrier calls, while downlink has
    /// multi-carrier calls and no scramble code; both directions set their own ACP option.
    /// </summary>
    public interface ISignalGenerator_WCDMA : ISignalGenerator
    {
        bool IsWCDMAOptionAvailable();

        void WCDMA_StateOnOff(bool onOff);

        void WCDMA_SetLinkType(WCDMALinkType linkType);

        void WCDMA_SetARBSampleClockRateMHz(double rate);

        //for downlink (down)
        void WCDMA_DLSetOptACP(WCDMAOptACPOption option);

        void WCDMA_DLSetupChannel(WCDMADLChannelOption channel, string customFileName);

        void WCDMA_DLEnableMultiCarrier(bool onOff);

        void WCDMA_DLSetupMultiCarrier(WCDMADLMultiCarrierOption setup, string customFileName);

       //for uplink (up)

        void WCDMA_ULSetOptACP(WCDMAOptACPOption option);

        void WCDMA_ULSetupChannel(WCDMAULChannelOption channel, string customFileName);

        void WCDMA_ULSetScrambleCode(int code);

    }
}
