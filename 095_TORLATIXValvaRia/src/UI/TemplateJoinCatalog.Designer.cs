using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using ValvaRia.SharedResources;
using Infragistics.Win.UltraWinGrid;
using Resources = ValvaRia.SharedResources.Resources;

namespace TORLATIX.ValvaRia.UI
{
	partial class TemplateJoinCatalog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (m_isDisposed)
				return;
			m_isDisposed = true;

			if (disposing)
			{
				editorJoin.CurrentChanged -= new EventHandler(this.editorJoin_CurrentChanged);
				editorJoin.ContextMenuClick -= new EventHandler<ContextMenuArgs>(this.editorJoin_ContextMenuClick);

				editorJoin.Dispose();

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.editorJoin = new TORLATIX.Core.UI.BaseGridEditor();
			this.midPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// topPanel
			// 
			this.topPanel.Size = new System.Drawing.Size(712, 80);
			// 
			// midPanel
			// 

			this.midPanel.Controls.Add(this.editorJoin);
			this.midPanel.Size = new System.Drawing.Size(712, 341);
			// 
			// bottomPanel
			// 
			this.bottomPanel.Location = new System.Drawing.Point(0, 421);
			this.bottomPanel.Size = new System.Drawing.Size(712, 80);
			//
			// editorJoin
			// 
			this.editorJoin.AdvancedList_SelectedIndexChanged = null;
			this.editorJoin.ButtonCells = null;
			this.editorJoin.CellReadOnly = false;
			this.editorJoin.ControlsAddAllowed = false;
			this.editorJoin.ControlsDeleteAllowed = false;
			this.editorJoin.ControlsInsertAllowed = false;
			this.editorJoin.ControlsSpecial1 = "Special 1";
			this.editorJoin.ControlsSpecial2 = "Special 2";
			this.editorJoin.ControlsSpecial3 = "Special 3";
			this.editorJoin.ControlsSpecial4 = "Special 4";
			this.editorJoin.DataSource = null;
			this.editorJoin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editorJoin.EnableReorder = false;
			this.editorJoin.GridAddAllowed = false;
			this.editorJoin.GridDeletellowed = false;
			this.editorJoin.Location = new System.Drawing.Point(0, 0);
			this.editorJoin.Margin = new System.Windows.Forms.Padding(0);
			this.editorJoin.Name = "editorJoin";
			this.editorJoin.NavigatorVisible = true;
			this.editorJoin.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.editorJoin.PerformEvents = true;
			this.editorJoin.RowSortingAllowed = true;
			this.editorJoin.Size = new System.Drawing.Size(712, 341);
			this.editorJoin.TabIndex = 0;
			this.editorJoin.CurrentChanged += new EventHandler(this.editorJoin_CurrentChanged);
			this.editorJoin.ContextMenuClick += new EventHandler<ContextMenuArgs>(this.editorJoin_ContextMenuClick);

			// 
			// TemplateJoinCatalog
			// 
			this.Text = "TemplateJoinCatalog";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(712, 501);
			this.BottomPanelVisible = true;
			this.ButtonCancelVisible = true;
			this.ButtonHelpVisible = true;
			this.ButtonOKVisible = true;
			this.MidPanelVisible = true;
			this.Name = "TemplateJoinCatalog";
			this.TopPanelVisible = true;

			this.midPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private BaseGridEditor editorJoin;
		private void InitializeResources()
		{
			this.SuspendLayout();
			TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Join catalogues...");
			TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Join a specified catalog to another country and language.");
			TopLogo = Resources.DialogIcon48x48("Helper");

			//Add Catalog combobox with catalogs of ...
			List<AdvancedItem> catalogList = new List<AdvancedItem>();
			foreach (CATDIR rec in TORLATIXCommon.Application.Environment.SystemDatabase.CATDIRS((string)null, "T0.CDIR_Key", 0, 0))
			{
				if (this.m_catalogGuid != null && this.m_catalogGuid == rec.CDIR_PK)
				{
					continue;
				}
				
				catalogList.Add(new AdvancedItem(new string[] { rec.CDIR_Key }, rec.CDIR_PK));
			}
			
			//Name and assign column source is in this instant, because is bind to dropdown list
			Catalog.Name = "Catalog";
			Catalog.HeaderText = Translation.Txt(CLASS_NAME, "txtCatalog", "Join Catalog to...");
			Catalog.DataPropertyName = "Catalog";
			Catalog.ValueType = typeof(Guid);
			Catalog.Width = 350;
			Catalog.DataSource = catalogList;
			editorJoin.Grid.Columns.Add(Catalog);

			//Add Country list width Country of ...
			List<AdvancedItem> ctryItems = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource("CTRYTYPE", true);
			Country.Name = "Country";
			Country.HeaderText = Translation.Txt(CLASS_NAME, "txtCountry", "Country");
			Country.DataPropertyName = "Country";
			Country.ValueType = typeof(string);
			Country.Width = 150;

			Country.DataSource = ctryItems;
			Country.ImageList = Resources.TYPE_CTRYTYPE_16x16;
			editorJoin.Grid.Columns.Add(Country);

			List<AdvancedItem> langItems = TORLATIXCommon.Application.Environment.SystemDatabase.CreateTypeSource("LANGTYPE", true);
			Language.Name = "Language";
			Language.HeaderText = Translation.Txt(CLASS_NAME, "txtLanguage", "Language");
			Language.DataPropertyName = "Language";
			Language.ValueType = typeof(string);
			Language.Width = 150;

			Language.DataSource = langItems;
			Language.ImageList = Resources.TYPE_LANGTYPE_16x16;
			editorJoin.Grid.Columns.Add(Language);

			editorJoin.MakeEditor();

			bottomPanel.OKButton.DialogResult = DialogResult.None;
			bottomPanel.OKButton.Enabled = true;

			this.ResumeLayout(false);
		}
	}
}
