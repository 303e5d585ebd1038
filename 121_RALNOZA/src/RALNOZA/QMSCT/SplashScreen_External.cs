/*
 * Shows the tool's startup splash through ToolsManagement.SplashLibrary.LaunchSplash with fixed
 * arguments, and ends the process when that call returns anything but 0.
 */
using System;
using System.Windows;
using System.Runtime.CompilerServices;

namespace RALNOZA.QMSCT
{
    public class SplashScreen_External
    {
        private const String APPLICATION_NAME = "Talvavan MultiUnit System Control Tool";
        private const String SPLASH_FILENAME = "QMSCT.png";
        private const bool IS_GUI = true;
        private const String CUSTOM_TEXT = "";
        private const bool IS_SILENT_SPLASH = false;
        private const int EXTRA_MS = 0;

        public SplashScreen_External()
        {
        }

        // Show the splash screen
        public void ShowSplash()
        {
            // Launch the logo splash screen
            int retData = ToolsManagement.SplashLibrary.LaunchSplash(
                                            APPLICATION_NAME,
                                            SPLASH_FILENAME,
                                            IS_GUI,
                                            CUSTOM_TEXT,
                                            IS_SILENT_SPLASH,
                                            EXTRA_MS
                                            );
            // Any nonzero return counts as failure, and the code is shown to the user so it can be
            // reported.
            if (retData != 0)
            {
                System.Windows.Forms.MessageBox.Show("Setup Error. Please Contact Talvavan Tools Support. Error Code:" + retData.ToString());
                // Exits with code 1 once the message box is closed, since MessageBox.Show blocks
                // until then. The caller of ShowSplash never resumes.
                Environment.Exit(1);
            }
        }
    }
}
