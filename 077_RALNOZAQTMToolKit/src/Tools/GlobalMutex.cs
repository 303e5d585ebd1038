/*
 * Holds machine-wide named mutexes for a caller without tying them to the caller's thread.
 * LockMutex queues a thread-pool worker that opens or creates the named mutex, waits for it in 100
 * ms slices, and then keeps owning it until UnlockMutex sets a flag, the hold time runs out or, if
 * asked, a stop or abort message arrives. Caller and worker share state only through the per-name
 * GlobalMutexInfo entry in activeMutexList: the worker adds it and sets mutexAcquired or timedOut,
 * WaitForLock polls those flags, and the entry is removed after release or after a timeout.
 */
namespace RALNOZA.QTMToolKit.Tools
{
    using System;
    using System.Collections;
    using System.Threading;
    using RALNOZA.QTMDotNetKernelInterface;

    public static class GlobalMutex
    {

        /// <summary>
        /// Per-name state shared between the waiting caller and the worker thread; the fields are
        /// volatile because each thread polls flags that the other sets.
        /// </summary>
        private class GlobalMutexInfo
        {
            public volatile Mutex mutex;
            public volatile string mutexName;
            public volatile bool mutexAcquired;
            public volatile bool releaseMutex;
            public volatile bool timedOut;
        }

        /// <summary>
        /// Keyed by mutex name; an entry exists from the moment the worker creates or opens the
        /// mutex until it releases it, or until WaitForLock removes it after a timeout.
        /// </summary>
        private static volatile Hashtable activeMutexList = new Hashtable();

        /// <summary>
        /// Returns true at once when an earlier call already holds the name; otherwise it starts a
        /// worker and blocks until the worker reports acquired or timed out. waitTime and
        /// lockTimeout are in milliseconds, with -1 meaning no limit. A second call for a held name
        /// adds no count, so one UnlockMutex releases it for both.
        /// </summary>
        public static bool LockMutex(string mutexName, int waitTime, int lockTimeout, bool releaseOnStop)
        {
            // bundle the parameters and start a new thread

            ArrayList paramBundle = new ArrayList();
            paramBundle.Add(mutexName);
            paramBundle.Add(waitTime);
            paramBundle.Add(lockTimeout);
            paramBundle.Add(releaseOnStop);
            ////// check desired mutex is not already locked
            if (activeMutexList.ContainsKey(mutexName) && ((GlobalMutexInfo) activeMutexList[mutexName]).mutexAcquired)
            {
                return true;
            }
            ////// otherwise try to lock it up

            ThreadPool.QueueUserWorkItem(LockMutex, paramBundle);
            return WaitForLock(mutexName);
        }

        /// <summary>
        /// Only sets the flag. The worker notices it within about 100 ms, then releases the mutex
        /// and removes the entry, so the lock may still be held briefly after this returns. An
        /// unknown name is ignored.
        /// </summary>
        public static void UnlockMutex(string mutexName)
        {
            // signal to worker thread to exit and release the mutex
            // cannot release the mutex here because we are on the wrong thread! (and we don't have a handle for the mutex)
            if (activeMutexList.ContainsKey(mutexName))
            {
                ((GlobalMutexInfo)activeMutexList[mutexName]).releaseMutex = true;
            }
        }

