/*
 * A settings dialog for the transfer wizard, built on WizardSettings with four grid tab pages:
 * folders, masks, general flags and a service host value. The constructor calls SetOnce for two
 * flags, saves the configuration, sets the title and labels the tabs. Each ShowDialog overload
 * takes the configuration and system database from the shared application object when they were
 * not set through the properties, then fills the grids before showing the form. OK writes the grid
 * values back into the configuration and saves them before the base handler runs.
 */
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.LOGIC;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.APPS.Transfer
{
	#region Class "TransferSettings"
	public class TransferSettings : WizardSettings
	{
		#region Constant Class Name
		private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Transfer.TransferSettings";
		#endregion

		#region Variable "m_configuration" - ProgramConfig
		private ProgramConfig m_configuration = null;
		#endregion

		#region Variable "m_systemDatabase" SystemDatabase
		private SystemDatabase m_systemDatabase = null;
		#endregion

		#region Control-Contents
		private WizardSettingsGridPage tabPage1;
		private WizardSettingsGridPage tabPage2;
		private WizardSettingsGridPage tabPage3;
		private WizardSettingsGridPage tabPage4;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Construktor TransferSettings()
		public TransferSettings()
		{
			InitializeComponent();
			SuspendLayout();
			#region Set Transfer Defaults
			// Both keys are passed through SetOnce with the value "False", and Save persists the
			// result before any grid reads these keys.
			TORLATIXCommon.Application.Configuration.SetOnce("[Setting]", "ProjectTransferVerboseLogging", ConfigControl.UPDATE, "False");
			TORLATIXCommon.Application.Configuration.SetOnce("[Setting]", "ProjectTransferShutdownMode", ConfigControl.UPDATE, "False");
			TORLATIXCommon.Application.Configuration.Save();
			#endregion

			m_title = Translation.Txt(TORLATIX.ValvaRia.APPS.Transfer.TransferSettings.CLASS_NAME, "txtFormTitle", "ValvaRia Upload Wizard Settings, Version ", new Object[0]) + TORLATIX.Core.Core.Application.Version;

			Init();
			this.tabPage1.InitTab(TORLATIX.Core.Translation.Txt(CLASS_NAME, "tab1DefaultSettings", "Folders", new Object[0]), 3);
			this.tabPage2.InitTab(TORLATIX.Core.Translation.Txt(CLASS_NAME, "tab2DefaultSettings", "Masks", new Object[0]), 0);
			this.tabPage3.InitTab(TORLATIX.Core.Translation.Txt(CLASS_NAME, "tab3DefaultSettings", "Settings", new Object[0]), 2);
			this.tabPage4.InitTab(TORLATIX.Core.Translation.Txt(CLASS_NAME, "tab4DefaultSettings", "Service Host", new Object[0]), 0);
			ResumeLayout(false);
		}
		#endregion

		#region FUNCTION ShowDialog() - DialogResult
		/// <summary>
		/// Declared with new, so it hides the base method rather than overriding it; a call through
		/// a WizardSettings or Form reference skips the defaults and LoadOptions.
		/// </summary>
		public new DialogResult ShowDialog()
		{

			// Values set through the Configuration and SystemDatabase properties take priority;
			// the shared application objects are used only when those are still null.
			if (m_configuration == null)
			{
				m_configuration = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration;
			}

			if (m_systemDatabase == null)
            {
				m_systemDatabase = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase;
            }

			// Grids are filled on every call, just before the form becomes visible.
			LoadOptions();
			return base.ShowDialog();
		}
		#endregion

		#region FUNCTION ShowDialog(IWin32Window owner) - DialogResult
		public new DialogResult ShowDialog(IWin32Window owner)
		{

			if (m_configuration == null)
			{
				m_configuration = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration;
			}

			if (m_systemDatabase == null)
			{
				m_systemDatabase = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase;
			}

			LoadOptions();
			return base.ShowDialog(owner);
		}
		#endregion

		#region Load/Save, Public/Private Functions

		#region SUB LoadOptions()
		private void LoadOptions()
		{
			// Only FolderList is read from this object; it drives one row per folder on both the
			// Folders and Masks tabs.
			V9FileStructure v9structure = new V9FileStructure("");
			// With no configuration the grids stay empty, and SaveOptions and btnOK_Click also
			// write nothing.
			if (m_configuration != null)
			{
				// Folders
				foreach (string v9Folder in v9structure.FolderList)
				{
					// Each folder name F gives key "Folder_F" (bool, default true) on tab 1 and
					// key "Mask_F" (string, default null) on tab 2, both in section
					// [ProjectTransferSettings]; Scalar takes element 0 of the returned value.
					this.tabPage1.AddSetting(v9Folder, "[ProjectTransferSettings]", "Folder_" + v9Folder, TORLATIX.Core.BaseConfig.Scalar<bool>(m_configuration.Get("[ProjectTransferSettings]", "Folder_" + v9Folder, true, true, true, false, false), 0), BoolList);
					this.tabPage2.AddSetting(v9Folder, "[ProjectTransferSettings]", "Mask_" + v9Folder, TORLATIX.Core.BaseConfig.Scalar<string>(m_configuration.Get("[ProjectTransferSettings]", "Mask_" + v9Folder, null, true, true, false, false), 0), null);
				}
				// Settings
				this.tabPage3.AddSetting(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtFullDataUpload", "Full Data Upload", new Object[0]), "[Setting]", "ProjectTransferFullDataUpload", TORLATIX.Core.BaseConfig.Scalar<bool>(m_configuration.Get("[Setting]", "ProjectTransferFullDataUpload", false, true, true, false, false), 0), BoolList);
				this.tabPage3.AddSetting(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtVerboseLogging", "Verbose Logging", new Object[0]), "[Setting]", "ProjectTransferVerboseLogging", TORLATIX.Core.BaseConfig.Scalar<bool>(m_configuration.Get("[Setting]", "ProjectTransferVerboseLogging", false, true, true, false, false), 0), BoolList);
				this.tabPage3.AddSetting(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtAutoShutdown", "Auto Shutdown", new Object[0]), "[Setting]", "ProjectTransferShutdownMode", TORLATIX.Core.BaseConfig.Scalar<bool>(m_configuration.Get("[Setting]", "ProjectTransferShutdownMode", false, true, true, false, false), 0), BoolList);
				// This key is read through GetSetting, unlike the other rows, and is shown as free
				// text with no value list.
				this.tabPage4.AddSetting(TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtServicehostSubscriber", "Service Host Subscriber", new Object[0]), "[Setting]", "ServiceHostSubscriber", TORLATIX.Core.BaseConfig.Scalar<string>(m_configuration.GetSetting("ServiceHostSubscriber"), 0), null);
			}
		}
		#endregion
		#region SUB SaveOptions()
		private void SaveOptions()
		{
			if (m_configuration != null)
			{
				// Folder
				foreach (DataGridViewRow rowFolder in tabPage1.Settings.Rows)
				{
					// Each row carries its own Section and Key cells, so rows are written back
					// without knowing the folder list; a null cell becomes an empty string.
					this.m_configuration.Set(rowFolder.Cells["Section"].Value?.ToString() ?? "", rowFolder.Cells["Key"].Value?.ToString() ?? "", ConfigControl.OVERWRITE, new object[1] { rowFolder.Cells["Value"].Value } );
				}
				// Masks
				foreach (DataGridViewRow rowMask in tabPage2.Settings.Rows)
				{
					this.m_configuration.Set(rowMask.Cells["Section"].Value?.ToString() ?? "", rowMask.Cells["Key"].Value?.ToString() ?? "", ConfigControl.OVERWRITE, new object[1] { rowMask.Cells["Value"].Value });
				}
				// Settings
				if (tabPage3.Settings.Rows.Count > 2)
				{
					// Rows are read by position, so rows 0, 1 and 2 must stay in the order
					// LoadOptions adds them: full upload, verbose logging, shutdown mode. The
					// guard requires at least three rows, and ToBool converts each cell.
					this.m_configuration.SetSetting("ProjectTransferFullDataUpload", ConfigControl.UPDATE, new object[1] { TORLATIX.Core.CoreLib.ToBool( tabPage3.Settings.Rows[0].Cells["Value"].Value ) });
					this.m_configuration.SetSetting("ProjectTransferVerboseLogging", ConfigControl.UPDATE, new object[1] { TORLATIX.Core.CoreLib.ToBool( tabPage3.Settings.Rows[1].Cells["Value"].Value ) });
					this.m_configuration.SetSetting("ProjectTransferShutdownMode", ConfigControl.UPDATE, new object[1] { TORLATIX.Core.CoreLib.ToBool( tabPage3.Settings.Rows[2].Cells["Value"].Value ) });

				}
				if (this.tabPage4.Settings.Rows.Count > 0)
				{
					// The subscriber value is stored exactly as found in the cell, without
					// conversion.
					this.m_configuration.SetSetting("ServiceHostSubscriber", ConfigControl.UPDATE, new object[1] { tabPage4.Settings.Rows[0].Cells["Value"].Value });
				}
			}
		}
		#endregion

		#endregion

		#region Control-Events
		/// <summary>
		/// Options are saved and persisted before the base handler runs; with no configuration the
		/// base handler still runs but nothing is written.
		/// </summary>
		protected override void btnOK_Click(object sender, EventArgs e)
		{
			if (m_configuration != null)
			{
				SaveOptions();
				m_configuration.Save();
			}
			base.btnOK_Click(sender, e);
		}
		#endregion

		#region Properties

		#region Property Configuration ProgramConfig
		/// <summary>
		/// Setting this before ShowDialog makes the dialog load from and save to that configuration
		/// instead of the application's own.
		/// </summary>
		public ProgramConfig Configuration
		{
			get { return m_configuration; }
			set { m_configuration = value; }
		}
		#endregion
		#region Property SystemDatabase SystemDatabase
		public SystemDatabase SystemDatabase
		{
			get { return m_systemDatabase; }
			set { m_systemDatabase = value; }
		}
		#endregion
		#region ControlContents
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the four grid pages and adds them to settingsTab, which comes from the base
		/// form; the constructor needs them in place before it calls InitTab.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabPage1 = new TORLATIX.Core.UI.WizardSettingsGridPage();
			this.tabPage2 = new TORLATIX.Core.UI.WizardSettingsGridPage();
			this.tabPage3 = new TORLATIX.Core.UI.WizardSettingsGridPage();
			this.tabPage4 = new TORLATIX.Core.UI.WizardSettingsGridPage();
			this.settingsTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// settingsTab
			// 
			this.settingsTab.Controls.Add(this.tabPage1);
			this.settingsTab.Controls.Add(this.tabPage2);
			this.settingsTab.Controls.Add(this.tabPage3);
			this.settingsTab.Controls.Add(this.tabPage4);
			// 
			// tabPage1
			// 
			this.tabPage1.Location = new System.Drawing.Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(976, 580);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new System.Drawing.Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(976, 580);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Location = new System.Drawing.Point(4, 25);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(976, 580);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// tabPage4
			// 
			this.tabPage4.Location = new System.Drawing.Point(4, 25);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(976, 580);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// TransferSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(984, 661);
			this.Name = "TransferSettings";
			this.Text = "TransferSettings";
			this.settingsTab.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
	#endregion
}
