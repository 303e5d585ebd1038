/*
 * Opens a user control in a modal window owned by the application's main window, centred on screen
 * and kept out of the taskbar. The window sizes its own width to the content. Its height is set by
 * hand: after each layout pass of the control, the code finds the enclosing window and makes it as
 * tall as the control plus the window's caption bar. The call blocks until the dialog closes.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using RALNOZA.WPF.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shell;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationUI
{
    public class PlatformConfigurationUIServices
    {
        public void LaunchControlAsModalDialog(UserControl control)
        {
            QWindow window = new QWindow
            {
                Content = control,
                IsCloseButtonVisible = true,
                Width = Double.NaN,                
                SizeToContent = SizeToContent.Width,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowInTaskbar = false,
                Owner = Application.Current.MainWindow
            };

            // LayoutUpdated fires after every layout pass, so the height follows the control
            // whenever it grows or shrinks while the dialog is open.
            control.LayoutUpdated += delegate(System.Object sender, EventArgs e){
                if (control != null)
                {
                    UserControl ctrl = control;                    
                    QWindow qWindow = null;
                    // The update clause tests the current ancestor before stepping to its parent.
                    // The loop therefore stops at the first QWindow above the control, even when
                    // that window is the root with no parent of its own.
                    for (DependencyObject obj = VisualTreeHelper.GetParent(ctrl); obj != null && qWindow == null; qWindow = obj as QWindow, obj = VisualTreeHelper.GetParent(obj))
                    { }
                    if (qWindow != null)
                    {
                        // For example, a control 400 high under a caption 30 high gives a window
                        // height of 430.
                        qWindow.Height = ctrl.ActualHeight + WindowChrome.GetWindowChrome(qWindow).CaptionHeight;
                    }
                }
            };        
         
            window.ShowDialog();
        }
    }
}