        /// <summary>
        /// Worker body: unpacks the bundle by index in the order LockMutex built it, creates or
        /// opens the mutex, waits for it, holds it in a 100 ms polling loop, and finally releases
        /// it on this same thread.
        /// </summary>
        private static void LockMutex(object mutexParams)
        {
            try
            {

                ArrayList paramBundle = (ArrayList)mutexParams;
                string mutexName = (string)paramBundle[0];
                int waitTime = (int)paramBundle[1];
                int lockTimeout = (int)paramBundle[2];
                bool releaseOnStop = (bool)paramBundle[3];

                bool lockAcquired = false;
                bool stopMessageReceived= false;

                GlobalMutexInfo mutexInfo;

                CreateNamedMutex(mutexName, out mutexInfo);

                DateTime waitStarted = DateTime.Now;
                try
                {
                    DebugMessage.Write("Debug", string.Format("Waiting to acquire a lock on Mutex, name={0}, threadID={1}", mutexName, Thread.CurrentThread.ManagedThreadId));
                    int remainingWaitTime = waitTime;

                    // waitTime counts down by 100 per pass, so 250 gives passes at 150, 50 and 0
                    // with one WaitOne(100) each, about 300 ms in all; -1 never counts down, and 0
                    // skips the loop and ends as a timeout.
                    while (remainingWaitTime != 0 && lockAcquired == false)
                    {
                        // are we being stopped?
                        if (QTMInfo.CheckForAnyStopAbortMsg)
                        {
                            DebugMessage.Write("Debug", string.Format("Stop/Abort message received, name={0}, threadID={1}", mutexName, Thread.CurrentThread.ManagedThreadId));
                            stopMessageReceived = true;
                            break;
                        }
                        if (remainingWaitTime != -1)
                        {
                             // wait for a smaller slice of time to allow for Stop/Abort check
                            if (remainingWaitTime > 100)
                            {
                                remainingWaitTime -= 100;
                            }
                            else
                            {
                                remainingWaitTime = 0;
                            }
                        }
                        lockAcquired = ((GlobalMutexInfo) activeMutexList[mutexName]).mutex.WaitOne(100);
                    }
                }
                catch (AbandonedMutexException)
                {
                    //the other thread was killed before it could release the mutex
                    //we can now have it to ourselves

                    lockAcquired = true; //force the lock otherwise we will never escape our lock attempt!
                }


                if (lockAcquired)
                {
                    DebugMessage.Write("Debug", string.Format("Mutex lock has been acquired, waitTime={2}, name={0}, threadID={1}", mutexName, Thread.CurrentThread.ManagedThreadId, (DateTime.Now - waitStarted).ToString()));
                    ((GlobalMutexInfo)activeMutexList[mutexName]).mutexAcquired = true;
                    DateTime lockStarted = DateTime.Now;
                    // The hold ends when UnlockMutex sets releaseMutex, when a stop arrives with
                    // releaseOnStop set, or when lockTimeout counts down to 0 in 100 ms steps. A
                    // lockTimeout of 0 releases straight after acquiring.
                    while (lockTimeout != 0 && ((GlobalMutexInfo)activeMutexList[mutexName]).releaseMutex == false)
                    {
                        if (releaseOnStop)
                        {
                            if (QTMInfo.CheckForAnyStopAbortMsg)
                            {
                                DebugMessage.Write("Debug", string.Format("Stop/Abort message received, name={0}, threadID={1}", mutexName, Thread.CurrentThread.ManagedThreadId));
                                ((GlobalMutexInfo)activeMutexList[mutexName]).releaseMutex = true;
                                break;
                            }
                        }
                        Thread.Sleep(100);
                        if (lockTimeout != -1)
                        {
                            if (lockTimeout > 100)
                            {
                                lockTimeout -= 100;
                            }
                            else
                            {
                                lockTimeout = 0;
                            }
                        }
                    }
                    // releaseMutex is cleared before the release so the flag does not carry over,
                    // and the entry is then dropped so a later LockMutex opens the mutex afresh.
                    if (((GlobalMutexInfo)activeMutexList[mutexName]).releaseMutex)
                    {
                        ((GlobalMutexInfo)activeMutexList[mutexName]).releaseMutex = false;
                        DebugMessage.Write("Debug", string.Format("Mutex has been released (lock held for {2}), name={0}, threadID={1}", mutexName, Thread.CurrentThread.ManagedThreadId, (DateTime.Now - lockStarted).ToString()));
                    }
                    else if (lockTimeout <= 0)
                    {
                        DebugMessage.Write("Debug", string.Format("Mutex lock has expired, LockTimeOut={2}ms, name={0}, threadID={1}", mutexName, Thread.CurrentThread.ManagedThreadId, (int)paramBundle[2]));
                    }
                    try
                    {
                        ((GlobalMutexInfo) activeMutexList[mutexName]).mutex.ReleaseMutex();
                    }
                    catch(Exception)
                    {
                    }
                    activeMutexList.Remove(mutexName);
                }
                else
                {
                    // timedOut is set below whatever the cause, which ends WaitForLock's second
                    // loop; WaitForLock then removes the entry.
                    if (stopMessageReceived)
                    {
                        DebugMessage.Write("Debug", string.Format("Failed to acquire Mutex, Stop or Abort message was received, name={0}, threadID={1}", mutexName, Thread.CurrentThread.ManagedThreadId));
                    }
                    else
                    {
                        DebugMessage.Write("Debug", string.Format("Failed to acquire Mutex, WaitTimeOut of {2}ms was exceeded, name={0}, threadID={1}", mutexName, Thread.CurrentThread.ManagedThreadId, waitTime));
                    }
                    ((GlobalMutexInfo)activeMutexList[mutexName]).timedOut = true;
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Adds a table entry holding the named mutex, opening an existing one of that name or
        /// creating one without taking ownership; if the name is already in the table, nothing
        /// changes and mutexInfo is null.
        /// </summary>
        private static void CreateNamedMutex(string name, out GlobalMutexInfo mutexInfo)
        {
            bool isNewHandle = false;
            bool mutexNotFound = false;
            if (activeMutexList.ContainsKey(name) == false)
            {
                mutexInfo = new GlobalMutexInfo();
                mutexInfo.mutexName = name;
                try
                {
                    mutexInfo.mutex = Mutex.OpenExisting(name);

                    isNewHandle = true;
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    mutexNotFound = true;
                }
                if (mutexNotFound)
                {
                    mutexInfo.mutex = new Mutex(false, name, out isNewHandle);
                }  
                activeMutexList.Add(name, mutexInfo);
            }
            else
            {
                mutexInfo = null;
            }
        }

        /// <summary>
        /// Polls every 100 ms in two stages. First it waits until the worker has added the entry,
        /// giving up with false on a stop or abort message. Then it waits until the worker sets
        /// mutexAcquired or timedOut; a stop during this stage is left to the worker, which turns
        /// it into timedOut.
        /// </summary>
        private static bool WaitForLock(string mutexName)
        {
            while (!activeMutexList.ContainsKey(mutexName)) // While mutex is not yet in hastable
            {
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            // We cannot just wait for the 'acquired' flag, we need to monitor the 'timedOut' flag
            // and remove the mutex from the hash table if we have timed out...
            while (!((GlobalMutexInfo) activeMutexList[mutexName]).mutexAcquired && !((GlobalMutexInfo)activeMutexList[mutexName]).timedOut)
            {
                Thread.Sleep(100);
            }
            if (((GlobalMutexInfo)activeMutexList[mutexName]).mutexAcquired)
            {
                return true;
            }
            else
            {
                // we timed out
                activeMutexList.Remove(mutexName);
                return false;
            }
        }

    }
}
