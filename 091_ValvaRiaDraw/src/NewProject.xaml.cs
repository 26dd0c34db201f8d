/*
 * Dialog for creating a new page that binds to itself, filters typed and pasted text down to
 * digits, and shows error tooltips. One tooltip appears when ProjectManager.ValidatePageName
 * rejects the page name. The other appears when width times height exceeds
 * ProjectManager.MaxPageSize. Both checks run on every text change and again each time the window
 * is activated, so the tooltips match the current text when the dialog first appears.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ValvaRia.Draw.ViewModel;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Interaction logic for NewProject.xaml
    /// </summary>
    public partial class NewProject : Window
    {
        public string PageName { get; set; }

        public NewProject()
        {
            InitializeComponent();
            // Setting the window as its own DataContext lets XAML bindings resolve against its
            // properties, such as PageName.
            DataContext = this;
        }

        /// <summary>
        /// Handled = true stops the typed text from reaching the box. IsTextAllowed returns true
        /// when the text holds any non-digit, so "7" is accepted while "7a" or "-" is dropped.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            e.Handled = IsTextAllowed(e.Text);
        }

        private void ValidateProjectSize(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Int32.Parse throws on empty text or values beyond Int32 range, and the product
                // is computed as a long; the empty catch then leaves the tooltip as it was.
                if ((long)Int32.Parse(projectHeightTextBox.Text) * Int32.Parse(projectWidthTextBox.Text) > ProjectManager.MaxPageSize)
                {
                    // The size tooltip is anchored at the height box even though the product uses
                    // both boxes.
                    projectTooLargeErrorToolTip.IsEnabled = true;
                    projectTooLargeErrorToolTip.PlacementTarget = projectHeightTextBox;
                    projectTooLargeErrorTextBlock.Text = Translations.PageTooLargeError;
                    projectTooLargeErrorTextBlock.Visibility = Visibility.Visible;
                    projectTooLargeErrorToolTip.IsOpen = true;
                }
                else
                {
                    // Closing and disabling the tooltip and clearing its text resets it once the
                    // size is back within the limit.
                    projectTooLargeErrorToolTip.IsOpen = false;
                    projectTooLargeErrorToolTip.IsEnabled = false;
                    projectTooLargeErrorTextBlock.Text = "";
                }
            }
            catch
            {
            }       
        }

        /// <summary>
        /// A pasted string containing any non-digit cancels the paste, and data with no string
        /// format is cancelled as well. Only all-digit strings get through.
        /// </summary>
        private void TextBoxPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                string text = (string)e.DataObject.GetData(typeof(String));
                if (IsTextAllowed(text)) 
                { 
                    e.CancelCommand(); 
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Returns true when the text contains at least one character outside 0-9, so an empty
        /// string gives false. A new Regex is built on every call.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            Regex r = new Regex("[^0-9]+"); 
            return r.IsMatch(text); 
        }


        private void ValidatePageName(object sender, TextChangedEventArgs args)
        {
            string errorMessage;
            // The error message comes from ProjectManager and is shown unchanged in the tooltip.
            if (!ProjectManager.ValidatePageName(pageNameTextBox.Text, out errorMessage))
            {
                pageNameErrorToolTip.IsEnabled = true;
                pageNameErrorToolTip.PlacementTarget = pageNameTextBox;
                pageNameErrorTextBlock.Text = errorMessage;
                pageNameErrorTextBlock.Visibility = Visibility.Visible;
                pageNameErrorToolTip.IsOpen = true;
                // The tooltip width follows the name box's current rendered width.
                pageNameErrorToolTip.Width = pageNameTextBox.ActualWidth;
            }
            else
            {
                pageNameErrorToolTip.IsOpen = false;
                pageNameErrorToolTip.IsEnabled = false;
                pageNameErrorTextBlock.Text = "";
            }
        }

        /// <summary>
        /// Both validators ignore their event args, so null is passed. Calling them here refreshes
        /// the tooltips without any text change.
        /// </summary>
        private void NewProjectWindow_Activated(object sender, EventArgs e)
        {
            ValidatePageName(sender, null);
            ValidateProjectSize(sender, null);
        }
    }
}
