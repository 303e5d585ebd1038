using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace RALNOZA.QTMApplication.Utilities
{
   /// <summary>
   /// Provides a sample task scheduler that guarantees that no more than one task will execute at a time.
   /// </summary>
   public class FifoTaskScheduler : TaskScheduler
   {
      /// <summary>Whether the current thread is processing work items.</summary>
      [ThreadStatic]
      private static bool processingItems;
      /// <summary>The list of tasks to be executed.</summary>
      private readonly LinkedList<Task> taskList = new LinkedList<Task>();
      /// <summary>Whether a thread pool work item is queued or processing tasks.</summary>
      private bool tasksQueuedOrRunning = false;

      /// <summary>Creates a scheduler instance.</summary>
      public FifoTaskScheduler()
      {
      }

      /// <summary>Gets the tasks for debugging.</summary>
      protected override IEnumerable<Task> GetScheduledTasks()
      {
         bool lockTaken = false;
         try
         {
            // TryEnter rather than lock, so a debugger asking for the list never blocks on a busy
            // scheduler. NotSupportedException tells it the list is unavailable.
            Monitor.TryEnter(taskList, ref lockTaken);
            if (lockTaken)
            {
               return taskList.ToArray();
            }
            else
            {
               throw new NotSupportedException();
            }
         }
         finally
         {
            if (lockTaken)
            {
               Monitor.Exit(taskList);
            }
         }
      }

      /// <summary>Queues a task to the scheduler.</summary>
      /// <param name="task">The task to be executed.</param>
      protected override void QueueTask(Task task)
      {
         // Tasks run in queue order. Only the call that finds no worker running starts one.
         lock (taskList)
         {
            // Add the task to the list
            taskList.AddLast(task);

            // If ProcessTask isn't already in the thread pool, queue it
            if (!tasksQueuedOrRunning)
            {
               tasksQueuedOrRunning = true;
               // UnsafeQueueUserWorkItem does not flow the caller's ExecutionContext to the
               // worker.
               SendThreadPoolNewTask();
            }
         }
      }

      /// <summary> Executes a task inline on the calling thread.</summary>
      /// <param name="task">The task to be executed.</param>
      /// <param name="taskWasPreviouslyQueued">Where the task was previously queued.</param>
      /// <returns>Whether the task was execute successfully.</returns>
      protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
      {
         // If we're already processing items on this thread, 
         // allow it to be processed right here
         if (!processingItems) return false;

         // If the task was previously queued, remove it from the queue
         if (taskWasPreviouslyQueued) TryDequeue(task);

         // Try to run the task
         return TryExecuteTask(task);
      }

      /// <summary>
      /// Indicates the maximum concurrency level this
      /// <see cref="TaskScheduler"/> is able to support.
      /// </summary>
      public sealed override Int32 MaximumConcurrencyLevel => 1;

      /// <summary>Tries to dequeue a task from the queue.</summary>
      /// <param name="task">The task to remove.</param>
      /// <returns>Whether the item was removed.</returns>
      protected sealed override Boolean TryDequeue(Task task)
      {
         lock (taskList)
         {
            // Returns false once the worker has taken the task.
            return taskList.Remove(task);
         }
      }

      /// <summary>
      /// Informs the ThreadPool that there's a new item to be executed in the pool.
      /// </summary>
      private void SendThreadPoolNewTask() =>
          ThreadPool.UnsafeQueueUserWorkItem(_ =>
         {
            // Note that the current thread is now processing work items.
            // This is necessary to enable inlining of tasks into this thread.
            processingItems = true;
            // processingItems is per thread, so inlining is allowed only on this worker thread and
            // cannot add a second concurrent task.
            try
            {
               // Process all available items in the queue.
               while (true)
               {
                  Task task;
                  lock (taskList)
                  {
                     // When there are no more items to be processed,
                     // note that we're done processing, and get out.
                     if (taskList.Count == 0)
                     {
                        // The flag is cleared under the same lock QueueTask takes. A task added at
                        // this moment is either seen by this loop or starts a new work item, so at
                        // most one worker runs.
                        tasksQueuedOrRunning = false;
                        break;
                     }

                     // Get the next item from the queue
                     task = taskList.First.Value;
                     // The task leaves the list before it runs, so TryDequeue cannot remove it
                     // mid-run. It executes outside the lock, so QueueTask is not blocked
                     // meanwhile.
                     taskList.RemoveFirst();
                  }

                  // Execute the task.
                  TryExecuteTask(task);
               }
            }
            finally
            {
               // Reset the current thread's state.
               processingItems = false;
            }
         }, null);
   }
}
