/*
 * Holds a file path passed in at construction; the get-only property keeps it fixed for the
 * object's life.
 */
namespace RALNOZA.QRCT.UI.Messages
{
    public class OnLaunchPlatformConfigurationWithPFCFile
    {
        public OnLaunchPlatformConfigurationWithPFCFile(string filePath)
        {
            this.FilePath = filePath;
        }

        public string FilePath { get; }
    }
}
