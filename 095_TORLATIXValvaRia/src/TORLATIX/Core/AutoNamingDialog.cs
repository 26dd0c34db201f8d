/*
 * Modal form whose Model property reads and writes the embedded format control's model directly,
 * so callers get the edited settings.
 */
using System.Windows.Forms;
using TORLATIX.Core.UI;

namespace TORLATIX.Core
{
    public partial class AutoNamingDialog : Form
    {

        public AutoNamingDialog()
        {
            InitializeComponent();
            Icon = VxIconProvider.GetIcon();
        }

        public AutoNamingFormatsModel Model
        {
            get { return autoNamingFormatControl.Model; }
            set { autoNamingFormatControl.Model = value; }
        }
    }
}
