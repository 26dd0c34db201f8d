/*
 * Edits two option strings, one for user data and one for meta data, in which each character holds
 * the merge mode code for one kind of data. Each time the dialog is shown, its rows on six grid
 * tabs are filled from the matching characters. Pressing OK rebuilds both strings from the grid
 * rows. Callers set the strings and the strategy through the properties before showing the dialog
 * and read the strings back after it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.ServiceHost
{
	/// <summary>
	/// Merger settings for data merging
	/// </summary>
	public class ServiceHostMergerSettings : WizardSettings
	{
		private const string CLASS_NAME = "TORLATIX.ServiceHost.ServiceHostMergerSettings";

		/// <summary>
		/// Stored by the Strategy property and passed to the load and save methods.
		/// </summary>
		private int m_strategy = 0;
		private IContainer components = null;
		private WizardSettingsGridPage tabPage1;
		private WizardSettingsGridPage tabPage2;
		private WizardSettingsGridPage tabPage3;
		private WizardSettingsGridPage tabPage4;
		private WizardSettingsGridPage tabPage5;
		private WizardSettingsGridPage tabPage6;
		/// <summary>
		/// Each entry pairs a display text with the one-character code stored in the option
		/// strings; code "1" appears only in the add-only and replace lists, and "4" only in the
		/// replace list.
		/// </summary>
		private SettingCombo[] m_updateMerging = new SettingCombo[] { new SettingCombo("No merging", "0"), new SettingCombo("Update merging", "2"), new SettingCombo("Standard merging", "3"), new SettingCombo("Differential merging", "5") };
		private SettingCombo[] m_addOnlyMerging = new SettingCombo[] { new SettingCombo("No merging", "0"), new SettingCombo("Add only merging", "1"), new SettingCombo("Update merging", "2"), new SettingCombo("Standard merging", "3"), new SettingCombo("Differential merging", "5") };
		private SettingCombo[] m_replaceMerging = new SettingCombo[] { new SettingCombo("No merging", "0"), new SettingCombo("Add only merging", "1"), new SettingCombo("Update merging", "2"), new SettingCombo("Standard merging", "3"), new SettingCombo("Replace merging", "4"), new SettingCombo("Differential merging", "5") };
		/// <summary>
		/// Used only for the media files row, where the same codes 0 to 5 select copy modes instead
		/// of merge modes.
		/// </summary>
		private SettingCombo[] m_mediaMerging = new SettingCombo[] { new SettingCombo("No copy", "0"), new SettingCombo("Create batch", "1"), new SettingCombo("Add only copy", "2"), new SettingCombo("Rename -> copy", "3"), new SettingCombo("Replace copy", "4"), new SettingCombo("Differential copy", "5") };

		/// <summary>
		/// 32 characters; position n holds the code for the row keyed "Un" (or "Mn" for meta), so
		/// position 21 holds '2', which the media list shows as "Add only copy".
		/// </summary>
		private string m_userOptions = "33" + "111111111" + "333111133" + "320" + "010000000";
		private string m_metaOptions = "33" + "333000033" + "333300000" + "000" + "000000000";

		/// <summary>
		/// Constructor
		/// </summary>
		public ServiceHostMergerSettings()
		{
			// Must run first, because the tab page fields used below are created there.
			InitializeComponent();

			// Layout stays suspended until all six tabs are set up, so it is computed once.
			SuspendLayout();
			m_title = Translation.Txt(CLASS_NAME, "txtFormTitle", "ValvaRia Merger Settings, Version " + Core.Core.Application.Version);
			Init();
			tabPage1.InitTab(Translation.Txt(CLASS_NAME, "tab1DefaultText", "Section"), 2);
			tabPage2.InitTab(Translation.Txt(CLASS_NAME, "tab2DefaultText", "Node"), 2);
			tabPage3.InitTab(Translation.Txt(CLASS_NAME, "tab3DefaultText", "Lateral"), 2);
			tabPage4.InitTab(Translation.Txt(CLASS_NAME, "tab4DefaultText", "Jobs"), 2);
			tabPage5.InitTab(Translation.Txt(CLASS_NAME, "tab5DefaultText", "GEO"), 2);
			tabPage6.InitTab(Translation.Txt(CLASS_NAME, "tab6DefaultText", "Other"), 2);
			ResumeLayout(false);
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		/// <returns></returns>
		public new DialogResult ShowDialog()
		{
			// Rows are rebuilt from the current strings each time, so values set through
			// UserOptions or MetaOptions after construction are what the grid shows.
			LoadOptionsByStrategy(m_strategy);
			return base.ShowDialog();
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		/// <param name="owner">The owner window.</param>
		/// <returns></returns>
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			// Because these methods hide rather than override the base methods, this loading only
			// happens when ShowDialog is called through this type.
			LoadOptionsByStrategy(m_strategy);
			return base.ShowDialog(owner);
		}

		/// <summary>
		/// The number in each key is the character position read, and the key lets the save step
		/// write the value back to that position.
		/// </summary>
		private void LoadOptionsByStrategy(int strategy)
		{
			// common for all, editable settings for all
			string optionsU = m_userOptions;
			string optionsM = m_metaOptions;

			// Section
			tabPage1.AddSetting("Project data", null, "U0", optionsU[0].ToString(), m_updateMerging);
			tabPage1.AddSetting("Technical assets", null, "U1", optionsU[1].ToString(), m_updateMerging);
			tabPage1.AddSetting("Section objects", null, "U2", optionsU[2].ToString(), m_addOnlyMerging);
			tabPage1.AddSetting("Section inspection", null, "U3", optionsU[3].ToString(), m_addOnlyMerging);
			tabPage1.AddSetting("Section observation", null, "U4", optionsU[4].ToString(), m_replaceMerging);

			// Node
			tabPage2.AddSetting("Node objects", null, "U5", optionsU[5].ToString(), m_addOnlyMerging);
			tabPage2.AddSetting("Node inspection", null, "U6", optionsU[6].ToString(), m_addOnlyMerging);
			tabPage2.AddSetting("Node observation", null, "U7", optionsU[7].ToString(), m_replaceMerging);

			// Lateral
			tabPage3.AddSetting("Lateral objects", null, "U8", optionsU[8].ToString(), m_addOnlyMerging);
			tabPage3.AddSetting("Lateral inspection", null, "U9", optionsU[9].ToString(), m_addOnlyMerging);
			tabPage3.AddSetting("Lateral observation", null, "U10", optionsU[10].ToString(), m_replaceMerging);

			// Jobs
			tabPage4.AddSetting("Job data", null, "U11", optionsU[11].ToString(), m_updateMerging);
			tabPage4.AddSetting("Job positions", null, "U12", optionsU[12].ToString(), m_replaceMerging);
			tabPage4.AddSetting("Job reports", null, "U13", optionsU[13].ToString(), m_addOnlyMerging);

			// GEO
			tabPage5.AddSetting("GEO objects", null, "U14", optionsU[14].ToString(), m_addOnlyMerging);
			tabPage5.AddSetting("GEO points", null, "U15", optionsU[15].ToString(), m_replaceMerging);

			// Other
			tabPage6.AddSetting("Measurement objects", null, "U16", optionsU[16].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Measurement points", null, "U17", optionsU[17].ToString(), m_replaceMerging);
			tabPage6.AddSetting("User Documents", null, "U18", optionsU[18].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Locations", null, "U19", optionsU[19].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Legs and polylines", null, "U20", optionsU[20].ToString(), m_updateMerging);
			// Listing order on the tab does not matter: U22 to U24 come before U21 here, yet each
			// row still maps to its own position through its key.
			tabPage6.AddSetting("Templates", null, "U22", optionsU[22].ToString(), m_updateMerging);
			tabPage6.AddSetting("User User defined fields", null, "U23", optionsU[23].ToString(), m_updateMerging);
			tabPage6.AddSetting("History objects", null, "U24", optionsU[24].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Media files", null, "U21", optionsU[21].ToString(), m_mediaMerging);
			tabPage6.AddSetting("Participants", null, "M0", optionsM[0].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Contacts", null, "M1", optionsM[1].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Terms of payment", null, "M2", optionsM[2].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Operators", null, "M3", optionsM[3].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Equipment", null, "M4", optionsM[4].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Sensors", null, "M5", optionsM[5].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Packer", null, "M6", optionsM[6].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("PIT Standards", null, "M7", optionsM[7].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("PIT objects", null, "M8", optionsM[8].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Meta data", null, "M9", optionsM[9].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Meta documents", null, "M10", optionsM[10].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Directories", null, "M11", optionsM[11].ToString(), m_updateMerging);
			tabPage6.AddSetting("Function masks", null, "M12", optionsM[12].ToString(), m_updateMerging);
			tabPage6.AddSetting("Meta User defined fields", null, "M13", optionsM[13].ToString(), m_addOnlyMerging);
			tabPage6.AddSetting("Meta history objects", null, "M14", optionsM[14].ToString(), m_addOnlyMerging);
		}

		/// <summary>
		/// Positions that have no grid row, U25 to U31 and M15 to M31, come out as '0' however they
		/// were set before.
		/// </summary>
		private void SaveOptionsByStrategy(int strategy)
		{
			// Thirty-two zeros, so every position without a row reads "No merging" or "No copy".
			string optionsU = "00000000000000000000000000000000";
			string optionsM = "00000000000000000000000000000000";

			// Section
			foreach (DataGridViewRow row in tabPage1.Settings.Rows)
			{
				// The key letter is skipped, so "U10" gives position 10; the row's Value cell
				// holds the chosen code.
				int index = CoreLib.ToInt((row.Cells["Key"].Value?.ToString() ?? "").Substring(1));
				optionsU = optionsU.ReplaceAt(index, (row.Cells["Value"].Value?.ToString() ?? ""));
			}

			// Node
			foreach (DataGridViewRow row in tabPage2.Settings.Rows)
			{
				int index = CoreLib.ToInt((row.Cells["Key"].Value?.ToString() ?? "").Substring(1));
				// Node rows carry keys U5 to U7, so they land in the user string like the section
				// rows.
				optionsU = optionsU.ReplaceAt(index, (row.Cells["Value"].Value?.ToString() ?? ""));
			}
			
			// Lateral
			foreach (DataGridViewRow row in tabPage3.Settings.Rows)
			{
				// Lateral rows carry keys U8 to U10.
				int index = CoreLib.ToInt((row.Cells["Key"].Value?.ToString() ?? "").Substring(1));
				optionsU = optionsU.ReplaceAt(index, (row.Cells["Value"].Value?.ToString() ?? ""));
			}

			// Jobs
			foreach (DataGridViewRow row in tabPage4.Settings.Rows)
			{
				// Job rows carry keys U11 to U13.
				int index = CoreLib.ToInt((row.Cells["Key"].Value?.ToString() ?? "").Substring(1));
				optionsU = optionsU.ReplaceAt(index, (row.Cells["Value"].Value?.ToString() ?? ""));
			}

			// GEO
			foreach (DataGridViewRow row in tabPage5.Settings.Rows)
			{
				// GEO rows carry keys U14 and U15.
				int index = CoreLib.ToInt((row.Cells["Key"].Value?.ToString() ?? "").Substring(1));
				optionsU = optionsU.ReplaceAt(index, (row.Cells["Value"].Value?.ToString() ?? ""));
			}

			// Other
			foreach (DataGridViewRow row in tabPage6.Settings.Rows)
			{
				// This tab mixes user and meta rows, so the key's first letter picks the string
				// and the rest gives the position.
				string key = row.Cells["Key"].Value?.ToString() ?? "";
				int index = CoreLib.ToInt((key).Substring(1));
				// Any key not starting with "U" is written into the meta string.
				if (key.StartsWith("U"))
				{
					optionsU = optionsU.ReplaceAt(index, row.Cells["Value"].Value?.ToString() ?? "");
				}
				else
				{
					optionsM = optionsM.ReplaceAt(index, row.Cells["Value"].Value?.ToString() ?? "");
				}
			}
			
			// set common again
			m_userOptions = optionsU;
			m_metaOptions = optionsM;
		}

		/// <summary>
		/// The event handler fo ok dialog button click
		/// </summary>
		protected override void btnOK_Click(object sender, EventArgs e)
		{
			// Saving before the base handler runs means the strings are updated by the time the
			// dialog closes and callers read them.
			SaveOptionsByStrategy(m_strategy);
			base.btnOK_Click(sender, e);
		}

		/// <summary>
		/// The current merging strategy.
		/// </summary>
		public int Strategy
		{
			// Only stored here and handed on to the load and save methods.
			get { return m_strategy; }
			set { m_strategy = value; }
		}

		/// <summary>
		/// The current user options.
		/// </summary>
		public string UserOptions
		{
			// A string set here is read by position when the dialog is shown next, so it must
			// reach at least position 24.
			get { return m_userOptions; }
			set { m_userOptions = value; }
		}

		/// <summary>
		/// The current meta options.
		/// </summary>
		public string MetaOptions
		{
			// A string set here must reach at least position 14, the highest meta key read.
			get { return m_metaOptions; }
			set { m_metaOptions = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes this form's own container, then lets the base class release its controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Setting each page to child index 0, from tabPage6 down to tabPage1, leaves tabPage1 at
		/// index 0 and tabPage6 at index 5, so the tabs appear in numeric order.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabPage1 = new WizardSettingsGridPage();
			this.tabPage2 = new WizardSettingsGridPage();
			this.tabPage3 = new WizardSettingsGridPage();
			this.tabPage4 = new WizardSettingsGridPage();
			this.tabPage5 = new WizardSettingsGridPage();
			this.tabPage6 = new WizardSettingsGridPage();
			this.settingsTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// settingsTab
			// 
			this.settingsTab.Controls.Add(this.tabPage1);
			this.settingsTab.Controls.Add(this.tabPage2);
			this.settingsTab.Controls.Add(this.tabPage3);
			this.settingsTab.Controls.Add(this.tabPage4);
			this.settingsTab.Controls.Add(this.tabPage5);
			this.settingsTab.Controls.Add(this.tabPage6);
			this.settingsTab.Controls.SetChildIndex(this.tabPage6, 0);
			this.settingsTab.Controls.SetChildIndex(this.tabPage5, 0);
			this.settingsTab.Controls.SetChildIndex(this.tabPage4, 0);
			this.settingsTab.Controls.SetChildIndex(this.tabPage3, 0);
			this.settingsTab.Controls.SetChildIndex(this.tabPage2, 0);
			this.settingsTab.Controls.SetChildIndex(this.tabPage1, 0);
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = Color.Transparent;
			this.tabPage1.ForeColor = SystemColors.Control;
			this.tabPage1.Location = new Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new Padding(3);
			this.tabPage1.Size = new Size(976, 580);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = Color.Transparent;
			this.tabPage2.ForeColor = SystemColors.Control;
			this.tabPage2.Location = new Point(4, 25);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new Padding(3);
			this.tabPage2.Size = new Size(976, 580);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = Color.Transparent;
			this.tabPage3.ForeColor = SystemColors.Control;
			this.tabPage3.Location = new Point(4, 25);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new Padding(3);
			this.tabPage3.Size = new Size(976, 580);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = Color.Transparent;
			this.tabPage4.ForeColor = SystemColors.Control;
			this.tabPage4.Location = new Point(4, 25);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new Padding(3);
			this.tabPage4.Size = new Size(976, 580);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// tabPage5
			// 
			this.tabPage5.BackColor = Color.Transparent;
			this.tabPage5.ForeColor = SystemColors.Control;
			this.tabPage5.Location = new Point(4, 25);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new Padding(3);
			this.tabPage5.Size = new Size(976, 580);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// tabPage6
			// 
			this.tabPage6.BackColor = Color.Transparent;
			this.tabPage6.ForeColor = SystemColors.Control;
			this.tabPage6.Location = new Point(4, 25);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Padding = new Padding(3);
			this.tabPage6.Size = new Size(976, 580);
			this.tabPage6.TabIndex = 5;
			this.tabPage6.Text = "tabPage6";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// ServiceHostMergerSettings
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(984, 661);
			this.Name = "MergerSettings";
			this.Text = "MergerSettings";
			this.settingsTab.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
