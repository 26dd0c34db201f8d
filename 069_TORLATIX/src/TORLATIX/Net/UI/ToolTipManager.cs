/*
 * Extends the Infragistics tooltip manager with a static list of all instances and one "current"
 * instance. Every new instance adds itself to All, and the first one created becomes Current
 * unless another is set later. Reading Current when none exists creates one. Its constructor adds
 * it to All and reads Current again, which now sees one entry, builds nothing and returns null.
 * The constructor then calls SetCurrent, so the outer getter returns the new instance.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORLATIX.Net.UI
{
    public class ToolTipManager : UltraToolTipManager
    {
        private static ToolTipManager _CurrentToolTipProvider = null;
        public static ToolTipManager Current
        {
            get
            {
                // Once any instance exists, Current can still be null only if it was set to null.
                if (_CurrentToolTipProvider == null && All.Count == 0)
                {
                    //This means no "current" has been set
                    //so set THIS as the current since this is the first one created.
                    new ToolTipManager();
                }

                return _CurrentToolTipProvider;
            }
            set { _CurrentToolTipProvider = value; }
        }

        /// <summary>
        /// Entries are never removed, so each instance stays referenced here.
        /// </summary>
        public static List<ToolTipManager> All = new List<ToolTipManager>();

        public ToolTipManager()
        {
            All.Add(this);
            if (Current == null)
            {
                SetCurrent();
            }
        }

        public void SetCurrent()
        {
            Current = this;
        }

        public void Set(Control control, string text, string title = "")
        {
            UltraToolTipInfo toolTipInfo = new UltraToolTipInfo();

            toolTipInfo.ToolTipText = text;
            // An empty title, the default, leaves the tooltip without a title.
            if (title != "")
            {
                toolTipInfo.ToolTipTitle = title;
            }

            // This overload sets the tooltip on this instance, like the image overload below.
            this.SetUltraToolTip(control, toolTipInfo);
        }

        public void Set(Control control, string text, ToolTipImage image, string title = "")
        {
            UltraToolTipInfo toolTipInfo = new UltraToolTipInfo();
            toolTipInfo.ToolTipImage = image;
            toolTipInfo.ToolTipText = text;
            if (title != "")
            {
                toolTipInfo.ToolTipTitle = title;
            }

            this.SetUltraToolTip(control, toolTipInfo);
        }
    }
}
