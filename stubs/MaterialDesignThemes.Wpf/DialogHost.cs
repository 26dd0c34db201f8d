// Stand-in for MaterialDesignThemes' DialogHost (the theme library is not rebuilt): it shows
// nothing; a dialog opened with Show stays open until CloseDialogCommand closes it with a
// parameter, which the closing handler and the awaiting caller receive.
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace MaterialDesignThemes.Wpf
{
    public delegate void DialogClosingEventHandler(object sender, DialogClosingEventArgs eventArgs);

    public class DialogClosingEventArgs : RoutedEventArgs
    {
        public DialogClosingEventArgs(object parameter)
        {
            Parameter = parameter;
        }

        public object Parameter { get; }
    }

    public class DialogHostCommand
    {
        private readonly bool _close;

        internal DialogHostCommand(bool close)
        {
            _close = close;
        }

        public void Execute(object parameter, IInputElement target)
        {
            if (_close)
            {
                DialogHost.Close(parameter);
            }
        }
    }

    public static class DialogHost
    {
        private static readonly Stack<(object Content, DialogClosingEventHandler Closing, TaskCompletionSource<object> Result)> OpenDialogs = new();

        public static DialogHostCommand OpenDialogCommand { get; } = new DialogHostCommand(false);

        public static DialogHostCommand CloseDialogCommand { get; } = new DialogHostCommand(true);

        /// <summary>The content of the dialog open last, or null.</summary>
        public static object CurrentContent => OpenDialogs.Count > 0 ? OpenDialogs.Peek().Content : null;

        public static Task<object> Show(object content, object dialogIdentifier) => Show(content, dialogIdentifier, null);

        public static Task<object> Show(object content, object dialogIdentifier, DialogClosingEventHandler closingEventHandler)
        {
            var result = new TaskCompletionSource<object>();
            OpenDialogs.Push((content, closingEventHandler, result));
            return result.Task;
        }

        internal static void Close(object parameter)
        {
            if (OpenDialogs.Count == 0)
            {
                return;
            }

            var dialog = OpenDialogs.Pop();
            dialog.Closing?.Invoke(null, new DialogClosingEventArgs(parameter));
            dialog.Result.TrySetResult(parameter);
        }
    }
}
