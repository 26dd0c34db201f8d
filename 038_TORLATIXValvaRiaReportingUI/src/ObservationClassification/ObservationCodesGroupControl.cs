/*
 * Provides a WinForms control for building named groups of catalog classes for a reporting
 * standard and persisting them through a configuration service. The host must call Initialize
 * before use: it wires the tree view, creates the service, loads the saved groups into a binding
 * list and binds that list to the grid. Picking classes in the tree fills the selection and
 * suggests a name. Create appends a group to the bound list, Save writes the list back, and
 * Discard reloads the last saved state. PrintDetails exposes the check box to callers.
 */
using TORLATIX.ValvaRia.Reporting.Synthesis.CatalogGroups;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Reporting.UI.ObservationClassification
{
	public class ObservationCodesGroupControl : UserControl
	{
		/// <summary>
		/// Used as the context key for every Core.Translation lookup in this control.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.UI.ObservationClassification.ObservationCodesGroupControl";

		/// <summary>
		/// Flag that indicate wether current instance is disposed.
		/// </summary>
		private bool m_isDisposed = false;

		/// <summary>
		/// Standard name (like ISYBAU, WRc).
		/// </summary>
		private string m_standardName;

		/// <summary>
		/// Service that reads and saves the configuration of catalog groups.
		/// </summary>
		private CatalogGroupConfigurationService m_configurationService;

		/// <summary>
		/// Bind list of catalog groups.
		/// </summary>
		private BindingList<CatalogGroup> m_groups;

		/// <summary>
		/// Groups that have been selected in the available catalog element tree view.
		/// </summary>
		private List<CatalogClass> m_catalogGroupSelection;

		/// <summary>
		/// Set only as the last step of Initialize, after the groups are loaded and bound. An early
		/// return in Initialize leaves it false.
		/// </summary>
		private bool m_isInitialized;

		private string m_projectPath;
		private string m_reportsPath;

		private IContainer components;
		private Infragistics.Win.Misc.UltraPanel ultraPanel1;
		private Infragistics.Win.Misc.UltraButton btnCreate;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtGroupName;
		private Infragistics.Win.Misc.UltraLabel lblNewGroup;
		private Infragistics.Win.Misc.UltraPanel ultraPanel2;
		private Infragistics.Win.Misc.UltraLabel lblGroups;
		private Infragistics.Win.UltraWinGrid.UltraGrid gridGroups;
		private Infragistics.Win.Misc.UltraButton btnSave;
		private Infragistics.Win.Misc.UltraButton btnDiscardChanges;
		private ObservationGroupsViewControl groupTree;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkDetails;
		private Infragistics.Win.Misc.UltraLabel lblPrintDetails;

		public ObservationCodesGroupControl()
		{
			InitializeComponent();

			// Skip_translation if 'designTime'
			if (DesignMode ||
				LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}

			InitializeTranslations();
		}

		/*****
		 * General functions 
		 *****/

		#region General functions

		public void Initialize(string standardName, CatalogHelper catalogHelper, string projectPath, string reportsPath)
		{
			// A null helper returns silently and leaves the control uninitialized, while a blank
			// standard name throws.
			if (catalogHelper == null)
				return;

			if (string.IsNullOrWhiteSpace(standardName))
			{
				throw new ArgumentNullException(nameof(standardName));
			}

			m_projectPath = projectPath;
			m_reportsPath = reportsPath;
			m_standardName = standardName;
			groupTree.Initialize(catalogHelper);
			// The service must exist before LoadGroups, which reads through it.
			m_configurationService = new CatalogGroupConfigurationService(m_standardName, m_projectPath, m_reportsPath);
			groupTree.SelectionChanged += new EventHandler<ObservationGroupsViewSelectionChangedArgs>(groupTree_SelectionChanged);

			LoadGroups();
			// The grid shows the list that CreateGroup adds to, so new groups appear without a
			// rebind.
			gridGroups.DataSource = m_groups;

			m_isInitialized = true;
		}

		private void groupTree_SelectionChanged(object sender, ObservationGroupsViewSelectionChangedArgs args)
		{
			// The selection is replaced as a whole. The name box is prefilled with the first
			// selected class, and an empty selection leaves the text as it was.
			m_catalogGroupSelection = args.Selected;

			if (m_catalogGroupSelection.Any())
			{
				txtGroupName.Text = m_catalogGroupSelection.First().Name;
				return;
			}
		}

		public bool IsInitialized
		{
			get { return m_isInitialized; }
		}

		public bool PrintDetails => checkDetails.Checked;
		#endregion

		/*****
		 * Event handlers
		 *****/

		#region Event handlers

		private void btnCreate_Click(object sender, EventArgs e)
		{
			CreateGroup();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			SaveGroups();
		}

		private void gridGroups_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{

			// Every band shows only its Name column. Band 0 holds the groups and band 1 their
			// catalog classes, captioned "Group" and "Catalog element".
			foreach (var item in e.Layout.Bands)
			{
				foreach (var column in item.Columns)
				{
					column.Hidden = true;
				}
				item.Columns["Name"].Hidden = false;
			}
			if (e.Layout.Bands.Count > 0)
			{
				e.Layout.Bands[0].Columns["Name"].Header.Caption = Core.Translation.Txt(CLASS_NAME, "gridGroupsBand1ColumnHeaderName", "Group"); //Gruppe
			}
			if (e.Layout.Bands.Count > 1)
			{
				e.Layout.Bands[1].Columns["Name"].Header.Caption = Core.Translation.Txt(CLASS_NAME, "gridGroupsBand0ColumnHeaderName", "Catalog element"); // Katalogelement
			}
		}

		private void btnDiscardChanges_Click(object sender, EventArgs e)
		{
			// Reloads the groups from the saved configuration and rebinds the grid to the new list.
			LoadGroups();
			// LoadGroups replaces m_groups with a new instance, so the grid must be rebound.
			// Groups added since the last save are dropped.
			gridGroups.DataSource = m_groups;
		}


		#endregion


		/// <summary>
		/// Loads groups from the configuration.
		/// </summary>
		private void LoadGroups()
		{
			var groups = m_configurationService.ReadConfiguration().Groups;
			m_groups = new BindingList<CatalogGroup>(groups);
		}

		/// <summary>
		/// Creates group out the container.
		/// </summary>
		private void CreateGroup()
		{
			// A blank name or an empty or missing selection makes Create do nothing, with no
			// message.
			if (string.IsNullOrWhiteSpace(txtGroupName.Text) || m_catalogGroupSelection == null || m_catalogGroupSelection.Count == 0)
			{
				return;
			}
			// A selected class whose Key already appears in any group blocks creation. For
			// example, with selected keys A and B, and B already in group "G1", the dialog names
			// "G1" and nothing is added.
			var elementCheck = CheckIfGivenCatalogElementAlreadyExistInDefinedGroups(m_catalogGroupSelection);
			//Es gibt bereits eine Gruppe, die das ausgewählte Element enthält. Gruppenname: "{0}"
			//Gruppe kann nicht erstellt werden
			if (elementCheck.Exists)
			{
				Core.UI.MessageDialogs.VXMessageBox.Show(Core.Translation.Txt(CLASS_NAME, "msgElementAlreadyExist", "There is group which already contains selected element. Group name \"{0}\"", elementCheck.GroupName),
					Core.Translation.Txt(CLASS_NAME, "msgElementAlreadyExistLbl", "Group cannot be created"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// The new group holds the same selection list the tree handler last assigned.
			m_groups.Add(new CatalogGroup() { Name = txtGroupName.Text, CatalogClasses = m_catalogGroupSelection });
		}

		private CatalogExistanceWithinGroupConfiguration CheckIfGivenCatalogElementAlreadyExistInDefinedGroups(IEnumerable<CatalogClass> catalogGroupSelection)
		{
			var result = new CatalogExistanceWithinGroupConfiguration() { Exists = false };
			foreach (var catalog in catalogGroupSelection)
			{
				// The first group containing the key is returned, so only one conflicting group is
				// reported even if several match.
				var existGroup = m_groups.FirstOrDefault(x => x.CatalogClasses.Select(y => y.Key).Contains(catalog.Key));
				if (existGroup != null)
					return new CatalogExistanceWithinGroupConfiguration() { Exists = true, GroupName = existGroup.Name };
			}

			return result;
		}

		/// <summary>
		/// Carries the duplicate-check outcome. GroupName is set only when Exists is true.
		/// </summary>
		private class CatalogExistanceWithinGroupConfiguration
		{
			public bool Exists { get; set; }
			public string GroupName { get; set; }
		}

		/// <summary>
		/// Saves catalog groups to the configuration
		/// </summary>
		private void SaveGroups()
		{
			// Saves a snapshot of the current bound list, which becomes the state that Discard
			// later reloads.
			m_configurationService.SaveConfiguration(new CatalogGroupConfiguration() { Groups = m_groups.ToList() });
		}

		private void InitializeTranslations()
		{
			// One ToolTip instance serves all three buttons.
			var tooltip = new ToolTip();
			lblNewGroup.Text = Core.Translation.Txt(CLASS_NAME, "lblNewGroup", "Create new group");
			btnCreate.Text = Core.Translation.Txt(CLASS_NAME, "btnCreate", "Create");
			tooltip.SetToolTip(btnCreate, Core.Translation.Tip(CLASS_NAME, "btnCreateToolTip", "Creates new group for Synthesis Report."));
			lblGroups.Text = Core.Translation.Txt(CLASS_NAME, "lblGroups", "Groups");
			btnSave.Text = Core.Translation.Txt(CLASS_NAME, "btnSave", "Save changes");
			tooltip.SetToolTip(btnSave, Core.Translation.Txt(CLASS_NAME, "btnSaveToolTip", "Save configuration of groups"));
			btnDiscardChanges.Text = Core.Translation.Txt(CLASS_NAME, "btnDiscard", "Discard changes");
			tooltip.SetToolTip(btnDiscardChanges, Core.Translation.Txt(CLASS_NAME, "btnDiscardToolTip", "Discard current changes made in group configuratrin"));
			lblPrintDetails.Text = Core.Translation.Txt(CLASS_NAME, "lblPrintDetails", "Print details");

		}

		protected override void Dispose(bool disposing)
		{
			// Repeated Dispose calls return at once. Handlers are detached before the grid and
			// tree are disposed.
			if (m_isDisposed)
				return;

			m_isDisposed = true;

			if (disposing)
			{
				btnCreate.Click -= btnCreate_Click;
				btnDiscardChanges.Click -= btnDiscardChanges_Click;
				btnSave.Click -= btnSave_Click;
				gridGroups.InitializeLayout -= gridGroups_InitializeLayout;
				groupTree.SelectionChanged -= groupTree_SelectionChanged;
				gridGroups.Dispose();
				groupTree.Dispose();
				components?.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the tree on the left and the new-group panel at the top right. Below that panel
		/// sits the print-details check box, checked by default, and below that the groups grid
		/// with Save and Discard at the bottom right.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance panelAppearance = new Infragistics.Win.Appearance();
			this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
			this.btnCreate = new Infragistics.Win.Misc.UltraButton();
			this.txtGroupName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblNewGroup = new Infragistics.Win.Misc.UltraLabel();
			this.ultraPanel2 = new Infragistics.Win.Misc.UltraPanel();
			this.btnDiscardChanges = new Infragistics.Win.Misc.UltraButton();
			this.btnSave = new Infragistics.Win.Misc.UltraButton();
			this.gridGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.lblGroups = new Infragistics.Win.Misc.UltraLabel();
			this.checkDetails = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.lblPrintDetails = new Infragistics.Win.Misc.UltraLabel();
			this.groupTree = new ObservationGroupsViewControl();
			this.ultraPanel1.ClientArea.SuspendLayout();
			this.ultraPanel1.SuspendLayout();
			((ISupportInitialize)(this.txtGroupName)).BeginInit();
			this.ultraPanel2.ClientArea.SuspendLayout();
			this.ultraPanel2.SuspendLayout();
			((ISupportInitialize)(this.gridGroups)).BeginInit();
			((ISupportInitialize)(this.checkDetails)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraPanel1
			// 
			this.ultraPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			panelAppearance.BackColor = Color.Gainsboro;
			this.ultraPanel1.Appearance = panelAppearance;
			this.ultraPanel1.ClientArea.Controls.Add(this.btnCreate);
			this.ultraPanel1.ClientArea.Controls.Add(this.txtGroupName);
			this.ultraPanel1.ClientArea.Controls.Add(this.lblNewGroup);
			this.ultraPanel1.Location = new Point(417, 4);
			this.ultraPanel1.Name = "ultraPanel1";
			this.ultraPanel1.Size = new Size(304, 105);
			this.ultraPanel1.TabIndex = 1;
			// 
			// btnCreate
			// 
			this.btnCreate.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnCreate.Location = new Point(29, 77);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new Size(116, 25);
			this.btnCreate.TabIndex = 2;
			this.btnCreate.Text = "Create";
			this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
			// 
			// txtGroupName
			// 
			this.txtGroupName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.txtGroupName.Location = new Point(29, 45);
			this.txtGroupName.Name = "txtGroupName";
			this.txtGroupName.Size = new Size(261, 24);
			this.txtGroupName.TabIndex = 1;
			// 
			// lblNewGroup
			// 
			this.lblNewGroup.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblNewGroup.Location = new Point(19, 4);
			this.lblNewGroup.Name = "lblNewGroup";
			this.lblNewGroup.Size = new Size(271, 37);
			this.lblNewGroup.TabIndex = 0;
			this.lblNewGroup.Text = "Create a new group";
			// 
			// ultraPanel2
			// 
			this.ultraPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.ultraPanel2.ClientArea.Controls.Add(this.btnDiscardChanges);
			this.ultraPanel2.ClientArea.Controls.Add(this.btnSave);
			this.ultraPanel2.ClientArea.Controls.Add(this.gridGroups);
			this.ultraPanel2.ClientArea.Controls.Add(this.lblGroups);
			this.ultraPanel2.Location = new Point(417, 149);
			this.ultraPanel2.Name = "ultraPanel2";
			this.ultraPanel2.Size = new Size(307, 324);
			this.ultraPanel2.TabIndex = 2;
			// 
			// btnDiscardChanges
			// 
			this.btnDiscardChanges.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnDiscardChanges.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnDiscardChanges.Location = new Point(158, 275);
			this.btnDiscardChanges.Name = "btnDiscardChanges";
			this.btnDiscardChanges.Size = new Size(146, 46);
			this.btnDiscardChanges.TabIndex = 4;
			this.btnDiscardChanges.Text = "Discard changes";
			this.btnDiscardChanges.Click += new EventHandler(this.btnDiscardChanges_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnSave.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btnSave.Location = new Point(3, 275);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(149, 46);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "Save changes";
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			// 
			// gridGroups
			// 
			this.gridGroups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridGroups.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.gridGroups.Location = new Point(3, 41);
			this.gridGroups.Name = "gridGroups";
			this.gridGroups.Size = new Size(301, 229);
			this.gridGroups.TabIndex = 1;
			this.gridGroups.Text = "ultraGrid1";
			this.gridGroups.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridGroups_InitializeLayout);
			// 
			// lblGroups
			// 
			this.lblGroups.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblGroups.Location = new Point(18, 12);
			this.lblGroups.Name = "lblGroups";
			this.lblGroups.Size = new Size(100, 23);
			this.lblGroups.TabIndex = 0;
			this.lblGroups.Text = "Groups";
			// 
			// checkDetails
			// 
			this.checkDetails.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.checkDetails.Checked = true;
			this.checkDetails.CheckState = CheckState.Checked;
			this.checkDetails.Location = new Point(446, 115);
			this.checkDetails.Name = "checkDetails";
			this.checkDetails.Size = new Size(21, 27);
			this.checkDetails.TabIndex = 4;
			// 
			// lblPrintDetails
			// 
			this.lblPrintDetails.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.lblPrintDetails.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblPrintDetails.Location = new Point(473, 119);
			this.lblPrintDetails.Name = "lblPrintDetails";
			this.lblPrintDetails.Size = new Size(248, 23);
			this.lblPrintDetails.TabIndex = 5;
			this.lblPrintDetails.Text = "Print details";
			// 
			// groupTree
			// 
			this.groupTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.groupTree.Location = new Point(4, 4);
			this.groupTree.Name = "groupTree";
			this.groupTree.Size = new Size(407, 469);
			this.groupTree.TabIndex = 3;
			// 
			// ObservationCodesGroupControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.lblPrintDetails);
			this.Controls.Add(this.checkDetails);
			this.Controls.Add(this.groupTree);
			this.Controls.Add(this.ultraPanel2);
			this.Controls.Add(this.ultraPanel1);
			this.Name = "ObservationCodesGroupControl";
			this.Size = new Size(728, 480);
			this.ultraPanel1.ClientArea.ResumeLayout(false);
			this.ultraPanel1.ClientArea.PerformLayout();
			this.ultraPanel1.ResumeLayout(false);
			((ISupportInitialize)(this.txtGroupName)).EndInit();
			this.ultraPanel2.ClientArea.ResumeLayout(false);
			this.ultraPanel2.ResumeLayout(false);
			((ISupportInitialize)(this.gridGroups)).EndInit();
			((ISupportInitialize)(this.checkDetails)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
