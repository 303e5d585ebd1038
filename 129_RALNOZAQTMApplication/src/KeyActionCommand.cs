namespace RALNOZA.QTMApplication
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// KeyActionCommand class which inherits from ICommand. 
    /// This class determine how to react to specific command inputs on the key board
    /// </summary>
    public class KeyActionCommand : System.Windows.Input.ICommand
    {

        #region Private variables

        /// <summary>
        /// Either delegate may be null; CanExecute and Execute both test for null before calling.
        /// </summary>
        private Action<object> executeAction;
        private Func<object, bool> canExecuteFunc;
        #endregion

        /// <summary>
        /// Creates the command with the action to execute and the function
        /// that determines whether it can be executed.
        /// </summary>
        /// <param name="executeAction">Action to determine reaction of command</param>
        /// <param name="canExecuteFunc">can execute ICommand action func</param>
        public KeyActionCommand(Action<object> executeAction, Func<object, bool> canExecuteFunc)
        {
            this.executeAction = executeAction;
            this.canExecuteFunc = canExecuteFunc;
        }

        /// <summary>
        /// Inherited from ICommand Interface 
        /// Used to determined if parameter can be executed.
        /// </summary>
        /// <param name="parameter">object passed in to see if executable</param>
        /// <returns>true if can be executed</returns>
        public bool CanExecute(object parameter)
        {
            // With no predicate the command reports false, so WPF keeps bound controls disabled,
            // not enabled.
            return canExecuteFunc != null && canExecuteFunc(parameter);
        }

        #region public Events

        /// <summary>
        /// Inherited from ICommand interface
        /// Event Handler
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion

        /// <summary>
        /// Called by XAML to determines what to do 
        /// when a commant is invoked via a key press.
        /// </summary>
        /// <param name="parameter">Command to determines what to do</param>
        public void Execute(object parameter)
        {
            // A null action makes Execute do nothing instead of throwing.
            if (executeAction != null)
            {
                executeAction(parameter);
            }
        }

    }
}
