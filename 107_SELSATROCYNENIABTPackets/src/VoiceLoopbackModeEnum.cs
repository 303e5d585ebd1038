/*
 * Names the voice loopback settings: disabled, or looping at one of three points.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public enum VoiceLoopbackModeEnum
    {
        Disabled                        = 0,
        Local_At_ACI                    = 1,
        Local_At_CODEC                  = 2,
        Local_At_OTA                    = 3,

        InvalidVoiceLoopbackModeValue
    };
};
