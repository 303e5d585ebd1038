/*
 * Runs one panel's test at a time, in the order in which panels report a connected unit. Panels
 * are registered with AssociatePanel, whose event handlers add panels to a FIFO queue or remove
 * them, then renumber each queued panel's displayed position. A 100 ms timer checks that nothing
 * is running and that the head panel's unit is connected, then dequeues that panel and starts it.
 * The completion event clears the running flag so the next head can start. All queue and flag
 * changes happen under one lock, since timer callbacks run on thread-pool threads and can overlap
 * the panel events.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace RALNOZA.QMSCT
{
    //Round robin scheduling done here
    class Scheduler : IDisposable
    {
        /// <summary>
        /// Elapsed is raised on a thread-pool thread, so its handler takes schedulerLock.
        /// </summary>
        System.Timers.Timer schedulingTimer = new System.Timers.Timer();
        private object schedulerLock = new object();
        /// <summary>
        /// True from a successful start until OnExecutionCompleted; while it is set, the timer
        /// starts nothing.
        /// </summary>
        private bool anyTestRunning;
        private Queue<ConfigPanel> executionQueue = new Queue<ConfigPanel>();
        private ConfigPanel currentlyRunning;

        public Scheduler()
        {
            executionQueue.Clear();
            anyTestRunning = false;
            schedulingTimer.Interval = 100;
            schedulingTimer.Elapsed += new ElapsedEventHandler(schedulingTimer_Elapsed);
        }

        /// <summary>
        /// Starts the timer on the first call. Each call subscribes again, so associating the same
        /// panel twice makes each handler run twice per event.
        /// </summary>
        public void AssociatePanel(ConfigPanel panel)
        {
            if (!schedulingTimer.Enabled)
            {
                schedulingTimer.Enabled = true;
            }
            lock (schedulerLock)
            {
                if (panel != null)
                {
                    panel.OnUnitConnected += new ConfigPanel.UnitConnected(panel_OnUnitConnected);
                    panel.OnExecutionCompleted += new ConfigPanel.ExecutionCompleted(panel_OnExecutionCompleted);
                }
                else
                {
                    throw new Exception("Panel object is NULL");
                }
            }
        }

        /// <summary>
        /// Clearing the flag lets the next timer tick start the panel at the head of the queue.
        /// Removing the finished panel drops it if it was enqueued again while running.
        /// </summary>
        void panel_OnExecutionCompleted(object obj)
        {
            lock (schedulerLock)
            {
                if (anyTestRunning == false)
                    throw new Exception("How can we be done with something when we are not running the Test");
                //Toss Out the guy who is done with the Execution, 
                ConfigPanel configPanel = (ConfigPanel)obj;
                RemoveFromQueue(configPanel);
                anyTestRunning = false;
            }
        }

        void panel_OnUnitConnected(object obj, bool connected)
        {
            lock (schedulerLock)
            {
                ConfigPanel configPanel = (ConfigPanel)obj;
                if (configPanel != null)
                {
                    if (connected)
                        AddToQueue(configPanel);
                    else
                        RemoveFromQueue(configPanel);
                    // Positions are 1-based: the head of the queue is told 1, the next panel 2,
                    // and so on.
                    UpdateAllOfRespectiveQueueLocation();
                }
                else
                    throw new Exception("panel_OnUnitConnected, configPanel does not exists");
            }
        }

        private Int32 UpdateAllOfRespectiveQueueLocation()
        {
            if (executionQueue != null)
            {
                if (executionQueue.Count > 0)
                {
                    Int32 queuePos = 1;
                    foreach (ConfigPanel panel in executionQueue)
                    {
                        panel.UpdateStatusPanelRoundRobin(queuePos);
                        queuePos++;
                    }
                }
            }
            return -1;
        }

        void schedulingTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ConfigPanel panel;
            lock (schedulerLock)
            {
                // A head panel whose unit is not connected stays at the head and blocks the others
                // until it connects or a disconnect event removes it.
                if ((!anyTestRunning) && executionQueue.Count > 0)
                {
                    panel = executionQueue.Peek();
                    if (panel.UUTConnected)
                    {
                        panel = executionQueue.Dequeue();
                        // If the start fails, the panel has already been dequeued and is not put
                        // back. The flag stays clear, so the next tick tries the new head.
                        if (panel.StartExecutionForRoundRobin())
                        {
                            anyTestRunning = true;
                        }
                    }
                    UpdateAllOfRespectiveQueueLocation();
                }
            }
        }

        /// <summary>
        /// A panel already in the queue is not added twice, so repeated connect events keep its
        /// place.
        /// </summary>
        private void AddToQueue(ConfigPanel panel)
        {
            if (panel != null)
            {
                if (!executionQueue.Contains(panel))
                {
                    executionQueue.Enqueue(panel);
                }
            }
        }

        private void RemoveFromQueue(ConfigPanel panel)
        {
            if (executionQueue.Contains(panel))//This extra logic is in Place , because Enque and Deque are complementary, but remove is something fishy
            {
                if (panel == currentlyRunning)
                {
                    executionQueue.Dequeue();
                }
                else
                {
                    // Queue has no remove method, so the queue is rebuilt without every entry
                    // equal to the panel, keeping the others in their order.
                    ConfigPanel[] execution = executionQueue.ToArray();
                    Queue<ConfigPanel> temporaryQueue = new Queue<ConfigPanel>();
                    for (Int32 i = 0; i < execution.Length; i++)
                    {
                        if (!execution[i].Equals(panel))
                        {
                            temporaryQueue.Enqueue(execution[i]);
                        }
                    }
                    executionQueue = temporaryQueue;
                }
            }
        }
 
        #region IDisposable Members

        /// <summary>
        /// Only stops the timer; a tick that is already running can still finish.
        /// </summary>
        public void Dispose()
        {
            if (this.schedulingTimer != null)
            {
                this.schedulingTimer.Enabled = false;
            }
        }
       #endregion
    }
}
