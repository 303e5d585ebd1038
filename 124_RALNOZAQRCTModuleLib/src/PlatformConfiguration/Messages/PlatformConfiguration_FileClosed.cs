/*
 * A data-free message whose type alone signals that a file was closed.
 */
namespace RALNOZA.QRCT.ModuleLib.PlatformConfiguration.Messages
{
    public class PlatformConfiguration_FileClosed
    {
        public PlatformConfiguration_FileClosed()
        {
        }
    }
}
