namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    /// <summary>
    /// Marks a target reached through the QMCC command center library (QMSL).
    /// </summary>
    public interface IQMCCTarget
    {
    }
}
