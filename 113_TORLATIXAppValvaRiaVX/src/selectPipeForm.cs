/*
 * Dialog for picking one entry from a public list box and confirming or cancelling. The
 * constructor builds the designer layout first and then sets the window icon from the shared
 * provider.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core.UI;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class selectPipeForm : Form
    {
        public selectPipeForm()
        {
            InitializeComponent();
            Icon = VxIconProvider.GetIcon();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            String message = "<xml>" +
                              "<wcmessage>" +
                              "<version>1.0</version><minversionrequired>1.0</minversionrequired>" +
                              "<messageid description=\"Identify Map\">1811</messageid>" +
                              "</wcmessage>" +
                              "</xml>";
        }

    }
}
