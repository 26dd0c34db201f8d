/*
 * Dialog that asks for an optional alternative e-mail address. The field is validated on every
 * text change, and a red error label is shown while the text is invalid. OK closes the dialog with
 * DialogResult.OK only when the address is valid. Cancel closes it through the DialogResult that
 * the designer sets on that button. An empty field counts as valid, so the user can confirm
 * without giving an address.
 */
using System;
using System.Windows.Forms;
using App.Resources;
using TORLATIX.Net.UI;

namespace TORLATIX.Net.UI
{
    /// <summary>
    /// Formulär för deaktivering
    /// </summary>
    public partial class DeactivationForm : Form
    {
        private const string CLASS_NAME = "TORLATIX.Net.UI.DeactivationForm";

        public DeactivationForm()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the labels it writes to are created
            // there.
            InitializeDesign();
        }

        /// <summary>
        /// Custom inspekta inkommande text till textbox.
        /// </summary>
        private void TextBox_OnTextChanged(object sender, EventArgs e)
        {
            // Clearing the field hides the label again, because empty text counts as valid.
            lblErrorMessage.Visible = !EmailIsValid(AlternativeEmail);
        }

        /// <summary>
        /// Returnerar backup e-postadress.
        /// </summary>
        public string AlternativeEmail
        {
            // The raw text is returned without trimming. Callers read it after the dialog has
            // closed with OK.
            get { return tbAlternativeEmail.Text; }
        }

        /// <summary>
        /// Custom formulär initialisering.
        /// </summary>
        private void InitializeDesign()
        {
            lblTitle.Text = NetTranslation.Txt(StringTable.GetCachedString528(), StringTable.GetCachedString529(), StringTable.GetCachedString530());
            Text = NetTranslation.Txt(StringTable.GetCachedString528(), StringTable.GetCachedString531(), StringTable.GetCachedString532());
            lblErrorMessage.Text = NetTranslation.Txt(StringTable.GetCachedString528(), StringTable.GetCachedString533(), StringTable.GetCachedString534());
            lblAlternativeEmail.Text = NetTranslation.Txt(StringTable.GetCachedString528(), StringTable.GetCachedString535(), StringTable.GetCachedString536());

            // The label starts hidden, so an empty field shows no error before any typing.
            lblErrorMessage.Visible = false;
        }

        /// <summary>
        /// Stänger dialogen med OK när e-postadressen är giltig.
        /// </summary>
        private void OnButtonOkClicked(object sender, EventArgs e)
        {
            // On invalid input nothing happens and the dialog stays open; the error label is
            // already visible from the text-change handler.
            if (EmailIsValid(tbAlternativeEmail.Text))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Kolla giltlighet på en e-postadress.
        /// </summary>
        public static bool EmailIsValid(string email)
        {
            // Null or empty counts as valid, which makes the address optional.
            if (string.IsNullOrEmpty(email))
                return true;
            string pattern = StringTable.GetCachedString537();
            // IsMatch only needs a match somewhere in the text. Removing every match and requiring
            // nothing to remain also rejects text with extra characters outside the matches.
            if (System.Text.RegularExpressions.Regex.IsMatch(email, pattern)
                && System.Text.RegularExpressions.Regex.Replace(email, pattern, string.Empty).Length == 0)
            {
                return true;
            }

            return false;
        }
    }
}
