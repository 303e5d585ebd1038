/*
 * Keeps a process-wide stack of cleanup handlers and runs them when the application domain unloads
 * or the process exits. The static constructor builds the single instance, and its constructor
 * subscribes SingletonDomainUnload to both events. AddHandler pushes handlers under a shared lock,
 * and the unload handler enumerates the stack under the same lock. Handlers therefore run newest
 * first, and none is removed after running.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace b
{
    internal class ModuleUninitializer : Stack
    {
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool flag = false;
            // PrepareDelegate prepares the handler ahead of time so it can later be called from
            // the constrained region in SingletonDomainUnload. Passing flag by ref lets the
            // finally block release the lock only if Enter actually took it.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(ModuleUninitializer.@lock, ref flag);
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (flag)
                    Monitor.Exit(ModuleUninitializer.@lock);
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            EventHandler eventHandler = new EventHandler(SingletonDomainUnload);
            currentDomain.DomainUnload += eventHandler;
            currentDomain.ProcessExit += eventHandler;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            bool flag = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(ModuleUninitializer.@lock, ref flag);
                IEnumerator enumerator = GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        EventHandler eventHandler = (EventHandler)enumerator.Current;
                        // A handler that throws stops the loop, so handlers pushed earlier do not
                        // run.
                        eventHandler(source, arguments);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
            }
            finally
            {
                if (flag)
                    Monitor.Exit(ModuleUninitializer.@lock);
            }
        }

        private static object @lock = new object();

        internal static ModuleUninitializer _ModuleUninitializer;
    }
}
