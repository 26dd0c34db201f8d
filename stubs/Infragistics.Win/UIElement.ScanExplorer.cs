// Stand-in for Infragistics.Win (not served by any registry), as the scan explorer's main window (028) reads a ribbon
// tab's element: the element of a part of a control (a ribbon tab) that also knows the control it is drawn on (the
// ribbon), so its size can be read.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public partial class UIElement
    {
        internal UIElement(Control control, Func<bool> getEnabled, Action<bool> setEnabled) : this(control)
        {
            _getEnabled = getEnabled;
            _setEnabled = setEnabled;
        }
    }
}
