/*
 * Runs a text-entry dialog whose OK button, or the Return key, checks the entered text with the
 * optional IsValid callback. On failure it shows the callback's message and stays open; otherwise
 * it sets DialogResult to true.
 */
using System.Windows;

namespace ValvaRia.Draw.Controls
{
    /// <summary>
    /// Interaction logic for TextBoxWindow.xaml
    /// </summary>
    public partial class TextBoxWindow : Window
    {
        public delegate bool ValidateFunc(string pageName, out string errorMessage);

        public string ErrorMessage { get; set; }
        public string EnteredText { get; set; }

        public ValidateFunc IsValid { get; set; }

        public TextBoxWindow()
        {
            InitializeComponent();
            // Binding to itself lets the XAML bind directly to EnteredText and ErrorMessage.
            this.DataContext = this;
        }

        void OkClick(object sender, RoutedEventArgs e)
        {
            string errorMessage;
            // When no validator is set, any text, including null, is accepted.
            if (IsValid != null && !IsValid(EnteredText, out errorMessage))
            {
                Error.Text = errorMessage;
                Error.Visibility = Visibility.Visible;
                return;
            }
            else
            {
                Error.Visibility = Visibility.Hidden;
            }

            // Setting DialogResult closes a window opened with ShowDialog and reports true.
            this.DialogResult = true;
        }

        void TextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Return goes through the same validation as clicking OK.
                this.OkClick(this, new RoutedEventArgs());
            }
        }
    }
}
