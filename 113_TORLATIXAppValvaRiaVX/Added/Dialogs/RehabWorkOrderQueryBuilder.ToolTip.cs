using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    public partial class RehabWorkOrderQueryBuilder
    {
        /// <summary>The tip that shows a query's validation error under the mouse.</summary>
        private readonly ToolTip toolTip = new ToolTip();
    }
}
