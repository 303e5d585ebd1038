/*
 * Process-wide settings and the shared progress window live here as static state. Connection
 * names, descriptions, loop conditions and the cleanup period are plain static values that
 * PritaLioConfig reads and writes. The progress methods act only in Local mode and marshal their
 * work onto the main window's dispatcher. All of them touch a single lazily built ProgressWindow,
 * so a show, any updates and a close apply to the same window in the order they are queued.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using System.Windows;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    public static class PritaLioGlobalInformation
    {
        static string serverName;
        public static string ServerName
        {
            get
            {
                return serverName;
            }
            set
            {
                serverName = value;
            }
        }

        static string databaseName;
        public static string DatabaseName
        {
            get
            {
                return databaseName;
            }
            set
            {
                databaseName = value;
            }
        }

        static string serverDescription = serverName;
        public static string ServerDescription
        {
            get
            {
                return serverDescription;
            }
            set
            {
                serverDescription = value;
            }
        }

        static string databaseDescription = databaseName;
        public static string DatabaseDescription
        {
            get
            {
                return databaseDescription;
            }
            set
            {
                databaseDescription = value;
            }
        }

        static HashSet<string> defaultLoopConditions = null;
        public static HashSet<string> DefaultLoopConditions
        {
            get
            {
                // The set is built on first read, or on the first read after the property is set
                // to null, from the fixed list below. The default HashSet comparer is
                // case-sensitive, so "AGC" and "agc" stay as two entries.
                if (defaultLoopConditions == null)
                {
                    defaultLoopConditions = new HashSet<string>();

                    string[] defaultConditions = { "RF Mode", "Channel", "Temp", "Band", "RC", "Traffic Data Rate",
                                                       "Cell Power", "Raw_DAC", "Ref Chan", "HdetPwrList", "AGC", "agc",
                                                       "Tx Power", "Index", "Rx_Gain_Range", "LPM", "NVMode", "RxPM",
                                                       "LNA", "LNARange", "RxPath", "PARange", "Technology", "Tx Power Expected"};

                    defaultConditions.ForEach(loopName => { defaultLoopConditions.Add(loopName); });
                }

                return defaultLoopConditions;
            }
            set
            {
                defaultLoopConditions = value;
            }
        }

        private static object progressWin = null; // object, so that this class loads where WPF is absent (command-line mode)
        public static ProgressWindow GlobalProgressWindow
        {
            get 
            {
                // Created on first access and reused afterwards; every caller here reaches it from
                // inside a dispatcher action, so the window is built on the main window's thread.
                if (progressWin == null)
                {
                    progressWin = new ProgressWindow();
                }
                return (ProgressWindow)progressWin;
            }
        }

        private delegate Boolean? ShowWindow();

        public static void ShowProgressWindow(string progressText = "Generating Report...", bool isIndeterminate = true, Action cancelAction = null, bool hideRunDetails = false)
        {
            // Outside Local mode the call does nothing, so command-line runs never build the
            // window through these methods.
            if (Constants.PritaLioMode != PritaLioModes.Local) return;

            // BeginInvoke queues the work and returns at once; ShowDialog then blocks only the
            // queued action, not the caller.
            Constants.MainWindowDispatcher.BeginInvoke(new Action(() =>
            {
                GlobalProgressWindow.ProgressText = progressText;
                GlobalProgressWindow.ProgressBar1.IsIndeterminate = isIndeterminate;
                // The window is reused, so this resets the "Cancelling Please wait ..." text that
                // an earlier cancel click may have left.
                GlobalProgressWindow.CancelTextBlock.Text = "Cancel";
                GlobalProgressWindow.IsCancelEnabled = (cancelAction != null);
                if (!isIndeterminate)
                {
                    GlobalProgressWindow.ProgressBar1.Maximum = 100;
                    GlobalProgressWindow.ProgressBar1.Minimum = 0;
                }
                // A null cancelAction leaves the earlier CancelAction in place, but the button
                // stays disabled because IsCancelEnabled was set false above.
                if (cancelAction != null)
                {
                    GlobalProgressWindow.CancelAction = cancelAction;
                }
                if (hideRunDetails)
                {
                    // This must come before ShowDialog, because the window reads the flag when it
                    // becomes visible.
                    GlobalProgressWindow.HideRunDetails();
                }
                GlobalProgressWindow.ShowDialog();
            }));
        }       

        public static void UpdateProgressWindowText(string progressText)
        {
            if (Constants.PritaLioMode != PritaLioModes.Local) return;

            Constants.MainWindowDispatcher.BeginInvoke(new Action(() =>
            {
                GlobalProgressWindow.ProgressText = progressText;
            }));
        }

        public static void UpdateProgressWindowProgress(Int32 progress)
        {
            if (Constants.PritaLioMode != PritaLioModes.Local) return;

            Constants.MainWindowDispatcher.BeginInvoke(new Action(() =>
            {
                // Values outside 0 to 100 are dropped rather than clamped; for example 150 leaves
                // the bar where it was.
                if (progress >= 0 && progress <= 100)
                {
                    GlobalProgressWindow.ProgressBar1.Value = progress;
                }                
            }));
        }

        public static void CloseProgessWindow()
        {
            if (Constants.PritaLioMode != PritaLioModes.Local) return;

            // Unlike the other methods, this uses Invoke, which waits until the window is hidden
            // before returning.
            Constants.MainWindowDispatcher.Invoke(new Action(() => GlobalProgressWindow.HideWindow()));
        }

        /// <summary>
        /// Five days unless a loaded config sets another value.
        /// </summary>
        static int pritaLioTempFolderCleanupDays = 5;
        public static int PritaLioTempFolderCleanupDays
        {
            get
            {
                return pritaLioTempFolderCleanupDays;
            }
            set
            {
                pritaLioTempFolderCleanupDays = value;
            }
        }
    }
}
