using System;
using System.Windows;
using Microsoft.Windows.Input;

namespace ValvaRia.Draw.ViewModel
{
    /// <summary>
    /// This class allows delegating the commanding logic to methods passed as parameters,
    /// and enables a View to bind commands to objects that are not part of the element tree.
    /// </summary>
    public class PreviewDelegateCommand : DelegateCommand, IPreviewCommand
    {
        /// <summary>
        /// A null preview or cancel delegate is allowed. The matching call then does nothing.
        /// </summary>
        private Action _preview;

        private Action _cancelPreview;

        #region Construction

        /// <summary>
        /// Constructor specifying the command preview method and cancel preview methods.
        /// </summary>
        /// <param name="executeMethod">The method to execute the command.</param>
        /// <param name="cancelPreviewMethod">The method to cancel the command preview.</param>
        public PreviewDelegateCommand(Action executeMethod, Func<bool> canExecuteMethod, Action previewMethod, Action cancelPreviewMethod)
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
        public void Preview()
        {
            if (_preview != null)
                _preview();
        }

        /// <summary>
        /// Cancels the command preview. This rejects the command preview.
        /// </summary>
        public void CancelPreview()
        {
            if (_cancelPreview != null)
                _cancelPreview();
        }

        /// <summary>
        /// The parameter is ignored because the preview delegate takes no argument.
        /// </summary>
        void IPreviewCommand.Preview(object parameter)
        {
            Preview();
        }

        void IPreviewCommand.CancelPreview()
        {
            CancelPreview();
        }

        #endregion
    }
}
