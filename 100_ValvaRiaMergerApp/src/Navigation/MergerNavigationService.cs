using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;

namespace Valvaria.Merger.App.Navigation
{
    /// <summary>
    /// Keeps the screens of the main window as a stack: Navigate shows a view model, GoBack returns
    /// to the one before and GoToStart to the first.
    /// </summary>
    public class MergerNavigationService
    {
        private readonly Stack<ViewModelBase> _history = new Stack<ViewModelBase>();

        public event EventHandler<ViewModelBase> CurrentViewModelChanged;

        public ViewModelBase CurrentViewModel => _history.Count > 0 ? _history.Peek() : null;

        public void Navigate(ViewModelBase viewModel)
        {
            _history.Push(viewModel);
            CurrentViewModelChanged?.Invoke(this, viewModel);
        }

        public void GoBack()
        {
            if (_history.Count > 1)
            {
                _history.Pop();
                CurrentViewModelChanged?.Invoke(this, CurrentViewModel);
            }
        }

        public void GoToStart()
        {
            while (_history.Count > 1)
            {
                _history.Pop();
            }

            CurrentViewModelChanged?.Invoke(this, CurrentViewModel);
        }
    }
}
