/*
 * Edits a SectionJapanModel in place: the comment box is bound to the model's Comment through the
 * binding source, and the check list's states are kept in CheckedFields as a string with one '1'
 * or '0' character per item, in list order. The constructor turns that string into check marks,
 * and the OK click writes the marks back into the model. The caller persists the model only when
 * ShowDialog returns OK. The comment is held to at most MAX_LINES lines.
 */
using System;
using PluginReportJapan.Models;
using TORLATIX.Core;
using System.Collections.Generic;

namespace PluginReportJapan.Dialogs
{
    public partial class SectionJapanDialog : System.Windows.Forms.Form
    {



        private const int MAX_LINES = 8;
        private const string CLASS_NAME = "PluginReportJapan.Dialogs.SectionJapanDialog";

        private readonly SectionJapanModel m_sectionJapanModel;

        public SectionJapanDialog(SectionJapanModel sectionJapanModel, List<string> fieldsToCheck)
        {
            m_sectionJapanModel = sectionJapanModel;
            InitializeComponent();
            InitializeTranslations();
            sectionJapanModelBindingSource.DataSource = sectionJapanModel;
            var previousChecked = sectionJapanModel.CheckedFields;
            for (int i = 0; i < fieldsToCheck.Count; i++)
            {
                // A position counts as checked only if the string reaches it and holds '1'; e.g.
                // "101" with four fields checks items 0 and 2, and leaves item 3 unchecked because
                // the string is too short; null checks nothing.
                var isChecked = previousChecked != null && previousChecked.Length > i && previousChecked[i] == '1';
                clbCheckList.Items.Add(fieldsToCheck[i], isChecked);
            }
        }

        private void InitializeTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "SectionJapanModelTxt", "Set the comment and fill the list");
            gbComment.Text = Translation.Txt(CLASS_NAME, "gbComment", "Comment");
            gbCheckList.Text = Translation.Txt(CLASS_NAME, "gbCheckList", "Check list");
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string checkedFields = "";
            for (int i = 0; i < clbCheckList.Items.Count; i++)
            {
                bool itemChecked = clbCheckList.GetItemChecked(i);
                // Three items marked checked, unchecked, checked give "101"; an empty list gives
                // "".
                checkedFields += itemChecked ? "1" : "0";
            }

            m_sectionJapanModel.CheckedFields = checkedFields;
        }

        private void tbComment_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            // Only Enter is blocked once the limit is reached; typed text and pasted newlines
            // still get through and are cut back in tbComment_TextChanged.
            if (tbComment.Lines.Length >= MAX_LINES)
            {
                if (e.KeyChar == '\r')
                    e.Handled = true;
            }
        }

        private void tbComment_TextChanged(object sender, EventArgs e)
        {
            // Keeps the first MAX_LINES lines and drops every line after them.
            if (tbComment.Lines.Length > MAX_LINES)
            {
                string[] tmpLines = new string[MAX_LINES];
                for (int i = 0; i < MAX_LINES; i++)
                {
                    tmpLines[i] = tbComment.Lines[i];
                }
                this.tbComment.Lines = tmpLines;
            }
        }
    }
}
