/*
 * Shows an application-wide wait cursor until the dispatcher next goes idle. SetBusy sets a static
 * flag and Mouse.OverrideCursor, and on entering the busy state it starts a zero-interval
 * DispatcherTimer at ApplicationIdle priority. The timer's first tick clears the flag and the
 * cursor and stops the timer.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace RALNOZA.QRCT.UI.Mvvm
{
    public class UIBusyState
    {
        private static bool IsBusy = false;

        public static void SetBusy()
        {
            SetBusy(true);
        }

        private static void SetBusy(bool IsBusy)
        {
            // A call that does not change the state is ignored, so repeated SetBusy calls while
            // busy add no extra timers.
            if (UIBusyState.IsBusy != IsBusy)
            {
                UIBusyState.IsBusy = IsBusy;

                Mouse.OverrideCursor = IsBusy ? Cursors.Wait : null;

                if (UIBusyState.IsBusy)
                {
                    // This constructor overload starts the timer at once; ApplicationIdle lets the
                    // tick run only after queued work is done.
                    new DispatcherTimer(TimeSpan.FromSeconds(0), DispatcherPriority.ApplicationIdle, dispatcherTimer_Tick, Application.Current.Dispatcher);
                }
            }
        }

        private static void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            var dispatcherTimer = sender as DispatcherTimer;

            if (dispatcherTimer != null)
            {
                SetBusy(false);
                dispatcherTimer.Stop();
            }
        }
    }
}
