namespace TORLATIX.Net.UI.MessageDialogs
{
    /// <summary>
    /// The licensing library's message box: it shows the text through the message box handler the
    /// host program sets (Net.MessageBoxHandler), so the library references no UI of the host.
    /// </summary>
    public static class VXMessageBox
    {
        public static void Show(string text) => Net.MessageBoxShow(text);
    }
}
