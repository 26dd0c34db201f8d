/*
 * Static helpers that show modal message boxes with a fixed caption, icon and a single OK button.
 * The overloads that take a Form pass it as the owner, and the others show the box without one.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.Core
{
    #region message boxes
    public class MBLib
    {
        const string CLASS_NAME = "clsMsgBoxes";

        public static void ErrMsg(string msg)
        {
            MessageBox.Show(null, msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void ErrMsg(Form parent, string msg)
        {
            MessageBox.Show(parent, msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void ErrMsg(Form parent, string msg, Exception ex)
        {
            // Appends the exception's Message on a new line after msg, so the box shows only that
            // text, not the stack trace or inner exceptions.
            MessageBox.Show(parent, (msg + ("\nException: " + ex.Message)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void WarnMsg(Form parent, string msg)
        {
            MessageBox.Show(parent, msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public static void InfoMsg(string msg)
        {
            MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
    #endregion message boxes
}
