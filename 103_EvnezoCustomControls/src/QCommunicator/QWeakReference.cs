using System;
using System.Reflection;

namespace EVNEZO.CustomControls.QCommunicator
{
    /// <summary>
    /// Holds a subscribed action without keeping its target alive: the target is held weakly and
    /// the action is rebuilt from it while it lives. Static actions have no target and stay alive.
    /// </summary>
    public class QWeakReference
    {
        private readonly WeakReference target;
        private readonly MethodInfo method;

        public QWeakReference(Action<object> action)
        {
            target = action.Target == null ? null : new WeakReference(action.Target);
            method = action.Method;
        }

        public bool IsAlive
        {
            get { return target == null || target.IsAlive; }
        }

        public Action<object> GetActions()
        {
            object liveTarget = target?.Target;
            if (target != null && liveTarget == null)
            {
                return null;
            }
            return (Action<object>)Delegate.CreateDelegate(typeof(Action<object>), liveTarget, method);
        }
    }
}
