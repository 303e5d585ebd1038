using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace RALNOZA.QRCT.PlatformConfiguration.Mvvm
{
    /// <summary>
    /// Shows the wait cursor until the dispatcher next goes idle, that is until the UI work
    /// queued by the current action has run.
    /// </summary>
    public static class UI
    {
        private static bool isBusy;

        public static void SetBusy()
        {
            if (isBusy)
                return;
            isBusy = true;
            Mouse.OverrideCursor = Cursors.Wait;
            new DispatcherTimer(TimeSpan.FromSeconds(0), DispatcherPriority.ApplicationIdle, (sender, e) =>
            {
                isBusy = false;
                Mouse.OverrideCursor = null;
                ((DispatcherTimer)sender).Stop();
            }, Application.Current.Dispatcher);
        }
    }
}
