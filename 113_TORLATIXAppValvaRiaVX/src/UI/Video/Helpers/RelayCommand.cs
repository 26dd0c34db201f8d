/*
 * Adapts a parameterless Action to ICommand: Execute ignores its parameter and runs the action,
 * and CanExecute is true when no predicate was given and otherwise follows the predicate.
 * CanExecuteChanged fires only when RaiseCanExecuteChanged is called.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Helpers
{
    public class RelayCommand : ICommand
    {
        private Action _action;
        private Predicate<object> _canExecute;

        public RelayCommand(Action action, Predicate<object> canExecute = null)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _action();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
