/*
 * Base for classes that do their work on one background thread, started by Startup and stopped by
 * Shutdown through a shared manual-reset event.
 */
using System.Threading;

namespace SELSATRO.Framework
{
    public abstract class WorkerThreadBase
    {
        /// <summary>
        /// Run in a subclass must watch this event and return once it is set, because Shutdown
        /// joins the thread.
        /// </summary>
        protected ManualResetEvent shutdownThreadEvent = new ManualResetEvent(false);
        protected Logger logger;

        private Thread thread;
        private bool   running;

        public WorkerThreadBase(Logger logger)
        {
            this.logger = logger;
        }

        public void Startup()
        {
            thread              = new Thread(Run);
            thread.IsBackground = true;
            thread.Name         = "WorkerThreadBase";
            thread.Start();
            // Until this is set, Shutdown returns at once, so calling Shutdown before Startup does
            // nothing.
            running             = true;
        }

        /// <summary>
        /// Close down and cleanup your thread gracefully before returning
        /// </summary>
        public void Shutdown()
        {
            if (!running)
                return;

            shutdownThreadEvent.Set();
            thread.Join();
            // The reset lets a later Startup begin a new thread whose Run waits again.
            shutdownThreadEvent.Reset();
            running = false;
        }

        protected virtual void Run()
        {
            // The default body only waits until Shutdown signals.
            shutdownThreadEvent.WaitOne();
        }
    }
}
