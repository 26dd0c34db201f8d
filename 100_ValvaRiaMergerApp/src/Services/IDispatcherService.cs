using System;

namespace Valvaria.Merger.App.Services
{
    /// <summary>
    /// Runs an action on the thread of the user interface.
    /// </summary>
    public interface IDispatcherService
    {
        void BeginInvoke(Action action);
    }
}
