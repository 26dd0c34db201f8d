using System;
using System.Windows.Input;

namespace ValvaRia.Draw.ViewModel
{
    /// <summary>A command that runs a method; it can run whenever canExecuteMethod (if given) says so.</summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action m_executeMethod;
        private readonly Func<bool> m_canExecuteMethod;

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod = null)
        {
            m_executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            m_canExecuteMethod = canExecuteMethod;
        }

        /// <summary>Asked again whenever WPF re-evaluates its commands (focus, input).</summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute()
        {
            return m_canExecuteMethod == null || m_canExecuteMethod();
        }

        public void Execute()
        {
            m_executeMethod();
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute();
        }

        void ICommand.Execute(object parameter)
        {
            Execute();
        }
    }

    /// <summary>A command whose methods take the command parameter, as T.</summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> m_executeMethod;
        private readonly Func<T, bool> m_canExecuteMethod;

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod = null)
        {
            m_executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            m_canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(T parameter)
        {
            return m_canExecuteMethod == null || m_canExecuteMethod(parameter);
        }

        public void Execute(T parameter)
        {
            m_executeMethod(parameter);
        }

        /// <summary>A parameter that is not a T (none yet, while bindings settle) counts as default(T).</summary>
        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute(parameter is T t ? t : default(T));
        }

        void ICommand.Execute(object parameter)
        {
            Execute(parameter is T t ? t : default(T));
        }
    }
}
