/*
 * Dialog that lists rehabilitation catalog records in a grid so the user can pick one as the
 * source for a copy. ShowDialog builds the grid columns from m_catalogCols, then loads records
 * from the meta database when the passed config holds a valid "DefaultRehabCatalog" connection.
 * The Copy button or a row double-click closes the dialog with OK, and the caller then reads the
 * chosen record from CatalogDirectory. The dialog does no copying itself, since its button
 * handlers are empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using ValvaRiaResources = global::ValvaRia.SharedResources.Resources;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.UI
{
	public class RehabEditorCopy : BaseDialog
	{
		#region Constants
		/// <summary>
		/// Scope key passed to Translation.Txt so every caption in this dialog is looked up under
		/// this class name.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.RehabEditorCopy";
		#endregion

		#region Constructors and Initializers
		/// <summary>
		/// Replaces any base title with the translated "Copy/Clone" text; the overload taking a
		/// title keeps the caller's title instead.
		/// </summary>
		public RehabEditorCopy() : base()
		{
			InitializeComponent();
			InitializeResources();
			Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Copy/Clone");
		}

		public RehabEditorCopy(string title) : base(title)
		{
			InitializeComponent();
			InitializeResources();
		}

		/// <summary>
		/// Column definitions handed to ultraGrid.CreateColumns in ShowDialog; each dialog instance
		/// owns its own list, so the caption changes in InitializeResources never affect other
		/// instances.
		/// </summary>
		private List<CatalogColumn> m_catalogCols = new List<CatalogColumn> {
			new CatalogColumn("REHA_PK", "PrimaryKey", CatalogField.PrimaryKey, CatalogFlag.Hidden, CatalogType.GUID, 300, 0, "=PrimaryKey", (int)CatalogGroups.System),
			new CatalogColumn("REHA_Ordinal", "Ordinal", CatalogField.Ordinal, CatalogFlag.Mandatory, CatalogType.Integer, 100, 0, 0, (int)CatalogGroups.System),
			new CatalogColumn("V_REHA_Key", "Key", CatalogField.ViewKey, CatalogFlag.ReadOnly, CatalogType.String, 250, 100, null, (int)CatalogGroups.System),
			new CatalogColumn("REHA_Country", "Country", CatalogField.None, CatalogFlag.ReadOnly, CatalogType.String, 100, 10, "CH", (int)CatalogGroups.System),
			new CatalogColumn("REHA_Language", "Language", CatalogField.None, CatalogFlag.ReadOnly, CatalogType.String, 100, 10, "D", (int)CatalogGroups.System),
			new CatalogColumn("REHA_BaseType", "Base type", CatalogField.None, CatalogFlag.ReadOnly, CatalogType.Enum, 100, 50, null, (int)CatalogGroups.System),
			new CatalogColumn("REHA_CustomType", "Custom type", CatalogField.None, CatalogFlag.ReadOnly, CatalogType.Enum, 100, 50, null, (int)CatalogGroups.System),
			new CatalogColumn("REHA_Version", "Version", CatalogField.None, CatalogFlag.Mandatory, CatalogType.String, 100, 20, "1.0.0.0", (int)CatalogGroups.System),
			new CatalogColumn("REHA_Created", "Created", CatalogField.None, CatalogFlag.Mandatory, CatalogType.DateTime, 100, 0, "=Now", (int)CatalogGroups.System),
			new CatalogColumn("REHA_Updated", "Last Changed", CatalogField.None, CatalogFlag.AllowNull, CatalogType.DateTime, 100, 0, "=Now", (int)CatalogGroups.System),
			new CatalogColumn("REHA_Description", "Description", CatalogField.None, CatalogFlag.Mandatory, CatalogType.String, 450, 2000, "<New Catalog...>", (int)CatalogGroups.System),
			new CatalogColumn("REHA_Catalog_REF", "Catalog_REF", CatalogField.None, CatalogFlag.AllowNull, CatalogType.String, 0, 50, null, (int)CatalogGroups.System),
			new CatalogColumn("REHA_CatPro_REF", "Profile_REF", CatalogField.None, CatalogFlag.AllowNull, CatalogType.String, 0, 50, null, (int)CatalogGroups.System),
			new CatalogColumn("REHA_Template_REF", "Template_REF", CatalogField.None, CatalogFlag.AllowNull, CatalogType.String, 0, 50, null, (int)CatalogGroups.System),
			new CatalogColumn("REHA_Style", "Style Flags", CatalogField.None, CatalogFlag.Hidden, CatalogType.Integer, 100, 0, 0, (int)CatalogGroups.System),
			new CatalogColumn("REHA_Memo", "Memo", CatalogField.None, CatalogFlag.AllowNull, CatalogType.String, 500, 2000, null, (int)CatalogGroups.System),
			new CatalogColumn("REHA_SortOrder", "Sort Order", CatalogField.None, CatalogFlag.CalculatedAdd, CatalogType.Integer, 100, 0, "=MaxOrder", (int)CatalogGroups.System),
			new CatalogColumn("REHA_SysData", "SysData", CatalogField.None, CatalogFlag.CalculatedAdd, CatalogType.Integer, 100, 0, "=SysData", (int)CatalogGroups.System),
			new CatalogColumn("REHA_Deleted", "Deleted", CatalogField.None, CatalogFlag.CalculatedAdd, CatalogType.Integer, 100, 0, null, (int)CatalogGroups.System),
			new CatalogColumn("REHA_TimeStamp", "TimeStamp", CatalogField.None, CatalogFlag.CalculatedReadOnly, CatalogType.Integer, 100, 0, "=TimeStamp", (int)CatalogGroups.System),
			new CatalogColumn("REHA_Control", "Control", CatalogField.None, CatalogFlag.CalculatedReadOnly, CatalogType.Integer, 100, 0, 1, (int)CatalogGroups.System)
		};

		private void InitializeResources()
		{
			// Layout stays suspended while captions, logo and button settings change, and resumes
			// at the end without forcing a relayout.
			SuspendLayout();
			// Top Panel
			TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Copy(Clone) Work Order Method Catalog");
			TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Create a cloned copy of an existing work order catalog.");
			TopLogo = ValvaRiaResources.DialogIcon48x48("CatalogCopy");

			// Captions are set by list index taken from the CatalogFields enum, so the order of
			// m_catalogCols has to keep matching that enum's values or the wrong column gets
			// relabelled.
			m_catalogCols[(int)CatalogFields.REHA_Name].Caption = Translation.Txt(CLASS_NAME, "TxtKey", "Catalog Name");
			m_catalogCols[(int)CatalogFields.REHA_Version].Caption = Translation.Txt(CLASS_NAME, "TxtVersion", "Version");
			m_catalogCols[(int)CatalogFields.REHA_Created].Caption = Translation.Txt(CLASS_NAME, "TxtCreated", "Created");
			m_catalogCols[(int)CatalogFields.REHA_Updated].Caption = Translation.Txt(CLASS_NAME, "TxtUpdated", "Updated");
			m_catalogCols[(int)CatalogFields.REHA_Description].Caption = Translation.Txt(CLASS_NAME, "TxtDescription", "Description");

			// Bottom Panel
			bottomPanel.OKButton.Text = Translation.Txt(CLASS_NAME, "cmdCopy", "Copy");
			// With DialogResult set, clicking Copy closes the modal dialog with OK without any
			// code in bottomPanel_ButtonOK_Click.
			bottomPanel.OKButton.DialogResult = DialogResult.OK;
			bottomPanel.OKButton.Enabled = true;

			ResumeLayout(false);
		}
		#endregion

		#region Methods
		public override DialogResult ShowDialog(ShowMode showMode,
			PresetMode presetMode, BaseConfig config = null)
		{
			m_showMode = showMode;
			m_presetMode = presetMode;
			m_config = config;

			// Prefixes are assigned before MakeSimpleGrid and CreateColumns so they are in place
			// when the columns are built.
			ultraGrid.ColumnPrefixes = new string[] { "REHA_", "V_REHA_" };
			ultraGrid.MakeSimpleGrid();
			ultraGrid.CreateColumns(m_catalogCols);

			// Without a config, or when the loaded connection is not valid, the grid keeps its
			// columns but gets no data source and the dialog still opens empty.
			if(config != null)
			{
				var connInfo = LoginProperties.LoadFromConfig(config, "DefaultRehabCatalog");
				if(ConnectionInfo.IsValid(connInfo))
				{
					DataConnector metaDbConn = new DataConnector(connInfo);
					var metaDatabase = new MetaDatabase(new DataConnector(metaDbConn, "WCMETA"));
					var data = metaDatabase.REHABILITATIONS(null, "T0.REHA_BaseType, T0.REHA_CustomType, T0.REHA_Country, T0.REHA_Language");
					// The query result is bound straight to the grid, so the grid rows and
					// CatalogDirectory come from this data.
					ultraGrid.DataSource = data;
				}
			}
			// Blocks until the dialog closes and returns OK for Copy or a double-click.
			return base.ShowDialog();
		}

		#endregion

		#region BaseDialog
		/// <summary>
		/// All three handlers do nothing, so closing depends on the buttons' own DialogResult
		/// values.
		/// </summary>
		protected override void bottomPanel_Button1_Click(object sender, EventArgs e) { }
		protected override void bottomPanel_Button2_Click(object sender, EventArgs e) { }
		protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e) { }
		#endregion

		#region Events
		private void ultraGrid_CurrentChanged(object sender, EventArgs e)
		{
			// The "as" cast yields null for a missing or foreign row object, which leaves the
			// header tooltip as an empty string.
			REHABILITATION current = ultraGrid.Current as REHABILITATION;
			string primaryKey = current != null ? current.REHA_PK.ToString() : string.Empty;
			// Relies on the V_REHA_Key column created from m_catalogCols existing in band 0.
			ultraGrid.DisplayLayout.Bands[0].Columns["V_REHA_Key"].Header.ToolTipText = primaryKey;
		}

		private void ultraGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			// Assigning DialogResult closes the modal dialog, giving the same OK result as the
			// Copy button.
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region Overrides
		protected override void Dispose(bool disposing)
		{
			// The flag makes a second Dispose call skip the body, while base.Dispose still runs
			// every time.
			if(!m_isDisposed)
			{
				m_isDisposed = true;
				if(disposing)
				{
					// Unbind events.
					this.ultraGrid.CurrentChanged -= new System.EventHandler(this.ultraGrid_CurrentChanged);
					// Handlers are detached before the grid is disposed so no grid event reaches
					// this dialog during teardown.
					this.ultraGrid.DoubleClickRow -= new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid_DoubleClickRow);
					ultraGrid.Dispose();

					// Dispose non-default variables and custom controls.
					if(components != null) components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Properties
		public REHABILITATION CatalogDirectory
		{
			// A null current row comes back as null, while a row of any other type throws
			// InvalidCastException from the direct cast.
			get { return (REHABILITATION)ultraGrid.BindingSource.Current; }
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Designer layout that docks the grid to fill the mid panel and wires the CurrentChanged
		/// and DoubleClickRow handlers that Dispose later removes.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
			this.ultraGrid = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
			this.midPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// topPanel
			// 
			this.topPanel.Size = new System.Drawing.Size(1018, 80);
			// 
			// midPanel
			// 
			this.midPanel.Controls.Add(this.ultraGrid);
			this.midPanel.Size = new System.Drawing.Size(1018, 512);
			// 
			// bottomPanel
			// 
			this.bottomPanel.Location = new System.Drawing.Point(0, 592);
			this.bottomPanel.Size = new System.Drawing.Size(1018, 80);
			// 
			// ultraGrid
			// 
			this.ultraGrid.CatalogDatabase = null;
			this.ultraGrid.ColumnPrefixes = new string[0];
			appearance39.BackColor = System.Drawing.SystemColors.Window;
			appearance39.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ultraGrid.DisplayLayout.Appearance = appearance39;
			this.ultraGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ultraGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance40.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance40.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance40.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGrid.DisplayLayout.GroupByBox.Appearance = appearance40;
			appearance41.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance41;
			this.ultraGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance42.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance42.BackColor2 = System.Drawing.SystemColors.Control;
			appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance42.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ultraGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance42;
			this.ultraGrid.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGrid.DisplayLayout.MaxRowScrollRegions = 1;
			appearance43.BackColor = System.Drawing.SystemColors.Window;
			appearance43.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraGrid.DisplayLayout.Override.ActiveCellAppearance = appearance43;
			appearance44.BackColor = System.Drawing.SystemColors.Highlight;
			appearance44.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ultraGrid.DisplayLayout.Override.ActiveRowAppearance = appearance44;
			this.ultraGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ultraGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance45.BackColor = System.Drawing.SystemColors.Window;
			this.ultraGrid.DisplayLayout.Override.CardAreaAppearance = appearance45;
			appearance46.BorderColor = System.Drawing.Color.Silver;
			appearance46.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ultraGrid.DisplayLayout.Override.CellAppearance = appearance46;
			this.ultraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ultraGrid.DisplayLayout.Override.CellPadding = 0;
			appearance47.BackColor = System.Drawing.SystemColors.Control;
			appearance47.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance47.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance47.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance47.BorderColor = System.Drawing.SystemColors.Window;
			this.ultraGrid.DisplayLayout.Override.GroupByRowAppearance = appearance47;
			appearance48.TextHAlignAsString = "Left";
			this.ultraGrid.DisplayLayout.Override.HeaderAppearance = appearance48;
			this.ultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance49.BackColor = System.Drawing.SystemColors.Window;
			appearance49.BorderColor = System.Drawing.Color.Silver;
			this.ultraGrid.DisplayLayout.Override.RowAppearance = appearance49;
			this.ultraGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance50.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ultraGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance50;
			this.ultraGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.ultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGrid.Filter = null;
			this.ultraGrid.GridDataSource = null;
			this.ultraGrid.LayoutProfile = null;
			this.ultraGrid.Location = new System.Drawing.Point(0, 0);
			this.ultraGrid.MetaDatabase = null;
			this.ultraGrid.Name = "ultraGrid";
			this.ultraGrid.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
			this.ultraGrid.Size = new System.Drawing.Size(1018, 512);
			this.ultraGrid.Sort = null;
			this.ultraGrid.SystemDatabase = null;
			this.ultraGrid.TabIndex = 1;
			this.ultraGrid.Text = "advancedUltraGrid1";
			this.ultraGrid.Title = "advancedUltraGrid1";
			this.ultraGrid.UserDatabase = null;
			this.ultraGrid.CurrentChanged += new System.EventHandler(this.ultraGrid_CurrentChanged);
			this.ultraGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid_DoubleClickRow);
			// 
			// RehabEditorCopy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BottomPanelVisible = true;
			this.ButtonCancelVisible = true;
			this.ButtonOKVisible = true;
			this.ClientSize = new System.Drawing.Size(1018, 672);
			this.MidPanelVisible = true;
			this.Name = "RehabEditorCopy";
			this.Text = "RehabEditorCopy";
			this.TopPanelVisible = true;
			this.midPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Variables
		/// <summary>
		/// Guards Dispose against running its cleanup twice.
		/// </summary>
		private bool m_isDisposed = false;
		private System.ComponentModel.IContainer components = null;
		private AdvancedUltraGrid ultraGrid;
		#endregion
	}
}
