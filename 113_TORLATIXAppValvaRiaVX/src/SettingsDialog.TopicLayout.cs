/*
 * Lays out part of the settings dialog. It fills the naming-convention group with configuration,
 * alias and class/view combos, hosts the plugin manager, and builds the 3D measurement and
 * file-lock pages. It also sets up the split that puts the topic button list beside the tab
 * control. The configuration and class/view combos share one New/Copy/Delete context menu, and all
 * three combos share one MouseDown handler.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Database;
using TORLATIX.Core.Plugin;
using TORLATIX.Tech;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.Models;
using TORLATIX.ValvaRia.Business.Tasks;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Models;
using TORLATIX.ValvaRia.Database.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.UI;
using TORLATIX.ValvaRia.Data.Dto;
using TORLATIX.ValvaRia.ExtendedUnfoldingAng.UI;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.ValvaRia.Unfolding.UI;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.WebIntegration.UI;
using ValvaRia.API.Shared.GIS.Geovation;
using TORLATIX.ValvaRia.SDK.GIS.Models;
using ValvaRia.API.Shared.Enums;
using TORLATIX.ValvaRia.Data.Exceptions;
using System.IO;
using System.IO.Compression;
using TORLATIX.ValvaRia.Database.Models.Base;
using TORLATIX.ValvaRia.FileBrowseCtrl;
using TORLATIX.ValvaRia.TallaDor.UI;
using Panel = System.Windows.Forms.Panel;
using DataTable = System.Data.DataTable;
using Group = Infragistics.Win.Misc.UltraGroupBox;
using SolidBrush = System.Drawing.SolidBrush;
using TextBox = System.Windows.Forms.TextBox;
using TORLATIX.ValvaRia.Unfolding.Models;
using TORLATIX.ValvaRia.Unfolding.Components.JsonDataManager;
using ValvaRia.API.Shared.Mapping;
using TORLATIX.ValvaRia.Monitoring.Enum;
using TORLATIX.ValvaRia.Monitoring.Helper;
using TORLATIX.Tech.CS;
using System.Speech.Recognition;
using System.Speech.AudioFormat;
using RestSharp;
using TORLATIX.ValvaRia.DataExchange.Model;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.DataExchange;
using System.Data;
using TORLATIX.ValvaRia.DataExchange.Helpers;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class SettingsDialog : TORLATIX.Core.UI.DialogBase
    {
        /// <summary>
        /// The Appearance objects are created up front and assigned to the buttons later. Topic
        /// buttons dock Top in reverse order of addition, so cmdGroup14, added first, sits lowest
        /// at y=313, with cmdGroup8 at 290 and cmdGroup9 at 267 above it.
        /// </summary>
        private void InitializeComponentPart4()
        {
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            panel14.Controls.Add(comboNCClass);
            panel14.Dock = DockStyle.Top;
            panel14.Location = new Point(3, 16);
            panel14.Name = "panel14";
            panel14.Size = new Size(637, 45);
            panel14.TabIndex = 0;
            labelNCClass.AutoSize = true;
            labelNCClass.Location = new Point(8, 16);
            labelNCClass.Name = "labelNCClass";
            labelNCClass.Size = new Size(63, 13);
            labelNCClass.TabIndex = 1;
            labelNCClass.Text = "Class/View:";
            comboNCClass.ContextMenuStrip = contextMenuNCCombo;
            comboNCClass.DisplayMember = "Display";
            comboNCClass.DrawMode = DrawMode.OwnerDrawFixed;
            comboNCClass.DropDownStyle = ComboBoxStyle.DropDownList;
            comboNCClass.FormattingEnabled = true;
            comboNCClass.ImageList = null;
            comboNCClass.Location = new Point(144, 16);
            comboNCClass.Name = "comboNCClass";
            comboNCClass.SelectedDisplay = "";
            comboNCClass.Size = new Size(436, 21);
            comboNCClass.TabIndex = 2;
            comboNCClass.TextSyncInProgress = false;
            comboNCClass.ValueMember = "Value";
            comboNCClass.SelectedIndexChanged += new EventHandler(comboNCClass_SelectedIndexChanged);
            comboNCClass.MouseDown += new MouseEventHandler(comboNC_MouseDown);
            //
            // contextMenuNCCombo
            //
            this.contextMenuNCCombo.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuNCCombo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemNCNew,
            this.menuItemNCCopy,
            this.toolStripSeparator1,
            this.menuItemNCDelete});
            this.contextMenuNCCombo.Name = "contextMenuMRConfig";
            this.contextMenuNCCombo.Size = new System.Drawing.Size(112, 76);
            //
            // MenuItemNCNew
            //
            this.MenuItemNCNew.Name = "MenuItemNCNew";
            this.MenuItemNCNew.Size = new System.Drawing.Size(111, 22);
            this.MenuItemNCNew.Text = "New...";
            this.MenuItemNCNew.Click += new System.EventHandler(this.MenuItemNCNew_Click);
            //
            // menuItemNCCopy
            //
            this.menuItemNCCopy.Name = "menuItemNCCopy";
            this.menuItemNCCopy.Size = new System.Drawing.Size(111, 22);
            this.menuItemNCCopy.Text = "Copy...";
            this.menuItemNCCopy.Click += new System.EventHandler(this.menuItemNCCopy_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(108, 6);
            //
            // menuItemNCDelete
            //
            this.menuItemNCDelete.Name = "menuItemNCDelete";
            this.menuItemNCDelete.Size = new System.Drawing.Size(111, 22);
            this.menuItemNCDelete.Text = "Delete";
            this.menuItemNCDelete.Click += new System.EventHandler(this.menuItemNCDelete_Click);
            //
            // group2101
            //
            this.group2101.Controls.Add(this.panel12);
            this.group2101.Dock = System.Windows.Forms.DockStyle.Top;
            this.group2101.Location = new System.Drawing.Point(0, 0);
            this.group2101.Name = "group2101";
            this.group2101.Size = new System.Drawing.Size(643, 100);
            this.group2101.TabIndex = 0;
            this.group2101.Text = "Naming Convention - Configuration";
            this.group2101.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            //
            // panel12
            //
            panel12.Controls.Add(this.comboNCAlias);
            panel12.Controls.Add(this.label1);
            panel12.Controls.Add(this.labeNCConfig);
            panel12.Controls.Add(this.comboNCConfig);
            panel12.Controls.Add(this.buttonNCSetDefault);
            panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            panel12.Location = new System.Drawing.Point(3, 16);
            panel12.Name = "panel12";
            panel12.Size = new System.Drawing.Size(637, 81);
            panel12.TabIndex = 0;
            comboNCAlias.DisplayMember = "Display";
            comboNCAlias.DrawMode = DrawMode.OwnerDrawFixed;
            comboNCAlias.DropDownStyle = ComboBoxStyle.DropDownList;
            comboNCAlias.FormattingEnabled = true;
            comboNCAlias.ImageList = null;
            comboNCAlias.Location = new Point(184, 48);
            comboNCAlias.Name = "comboNCAlias";
            comboNCAlias.SelectedDisplay = "";
            comboNCAlias.Size = new Size(392, 21);
            comboNCAlias.TabIndex = 4;
            comboNCAlias.TextSyncInProgress = false;
            comboNCAlias.ValueMember = "Value";
            comboNCAlias.SelectedIndexChanged += new EventHandler(comboNCAlias_SelectedIndexChanged);
            comboNCAlias.MouseDown += new MouseEventHandler(comboNC_MouseDown);
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(144, 48);
            label1.Name = "label1";
            label1.Size = new Size(32, 13);
            label1.TabIndex = 3;
            label1.Text = "Alias:";
            //
            // labeNCConfig
            //
            labeNCConfig.AutoSize = true;
            labeNCConfig.Location = new Point(8, 16);
            labeNCConfig.Name = "labeNCConfig";
            labeNCConfig.Size = new Size(120, 13);
            labeNCConfig.TabIndex = 0;
            labeNCConfig.Text = "Standard/Configuration:";
            comboNCConfig.ContextMenuStrip = contextMenuNCCombo;
            comboNCConfig.DisplayMember = "Display";
            comboNCConfig.DrawMode = DrawMode.OwnerDrawFixed;
            comboNCConfig.DropDownStyle = ComboBoxStyle.DropDownList;
            comboNCConfig.FormattingEnabled = true;
            comboNCConfig.ImageList = null;
            comboNCConfig.Location = new Point(144, 16);
            comboNCConfig.Name = "comboNCConfig";
            comboNCConfig.SelectedDisplay = "";
            comboNCConfig.Size = new Size(436, 21);
            comboNCConfig.TabIndex = 1;
            comboNCConfig.TextSyncInProgress = false;
            comboNCConfig.ValueMember = "Value";
            comboNCConfig.SelectedIndexChanged += new EventHandler(comboNCConfig_SelectedIndexChanged);
            comboNCConfig.MouseDown += new MouseEventHandler(comboNC_MouseDown);
            //
            // buttonNCSetDefault
            //
            buttonNCSetDefault.Image = Properties.Resources.document_check;
            buttonNCSetDefault.Location = new Point(584, 8);
            buttonNCSetDefault.Name = "buttonNCSetDefault";
            buttonNCSetDefault.Size = new Size(32, 32);
            buttonNCSetDefault.TabIndex = 2;
            buttonNCSetDefault.UseVisualStyleBackColor = true;
            buttonNCSetDefault.Click += new EventHandler(buttonNCSetDefault_Click);
            buttonNCSetDefault.MouseHover += new EventHandler(buttonNCSetDefault_MouseHover);
            //
            // ultraTabPageControl22
            //
            this.ultraTabPageControl22.AutoScroll = true;
            this.ultraTabPageControl22.Controls.Add(this.group1201);
            this.ultraTabPageControl22.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl22.Name = "ultraTabPageControl22";
            this.ultraTabPageControl22.Size = new System.Drawing.Size(643, 633);
            //
            // group1201
            //
            this.group1201.Controls.Add(this.pluginManagerControl1);
            this.group1201.Dock = System.Windows.Forms.DockStyle.Fill;
            this.group1201.Location = new System.Drawing.Point(0, 0);
            this.group1201.Name = "group1201";
            this.group1201.Size = new System.Drawing.Size(643, 633);
            this.group1201.TabIndex = 1;
            this.group1201.Text = "Plugins";
            this.group1201.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            //
            // pluginManagerControl1
            //
            this.pluginManagerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pluginManagerControl1.Location = new System.Drawing.Point(3, 16);
            this.pluginManagerControl1.Margin = new System.Windows.Forms.Padding(4);
            this.pluginManagerControl1.Name = "pluginManagerControl1";
            this.pluginManagerControl1.Size = new System.Drawing.Size(637, 614);
            this.pluginManagerControl1.TabIndex = 0;
            //
            // ultraTabPageControl23
            //
            this.ultraTabPageControl23.AutoScroll = true;
            this.ultraTabPageControl23.Controls.Add(this.group1301);
            this.ultraTabPageControl23.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl23.Name = "ultraTabPageControl23";
            this.ultraTabPageControl23.Size = new System.Drawing.Size(643, 633);
            //
            // group1301
            //
            this.group1301.Controls.Add(this.panel19);
            this.group1301.Dock = System.Windows.Forms.DockStyle.Top;
            this.group1301.Location = new System.Drawing.Point(0, 0);
            this.group1301.Name = "group1301";
            this.group1301.Size = new System.Drawing.Size(643, 148);
            this.group1301.TabIndex = 2;
            this.group1301.Text = "3D Measurement - Settings";
            this.group1301.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            //
            // panel19
            //
            this.panel19.Controls.Add(this.cmdIBAK3DGS_SelectDevice);
            this.panel19.Controls.Add(this.set3DSettings_ShowLateralNearbyPopup);
            this.panel19.Controls.Add(this.set3DSettings_SmoothPipeShapeAfterMeasurement);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel19.Location = new System.Drawing.Point(3, 16);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(637, 129);
            this.panel19.TabIndex = 0;
            //
            // cmdIBAK3DGS_SelectDevice
            //
            this.cmdIBAK3DGS_SelectDevice.Location = new System.Drawing.Point(8, 8);
            this.cmdIBAK3DGS_SelectDevice.Name = "cmdIBAK3DGS_SelectDevice";
            this.cmdIBAK3DGS_SelectDevice.Size = new System.Drawing.Size(152, 36);
            this.cmdIBAK3DGS_SelectDevice.TabIndex = 3;
            this.cmdIBAK3DGS_SelectDevice.Text = "Select device";
            this.cmdIBAK3DGS_SelectDevice.UseVisualStyleBackColor = true;
            this.cmdIBAK3DGS_SelectDevice.Click += new System.EventHandler(this.cmdIBAK3DGS_SelectDevice_Click);
            //
            // set3DSettings_ShowLateralNearbyPopup
            //
            this.set3DSettings_ShowLateralNearbyPopup.AutoSize = true;
            this.set3DSettings_ShowLateralNearbyPopup.Location = new System.Drawing.Point(8, 58);
            this.set3DSettings_ShowLateralNearbyPopup.Name = "set3DSettings_ShowLateralNearbyPopup";
            this.set3DSettings_ShowLateralNearbyPopup.Size = new System.Drawing.Size(122, 17);
            this.set3DSettings_ShowLateralNearbyPopup.TabIndex = 3;
            this.set3DSettings_ShowLateralNearbyPopup.Text = "Show Lateral Nearby popup";
            this.set3DSettings_ShowLateralNearbyPopup.UseVisualStyleBackColor = true;
            //
            // set3DSettings_SmoothPipeShapeAfterMeasurement
            //
            this.set3DSettings_SmoothPipeShapeAfterMeasurement.AutoSize = true;
            this.set3DSettings_SmoothPipeShapeAfterMeasurement.Location = new System.Drawing.Point(8, 83);
            this.set3DSettings_SmoothPipeShapeAfterMeasurement.Name = "set3DSettings_SmoothPipeShapeAfterMeasurement";
            this.set3DSettings_SmoothPipeShapeAfterMeasurement.Size = new System.Drawing.Size(122, 17);
            this.set3DSettings_SmoothPipeShapeAfterMeasurement.TabIndex = 3;
            this.set3DSettings_SmoothPipeShapeAfterMeasurement.Text = "Show Lateral Nearby popup";
            this.set3DSettings_SmoothPipeShapeAfterMeasurement.UseVisualStyleBackColor = true;
            //
            // ultraTabPageControl11
            //
            this.ultraTabPageControl11.AutoScroll = true;
            this.ultraTabPageControl11.Controls.Add(this.group1401);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(643, 633);
            //
            // group1401
            //
            this.group1401.Controls.Add(this.panel21);
            this.group1401.Dock = System.Windows.Forms.DockStyle.Top;
            this.group1401.Location = new System.Drawing.Point(0, 0);
            this.group1401.Name = "group1401";
            this.group1401.Size = new System.Drawing.Size(643, 392);
            this.group1401.TabIndex = 3;
            this.group1401.Text = "Activate file lock for network based projects";
            this.group1401.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            //
            // panel21
            //
            this.panel21.Controls.Add(this.cmdAddNetworkDevice);
            this.panel21.Controls.Add(this.lstDrives);
            this.panel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel21.Location = new System.Drawing.Point(3, 16);
            this.panel21.Name = "panel21";
            this.panel21.Padding = new System.Windows.Forms.Padding(6);
            this.panel21.Size = new System.Drawing.Size(637, 373);
            this.panel21.TabIndex = 0;
            //
            // cmdAddNetworkDevice
            //
            this.cmdAddNetworkDevice.Location = new System.Drawing.Point(332, 4);
            this.cmdAddNetworkDevice.Name = "cmdAddNetworkDevice";
            this.cmdAddNetworkDevice.Size = new System.Drawing.Size(152, 44);
            this.cmdAddNetworkDevice.TabIndex = 4;
            this.cmdAddNetworkDevice.Text = "Add network machine";
            this.cmdAddNetworkDevice.UseVisualStyleBackColor = true;
            this.cmdAddNetworkDevice.Click += new System.EventHandler(this.cmdAddNetworkDevice_Click);
            //
            // lstDrives
            //
            this.lstDrives.CheckOnClick = true;
            this.lstDrives.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstDrives.FormattingEnabled = true;
            this.lstDrives.Location = new System.Drawing.Point(6, 6);
            this.lstDrives.Name = "lstDrives";
            this.lstDrives.Size = new System.Drawing.Size(320, 361);
            this.lstDrives.TabIndex = 0;
            //
            // imagesDrive
            //
            this.imagesDrive.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imagesDrive.ImageSize = new System.Drawing.Size(16, 16);
            this.imagesDrive.TransparentColor = System.Drawing.Color.Transparent;
            //
            // splitMain
            //
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.IsSplitterFixed = true;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            //
            // splitMain.Panel1
            //
            this.splitMain.Panel1.Controls.Add(this.groupMain);
            this.splitMain.Panel1.Padding = new System.Windows.Forms.Padding(4, 4, 0, 4);
            //
            // splitMain.Panel2
            //
            this.splitMain.Panel2.AutoScroll = true;
            this.splitMain.Panel2.Controls.Add(this.tabMain);
            this.splitMain.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.splitMain.Size = new System.Drawing.Size(869, 641);
            this.splitMain.SplitterDistance = 214;
            this.splitMain.TabIndex = 2;
            //
            // groupMain
            //
            this.groupMain.Controls.Add(this.panelContainerGroupButtons);
            this.groupMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupMain.Location = new System.Drawing.Point(4, 4);
            this.groupMain.Name = "groupMain";
            this.groupMain.Size = new System.Drawing.Size(210, 633);
            this.groupMain.TabIndex = 0;
            this.groupMain.Text = "Topic";
            this.groupMain.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
            //
            // panelContainerGroupButtons
            //
            this.panelContainerGroupButtons.BackColor = System.Drawing.Color.Transparent;
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup14);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup8);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup9);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup12);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup6);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup10);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup13);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup3);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup2);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup5);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup4);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup1);
            this.panelContainerGroupButtons.Controls.Add(this.cmdGroup7);
            this.panelContainerGroupButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainerGroupButtons.Location = new System.Drawing.Point(3, 16);
            this.panelContainerGroupButtons.Name = "panelContainerGroupButtons";
            this.panelContainerGroupButtons.Padding = new System.Windows.Forms.Padding(2);
            this.panelContainerGroupButtons.Size = new System.Drawing.Size(204, 614);
            this.panelContainerGroupButtons.TabIndex = 0;
            //
            // cmdGroup14
            //
            appearance58.TextHAlignAsString = "Left";
            appearance58.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup14.Appearance = appearance58;
            this.cmdGroup14.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.cmdGroup14.Dock = System.Windows.Forms.DockStyle.Top;
            appearance59.BackColor = System.Drawing.Color.DarkOrange;
            appearance59.BackColor2 = System.Drawing.Color.Gold;
            appearance59.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup14.HotTrackAppearance = appearance59;
            this.cmdGroup14.Location = new System.Drawing.Point(2, 313);
            this.cmdGroup14.Name = "cmdGroup14";
            appearance60.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup14.PressedAppearance = appearance60;
            this.cmdGroup14.Size = new System.Drawing.Size(200, 28);
            this.cmdGroup14.TabIndex = 19;
            this.cmdGroup14.Text = "File lock";
            this.cmdGroup14.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.cmdGroup14.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            //
            // cmdGroup8
            //
            appearance61.TextHAlignAsString = "Left";
            appearance61.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup8.Appearance = appearance61;
            this.cmdGroup8.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.cmdGroup8.Dock = System.Windows.Forms.DockStyle.Top;
            appearance62.BackColor = System.Drawing.Color.DarkOrange;
            appearance62.BackColor2 = System.Drawing.Color.Gold;
            appearance62.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup8.HotTrackAppearance = appearance62;
            this.cmdGroup8.Location = new System.Drawing.Point(2, 290);
            this.cmdGroup8.Name = "cmdGroup8";
            appearance63.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup8.PressedAppearance = appearance63;
            this.cmdGroup8.Size = new System.Drawing.Size(200, 23);
            this.cmdGroup8.TabIndex = 13;
            this.cmdGroup8.Text = "Asset management";
            //
            // cmdGroup9
            //
            appearance64.TextHAlignAsString = "Left";
            appearance64.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.cmdGroup9.Appearance = appearance64;
            this.cmdGroup9.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.cmdGroup9.Dock = System.Windows.Forms.DockStyle.Top;
            appearance65.BackColor = System.Drawing.Color.DarkOrange;
            appearance65.BackColor2 = System.Drawing.Color.Gold;
            appearance65.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup9.HotTrackAppearance = appearance65;
            this.cmdGroup9.Location = new System.Drawing.Point(2, 267);
            this.cmdGroup9.Name = "cmdGroup9";
            appearance66.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.cmdGroup9.PressedAppearance = appearance66;
            this.cmdGroup9.Size = new System.Drawing.Size(200, 23);
            this.cmdGroup9.TabIndex = 14;
            this.cmdGroup9.Text = "Citi";
        }
    }
}
