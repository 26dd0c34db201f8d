/*
 * Lets callers address the document tab control through DocumentTab values instead of UI keys. The
 * constructor writes each enum value into the Tag of the tab with the matching key, and later
 * lookups find a tab by scanning for that Tag. SelectedTab records the last tab chosen, either by
 * code through SetActiveTab or by the UI through SetActiveTabFromUi.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.ValvaRia.VX.UI.Documents
{
    internal class DocumentTabs
    {
        private readonly UltraTabControl _tabControl;
        private readonly UltraToolbarsManager _toolbarsManager;

        /// <summary>
        /// These six keys must match the keys of tabs in the control, because the constructor looks
        /// each one up by key.
        /// </summary>
        private readonly Dictionary<string, DocumentTab> KeyToDocumentTab =
            new Dictionary<string, DocumentTab>()
            {
                {"MAIN", DocumentTab.Main},
                {"INSP", DocumentTab.Inspection},
                {"OBS", DocumentTab.Observation},
                {"JOB", DocumentTab.Job},
                {"PRJ", DocumentTab.Project},
                {"JOBPOS", DocumentTab.JobPosition}
            };

        public DocumentTabs(UltraTabControl tabControl, UltraToolbarsManager toolbarsManager)
        {
            _tabControl = tabControl;
            _toolbarsManager = toolbarsManager;

            foreach (var pair in KeyToDocumentTab)
            {
                _tabControl.Tabs[pair.Key].Tag = pair.Value;
            }
        }

        public DocumentTab SelectedTab { get; private set; }
        private UltraTab GetTab(DocumentTab tabType)
        {
            foreach (var uiTab in _tabControl.Tabs)
            {
                // Unboxing requires every tab in the control to carry a DocumentTab in its Tag,
                // which holds only for the keys in the map.
                if ((DocumentTab) uiTab.Tag == tabType)
                    return uiTab;
            }

            throw new Exception($"Failed to find document tab {tabType}");
        }

        public void SetActiveTab(DocumentTab tab)
        {
            _tabControl.SelectedTab = GetTab(tab);
            SelectedTab = tab;
        }

        /// <summary>
        /// Only records the choice without touching the control, which has already switched tabs; a
        /// key missing from the map throws KeyNotFoundException.
        /// </summary>
        public void SetActiveTabFromUi(string tabKey)
        {
            SelectedTab = KeyToDocumentTab[tabKey];
        }

        public void SetContextMenu(DocumentTab tab, string contextMenuKey)
        {
            _toolbarsManager.SetContextMenuUltra(GetTabPage(tab), contextMenuKey);
        }

        public void SetText(DocumentTab tab, string text)
        {
            GetTab(tab).Text = text;
        }

        public UltraTabPageControl GetTabPage(DocumentTab tabType)
        {
            return GetTab(tabType).TabPage;
        }

        /// <summary>
        /// Every mapped tab not in the list is hidden, so passing no arguments hides all of them.
        /// </summary>
        public void SetVisibleTabs(params DocumentTab[] tabsThatShouldBeVisible)
        {
            foreach (var tab in KeyToDocumentTab.Values)
            {
                GetTab(tab).Visible = tabsThatShouldBeVisible.Contains(tab);
            }
        }

        public void SetVisibility(DocumentTab tab, bool isVisibleToSet)
        {
            var uiTab = GetTab(tab);
            if (uiTab.Visible != isVisibleToSet)
                uiTab.Visible = isVisibleToSet;
        }
    }
}
