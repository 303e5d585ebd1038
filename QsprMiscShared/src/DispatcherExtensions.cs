using System;
using System.Windows.Threading;

namespace QsprMiscShared.Utilities
{
    /// <summary>
    /// WPF counterparts of the WinForms InvokeRequired/BeginInvoke/Refresh calls.
    /// </summary>
    public static class DispatcherExtensions
    {
        public static bool InvokeRequired(this DispatcherObject obj)
        {
            return !obj.Dispatcher.CheckAccess();
        }

        public static void BeginInvoke(this DispatcherObject obj, Action action)
        {
            obj.Dispatcher.BeginInvoke(action);
        }

        public static void Refresh(this DispatcherObject obj)
        {
            obj.Dispatcher.Invoke(DispatcherPriority.Render, new Action(delegate { }));
        }
    }
}
