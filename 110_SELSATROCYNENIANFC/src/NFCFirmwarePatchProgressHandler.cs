/*
 * Shows patch progress as a percentage by passing each observer notification to a toolbar progress
 * bar, with the write posted to the UI thread.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.NFC
{
    public class NFCFirmwarePatchProgressHandler : SELSATRO.Framework.IObserver<int>
    {
        private ToolStripProgressBar progressBar;

        public NFCFirmwarePatchProgressHandler(ToolStripProgressBar progressBar)
        {
            this.progressBar = progressBar;

            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
        }

        public void NotifyObserver(int percentComplete)
        {
            // We need this so the UI can be updated:
            progressBar.GetCurrentParent().BeginInvoke((MethodInvoker)delegate()
            {
                // A value outside the 0 to 100 range set in the constructor makes this setter
                // throw, and it throws on the UI thread rather than in the notifying caller.
                progressBar.Value = percentComplete;
            });
        }
    }
}
