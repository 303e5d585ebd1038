namespace RALNOZA.QTMInterface.Interfaces
{
    /// <summary>
    /// Marks the tree plug-in through which the QSPR automation interface drives QSPR.
    /// </summary>
    public interface IAutomationPlugin
    {
    }
}
