using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    /// <summary>
    /// The report center's report trees (the reports to print, the analyst and the rehabilitation
    /// reports, the report settings): check boxes, lines and the selection as a TreeView has them;
    /// the report center uses only TreeView's members.
    /// </summary>
    public class NewTreeView : TreeView
    {
    }
}
