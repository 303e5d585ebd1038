// Stand-in for the outside splash-screen library ToolsManagement (SplashLibrary.LaunchSplash),
// which shows a start-up image for a tool. Here it only checks its input and reports success, so
// the programs that call it go on to their own start.
namespace ToolsManagement
{
    public static class SplashLibrary
    {
        /// <summary>Returns 0 when the splash could be launched, 1 when no application name is given.</summary>
        public static int LaunchSplash(string applicationName, string splashFileName, bool isGui, string customText, bool isSilentSplash, int extraMilliseconds)
        {
            return string.IsNullOrEmpty(applicationName) ? 1 : 0;
        }
    }
}
