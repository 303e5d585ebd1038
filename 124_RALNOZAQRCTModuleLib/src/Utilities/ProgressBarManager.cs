/*
 * Keeps one lazily created instance that tells subscribers when a progress indicator should start
 * or stop, raising ProgressChanged with true on start and false on end. Both calls run
 * synchronously on the application's UI dispatcher, so handlers run on the UI thread and callers
 * on other threads wait for them.
 */
using System;
using System.Windows;

namespace RALNOZA.QRCT.ModuleLib.Utilities
{
    public class ProgressBarManager
    {
        private static ProgressBarManager _instance;
        public static ProgressBarManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ProgressBarManager();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Private, so Instance is the only way to get an object.
        /// </summary>
        private ProgressBarManager()
        {

        }

        public event EventHandler<ProgressBarEventArgs> ProgressChanged;

        public void StartProgress()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (ProgressChanged != null)
                    ProgressChanged(this, new ProgressBarEventArgs(true));
            });
        }

        public void EndProgress()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (ProgressChanged != null)
                    ProgressChanged(this, new ProgressBarEventArgs(false));
            });
        }

    }
}
