/*
 * Wraps delegates as WPF ICommand objects: the base form runs a parameterless action, the generic
 * form passes the command parameter, converted to T when needed, to a typed action and predicate.
 */
using System;
using System.Windows.Input;

namespace ValvaRia.WPF
{
    public class RelayCommand : ICommand
    {
        private Action _execute;

        private Predicate<object> _canExecute;

        /// <summary>
        /// Construct.
        /// </summary>
        /// <param name="execute"><see cref="Action"/> delegate for the method that will execute the command.</param>
        /// <param name="canExecute"><see cref="Predicate{T}"/> delegate for the method that indicates if the command can be executed.</param>
        public RelayCommand(Action execute, Predicate<object> canExecute = null)
        {
            _execute = execute;

            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public virtual bool CanExecute(object parameter)
        {
            // A missing predicate means the command is always enabled.
            return _canExecute == null || _canExecute.Invoke(parameter);
        }

        public virtual void Execute(object parameter)
        {
            // The command parameter is ignored here.
            _execute.Invoke();
        }
    }

    public class RelayCommand<T> : RelayCommand
        where T : class
    {
        private Action<T> _execute;

        private Predicate<T> _canExecute;

        public RelayCommand(Action<T> execute, Predicate<T> canExecute = null)
            : base(null, null)
        {
            _execute = execute;

            _canExecute = canExecute;
        }

        public override bool CanExecute(object parameter)
        {
            // Parameters not already of type T go through Convert.ChangeType, which throws when no
            // conversion exists.
            return _canExecute == null || _canExecute.Invoke(parameter as T ?? (T)Convert.ChangeType(parameter, typeof(T)));
        }

        public override void Execute(object parameter)
        {
            // Direct cast when the parameter already is a T; otherwise the same conversion as
            // CanExecute.
            if (parameter is T)
            {
                _execute.Invoke((T)parameter);

                return;
            }

            _execute.Invoke((T)Convert.ChangeType(parameter, typeof(T)));
        }
    }
}
