/*
 * Hosts seven checkboxes that edit the common inspection print options in place. After
 * construction the designer captions are replaced with translated text. The control stays unbound
 * until AttachOptions receives an OptionInspectionCommon, stores it, and binds each checkbox's
 * Checked state to one of its properties by name. The bindings push on every change, so the
 * options object takes each click at once with no separate save step.
 */
using System.Windows.Forms;
using TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.Net;
using TORLATIX.Core;
using Translation = TORLATIX.Core.Translation;
using OptionInspectionCommon = TORLATIX.ValvaRia.Reporting.Base.PrintSettingsOptions.OptionInspectionCommon;

namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    public partial class CommonInspectionOptionsForm : UserControl
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.UI.Controls.CommonInspectionOptionsForm";

        /// <summary>
        /// Null until AttachOptions runs; it is the data source of every binding.
        /// </summary>
        private OptionInspectionCommon Options;

        public CommonInspectionOptionsForm()
        {
            InitializeComponent();
            this.InitializeTranslations();
        }

        private void InitializeTranslations()
        {
            this.cbGroupLinkedInspections.Text
                = Translation.Txt(CLASS_NAME, "groupLinkedInsectionsLabel", "Group linked object inspections together");
            this.cbPrintRepeatingInspectionsOnce.Text
                = Translation.Txt(CLASS_NAME, "printRepeatingInspectionsOnceLabel", "Print repeating inspections only once");
            this.cbPrintInspectedOnly.Text
                = Translation.Txt(CLASS_NAME, "printInspectedOnlyLabel", "Print only inspected objects");
            this.cbPrintNodesWithNoPartsOrEntries.Text
                = Translation.Txt(CLASS_NAME, "printNodesWithNoPartsOrEntriesLabel", "Print nodes with no parts or entries");
            this.cbOldestInspectionsFirst.Text
                = Translation.Txt(CLASS_NAME, "oldestInspectionsFirstLabel", "Inspection order oldest first");
            this.cbOnlyMostRecentInspection.Text
                = Translation.Txt(CLASS_NAME, "onlyMostRecentInspectionLabel", "Print only most recent inspection");
            this.cbPrintInspectionsWithNoObservations.Text
                = Translation.Txt(CLASS_NAME, "cbPrintInspectionsWithNoObservations", "Print inspections with no observations");
        }

        /// <summary>
        /// Call this once per instance. A second call would try to bind Checked on each checkbox
        /// again, and the WinForms bindings collection rejects that with an ArgumentException.
        /// </summary>
        public void AttachOptions(OptionInspectionCommon options)
        {
            this.Options = options;
            BindControls();
        }

        /// <summary>
        /// Each string must match a property name on OptionInspectionCommon, because the binding
        /// resolves the member by name.
        /// </summary>
        private void BindControls()
        {
            AddBinding(this.cbGroupLinkedInspections, "GroupLinkedInspections");
            AddBinding(this.cbPrintRepeatingInspectionsOnce, "PrintRepeatingInspectionsOnce");
            AddBinding(this.cbPrintInspectedOnly, "PrintInspectedOnly");
            AddBinding(this.cbPrintNodesWithNoPartsOrEntries, "PrintNodesWithNoPartsOrEntries");
            AddBinding(this.cbOldestInspectionsFirst, "OldestInspectionsFirst");
            AddBinding(this.cbOnlyMostRecentInspection, "OnlyMostRecentInspection");
            AddBinding(this.cbPrintInspectionsWithNoObservations, "PrintInspectionsWithNoObservations");
        }

        private void AddBinding(CheckBox cbControl, string dataMember)
        {
            // With formattingEnabled false the bool passes straight through. OnPropertyChanged
            // writes to the options as soon as Checked changes instead of waiting for validation.
            cbControl.DataBindings.Add("Checked", this.Options, dataMember, false, DataSourceUpdateMode.OnPropertyChanged);
        }
    }
}
