/*
 * Hosts an ObservationCatalogEditor control and connects menus, toolbar buttons and a status strip
 * to its catalog operations: new, copy, open, close, save, import/export (database, XML, Excel),
 * check, profile and component copy, log/trash cleanup and text search. The constructor sets the
 * control's paths, connection and settings from TORLATIXCommon.Application before the user can do
 * anything; afterwards the control reports back through OnUpdateProgress, OnLoadedStatus and
 * OnError. m_saveSettings, read from the "[CatalogEditor]" config section, decides whether saving
 * is allowed, whether it must be confirmed, and whether Save goes to a database, an export dialog
 * or the last XML folder. Writing XML runs through ExportCatalogToXML, which also updates the
 * five-slot recent list that is mirrored in the File menu and the toolbar drop-down. Dispose
 * detaches every handler and disposes the text search form and the editor control exactly once.
 */
using TORLATIX.App.ValvaRia.VX.APIValidations;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Catalog.Conversion;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Inspection;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.UI;
using global::ValvaRia.API.Validations;
using DataColumn = System.Data.DataColumn;
using DataTable = System.Data.DataTable;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class NewCatalogEditor : Form
    {

        #region -=[ Constants ]=------------------------------------------------
        /// <summary>
        /// Full type name, used as the key scope for Translation lookups and as the module name
        /// passed to OnError.
        /// </summary>
        private static string CLASS_NAME = typeof(NewCatalogEditor).FullName;
        #endregion -[ Constants ]----------------------------------------------

        #region -=[ Variables ]=-----------------------------------------------
        private bool m_disposed = false;
        /// <summary>
        /// Save level from the config "Save" flags: 0 or 1 keep saving disabled, 2 enables it, 3
        /// also asks for confirmation and routes non-database saves through the export dialog.
        /// </summary>
        private int m_saveSettings;
        /// <summary>
        /// Folder the quick Save writes XML into; it starts as the catalog path and becomes the
        /// folder of the last file imported through the Import menu.
        /// </summary>
        private string m_lastLoadedXML;
        /// <summary>
        /// Flags for recent slots 1 to 4 that hold a path; UpdateRecentList reads them to know
        /// which slots to push down. Slot 5 has no flag because nothing is shifted out of it.
        /// </summary>
        private bool m_recent1 = false;
        private bool m_recent2 = false;
        private bool m_recent3 = false;
        private bool m_recent4 = false;
        /// <summary>
        /// Current text search window, if any; only one is kept, and its OnGo handler must be
        /// removed before it is replaced or disposed.
        /// </summary>
        private CatalogEditorTextSearch m_textSearchForm;
        #endregion -[ Variables ]----------------------------------------------

        #region -=[ Properties ]=----------------------------------------------

        #endregion -[ Properties ]---------------------------------------------

        /// <summary>
        /// Order matters here: InitializeComponent creates the controls, InitializeSettings reads
        /// config into the menus, and only then is the editor control given its database, config,
        /// user and paths, which replace the placeholder paths set in the designer.
        /// </summary>
        public NewCatalogEditor()
            : base()
        {
            // Default initialization
            InitializeComponent();

            // Set icon
            Icon = VxIconProvider.GetIcon();

            // Initialize settings from the sconfig-file
            InitializeSettings();

            // Initialize the editor-control
            catalogEditor.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
            // The editor needs the configuration, user and workstation before its own
            // InitializeSettings and connection setup below run.
            catalogEditor.ProgramConfig = TORLATIXCommon.Application.Configuration;
            catalogEditor.UserName = TORLATIXCommon.Application.CurrentUser.UserName;
            catalogEditor.WorkstationName = TORLATIXCommon.Application.WorkstationName;
            // m_lastLoadedXML starts at the catalog folder, so a quick Save before any import
            // writes into that folder.
            catalogEditor.CatalogPath = m_lastLoadedXML = TORLATIXCommon.Application.Environment.CatalogPath;
            catalogEditor.MetaPath = TORLATIXCommon.Application.Environment.MetaPath;
            catalogEditor.SchemaPath = TORLATIXCommon.Application.Environment.SchemaPath;
            catalogEditor.MemoPath = TORLATIXCommon.Application.Environment.MemoPath;
            
            catalogEditor.DefaultSchema = "WCCAT.xsd";
            catalogEditor.ProtocolFilePath = Path.Combine(TORLATIXCommon.Application.Environment.ProtocolPath, "CatalogEditor_check.txt");
            
            // Initializers run in sequence: settings, empty catalog base, default catalog
            // connection, empty meta base, then the global meta catalog;
            // InitializeDefaultCatalogConnection supplies the DefaultCatalogInfo used later by
            // Open, Delete and the profile dialogs.
            catalogEditor.InitializeSettings();
            catalogEditor.InitializeCatalogBase(null);
            catalogEditor.InitializeDefaultCatalogConnection();
            catalogEditor.InitializeMetaBase(null);
            catalogEditor.InitializeGlobalMetaCatalog();

            // Handlers are attached before InitializeErrorHandlers and ClearEditor so any
            // progress, status or error these report already reaches the form.
            catalogEditor.OnUpdateProgress += OnUpdateProgress;
            catalogEditor.OnLoadedStatus += OnLoadedStatus;
            catalogEditor.OnError += OnError;
            catalogEditor.InitializeErrorHandlers();

            catalogEditor.ClearEditor();
            // Gives the editor the Remove Score Class menu item so it can reach that item itself;
            // this form toggles its Checked state in menuItemEditRemoveScoreClass_Click.
            catalogEditor.RemoveScoreClassMenuItem = menuItemEditRemoveScoreClass;

            // Set last position and size of the window from file
            clsScreenSettingsHelper.RestoreScreenSettings(this, TORLATIXCommon.Application.Environment.CatalogEditorScreenSettingsPath, clsScreenSettingsHelper.ScreenRestoreOptions.All, null);
        }

        /// <summary>
        /// Runs once the form first appears: the loading box stays open through construction and is
        /// closed here, with the wait cursor shown meanwhile.
        /// </summary>
        private void NewCatalogEditor_Shown(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            LoadingBoxGateway.Close(false);

            Cursor.Current = Cursors.Default;

            ValidDefaultCatalog(catalogEditor.DefaultCatalogInfo);
        }

        /// <summary>
        /// Screen settings are written before the confirmation prompt, so position and size are
        /// saved even when the user cancels the close.
        /// </summary>
        private void NewCatalogEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save settings to config file
            clsScreenSettingsHelper.SaveScreenSettings(this, TORLATIXCommon.Application.Environment.CatalogEditorScreenSettingsPath);

            // Ask if it's really wanted
            if (VXMessageBox.Show(
                "Do you really want to close the editor?",
                "Catalog Editor - Exit",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
            {
                // Cancelling the event keeps the form open; nothing is disposed.
                e.Cancel = true;
                return;
            }

            // The form disposes itself on a confirmed close; the m_disposed guard in Dispose keeps
            // a later framework Dispose call from repeating the cleanup.
            Dispose();
            return;
        }

        /// <summary>
        /// Removes every handler that the designer and constructor attached, including the text
        /// search form's OnGo, so none of them fires while the form and the editor control are
        /// being torn down. Called only from Dispose.
        /// </summary>
        private void DetachEventHandlers()
        {
            if (m_textSearchForm != null)
                m_textSearchForm.OnGo -= OnGo;

            catalogEditor.OnUpdateProgress -= OnUpdateProgress;
            catalogEditor.OnLoadedStatus -= OnLoadedStatus;
            catalogEditor.OnError -= OnError;
            menuItemFileNew.Click -= menuItemFileNew_Click;
            menuItemFileCopy.Click -= menuItemFileCopy_Click;
            menuItemFileOpen.Click -= menuItemFileOpen_Click;
            menuItemFileClose.Click -= menuItemFileClose_Click;
            menuItemFileSave.Click -= menuItemFileSave_Click;
            menuItemFileImport.Click -= menuItemFileImport_Click;
            menuItemFileExport.Click -= menuItemFileExport_Click;
            menuItemFileRecent1.Click -= toolStripRecent_Click;
            menuItemFileRecent2.Click -= toolStripRecent_Click;
            menuItemFileRecent3.Click -= toolStripRecent_Click;
            menuItemFileRecent4.Click -= toolStripRecent_Click;
            menuItemFileRecent5.Click -= toolStripRecent_Click;
            menuItemFileDelete.Click -= menuItemFileDelete_Click;
            menuItemFileProperties.Click -= menuItemFileProperties_Click;
            menuItemFileExit.Click -= menuItemFileExit_Click;
            menuItemEditAddProfile.Click -= menuItemEditAddProfile_Click;
            menuItemEditDeleteProfile.Click -= menuItemEditDeleteProfile_Click;
            menuItemEditAddComponentScoring.Click -= menuItemEditCopyComponentScoring_Click;
            menuItemEditAddComponentParameter.Click -= menuItemEditCopyComponentParameter_Click;
            menuItemEditDeleteLog.Click -= menuItemEditDeleteLog_Click;
            menuItemEditDeleteTrash.Click -= menuItemEditDeleteTrash_Click;
            menuItemEditRemoveScoreClass.Click -= menuItemEditRemoveScoreClass_Click;
            menuItemViewCheck.Click -= menuItemViewCheck_Click;
            menuItemToolsCheckCatalog.Click -= menuItemToolsCheckCatalog_Click;
            menuItemToolsCheckColumns.Click -= menuItemToolsCheckColumns_Click;
            menuItemToolsExcelImport.Click -= menuItemToolsExcelImport_Click;
            menuItemToolsExcelExport.Click -= menuItemToolsExport_Click;
            menuItemToolsUndoDelete.Click -= menuItemToolsUndoDelete_Click;
            menuItemToolsDeleteFinal.Click -= menuItemToolsDeleteFinal_Click;
            menuItemToolsTextSearch.Click -= menuItemToolsTextSearch_Click;
            menuItemToolsJoinCatalogs.Click -= menuItemToolsJoinCatalogs_Click;
            menuItemToolsMetaLoad.Click -= menuItemToolsMetaLoad_Click;
            menuItemToolsMetaSave.Click -= menuItemToolsMetaSave_Click;
            menuItemHelpAbout.Click -= menuItemHelpAbout_Click;
            buttonNewCatalog.Click -= buttonNewCatalog_Click;
            buttonCopyCatalog.Click -= buttonCopyCatalog_Click;
            buttonOpenCatalog.Click -= buttonOpenCatalog_Click;
            buttonCloseCatalog.Click -= buttonCloseCatalog_Click;
            buttonSaveCatalog.Click -= buttonSaveCatalog_Click;
            buttonImportCatalog.Click -= buttonImportCatalog_Click;
            buttonExportCatalog.Click -= buttonExportCatalog_Click;
            toolStripRecent1.Click -= toolStripRecent_Click;
            toolStripRecent2.Click -= toolStripRecent_Click;
            toolStripRecent3.Click -= toolStripRecent_Click;
            toolStripRecent4.Click -= toolStripRecent_Click;
            toolStripRecent5.Click -= toolStripRecent_Click;
            buttonDeleteCatalog.Click -= buttonDeleteCatalog_Click;
            buttonExitProgram.Click -= buttonExitProgram_Click;
            buttonAddProfile.Click -= buttonAddProfile_Click;
            buttonDeleteProfile.Click -= buttonDeleteProfile_Click;
            buttonCheckCatalog.Click -= buttonCheckCatalog_Click;
            buttonExcelImport.Click -= buttonExcelImport_Click;
            buttonExcelExport.Click -= buttonExcelExport_Click;
            buttonTextSearch.Click -= buttonTextSearch_Click;
            buttonLockCatalog.Click -= buttonLogCatalog_Click;
            catalogEditor.OnDirty -= catalogEditor_OnDirty;
            FormClosing -= NewCatalogEditor_FormClosing;
            Shown -= NewCatalogEditor_Shown;
        }

        /// <summary>
        /// Reads the "[CatalogEditor]" section into m_saveSettings and the recent-catalog slots,
        /// then sets the Save button. Called from the constructor and again after the Properties
        /// dialog is confirmed.
        /// </summary>
        private void InitializeSettings()
        {
            if (TORLATIXCommon.Application.Configuration != null)
            {
                // The level is the position of the last true flag among the first three. Example:
                // flags [true, false, true] give 3, [true, true, false] give 2, [false, false,
                // false] give 0, because each later true check overwrites the earlier result.
                object[] resultFlags = TORLATIXCommon.Application.Configuration.Get("[CatalogEditor]", "Save", null);
                m_saveSettings = 0;
                if (resultFlags.Length >= 1 && CoreLib.ToBool(resultFlags[0])) m_saveSettings = 1;
                if (resultFlags.Length >= 2 && CoreLib.ToBool(resultFlags[1])) m_saveSettings = 2;
                if (resultFlags.Length >= 3 && CoreLib.ToBool(resultFlags[2])) m_saveSettings = 3;


               // Wildcard key: the returned array is read as RecentCatalogs1 to RecentCatalogs5 in
               // order; shorter arrays fill only the leading slots.
               resultFlags = TORLATIXCommon.Application.Configuration.Get("[CatalogEditor]", "RecentCatalogs*", null);
                if (resultFlags.Length >= 1)
                {
                    // A null or empty entry leaves its slot as the designer created it, and its
                    // m_recent flag stays false.
                    if ((resultFlags[0]?.ToString() ?? "") != "")
                    {
                        menuItemFileRecent1.Text = toolStripRecent1.Text = (resultFlags[0]?.ToString() ?? "");
                        menuItemFileRecent1.Visible = true;
                        toolStripRecent1.Visible = true;
                        m_recent1 = true;
                    }
                }
                if (resultFlags.Length >= 2)
                {
                    if ((resultFlags[1]?.ToString() ?? "") != "")
                    {
                        menuItemFileRecent2.Text = toolStripRecent2.Text = (resultFlags[1]?.ToString() ?? "");
                        menuItemFileRecent2.Visible = true;
                        toolStripRecent2.Visible = true;
                        m_recent2 = true;
                    }
                }
                if (resultFlags.Length >= 3)
                {
                    if ((resultFlags[2]?.ToString() ?? "") != "")
                    {
                        menuItemFileRecent3.Text = toolStripRecent3.Text = (resultFlags[2]?.ToString() ?? "");
                        menuItemFileRecent3.Visible = true;
                        toolStripRecent3.Visible = true;
                        m_recent3 = true;
                    }
                }

                if (resultFlags.Length >= 4)
                {
                    if ((resultFlags[3]?.ToString() ?? "") != "")
                    {
                        menuItemFileRecent4.Text = toolStripRecent4.Text = (resultFlags[3]?.ToString() ?? "");
                        menuItemFileRecent4.Visible = true;
                        toolStripRecent4.Visible = true;
                        m_recent4 = true;
                    }
                }
                // Slot 5 is filled without a flag; UpdateRecentList overwrites it only from slot
                // 4.
                if (resultFlags.Length >= 5)
                {
                    if ((resultFlags[4]?.ToString() ?? "") != "")
                    {
                        menuItemFileRecent5.Text = toolStripRecent5.Text = (resultFlags[4]?.ToString() ?? "");
                        menuItemFileRecent5.Visible = true;
                        toolStripRecent5.Visible = true;
                    }
                }
            }

            // The Save button is usable only from level 2 on; OnLoadedStatus later also ties it to
            // whether a catalog is loaded.
            if (m_saveSettings < 2)
            {
                buttonSaveCatalog.Enabled = false;
            }
            else
            {
                buttonSaveCatalog.Enabled = true;
            }
        }

        /// <summary>
        /// Puts filePath at the top of the recent list, pushes older entries down one slot and
        /// writes all five slots back to the config. If filePath already equals slot 1, nothing
        /// changes and nothing is saved.
        /// </summary>
        private void UpdateRecentList(string filePath)
        {
            // Only a match with slot 1 is skipped; a path equal to a lower slot is still pushed to
            // the top.
            if (menuItemFileRecent1.Text != filePath)
            {
                // Slots are shifted from the bottom up so each copy reads a value not yet
                // overwritten. Example: slots A, B, C with flags 1 to 3 set and new path D: slot 4
                // gets C (flag 4 set), slot 3 gets B, slot 2 gets A, slot 1 gets D, giving D, A,
                // B, C; slot 5 stays as it was.
                if (m_recent4)
                {
                    menuItemFileRecent5.Text = toolStripRecent5.Text = menuItemFileRecent4.Text;
                    menuItemFileRecent5.Visible = true;
                    toolStripRecent5.Visible = true;
                }
                if (m_recent3)
                {
                    menuItemFileRecent4.Text = toolStripRecent4.Text = menuItemFileRecent3.Text;
                    menuItemFileRecent4.Visible = true;
                    toolStripRecent4.Visible = true;
                    m_recent4 = true;
                }
                if (m_recent2)
                {
                    menuItemFileRecent3.Text = toolStripRecent3.Text = menuItemFileRecent2.Text;
                    menuItemFileRecent3.Visible = true;
                    toolStripRecent3.Visible = true;
                    m_recent3 = true;
                }
                if (m_recent1)
                {
                    menuItemFileRecent2.Text = toolStripRecent2.Text = menuItemFileRecent1.Text;
                    menuItemFileRecent2.Visible = true;
                    toolStripRecent2.Visible = true;
                    m_recent2 = true;
                }
                // The new path always lands in slot 1 and both the menu and toolbar copies are
                // made visible.
                menuItemFileRecent1.Text = toolStripRecent1.Text = filePath;
                menuItemFileRecent1.Visible = true;
                toolStripRecent1.Visible = true;
                m_recent1 = true;

                // Save current state
                TORLATIXCommon.Application.Configuration.Set("[CatalogEditor]", "RecentCatalogs1", ConfigControl.REPLACE, menuItemFileRecent1.Text);
                TORLATIXCommon.Application.Configuration.Set("[CatalogEditor]", "RecentCatalogs2", ConfigControl.REPLACE, menuItemFileRecent2.Text);
                TORLATIXCommon.Application.Configuration.Set("[CatalogEditor]", "RecentCatalogs3", ConfigControl.REPLACE, menuItemFileRecent3.Text);
                TORLATIXCommon.Application.Configuration.Set("[CatalogEditor]", "RecentCatalogs4", ConfigControl.REPLACE, menuItemFileRecent4.Text);
                TORLATIXCommon.Application.Configuration.Set("[CatalogEditor]", "RecentCatalogs5", ConfigControl.REPLACE, menuItemFileRecent5.Text);
                // Persists the config file so the list survives a restart; the five Set calls only
                // change it in memory until here.
                TORLATIXCommon.Application.Configuration.Save();

            }
        }

        /// <summary>
        /// Returns ConnectionInfo.IsValid for the given info; used for the default, the loaded and
        /// the export connection alike.
        /// </summary>
        private bool ValidDefaultCatalog(ConnectionInfo catalogInfo)
        {
            
            if (!ConnectionInfo.IsValid(catalogInfo))
                return false;

            return true;
        }

        #region -=[ Menu and Toolbar - Events ]=------------------------------
        /// <summary>
        /// Shows the New dialog and, on OK, creates a catalog in the editor from the column
        /// definitions the dialog returns, reporting success or errors in a message box.
        /// </summary>
        private void menuItemFileNew_Click(object sender, EventArgs e)
        {
            using (CatalogEditorNew frm = new CatalogEditorNew("Catalog Editor - New"))
            {
                // The dialog is seeded with the editor's current CatalogCols and ProfileXCols and
                // hands back the edited values through the same properties.
                frm.NewCatalog = catalogEditor.CatalogCols;
                frm.NewProfile = catalogEditor.ProfileXCols;
                if (frm.ShowDialog(
                        ShowMode.SHOW_MODAL_WAIT, PresetMode.MAXIMIZE,
                        TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    
                    Cursor.Current = Cursors.WaitCursor;
                    // NewCatalog returns false when the catalog was created with errors; the
                    // cursor is reset before either message box so it is not left waiting behind
                    // the modal box.
                    if (catalogEditor.NewCatalog(frm.NewCatalog, frm.NewProfile))
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Catalog successfully created!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Catalog created with errors!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }


        /// <summary>
        /// Toolbar buttons forward to their menu handlers so each action has one implementation;
        /// the sender passed on is not read by the handlers.
        /// </summary>
        private void buttonNewCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileNew_Click(menuItemFileNew, new EventArgs());
        }


        /// <summary>
        /// On OK, copies the catalog directory chosen in the dialog into the editor via CopyCatalog
        /// with its flag set to true.
        /// </summary>
        private void menuItemFileCopy_Click(object sender, EventArgs e)
        {
            using (CatalogEditorCopy frm = new CatalogEditorCopy("Catalog Editor - Copy/Clone"))
            {
                if (frm.ShowDialog(
                        ShowMode.SHOW_MODAL_WAIT, PresetMode.MAXIMIZE,
                        TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    CATDIR source = frm.CatalogDirectory;

                    if (catalogEditor.CopyCatalog(source, true))
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Catalog successfully copied/cloned!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Catalog copied/cloned with errors!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void buttonCopyCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileCopy_Click(menuItemFileCopy, new EventArgs());
        }

        /// <summary>
        /// Opens the catalog chosen from the default catalog connection, then shows the lock state
        /// on the lock button.
        /// </summary>
        private void menuItemFileOpen_Click(object sender, EventArgs e)
        {
            using (CatalogEditorOpen frm = new CatalogEditorOpen("Catalog Editor - Open", catalogEditor.DefaultCatalogInfo))
            {
                if (frm.ShowDialog(
                        ShowMode.SHOW_MODAL_WAIT, PresetMode.MAXIMIZE,
                        TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    CATDIR source = frm.CatalogDirectory;

                    // LoadCatalog is called with its flag set to false; a false result covers both
                    // partial loads and failures, hence the combined warning text.
                    if (catalogEditor.LoadCatalog(source, false))
                    {
                        string message;
                        // IsCatalogLocked returns a non-empty message when the catalog is in use;
                        // the button then shows that message checked, otherwise it shows the fixed
                        // "not used" text unchecked.
                        if(!string.IsNullOrEmpty(message = catalogEditor.IsCatalogLocked()))
                        {
                            buttonLockCatalog.Checked = true;
                            buttonLockCatalog.Text = message;
                        }
                        else
                        {
                            buttonLockCatalog.Checked = false;
                            buttonLockCatalog.Text = "This catalog is not used";
                        }
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Catalog successfully loaded!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Catalog loaded with errors or not loaded!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void buttonOpenCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileOpen_Click(menuItemFileOpen, new EventArgs());
        }

        /// <summary>
        /// Unloads the catalog and clears the lock button; the enabled state of the other commands
        /// follows from the editor's OnLoadedStatus event.
        /// </summary>
        private void menuItemFileClose_Click(object sender, EventArgs e)
        {
            catalogEditor.UnloadCatalog();

            buttonLockCatalog.Checked = false;
            buttonLockCatalog.Text = "";
        }

        private void buttonCloseCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileClose_Click(menuItemFileClose, new EventArgs());
        }

        /// <summary>
        /// Save has three routes once a catalog is loaded: a valid loaded connection saves back to
        /// that database; otherwise level 3 opens the export dialog; otherwise the catalog is
        /// written as version 3 XML into m_lastLoadedXML without any prompt.
        /// </summary>
        private void menuItemFileSave_Click(object sender, EventArgs e)
        {
            if (catalogEditor.CatalogLoaded)
            {
                // LoadedCatalogInfo describes where the current catalog came from; for an XML
                // import it is not a valid connection, which selects the XML routes below.
                ConnectionInfo conInfo = catalogEditor.LoadedCatalogInfo;
                if (ValidDefaultCatalog(conInfo))
                {
                    // At level 3 a database save needs an explicit Yes; answering No returns
                    // before any connection is tried.
                    if (m_saveSettings >= 3)
                    {
                        // Have to confirm save to ValvaRia
                        if (VXMessageBox.Show(
                                "Do you really want to save this catalog?",
                                "Catalog Editor - Save", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // TryConnect(false) must report CONNECTED before a CatalogDatabase is built;
                    // otherwise the save is abandoned with a message naming the connection.
                    DataConnectorUI conUI = new DataConnectorUI(conInfo);
                    if (conUI.TryConnect(false) == CheckStateType.CONNECTED)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // The two boolean arguments of SaveCatalog are both false here, unlike the
                        // export routes, which pass true and the dialog's ignore-timestamps
                        // choice.
                        CatalogDatabase catalogDb = new
                            CatalogDatabase(new DataConnector(conUI, "WCCAT", true), false);
                        if (catalogEditor.SaveCatalog(catalogDb, false, false))
                        {
                            Cursor.Current = Cursors.Default;
                            VXMessageBox.Show(
                                "Catalog successfully saved!", "Catalog Editor",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            Cursor.Current = Cursors.Default;
                            VXMessageBox.Show(
                                "Catalog saved with errors!", "Catalog Editor",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        VXMessageBox.Show(
                            "Cannot connect to [" + conUI.ToString() +
                                "]. Catalog not saved!",
                            "Catalog Editor", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    // Level 3 with no valid loaded connection: the user chooses a target in the
                    // export dialog, just as with Export, but without the validation step that
                    // Export runs first.
                    if (m_saveSettings >= 3)
                    {
                        using (CatalogEditorExport frm = new CatalogEditorExport(
                                "Catalog Editor - Export [" +
                                    catalogEditor.CatalogName + ".xml]"))
                        {
                            // The dialog starts with no connection and "other database"
                            // preselected; ignore timestamps defaults to true when the catalog was
                            // loaded from XML.
                            frm.ExportCatalogInfo = null;
                            frm.radioOther.Checked = true;
                            frm.checkIgnoreTimeStamps.Checked = catalogEditor.LoadFromXML;
                            if (frm.ShowDialog(ShowMode.SHOW_MODAL_WAIT, PresetMode.MAXIMIZE, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                            {
                                if (frm.radioOther.Checked) // use other database
                                {
                                    if (ConnectionInfo.IsValid(frm.ExportCatalogInfo))
                                    {
                                        DataConnectorUI conUI = new DataConnectorUI(frm.ExportCatalogInfo);
                                        if (conUI.TryConnect(false) == CheckStateType.CONNECTED)
                                        {
                                            Cursor.Current = Cursors.WaitCursor;
                                            CatalogDatabase catalogDb = new CatalogDatabase(new DataConnector(conUI, "WCCAT", true), false);
                                            if (catalogEditor.SaveCatalog(catalogDb, true, frm.checkIgnoreTimeStamps.Checked))
                                            {
                                                Cursor.Current = Cursors.Default;
                                                VXMessageBox.Show("Catalog successfully saved!", "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            }
                                            else
                                            {
                                                Cursor.Current = Cursors.Default;
                                                VXMessageBox.Show("Catalog saved with errors!", "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                        else
                                        {
                                            VXMessageBox.Show("Cannot connect to [" + conUI.ToString() + "]. Catalog not saved!", "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                    }
                                    else
                                    {
                                        // An invalid connection is reported and nothing is
                                        // written; the null-conditional keeps a null
                                        // ExportCatalogInfo from throwing while the message is
                                        // built.
                                        VXMessageBox.Show("Invalid connection info [" + frm.ExportCatalogInfo?.ToString() + "]. Catalog not saved!", "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                                else // use xml file
                                {

                                    // XML route: the checked version radio button picks both the
                                    // schema file and the version number handed to
                                    // ExportCatalogToXML.
                                    Cursor.Current = Cursors.WaitCursor;

                                    bool encrypt = frm.checkEncrypt.Checked;
                                    string targetFolder = frm.textTargetFolder.Text;
                                    string schemaFilePath = null;
                                    int version = 0;

                                    
                                        // Mapping: version 1 uses VX_Catalog.xsd, 2
                                        // VX_Catalog_Version_2.xsd, 3 VX_Catalog_Version_3.xsd,
                                        // and WCCAT.xsd is version 4. With none checked the schema
                                        // path stays null and the version 0.
                                        if (frm.radioVersion1.Checked)
                                        {
                                            schemaFilePath = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "VX_Catalog.xsd");
                                            version = 1;
                                        }
                                        else if (frm.radioVersion2.Checked)
                                        {
                                            schemaFilePath = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "VX_Catalog_Version_2.xsd");
                                            version = 2;
                                        }
                                        else if (frm.radioVersion3.Checked)
                                        {
                                            schemaFilePath = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "VX_Catalog_Version_3.xsd");
                                            version = 3;
                                        }
                                        else if (frm.radioWCCAT.Checked)
                                        {
                                            schemaFilePath = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCCAT.xsd");
                                            version = 4;
                                        }


                                    // This route exports with quickSave and encryptCatalog both
                                    // set to true, so an existing file is overwritten without a
                                    // question and the extra Version4 conversion runs.
                                    ExportCatalogToXML(targetFolder, schemaFilePath, version, quickSave: true, silent:false, encryptCatalog: true);

                                    Cursor.Current = Cursors.Default;
                                } // if radioDatabase
                            } // if ShowDialog
                        } // using frm
                    }
                    else // Overwrite loaded xml-file or converted db defaults
                    {
                        // Lowest route: overwrite the catalog in the last XML folder with the
                        // version 3 schema, quick-saved and encrypted, with no dialog.
                        Cursor.Current = Cursors.WaitCursor;
                        ExportCatalogToXML(m_lastLoadedXML,
                            Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "VX_Catalog_Version_3.xsd"),
                            3, quickSave: true, silent: false, encryptCatalog: true);
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }

        private void buttonSaveCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileSave_Click(menuItemFileSave, new EventArgs());
        }

        /// <summary>
        /// Reads a catalog XML file into a DataSet and hands it to the editor; on success it
        /// updates the lock button and remembers the file's folder for quick Save.
        /// </summary>
        private void menuItemFileImport_Click(object sender, EventArgs e)
        {
            openFileDialog.Title = Translation.Txt(CLASS_NAME, "TxtXMLImportTitle",
                    "Open catalog XML file");
            openFileDialog.InitialDirectory = TORLATIXCommon.Application.Environment.CatalogPath;
            openFileDialog.Multiselect = false;
            openFileDialog.CheckFileExists = true;
            // Yields "xml", the dot-less form that DefaultExt takes.
            openFileDialog.DefaultExt = ".xml".Substring(1);
            openFileDialog.Filter = Translation.Alt(CLASS_NAME, "AltXMLFileFilter", 
                    "Catalog files (*.xml)|{0}|All files (*.*)|{1}",
                    "*.xml", "*.*");
            //set the filter index to 1 (zero based index)
            openFileDialog.FilterIndex = 0;
            // The extra File.Exists check means a missing file silently does nothing.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK &&
                    File.Exists(openFileDialog.FileName))
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    DataSet dsCatalog = new DataSet();
                    // XmlReadMode.Auto lets the DataSet read or infer the schema from the file
                    // itself; malformed XML throws and is handled by the catch below.
                    dsCatalog.ReadXml(openFileDialog.FileName, XmlReadMode.Auto);
                    // The file name is passed along with the DataSet; the recent list is not
                    // updated by an import, only by XML writes in ExportCatalogToXML.
                    if (catalogEditor.ImportCatalog(dsCatalog, true, openFileDialog.FileName))
                    {
                        string message;
                        if(!string.IsNullOrEmpty(message = catalogEditor.IsCatalogLocked()))
                        {
                            buttonLockCatalog.Checked = true;
                            buttonLockCatalog.Text = message;
                        }
                        else
                        {
                            buttonLockCatalog.Checked = false;
                            buttonLockCatalog.Text = "This catalog is not used";
                        }
                        // Only the folder is kept; ExportCatalogToXML adds the catalog name and
                        // ".xml" when quick-saving there.
                        m_lastLoadedXML = Path.GetDirectoryName(openFileDialog.FileName);
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Catalog successfully imported!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show("Catalog imported with errors!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions go through the same OnError box as the editor's own errors, which
                    // lets the user abort and exit.
                    OnError(this, ex, CLASS_NAME, "menuItemFileImport_Click()");
                    return;
                }

            }
        }

        private void buttonImportCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileImport_Click(menuItemFileImport, new EventArgs());
        }

        /// <summary>
        /// Calls AcceptChanges on every row in the catalog DataSet whose RowState is Modified, so
        /// those rows become Unchanged with their current values as the new originals. Added and
        /// Deleted rows are left as they are. Requires CatalogBase to be a DataSet; the cast throws
        /// otherwise.
        /// </summary>
        private void EnsureUnderlyingDataSetIsUpdated()
        {
            ((DataSet)catalogEditor.CatalogBase).Tables.Cast<DataTable>().SelectMany(t => t.Rows.Cast<DataRow>())
                .Where(t => t.RowState == DataRowState.Modified)
                .ForEach(t => t.AcceptChanges());
        }

        /// <summary>
        /// Export runs only with a loaded catalog: modified rows are accepted, the catalog is
        /// validated, and only an error-free result opens the export dialog for a database or XML
        /// target.
        /// </summary>
        private void menuItemFileExport_Click(object sender, EventArgs e)
        {
            if (catalogEditor.CatalogLoaded)
            {
                // Must run before validation so the validator sees modified rows as accepted
                // rather than pending.
                EnsureUnderlyingDataSetIsUpdated();
                ValidationResult validationResult;
                bool hasErrors;
                APIValidationCaller.ValidateCatalogEditor(catalogEditor, out validationResult, out hasErrors);

                // With errors, the review form opens non-modally with this form's title as owner
                // and the export stops; the user must fix the catalog and export again.
                if (hasErrors)
                {
                    new ValidationReviewForm(this, validationResult) { Text = Text }.Show(this);
                    return;
                }

                // The dialog title carries the target file name, the catalog name with ".xml".
                using (CatalogEditorExport frm = new CatalogEditorExport(
                    "Catalog Editor - Export [" + catalogEditor.CatalogName + ".xml]"))
                {
                    frm.ExportCatalogInfo = null;
                    frm.checkIgnoreTimeStamps.Checked = catalogEditor.LoadFromXML;
                    if (frm.ShowDialog(ShowMode.SHOW_MODAL_WAIT, PresetMode.MAXIMIZE,
                            TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                    {
                        if (frm.radioOther.Checked) // use other database
                        {
                            // An invalid connection or a failed TryConnect ends the export with no
                            // message on this route.
                            if (ValidDefaultCatalog(frm.ExportCatalogInfo)) 
                            {
                                DataConnectorUI conUI = new DataConnectorUI(frm.ExportCatalogInfo);
                                if (conUI.TryConnect(false) == CheckStateType.CONNECTED)
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                    CatalogDatabase catalogDb = new
                                        CatalogDatabase(new DataConnector(
                                            conUI, "WCCAT", true), false);
                                    if (catalogEditor.SaveCatalog(catalogDb, true, 
                                        frm.checkIgnoreTimeStamps.Checked))
                                    {
                                        Cursor.Current = Cursors.Default;
                                        VXMessageBox.Show(
                                            "Catalog successfully exported!", "Catalog Editor",
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        Cursor.Current = Cursors.Default;
                                        VXMessageBox.Show(
                                            "Catalog exported with errors!", "Catalog Editor",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            } // valid database
                        }
                        else // use xml file
                        {

                            Cursor.Current = Cursors.WaitCursor;

                            bool encrypt = frm.checkEncrypt.Checked;
                            string targetFolder = frm.textTargetFolder.Text;
                            string schemaFilePath = null;
                            int version = 0;

                            // Same version-to-schema mapping as in Save; here the dialog's encrypt
                            // checkbox is honoured and quickSave is false, so an existing file
                            // prompts before overwrite.
                            if (frm.radioVersion1.Checked)
                            {
                                schemaFilePath = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "VX_Catalog.xsd");
                                version = 1;
                            }
                            else if(frm.radioVersion2.Checked)
                            {
                                schemaFilePath = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "VX_Catalog_Version_2.xsd");
                                version = 2;
                            }
                            else if (frm.radioVersion3.Checked)
                            {
                                schemaFilePath = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "VX_Catalog_Version_3.xsd");
                                version = 3;
                            }
                            else if (frm.radioWCCAT.Checked)
                            {
                                schemaFilePath = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCCAT.xsd");
                                version = 4;
                            }

                            ExportCatalogToXML(targetFolder, schemaFilePath, version, quickSave:false, silent:false, encryptCatalog: encrypt);

                            Cursor.Current = Cursors.Default;
                        } // if radioDatabase
                    } // if ShowDialog
                } // using frm
            }
        }

        private void buttonExportCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileExport_Click(menuItemFileExport, new EventArgs());
        }

        /// <summary>
        /// Opens the catalog dialog in DELETE_MODE on the default catalog connection; its result is
        /// not read here, so any deletion is carried out inside the dialog.
        /// </summary>
        private void menuItemFileDelete_Click(object sender, EventArgs e)
        {
            using (CatalogEditorOpen frm =
                    new CatalogEditorOpen("Catalog Editor - Delete", catalogEditor.DefaultCatalogInfo))
            {
                frm.ShowDialog(
                    ShowMode.DELETE_MODE, PresetMode.MAXIMIZE,
                    TORLATIXCommon.Application.Configuration);
            }
        }

        private void buttonDeleteCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileDelete_Click(menuItemFileDelete, new EventArgs());
        }

        /// <summary>
        /// After OK in the Properties dialog, reloads this form's settings and the editor's
        /// settings, default connection, global meta catalog and log/trash bindings; the catalog
        /// and meta base initializers from the constructor are not repeated.
        /// </summary>
        private void menuItemFileProperties_Click(object sender, EventArgs e)
        {
            using (CatalogEditorProperties frm =
                    new CatalogEditorProperties("Catalog Editor - Properties"))
            {
                if (frm.ShowDialog(
                        ShowMode.SHOW_MODAL_WAIT, PresetMode.MAXIMIZE,
                        TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    // Re-Initialize settings from the sconfig-file
                    InitializeSettings();

                    // Re-Initialize the editor-control
                    catalogEditor.InitializeSettings();
                    catalogEditor.InitializeDefaultCatalogConnection();
                    catalogEditor.InitializeGlobalMetaCatalog();
                    catalogEditor.BindLogAndTrash();
                }
            }
        }

        /// <summary>
        /// Close raises FormClosing, which asks its own confirmation, so a Yes here is followed by
        /// a second question.
        /// </summary>
        private void menuItemFileExit_Click(object sender, EventArgs e)
        {
            // Ask if it's really wanted
            if (VXMessageBox.Show(
                "Do you really want to close the editor?",
                "Catalog Editor - Exit",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Close();
            }
        }

        private void buttonExitProgram_Click(object sender, EventArgs e)
        {
            menuItemFileExit_Click(menuItemFileExit, new EventArgs());
        }

        private void menuItemHelpAbout_Click(object sender, EventArgs e)
        {
            using (CatalogEditorAbout frm =
                    new CatalogEditorAbout("Catalog Editor - About"))
            {
                frm.ShowDialog();
            }
        }


        /// <summary>
        /// Adds a profile picked from the default catalog connection to the loaded catalog. The
        /// menu item is enabled only while a catalog is loaded, per OnLoadedStatus.
        /// </summary>
        private void menuItemEditAddProfile_Click(object sender, EventArgs e)
        {
            using (CatalogEditorAddProfile frm = 
                new CatalogEditorAddProfile("Catalog Editor - Add Profile"))
            {
                frm.DefaultCatalogInfo = catalogEditor.DefaultCatalogInfo;
                if (frm.ShowDialog(
                        ShowMode.SHOW_MODAL_WAIT, PresetMode.MAXIMIZE,
                        TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    CATPRO profile = frm.Profile;

                    if (catalogEditor.AddProfile(profile))
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Profile successfully added!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Profile added with errors!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void buttonAddProfile_Click(object sender, EventArgs e)
        {
            menuItemEditAddProfile_Click(menuItemEdit, new EventArgs());
        }

        /// <summary>
        /// Reuses the Add Profile dialog in DELETE_MODE; the dialog's result is not read, so any
        /// deletion happens inside the dialog.
        /// </summary>
        private void menuItemEditDeleteProfile_Click(object sender, EventArgs e)
        {
            using (CatalogEditorAddProfile frm =
                    new CatalogEditorAddProfile("Catalog Editor - Delete Profile"))
            {
                frm.DefaultCatalogInfo = catalogEditor.DefaultCatalogInfo;
                frm.ShowDialog(
                    ShowMode.DELETE_MODE, PresetMode.MAXIMIZE,
                    TORLATIXCommon.Application.Configuration);
            }
        }

        private void buttonDeleteProfile_Click(object sender, EventArgs e)
        {
            menuItemEditDeleteProfile_Click(menuItemEdit, new EventArgs());
        }

        /// <summary>
        /// Checks the loaded catalog against an XML check file chosen by the user; the result
        /// detail goes to the protocol file that View &gt; Last check result opens.
        /// </summary>
        private void menuItemToolsCheckCatalog_Click(object sender, EventArgs e)
        {
            if (catalogEditor.CatalogLoaded)
            {
                openFileDialog.Title = Translation.Txt(CLASS_NAME, "TxtCheckTitle",
                        "Open XML check file");
                // Check files are looked for in a "Check" subfolder of the catalog path; the file
                // name is cleared so an earlier selection is not preselected.
                openFileDialog.InitialDirectory = Path.Combine(
                       TORLATIXCommon.Application.Environment.CatalogPath, "Check");
                openFileDialog.Multiselect = false;
                openFileDialog.CheckFileExists = true;
                openFileDialog.DefaultExt = ".xml".Substring(1);
                openFileDialog.Filter = Translation.Alt(CLASS_NAME, "AltXMLFileCheck",
                        "Check files (*.xml)|{0}|All files (*.*)|{1}",
                        "*.xml", "*.*");
                //set the filter index to 1 (zero based index)
                openFileDialog.FilterIndex = 0;
                openFileDialog.FileName = "";
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // A true result from CheckCatalog is reported as errors found (see protocol
                    // file), false as a clean check.
                    if (catalogEditor.CheckCatalog(openFileDialog.FileName))
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Catalog checked with errors. See protocol file.", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Catalog successfully checked! Has no errors.", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        private void buttonCheckCatalog_Click(object sender, EventArgs e)
        {
            menuItemToolsCheckCatalog_Click(menuItemToolsCheckCatalog, new EventArgs());
        }

        /// <summary>
        /// Opens the column test window non-modally; it is not tracked or disposed by this form.
        /// </summary>
        private void menuItemToolsCheckColumns_Click(object sender, EventArgs e)
        {
            CatalogEditorTest frm = new CatalogEditorTest();
            frm.Show();
        }

        /// <summary>
        /// Imports a catalog from an .xlsx file; unlike Excel export it does not require a loaded
        /// catalog.
        /// </summary>
        private void menuItemToolsExcelImport_Click(object sender, EventArgs e)
        {
            openFileDialog.Title = Translation.Txt(CLASS_NAME, "TxtXLSXImportTitle", 
                    "Import Catalog from Excel file");
            openFileDialog.InitialDirectory = "C:\\";
            openFileDialog.Multiselect = false;
            openFileDialog.CheckFileExists = true;
            openFileDialog.DefaultExt = "xlsx";
            openFileDialog.Filter = Translation.Alt(CLASS_NAME, "AltXLSXFileFilter", 
                    "Excel files (*.xlsx)|{0}|All files (*.*)|{1}",
                    "*.xlsx", "*.*");
            //set the filter index to 1 (zero based index)
            openFileDialog.FilterIndex = 0;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK &&
                    File.Exists(openFileDialog.FileName))
            {
                Cursor.Current = Cursors.WaitCursor;
                if (catalogEditor.ImportFromExcel(openFileDialog.FileName))
                {
                    Cursor.Current = Cursors.Default;
                    VXMessageBox.Show(
                        "Catalog successfully imported!", "Catalog Editor",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    VXMessageBox.Show("Catalog imported with errors!", "Catalog Editor",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        private void buttonExcelImport_Click(object sender, EventArgs e)
        {
            menuItemToolsExcelImport_Click(buttonExcelImport, new EventArgs());
        }

        /// <summary>
        /// Exports the loaded catalog to an .xlsx file, proposing the catalog name as the file
        /// name.
        /// </summary>
        private void menuItemToolsExport_Click(object sender, EventArgs e)
        {
            if (catalogEditor.CatalogLoaded)
            {
                string catalogName = catalogEditor.CatalogName;

                saveFileDialog.Title = Translation.Txt(CLASS_NAME, 
                        "TxtExcelExportTitle", "Export Catalog as Excel file");
                saveFileDialog.InitialDirectory = "C:\\";
                saveFileDialog.DefaultExt = "xlsx";
                saveFileDialog.Filter = Translation.Alt(CLASS_NAME, "AltXLSXFileFilter", 
                        "Excel files (*.xlsx)|{0}|All files (*.*)|{1}",
                        "*.xlsx", "*.*");
                //set the filter index to 1 (zero based index)
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.FileName = catalogName;
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (catalogEditor.ExportToExcel(saveFileDialog.FileName))
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Catalog successfully exported!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            "Catalog exported with errors!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void buttonExcelExport_Click(object sender, EventArgs e)
        {
            menuItemToolsExport_Click(buttonExcelExport, new EventArgs());
        }

        /// <summary>
        /// Deletes the log of the loaded catalog in its source database after a Yes; an invalid
        /// loaded connection (for example after an XML import) makes this do nothing without a
        /// message.
        /// </summary>
        private void menuItemEditDeleteLog_Click(object sender, EventArgs e)
        {
            if (catalogEditor.CatalogLoaded && VXMessageBox.Show(
                    "Do you really want to delete the log?",
                    "Catalog Editor - Delete",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Connection handling matches Save: a valid LoadedCatalogInfo, a CONNECTED
                // TryConnect, then a fresh CatalogDatabase for the call.
                ConnectionInfo conInfo = catalogEditor.LoadedCatalogInfo;
                if (ConnectionInfo.IsValid(conInfo))
                {
                    DataConnectorUI conUI = new DataConnectorUI(conInfo);
                    if (conUI.TryConnect(false) == CheckStateType.CONNECTED)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        CatalogDatabase catalogDb = new
                            CatalogDatabase(new DataConnector(conUI, "WCCAT", true), false);
                        if (catalogEditor.DeleteLog(catalogDb))
                        {
                            Cursor.Current = Cursors.Default;
                            VXMessageBox.Show(
                                "Logs sucessfully deleted!", "Catalog Editor",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            Cursor.Current = Cursors.Default;
                            VXMessageBox.Show(
                                "Logs deleted with errors!", "Catalog Editor",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        VXMessageBox.Show(
                            "Cannot connect to [" + conUI.ToString() +
                                "]. Log not deleted!",
                            "Catalog Editor", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as Delete Log, calling DeleteTrash on the loaded catalog's source database.
        /// </summary>
        private void menuItemEditDeleteTrash_Click(object sender, EventArgs e)
        {
            if (catalogEditor.CatalogLoaded && VXMessageBox.Show(
                    "Do you really want to delete the trash?",
                    "Catalog Editor - Delete",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ConnectionInfo conInfo = catalogEditor.LoadedCatalogInfo;
                if (ConnectionInfo.IsValid(conInfo))
                {
                    DataConnectorUI conUI = new DataConnectorUI(conInfo);
                    if (conUI.TryConnect(false) == CheckStateType.CONNECTED)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        CatalogDatabase catalogDb = new
                            CatalogDatabase(new DataConnector(conUI, "WCCAT", true), false);
                        if (catalogEditor.DeleteTrash(catalogDb))
                        {
                            Cursor.Current = Cursors.Default;
                            VXMessageBox.Show(
                                "Trash sucessfully deleted!", "Catalog Editor",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            Cursor.Current = Cursors.Default;
                            VXMessageBox.Show(
                                "Trash deleted with errors!", "Catalog Editor",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        VXMessageBox.Show(
                            "Cannot connect to [" + conUI.ToString() +
                                "]. Trash not deleted!",
                            "Catalog Editor", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the protocol file written by the last check in Notepad; nothing happens if the
        /// path is empty or the file does not exist yet.
        /// </summary>
        private void menuItemViewCheck_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(catalogEditor.ProtocolFilePath) &&
                    File.Exists(catalogEditor.ProtocolFilePath))
            {
                Process.Start("notepad.exe",
                        catalogEditor.ProtocolFilePath);
            }
        }

        /// <summary>
        /// Restores objects marked as deleted, gated by a password box: both OK and an exact match
        /// with the fixed password text are required.
        /// </summary>
        private void menuItemToolsUndoDelete_Click(object sender, EventArgs e)
        {
            BaseInputBox inputBox = new BaseInputBox();
            inputBox.SetPasswordInput();
            // Password mode masks the typed text; any other input, or Cancel, ends the handler
            // silently.
            if (inputBox.ShowDialog(
                        "Do you really want to undo delete all marked catalog objects?" +
                        "\n\nEnter special password for this operation and hit <OK> or <Cancel>",
                        "Catalog Editor - Undo Delete",
                        "",
                        "") == DialogResult.OK &&
                inputBox.Input == "<SPECIAL_PASSWORD>")
            {
                Cursor.Current = Cursors.WaitCursor;

                // Use recent database
                ConnectionInfo conInfo = LoginProperties.LoadFromConfig(
                        TORLATIXCommon.Application.Configuration, "DefaultCatalog");

                // The connection comes from the "DefaultCatalog" entry in the config, not from the
                // loaded catalog, so this works without a loaded catalog.
                if (catalogEditor.DeleteUndo(conInfo))
                {
                    Cursor.Current = Cursors.Default;
                    VXMessageBox.Show(
                        "Marked objects sucessfully recovered!", "Catalog Editor",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    VXMessageBox.Show(
                        "Marked objects recovered with errors!", "Catalog Editor",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Removes marked objects for good from the "DefaultCatalog" connection, behind the same
        /// password check as Undo Delete.
        /// </summary>
        private void menuItemToolsDeleteFinal_Click(object sender, EventArgs e)
        {
            BaseInputBox inputBox = new BaseInputBox();
            inputBox.SetPasswordInput();
            if (inputBox.ShowDialog(
                        "Do you really want to final delete all marked catalog objects?" +
                        "\n\nEnter special password for this operation and hit <OK> or <Cancel>",
                        "Catalog Editor - Final Delete", "", "") == DialogResult.OK &&
                inputBox.Input == "<SPECIAL_PASSWORD>")
            {
                Cursor.Current = Cursors.WaitCursor;

                // Use recent database
                ConnectionInfo conInfo = LoginProperties.LoadFromConfig(
                        TORLATIXCommon.Application.Configuration, "DefaultCatalog");

                if (catalogEditor.DeleteFinal(conInfo))
                {
                    Cursor.Current = Cursors.Default;
                    VXMessageBox.Show(
                        "Marked objects sucessfully deleted!", "Catalog Editor",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    VXMessageBox.Show(
                        "Marked objects deleted with errors!", "Catalog Editor",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // A negative value hides the progress bar and the empty text clears the status
                // label, resetting the status strip after the operation.
                OnUpdateProgress(this, "", -1);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens a fresh text search window bound to the current catalog and profile, replacing any
        /// earlier one.
        /// </summary>
        private void menuItemToolsTextSearch_Click(object sender, EventArgs e)
        {
            // The old window is unsubscribed before it is closed and disposed so it cannot call
            // OnGo afterwards.
            if (m_textSearchForm != null)
            {
                m_textSearchForm.OnGo -= OnGo;
                m_textSearchForm.Close();
                m_textSearchForm.Dispose();
                m_textSearchForm = null;
            }
            m_textSearchForm = new CatalogEditorTextSearch();
            // CatalogBase and CurrentProfile are handed over once, when the window opens; a
            // catalog loaded later is not seen by an open search window.
            m_textSearchForm.CatalogBase = catalogEditor.CatalogBase;
            m_textSearchForm.CurrentProfile = catalogEditor.CurrentProfile;
            m_textSearchForm.OnGo += OnGo;
            m_textSearchForm.Show();
        }

        private void buttonTextSearch_Click(object sender, EventArgs e)
        {
            menuItemToolsTextSearch_Click(menuItemToolsTextSearch, new EventArgs());
        }

        /// <summary>
        /// Toggles the catalog lock, then shows the state IsCatalogLocked reports rather than
        /// assuming the toggle worked.
        /// </summary>
        private void buttonLogCatalog_Click(object sender, EventArgs e)
        {
            // Checked still holds the state before the click (the button does not check itself on
            // click), so its negation is the requested new state.
            catalogEditor.LockCatalog(!buttonLockCatalog.Checked);
            string message;
            if (!string.IsNullOrEmpty(message = catalogEditor.IsCatalogLocked()))
            {
                buttonLockCatalog.Checked = true;
                buttonLockCatalog.Text = message;
            }
            else
            {
                buttonLockCatalog.Checked = false;
                buttonLockCatalog.Text = "This catalog is not used";
            }
        }
        #endregion -[ Menu and Toolbar - Events ]------------------------------

        #region -=[ Observation-Control - Events ]=----------------------------

        /// <summary>
        /// Progress callback from the editor: shows the text and drives the progress bar. A
        /// negative value hides the bar; 0 to 100 sets it; a value above 100 shows the bar but
        /// keeps its previous value.
        /// </summary>
        private void OnUpdateProgress(object sender, string statusText, int value)
        {
            statusText1.Text = statusText;

            // Example: -1 hides the bar, 40 shows it at 40, 150 shows it unchanged.
            if (value < 0)
            {
                statusProgress.Visible = false;
            }
            else
            {
                statusProgress.Visible = true;
                if (value >= 0 && value <= 100)
                {
                    statusProgress.Value = value;
                }
            }
            // DoEvents lets the window repaint while long editor operations run on the UI thread;
            // other queued input, such as clicks, is processed here as well.
            Application.DoEvents();
        }

        /// <summary>
        /// Status callback from the editor: commands that need a loaded catalog follow
        /// catalogLoaded, and Save additionally needs save level 2 or more.
        /// </summary>
        private void OnLoadedStatus(object sender, bool catalogLoaded)
        {
            // Below level 2 Save stays disabled even with a catalog loaded, matching
            // InitializeSettings.
            if (m_saveSettings > 1)
            {
                menuItemFileSave.Enabled = catalogLoaded;
                buttonSaveCatalog.Enabled = catalogLoaded;
            }
            else
            {
                menuItemFileSave.Enabled = false;
                buttonSaveCatalog.Enabled = false;
            }

            // Open, New, Import and the server tools are not touched here; they stay usable with
            // or without a catalog.
            menuItemFileClose.Enabled = catalogLoaded;
            buttonCloseCatalog.Enabled = catalogLoaded;
            menuItemFileExport.Enabled = catalogLoaded;
            buttonExportCatalog.Enabled = catalogLoaded;
            menuItemEditAddProfile.Enabled = catalogLoaded;
            buttonAddProfile.Enabled = catalogLoaded;
            menuItemEditCopyComponent.Enabled = catalogLoaded;
            menuItemToolsCheckCatalog.Enabled = catalogLoaded;
            buttonCheckCatalog.Enabled = catalogLoaded;
            menuItemToolsExcelExport.Enabled = catalogLoaded;
            buttonExcelExport.Enabled = catalogLoaded;
            menuItemToolsTextSearch.Enabled = catalogLoaded;
            buttonTextSearch.Enabled = catalogLoaded;
        }

        /// <summary>
        /// Error callback shared by the editor and by this form's own catch blocks: shows the
        /// message, the inner exception's message if any, and module:method.
        /// </summary>
        private void OnError(object sender, Exception error, string module, string method)
        {
            // Show complete error context
            string errStr = "ERROR: " + error.Message + "\n\n";
            if (error.InnerException != null)
                errStr += "INNER: " + error.InnerException.Message + "\n\n";
            errStr += "ON: " + module + ":" + method + "\n\n";
            Cursor.Current = Cursors.Default;
            // Abort goes through the Exit handler, which asks again before closing; Retry and
            // Ignore simply return, and nothing is retried here.
            if (VXMessageBox.Show(errStr, "Catalog Editor - Error",
                    MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error) ==
                    DialogResult.Abort)
            {
                menuItemFileExit_Click(menuItemFileExit, new EventArgs());
            }
        }

        /// <summary>
        /// Forwards a row picked in the text search window to the editor for navigation; JumpTo
        /// builds rows of the same shape.
        /// </summary>
        private void OnGo(object sender, DataRow row)
        {
            catalogEditor.TextSearchGo(row);
        }


        private void catalogEditor_OnDirty(object sender, int state)
        {
        }

        /// <summary>
        /// Toggles score class removal in the editor and keeps the menu check mark in step: checked
        /// means RemoveScoreClass(true) was the last call.
        /// </summary>
        private void menuItemEditRemoveScoreClass_Click(object sender, EventArgs e)
        {
            if (this.menuItemEditRemoveScoreClass.Checked == true)
            {
                this.catalogEditor.RemoveScoreClass(false);
                this.menuItemEditRemoveScoreClass.Checked = false;
            }
            else
            {
                this.catalogEditor.RemoveScoreClass(true);
                this.menuItemEditRemoveScoreClass.Checked = true;
            }
        }

        /// <summary>
        /// Copies a scoring component (Component = 1) from a catalog chosen in the dialog into the
        /// default catalog connection.
        /// </summary>
        private void menuItemEditCopyComponentScoring_Click(object sender, EventArgs e)
        {
            using (CatalogEditorCopyComponent frm = new CatalogEditorCopyComponent("Catalog Editor - Copy/Clone Component"))
            {
                // Set before the dialog opens and read back after OK, so the value the dialog ends
                // with is what CopyComponent receives.
                frm.Component = 1;
                if (frm.ShowDialog(ShowMode.SHOW_MODAL_WAIT, PresetMode.MAXIMIZE, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    CATDIR source = frm.CatalogDirectory;

                    // Target is DefaultCatalogInfo, not the loaded catalog's connection.
                    if (catalogEditor.CopyComponent(source, catalogEditor.DefaultCatalogInfo, frm.Component))
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show("Component successfully copied/cloned!", "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show("Component copied/cloned with errors!", "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Same as the scoring copy, with Component = 2 for parameters.
        /// </summary>
        private void menuItemEditCopyComponentParameter_Click(object sender, EventArgs e)
        {
            using (CatalogEditorCopyComponent frm = new CatalogEditorCopyComponent("Catalog Editor - Copy/Clone Component"))
            {
                frm.Component = 2;
                if (frm.ShowDialog(ShowMode.SHOW_MODAL_WAIT, PresetMode.MAXIMIZE, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    CATDIR source = frm.CatalogDirectory;

                    if (catalogEditor.CopyComponent(source, catalogEditor.DefaultCatalogInfo, frm.Component))
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show("Component successfully copied/cloned!", "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show("Component copied/cloned with errors!", "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Runs the join catalogs dialog modally; all work happens inside it and its result is not
        /// read.
        /// </summary>
        private void menuItemToolsJoinCatalogs_Click(object sender, EventArgs e)
        {
            using (TemplateJoinCatalog frm = new TemplateJoinCatalog("Join catalogs"))
            {
                frm.ShowDialog(ShowMode.SHOW_MODAL_WAIT, PresetMode.MAXIMIZE, TORLATIXCommon.Application.Configuration);
            }
        }

        /// <summary>
        /// Handlers for the Meta submenu, which the designer sets disabled and hidden.
        /// </summary>
        private void menuItemToolsMetaLoad_Click(object sender, EventArgs e)
        {
            catalogEditor.LoadMeta();
        }

        private void menuItemToolsMetaSave_Click(object sender, EventArgs e)
        {
            catalogEditor.SaveMeta();
        }

        /// <summary>
        /// Shared by all ten recent items in the File menu and the toolbar drop-down: the clicked
        /// item's text is the file path to import.
        /// </summary>
        private void toolStripRecent_Click(object sender, EventArgs e)
        {
            // The direct cast requires every sender to be a ToolStripMenuItem; all the items wired
            // in the designer are.
            string filePath = (sender as ToolStripMenuItem).Text;

            // A path that no longer exists is ignored without a message and stays in the list.
            if (File.Exists(filePath))
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    DataSet dsCatalog = new DataSet();
                    dsCatalog.ReadXml(filePath, XmlReadMode.Auto);
                    // Unlike the Import menu, this route does not refresh the lock button or
                    // m_lastLoadedXML.
                    if (catalogEditor.ImportCatalog(dsCatalog, true, filePath))
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show("Catalog successfully loaded!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show("Catalog loaded with errors!", "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    OnError(this, ex, CLASS_NAME, "menuItemFileRecent_Click()");
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the loaded catalog as XML into targetFolder. The DataSet is built from the schema
        /// at schemaFilePath, and catalogEditor.ExportCatalog fills it for the given version (1, 2
        /// and 3 use the VX_Catalog schemas, 4 uses WCCAT.xsd). When encryptCatalog is set, a
        /// second, unencrypted export is also converted into a "Version4" subfolder. With silent
        /// set, no prompts or result boxes appear and the recent list is not touched.
        /// </summary>
        public void ExportCatalogToXML(string targetFolder, string schemaFilePath, int version = 3,
            bool quickSave = false, bool silent = false, bool encryptCatalog = true)
        {
            // The DataSet gets its tables from the schema first, so ExportCatalog fills a
            // structure that matches the chosen version.
            DataSet dsCatalog = new DataSet();
            dsCatalog.ReadXmlSchema(schemaFilePath);
            string newCatalogName = null; // may be replaced with description by lines
            // The existence check uses the editor's current CatalogName; the file actually written
            // uses the name ExportCatalog returns, which can differ.
            string catalogFilePath = Path.Combine(targetFolder,
                    catalogEditor.CatalogName) + ".xml";

            bool bOverwrite = true;
            bool bReadOnly = false;
            FileInfo fileInfo = null;
            // Overwrite rules: with no existing file, write; with quickSave or silent set,
            // overwrite without asking; otherwise only a Yes allows it. A read-only file only
            // changes the prompt text.
            if (File.Exists(catalogFilePath))
            {
                string text = "Catalog exists already. Dow you want to overwrite the catalog?";
                fileInfo = new FileInfo(catalogFilePath);
                if (fileInfo.IsReadOnly)
                {
                    bReadOnly = true;
                    text = "Catalog exists already and is ready only. Dow you want to overwrite the catalog anyway?";
                }
                // Example: Export (quickSave false, silent false) onto an existing file asks
                // first; Save's quick paths (quickSave true) never ask.
                if (!quickSave && !silent)
                {
                    bOverwrite = false;
                    if (VXMessageBox.Show(
                                text,
                                "Catalog Editor", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        bOverwrite = true;
                    }
                }
            }
            if (bOverwrite)
            {
                // The read-only flag is cleared before ExportCatalog runs, so it is off even if
                // the export then fails.
                if (bReadOnly && fileInfo != null)
                    fileInfo.IsReadOnly = false;
                // If ExportCatalog fails nothing is written, and only the warning box appears
                // (unless silent).
                if (catalogEditor.ExportCatalog(dsCatalog, version, out newCatalogName, encryptCatalog, quickSave, false))
                {
                    string tmpCompressedPath = null;
                    try
                    {
                        // Export as version 3 (with replaced line descriptions)
                        catalogFilePath = Path.Combine(targetFolder, newCatalogName) + ".xml";
                        // WriteXml replaces any existing file at that path.
                        dsCatalog.WriteXml(catalogFilePath);
                        if (!silent)
                        {
                            // Only non-silent exports record the written file in the recent list
                            // and config.
                            UpdateRecentList(catalogFilePath);
                        }

                        // Convert to version4 --> problem: names of catalogs in files are changed
                        if (encryptCatalog)
                        // only export converted version 4 when encrypted version in catalogs is default
                        {
                            // The second export goes to a temporary ".$$$" file next to the
                            // catalog. CatalogConverter reads it from there and writes its result
                            // into targetFolder\Version4.
                            tmpCompressedPath = catalogFilePath + ".$$$";
                            dsCatalog = new DataSet(); // reset dsCatalog
                            dsCatalog.ReadXmlSchema(schemaFilePath);
                            // Second pass into a fresh schema-based DataSet: encryption off,
                            // quickSave on, last flag true, producing the input for
                            // CatalogConverter.
                            catalogEditor.ExportCatalog(dsCatalog, version, out newCatalogName, false, true, true);

                            // Save, convert und delete
                            dsCatalog.WriteXml(tmpCompressedPath);
                            // The Version4 subfolder is created on demand below targetFolder.
                            if (!Directory.Exists(Path.Combine(targetFolder, "Version4")))
                            {
                                Directory.CreateDirectory(Path.Combine(targetFolder, "Version4"));
                            }

                            CatalogConverter.ConvertXmlFile(tmpCompressedPath, Path.Combine(targetFolder, "Version4"));

                            // The temporary file is removed right after conversion; the check
                            // after the catch removes it if an exception came before this line.
                            File.Delete(tmpCompressedPath);
                        }

                        Cursor.Current = Cursors.Default;
                        if (!silent)
                        {
                            VXMessageBox.Show(
                                "Catalog successfully exported/saved!", "Catalog Editor",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    catch (Exception ex)
                    {
                        OnError(this, ex, CLASS_NAME, "menuItemFileExport_Click()");
                    }

                    // Cleanup after the try: if WriteXml or the conversion threw, the ".$$$" file
                    // would otherwise stay in the target folder.
                    if (tmpCompressedPath != null && File.Exists(tmpCompressedPath))
                    {
                        File.Delete(tmpCompressedPath);
                    }
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    if (!silent)
                    {
                        VXMessageBox.Show(
                            "Catalog exported/saved with errors!", "Catalog Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }


        #endregion -[ Observation-Control - Events ]---------------------------

        #region -=[ Override methods ]=-----------------------------------------



        /// <summary>
        /// Dispose can be reached twice, from FormClosing and from the framework; m_disposed lets
        /// the cleanup run only once while base.Dispose is still always called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag is set before cleanup starts, so a re-entrant call during
            // DetachEventHandlers or the child disposes skips the block.
            if (!m_disposed)
            {
                m_disposed = true;
                if (disposing)
                {
                    // Handlers are detached first so the editor and search form cannot call back
                    // into the form while they are disposed.
                    DetachEventHandlers();
                    if (m_textSearchForm != null)
                    {
                        m_textSearchForm.Close();
                        m_textSearchForm.Dispose();
                    }
                    catalogEditor.Dispose();
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            // Always called, even on repeat calls, so the Form base class handles its own repeat
            // disposal.
            base.Dispose(disposing);
        }

        #endregion -[ Override methods ]----------------------------------------

        /// <summary>
        /// Navigates the editor to the item a JumpToItem points at by building text-search rows (a
        /// table name plus up to four GUID keys) and passing them to TextSearchGo, the same entry
        /// point OnGo uses.
        /// </summary>
        internal void JumpTo(JumpToItem jumpToItem)
        {
            // The table only provides the column layout for NewRow; the row is never added to it,
            // and SetField works on the detached row.
            DataTable tbl = new DataTable
            {
                Columns = {
                    new DataColumn("TS_Table",typeof(string)){ AllowDBNull=true },
                    new DataColumn("TS_PK1",typeof(Guid)) { AllowDBNull=true },
                    new DataColumn("TS_PK2",typeof(Guid)) { AllowDBNull=true },
                    new DataColumn("TS_PK3",typeof(Guid)) { AllowDBNull=true },
                    new DataColumn("TS_PK4",typeof(Guid)) { AllowDBNull=true }
                }
            };
            // One row is reused for every step, so keys set in an earlier step stay present in
            // later calls unless overwritten.
            DataRow row = tbl.NewRow();
            // With a column row: a single jump using the COL row's table name with profile, DAT
            // and COL keys as TS_PK1 to TS_PK3.
            if (jumpToItem.RowCOL != null)
            {
                row.SetField("TS_Table", jumpToItem.RowCOL.Table.TableName);
                row.SetField("TS_PK1", jumpToItem.RowCATPRO.Field<Guid>("PRO_PK"));
                row.SetField("TS_PK2", jumpToItem.RowDAT.Field<Guid>("DAT_PK"));
                row.SetField("TS_PK3", jumpToItem.RowCOL.Field<Guid>("COL_PK"));
            }
            else
            {
                // Without a column row, navigation runs in steps: first the class (class key and
                // base code key), then optionally the character extension, then the parameter row.
                row.SetField("TS_Table", "CLASS");
                row.SetField("TS_PK1", jumpToItem.RowBASECODE.Field<Guid>("BC_Class_FK"));
                row.SetField("TS_PK2", jumpToItem.RowBASECODE.Field<Guid>("BC_PK"));
                catalogEditor.TextSearchGo(row);
                if (jumpToItem.RowCHAREXT != null)
                {
                    row.SetField("TS_Table", "CHAREXT");
                    row.SetField("TS_PK1", jumpToItem.RowBASECODE.Field<Guid>("BC_Class_FK"));
                    row.SetField("TS_PK2", jumpToItem.RowBASECODE.Field<Guid>("BC_PK"));
                    // With no CE_CharExt_REF, CE_PK goes in TS_PK3; with a reference, the
                    // reference goes in TS_PK3 and CE_PK in TS_PK4.
                    if (jumpToItem.RowCHAREXT.IsNull("CE_CharExt_REF"))
                    {
                        row.SetField("TS_PK3", jumpToItem.RowCHAREXT.Field<Guid>("CE_PK"));
                    }
                    else
                    {
                        row.SetField("TS_PK3", jumpToItem.RowCHAREXT.Field<Guid>("CE_CharExt_REF"));
                        row.SetField("TS_PK4", jumpToItem.RowCHAREXT.Field<Guid>("CE_PK"));
                    }
                    catalogEditor.TextSearchGo(row);
                }
                // The parameter step overwrites the table name, TS_PK1 and TS_PK2 only; TS_PK3 and
                // TS_PK4 from the CHAREXT step are still set in this call.
                row.SetField("TS_Table", jumpToItem.RowPARAMX.Table.TableName);
                row.SetField("TS_PK1", jumpToItem.RowPARAM.Field<Guid>("PARAM_PK"));
                row.SetField("TS_PK2", jumpToItem.RowPARAMX.Field<Guid>("PX_PK"));
            }
            // Final navigation, for the column item or for the parameter step.
            catalogEditor.TextSearchGo(row);
        }
    }
}
