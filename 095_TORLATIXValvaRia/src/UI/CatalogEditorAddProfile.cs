/*
 * Shows the profiles of the default catalog database in a grid and, in Delete mode, removes the
 * selected profile together with its dependent rows. ShowDialog stores the mode, builds the grid
 * columns from m_profileXCols and loads the profiles through a "WCCAT" connector built from
 * DefaultCatalogInfo. It then enables either OK or Delete depending on the mode. The delete
 * handler asks for confirmation twice, checks the connection and then deletes list classes,
 * columns and the profile row in three separately committed stages. Both ShowDialog and the delete
 * handler read DefaultCatalogInfo, and Profile reads the grid's current binding item.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using MessageDialogs = TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ValvaRia.SharedResources;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// Dialog zum Hinzufügen oder Löschen von Profilen aus der Standard-Katalogdatenbank.
    /// </summary>
    public class CatalogEditorAddProfile : BaseDialog
    {
        #region Members
        /// <summary>
        /// Key passed to Translation.Txt for every caption lookup in this dialog, together with a
        /// per-text id and an English fallback.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.CatalogEditorAddProfile";
        /// <summary>
        /// Set on the first Dispose call so that unhooking the events and disposing the grid happen
        /// only once.
        /// </summary>
        private bool m_isDisposed = false;

        /// <summary>
        /// Backing field of DefaultCatalogInfo, which stays null until a caller assigns it.
        /// </summary>
        private ConnectionInfo m_defaultCatatalogInfo = null;
        #endregion

        #region UI-Controls

        /// <summary>
        /// Designer component container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// <see cref="AdvancedUltraGrid"/>
		/// </summary>		
		private AdvancedUltraGrid ultraGrid;

		#endregion

		#region Initialize
		/// <summary>
		/// Runs after InitializeComponent in both constructors, because it sets up the base panels'
		/// captions and buttons. The Enabled states set here are only defaults, and ShowDialog
		/// overwrites them by mode.
		/// </summary>
		private void InitializeResources()
		{
			// suspend panels & controls
			base.SuspendLayout();

			// set different control captions
			base.TopTitle = Core.Translation.Txt(CLASS_NAME, "TxtTopTile", "Add Profile", new object[0]);
			base.TopRemarks = Core.Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Add existing profile form default catalog database.", new object[0]);
			base.TopLogo = global::ValvaRia.SharedResources.Resources.DialogIcon48x48("CatalogAddProfile");

			// The S2 button is relabelled and iconed as the Delete button.
			this.bottomPanel.S2Button.Visible = true;
            this.bottomPanel.S2Button.Text = Core.Translation.Txt(CLASS_NAME, "cmdDelete", "Delete", new object[0]);
            this.bottomPanel.S2Button.Image = Resources.ButtonIcon32x32("Delete");
            this.bottomPanel.S2Button.Enabled= true;

            // With DialogResult.OK assigned, a click on OK closes the modal form with OK through
            // standard WinForms button behaviour, even though the OK click override is empty.
            this.bottomPanel.OKButton.DialogResult = DialogResult.OK;
            this.bottomPanel.OKButton.Enabled = true;

            // resume panels & controls
            base.ResumeLayout(false);
		}

		///<summary>
		///Spalten Management für das Profil-Column-Layout
		///</summary>
		private List<CatalogColumn> m_profileXCols = new List<CatalogColumn>()
			{
				new CatalogColumn("PRO_PK"			   , "PrimaryKey"          , 18, ColumnEditStyle.TextLabel, 1, 300,  0 , "=PrimaryKey", 999),
				new CatalogColumn("PRO_CatPro_REF"	   , "CatPro_REF"          , 18, ColumnEditStyle.Text     , 1,   0 , 0 , null, 999),
				new CatalogColumn("PRO_CatDir_REF"	   , "CatDir_REF"          , 18, ColumnEditStyle.Text     , 1,   0 , 0 , null, 999),
				new CatalogColumn("PRO_Format"		   , "Profile Name/Format" , 3, ColumnEditStyle.Combo     , 1, 500, 50 , "<New Profile...>", 999),
				new CatalogColumn("PRO_Description"	   , "Description"         , 2, ColumnEditStyle.Text      , 1, 500, 100, null, 999),
				new CatalogColumn("PRO_ExportType"	   , "Export Type"         , 3, ColumnEditStyle.Text      , 1, -1 , 50 , null, 999),
				new CatalogColumn("PRO_Created"		   , "Created"             , 2, ColumnEditStyle.Combo     , 5, 100,  0 , "=Now", 999),
				new CatalogColumn("PRO_Updated"		   , "Updated"             , 2, ColumnEditStyle.Text      , 5, 100,  0 , "=Now", 999),
				new CatalogColumn("PRO_Scored"		   , "Is Scored?"          , 2, ColumnEditStyle.Text      , 7, 100,  0 , false, 999),
				new CatalogColumn("PRO_SortOrder"	   , "Sort Order"          , 18, ColumnEditStyle.None     , 1, 100,  0 , "=MaxOrder", 999),
				new CatalogColumn("PRO_SysData"		   , "SysData"             , 18, ColumnEditStyle.None     , 1, 100,  0 , "=SysData", 999),
				new CatalogColumn("PRO_Deleted"		   , "Deleted"             , 18, ColumnEditStyle.None     , 1, 100,  0 , null, 999),
				new CatalogColumn("PRO_TimeStamp"	   , "TimeStamp"           , 18, ColumnEditStyle.None     , 1, 100,  0 , "=TimeStamp", 999),
				new CatalogColumn("PRO_Control"		   , "Control"             , 18, ColumnEditStyle.None     , 1, 100,  0 , 0, 999),
			};

		#endregion

		#region ctor.
		/// <summary>
		/// Standard Constructor
		/// </summary>
		public CatalogEditorAddProfile()
        {
            // initiate control layout
            this.InitializeComponent();

            // Load XML layouts for panels & dialog
            InitializeResources();

            // Only this constructor sets Title. The titled overload hands its title to the base
            // constructor instead.
            this.Title = Core.Translation.Txt(CLASS_NAME, "TxtTitle", "Add Profile", new object[0]);
        }

        /// <summary>
        /// Constructor with title.
        /// </summary>
        /// <param name="title"></param>
        public CatalogEditorAddProfile(string title) : base(title)
        {
            // initiate control layout
            InitializeComponent();

            // Load XML layouts for panels & dialog
            InitializeResources();

        }
        #endregion

		

		#region Event-Handlings
		/// <summary>
		/// Standard ShowDialog with <see cref="ShowMode"/>.
		/// </summary>
		/// <param name="showMode"></param>
		/// <param name="presetMode"></param>
		/// <param name="config"></param>
		/// <returns></returns>
		public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            // Mode, preset and config are stored in base fields before any layout work, so later
            // code in the dialog can read them.
            this.m_showMode = showMode;
            this.m_presetMode = presetMode;
            this.m_config = config;
            // config has a default of null, so it is only read when a config is passed.
            config?.GetSetting(base.Name);


			// Use "PRO_" as prefix for columns
			ultraGrid.ColumnPrefixes = new[] { "PRO_" };
			// The grid stays suspended while the prefix, the columns from m_profileXCols and the
			// data source are applied, and it is resumed only after binding.
			ultraGrid.SuspendLayout();
			ultraGrid.MakeSimpleGrid(null);

			// Column - Layout einfügen
			ultraGrid.CreateColumns(m_profileXCols, 0);

			// The connector built from DefaultCatalogInfo is wrapped in a second connector for
			// "WCCAT", and the catalog database is opened over that.
			var catdbs = new CatalogDatabase(new DataConnector(new DataConnector(DefaultCatalogInfo), "WCCAT", true), false);
            // Loads the profiles sorted by T0.PRO_Format, and the result becomes the grid's data
            // source.
            var profiles = catdbs.PROFILES(null, "T0.PRO_Format", 0, 0);
            ultraGrid.DataSource = profiles;
            ultraGrid.ResumeLayout();

			// Delete mode retitles the dialog, enables Delete and disables OK. Every other mode
			// disables Delete and enables OK, so closing with OK is only possible outside Delete
			// mode.
			switch (showMode)
            {
                case ShowMode.Delete:
                    {
                        this.TopTitle = Core.Translation.Txt(CLASS_NAME, "TxtTopTileDelete", "Delete Profile from Server", new object[0]);
                        this.TopRemarks = Core.Translation.Txt(CLASS_NAME, "TxtTopRemarksDelete", "Delete profile from default catalog database.", new object[0]);
                        this.TopLogo = global::ValvaRia.SharedResources.Resources.DialogIcon48x48("Delete");

                        this.bottomPanel.S2Button.Enabled = true;
                        this.bottomPanel.OKButton.Enabled = false;
                    }
                    break;

                default:
                    {
                        this.bottomPanel.S2Button.Enabled = false;
                        this.bottomPanel.OKButton.Enabled = true;
                    }
                    break;
            }

            // Shows the form modally and returns whatever result closed it.
            return base.ShowDialog();
        }
        
        /// <summary>
        /// Empty override: because the base handler is not called, this button does nothing extra
        /// in this dialog.
        /// </summary>
        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }

        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
			// First confirmation, which warns that deletion targets the default catalog directory
			// and not the logged-in one. A No answer ends the handler without changes.
			if (MessageDialogs.VXMessageBox.Show("IMPORTANT: " +
                "The profile source is mapped to the 'default catalog directory' and not to the 'current logged-in' directory.\n" + 
                "If you want to delete profiles from the current directory, it could be necesarry to change the default catalog directory first.\n\n" + 
                "Do You really want to delete this profile?", "Catalog Editor - Delete",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{

				// Second confirmation; only two Yes answers in a row reach the deletion code.
				if (MessageDialogs.VXMessageBox.Show("Really? This action cannot be undone!", 
                    "Catalog Editor - Delete",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					try
					{
                        var defaultCatDB = new DataConnector(DefaultCatalogInfo);
						var catdbs = new CatalogDatabase(new DataConnector(defaultCatDB, "WCCAT", true), false);
						catdbs.Dispose();

						// Tests the default catalog connection before deleting anything. Any
						// result other than Success throws, and the catch below reports the
						// message.
						var defaultCheckState = defaultCatDB.TryConnect(false, 5, true);
						if (defaultCheckState != CheckStateType.Success)
						{
							throw new Exception("Cannot establih a database connection to the catalog!");
                        }

						// The using block disposes catdb when it ends, including on the early
						// returns after a failed commit.
						using (var catdb = new CatalogDatabase(new DataConnector(defaultCatDB, "WCCAT", true), false))
						{
							// Erst [LC] löschen
							var classPRO = Profile;
							// Selects the list classes of the selected profile with a GUID literal
							// built from PRO_PK. They are deleted before the profile row because
							// they reference it through LC_Profile_FK.
							foreach (LC catpro_list in catdb.LISTCLASSES("(T0.LC_Profile_FK = GUID'" + classPRO.PRO_PK.ToString() + "')", null, -1, -1))
							{
								var list = catdb.Cast(catpro_list);
								list.BypassValidation = true; // catpro_list has a Profile_FK relation
								catdb.Delete(list);
							}

							// Each of the three stages commits on its own. A failure here is
							// reported and rolled back, and the later stages are not attempted
							// after it. Rows committed in an earlier stage stay deleted.
							catdb.Commit();
							// Executed is false when the commit did not go through. The state
							// messages are joined with CR/LF and shown before the rollback.
							if (!catdb.CurrentState.Executed)
							{
								MessageDialogs.VXMessageBox.Show(catdb.CurrentState.Dump("\r\n"), "Cannot delete [LC] objects!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								catdb.Rollback();
								return;
							}

							// Nun [COL] löschen
							foreach (COL catpro_col in catdb.COLUMNS("(T0.COL_Profile_FK = GUID'" + classPRO.PRO_PK.ToString() + "')", null, -1, -1))
							{
								var col = catdb.Cast(catpro_col);
								col.BypassValidation = true; // catpro_col has a Profile_FK relation
								catdb.Delete(col);
							}

							catdb.Commit();
							if (!catdb.CurrentState.Executed)
							{
								MessageDialogs.VXMessageBox.Show(catdb.CurrentState.Dump("\r\n"),"Cannot delete [COL] objects!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								catdb.Rollback();
								return;
							}

							// The profile row is looked up by the same PRO_PK and deleted last,
							// once its list classes and columns have been committed away.
							var catpro = catdb.FindCatProByPK(classPRO.PRO_PK);
							catpro.BypassValidation = true; // catpro has a Profile_FK relation
							catdb.Delete(catpro);

							catdb.Commit();
							if (!catdb.CurrentState.Executed)
							{
								MessageDialogs.VXMessageBox.Show(catdb.CurrentState.Dump("\r\n"), "Cannot delete [CATPRO] object!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								catdb.Rollback();
							}
						}


                        
					}
					catch (Exception x)
					{
						// Exceptions from the connection check or any deletion stage end up here.
						// Their message is shown, and the dialog stays open.
						MessageDialogs.VXMessageBox.Show(x.Message, "Cannot delete ValvaRia VX profile", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
            }
        }

        /// <summary>
        /// Empty override; closing with OK comes from the button's DialogResult set in
        /// InitializeResources.
        /// </summary>
        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty override, so the base cancel handling is not invoked from here.
        /// </summary>
        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
        }

        private void ultraGrid_CurrentChanged(object sender, EventArgs e)
        {
            // This shows the current profile's primary key as the tooltip on the Format header. It
            // assumes the current object is a CATPRO; with no current row the tooltip is empty.
            this.ultraGrid.DisplayLayout.Bands[0].Columns["PRO_Format"].Header.ToolTipText = (ultraGrid.Current as ValvaRia.Data.EF.CATPRO)?.PRO_PK.ToString() + "";
        }

        private void ultraGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A double-click closes the dialog with OK only while OK is enabled, so in Delete mode
            // it does nothing.
            if (this.bottomPanel.OKButton.Enabled)
                this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Connection data for the default catalog, which ShowDialog and the delete handler both
        /// turn into DataConnector instances.
        /// </summary>
        public ConnectionInfo DefaultCatalogInfo
        {
            get { return m_defaultCatatalogInfo; }
            set { m_defaultCatatalogInfo = value; }
        }

        /// <summary>
        /// Hard cast of the grid's current binding item: null when there is no current item, and an
        /// InvalidCastException when the item is not a CATPRO.
        /// </summary>
        public ValvaRia.Data.EF.CATPRO Profile
        {
            get
            {
                return ((ValvaRia.Data.EF.CATPRO)ultraGrid.BindingSource.Current);
            }
        }

        #endregion

        #region IDisposable Member
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls return at once, so the grid is not disposed twice.
            if (m_isDisposed)
                return;

            m_isDisposed = true;

            if (disposing)
            {
                // Detaches the two grid handlers that InitializeComponent attached.
                this.ultraGrid.CurrentChanged -= new EventHandler(this.ultraGrid_CurrentChanged);
                this.ultraGrid.DoubleClickRow -= new DoubleClickRowEventHandler(this.ultraGrid_DoubleClickRow);

				ultraGrid.Dispose();
				components?.Dispose();
			}

            // Reached on the first call whether or not disposing is true, so base cleanup always
            // runs once.
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Designer layout: the grid fills the 794x412 mid panel between 80-pixel top and bottom
        /// panels, gets its appearances and scroll settings, and has both event handlers attached.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.ultraGrid = new TORLATIX.ValvaRia.UI.AdvancedUltraGrid();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(794, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.ultraGrid);
            this.midPanel.Size = new System.Drawing.Size(794, 412);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 492);
            this.bottomPanel.Size = new System.Drawing.Size(794, 80);
            // 
            // ultraGrid
            // 
            this.ultraGrid.CatalogDatabase = null;
            this.ultraGrid.ColumnPrefixes = new string[0];
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGrid.DisplayLayout.Appearance = appearance1;
            this.ultraGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ultraGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ultraGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGrid.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ultraGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid.DisplayLayout.Override.CellAppearance = appearance8;
            this.ultraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGrid.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ultraGrid.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ultraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid.DisplayLayout.Override.RowAppearance = appearance11;
            this.ultraGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ultraGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid.Filter = null;
            this.ultraGrid.LayoutProfile = null;
            this.ultraGrid.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid.MetaDatabase = null;
            this.ultraGrid.Name = "ultraGrid";
            this.ultraGrid.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Default;
            this.ultraGrid.Size = new System.Drawing.Size(794, 412);
            this.ultraGrid.Sort = null;
            this.ultraGrid.SystemDatabase = null;
            this.ultraGrid.TabIndex = 0;
            this.ultraGrid.Text = "advancedUltraGrid1";
            this.ultraGrid.UserDatabase = null;
            this.ultraGrid.CurrentChanged += new System.EventHandler(this.ultraGrid_CurrentChanged);
            this.ultraGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGrid_DoubleClickRow);
            // 
            // CatalogEditorAddProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonHelpVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(794, 572);
            this.MidPanelVisible = true;
            this.Name = "CatalogEditorAddProfile";
            this.Text = "CatalogEditorAddProfile";
            this.TopPanelVisible = true;
            this.midPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();
            this.ResumeLayout(false);

        }
	}

}
