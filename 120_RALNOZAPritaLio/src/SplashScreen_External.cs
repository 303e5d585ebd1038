using System;
using System.Windows;

using ToolsManagement;

namespace RALNOZA.PritaLio
{
    /// <summary>
    /// Class responsible for displaying splash screen.
    /// </summary>
    public class SplashScreen_External
    {
        /// <summary>
        /// The connstant for the name of this application.
        /// </summary>
        private const string APPLICATION_NAME = "PritaLio";
        /// <summary>
        /// The filename for the splash screen image.
        /// </summary>
        private const string SPLASH_FILENAME = "PRITALIO.png";
        /// <summary>
        /// This is a GUI application
        /// </summary>
        private const bool IS_GUI = true;
        /// <summary>
        /// Custom text is "".
        /// </summary>
        private const string CUSTOM_TEXT = "";
        /// <summary>
        /// The splash is not a silent spalsh.
        /// </summary>
        private const bool IS_SILENT_SPLASH = false;
        /// <summary>
        /// the launch time during the test time.
        /// </summary>
        private const int EXTRA_MS = 0;

        /// <summary>
        /// Displaying the spalsh screen
        /// </summary>
        public void ShowSplash()
        {
            // The arguments are the application name, image file, GUI flag, custom text, silent
            // flag and extra milliseconds.
            int status = SplashLibrary.LaunchSplash(APPLICATION_NAME, SPLASH_FILENAME, IS_GUI, CUSTOM_TEXT, IS_SILENT_SPLASH, EXTRA_MS);
            // Any nonzero status is treated as a setup failure.
            if (status != 0)
            {
                System.Windows.Forms.MessageBox.Show("Setup Error. Please Contact Talvavan Tools Support");
                // The process ends with exit code 1 before the App is ever created.
                System.Environment.Exit(1);
            }
        }
    }
}
