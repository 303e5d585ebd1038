/*
 * Enumerates IRAT actions: none, setup, tune away, tune back and abort, valued 0 through 4.
 */
namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.IRATConfigure
{
    public enum IRATACTION
    {
        IRAT_NO_ACTION,
        IRAT_SETUP,
        IRAT_TUNE_AWAY,
        IRAT_TUNE_BACK,
        IRAT_ABORT            
    }
}
