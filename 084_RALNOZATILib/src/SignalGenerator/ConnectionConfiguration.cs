/*
 * EXT1_RX1 aliases CIAO as 2, and SG1_RX1 aliases CICO as 1.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum ConnectionConfiguration
    {
        CICO = 1,
        CIAO = 2,
        EXT1_RX1 = CIAO,
        SG1_RX1 = CICO
    }
}
