using System.Windows.Forms;

namespace TORLATIX.Core.UI.MessageDialogs
{
    /// <summary>
    /// Return value of the MessageBox with additional user feedback of the checkbox
    /// </summary>
    public struct VXMessageBoxDialogResult
    {
        /// <summary>
        /// Dialog result of the selected button
        /// </summary>
        public DialogResult DialogResult { get; private set; }

        /// <summary>
        /// Result of the checkbox
        /// </summary>
        public bool CheckboxResult { get; private set; }

        /// <summary>
        /// Return value of the MessageBox with additional user feedback of the checkbox
        /// </summary>
        /// <param name="dialogResult">Dialog result of the selected button</param>
        /// <param name="checkboxResult">Result of the checkbox</param>
        public VXMessageBoxDialogResult(DialogResult dialogResult, bool checkboxResult)
        {
            // Both values are set only here, and the setters are private, so outside code cannot
            // change a result once built; default gives None and false.
            DialogResult = dialogResult;
            CheckboxResult = checkboxResult;
        }

    }
}
