/*
 * Shows the external splash screen, which ends the process on a nonzero launch status, then builds
 * and runs the WPF App.
 */
using System;

namespace RALNOZA.PritaLio
{
    public class PritaLio
    {
        /// <summary>
        /// WPF requires the UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
         {
             SplashScreen_External splashScreen = new SplashScreen_External();
             splashScreen.ShowSplash();

            App app = new App(); 
            app.InitializeComponent();
            app.Run();
        }
    }
}
