/*
 * Main window for browsing an index (meta) database. It opens the database, loads its METAIDX rows
 * into a grid and lets the user filter them with tabbed panels of combo inputs, a full-text box
 * and saved filter files. Rows load either in one query bound to a list, or in batches behind a
 * virtual data source that fetches more as the grid asks for cells. Menu handlers create, reload,
 * re-index, delete or copy the index and print reports, and each toolbar button forwards to its
 * menu twin. A message-queue client, pumped by timerMQ, receives project events that can re-index
 * one project, and sends an "open" command when a row button is clicked. Switching databases
 * always means CloseIndexDatabase, which nulls m_indexInfo, followed by OpenIndexDatabase.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.MetaDB
{
    using global::TORLATIX.Core;
    using global::TORLATIX.Core.UI;
    using global::TORLATIX.Data.UI;
    using global::TORLATIX.ValvaRia;
    using global::TORLATIX.ValvaRia.Business;
    using global::TORLATIX.ValvaRia.CONTENT_EDITORS;
    using global::TORLATIX.ValvaRia.Database;
    using global::TORLATIX.ValvaRia.UI;
    using global::TORLATIX.App.ValvaRia.VX;
    using global::Infragistics.Win;
    using global::Infragistics.Win.UltraWinDataSource;
    using global::Infragistics.Win.UltraWinGrid;
	using TORLATIX.App.ValvaRia.MetaDB.Helpers;
	using TORLATIX.Data;
    using AutoCompleteMode = System.Windows.Forms.AutoCompleteMode;
	
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MetaDBMainForm : Form
	{
		#region Constants...

		/// <summary>
		/// Scope string passed as the first argument of every Translation call in this form.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.MetaDB.MetaDBMainForm";

		private const string EDITOR_NAME = "Meta-DB (Indexer)";
		
		/// <summary>
		/// Key of the first grid column, built in CreateIndexColumns. CreateFilterPanel skips it,
		/// and CellDataRequested serves it from the row's MI_Button property rather than through
		/// MetaIndex.
		/// </summary>
		private const string BUTTON_NAME = "MI_Button";

		private const int MQ_PORT = 4242;

		#endregion

		#region Variables...

		/// <summary>
		/// Created in the constructor, then disposed and set to null in FormClosing; every user
		/// checks it for null for that reason.
		/// </summary>
		private TORLATIX.ValvaRia.MQ.WCMQ 
			m_wcmq = null;

		/// <summary>
		/// Connection of the open index database. CloseIndexDatabase sets it to null, so any code
		/// that wants to reopen the same database must copy it before closing.
		/// </summary>
		private ConnectionInfo 
			m_indexInfo = null;
		private DataConnector 
			m_indexConnector = null;
		/// <summary>
		/// Wraps the "WCMETA" child connector. It stays null when the connection fails, which is
		/// the state every handler meets when no database is open.
		/// </summary>
		private MetaDatabase 
			m_indexDatabase = null;
		
		/// <summary>
		/// Column catalogue rebuilt by CreateIndexColumns: the button column, then the meta columns
		/// in sort order, then hidden schema-only columns. Filter panels, full-text search and the
		/// typed criteria in ApplyFilter all take types and visibility from it.
		/// </summary>
		private List<CatalogColumn> 
			m_indexCols = new List<CatalogColumn>();
		/// <summary>
		/// Rows loaded so far, in query order. LoadData only appends, so each new query clears it
		/// first. In on-demand mode a grid row index is also an index into this list.
		/// </summary>
		private List<METAIDX> 
			m_listIndex = new List<METAIDX>();
		/// <summary>
		/// Holds only the result of the latest LoadData call, which in on-demand mode is the newest
		/// batch. CreateFilterDataSource draws its values from here.
		/// </summary>
		private METAIDX[] 
			m_allIndexes = null;

		/// <summary>
		/// Criteria of the current on-demand query. CellDataRequested passes them to later batch
		/// loads so those continue the same filtered result.
		/// </summary>
		private string
            m_currentFilterCriteria = null;
		
		/// <summary>
		/// 1 makes ToShortDate emit yyyy-MM-dd; 2 adds HH:mm:ss.
		/// </summary>
		private int 
			m_dateTimeFormat = 1;
		
		/// <summary>
		/// Batch size for on-demand loading. InitializeSettings replaces the default of 1000 only
		/// with a configured value that converts to a positive int.
		/// </summary>
		private int 
			m_loadAtOnceItems = 1000;
		
		private bool 
			m_allowDateTimeFilter = false;
		private bool 
			m_autoObjectKey = true;
		private bool 
			m_autoMETAKey = true;
		private bool 
			m_loadOnDemand = false;
		
		/// <summary>
		/// 1 gives plain combos. 2 fills each combo from CreateFilterDataSource when its panel is
		/// built. 3 fills a combo on drop-down through LoadComboOnDemand.
		/// </summary>
		private int 
			m_filterCombos = 3;
		
		/// <summary>
		/// In on-demand mode this is the start row of the newest batch, and m_indexTake is the
		/// batch size. LoadImmediately sets skip 0 and take to the total. LoadComboOnDemand uses
		/// skip plus take as the limit of rows to scan.
		/// </summary>
		private int 
			m_indexSkip = 0;
		private int 
			m_indexTake = 0;
		/// <summary>
		/// Unfiltered row count taken when the database opens. labelInfo shows the loaded count
		/// against it, even after a filter has narrowed the list.
		/// </summary>
		private int 
			m_numberOfItems = 0;
		
		/// <summary>
		/// Captions given to the two auto-created key columns. AutoCreate settings replace them
		/// only with non-empty text.
		/// </summary>
		private string 
			m_autoObjectKeyCaption = "<Caption>";
		private string 
			m_autoMETAKeyCaption = "<Caption>";
		
		private string 
			m_textFilter = "Filter";
		private string 
			m_textNew = "New";
		/// <summary>
		/// Executable path and start mode read from ValvaRiaVXLoad. Mode 0 never starts it, 1
		/// starts it at form load and on every row-button click, and 2 starts it only on clicks.
		/// </summary>
		private string 
			m_valvaRiaVXExecutable = null;
		private int 
			m_valvaRiaVXLoad = 0;
		
		/// <summary>
		/// Static, so it is shared by every instance of the form. It is true while an UPDATE_METADB
		/// message is being handled, and Subscribe_Handler skips further such messages until it
		/// clears.
		/// </summary>
		private static bool 
			m_onReIndexing = false;

		/// <summary>
		/// Write-only switch that shows or hides both report-design menu items; the constructor
		/// starts them hidden.
		/// </summary>
		public bool EnableReportDesign
		{
			set => SetDesingReportButtonsVisibility(value);
		}

		/// <summary>
		/// Sets Visible on both design items together so they never differ.
		/// </summary>
		private void SetDesingReportButtonsVisibility(bool visible)
		{
			this.menuItemToolsDesignOperatorSummaryReport.Visible = visible;
			this.menuItemToolsDesignReport.Visible = visible;
		}
		#endregion

		/// <summary>
		/// InitializeComponent must run first because InitializeSettings sets Enabled on menu and
		/// toolbar items. The translated texts then overwrite the designer texts, and each toolbar
		/// button copies its menu item's text so the two always read the same.
		/// </summary>
		public MetaDBMainForm()
		{
			InitializeComponent();
			// Uses the icon associated with the running executable as the window icon.
			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
			
			InitializeSettings(); // load settings from configuration

            this.Text = this.Text = EDITOR_NAME + ", " + Translation.Txt(CLASS_NAME, "TxtVersion1", "Version") + " 1.0.0.6";

            this.menuItemFile.Text = Translation.Txt(CLASS_NAME, "menuItemFile","File") ;
            this.menuItemFileNew.Text = Translation.Txt(CLASS_NAME, "menuItemFileNew","New index database..." );
            this.toolStripNew.Text = this.menuItemFileNew.Text;
            this.menuItemFileOpen.Text = Translation.Txt(CLASS_NAME, "menuItemFileOpen","Open index database..." );
            this.toolStripOpen.Text = this.menuItemFileOpen.Text;
            this.menuItemFileRefresh.Text = Translation.Txt(CLASS_NAME, "menuItemFileRefresh","Reload index database");
            this.toolStripRefresh.Text = this.menuItemFileRefresh.Text;
            this.menuItemFileSetDefault.Text = Translation.Txt(CLASS_NAME, "menuItemFileSetDefault","Set current database as default");
            this.toolStripSetDefault.Text = this.menuItemFileSetDefault.Text;
            this.menuItemFileProperties.Text = Translation.Txt(CLASS_NAME, "menuItemFileProperties","Program properties...");
            this.toolStripProperties.Text = this.menuItemFileProperties.Text;
            this.menuItemFileExit.Text = Translation.Txt(CLASS_NAME, "menuItemFileExit","Exit program");
            this.toolStripExit.Text = this.menuItemFileExit.Text;
            this.menuItemEdit.Text = Translation.Txt(CLASS_NAME, "menuItemEdit","Edit");
            this.menuItemEditIndexEditor.Text = Translation.Txt(CLASS_NAME, "menuItemEditIndexEditor","Index editor...");
            this.toolStripIndexEditor.Text = this.menuItemEditIndexEditor.Text;
            this.menuItemEditDeleteIndex.Text = Translation.Txt(CLASS_NAME, "menuItemEditDeleteIndex","Delete index");
            this.toolStripDeleteIndex.Text = this.menuItemEditDeleteIndex.Text;
            this.menuItemView.Text = Translation.Txt(CLASS_NAME, "menuItemView","View");
            this.menuItemTools.Text = Translation.Txt(CLASS_NAME, "menuItemTools","Tools");
            this.menuItemToolsCreateFromDB.Text = Translation.Txt(CLASS_NAME, "menuItemToolsFromDB","Create index from database...");
            this.toolStripCreateFromDB.Text = this.menuItemToolsCreateFromDB.Text;
            this.menuItemToolsCreateFromDirectory.Text = Translation.Txt(CLASS_NAME, "menuItemToolsFromDir", "Create index from system directory...");
            this.toolStripCreateFromDirectory.Text = this.menuItemToolsCreateFromDirectory.Text;
            this.menuItemToolsCreateFromServer.Text = Translation.Txt(CLASS_NAME, "menuItemToolsFromServer","Create index from server...");
            this.toolStripCreateFromServer.Text = this.menuItemToolsCreateFromServer.Text;
            this.menuItemToolsCreateFromFolder.Text = Translation.Txt(CLASS_NAME, "menuItemToolsFromFolder","Create index from folder...");
            this.toolStripCreateFromFolder.Text = this.menuItemToolsCreateFromFolder.Text;
            this.menuItemHelp.Text = Translation.Txt(CLASS_NAME, "menuItemHelp","Help");
            this.menuItemHelpAbout.Text = Translation.Txt(CLASS_NAME, "menuItemHelpAbount","About...");
			
			// Kept in fields because tabFilter_SelectedIndexChanged names later tabs "Filter N"
			// and creates "New..." placeholders with these texts.
			this.m_textFilter = Translation.Txt(CLASS_NAME, "TxtFilter","Filter");
			this.tabPage1.Text = this.m_textFilter + " 1";
            this.tabPage2.Text = this.m_textNew = Translation.Txt(CLASS_NAME, "TxtNew","New") +"...";

            this.labelSavedFilters.Text = Translation.Txt(CLASS_NAME, "TxtSavedFilters", "Saved filters...");
            this.buttonApply.Text = Translation.Txt(CLASS_NAME, "buttonApply","Apply");
            this.buttonClear.Text = Translation.Txt(CLASS_NAME, "buttonClear","Clear");
            this.buttonLoad.Text = Translation.Txt(CLASS_NAME, "buttonLoad","Load");
            this.buttonSave.Text = Translation.Txt(CLASS_NAME, "buttonSave","Save") + "...";
            this.buttonDelete.Text = Translation.Txt(CLASS_NAME, "buttonDelete","Delete");

            this.labelFullTextSearch.Text = Translation.Txt(CLASS_NAME, "TxtFullTextSearch", "Full-Text search:");
            this.buttonGo.Text = Translation.Txt(CLASS_NAME, "buttonGo","Go");

            this.menuItemToolsPrintReport.Text = Translation.Txt(CLASS_NAME, "menuItemToolsPrintReport", "Print report");
            this.menuItemToolsDesignReport.Text = Translation.Txt(CLASS_NAME, "menuItemToolsDesignReport", "Design report");
            this.menuItemToolsDesignReport.Visible = false;
            
			this.menuItemToolsPrintOperatorSummaryReport.Text = Translation.Txt(CLASS_NAME, "menuItemToolsPrintOperatorSummaryReport","Print Operator Summary Report");
			this.menuItemToolsDesignOperatorSummaryReport.Text = Translation.Txt(CLASS_NAME, "menuItemToolsDesignOperatorSummaryReport", "Desing Operator Summary Report");
			this.menuItemToolsDesignOperatorSummaryReport.Visible = false;
			
			// initialize grid...
			this.ultraGridIndex.ColumnPrefixes = new string[] { "MI_" };
			// The "MI_" prefix is set before MakeSimpleGrid and matches the MI_ naming of every
			// index column used in this form.
			this.ultraGridIndex.MakeSimpleGrid();
			
			// initializes MQ-Communication 
			this.m_wcmq = new TORLATIX.ValvaRia.MQ.WCMQ(ProjectIDReceiptAction, TORLATIX.Core.Core.CommandLine.MQPort);		
		}
		
		/// <summary>
		/// Callback handed to the WCMQ constructor. It subscribes to the four project topics with
		/// an empty Guid as project key, and only then installs Subscribe_Handler to dispatch them.
		/// </summary>
		public void ProjectIDReceiptAction()
		{
			if (this.m_wcmq != null)
			{
				this.m_wcmq.Subscribe_ProjectPK(Guid.Empty.ToString(), "project", "open");
				this.m_wcmq.Subscribe_ProjectPK(Guid.Empty.ToString(), "project", "close");
                this.m_wcmq.Subscribe_ProjectPK(Guid.Empty.ToString(), "project", "section_changed");
                this.m_wcmq.Subscribe_ProjectPK(Guid.Empty.ToString(), "project", "update_metadb");
                this.m_wcmq.SetSubscribe_Handler(Subscribe_Handler);
			}
		}
		
		/// <summary>
		/// Dispatches on path segments: pathParts[1] must be PROJECT, and pathParts[2], compared
		/// after ToUpper, picks the action. Paths with fewer than three parts are ignored. Every
		/// exception is swallowed here so a bad message never escapes the handler.
		/// </summary>
		private void Subscribe_Handler(string[] pathParts, TORLATIX.ValvaRia.MQ.MQMessage mqMessage)
		{
			try
			{
				if ((pathParts != null) && (pathParts.Length > 2))
				{
					if ((pathParts[1].ToUpper() == "PROJECT")) 
					{
						if (pathParts[2].ToUpper() == "OPEN")
						{
                            InfoPopup infoOpen = new InfoPopup(Translation.Msg(CLASS_NAME, "MsgProjectOpened", "Project opened!"));
                            infoOpen.SetLocation(new System.Drawing.Point(this.ultraGridIndex.Width / 2, this.ultraGridIndex.Height / 2));
                            infoOpen.Show(false);
                        }
                        else if (pathParts[2].ToUpper() == "CLOSE")
                        {
						}
						else if (pathParts[2].ToUpper() == "SECTION_CHANGED")
						{
						    // One of two ways to re-enable the grid after
						    // ultraGridIndex_ClickCellButton disabled it; the other is timerLock
						    // firing after 5000 ms. Stopping the timer here keeps it from firing
						    // later.
						    timerLock.Enabled = false;
						    this.ultraGridIndex.Enabled = true;
						    
							InfoPopup infoSelect = new InfoPopup(Translation.Msg(CLASS_NAME, "MsgSectionSelected","Section selected!"));
                            infoSelect.SetLocation(new System.Drawing.Point(this.ultraGridIndex.Width / 2, this.ultraGridIndex.Height / 2));
                            infoSelect.Show(false);
						}
                        else if (pathParts[2].ToUpper() == "UPDATE_METADB" && ConnectionInfo.IsValid(this.m_indexInfo) && m_onReIndexing == false)
                        {
                            m_onReIndexing = true;
                            // The second frame carries the payload. Its bytes are decoded with the
                            // system default encoding, and GetID extracts the project key from
                            // that text.
                            TORLATIX.ValvaRia.MQ.MQFrame frame = mqMessage.frames[1];
                            Guid projPK = TORLATIX.ValvaRia.MQ.XMLMessage.GetID(System.Text.Encoding.Default.GetString(frame.data));
                            UpdateMetaDbIndex(projPK);
                            m_onReIndexing = false;
                        }
						
					}
				}
			}
			catch {}
		}
		
		/// <summary>
		/// Re-indexes one project directory found by its key. It disables the grid, runs
		/// ReIndexSpecified with progress routed to the status bar, reloads, and announces the
		/// result through ConfirmUpdate. A key that gives no valid directory does nothing. On an
		/// exception the cursor and grid are restored and no notice is sent.
		/// </summary>
		private void UpdateMetaDbIndex(Guid projPK)
		{
			TORLATIX.ValvaRia.Business.ProjectDir projDir = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByPK(projPK);
			if (TORLATIX.ValvaRia.Business.ProjectDir.IsValid(projDir))
			{
				try
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					
					// message...	
                    InfoPopup infoUpdate = new InfoPopup(Translation.Msg(CLASS_NAME, "MsgProjectReIndex", "Re-indexing project!"));
                    infoUpdate.SetLocation(new System.Drawing.Point(this.ultraGridIndex.Width / 2, this.ultraGridIndex.Height / 2));
                    infoUpdate.Show(false);
                    this.ultraGridIndex.Enabled = false;

                    // reindex...
                    MetaDBIndexer indexer = new MetaDBIndexer(this.m_indexDatabase);
					// The handler is attached only for this run and removed right after, so the
					// indexer does not keep a reference to the form.
					indexer.MessageHandler += ShowMessage;
					indexer.ReIndexSpecified(projDir);		
					indexer.MessageHandler -= ShowMessage;
					
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					
					// reload...
					this.ReloadIndexDatabase();
					// menuItemEditIndexEditor_Click checks this flag to decide whether it still
					// needs its own reload.
					this.m_doReload = false; // avoid reload by standard procedure!
							
					// message...	
                    this.ultraGridIndex.Enabled = true;
                    InfoPopup i = new InfoPopup(Translation.Msg(CLASS_NAME, "MsgProjectUpdate", "Project updated!"));
                    i.SetLocation(new System.Drawing.Point(this.ultraGridIndex.Width / 2, this.ultraGridIndex.Height / 2));
                    i.Show(false);
					
					// confirm...
					ConfirmUpdate(projDir);
				}
				catch {System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; this.ultraGridIndex.Enabled = true;}
			}
		}
		
		/// <summary>
		/// Serialises a MetaDBCommand to XML and sends it with "MetaDB" as the second argument and
		/// an empty Guid as project key. ProjectDirPK and ProjectPK both get the directory's
		/// primary key.
		/// </summary>
		private void ConfirmUpdate(TORLATIX.ValvaRia.Business.ProjectDir projDir)
		{
			if (this.m_wcmq != null)
			{
                string cString = CoreLib.ObjectToXml(new TORLATIX.App.ValvaRia.VX.MetaDBInteraction.MetaDBCommand()
                {
                    Command = "metadb_updated",
                    ProjectDirPK = projDir.PrimaryKey,
                    ProjectPK = projDir.PrimaryKey,
                    DatabaseKey = projDir.Data.PDIR_Database,
                    ServerOrPath = projDir.Data.PDIR_ServerOrPath
                });
                this.m_wcmq.SendRequest_ProjectPK(Guid.Empty.ToString(), "MetaDB", null, cString);
			}
		}
		
		/// <summary>
		/// Pumps the message-queue client on the UI thread. Shown enables this timer and
		/// FormClosing disables it. Exceptions are swallowed so one failed tick does not stop the
		/// pump.
		/// </summary>
		private void timerMQ_Tick(object sender, System.EventArgs e)
		{
			try 
			{
				if (this.m_wcmq != null)
				{
					this.m_wcmq.Tick();
				}
			}
			catch {}
		}
		
        /// <summary>
        /// Starts the configured executable at load only in mode 1 and only with a non-empty path.
        /// Mode 2 waits for a row-button click.
        /// </summary>
        private void MetaDBMainForm_Load(object sender, System.EventArgs e)
        {
            if (m_valvaRiaVXLoad == 1 && m_valvaRiaVXExecutable != null && m_valvaRiaVXExecutable != "")
			{
                MetaDBInteraction.StartValvaRiaVX(m_valvaRiaVXExecutable);
            }
        }
		
		/// <summary>
		/// Runs once the window is visible. The MetaFilters folder is created before
		/// ListSavedFilters enumerates it, which would fail on a missing folder. The database
		/// stored under "DefaultMetaDB" is then opened, the queue pump started, and each project
		/// reported by ShouldUpdateMetaDB re-indexed in turn.
		/// </summary>
		private void MetaDBMainForm_Shown(object sender, System.EventArgs e)
		{
			// create filters...
			CoreLib.CreateDirectory(Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "MetaFilters"), true);
			
			// open cmpdb and meta database...
			this.CloseIndexDatabase();
			this.m_indexInfo = TORLATIX.Data.UI.LoginProperties.LoadFromConfig(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration, "DefaultMetaDB");
			this.OpenIndexDatabase(false);
			
			this.ListSavedFilters();

			// additionally start timer...
			this.timerMQ.Enabled = true;

			//Check if metaDB needs to be updated
            Guid[] retVal;
            if (MetaDBInteraction.ShouldUpdateMetaDB(out retVal))
            {
                retVal.ForEach(i => UpdateMetaDbIndex(i));
            }
		}

        /// <summary>
        /// The timers stop before the client is disposed, so no Tick runs against a disposed
        /// client. The database connection is closed last.
        /// </summary>
        private void MetaDBMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.timerMQ.Enabled = false;
            this.timerLock.Enabled = false;
            if (this.m_wcmq != null) this.m_wcmq.Dispose();
            this.m_wcmq = null;
            
            this.CloseIndexDatabase();
        }

        /// <summary>
        /// Each setting is an array of positional values, and a later position overrides an earlier
        /// one. For example, FilterCombos = [true, true, false] sets mode 1, then mode 2, and ends
        /// at 2. Each field except the two captions and the executable path is reset to its default
        /// before it is read, so a reread from the Properties dialog starts clean. With no
        /// configuration the field initialisers stay in force.
        /// </summary>
        private void InitializeSettings()
        {
            if (TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration != null)
            {
                object[] keys = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.Get("[MetaDBEditor]", "DateTimeFilter", null, true, true, false, false);
				if (keys.Length > 0 && CoreLib.ToBool(keys[0]))
				{
					m_allowDateTimeFilter = true; // admit date/time filter
				}
                else m_allowDateTimeFilter = false; // no date/time filter
                // keys[2] set to true wins over keys[1], so [x, true, true] ends with format 2.
                m_dateTimeFormat = 1; // default (e.g. "yyyy-MM-dd")
                if ((keys.Length > 1) && CoreLib.ToBool(keys[1])) m_dateTimeFormat = 1; // ISO
                if ((keys.Length > 2) && CoreLib.ToBool(keys[2])) m_dateTimeFormat = 2; // Date/Time
				
				keys = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.Get("[MetaDBEditor]", "FilterCombos", null, true, true, false, false);
				m_filterCombos = 3; // default as a strip control in advanced datagrid
				if ((keys.Length > 0) && CoreLib.ToBool(keys[0])) m_filterCombos = 1; // as standard combos-boxes
				if ((keys.Length > 1) && CoreLib.ToBool(keys[1])) m_filterCombos = 2; // as clever combo-boxes (slow down)
				if ((keys.Length > 2) && CoreLib.ToBool(keys[2])) m_filterCombos = 3; // as load on demand combo-boxes
                
				// Position 0 is not read. Position 1 turns on on-demand loading. Position 2 is the
				// batch size, used only when it converts to a positive int; [x, true, "500"] loads
				// batches of 500.
				keys = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.Get("[MetaDBEditor]", "LoadStrategy", null, true, true, false, false);
				m_loadOnDemand = false; // load immediately (may be slow) ...
				if ((keys.Length > 1) && CoreLib.ToBool(keys[1])) m_loadOnDemand = true; // or on demand
				m_loadAtOnceItems = 1000; // load index portions at once
				if ((keys.Length > 2) && CoreLib.ToInt(keys[2]) > 0) m_loadAtOnceItems = CoreLib.ToInt(keys[2]);
                
				keys = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.Get("[MetaDBEditor]", "AllowSystemDirectory", null, true, true, false, false);
				// The directory tool is disabled unless AllowSystemDirectory[0] is true, and both
				// the menu item and the toolbar button follow that setting.
				this.toolStripCreateFromDirectory.Enabled = this.menuItemToolsCreateFromDirectory.Enabled = false;
				if ((keys.Length > 0) && CoreLib.ToBool(keys[0])) this.toolStripCreateFromDirectory.Enabled = this.menuItemToolsCreateFromDirectory.Enabled = true;
				
                // Positions 0 and 2 can only switch off auto-creation, and only when present and
                // false. Positions 1 and 3 replace the captions only when they are non-empty.
                keys = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.Get("[MetaDBEditor]", "AutoCreate", null, true, true, false, false);
				this.m_autoObjectKey = this.m_autoMETAKey = true;
				if ((keys.Length > 0) && !CoreLib.ToBool(keys[0])) this.m_autoObjectKey = false;
				if ((keys.Length > 1) && !string.IsNullOrEmpty(keys[1]?.ToString() ?? "")) this.m_autoObjectKeyCaption = keys[1]?.ToString() ?? "";
				if ((keys.Length > 2) && !CoreLib.ToBool(keys[2])) this.m_autoMETAKey = false;
				if ((keys.Length > 3) && !string.IsNullOrEmpty(keys[3]?.ToString() ?? "")) this.m_autoMETAKeyCaption = keys[3]?.ToString() ?? "";
				
                // Position 0 is the executable path. Positions 1, 2 and 3 select modes 0, 1 and 2,
                // and the highest true position wins.
                keys = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.Get("[MetaDBEditor]", "ValvaRiaVXLoad", null, true, true, false, false);
                this.m_valvaRiaVXLoad = 0;
                if ((keys.Length > 0) && !string.IsNullOrEmpty(keys[0]?.ToString() ?? "")) this.m_valvaRiaVXExecutable = keys[0]?.ToString() ?? "";
                if ((keys.Length > 1) && CoreLib.ToBool(keys[1])) this.m_valvaRiaVXLoad = 0; // don't load
                if ((keys.Length > 2) && CoreLib.ToBool(keys[2])) this.m_valvaRiaVXLoad = 1; // load one time
                if ((keys.Length > 3) && CoreLib.ToBool(keys[3])) this.m_valvaRiaVXLoad = 2; // load always
			}
        }
		
        #region Grid Handling...
        
        /// <summary>
        /// Supplies cell values to the virtual data source in on-demand mode. Caching is off, so
        /// every display request comes here. When a row at or past the end of the newest batch is
        /// requested, the next batch is loaded with the saved criteria. With batch 1000 and skip 0,
        /// a request for row 1000 moves skip to 1000 and appends rows 1000–1999. Each request
        /// fetches at most one batch.
        /// </summary>
        private void ultraDataSourceIndex_CellDataRequested(object sender, CellDataRequestedEventArgs e)
        {
            if (m_loadOnDemand == true)
            {
                e.CacheData = false;
                int index = e.Row.Index;
                if (index >= (m_indexSkip + m_loadAtOnceItems))
                {
                    m_indexSkip += m_loadAtOnceItems;
                    this.LoadData(m_indexSkip, m_loadAtOnceItems, m_currentFilterCriteria);
                }
                // Rows not yet in the list get no data for this request.
                if (index < m_listIndex.Count())
                {
                    if (e.Column.Key == BUTTON_NAME)
                    {
                        e.Data = m_listIndex[index].MI_Button;
                    }
                    else
                    {
                        // Every other column is read by key through a MetaIndex wrapper built
                        // around the stored row.
                        MetaIndex index1 = new MetaIndex(m_listIndex[index]);
                        e.Data = index1[e.Column.Key];
                    }
                }
            }
        }
        
		/// <summary>
		/// Queries one page of METAIDX in T0.MI_IndexUpdated order, appends it to m_listIndex and
		/// replaces m_allIndexes with it. A take of 0 is what LoadImmediately passes to fetch the
		/// whole result. The popup shows skip and take as given, so a call with (1000, 1000) reads
		/// "1000..1000".
		/// </summary>
		private void LoadData(int skip, int take, string criteria = null)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
            // load...
            InfoPopup infoLoad = new InfoPopup(Translation.Msg(CLASS_NAME, "MsgLoadingData", "Loading data") + " " + skip.ToString() + ".." + take.ToString());
            infoLoad.SetLocation(new System.Drawing.Point(this.ultraGridIndex.Width / 2, this.ultraGridIndex.Height / 2));
            infoLoad.Show(false);
            
            // database...	
            m_allIndexes = m_indexDatabase.METAIDXS(criteria, "T0.MI_IndexUpdated", skip, take);
            if (m_allIndexes != null && m_allIndexes.Length > 0)
            {
                foreach (METAIDX index in m_allIndexes)
                {
                    m_listIndex.Add(index);
                }
            }
            
            // Shows the number of rows loaded so far against the unfiltered total taken at open.
            this.labelInfo.Text = Translation.Txt(CLASS_NAME, "MsgNumOfLoaded", "{0} of {1} loaded...", m_listIndex.Count, m_numberOfItems);
            
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        
        /// <summary>
        /// Loads the first batch, builds the column catalogue and a virtual band with one typed
        /// column per catalogue entry, then sets the row count to the full total. The grid can
        /// therefore scroll over rows not yet fetched, and those rows arrive through
        /// ultraDataSourceIndex_CellDataRequested.
        /// </summary>
        private void LoadOnDemand(int totalNumberOfItems)
        {
            this.m_indexTake = this.m_loadAtOnceItems;
            this.LoadData(0, m_loadAtOnceItems);
            
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
            // create db-source...
            this.CreateIndexColumns();
            this.ultraDataSourceIndex.Band.Columns.Clear();
            foreach (CatalogColumn column in this.m_indexCols)
            {
                // Int and Long both map to Int64, and unknown types map to string. The virtual
                // data source gets one column per catalog column, hidden ones included.
                Type type = GetType(column.Type);
                this.ultraDataSourceIndex.Band.Columns.Add(column.Name, type);
            }
            this.ultraDataSourceIndex.ReadOnly = false;
            // Uses the count from the database, not the list length; for example, 5000 rows with
            // 1000 of them loaded.
            this.ultraDataSourceIndex.Rows.SetCount(totalNumberOfItems);

            // binding...
            this.ultraGridIndex.DataSource = this.ultraDataSourceIndex;
            // Passing true removes every extra filter tab, because the columns may have changed
            // with the newly opened database.
            this.CreateFilterPanel(this.tabPage1, 0, true);
            
            // end...
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Fetches the whole result in one LoadData call and binds the grid directly to
        /// m_listIndex. m_indexTake becomes the total, so LoadComboOnDemand scans every loaded row.
        /// </summary>
        private void LoadImmediately(int totalNumberOfItems)
        {
            this.m_indexTake = totalNumberOfItems;
            this.LoadData(0, 0);
            
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // create db-source...
            this.CreateIndexColumns();
            this.ultraGridIndex.SetDataBinding(this.m_listIndex, null);
            
            this.CreateFilterPanel(this.tabPage1, 0, true);
            
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Adds to a filter combo the distinct, non-empty values of its column taken from rows not
        /// scanned yet. input.Name has the form column/tab, so the part before '/' is the column
        /// key. With skip 1000, take 1000 and 1500 rows loaded, the limit is capped at 1500, and an
        /// input at ItemsIndex 1000 scans rows 1000–1499 and then stores 1500.
        /// </summary>
        private void LoadComboOnDemand(BaseInput input)
        {
			string data = input.Name.Split(new char[] { '/' })[0];
			
			// Next Load:...
			int totalItems = this.m_indexSkip + this.m_indexTake;
			if (totalItems > this.m_listIndex.Count) totalItems = this.m_listIndex.Count;
			
			// If more to load...
			if (input.ItemsIndex < totalItems)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				
				if (!string.IsNullOrEmpty(data))
				{
					for(int i = input.ItemsIndex; i < totalItems; i++)
					{
						string text = ""; 
						MetaIndex index = new MetaIndex(this.m_listIndex[i]);
						// DateTime values are formatted with ToShortDate so they read the same as
						// the text ApplyFilter later parses.
						if (CoreLib.ToInt(input.DataType) == (int)UniDataType.DateTime)
						{
							text = ToShortDate(index[data]);
						}
						else
						{
							text = index[data]?.ToString() ?? "";
						}
						
						// Items.Contains keeps each value only once across repeated drop-downs.
						if (!string.IsNullOrEmpty(text) && !(input.InputControl as ComboBox).Items.Contains(text))
						{
							(input.InputControl as ComboBox).Items.Add(text);
						}
					}
				}		
				
				// Stored even when the column key is empty, so the same range is not walked again.
				input.ItemsIndex = totalItems;			
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        
        /// <summary>
        /// Used only by LoadOnDemand to type the virtual band's columns. The opposite mapping, from
        /// CLR type to type code, is built in CreateIndexColumns.
        /// </summary>
        private Type GetType(int type)
        {
            switch (type)
            {
                case (int)UniDataType.Decimal: return typeof(decimal);
                case (int)UniDataType.DateTime: return typeof(DateTime);
                case (int)UniDataType.Int: case (int)UniDataType.Long: return typeof(System.Int64);
                case (int)UniDataType.Bool: return typeof(bool);
                default: break;
            }
            return typeof(string);
        }
		
		#endregion

		#region Index Database Data Handling...
		
		/// <summary>
		/// Connects with TryConnect(false, 5, false, 0) and, on success, wraps a child connector
		/// named "WCMETA" in a MetaDatabase. A failed connection leaves the form empty with no
		/// message; only invalid connection info shows the warning. For a new database the key
		/// columns are added before the first count, so they appear at once.
		/// </summary>
		private void OpenIndexDatabase(bool isNew)
		{			
			if (ConnectionInfo.IsValid(this.m_indexInfo))
			{
				m_indexConnector = new DataConnector(m_indexInfo);
				if (m_indexConnector.TryConnect(false, 5, false, 0) == CheckStateType.Success)
				{
					m_indexDatabase = new MetaDatabase(new DataConnector(m_indexConnector, "WCMETA"));
					
					// auto create a two meta-data keys...
					if (isNew == true)
					{
						AutoCreateKeyColumns();
					}
					
					// enable change tracking...
					this.m_indexDatabase.ChangeTracking(true);
						
					// read from index database...
					int total = this.m_indexDatabase.Count(typeof(MetaIndex), "");
					m_numberOfItems = total;
					this.m_indexSkip = this.m_indexTake = 0;
                    m_currentFilterCriteria = null;
					
					if (this.m_loadOnDemand == true) 
					{
						this.LoadOnDemand(total);
					}
					else
					{
						this.LoadImmediately(total);
					}
					
					// The title shows the connection's text form so the user can see which
					// database is open.
					this.Text = this.Text = EDITOR_NAME + ", " + Translation.Txt(CLASS_NAME, "TxtVersion2", "Version") + " 1.0.0.6 - [" + this.m_indexInfo.ToString() + "]";
				}
			}
            else MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgNoDefaultDB", "Default meta database not defined or not available!"), EDITOR_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Unbinds whichever grid source the current strategy uses, empties the loaded rows and
		/// closes the connector. Nulling m_indexInfo means callers that want to reopen the same
		/// database must keep their own copy.
		/// </summary>
		private void CloseIndexDatabase()
		{
            // Reset...
            if (this.m_loadOnDemand == true) this.ultraDataSourceIndex.Band.Columns.Clear();
            else this.ultraGridIndex.SetDataBinding(null, null);
            this.m_listIndex.Clear();
            
            // Close...
			if (this.m_indexConnector != null) m_indexConnector.Close();
			this.m_indexConnector = null;
			this.m_indexDatabase = null;
			this.m_indexInfo = null;
		}
		
		/// <summary>
		/// Adds up to two meta columns to a new database. Each is added only when the AutoCreate
		/// setting allows it, and only when NewMetaColumn reports it as new, so an existing
		/// definition is not inserted twice. Both inserts share the one Commit at the end.
		/// </summary>
		private void AutoCreateKeyColumns()
		{
			if (this.m_autoObjectKey == true)
			{
				// Maps OBJ_Key to the index column MI_ObjectIdx1 with width 200. The second block
				// below maps METADATA to MI_DatabaseKey with width 500.
				MetaColumn column = this.m_indexDatabase.NewMetaColumn(Guid.Parse("8524D730-9D96-4F03-9504-FBA7C6861EEB"), "OBJ_Key", "MI_ObjectIdx1", false);
				if (MetaColumn.IsNew(column))
				{
					column.Data.MC_Caption = this.m_autoObjectKeyCaption;
					column.Data.MC_DisplayLength = 200;
					column.Data.MC_Visible = true;
					this.m_indexDatabase.Insert(column);
				}
			}
			
			if (this.m_autoMETAKey == true)
			{
				MetaColumn column = this.m_indexDatabase.NewMetaColumn(Guid.Empty, "METADATA", "MI_DatabaseKey", false);
				if (MetaColumn.IsNew(column))
				{
					column.Data.MC_Caption = this.m_autoMETAKeyCaption;
					column.Data.MC_DisplayLength = 500;
					column.Data.MC_Visible = true;
					this.m_indexDatabase.Insert(column);
				}
			}
			
			this.m_indexDatabase.Commit();
		}

        /// <summary>
        /// Reopens the current database, or the configured default when none is valid. The info is
        /// copied before closing because CloseIndexDatabase sets m_indexInfo to null.
        /// </summary>
        private void ReloadIndexDatabase()
        {
            if (ConnectionInfo.IsValid(this.m_indexInfo))
            {
                ConnectionInfo saveInfo = new ConnectionInfo(this.m_indexInfo);
                this.CloseIndexDatabase();
                this.m_indexInfo = new ConnectionInfo(saveInfo);
            }
            else
            {
                this.CloseIndexDatabase();
                this.m_indexInfo = TORLATIX.Data.UI.LoginProperties.LoadFromConfig(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration, "DefaultMetaDB");
            }
            this.OpenIndexDatabase(false);
        }
		
		/// <summary>
		/// Builds m_indexCols in three passes and hands it to the grid. Meta columns bring caption,
		/// width and visibility but start with type Null. The METAIDX schema pass then sets the
		/// type of each column with a matching name and appends every unmatched schema property as
		/// a hidden column. A meta column that names no schema property keeps type Null, so neither
		/// typed filters nor full-text search use it.
		/// </summary>
		private void CreateIndexColumns()
		{
			this.ultraGridIndex.ClearColumns();
			m_indexCols.Clear();
			
			// create control column...
			CatalogColumn column = new CatalogColumn(BUTTON_NAME, ">>", (int)Visibility.ViewEdit, 0, (int)UniDataType.Button, 50, 50, null);
			m_indexCols.Add(column);
			
			// create from meta columns ...
			int visible;
			// An empty criteria string selects every meta column, and the sort order decides the
			// order of the grid columns.
			METACOL[] cols = this.m_indexDatabase.METACOLS("", "T0.MC_SortOrder");
			if ((cols != null) && cols.Length > 0)
			{
				foreach (METACOL col in cols)
				{
					if (CoreLib.ToBool(col.MC_Visible)) visible = (int)Visibility.ViewEdit; else visible = (int)Visibility.Hidden;
					CatalogColumn column1 = new CatalogColumn(col.MC_IndexCol, col.MC_Caption, visible, (int)UniDataType.Null, 0, CoreLib.ToInt(col.MC_DisplayLength), 50, null);
					m_indexCols.Add(column1);
				}
			}
			
			// create from database schema ...
			List<UniSchemaProperty> schemaList = DataDescriptor.Instance.GetSchemaObject("METAIDX").SchemaProperties.ToList();
			if ((schemaList != null) && (schemaList.Count > 0))
			{
				foreach (UniSchemaProperty indexCol in schemaList)
				{
					int type = 0;
					// int maps to Int and Int64 to Long; ApplyFilter later writes the two with
					// different literal forms.
					if (indexCol.DataType == typeof(decimal)) type = (int)UniDataType.Decimal;
						else if (indexCol.DataType == typeof(DateTime)) type = (int)UniDataType.DateTime;
						else if (indexCol.DataType == typeof(int)) type = (int)UniDataType.Int;
						else if (indexCol.DataType == typeof(Int64)) type = (int)UniDataType.Long;
						else if (indexCol.DataType == typeof(bool)) type = (int)UniDataType.Bool;
						else type = (int)UniDataType.String;
					
					// The match is by exact name, so a meta column takes its type from the schema
					// property of the same name.
					CatalogColumn column1 = this.m_indexCols.Find(delegate(CatalogColumn item) {return item.Name == indexCol.Name;});
					if (column1 != null)
					{
						column1.Type = type;
					}
					else
					{
						CatalogColumn column2 = new CatalogColumn(indexCol.Name, indexCol.Name, (int)Visibility.Hidden, (int)Visibility.Hidden, type, 0, 0, null);
						m_indexCols.Add(column2);
					}
				}
			}
			
			this.ultraGridIndex.CreateColumns(m_indexCols);
			// Makes the row button visible in every row, not only the active one.
			this.ultraGridIndex.Rows.Band.Columns[BUTTON_NAME].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
		}
		
		/// <summary>
		/// Starts the configured executable in modes 1 and 2, then sends an "open" command built
		/// from the active row's MI_ cells. The (string) and (Guid?) casts need those cells to hold
		/// that type or null. The grid stays disabled until a SECTION_CHANGED message arrives or
		/// timerLock fires after 5000 ms.
		/// </summary>
		private void ultraGridIndex_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			if (m_valvaRiaVXLoad >= 1)
            {
                if ((m_valvaRiaVXExecutable != null) && (m_valvaRiaVXExecutable != "")) 
				{
					MetaDBInteraction.StartValvaRiaVX(m_valvaRiaVXExecutable);
                }
			}
			
			UltraGridRow row = this.ultraGridIndex.ActiveRow;
			// Needs both an active row and a live client; otherwise the grid is not locked and
			// nothing is sent.
			if ((row != null) && (this.m_wcmq != null))
			{
				string cString = CoreLib.ObjectToXml(new TORLATIX.App.ValvaRia.VX.MetaDBInteraction.MetaDBCommand()
				{
                    Command = "open",
					ProjectDirPK = (Guid?)row.Cells["MI_ProjDir_REF"].Value,
					ProjectPK = (Guid?)row.Cells["MI_Project_REF"].Value,
					DatabaseKey = (string)row.Cells["MI_DatabaseKey"].Value,
					DatabaseType = (string)row.Cells["MI_DatabaseType"].Value,
					Authentication = CoreLib.ToInt(row.Cells["MI_Authentication"].Value),
					ServerOrPath = (string)row.Cells["MI_ServerOrPath"].Value,
					Service = (string)row.Cells["MI_Service"].Value,
					Database = (string)row.Cells["MI_Database"].Value,
					DatabaseOption = (string)row.Cells["MI_DatabaseOption"].Value,
					UserName = (string)row.Cells["MI_User"].Value,
					Password = (string)row.Cells["MI_Password"].Value,
					Encrypted = CoreLib.ToBool(row.Cells["MI_Encrypted"].Value),
					TableDirPK = (Guid?)row.Cells["MI_ObjectTableDir_REF"].Value,
					ObjectPK = (Guid?)row.Cells["MI_Object_REF"].Value,
					ObjectKey = (string)row.Cells["MI_ObjectIdx1"].Value
				});
				// disable until selection...
				this.ultraGridIndex.Enabled = false;
				this.m_wcmq.SendRequest_ProjectPK(Guid.Empty.ToString(), "MetaDB", null, cString);
                // timer...
                this.timerLock.Enabled = true;
			}
		}
        
        /// <summary>
        /// Acts as a one-shot timer: it stops itself, then releases the grid lock.
        /// </summary>
        private void timerLock_Tick(object sender, EventArgs e)
        {
            this.timerLock.Enabled = false;
            this.ultraGridIndex.Enabled = true;
        }
		
		#endregion

        #region Filter Controls...
        
        /// <summary>
        /// Fills a tab with one combo input per column whose visibility has the Filter bit. The
        /// button column is skipped, and so are DateTime columns unless allowed. Each input is
        /// named column/tabIndex, which LoadComboOnDemand, SaveFilter and LoadFilter rely on. Each
        /// input's Tag holds the column name, which ApplyFilter reads.
        /// </summary>
        public void CreateFilterPanel(TabPage tabPage, int tabIndex, bool removeFirst)
        {
            this.tabFilter.SuspendLayout();
			// removeFirst is true when panels are rebuilt after loading, which leaves only the
			// first tab and the placeholder.
			if (removeFirst == true) this.RemoveAdditionalTabs();
			
			tabPage.SuspendLayout();
            tabPage.Controls.Clear();
            
            // Walks backwards because a control docked Top that is added later sits above earlier
            // ones, so the first column ends up at the top.
            for (int i = (this.m_indexCols.Count - 1); i >= 0; i--) // append from bottom...
            {
                int visibility = (int)Visibility.Hidden;
                visibility = this.m_indexCols[i].Visibility;
                if ((visibility & (int)Visibility.Filter) != 0 && this.m_indexCols[i].Name != BUTTON_NAME)
                {
                    BaseInputType inputType = BaseInputType.CheckCombo;
                    int dataType = this.m_indexCols[i].Type;
					
					// DateTime columns get no input unless the DateTimeFilter setting allows them.
					if (((int)dataType == (int)UniDataType.DateTime) && !this.m_allowDateTimeFilter) continue; // skip!
                    
                    // fixed field...
                    BaseInput input = new BaseInput(inputType);
                    input.SuspendLayout();
                    input.Sorted = true;
                    (input.InputControl as ComboBox).AutoCompleteMode = AutoCompleteMode.Suggest;
                    (input.InputControl as ComboBox).AutoCompleteSource = AutoCompleteSource.ListItems;
                    input.BackColor = System.Drawing.SystemColors.Control;
                    input.Name = this.m_indexCols[i].Name + "/" + tabIndex.ToString();
                    input.Caption = this.m_indexCols[i].Caption + ":";
                    input.DataType = dataType.ToString();
					input.Tag = this.m_indexCols[i].Name;
                    input.Location = new System.Drawing.Point(0, 0);
                    input.AutoSize = false;
                    input.Dock = DockStyle.Top;
                    input.BorderStyle = BorderStyle.None;
                    input.TabIndex = i;
                    input.InputState = BaseInputState.None;
                    input.Visible = true;
                    if (this.m_indexCols[i].TextLength > 0) input.TextLength = this.m_indexCols[i].TextLength;
					if (this.m_indexCols[i].Default != null) input.Default = this.m_indexCols[i].Default?.ToString() ?? "";
                    
                    input.Input_TextChanged += new EventHandler(field_TextChanged);
                    if (inputType == BaseInputType.Combo || inputType == BaseInputType.CheckCombo)
                    {
                        input.Input_SelectedIndexChanged += new EventHandler(field_SelectedIndexChanged);
                        input.Input_DropDown += new EventHandler(field_DropDown);
                    }
                    if (inputType == BaseInputType.Button || inputType == BaseInputType.DateButton || inputType == BaseInputType.MaskButton || inputType == BaseInputType.TextButton) input.Input_ButtonClick += new EventHandler(field_ButtonClick);
                    input.Input_Leave += new EventHandler(field_Leave);
                    input.Input_DoubleClick += new EventHandler(field_DoubleClick);
                    input.Input_Navigate += new EventHandler(field_Navigate);
                    input.Input_Validated += new EventHandler(field_Validated);
                    
					// In mode 2 the list comes from m_allIndexes, so it holds values from the last
					// loaded batch only.
					if ((this.m_filterCombos == 2) && input.Visible)
					{
						input.DataSource = this.CreateFilterDataSource(this.m_indexCols[i].Name, dataType);
					}
					
                    input.ResumeLayout(false);
                    // Marks the page as built so tabFilter_SelectedIndexChanged does not rebuild
                    // it. A page with no filterable columns keeps a null Tag.
                    tabPage.Tag = "CREATED";
                    tabPage.Controls.Add(input);
                }
            }

            tabPage.ResumeLayout(true);
            this.tabFilter.ResumeLayout(true);
        }

        /// <summary>
        /// The last tab is a placeholder. Selecting it while unbuilt turns it into "Filter N",
        /// where N is the tab count, and appends a fresh placeholder, so [Filter 1, New...] becomes
        /// [Filter 1, Filter 2, New...]. LoadFilter uses this by setting SelectedIndex.
        /// </summary>
        private void tabFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((this.tabFilter.SelectedIndex) == (this.tabFilter.TabPages.Count - 1)) && (this.tabFilter.SelectedTab.Tag == null))
            {
				if (this.m_filterCombos == 2) System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				
				// create this page...
                this.tabFilter.SelectedTab.Text = this.m_textFilter + " " + this.tabFilter.TabPages.Count.ToString();
                // The selected index becomes the tab part of the input names, so loaded filter
                // files can find these inputs by page number.
                this.CreateFilterPanel(this.tabFilter.SelectedTab, this.tabFilter.SelectedIndex, false);

                // create next tab for new filter...
                TabPage newPage = new TabPage();
                newPage.Location = new System.Drawing.Point(4, 22);
                newPage.Name = "tabPage" + this.tabFilter.TabPages.Count.ToString();
                newPage.Padding = new System.Windows.Forms.Padding(3);
                newPage.Size = new System.Drawing.Size(392, 191);
                newPage.TabIndex = this.tabFilter.TabPages.Count;
                newPage.Text = this.m_textNew;
                newPage.UseVisualStyleBackColor = true;
                
                // add...
                this.tabFilter.TabPages.Add(newPage);
            }
        }
		
		private void tabFilter_MouseDown(object sender, MouseEventArgs e)
		{
			// Offers removal only for a tab that is neither the first nor the placeholder. The
			// action works on the selected tab, which the menu text names.
			if ((e.Button == System.Windows.Forms.MouseButtons.Right) && (this.tabFilter.SelectedIndex != 0) && (this.tabFilter.SelectedIndex != (this.tabFilter.TabPages.Count - 1)))
			{
				this.contextMenuTab.Items[0].Text = Translation.Txt(CLASS_NAME, "TextRemove", "Remove") + " [" + this.tabFilter.SelectedTab.Text + "]";
				this.contextMenuTab.Show(this.tabFilter, e.X, e.Y);
			}
		}
		
		private void contextMenuTabRemove_Click(object sender, EventArgs e)
		{
			// Checks the same limits again in case the selection changed after the menu opened.
			if ((this.tabFilter.SelectedIndex != 0) && (this.tabFilter.SelectedIndex != (this.tabFilter.TabPages.Count - 1)))
			{
				 this.tabFilter.TabPages.Remove(this.tabFilter.SelectedTab);
			}
		}
		
        private void buttonApply_Click(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        /// <summary>
        /// Drops every extra tab, empties the first tab's inputs and reapplies. With no criteria
        /// left, this reloads the whole index.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            this.RemoveAdditionalTabs();
            if (this.tabFilter.TabPages.Count > 0)
            {
                foreach (Control control in this.tabFilter.TabPages[0].Controls)
                {
                    if (control is BaseInput) (control as BaseInput).Text = null;
                }
            }
            this.ApplyFilter();
        }

        /// <summary>
        /// Fills the inputs from the selected file but does not apply them; Apply must follow.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.listSavedFilters.Text))
            {
                string file = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "MetaFilters", this.listSavedFilters.Text);
                this.LoadFilter(file);
            }
        }

        /// <summary>
        /// Nothing is written when no input has text. The list of saved files is refreshed either
        /// way.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            string filter = this.SaveFilter();
            if (!string.IsNullOrEmpty(filter))
            {
                this.saveFileDialog.Title = EDITOR_NAME + " - " + Translation.Txt(CLASS_NAME, "txtSaveFilter", "Save index filter");
                this.saveFileDialog.InitialDirectory = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "MetaFilters");
                this.saveFileDialog.AddExtension = true;
                this.saveFileDialog.CheckPathExists = true;
				this.saveFileDialog.DefaultExt = ".flt";
				this.saveFileDialog.Filter = Translation.Alt(CLASS_NAME, "txtIndexFilter", "Index Filter Files (*.flt)|{0}|All Files (*.*)|{1}", "*.flt", "*.*");
                this.saveFileDialog.FilterIndex = 0;
                this.saveFileDialog.FileName = "New_Index_Filter.flt";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Writes the text produced by SaveFilter, one "page:column:value" line per
                    // filled input.
                    File.WriteAllText(saveFileDialog.FileName, filter);
                }
            }
            this.ListSavedFilters();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.listSavedFilters.Text))
            {
                if (MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgDeleteFilter","Do you really want to delete the filter?"), EDITOR_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    CoreLib.DeleteFile(Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "MetaFilters", this.listSavedFilters.Text));
                }
			}
            this.ListSavedFilters();
        }

        private void buttonStartup_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Full-text search over every non-hidden String column. * and ? become the Like wildcards
        /// % and _, then quotes are doubled, so "ab*" gives "(T0.&lt;column&gt; Like 'ab%')" for
        /// each column, joined by OR. The result replaces the tab filters and reloads the list the
        /// same way ApplyFilter does.
        /// </summary>
        private void buttonGo_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.textFullText.Text))
            {
                string search = EscapeLiteral(this.textFullText.Text.Replace('*', '%').Replace('?', '_'));
                string criteria = "";
                foreach (CatalogColumn column in from r in this.m_indexCols where r.Visibility != (int) Visibility.Hidden select r)
                {
                    if (column.Type == (int) UniDataType.String) criteria += "(T0." + column.Name + " Like '" + search + "') OR ";
                }
                // Cuts the trailing " OR ", which is 4 characters. With no String column the
                // criteria become null and the search returns every row.
                if (!string.IsNullOrEmpty(criteria)) criteria = criteria.Substring(0, criteria.Length - 4);
                if (criteria == "") criteria = null;

                int total = this.m_indexDatabase.Count(typeof(MetaIndex), criteria);
                this.m_listIndex.Clear();
                if (this.m_loadOnDemand == true)
                {
                    this.m_indexSkip = 0;
                    // The assignment inside the call saves the criteria for the later batch loads
                    // made by CellDataRequested.
                    this.LoadData(0, (total > this.m_loadAtOnceItems) ? this.m_loadAtOnceItems : 0, this.m_currentFilterCriteria = criteria);
                    this.ultraDataSourceIndex.Rows.SetCount(total);
                }
                else
                {
                    this.LoadData(0, 0, criteria);
                    this.ultraGridIndex.SetDataBinding(this.m_listIndex, null);
                }
            }
        }
		
		/// <summary>
		/// Returns the distinct, non-empty values of one column from m_allIndexes, with DateTime
		/// values normalised by ToShortDate.
		/// </summary>
		private List<string> CreateFilterDataSource(string name, int type)
		{
			List<string> data = new List<string>();
			
			foreach (METAIDX index in this.m_allIndexes)
			{
				MetaIndex index1 = new MetaIndex(index);
				object value = index1[name];
				
				if (type == (int)UniDataType.DateTime) value = ToShortDate(index1[name]);
				else value = index1[name];
				
				string val = value?.ToString() ?? ""; 
				if (string.IsNullOrEmpty(val)) continue;
				if (!data.Contains(value?.ToString() ?? "")) data.Add(value?.ToString() ?? ""); // data = distinct data only
			}
			
			return data;
		}
        
        /// <summary>
        /// Joins the criteria of every tab except the placeholder: inputs in one tab are ANDed and
        /// tabs are ORed, so tabs giving A and B yield "(A) OR (B)". Empty criteria become null,
        /// which is the unfiltered query. In on-demand mode a total that fits in one batch is
        /// fetched with take 0, the value LoadImmediately uses, and the virtual row count becomes
        /// the filtered total.
        /// </summary>
        private void ApplyFilter()
        {
            string criteria = "";
            for (int i = 0; i < (this.tabFilter.TabPages.Count - 1); i++)  // search controls of every tab...
            {
                string filter = this.ApplyFilter(this.tabFilter.TabPages[i]);
                if (!string.IsNullOrEmpty(filter)) criteria += "(" + filter + ") OR ";
            }
            if (!string.IsNullOrEmpty(criteria)) criteria = criteria.Substring(0, criteria.Length - 4);
            if (criteria == "") criteria = null;
            
            int total = this.m_indexDatabase.Count(typeof(MetaIndex), criteria);
            this.m_listIndex.Clear();
            if (this.m_loadOnDemand == true)
            {
                this.m_indexSkip = 0;
                this.LoadData(0, (total > this.m_loadAtOnceItems) ? this.m_loadAtOnceItems : 0, this.m_currentFilterCriteria = criteria);
                this.ultraDataSourceIndex.Rows.SetCount(total);
            }
            else
            {
                this.LoadData(0, 0, criteria);
                this.ultraGridIndex.SetDataBinding(this.m_listIndex, null);
            }
        }

        /// <summary>
        /// Builds one tab's criteria from the inputs whose Tag holds a column name. Number text
        /// that does not parse with the invariant culture is dropped without notice. For String
        /// columns the typed text is the Like pattern, so % and _ entered by the user act as
        /// wildcards.
        /// </summary>
        private string ApplyFilter(TabPage tabPage)
        {
			string field;
			string criteria = "";
			string text;
			decimal decimalValue;
			long longValue;
			
			foreach (Control control in tabPage.Controls)
			{
				field = control.Tag?.ToString() ?? "";
				if ((control is BaseInput) && !string.IsNullOrEmpty(field))
				{
					BaseInput input = control as BaseInput;
					// Resetting ItemsIndex makes the next drop-down rescan the reloaded list from
					// its start.
					if (this.m_loadOnDemand == true) input.ItemsIndex = 0;
					if (!string.IsNullOrEmpty(input.Text))
					{
						// Trims only CR and LF; spaces stay part of the value.
						text = input.Text.Trim(new char[] { '\r', '\n', '\r' });
						var column = this.m_indexCols.Find(delegate(CatalogColumn item) {return item.Name == field;});
						if (column != null) 
						{
							switch (column.Type)
							{
								case (int)UniDataType.String: criteria += "(T0." + field + " Like '" + EscapeLiteral(text) + "') AND "; break;
								// "1.5" becomes "(T0.<column> = 1.5M)". For Int, "42" becomes
								// "42L", while Long writes a bare "42".
								case (int)UniDataType.Decimal: if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimalValue)) criteria += "(T0." + field + " = " + decimalValue.ToString(CultureInfo.InvariantCulture) + "M) AND "; break;
								// The text is normalised by ToShortDate, cut at its first space
								// and compared with that day at 00:00. Text that does not parse
								// leaves the date part empty.
								case (int)UniDataType.DateTime: criteria += "(T0." + field + " = DATETIME'" + ToShortDate(text).Split(' ')[0] + " 00:00') AND "; break;
								case (int)UniDataType.Int: if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out longValue)) criteria += "(T0." + field + " = " + longValue.ToString(CultureInfo.InvariantCulture) + "L) AND "; break;
								case (int)UniDataType.Long: if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out longValue)) criteria += "(T0." + field + " = " + longValue.ToString(CultureInfo.InvariantCulture) + ") AND "; break;
								// Any text passes through CoreLib.ToBool, so each input yields
								// either true or false.
								case (int)UniDataType.Bool: criteria += "(T0." + field + " = " + ((CoreLib.ToBool(text) == true)? "true" : "false") + ") AND "; break;
								default: break;
							}
						}
					}
				}
			}
            
            // Cuts the trailing " AND ", which is 5 characters.
            if (!string.IsNullOrEmpty(criteria)) return criteria.Substring(0, criteria.Length - 5);
            return "";
        }

        /// <summary>
        /// Lists bare file names, so buttonLoad and buttonDelete rebuild the full path from the
        /// MetaFilters folder.
        /// </summary>
        private void ListSavedFilters()
        {
            this.listSavedFilters.Items.Clear();
            foreach (string filter in Directory.GetFiles(Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "MetaFilters"), "*.flt", SearchOption.TopDirectoryOnly))
            {
                this.listSavedFilters.Items.Add(Path.GetFileName(filter));
            }
        }

        /// <summary>
        /// Concatenates the lines of every tab except the placeholder, with each line tagged by its
        /// tab index.
        /// </summary>
        private string SaveFilter()
        {
            string filter = "";
            for (int i = 0; i < (this.tabFilter.TabPages.Count - 1); i++)  // search controls of every tab...
            {
                string filter1 = this.SaveFilter(this.tabFilter.TabPages[i], i);
                if (!string.IsNullOrEmpty(filter1)) filter += filter1;
            }
            return filter;
        }

        private string SaveFilter(TabPage tabPage, int page)
        {
			string filter = "";
			string attributes;
			string[] name;
			string value;
			
			foreach (Control control in tabPage.Controls)
			{
				attributes = control.Tag?.ToString() ?? "";
				if ((control is BaseInput) && !string.IsNullOrEmpty(attributes))
				{
					BaseInput input = control as BaseInput;
					if (!string.IsNullOrEmpty(input.Text))
					{
						name = input.Name.Split(new char[] { '/' });
						value = input.Text.Trim(new char[] { '\r', '\n', '\r' });
						// Produces one line per filled input, such as "1:MI_Database:abc" for tab
						// 1.
						filter += page.ToString() + ":" + name[0] + ":" + value + "\r\n";
					}
				}
			}
			return filter;
        }

        /// <summary>
        /// Parses lines of page:column:value and groups them by page. Only the first three colon
        /// parts are used, so a value that contains a colon keeps only the text before it. After
        /// the extra tabs are removed, each page above 0 is built by selecting tabs up to it.
        /// Values go into the inputs named column/page, and unknown names are ignored.
        /// </summary>
        private void LoadFilter(string file)
        {
            if (File.Exists(file))
            {
                string filter = File.ReadAllText(file);
                Dictionary<string, List<object>> pages = new Dictionary<string, List<object>>();
                foreach (string filter1 in Regex.Split(filter, "\r\n"))
                {
                    if (!string.IsNullOrEmpty(filter1.Trim()))
                    {
                        string[] filterParts = filter1.Split(new char[] { ':' });
                        // Lines with fewer than three parts are skipped.
                        if (filterParts.Length > 2)
                        {
                            string page = filterParts[0].Trim();
							List<object> updates;  
							if (pages.ContainsKey(page)) updates = pages[page];
                            else 
							{
								updates = new List<object>();
								pages.Add(page, updates);
							}
                            updates.Add(new
                            {
                                name = filterParts[1].Trim() + "/" + page,
                                value = filterParts[2].Trim()
                            });
                        }
                    }
                }
                if (pages.Count > 0)
                {
					this.RemoveAdditionalTabs();
					
                    foreach (KeyValuePair<string, List<object>> page in pages)
                    {
                        int filtPage = CoreLib.ToInt(page.Key);
                        List<object> filters = page.Value;
                        // Selecting the tabs one by one builds each missing page in turn: page 2
                        // on [Filter 1, New...] builds Filter 2, then Filter 3, leaving Filter 3
                        // at index 2.
                        if (filtPage > 0) for (int p = this.tabFilter.TabPages.Count - 1; p <= filtPage; p++) this.tabFilter.SelectedIndex = p;
                        TabPage tabPage = this.tabFilter.TabPages[filtPage];
                        foreach (object entry in filters)
                        {
                            // The entries are anonymous objects, so their two properties are read
                            // back through reflection.
                            string name = (string)entry.GetType().GetProperty("name").GetValue(entry, null);
                            string value = (string)entry.GetType().GetProperty("value").GetValue(entry, null);
                            if (tabPage.Controls.ContainsKey(name)) (tabPage.Controls[name] as BaseInput).Text = value;
                        }
                    }
                }
            }
        }
        
        private void field_SelectedIndexChanged(object sender, EventArgs e)
        {
            BaseInput input = (BaseInput) sender;
        }

        private void field_ButtonClick(object sender, EventArgs e)
        {
            BaseInput input = (BaseInput) sender;
        }

        private void field_TextChanged(object sender, EventArgs e)
        {
            BaseInput input = (BaseInput) sender;
        }

        /// <summary>
        /// Only mode 3 fills combos on drop-down. Mode 2 filled them when the panel was built, and
        /// mode 1 never fills them.
        /// </summary>
        private void field_DropDown(object sender, EventArgs e)
        {
            BaseInput input = (BaseInput)sender;
			if ((input.InputControl is ComboBox) && (this.m_filterCombos == 3)) this.LoadComboOnDemand(input);
        }

        private void field_Leave(object sender, EventArgs e)
        {
            BaseInput input = (BaseInput) sender;
        }

        private void field_DoubleClick(object sender, EventArgs e)
        {
            BaseInput input = (BaseInput) sender;
        }

        private void field_Navigate(object sender, EventArgs e)
        {
            BaseInput input = (BaseInput)sender;
        }

        private void field_Validated(object sender, EventArgs e)
        {
            BaseInput input = (BaseInput)sender;
        }
        
        #endregion
        
        #region Menu-Actions...
        
        /// <summary>
        /// Creates a new index database at the chosen path. Any file already there is deleted after
        /// the current database is closed, so the new one starts empty.
        /// </summary>
        private void menuItemFileNew_Click(object sender, EventArgs e)
        {
			this.saveFileDialog.Title = EDITOR_NAME + " - " + Translation.Txt(CLASS_NAME, "txtNewIndexDB", "Create new index (meta) database");
            this.saveFileDialog.InitialDirectory = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE");
            this.saveFileDialog.AddExtension = true;
            this.saveFileDialog.CheckPathExists = true;
            this.saveFileDialog.DefaultExt = ".db3";
            this.saveFileDialog.Filter = Translation.Alt(CLASS_NAME, "txtIndexFiles1", "Index Database Files (*.db3)|{0}|All Files (*.*)|{1}", "*.db3", "*.*");
            this.saveFileDialog.FilterIndex = 0;
            this.saveFileDialog.FileName = "New_Index_Database.db3";
            if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string file = this.saveFileDialog.FileName;
                CloseIndexDatabase();
                if (System.IO.File.Exists(file)) CoreLib.DeleteFile(file);
                
                ConnectionInfo indexInfo = new ConnectionInfo();
                // The file extension alone picks the engine: ".db3" in any case means SQLite, and
                // anything else means Access.
                indexInfo.DatabaseType = file.EndsWith(".db3", StringComparison.OrdinalIgnoreCase) ? DatabaseType.SQLite : DatabaseType.Access_2008;
                indexInfo.ServerOrPath = Path.GetDirectoryName(file);
                indexInfo.DatabaseName = Path.GetFileName(file);
                indexInfo.Authentication = AuthenticationType.None;

				object exception = TORLATIX.ValvaRia.Database.MetaDatabase.Create(4116, indexInfo, "");
				// The new database is opened only when Create returned no error. On failure
				// the form stays closed with no message.
				if (exception == null)
				{
					this.m_indexInfo = new ConnectionInfo(indexInfo);
					// isNew makes OpenIndexDatabase add the configured key columns before the
					// first count.
					this.OpenIndexDatabase(true);
				}
            }
        }
        
        private void toolStripNew_Click(object sender, EventArgs e)
        {
            menuItemFileNew_Click(this.menuItemFileNew, new EventArgs());
        }

        private void menuItemFileOpen_Click(object sender, EventArgs e)
        {
			this.openFileDialog.Title = EDITOR_NAME + " - " + Translation.Txt(CLASS_NAME, "txtOpenIndexDB", "Open index (meta) database");
            this.openFileDialog.InitialDirectory = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE");
            this.openFileDialog.AddExtension = true;
            this.openFileDialog.CheckFileExists = true;
            this.openFileDialog.CheckPathExists = true;
            this.openFileDialog.DefaultExt = ".db3";
            this.openFileDialog.Filter = Translation.Alt(CLASS_NAME, "txtIndexFiles2", "Index Database Files (*.db3)|{0}|All Files (*.*)|{1}", "*.db3", "*.*");
            this.openFileDialog.FilterIndex = 0;
            this.openFileDialog.FileName = "";
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string file = this.openFileDialog.FileName;
                // The dialog already checks that the file exists; this repeats the check before
                // the current database is closed.
                if (System.IO.File.Exists(file))
                {
                    ConnectionInfo indexInfo = new ConnectionInfo();
                    indexInfo.DatabaseType = file.EndsWith(".db3", StringComparison.OrdinalIgnoreCase) ? DatabaseType.SQLite : DatabaseType.Access_2008;
                    indexInfo.ServerOrPath = Path.GetDirectoryName(file);
                    indexInfo.DatabaseName = Path.GetFileName(file);
                    indexInfo.Authentication = AuthenticationType.None;

                    this.CloseIndexDatabase();
                    this.m_indexInfo = new ConnectionInfo(indexInfo);
                    this.OpenIndexDatabase(false);
                }
            }
        }
        
        private void toolStripOpen_Click(object sender, EventArgs e)
        {
            menuItemFileOpen_Click(this.menuItemFileOpen, new EventArgs());
        }
        
        private void menuItemFileRefresh_Click(object sender, EventArgs e)
        {
            this.ReloadIndexDatabase();
        }

        private void toolStripRefresh_Click(object sender, EventArgs e)
        {
            menuItemFileRefresh_Click(this.menuItemFileRefresh, new EventArgs());
        }

        /// <summary>
        /// Stores the connection under "DefaultMetaDB", the key that Shown and ReloadIndexDatabase
        /// read when no database is open.
        /// </summary>
        private void menuItemFileSetDefault_Click(object sender, EventArgs e)
        {
            if (ConnectionInfo.IsValid(this.m_indexInfo))
            {
                if (TORLATIX.Data.UI.LoginProperties.SaveToConfig(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration, this.m_indexInfo, "DefaultMetaDB") == true)
                {
                    MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgSetAsDefaultOK", "Current index database sucessfully saved as default!"), EDITOR_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgSetAsDefaultFails", "Cannot save current index database as default!"), EDITOR_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void toolStripSetDefault_Click(object sender, EventArgs e)
        {
            menuItemFileSetDefault_Click(this.menuItemFileSetDefault, new EventArgs());
        }

        /// <summary>
        /// Settings are reread before the reload so a changed load strategy, batch size or combo
        /// mode applies to the reopened grid.
        /// </summary>
        private void menuItemFileProperties_Click(object sender, EventArgs e)
        {
            MetaDBProperties dialog = new MetaDBProperties("Meta-DB (Indexer) - " + Translation.Txt(CLASS_NAME, "TextProgramProperties","Program properties"));
            if (dialog.ShowDialog(ShowMode.OkButton, PresetMode.ApplyPresetsAndSave, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration) == DialogResult.OK)
			{
				this.InitializeSettings();
				this.ReloadIndexDatabase();
			}
        }

        private void toolStripProperties_Click(object sender, EventArgs e)
        {
            menuItemFileProperties_Click(this.menuItemFileProperties, new EventArgs());
        }

        private void menuItemFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolStripExit_Click(object sender, EventArgs e)
        {
            menuItemFileExit_Click(this.menuItemFileExit, new EventArgs());
        }
        
        /// <summary>
        /// After OK the flag is set and the re-index handler is called. If the user confirms, that
        /// handler reloads and clears the flag; if the user declines or no database is valid, the
        /// flag stays set and the reload happens here. Either way exactly one reload follows.
        /// </summary>
        private void menuItemEditIndexEditor_Click(object sender, EventArgs e)
        {
            MetaDBIndexEditor dialog = new MetaDBIndexEditor(EDITOR_NAME + " - " + Translation.Txt(CLASS_NAME, "TxtIndexEditor", "Index Editor"));
            dialog.IndexDatabase = this.m_indexDatabase;
            if (dialog.ShowDialog(ShowMode.OkButton, PresetMode.ApplyPresetsAndSave, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration) == DialogResult.OK)
            {
				this.m_doReload = true;
				this.menuItemEditReIndexAll_Click(this.menuItemEditReIndexAll, new EventArgs());
				if (this.m_doReload == true) this.ReloadIndexDatabase();
            }
        }
        
        private void toolStripIndexEditor_Click(object sender, EventArgs e)
        {
            menuItemEditIndexEditor_Click(this.menuItemEditIndexEditor, new EventArgs());
        }

        /// <summary>
        /// Runs a plain DELETE on every METAIDX row through the raw connector. The grid is reloaded
        /// whether the command succeeded or not.
        /// </summary>
        private void menuItemEditDeleteIndex_Click(object sender, EventArgs e)
        {
            if (TORLATIX.Data.ConnectionInfo.IsValid(this.m_indexInfo))
            {
                if (MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgDeleteIndex","Do you really want to delete the entire index?"), EDITOR_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Exception ex;
                    m_indexConnector.ExecuteCommand("DELETE FROM METAIDX", out ex);
                    if (ex == null)
                    {
                        MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgIndexDeleteOK","Entire index successfully deleted!"), EDITOR_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgIndexDeleteFails","Cannot delete entire index!"), EDITOR_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    this.ReloadIndexDatabase();
                }
            }
        }
		
        private void toolStripDeleteIndex_Click(object sender, EventArgs e)
        {
            menuItemEditDeleteIndex_Click(this.menuItemEditDeleteIndex, new EventArgs());
        }
        
        /// <summary>
        /// Set by menuItemEditIndexEditor_Click and cleared by any path that has already reloaded.
        /// </summary>
        private bool m_doReload = false;
        
        /// <summary>
        /// Asks for confirmation, rebuilds the whole index with progress shown in the status bar,
        /// then reloads and clears m_doReload.
        /// </summary>
        private void menuItemEditReIndexAll_Click(object sender, EventArgs e)
        {
            if (TORLATIX.Data.ConnectionInfo.IsValid(this.m_indexInfo))
            {
                if (MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgReIndex", "Do you really want to re-index the entire database!"), EDITOR_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    MetaDBIndexer indexer = new MetaDBIndexer(this.m_indexDatabase);
                    indexer.MessageHandler += ShowMessage;
                    indexer.ReIndexAll();
                    indexer.MessageHandler -= ShowMessage;
                    
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    
                    ReloadIndexDatabase();   
                    this.m_doReload = false;                 
                    MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgReIndexOK","Index successsfully re-indexed!"), EDITOR_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        
        private void menuItemViewStatistics_Click(object sender, EventArgs e)
        {
            MetaDBStatistics dialog = new MetaDBStatistics("Meta-DB (Indexer) - " + Translation.Txt(CLASS_NAME, "TextStatistics","Index Statistics"));
            dialog.IndexDatabase = this.m_indexDatabase;
            dialog.ShowDialog(ShowMode.OkButton, PresetMode.ApplyPresetsAndSave, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration);
        }

        /// <summary>
        /// Indexes one database file. The work is bracketed by BeforeIndex and AfterIndex, both
        /// with criteria on MI_DatabaseKey starting with the file path; AfterIndex's criteria also
        /// require MI_Control = Convert.ToInt32(true), which is 1. The file is opened through a
        /// "WCUSER" child connector with the meta database attached.
        /// </summary>
        private void menuItemToolsCreateFromDB_Click(object sender, EventArgs e)
        {
			this.openFileDialog.Title = EDITOR_NAME + " - " + Translation.Txt(CLASS_NAME, "TxtCreateFromDB","Create index from database");
            this.openFileDialog.AddExtension = true;
            this.openFileDialog.CheckFileExists = true;
            this.openFileDialog.CheckPathExists = true;
            this.openFileDialog.DefaultExt = ".db3";
            this.openFileDialog.Filter = Translation.Alt(CLASS_NAME, "txtVXFiles","VX Database Files (*.db3)|{0}|All Files (*.*)|{1}", "*.db3", "*.*");
            this.openFileDialog.FilterIndex = 0;
            this.openFileDialog.FileName = "";
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string file = this.openFileDialog.FileName;
                if (System.IO.File.Exists(file))
                {
                    ConnectionInfo dbInfo = new ConnectionInfo();
                    dbInfo.DatabaseType = file.EndsWith(".db3", StringComparison.OrdinalIgnoreCase) ? DatabaseType.SQLite : DatabaseType.Access_2008;
                    dbInfo.ServerOrPath = Path.GetDirectoryName(file);
                    dbInfo.DatabaseName = Path.GetFileName(file);
                    dbInfo.Authentication = AuthenticationType.None;
                    
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					
                    // When the info is invalid the bracket calls are skipped, but the reload and
                    // the message still follow.
                    if (ConnectionInfo.IsValid(dbInfo))
					{
						string filterBefore = "T0.MI_DatabaseKey Like '" + EscapeLiteral(file) + "%'";
						MetaDBIndexer.BeforeIndex(this.m_indexDatabase, filterBefore);
						
						using(DataConnector dbConnector = ProjectsHelper.GetDataConnector(dbInfo))
						{
							if(dbConnector.TryConnect(false, 5, false, 0) == CheckStateType.Success)
							{
								UserDatabase db = new UserDatabase(new DataConnector(dbConnector, "WCUSER"));
								db.AttachMetaDb();

								// don't use automated transactions... so rollback...
								this.m_indexDatabase.Rollback();
								
								MetaDBIndexer indexer = new MetaDBIndexer(this.m_indexDatabase);
								indexer.MessageHandler += ShowMessage;
								indexer.CreateSectionIndex(db, file);			
								indexer.MessageHandler -= ShowMessage;
							}
							if (dbConnector.State != System.Data.ConnectionState.Closed) dbConnector.Close();
							dbConnector.Dispose();
						}

						// The same prefix as filterBefore, narrowed to rows whose MI_Control is 1.
						string filterAfter = "(T0.MI_DatabaseKey Like '" + EscapeLiteral(file) + "%') AND (T0.MI_Control = " + Convert.ToInt32(true) + ")";
						MetaDBIndexer.AfterIndex(this.m_indexDatabase, filterAfter);
					}
                    
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    
                    this.ReloadIndexDatabase();
                    MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgIndexCreatedFromDB","Index successsfully created from database!"), EDITOR_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        
        private void toolStripCreateFromDB_Click(object sender, EventArgs e)
        {
            menuItemToolsCreateFromDB_Click(this.menuItemToolsCreateFromDB, new EventArgs());
        }

        /// <summary>
        /// Indexes the database of each selected project directory. Data sources that start with
        /// ".\" are rewritten to start with the computer name, so ".\INST" becomes
        /// "&lt;computer&gt;\INST". The bracket criteria use the directory's data source joined
        /// with its database name, while CreateSectionIndex receives the system connector's data
        /// source.
        /// </summary>
        private void menuItemToolsCreateFromDirectory_Click(object sender, EventArgs e)
        {
            MetaDBByDirectory dialog = new MetaDBByDirectory("Meta-DB (Indexer) - " + Translation.Txt(CLASS_NAME, "TxtCreateFromDir","Create index from directory"));
            if (dialog.ShowDialog(ShowMode.OkButton, PresetMode.ApplyPresetsAndSave, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration) == DialogResult.OK)
            {
                List<TORLATIX.ValvaRia.Data.EF.PROJDIR> selection = dialog.ProjectDirs;
                if (selection.Count > 0)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    
					ConnectionInfo serverInfo = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector.InformationEx;
                    // Rewrites only the leading form; other data sources pass through unchanged.
                    if (serverInfo.DataSource.StartsWith(".\\")) serverInfo.DataSource = serverInfo.DataSource.Replace(".\\", CoreLib.ComputerName() + "\\");
                    foreach (TORLATIX.ValvaRia.Data.EF.PROJDIR each in selection)
					{
						TORLATIX.ValvaRia.Business.ProjectDir projDir = new TORLATIX.ValvaRia.Business.ProjectDir(each);
						ConnectionInfo dbInfo = projDir.GetConnection();
						if (ConnectionInfo.IsValid(dbInfo))
						{
							if (dbInfo.DataSource.StartsWith(".\\")) dbInfo.DataSource = dbInfo.DataSource.Replace(".\\", CoreLib.ComputerName() + "\\");
							string filterBefore = "T0.MI_DatabaseKey Like '" + EscapeLiteral(Path.Combine(dbInfo.DataSource, dbInfo.DatabaseName)) + "%'";
							MetaDBIndexer.BeforeIndex(this.m_indexDatabase, filterBefore);
							
							using(DataConnector dbConnector = ProjectsHelper.GetDataConnector(dbInfo))
							{
								if(dbConnector.TryConnect(false, 5, false, 0) == CheckStateType.Success)
								{
									UserDatabase db = new UserDatabase(new DataConnector(dbConnector, "WCUSER"));
									db.AttachMetaDb();
									
									// don't use automated transactions... so rollback...
									this.m_indexDatabase.Rollback();
									
									MetaDBIndexer indexer = new MetaDBIndexer(this.m_indexDatabase);
									indexer.MessageHandler += ShowMessage;
									indexer.CreateSectionIndex(db, serverInfo.DataSource);			
									indexer.MessageHandler -= ShowMessage;
								}
								if (dbConnector.State != System.Data.ConnectionState.Closed) dbConnector.Close();
								dbConnector.Dispose();
							} 
							
							string filterAfter = "(T0.MI_DatabaseKey Like '" + EscapeLiteral(Path.Combine(dbInfo.DataSource, dbInfo.DatabaseName)) + "%') AND (T0.MI_Control = " + Convert.ToInt32(true) + ")";
							MetaDBIndexer.AfterIndex(this.m_indexDatabase, filterAfter);
						}
					}         
									
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
	
                    this.ReloadIndexDatabase();
                    MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgIndexCreatedFromDir","Index successsfully created from directory!"), EDITOR_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        
        private void toolStripCreateFromDirectory_Click(object sender, EventArgs e)
        {
            menuItemToolsCreateFromDirectory_Click(this.menuItemToolsCreateFromDirectory, new EventArgs());
        }
        
        /// <summary>
        /// Indexes every database on a server picked from the dialog list. Texts[0] is the data
        /// source, and Texts[1] starting with "ORACLE" selects Oracle; anything else selects
        /// SqlServer. Credentials come from the login dialog, and cancelling it ends the handler
        /// without changes. The same Before/After bracket runs around CreateFromServer, keyed by
        /// the data source.
        /// </summary>
        private void menuItemToolsCreateFromServer_Click(object sender, EventArgs e)
        {
            MetaDBByServer dialog = new MetaDBByServer("Meta-DB (Indexer) - " + Translation.Txt(CLASS_NAME, "TxtCreateFromServer","Create index from server"));
            if (dialog.ShowDialog(ShowMode.OkButton, PresetMode.ApplyPresetsAndSave, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration) == DialogResult.OK)
            {
                AdvancedItem selection = (AdvancedItem)(dialog.listServers.SelectedItem);
                if (selection != null)
                {
                    ConnectionInfo serverInfo = new ConnectionInfo();
                    serverInfo.DatabaseType = (selection.Texts[1].StartsWith("ORACLE"))? DatabaseType.Oracle : DatabaseType.SqlServer;
                    serverInfo.DataSource = selection.Texts[0];

                    MetaDBServerLogin login = new MetaDBServerLogin();
                    if (login.ShowDialog(this) == DialogResult.OK)
                    {
                        serverInfo.Authentication = AuthenticationType.UserAndPassword;
                        serverInfo.IntegratedSecurity = login.checkTrusted.Checked;
                        serverInfo.UserName = login.textUsername.Text;
                        serverInfo.Password = login.textPassword.Text;
                        // A service named "MSSQLSERVER" is cleared to an empty string.
                        if (serverInfo.Service == "MSSQLSERVER") serverInfo.Service = "";

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        // transaction...
                        string filterBefore = "T0.MI_DatabaseKey Like '" + EscapeLiteral(serverInfo.DataSource) + "%'";
                        MetaDBIndexer.BeforeIndex(this.m_indexDatabase, filterBefore);

                        // read server databases...
                        MetaDBIndexer indexer = new MetaDBIndexer(this.m_indexDatabase);
                        indexer.MessageHandler += ShowMessage;
                        indexer.CreateFromServer(serverInfo);		
                        indexer.MessageHandler -= ShowMessage;

                        // transaction...
                        string filterAfter = "(T0.MI_DatabaseKey Like '" + EscapeLiteral(serverInfo.DataSource) + "%') AND (T0.MI_Control = " + Convert.ToInt32(true) + ")";
                        MetaDBIndexer.AfterIndex(this.m_indexDatabase, filterAfter);

                        // finish...
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                        this.ReloadIndexDatabase();
                        MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgIndexCreatedFromServer","Index successfully created from server!"), EDITOR_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
        
        private void toolStripCreateFromServer_Click(object sender, EventArgs e)
        {
            menuItemToolsCreateFromServer_Click(this.menuItemToolsCreateFromServer, new EventArgs());
        }
		
        /// <summary>
        /// Indexes the databases under a chosen folder, with the Before/After bracket keyed by the
        /// selected path. The browser starts at "C:\" and cannot create folders.
        /// </summary>
        private void menuItemToolsCreateFromFolder_Click(object sender, EventArgs e)
        {
			this.folderBrowserDialog.Description = Translation.Txt(CLASS_NAME, "TxtCreateFromFolder", "Create index from folder");
			this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
			this.folderBrowserDialog.SelectedPath = "C:\\";
			this.folderBrowserDialog.ShowNewFolderButton = false;
            if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				
				// transaction...
				string filterBefore = "T0.MI_DatabaseKey Like '" + EscapeLiteral(this.folderBrowserDialog.SelectedPath) + "%'";
				MetaDBIndexer.BeforeIndex(this.m_indexDatabase, filterBefore);
			
				// read folder databases...
				MetaDBIndexer indexer = new MetaDBIndexer(this.m_indexDatabase);
				indexer.MessageHandler += ShowMessage;
				indexer.CreateFromFolder(this.folderBrowserDialog.SelectedPath);			
				indexer.MessageHandler -= ShowMessage;

				// transaction...
				string filterAfter = "(T0.MI_DatabaseKey Like '" + EscapeLiteral(this.folderBrowserDialog.SelectedPath) + "%') AND (T0.MI_Control = " + Convert.ToInt32(true) + ")";
				MetaDBIndexer.AfterIndex(this.m_indexDatabase, filterAfter);

				// finish...
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                this.ReloadIndexDatabase();
                MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgIndexCreatedFromFolder","Index Successfully created from folder!"), EDITOR_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void toolStripCreateFromFolder_Click(object sender, EventArgs e)
        {
            menuItemToolsCreateFromFolder_Click(this.menuItemToolsCreateFromFolder, new EventArgs());
        }
        
        private void menuItemHelpAbout_Click(object sender, EventArgs e)
        {
            MetaDBAbout dialog = new MetaDBAbout();
            dialog.ShowDialog(this);
        }

        #endregion
        
		#region Help Methods...
		
        /// <summary>
        /// Parses the value's text with the current culture and returns yyyy-MM-dd, or yyyy-MM-dd
        /// HH:mm:ss when m_dateTimeFormat is 2. Null or unparsable input returns an empty string.
        /// </summary>
        private string ToShortDate(object value)
        {
            if (value != null)
            {
                try
                {
                    DateTime date = DateTime.Parse(value?.ToString() ?? "");
                    if (this.m_dateTimeFormat == 2) return date.ToString("yyyy-MM-dd HH:mm:ss");
                    return date.ToString("yyyy-MM-dd");
                }
                catch {}
            }
            return "";
        }
		
		/// <summary>
		/// Doubles single quotes for SQL string literals, so it's becomes it''s; null becomes
		/// empty. % and _ are left as they are.
		/// </summary>
		private static string EscapeLiteral(string value)
		{
			return (value ?? "").Replace("'", "''");
		}
		
		/// <summary>
		/// Status callback for MetaDBIndexer. DoEvents lets the label repaint while indexing runs
		/// on the UI thread, and the wait cursor is set again afterwards.
		/// </summary>
		private void ShowMessage(object sender, string text)
		{
			this.statusMainLabel.Text = text;
			System.Windows.Forms.Application.DoEvents();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
		}

        /// <summary>
        /// Removes the tab just before the placeholder until only the first filter and the
        /// placeholder remain. With 4 tabs it removes index 2, then index 1.
        /// </summary>
        private void RemoveAdditionalTabs()
		{
			while (this.tabFilter.TabPages.Count > 2)
			{
				int removeIndex = (this.tabFilter.TabPages.Count - 2);
				if ((removeIndex >= 0) && (removeIndex < this.tabFilter.TabPages.Count))
				{
					this.tabFilter.TabPages.RemoveAt(removeIndex);
				}
			}
		}

		#endregion

		/// <summary>
		/// Creates a database at the chosen path with the same Create call as
		/// menuItemFileNew_Click, but without deleting an existing file first. It then copies the
		/// METACOL and METAIDX tables from the open index into the new database.
		/// </summary>
		private void menuItemToolsTransferIndex_Click(object sender, EventArgs e)
		{
			this.saveFileDialog.Title = EDITOR_NAME + " - " + Translation.Txt(CLASS_NAME, "txtSaveAs", "Save Index Database as...");
			this.saveFileDialog.InitialDirectory = "C:\\";
            this.saveFileDialog.AddExtension = true;
            this.saveFileDialog.CheckPathExists = true;
            this.saveFileDialog.DefaultExt = ".db3";
            this.saveFileDialog.Filter = Translation.Alt(CLASS_NAME, "txtIndexSaveAs", "Index Database Files (*.db3)|{0}|All Files (*.*)|{1}", "*.db3", "*.*");
            this.saveFileDialog.FilterIndex = 0;
            this.saveFileDialog.FileName = "New_Index_Database.db3";
			if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				string file = this.saveFileDialog.FileName;
				ConnectionInfo dbInfo = new ConnectionInfo();
				dbInfo.DatabaseType = file.EndsWith(".db3", StringComparison.OrdinalIgnoreCase) ? DatabaseType.SQLite : DatabaseType.Access_2008;
				dbInfo.ServerOrPath = System.IO.Path.GetDirectoryName(file);
				dbInfo.DatabaseName = System.IO.Path.GetFileName(file);
				dbInfo.Authentication = AuthenticationType.None;
				TORLATIX.ValvaRia.Database.MetaDatabase.Create(4116, dbInfo, "");
				
				List<string> tables = new List<string>() {"METACOL", "METAIDX"};
				DatabaseTransfer transfer = new DatabaseTransfer(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase, "WCMETA");
				transfer.IncludeTables = tables;
				// The source connector is built from m_indexInfo, so an index database must be
				// open.
				transfer.SrcConnector = new DataConnector(this.m_indexInfo);
				transfer.DstConnector = new DataConnector(dbInfo);
				transfer.Copy();
				transfer.Close();
				
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				MessageBox.Show(Translation.Msg(CLASS_NAME, "MsgIndexTransferOK", "Index successfully transfered!"), EDITOR_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

        private void menuItemToolsPrintReport_Click(object sender, EventArgs e)
        {
            this.PrintMetaDbReport();
        }

        private void menuItemToolsDesignReport_Click(object sender, EventArgs e)
        {
            this.PrintMetaDbReport(designReport: true);
        }

        /// <summary>
        /// Wraps the plain index report in a factory and passes it to PrintReport with its template
        /// name and title.
        /// </summary>
        private void PrintMetaDbReport(bool designReport = false)
        {
            Func<string, global::TORLATIX.ValvaRia.Reporting.Base.BaseReport> reportFactory = (reportFile) =>
                    new MetaDB.Report.MetaDbReport(reportFile, this.m_indexDatabase);
            string titleReport = Translation.Txt(CLASS_NAME, "MetaDbReportTitle", "Meta DB Report");
            this.PrintReport("MetaDbReportTemplate", titleReport, reportFactory, designReport);
        }
		
		/// <summary>
		/// The filter dialog is shown only when printing; design mode uses its default values. The
		/// factory reads the dialog's fields, so PrintReport runs inside the using block before the
		/// dialog is disposed.
		/// </summary>
		private void PrintWorkOrderReport(bool designReport = false)
		{
			using (TORLATIX.App.ValvaRia.MetaDB.Report.OperatorSummaryFilterDialog dialog = new TORLATIX.App.ValvaRia.MetaDB.Report.OperatorSummaryFilterDialog(this.m_indexDatabase))
			{    
				if(!designReport && dialog.ShowDialog() != DialogResult.OK) return;

				Func<string, global::TORLATIX.ValvaRia.Reporting.Base.BaseReport> reportFactory = (reportFile) =>
						new MetaDB.Report.MetaDbOperatorSummaryReport(
							reportFile,
							dialog.OperatorName,
							dialog.FromDateTime,
							dialog.ToDateTime,
							this.m_indexDatabase);
				string titleReport = Translation.Txt(CLASS_NAME, "MetaDbOperatorSummaryReportTtitle", "Meta DB Operator Summary Report");
				this.PrintReport("MetaDbOperatorSummaryReportTemplate", titleReport, reportFactory, designReport);
			}
        }

        /// <summary>
        /// Appends .lst to the template name, builds the report through the factory and generates
        /// it. Design mode writes to a temporary file. Printing writes to a PDF the user picks, and
        /// cancelling returns before anything is built. After a successful print the preview files
        /// are merged into the target, which is opened with its associated program. Preview files
        /// are deleted on every path after generation.
        /// </summary>
        private void PrintReport(
                    string reportFile,
                    string titleReport,
                    Func<string, global::TORLATIX.ValvaRia.Reporting.Base.BaseReport> reportFactory,
                    bool designReport = false)
        {
            const string reportFilePostfix = ".lst";

            // GetTempFileName creates an empty file and returns its path. When printing, the
            // variable is replaced by the chosen file.
            string fileTarget = Path.GetTempFileName();
            if (!designReport && !this.TryGetReportTargetFile(out fileTarget)) return;

            TORLATIX.App.ValvaRia.MetaDB.Report.MetaDbPrintSettings printSettings =
                        new MetaDB.Report.MetaDbPrintSettings();
            printSettings.SourceReportPath = printSettings.CommonReportsPath;
            printSettings.OptGeneral.OutputFilePath = fileTarget;

            global::TORLATIX.ValvaRia.Reporting.Base.BaseReport report = reportFactory(reportFile + reportFilePostfix);
            report.m_printSettings = printSettings;
            global::TORLATIX.ValvaRia.Reporting.Base.GenerateStatus generateStatus;
            if (designReport)
            {
                generateStatus = report.GenerateReport(true, false, titleReport);
            }
            else
            {
                // The loading box is shown only while printing and closes right after generation.
                global::TORLATIX.ValvaRia.SplashScreen.LoadingBoxGateway.Show(this, "Printing report", 0);
                generateStatus = report.GenerateReport(false, true, titleReport);
                global::TORLATIX.ValvaRia.SplashScreen.LoadingBoxGateway.Close();
            }

            if (generateStatus != global::TORLATIX.ValvaRia.Reporting.Base.GenerateStatus.Success)
            {
                MessageBox.Show("Report cannot be printed.", "Error during printing", MessageBoxButtons.OK, MessageBoxIcon.Error);
                printSettings.DeletePreviewFiles();
                return;
            }

            if (!designReport)
            {
                printSettings.MergePreviewFiles(fileTarget);
                Process.Start(fileTarget);
            }
            printSettings.DeletePreviewFiles();
        }

        /// <summary>
        /// Returns false when the dialog is cancelled or returns an empty name; fileTarget is then
        /// empty.
        /// </summary>
        private bool TryGetReportTargetFile(out string fileTarget)
        {
            fileTarget = string.Empty;
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "PDF File (*.pdf)|*.pdf";
            fileDialog.RestoreDirectory = true;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                fileTarget = fileDialog.FileName;
            }
            return !string.IsNullOrEmpty(fileTarget);
        }

        /// <summary>
        /// Wired in the designer to the Print Operator Summary Report menu item.
        /// </summary>
        private void printWorkOrderReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
			this.PrintWorkOrderReport();
		}

		/// <summary>
		/// Wired in the designer to the design item for the operator summary report, which
		/// EnableReportDesign shows or hides.
		/// </summary>
		private void desingWorkOrderReportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.PrintWorkOrderReport(true);
		}
	}
}
