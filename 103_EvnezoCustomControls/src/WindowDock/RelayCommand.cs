/*
 * An ICommand that forwards Execute and CanExecute to delegates given at construction.
 */
using System;
using System.Windows.Input;

namespace Evnezo.CustomControls.WindowDock
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute) : this(execute, null) { }

        /// <summary>
        /// execute is required and throws ArgumentNullException when null; canExecute may be null.
        /// </summary>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = execute;
            _canExecute = canExecute;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        /// <summary>
        /// Checks if the command can execute or not
        /// </summary>
        /// <param name="parameter">Command parameter</param>
        /// <returns>Status indicating whether the command can execute or not</returns>
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always executable.
            return _canExecute == null || _canExecute(parameter);
        }

        /// <summary>
        /// Handlers are attached to CommandManager.RequerySuggested, so WPF asks command sources to
        /// re-query CanExecute on its own triggers, such as input or focus changes, rather than
        /// when this command raises anything.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }
}
