/*
 * Shows a question and collects a one-line answer in a modal form; callers set Caption, Question
 * and Answer before ShowDialog and read Answer after it returns. Closing is cancelled while the
 * answer box reports itself invalid.
 */
using System.Windows.Forms;

namespace PluginJalbelor.Dialogs
{
    public partial class UserInputDialog : Form
    {
        public const string CLASS_NAME = "JalbelorPlugin.Dialogs.UserInputDialog";

        public UserInputDialog()
        {
            InitializeComponent();
            InitializeForm();
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Question
        {
            get { return this.labelQuestion.Text; }
            set { this.labelQuestion.Text = value; }
        }

        public string Answer
        {
            get { return this.textBoxAnswer.Text; }
            set { this.textBoxAnswer.Text = value; }
        }

        private void InitializeForm()
        {
        }

        private void UserInputDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool valid = this.textBoxAnswer.IsValid(true);
            // Cancelling blocks every close, whether by OK or the title bar, until the text passes
            // the box's check.
            e.Cancel = !valid;
        }
    }
}
