using System.Threading;
using System.ComponentModel;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    /// <summary>
    /// CancellableBackgroundWorker class implements a background worker which 
    /// can forcefully be cancelled
    /// </summary>
    public class CancellableBackgroundWorker : BackgroundWorker
    {
        #region protected/private functions
        private Thread backgroundWorkerThread;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // The thread is captured here so AbortWorker and WaitForWorkerToFinish can reach it.
            this.backgroundWorkerThread = Thread.CurrentThread;
            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException)
            {
                // This makes RunWorkerCompleted report the run as cancelled.
                e.Cancel = true; //We must set Cancel property to true!
                // Without this call, the abort is raised again at the end of the catch block.
                Thread.ResetAbort(); //Prevents ThreadAbortException propagation
            }
            finally
            {
                this.backgroundWorkerThread = null;
            }
        }
        #endregion protected/ private functions

        /// <summary>
        /// Aborts the backgrond thread forefully
        /// </summary>
        
        public void AbortWorker()
        {
            Thread worker = this.backgroundWorkerThread;
            if (worker != null)
            {
                // Nothing happens unless the worker is running and WorkerSupportsCancellation is
                // true.
                if (this.IsBusy && this.WorkerSupportsCancellation)
                {
                    worker.Abort();
                    this.backgroundWorkerThread = null;
                    this.Dispose();
                }
            }
        }
        /// <summary>
        /// Wait for background thread to finish.
        /// </summary>
        public void WaitForWorkerToFinish()
        {
            Thread worker = this.backgroundWorkerThread;
            if (worker != null)
            {
                // Blocks until DoWork returns. After a run ends, the field is cleared,
                // so this call returns at once.
                worker.Join();
            }
        }
    }
}
