/*
 * Holds a file path given to the constructor in a get-only property, so it cannot change
 * afterwards.
 */
namespace RALNOZA.QRCT.UI.Messages
{
    public class OnLaunchPlatformConfigurationWithNVFile
    {
        public OnLaunchPlatformConfigurationWithNVFile(string filePath)
        {
            this.FilePath = filePath;
        }

        public string FilePath { get; }
    }
}
