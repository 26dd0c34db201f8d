// Stand-in for Ookii.Dialogs.Wpf's folder browser (no dialog is shown here): it keeps the
// settings it is given, and ShowDialog reports that a folder was chosen when SelectedPath names
// an existing folder.
using System.IO;

namespace Ookii.Dialogs.Wpf
{
    public class VistaFolderBrowserDialog
    {
        public string Description { get; set; }
        public bool UseDescriptionForTitle { get; set; }
        public string SelectedPath { get; set; }

        public bool? ShowDialog() => !string.IsNullOrEmpty(SelectedPath) && Directory.Exists(SelectedPath);
    }
}
