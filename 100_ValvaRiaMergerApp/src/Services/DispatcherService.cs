/*
 * Queues an action on the current WPF application's dispatcher without waiting for it, and does
 * nothing when there is no application or no dispatcher.
 */
using System;
using System.Windows;

namespace Valvaria.Merger.App.Services
{
    internal class DispatcherService : IDispatcherService
    {
        public void BeginInvoke(Action action)
        {
            Application.Current?.Dispatcher?.BeginInvoke(action);
        }
    }
}
