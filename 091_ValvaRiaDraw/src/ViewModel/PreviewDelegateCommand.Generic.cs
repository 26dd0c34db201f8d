using System;
using System.Windows;
using Microsoft.Windows.Input;

namespace ValvaRia.Draw.ViewModel
{
    /// <summary>
    /// This class allows delegating the commanding logic to methods passed as parameters,
    /// and enables a View to bind commands to objects that are not part of the element tree.
    /// </summary>
    /// <typeparam name="T">Type of the parameter passed to the delegates</typeparam>
    public class PreviewDelegateCommand<T> : DelegateCommand<T>, IPreviewCommand
    {
        /// <summary>
        /// A null preview or cancel delegate is allowed. The matching call then does nothing.
        /// </summary>
        private Action<T> _preview;

        private Action _cancelPreview;

        #region Construction

        /// <summary>
        /// Constructor specifying the command preview method and cancel peview methods.
        /// </summary>
        /// <param name="executeMethod">The method to execute the command.</param>
        /// <param name="cancelPreviewMethod">The method to cancel the command preview.</param>
        public PreviewDelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod, Action<T> previewMethod, Action cancelPreviewMethod)
            : base(executeMethod, canExecuteMethod)
        {
            _preview = previewMethod;
            _cancelPreview = cancelPreviewMethod;
        }

        #endregion

        #region IPreviewCommand Members

        /// <summary>
        /// Previews the command.
        /// </summary>
        /// <param name="parameter">Command parameter</param>
        public void Preview(T parameter)
        {
            if (_preview != null)
                _preview(parameter);
        }

        /// <summary>
        /// Cancels the command preview. This rejects the command preview.
        /// </summary>
        public void CancelPreview()
        {
            if (_cancelPreview != null)
                _cancelPreview();
        }

        void IPreviewCommand.Preview(object parameter)
        {
            // The cast throws if the parameter is not a T, or if it is null while T is a value
            // type.
            Preview((T)parameter);
        }

        void IPreviewCommand.CancelPreview()
        {
            CancelPreview();
        }

        #endregion

    }
}
