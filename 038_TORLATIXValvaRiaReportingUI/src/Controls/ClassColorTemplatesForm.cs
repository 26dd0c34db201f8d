/*
 * Shows a list of class color templates in a dialog, lets the user pick one, and returns it
 * through SelectedClassColorTemplateModel. The constructor turns each template into a list item
 * that keeps the model in its Tag. It sorts the item into the user or default group and preselects
 * the one matching the caller's current class. Pressing OK copies the chosen model into the
 * property and records the state of the apply-to-current-report checkbox on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Reporting.Models;
using Translation = TORLATIX.Core.Translation;

namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    public partial class ClassColorTemplatesForm : Form
    {
        /// <summary>
        /// Passed as the first argument of every Translation call in this form.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.UI.Controls.ClassColorTemplatesForm";

        public ClassColorTemplateModel SelectedClassColorTemplateModel { get; set; }

        public ClassColorTemplatesForm(List<ClassColorTemplateModel> colorTemplates, string currentClass, bool isCurrentDefault)
        {
            InitializeComponent();
            InitializeTranslations();

            // An empty list leaves nothing to select, so OK is disabled.
            if (colorTemplates.Count == 0)
            {
                btnOk.Enabled = false;
            }

            foreach (ClassColorTemplateModel colorTemplate in colorTemplates)
            {
                // The item shows Description, or ClassKey when that is empty. It is preselected
                // only when both ClassKey and IsDefault match the caller's values, so a user
                // template and a default template with the same key are told apart.
                var listViewItem = new ListViewItem()
                {
                    Text = !string.IsNullOrEmpty(colorTemplate.Description) ? colorTemplate.Description : colorTemplate.ClassKey,
                    Tag = colorTemplate,
                    Selected = (currentClass == colorTemplate.ClassKey && isCurrentDefault == colorTemplate.IsDefault)
                };
                // Inserting at index 0 leaves the Items collection in reverse input order:
                // templates A, B, C end up as C, B, A.
                lvTemplates.Items.Insert(0, listViewItem);
                listViewItem.Group = colorTemplate.IsDefault ? lvTemplates.Groups["lvgSystemTemplates"] : lvTemplates.Groups["lvgUserTemplates"];
            }

            foreach (ListViewItem listViewItem in lvTemplates.Items)
            {
                var template = (ClassColorTemplateModel)listViewItem.Tag;
                listViewItem.Group = template.IsDefault ? lvTemplates.Groups["lvgSystemTemplates"] : lvTemplates.Groups["lvgUserTemplates"];
            }
        }

        private void InitializeTranslations()
        {
            this.Text = Translation.Txt(CLASS_NAME, "ClassColorTemplates", "The legends of classification");

            this.ugbTemplate.Text = Translation.Txt(CLASS_NAME, "ugbTemplate", "Choose legend of classification");
            // Groups are found by the Name set in the designer, so these keys must stay in step
            // with it.
            this.lvTemplates.Groups["lvgSystemTemplates"].Header = Translation.Txt(CLASS_NAME, "lvgSystemTemplates", "Default legends");
            this.lvTemplates.Groups["lvgUserTemplates"].Header = Translation.Txt(CLASS_NAME, "lvgUserTemplates", "Project legends");
            this.cbApplyToCurrentReport.Text = Translation.Txt(CLASS_NAME, "cbApplyToCurrentReport", "Apply to current report");

            var toolTip = new ToolTip();
            toolTip.SetToolTip(this.btnOk, Translation.Tip(CLASS_NAME, "btnOk", "Choose selected legend"));
            toolTip.SetToolTip(this.btnCancel, Translation.Tip(CLASS_NAME, "btnCancel", "Close this dialog"));
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // OK carries DialogResult.OK, so with nothing selected the dialog still closes as OK
            // and the property keeps its previous value.
            if (lvTemplates.SelectedItems.Count == 0)
            {
                return;
            }

            SelectedClassColorTemplateModel = (ClassColorTemplateModel)lvTemplates.SelectedItems[0].Tag;
            SelectedClassColorTemplateModel.ApplyToCurrentTemplate = this.cbApplyToCurrentReport.Checked;
        }
    }
}
