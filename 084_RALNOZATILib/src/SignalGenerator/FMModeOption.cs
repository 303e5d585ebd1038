/*
 * FM modes in SCPI mixed case, with NORMal as zero.
 */
namespace RALNOZA.TILib.SignalGenerator
{
    public enum FMModeOption
    {
        NORMal,
        LNOise,
        HDEViation
    }
}
