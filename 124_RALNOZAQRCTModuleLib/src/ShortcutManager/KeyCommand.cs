/*
 * Wraps a callback as a WPF ICommand that always reports it can execute, choosing the
 * parameterless or the object-taking action by whether a parameter arrives.
 */
using System;
using System.Windows.Input;

namespace RALNOZA.QRCT.ModuleLib.ShortcutManager
{
    public class KeyCommand : ICommand
    {
        private Action _action;
        private Action<object> _registeredKeyPressed;
        public KeyCommand(Action action)
        {
            _action = action;
        }
        public KeyCommand(Action<object> registeredKeyPressed)
        {
            _registeredKeyPressed = registeredKeyPressed;
        }
        public event EventHandler CanExecuteChanged;
        private bool _raisingCanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // Each query raises CanExecuteChanged, and the flag stops a handler that queries again
            // from recursing; finally clears it even if a handler throws.
            if (CanExecuteChanged != null && !_raisingCanExecuteChanged)
            {
                _raisingCanExecuteChanged = true;
                try
                {
                    CanExecuteChanged(this, new EventArgs());
                }
                finally
                {
                    _raisingCanExecuteChanged = false;
                }
            }
            return true;
        }

        public void Execute(object parameter)
        {
            // A null parameter runs the parameterless action, and any other value goes to the
            // object-taking one.
            if (parameter == null)
                _action();
            else
                _registeredKeyPressed(parameter);
        }
    }
}
