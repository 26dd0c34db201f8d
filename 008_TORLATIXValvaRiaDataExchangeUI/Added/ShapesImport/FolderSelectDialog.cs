using System;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.StepImportShapes
{
    /// <summary>
    /// Picks a folder (a file geodatabase is one) starting at InitialDirectory; FileName is the
    /// chosen folder.
    /// </summary>
    public class FolderSelectDialog
    {
        public string InitialDirectory { get; set; }

        public string FileName { get; private set; }

        /// <summary>True when a folder was chosen; the dialog is modal to the given window.</summary>
        public bool ShowDialog(IntPtr owner)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = InitialDirectory ?? string.Empty })
            {
                var window = new NativeWindow();
                window.AssignHandle(owner);
                try
                {
                    if (dialog.ShowDialog(window) != DialogResult.OK)
                        return false;
                    FileName = dialog.SelectedPath;
                    return true;
                }
                finally
                {
                    window.ReleaseHandle();
                }
            }
        }
    }
}
