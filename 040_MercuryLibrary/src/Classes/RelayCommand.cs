/*
 * Adapts a pair of delegates to the ICommand interface, so that Execute runs the stored action and
 * CanExecute asks the stored predicate.
 */
using System;
using System.Windows.Input;

namespace Mercury.Library.Classes
{
    public class RelayCommand : System.Windows.Input.ICommand
    {
        readonly Predicate<object> _canExecute;
        readonly Action<object> _execute;

        /// <summary>
        /// Passes a null predicate, which makes CanExecute return true for every parameter.
        /// </summary>
        public RelayCommand(Action<object> execute) : this(null, execute) { }

        public RelayCommand(Predicate<object> canExecute, Action<object> execute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate given, the command counts as always executable.
            return _canExecute == null || _canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged;
    }
}
