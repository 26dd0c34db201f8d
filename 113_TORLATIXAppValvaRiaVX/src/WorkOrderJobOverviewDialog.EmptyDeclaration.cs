using System.Windows.Controls;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.AppForms.VX.AddIn;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win.UltraWinGrid;
using Application = System.Windows.Forms.Application;
using UserControl = System.Windows.Controls.UserControl;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class WorkOrderJobOverviewDialog : Form
    {
    }
}
