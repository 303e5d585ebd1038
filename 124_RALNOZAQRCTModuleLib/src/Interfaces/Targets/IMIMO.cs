namespace RALNOZA.QRCT.ModuleLib.Interfaces.Targets
{
    /// <summary>
    /// A MIMO target, loaded by the target controller from MIMOInterfaceLib.dll.
    /// </summary>
    public interface IMIMO : IQRCTTarget
    {
    }
}
