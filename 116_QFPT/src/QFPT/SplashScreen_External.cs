/*
 * Shows a splash screen through an external library at startup, using fixed settings. If the
 * library reports failure, the whole process ends with exit code 1.
 */
using System;
using System.Windows.Forms;

namespace QFPT
{
    public class SplashScreen_External
    {
        private const String APPLICATION_NAME = "ELBERIA File Package Tool";
        private const String SPLASH_FILENAME = "QFPT.png";
        private const bool IS_GUI = true;
        private const String CUSTOM_TEXT = "";
        private const bool IS_SILENT_SPLASH = false;
        private const int EXTRA_MS = 0;

        public SplashScreen_External()
        {
        }

        public void ShowSplash()
        {   
            int ret_code=ToolsManagement.SplashLibrary.LaunchSplash(APPLICATION_NAME, SPLASH_FILENAME, IS_GUI, CUSTOM_TEXT, IS_SILENT_SPLASH, EXTRA_MS);  
            // Any nonzero return code counts as failure. The message box blocks until the user
            // dismisses it, and only then does the process exit.
            if (ret_code != 0)
            {
                MessageBox.Show("Setup Error. Please Contact Talvavan Tools Support");
                Environment.Exit(1);
            }
        }


    }
}
