/*
 * Settings view that lists every registered plugin and gives each one a tab. On Load, it binds the
 * list to the registry, runs each plugin in a SETTINGS context so the plugin can supply a panel,
 * and places that panel on a tab at the same index as the plugin's list item. Selecting a list
 * item shows the matching tab, and check marks can never be cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.ValvaRia.Plugin;

namespace TORLATIX.ValvaRia.Plugin.UI
{
    /// <summary>
    /// 
    /// </summary>
    public class PluginManagerControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginManagerControl"/> class.
        /// </summary>
        public PluginManagerControl()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Loads the plugins.
        /// </summary>
        private void LoadPlugins()
        {
            // In the designer the registry is not read, so the list stays empty and the loop below
            // does nothing.
            if (!this.DesignMode)
            {
                this.clbPlugins.DataSource = PluginRunner.GetPlugins();
                this.clbPlugins.DisplayMember = "Key";
                this.clbPlugins.ValueMember = "IsActive";
            }

            // Page controls from an earlier load are removed before new pages are added.
            this.ClearOldPluginSettingPanels();

            List<UltraTab> tempTabs = new List<UltraTab>();

            for (int i = 0; i < this.clbPlugins.Items.Count; i++)
            {
                var plugin = (PluginModel)this.clbPlugins.Items[i];
                // SetItemChecked raises ItemCheck, and that handler forces the item to Checked
                // whatever IsActive holds.
                this.clbPlugins.SetItemChecked(i, plugin.IsActive);
                // Each plugin gets a fresh model carrying its own folders. A plugin that offers
                // settings sets SettingPanel during Run.
                var setting = new PluginModelSetting
                {
                    PluginFolder = plugin.Location,
                    ConfigFolder = plugin.ConfigLocation
                };

                UltraTab tempTab = new UltraTab();
                UltraTabPageControl p = new UltraTabPageControl();
                tempTab.TabPage = p;

                var tempContext = new PluginContext(setting, PluginExecutionType.SETTINGS);

                // A plugin that declines SETTINGS, or leaves SettingPanel null, still gets an
                // empty tab. This keeps tab indexes aligned with list indexes.
                if (plugin.Plugin.ShouldRun(tempContext))
                {
                    plugin.Plugin.Run(tempContext);
                }

                if (setting.SettingPanel != null)
                {
                    setting.SettingPanel.Dock = DockStyle.Fill;
                    p.Controls.Add(setting.SettingPanel);
                }

                // The page stays hidden until its tab is selected.
                p.Hide();
                tempTabs.Add(tempTab);

                this.utcPluginTab.Controls.Add(p);
            }

            // All tabs are added in one call after the loop, in list order.
            this.utcPluginTab.Tabs.AddRange(tempTabs.ToArray());

            if (this.utcPluginTab.Tabs.Count > 0)
            {
                this.utcPluginTab.SelectedTab = (this.utcPluginTab.Tabs[0]);
            }
        }

        /// <summary>
        /// Removes all tab pages except the shared controls page.
        /// </summary>
        private void ClearOldPluginSettingPanels()
        {
            this.utcPluginTab.BeginUpdate();

            // The loop runs backward because RemoveAt shifts the later indexes. The shared
            // controls page is kept because the tab control uses it as its SharedControlsPage.
            for (int i = this.utcPluginTab.Controls.Count - 1; i >= 0; i--)
            {
                bool isTab = this.utcPluginTab.Controls[i] is UltraTabSharedControlsPage;
                if (isTab == false)
                {
                    this.utcPluginTab.Controls.RemoveAt(i);
                }
            }        

            this.utcPluginTab.EndUpdate();
        }

        private void PluginManagerControl_Load(object sender, EventArgs e)
        {
            this.LoadPlugins();
        }

        private void clbPlugins_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Every check change, whether from the user or from SetItemChecked, ends as Checked,
            // so each item always shows a check mark.
            e.NewValue = CheckState.Checked;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the clbPlugins control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void clbPlugins_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relies on tab i matching list item i, as LoadPlugins builds them.
            if (this.utcPluginTab.Tabs.Count > this.clbPlugins.SelectedIndex)
            {
                this.utcPluginTab.SelectedTab = (this.utcPluginTab.Tabs[this.clbPlugins.SelectedIndex]);
                this.utcPluginTab.BringToFront();
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when disposing is true; the base class is
            // always disposed.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support; do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.clbPlugins = new System.Windows.Forms.CheckedListBox();
            this.utcPluginTab = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.iPluginBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.utcPluginTab)).BeginInit();
            this.utcPluginTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iPluginBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // clbPlugins
            // 
            this.clbPlugins.Dock = System.Windows.Forms.DockStyle.Left;
            this.clbPlugins.Location = new System.Drawing.Point(0, 0);
            this.clbPlugins.Name = "clbPlugins";
            this.clbPlugins.Size = new System.Drawing.Size(150, 400);
            this.clbPlugins.TabIndex = 0;
            this.clbPlugins.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbPlugins_ItemCheck);
            this.clbPlugins.SelectedIndexChanged += new System.EventHandler(this.clbPlugins_SelectedIndexChanged);
            // 
            // utcPluginTab
            // 
            this.utcPluginTab.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utcPluginTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utcPluginTab.Location = new System.Drawing.Point(150, 0);
            this.utcPluginTab.Name = "utcPluginTab";
            this.utcPluginTab.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.utcPluginTab.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
            this.utcPluginTab.ShowTabListButton = Infragistics.Win.DefaultableBoolean.False;
            this.utcPluginTab.ShowToolTips = false;
            this.utcPluginTab.Size = new System.Drawing.Size(350, 400);
            this.utcPluginTab.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.utcPluginTab.TabIndex = 1;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(350, 400);
            // 
            // iPluginBindingSource
            // 
            this.iPluginBindingSource.DataSource = typeof(TORLATIX.ValvaRia.Plugin.IPlugin);
            // 
            // PluginManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.utcPluginTab);
            this.Controls.Add(this.clbPlugins);
            this.Name = "PluginManagerControl";
            this.Size = new System.Drawing.Size(500, 400);
            this.Load += new System.EventHandler(this.PluginManagerControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.utcPluginTab)).EndInit();
            this.utcPluginTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iPluginBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private BindingSource iPluginBindingSource;
        /// <summary>
        /// Docked left; shows each plugin's Key.
        /// </summary>
        private CheckedListBox clbPlugins;
        /// <summary>
        /// Holds one page per plugin next to the list, plus the shared controls page.
        /// </summary>
        private UltraTabControl utcPluginTab;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        #endregion
    }
}
