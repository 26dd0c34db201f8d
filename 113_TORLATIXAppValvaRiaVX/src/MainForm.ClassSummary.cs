using System.Windows.Forms;
using TORLATIX.ValvaRia;


namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    ///     ValvaRia Office Application MainForm / MainWindow
    /// </summary>
    public partial class MainForm : Form, IMainForm
    {
    }
}
