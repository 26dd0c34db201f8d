/*
 * A modal prompt that shows a caption, message and optional image and takes a text answer. OK is
 * enabled only while the answer holds non-whitespace text, and pressing it sets DialogResult to
 * true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ValvaRia.Draw
{
    public partial class InputBox : Window
    {
        public InputBox(string message, string caption, string defaultAnswer = "", ImageSource image = null)
        {
            // These are assigned before InitializeComponent, so the values are present when the
            // XAML content is built. Answer stays null when defaultAnswer is null or empty.
            this.Caption = caption;
            this.Message = message;
            this.Image = image;
            if (!string.IsNullOrEmpty(defaultAnswer))
            {
                this.Answer = defaultAnswer;
            }
            this.InitializeComponent();
            this.CheckValidInput();
        }

        public string Caption { get; set; }
        public string Message { get; set; }
        public ImageSource Image { get; set; }
        public string Answer { get; set; }

        private void btnDialogOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void txtAnswer_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.CheckValidInput();
        }

        private void CheckValidInput()
        {
            // TextChanged can run while InitializeComponent is still connecting controls, before
            // btnDialogOk or txtAnswer is set, hence the null checks.
            if (this.btnDialogOk != null)
            {
                this.btnDialogOk.IsEnabled = !string.IsNullOrWhiteSpace(this.txtAnswer?.Text);
            }
        }

        private void Window_ContentRendered(object sender, System.EventArgs e)
        {
            // Selecting any default answer after first render lets typing replace it at once.
            this.txtAnswer.SelectAll();
            this.txtAnswer.Focus();
        }
    }
}
