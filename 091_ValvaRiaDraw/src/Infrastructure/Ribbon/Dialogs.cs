using System;

namespace ValvaRia.Draw.Infrastructure.Ribbon
{
    public static class Dialogs
    {
        private static readonly string MESSAGE_TITLE = "ValvaRia Draw";

        /// <summary>
        /// The box is modal and always has the "ValvaRia Draw" title and an error icon.
        /// </summary>
        public static void ShowError(String message)
        {
            System.Windows.MessageBox.Show(message, MESSAGE_TITLE, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
        }
    }
}
