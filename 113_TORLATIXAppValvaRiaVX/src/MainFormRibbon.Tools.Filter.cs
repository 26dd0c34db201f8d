/*
 * Ribbon filter handling for the main form. Filter_Initialize creates one VxFilter bound to
 * ActivateFilter and publishes it through VxFilterProvider. Filter_Activate waits for
 * filterInitialization and then either resets the combo when no project is open, or refreshes the
 * options and reapplies or clears the filter according to the selected entry and the
 * FILTER_APPLY_FILTER toggle. The button click reapplies the filter with freshly read query
 * values.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database.Filter;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
public partial class MainForm : Form, IMainForm
{
    private void Filter_Initialize()
    {
        // Created lazily once; the field and VxFilterProvider.VxFilter then hold the same
        // instance.
        if (filter == null)
            VxFilterProvider.VxFilter = filter = new TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter(ActivateFilter);
    }

    private void Filter_Activate()
    {
        // Blocks until filter initialization has finished, so the state below is not read too
        // early.
        filterInitialization.Wait();
        if (WCProject.CurrentProject == null)
        {
            // The warning appears only when a selection had to be cleared and events are not
            // suppressed, so repeated activation without a project stays silent.
            if (filterComboBox.SelectedItem != null)
            {
                filterComboBox.SelectedItem = null;
                if (!m_suppressFilterEvents)
                    VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "RibbonTabToolsGroupFilterNoPojectMessage", "Please open project first"));
            }

            return;
        }
        UpdateFilterOptions(true);


        var applyFilterTool = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_APPLY_FILTER"];
        // A selection counts only if its DataValue is a non-blank string; an empty entry takes the
        // clearing branch.
        if (filterComboBox.SelectedItem != null && !string.IsNullOrWhiteSpace((string)((ValueListItem)filterComboBox.SelectedItem).DataValue))
        {
            if (applyFilterTool.Checked)
            {
                // Query values are refreshed first so ApplyFilter uses the current inputs.
                UpdateFilterQueryValues();
                ApplyFilter(false);
            }
        }
        else
        {
            if (applyFilterTool.Checked)
            {
                // Unchecking the toggle and clearing the active tab's filter together keep the
                // button state and the filter in step.
                applyFilterTool.Checked = false;
                filter.ClearActiveTabFilter();
            }
        }
    }

    private void Filter_ButtonClick(object sender, ToolEventArgs e)
    {
        UpdateFilterQueryValues();
        ApplyFilter(false);
    }
}
}
