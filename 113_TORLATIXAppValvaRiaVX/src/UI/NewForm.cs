/*
 * Creates an empty form that shows a label and a text box.
 */
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    public partial class NewForm : Form
    {
        public NewForm()
        {
            InitializeComponent();
        }
    }
}
