/*
 * Twenty-nine modulation types numbered from zero, with NONE last at 28, so a default value of 0
 * means BPSK, not NONE.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum DModModulationTypeOption
    {
        BPSK,
        QPSK,
        IS95QPSK,
        GRAYQPSK,
        OQPSK,
        IS95OQPSK,
        P4DQPSK,
        PSK8,
        PSK16,
        D8PSK,
        EDGE,
        MSK,
        FSK2,
        FSK4,
        FSK8,
        FSK16,
        C4FM,
        QAM4,
        QAM16,
        QAM32,
        QAM64,
        QAM128,
        QAM256,
        DRM,
        DVBT,
        FSK,
        GMSK,
        MMSE_QPSK,
        NONE
    }
}
