/*
 * FILE is declared equal to UserFIR, so the two names share one value and cannot be told apart
 * once converted to that value.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DModFilterTypeOption
    {
        RNYQuist,
        NYQuist,
        GAUSsian,
        RECTangle,
        IS95,
        IS95_EQ,
        IS95_MOD,
        IS95_MOD_EQ,
        WCDMa,
        AC4Fm,
        IS2000SR3DS,
        UGGaussian,
        UserFIR,
        APCO25,
        IS2000_RC1_2x_24CH,
        IS2000_RC1_2x_8CH,
        IS801,
        IS901,
        IS95_2x,
        IS95_4x,
        W_IMT_TX_OQPSK,
        FILE = UserFIR
    }
}
