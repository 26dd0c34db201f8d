/*
 * Adapts a caller-supplied action, label text and title to the progress bar dialog interface, so
 * any delegate can run under that dialog. No result popup is requested, and the post-process step
 * does nothing.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.Interfaces;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC {
    internal class GenericProgressBarDialogHandler : IProgressBarDialogUser
    {
        public Action ProcessToPerform
        {
            get;
            set;
        }

        public string Text
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        public bool ShowResultPopup
        {
            get { return false; }
        }

        public string GetDialogTitle()
        {
            return Title;
        }

        public string GetLabelText()
        {
            return Text;
        }

        public void PerformPostProcess()
        {
        }

        public void PerformProcess()
        {
            // With no action set, the process step does nothing instead of throwing.
            if (ProcessToPerform != null)
                ProcessToPerform();
        }
    }
}
