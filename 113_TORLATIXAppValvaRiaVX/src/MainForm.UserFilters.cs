/*
 * Connects the ribbon's filter tools to the shared VxFilter. One toggle button applies a
 * predefined quick filter, chosen in a combo plus an options combo, through ApplyFilter. Another
 * applies a user-defined filter through ApplyUserFilter. While m_suppressFilterEvents is set, both
 * handlers return at once, so UpdateFilterMenu and SelectUserFilter can set the tools in code
 * without applying anything. Applying one kind of filter unchecks the other kind's button, and
 * applying or clearing usually resets the main video container and broadcasts a refresh of the tab
 * icons.
 */
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database.Filter;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class MainForm: Form, IMainForm
	{
		/// <summary>
		/// Reads the quick-filter ribbon state and then either applies the selected predefined
		/// query to the active tab or clears it. With showMessage false, the "no criteria" dialog
		/// is skipped.
		/// </summary>
		private void ApplyFilter(bool showMessage = true)
		{
			if (m_suppressFilterEvents)
			{
				return;
			}
			StateButtonTool applyFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_APPLY_FILTER"];
			StateButtonTool showInspectedOnlyToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_SHOW_INSPECTED_ONLY"];
			LabelTool quickFilterName = (LabelTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_Name"];
			VxFilter vxFilter = (VxFilter)VxFilterProvider.VxFilter;
			// The icon follows the button's current checked state before any branch below can
			// uncheck the button through ChangeFilterButtonState.
			ChangeFilterButtonImageState(applyFilterToolButton, applyFilterToolButton.Checked);
			if (applyFilterToolButton.Checked)
			{
				ValueListItem selectedFilter = (ValueListItem)((ComboBoxTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_QUICK_FILTER"]).SelectedItem;
				if (selectedFilter != null)
				{
					ComboBoxTool filterOption = (ComboBoxTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_QUICK_FILTER_OPTIONS"];
					var selectedOption = ((ValueListItem)filterOption.SelectedItem);
					string selectedOptionText = selectedOption?.DisplayText;
					// First throws if no query has a Name equal to the combo item's DataValue.
					// UpdateFilterMenu builds those items from the same query names.
					VXFilterQueryDefinition definition = vxFilter.Queries.First(x => x.Name == ((string)selectedFilter.DataValue));
					var selectedQuickFilterOption = selectedOptionText;
					// The query is applied if it has a custom query name, if the options combo is
					// disabled, or if a non-blank option is chosen. Otherwise there is nothing to
					// filter by, so the tab filter is cleared and the button unchecked.
					if (!string.IsNullOrEmpty(definition.CustomQueryName) || !filterOption.EnabledResolved || (selectedOption != null && !string.IsNullOrWhiteSpace(selectedOption.DisplayText)))
					{
						definition = vxFilter.Queries.First(x => x.Name == ((string)selectedFilter.DataValue));
						// In checkbox style the options combo is multi-select. The query's first
						// condition becomes an "in" test over the display texts of all checked
						// items, and the option is recorded as "LIST:" plus those texts joined by
						// "|". For example, checking A and C gives "LIST:A|C", and checking
						// nothing gives "LIST:" with an empty ValueIn.
						if (filterOption.ValueList.CheckBoxStyle == CheckStyle.CheckBox)
						{
							// First throws when the query has no conditions.
							VXFilterQueryCondition condition = definition.Conditions.First();
							List<string> selectedValues = new List<string>();
							foreach (ValueListItem item in filterOption.ValueList.ValueListItems)
							{
								if (item.CheckState == CheckState.Checked)
								{
									selectedValues.Add(item.DisplayText);
								}
							}
							condition.ValueIn = selectedValues;
							condition.Operator = "in";
							selectedQuickFilterOption = "LIST:" + string.Join("|", selectedValues);
						}
						// A null option text, from no selected option, is stored as an empty
						// string.
						vxFilter.ActiveTabQuickFilterOption = selectedQuickFilterOption ?? string.Empty;
						vxFilter.ApplyFilterToActiveTab(definition);
						StateButtonTool applyUserFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_APPLY_USER_FILTER"];
						// A quick filter replaces any user filter, so the user-filter button is
						// unchecked.
						ChangeFilterButtonState(applyUserFilterToolButton, false);
					}
					else
					{
						vxFilter.ClearActiveTabFilter();
						if (applyFilterToolButton.Checked)
						{
							ChangeFilterButtonState(applyFilterToolButton, false);
						}
						if (showMessage)
						{
							VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "QuickFilterNoCriteriaSelected", "No criteria selected"));
						}
					}
					Super.MainVideoContainer.Reset();
					selectedFilter.Dispose();
				}
				else if (vxFilter.ActiveTabQuery != null)
				{
					Super.MainVideoContainer.Reset();
				}
				else
				{
					VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "QuickFilterPleaseSelectQuery", "Please select query for filter"));
					ChangeFilterButtonState(applyFilterToolButton, false);
				}
			}
			else if (vxFilter.ActiveTabQuery != null && vxFilter.IsActiveTabFilterActive && vxFilter.ActiveTabQuery.Predefined)
			{
				vxFilter.ClearActiveTabFilter();
				Super.MainVideoContainer.Reset();
			}
			// This runs on every path after the early return, including the ones that only showed
			// a message.
			Messaging.SpreadMessage(vxFilter, Messages.MessageRefreshTabsIconSummary, new object[0]);
			RefreshShowInspectedOnlyButtonState();
		}
		/// <summary>
		/// The "show inspected only" button is checked only when the quick filter is on and the
		/// selected item's DataValue equals one of the three listed query names. In every other
		/// case it is unchecked.
		/// </summary>
		private void RefreshShowInspectedOnlyButtonState()
		{
			StateButtonTool applyFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_APPLY_FILTER"];
			StateButtonTool showInspectedOnlyToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_SHOW_INSPECTED_ONLY"];
			ValueListItem selectedQuickFilterValue = (ValueListItem)((ComboBoxTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_QUICK_FILTER"]).SelectedItem;
			if (applyFilterToolButton.Checked && selectedQuickFilterValue != null)
			{
				if (((object)selectedQuickFilterValue.DataValue).Equals("Ignore sections with no observations") || ((object)selectedQuickFilterValue.DataValue).Equals("Ignore laterals with no observations") || ((object)selectedQuickFilterValue.DataValue).Equals("Ignore nodes with no observations and parts"))
				{
					showInspectedOnlyToolButton.InitializeChecked(true);
					return;
				}
			}
			showInspectedOnlyToolButton.InitializeChecked(false);
		}
		/// <summary>
		/// Keeps a filter button's checked state and its icon in step.
		/// </summary>
		private void ChangeFilterButtonState(StateButtonTool filter, bool isEnable)
		{
			filter.Checked = isEnable;
			ChangeFilterButtonImageState(filter, isEnable);
		}
		private void ChangeFilterButtonImageState(StateButtonTool filter, bool isEnable)
		{
			// A checked button shows the "DisableFilter" icon and an unchecked one shows "Filter".
			filter.CustomizedImage = isEnable ? global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("DisableFilter") : global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("Filter");
		}
		/// <summary>
		/// Unchecks both filter buttons, clears all filter state on VxFilter, closes any open
		/// filter dialog and broadcasts AllFilterRemoved with a null sender.
		/// </summary>
		private void ClearFilter()
		{
			StateButtonTool applyFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_APPLY_FILTER"];
			StateButtonTool applyUserFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_APPLY_USER_FILTER"];
			if (applyFilterToolButton.Checked)
			{
				ChangeFilterButtonState(applyFilterToolButton, false);
			}
			if (applyUserFilterToolButton.Checked)
			{
				ChangeFilterButtonState(applyUserFilterToolButton, false);
			}
			((VxFilter)VxFilterProvider.VxFilter).ClearFilter();
			m_filterDialog?.Close();
			Messaging.SpreadMessage(null, Messages.AllFilterRemoved, new object[0]);
		}
		/// <summary>
		/// Applies a named user filter in code. Events are suppressed while the dialog selects the
		/// filter and the buttons change. ApplyUserFilter runs at the end, once the flag is
		/// cleared, so it acts on the final button state.
		/// </summary>
		public void SelectUserFilter(string name)
		{
			m_suppressFilterEvents = true;

			// Records whether this call created the dialog, so that only a dialog made here is
			// disposed afterwards and one the user has open stays.
			bool localDialogCreated = false;

			if (m_filterDialog == null || m_filterDialog.IsDisposed)
			{
				m_filterDialog = new VXFilterDialog();
				localDialogCreated = true;
			}

			m_filterDialog.SelectFilter(name);

			VxFilter vxFilter = (VxFilter)VxFilterProvider.VxFilter;
			VXFilterQueryDefinition[] queryDefinitions = VXFilterDialog.PrepareListFromFilter(
				vxFilter, WCProject.CurrentProject.ActiveTabSewerType);

			StateButtonTool applyUserFilterToolButton =
				(StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_APPLY_USER_FILTER"];

			// Both the name and the active tab's sewer type must match, so a same-named filter for
			// another type is not picked.
			VXFilterQueryDefinition selectedQuery =
				queryDefinitions.FirstOrDefault(t =>
					t.Name == name && t.FilterType == WCProject.CurrentProject.ActiveTabSewerType);

			// As a fallback, the last user query is taken if it is a header query with the
			// requested name.
			if (selectedQuery == null)
			{
				if (vxFilter.ActiveTabLastUserQuery?.HeaderQuery ?? false)
				{
					if (vxFilter.ActiveTabLastUserQuery?.Name == name)
					{
						selectedQuery = vxFilter.ActiveTabLastUserQuery;
					}
				}
			}

			// The button is checked only when a query was found. When none was found, the final
			// ApplyUserFilter takes its unchecked branch.
			ChangeFilterButtonState(applyUserFilterToolButton, selectedQuery != null);
			if (selectedQuery != null)
			{
				// FilterType is set to the active tab's type before applying, so the fallback
				// query is tied to that type as well.
				selectedQuery.FilterType = WCProject.CurrentProject.ActiveTabSewerType;
				vxFilter.ApplyFilterToActiveTab(selectedQuery);
			}

			// This must be cleared before ApplyUserFilter, which returns immediately while the
			// flag is set.
			m_suppressFilterEvents = false;

			if (localDialogCreated && m_filterDialog != null)
			{
				// Calling the Closed handler directly disposes the temporary dialog. The field
				// still refers to the disposed instance, which the IsDisposed checks elsewhere
				// treat as absent.
				m_filterDialog_Closed(m_filterDialog, EventArgs.Empty);
			}
			ApplyUserFilter();
		}
		/// <summary>
		/// Does nothing without a current project. Otherwise it replaces any open dialog with a new
		/// modeless one owned by this form and disposes it in the Closed handler when the user
		/// closes it.
		/// </summary>
		private void EditUserFilter()
		{
			if (WCProject.CurrentProject == null)
			{
				return;
			}
			m_filterDialog?.Close();
			m_filterDialog = new VXFilterDialog();
			m_filterDialog.Show(owner: this);
			m_filterDialog.Closed += m_filterDialog_Closed;
		}
		/// <summary>
		/// Unsubscribes from and disposes the dialog that raised Closed. m_filterDialog is not
		/// cleared here, which is why SelectUserFilter and UpdateFilterDialog check IsDisposed.
		/// </summary>
		private void m_filterDialog_Closed(object sender, EventArgs e)
		{
			VXFilterDialog filterDialog = sender as VXFilterDialog;
			if (filterDialog != null)
			{
				filterDialog.Closed -= m_filterDialog_Closed;
				filterDialog.Dispose();
				filterDialog = null;
			}
		}
		/// <summary>
		/// Brings the ribbon in line with a query already set on the active tab. A query from the
		/// map goes through the quick-filter combo, and any other query checks the user-filter
		/// button.
		/// </summary>
		private void ActivateFilter()
		{
			VXFilterQueryDefinition query = VxFilterProvider.VxFilter.ActiveTabQuery;
			if (query == null)
			{
				return;
			}
			if (query.FilterFromMap)
			{
				StateButtonTool applyFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_APPLY_FILTER"];
				ComboBoxTool quickFilterfilter = (ComboBoxTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_QUICK_FILTER"];
				// FindStringExact returns -1 when the translated name is not listed, and only then
				// is an item added, so repeated calls add no duplicates.
				if (quickFilterfilter.ValueList.FindStringExact(query.TranslatedName) == -1)
				{
					quickFilterfilter.ValueList.ValueListItems.Add(new ValueListItem
					{
						DataValue = query.Name,
						DisplayText = query.TranslatedName
					});
				}
				quickFilterfilter.Text = query.TranslatedName;
				// If the quick filter is already on, only the tab icons are refreshed. Otherwise
				// the button is checked.
				if (applyFilterToolButton.Checked)
				{
					Messaging.SpreadMessage(null, Messages.MessageRefreshTabsIconSummary, new object[0]);
					return;
				}
				ChangeFilterButtonState(applyFilterToolButton, true);
				return;
			}
			StateButtonTool applyUserFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_APPLY_USER_FILTER"];
			// An already checked user-filter button means the query is applied again directly.
			// Otherwise the button is only checked.
			if (applyUserFilterToolButton.Checked)
			{
				ApplyUserFilter();
				return;
			}
			ChangeFilterButtonState(applyUserFilterToolButton, true);
		}
		/// <summary>
		/// Unchecks both filter buttons without changing any filter state on VxFilter.
		/// </summary>
		public void DisableFilters()
		{
			StateButtonTool applyUserFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_APPLY_USER_FILTER"];
			if (applyUserFilterToolButton.Checked)
			{
				ChangeFilterButtonState(applyUserFilterToolButton, false);
			}
			StateButtonTool quickFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_APPLY_FILTER"];
			if (quickFilterToolButton.Checked)
			{
				ChangeFilterButtonState(quickFilterToolButton, false);
			}
		}
		/// <summary>
		/// Applies the active tab's user-defined query, or failing that the last user query, when
		/// the button is checked. It clears a user filter when the button is unchecked.
		/// </summary>
		public void ApplyUserFilter()
		{
			if (m_suppressFilterEvents)
			{
				return;
			}
			ValidationHelper.PauseBackgroundValidation();
			StateButtonTool applyUserFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_APPLY_USER_FILTER"];
			StateButtonTool showInspectedOnlyToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_SHOW_INSPECTED_ONLY"];
			// The saved preset is cleared first and set again only when a user filter is applied,
			// so every other path leaves it empty.
			UISettings.Current.Presets_UserFilter = string.Empty;
			if (WCProject.CurrentProject == null)
			{
				ChangeFilterButtonState(applyUserFilterToolButton, false);
				return;
			}
			VxFilter vxFilter = (VxFilter)VxFilterProvider.VxFilter;
			LabelTool quickFilterName = (LabelTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_Name"];
			ChangeFilterButtonImageState(applyUserFilterToolButton, applyUserFilterToolButton.Checked);
			if (applyUserFilterToolButton.Checked)
			{
				// The current active query is preferred if it is user-defined. Otherwise the last
				// user query is used, and if neither is user-defined the button is unchecked with
				// a prompt.
				if (vxFilter.ActiveTabQuery != null && !vxFilter.ActiveTabQuery.Predefined)
				{
					vxFilter.ApplyFilterToActiveTab(vxFilter.ActiveTabQuery);
					quickFilterName.SharedProps.Caption = ((ToolPropsBase)quickFilterName.SharedProps).Caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "RibbonTabToolsFilterFilterNameFilled", "Name: ") + vxFilter.ActiveTabQuery.Name;
					UISettings.Current.Presets_UserFilter = vxFilter.ActiveTabLastUserQuery.Name;

					StateButtonTool quickFilterButton =
						(StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_APPLY_FILTER"];
					// Applying a user filter unchecks the quick-filter button.
					ChangeFilterButtonState(quickFilterButton, false);
				}
				else if (vxFilter.ActiveTabLastUserQuery != null && !vxFilter.ActiveTabLastUserQuery.Predefined)
				{
					vxFilter.ApplyFilterToActiveTab(vxFilter.ActiveTabLastUserQuery);
					quickFilterName.SharedProps.Caption = ((ToolPropsBase)quickFilterName.SharedProps).Caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "RibbonTabToolsFilterFilterNameFilled", "Name: ") + vxFilter.ActiveTabLastUserQuery.Name;
					UISettings.Current.Presets_UserFilter = vxFilter.ActiveTabLastUserQuery.Name;

					StateButtonTool quickFilterButton =
						(StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_APPLY_FILTER"];
					// This mirrors the branch above: the quick-filter button is unchecked for the
					// applied user filter.
					ChangeFilterButtonState(quickFilterButton, false);
				}
				else
				{
					VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "UserFilterPleaseSelectUserQuery", "Please select user filter"));
					ChangeFilterButtonState(applyUserFilterToolButton, false);
				}
				Super.MainVideoContainer.Reset();
			}
			else if (vxFilter.ActiveTabQuery != null && !vxFilter.ActiveTabQuery.Predefined && vxFilter.IsActiveTabFilterActive)
			{
				vxFilter.ClearActiveTabFilter();
				Super.MainVideoContainer.Reset();
			}
			Messaging.SpreadMessage(vxFilter, Messages.MessageRefreshTabsIconSummary, new object[0]);
		}
		/// <summary>
		/// Rebuilds the quick-filter combo and sets the buttons from VxFilter's current state while
		/// events are suppressed. The finally block clears the flag even if a step throws.
		/// </summary>
		private void UpdateFilterMenu()
		{
			try
			{
				m_suppressFilterEvents = true;
				VxFilter vxFilter = (VxFilter)VxFilterProvider.VxFilter;
				LabelTool quickFilterName = (LabelTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_Name"];
				StateButtonTool applyFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_APPLY_FILTER"];
				StateButtonTool applyUserFilterToolButton = (StateButtonTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["USER_FILTER"].Tools["FILTER_APPLY_USER_FILTER"];
				ComboBoxTool quickFilterfilter = (ComboBoxTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_QUICK_FILTER"];
				ComboBoxTool quickFilterOptions = (ComboBoxTool)tlbrManager.Ribbon.Tabs["TOOLS"].Groups["FILTER"].Tools["FILTER_QUICK_FILTER_OPTIONS"];
				Func<VXFilterQueryDefinition, bool> lamda = f => f.Predefined;
				// On the node tab, predefined queries whose NodeQuery is true or unset are listed;
				// on other tabs, those whose NodeQuery is false or unset. A query with NodeQuery
				// null therefore appears on every tab.
				if (vxFilter.ActiveTab != SewerItemType.Node)
				{
					lamda = (f => f.Predefined && (!f.NodeQuery.HasValue || !f.NodeQuery.Value));
				}
				else
				{
					lamda = (f => f.Predefined && (!f.NodeQuery.HasValue || f.NodeQuery.Value));
				}
				quickFilterfilter.ValueList.ValueListItems.Clear();
				quickFilterfilter.ValueList.ValueListItems.AddRange(((IEnumerable<ValueListItem>)(from f in vxFilter.Queries.Where(lamda)
																								   select new ValueListItem
																								   {
																									   DisplayText = f.TranslatedName,
																									   DataValue = f.Name
																								   })).ToArray());
				// With no active query, the caption, both buttons and both combo selections are
				// cleared, and -1 means no selection.
				if (vxFilter.ActiveTabQuery == null)
				{
					((ToolPropsBase)quickFilterName.SharedProps).Caption = string.Empty;
					ChangeFilterButtonState(applyFilterToolButton, false);
					ChangeFilterButtonState(applyUserFilterToolButton, false);
					quickFilterfilter.SelectedIndex = -1;
					quickFilterOptions.SelectedIndex = -1;
					RefreshShowInspectedOnlyButtonState();
				}
				else
				{
					bool predefined = vxFilter.ActiveTabQuery.Predefined;
					if (vxFilter.ActiveTabQuery.Predefined)
					{
						// TranslatedName falls back to Name when it is null. FindStringExact gives
						// -1 when nothing matches, which leaves the combo unselected.
						quickFilterfilter.SelectedIndex = quickFilterfilter.ValueList.FindStringExact(vxFilter.ActiveTabQuery.TranslatedName ?? vxFilter.ActiveTabQuery.Name);
						quickFilterOptions.SelectedIndex = quickFilterOptions.ValueList.FindStringExact(vxFilter.ActiveTabQuickFilterOption);
					}
					else
					{
						quickFilterName.SharedProps.Caption = ((ToolPropsBase)quickFilterName.SharedProps).Caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "RibbonTabToolsFilterFilterNameFilled", "Name: ") + vxFilter.ActiveTabQuery.Name;
					}
					// For an active filter, a predefined query checks the quick-filter button and
					// a user query checks the user-filter button. If the filter is inactive, both
					// buttons are off.
					if (!vxFilter.IsActiveTabFilterActive)
					{
						ChangeFilterButtonState(applyFilterToolButton, false);
						ChangeFilterButtonState(applyUserFilterToolButton, false);
					}
					else
					{
						ChangeFilterButtonState(applyFilterToolButton, predefined);
						ChangeFilterButtonState(applyUserFilterToolButton, !predefined);
					}
					RefreshShowInspectedOnlyButtonState();
				}
			}
			finally
			{
				m_suppressFilterEvents = false;
			}
		}
		/// <summary>
		/// Refreshes the filter list only in a dialog that exists and is not disposed.
		/// </summary>
		private void UpdateFilterDialog()
		{
			if (m_filterDialog == null || m_filterDialog.IsDisposed)
			{
				return;
			}
			m_filterDialog.RefreshDisplayedFilters();
		}
	}
}
