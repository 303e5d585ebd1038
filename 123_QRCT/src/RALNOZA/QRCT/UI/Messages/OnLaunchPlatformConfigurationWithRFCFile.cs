/*
 * Carries one file path, set once by the constructor and exposed read-only through FilePath.
 */
namespace RALNOZA.QRCT.UI.Messages
{
    public class OnLaunchPlatformConfigurationWithRFCFile
    {
        public OnLaunchPlatformConfigurationWithRFCFile(string filePath)
        {
            this.FilePath = filePath;
        }

        public string FilePath { get; }
    }
}
