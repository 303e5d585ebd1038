using System;
using System.Windows.Input;

namespace EVNEZO.CustomControls.QChart
{
    public class RelayCommand<T> : ICommand
    {

        readonly Action<T> execute;
        readonly Predicate<T> canexecute;

        //Only Execute method is mandatory, CanExecute is optional
        public RelayCommand(Action<T> execute, Predicate<T> canexecute = null)
        {
            if (execute == null)
                throw new ArgumentNullException("Action object is null");
            this.execute = execute;
            this.canexecute = canexecute;
        }

        //Indicates whether command can execute based on canexecute, and CanExecute method is optional
        public bool CanExecute(object parameter)
        {
            // A parameter not of type T, or null for a value-type T, throws on the cast.
            return canexecute == null || canexecute((T)parameter);
        }

        //Indicates the execution of delegate action. Only Execute method is mandatory
        public void Execute(object parameter)
        {
            execute((T)parameter);
        }

        /// <summary>
        /// Forwarded to CommandManager.RequerySuggested, so WPF re-queries CanExecute itself; this
        /// class never raises the event.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

    }
}
