/*
 * Lets callers make a command re-announce whether it can execute.
 */
using System.Windows.Input;

namespace ValvaRia.Measurement3D.Interfaces
{
    public interface ICommandWithRaiseCanExecuteChanged : ICommand
    {
        void RaiseCanExecuteChanged();
    }
}
