using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.Data.UI
{
    /// <summary>
    /// Properties the designers of the dialogs that host the login fields set (ConnectionManager, the rehab
    /// editor's export and properties dialogs). This version's login fields have no advanced list and one
    /// layout: the values are kept as set and change nothing.
    /// </summary>
    public partial class LoginProperties
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EventHandler AdvancedList_SelectedIndexChanged { get; set; }

        public Orientation Orientation { get; set; } = Orientation.Horizontal;
    }
}
