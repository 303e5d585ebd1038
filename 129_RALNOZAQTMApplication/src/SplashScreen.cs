using System;
using System.Drawing;
using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// The start-up window: StartApp.Main shows it (unless the workspace or the arguments turn it off)
    /// while the configuration and the plug-ins load, each step sets its message, and it closes before
    /// the main window runs. Not shown, its messages are only traced.
    /// </summary>
    public class SplashScreen : Form
    {
        private static SplashScreen splash;
        private readonly Label messageLabel = new Label();

        private SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(420, 120);
            Text = "QSPR";
            messageLabel.Dock = DockStyle.Fill;
            messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(messageLabel);
        }

        public static void ShowSplashScreen(bool show)
        {
            if (!show)
                return;
            splash = new SplashScreen();
            splash.Show();
            splash.Refresh();
        }

        /// <summary>The step being loaded.</summary>
        public static string Message
        {
            set
            {
                TraceMessage.Write("RALNOZA.QTMApplication.SplashScreen", value, TraceMessageType.Trace);
                if (splash != null)
                {
                    splash.messageLabel.Text = value;
                    splash.Refresh();
                }
            }
        }

        public static void CloseForm()
        {
            if (splash != null)
            {
                splash.Close();
                splash = null;
            }
        }
    }
}
