/*
 * Wraps a docked catalog editor control in a window with menus, a toolbar and a status bar. Menu
 * and button clicks become calls on that control to create, copy, open, close, save, import and
 * export method catalogs, either through a database connection or as XML files. The constructor
 * must run InitializeComponent first, then apply texts and settings, then give the editor its
 * environment before building its tree, templates and default connection, and only then subscribe
 * to its progress, loaded-status and error events. Those events drive the status bar, enable
 * commands while a catalog is loaded, and report errors. Shared state decides how Save behaves: a
 * save level read from configuration, the folder of the last loaded XML file, and a five-slot
 * recent list mirrored in a menu and a toolbar drop-down.
 */
#region Using

using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Data.UI;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Controls;
using TORLATIX.Core.UI.Controls.WinForms;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Templates;
using TORLATIX.ValvaRia.Reports;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Business.RecordPools;
using TORLATIX.ValvaRia.Community;
using TORLATIX.ValvaRia.Community.TORLATIXCommunity;
using TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS;
using ValvaRia.SharedResources;
using TORLATIX.ValvaRia.Database.Utilities.VX;
using TORLATIX.Core.UI.MessageDialogs.VX;
using TORLATIX.ValvaRia.Database.Utilities;
using TORLATIX.ValvaRia.UI.VX;

#endregion

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// Top-level window of the method catalog editor. All catalog data lives in the docked
    /// catalogEditor control; this class only collects choices through dialogs, forwards them to
    /// that control and turns its boolean results into information or warning boxes.
    /// </summary>
    public class NewRehabEditor : Form
    {
        #region Constants

        /// <summary>
        /// First argument of every Translation call in this form, and the module name passed to
        /// OnError for errors caught here, so it appears in the error text.
        /// </summary>
        private const String CLASS_NAME = "TORLATIX.App.ValvaRia.VX.NewRehabEditor";
        /// <summary>
        /// Caption of every message box in this form and the title handed to the embedded editor;
        /// the exit prompt appends a translated suffix to it.
        /// </summary>
        private const String EDITOR_TEXT = "Work order method editor";
        /// <summary>
        /// Subfolder under the environment's catalog path. The constructor passes it to the editor
        /// separately and also combines it into m_catalogPath.
        /// </summary>
        private const string REHAB_FOLDER = "MethodCatalogs";

        #endregion

        #region Manual Variables

        /// <summary>
        /// Makes the body of Dispose run only once. Dispose can be reached from the closing handler
        /// and again later, and a second pass would unhook handlers and dispose the editor twice.
        /// </summary>
        private bool m_disposed = false;

        /// <summary>
        /// Start folder of the import dialog and catalog path given to the export dialog. The
        /// constructor replaces this literal with the environment catalog path plus REHAB_FOLDER
        /// and then creates that folder.
        /// </summary>
        private String m_catalogPath = @"C:\Users\Public\Documents\TORLATIX\Common\Catalogs\MethodCatalogs";
        /// <summary>
        /// Flags for recent slots one to four that already hold a path; UpdateRecentList copies a
        /// slot down only when its flag is set. The fifth slot has no flag because nothing is ever
        /// shifted out of it.
        /// </summary>
        private Boolean m_recent1 = false;
        private Boolean m_recent2 = false;
        private Boolean m_recent3 = false;
        private Boolean m_recent4 = false;

        /// <summary>
        /// Target folder of the fallback XML save, used when the loaded catalog has no valid
        /// connection and the save level is below 3. It starts as the catalog folder set in the
        /// constructor.
        /// </summary>
        private string m_lastLoadedXML;

        /// <summary>
        /// Save level 0 to 3, worked out in InitializeSettings. Below 2 Save stays disabled; at 3
        /// database saves ask for confirmation first and catalogs without a connection go through
        /// the export dialog instead of being written straight back.
        /// </summary>
        private Int32 m_saveSettings = 0;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditTemplate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
        /// <summary>
        /// Menu holding the five recent-catalog entries. Each entry and its toolbar twin use
        /// menuItemFileRecent_Click, which takes the file path from the clicked item's Text.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent1;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent2;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent3;
        /// <summary>
        /// Toolbar drop-down that mirrors the recent-catalog menu. Every assignment in this form
        /// sets the menu text and the drop-down text in the same statement, so the two lists stay
        /// identical.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton buttonRecentCatalogs;
        private System.Windows.Forms.ToolStripMenuItem toolStripRecent1;
        private System.Windows.Forms.ToolStripMenuItem toolStripRecent2;
        private System.Windows.Forms.ToolStripMenuItem toolStripRecent3;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent4;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileRecent5;
        private System.Windows.Forms.ToolStripMenuItem toolStripRecent4;
        private System.Windows.Forms.ToolStripMenuItem toolStripRecent5;
        private ToolStripSeparator toolStripSeparator31;
        /// <summary>
        /// Enabled or disabled by OnLoadedStatus together with the other catalog commands, so it is
        /// clickable only while a catalog is loaded.
        /// </summary>
        private ToolStripMenuItem menuItemToolsGAEBImport;

        #endregion

        #region Controls

        /// <summary>
        /// Disposed last in Dispose. InitializeComponent here never assigns it, which is why the
        /// call uses the null-conditional operator.
        /// </summary>
        private IContainer components;

        private MenuStrip menuStrip;
        private ToolStripMenuItem menuItemFile;
        private ToolStripMenuItem menuItemFileNew;
        private ToolStripMenuItem menuItemFileCopy;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem menuItemFileOpen;
        private ToolStripMenuItem menuItemFileClose;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem menuItemFileSave;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem menuItemFileImport;
        private ToolStripMenuItem menuItemFileExport;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem menuItemFileDelete;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem menuItemFileProperties;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem menuItemFileExit;
        private ToolStripMenuItem menuItemEdit;
        private ToolStripMenuItem menuItemEditAddProfile;
        private ToolStripMenuItem menuItemEditDeleteProfile;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem menuItemEditCopyComponent;
        private ToolStripMenuItem menuItemEditAddComponentScoring;
        private ToolStripMenuItem menuItemEditAddComponentParameter;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem menuItemEditDeleteLog;
        private ToolStripMenuItem menuItemEditDeleteTrash;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripMenuItem menuItemView;
        private ToolStripMenuItem menuItemViewCheck;
        private ToolStripMenuItem menuItemTools;
        private ToolStripMenuItem menuItemToolsCheckCatalog;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem menuItemToolsExcelImport;
        private ToolStripMenuItem menuItemToolsExcelExport;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem menuItemToolsUndoDelete;
        private ToolStripMenuItem menuItemToolsDeleteFinal;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem menuItemToolsTextSearch;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem menuItemToolsJoinCatalogs;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripMenuItem menuItemToolsMeta;
        private ToolStripMenuItem menuItemToolsMetaLoad;
        private ToolStripMenuItem menuItemToolsMetaSave;
        private ToolStripMenuItem menuItemHelp;
        private ToolStripMenuItem menuItemHelpAbout;
        private ToolStrip toolStrip;
        private ToolStripButton buttonNewCatalog;
        private ToolStripButton buttonCopyCatalog;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton buttonOpenCatalog;
        private ToolStripButton buttonCloseCatalog;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton buttonSaveCatalog;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton buttonImportCatalog;
        private ToolStripButton buttonExportCatalog;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton buttonDeleteCatalog;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton buttonExitProgram;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripLabel toolStripLabel1;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton buttonAddProfile;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton buttonDeleteProfile;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripLabel toolStripLabel2;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton buttonCheckCatalog;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton buttonExcelImport;
        private ToolStripButton buttonExcelExport;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripLabel toolStripLabel3;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripButton buttonTextSearch;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripLabel toolStripLabel4;
        private ToolStripLabel toolStripL;
        private ToolStripLabel labelSaved;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusText1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Hidden in the designer and shown or hidden by OnUpdateProgress depending on the sign of
        /// the value the editor reports.
        /// </summary>
        private ToolStripProgressBar statusProgress;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Owns the loaded catalog, its tree and its templates. The constructor fills in its paths
        /// and services, and this form listens to its three events until Dispose removes the
        /// handlers.
        /// </summary>
        private RehabCatalogEditor catalogEditor;

        /// <summary>
        /// Replaces designer texts with translated ones, passing an English default with each text
        /// id, and loads the 32-pixel toolbar icons by name. It must run after InitializeComponent,
        /// because every control it touches is created there.
        /// </summary>
        private void InitializeResources()
        {
            this.menuItemFile.Text = Translation.Txt(CLASS_NAME, "TxtMenuFile", "File");
            this.menuItemFileNew.Text = Translation.Txt(CLASS_NAME, "TxtMenuFileNew", "New...");
            this.menuItemFileCopy.Text = Translation.Txt(CLASS_NAME, "TxtMenuFileCopy", "Copy...");
            this.menuItemFileOpen.Text = Translation.Txt(CLASS_NAME, "TxtMenuFileOpen", "Open...");
            this.menuItemFileClose.Text = Translation.Txt(CLASS_NAME, "TxtMenuFileClose", "Close");
            this.menuItemFileSave.Text = Translation.Txt(CLASS_NAME, "TxtMenuFileSave", "Save");
            this.menuItemFileImport.Text = Translation.Txt(CLASS_NAME, "TxtMenuFileImport", "Import...");
            this.menuItemFileExport.Text = Translation.Txt(CLASS_NAME, "TxtMenuFileExport", "Export...");
            this.menuItemFileRecent.Text = Translation.Txt(CLASS_NAME, "TxtMenuFileRecent", "Recent Catalogs");
            this.menuItemFileDelete.Text = Translation.Txt(CLASS_NAME, "TxtMenuFileDelete", "Delete...");
            this.menuItemFileProperties.Text = Translation.Txt(CLASS_NAME, "TxtMenuFileProperties", "Properties...");
            this.menuItemFileExit.Text = Translation.Txt(CLASS_NAME, "TxtMenuFileExit", "Exit...");

            this.menuItemEdit.Text = Translation.Txt(CLASS_NAME, "TxtMenuEdit", "Edit");
            this.menuItemEditDeleteLog.Text = Translation.Txt(CLASS_NAME, "TxtMenuEditDelLog", "Delete Log");
            this.menuItemEditDeleteTrash.Text = Translation.Txt(CLASS_NAME, "TxtMenuEditDelTrash", "Delete Trash");
            this.menuItemEditTemplate.Text = Translation.Txt(CLASS_NAME, "TxtMenuEditTemplate", "Edit Column Template...");

            this.menuItemView.Text = Translation.Txt(CLASS_NAME, "TxtMenuView", "View");

            this.menuItemTools.Text = Translation.Txt(CLASS_NAME, "TxtMenuTools", "Tools");

            this.menuItemHelp.Text = Translation.Txt(CLASS_NAME, "TxtMenuHelp", "Help");
            this.menuItemHelpAbout.Text = Translation.Txt(CLASS_NAME, "TxtMenuHelpAbout", "About...");

            // Icons come from the shared resource library by key name. The recent-catalog
            // drop-down gets no icon, only a translated text, because it lists file paths rather
            // than acting as a single command.
            this.buttonNewCatalog.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CatalogNew");
            this.buttonCopyCatalog.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CatalogCopy");
            this.buttonOpenCatalog.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CatalogOpen");
            this.buttonCloseCatalog.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CatalogClose");
            this.buttonSaveCatalog.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CatalogSave");
            this.buttonImportCatalog.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CatalogImport");
            this.buttonExportCatalog.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CatalogExport");

            this.buttonRecentCatalogs.Text = Translation.Txt(CLASS_NAME, "TxtToolStripRecent", "Recent Catalogs");
            this.buttonDeleteCatalog.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CatalogDelete");
            this.buttonExitProgram.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CatalogExit");

            // Only the file commands get translated tooltips; the other toolbar items keep the
            // Text set in the designer.
            this.buttonNewCatalog.ToolTipText = Translation.Tip(CLASS_NAME, "TipFileNew", "Create a new work order method catalog");
            this.buttonCopyCatalog.ToolTipText = Translation.Tip(CLASS_NAME, "TipFileCopy", "Copy(clone) a work order method catalog from database");
            this.buttonOpenCatalog.ToolTipText = Translation.Tip(CLASS_NAME, "TipFileOpen", "Open(load) a work order method catalog from database");
            this.buttonCloseCatalog.ToolTipText = Translation.Tip(CLASS_NAME, "TipFileClose", "Close current work order method catalog");
            this.buttonSaveCatalog.ToolTipText = Translation.Tip(CLASS_NAME, "TipFileSave", "Save current work order method catalog to database");
            this.buttonImportCatalog.ToolTipText = Translation.Tip(CLASS_NAME, "TipFileImport", "Import a work order method catalog");
            this.buttonExportCatalog.ToolTipText = Translation.Tip(CLASS_NAME, "TipFileExport", "Export current work order method catalog");
            this.buttonDeleteCatalog.ToolTipText = Translation.Tip(CLASS_NAME, "TipFileDelete", "Delete a work order methhod catalog from database");
            this.buttonExitProgram.ToolTipText = Translation.Tip(CLASS_NAME, "TipFileExit", "Exit work order method editor");
        }
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Constructor
        /// </summary>
        public NewRehabEditor()
        {
            // Must come first: every control used by the following calls and by the editor setup
            // is created here.
            InitializeComponent();
            Icon = TORLATIX.Core.UI.VxIconProvider.GetIcon();

            this.InitializeResources();

            // Reads the save level and the stored recent paths before the editor is wired up, and
            // sets the starting enabled state of the Save button from that level.
            this.InitializeSettings();

            // These values replace the null and literal designer values of the editor. They are
            // all set before InitializeTree and the other initialise calls below, so those calls
            // run with the real environment.
            catalogEditor.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
            catalogEditor.ProgramConfig = TORLATIXCommon.Application.Configuration;
            catalogEditor.UserName = TORLATIXCommon.Application.CurrentUser.UserName;
            catalogEditor.WorkstationName = TORLATIXCommon.Application.WorkstationName;

            catalogEditor.CatalogPath = TORLATIXCommon.Application.Environment.CatalogPath;
            catalogEditor.RehabFolder = REHAB_FOLDER;
            // The form keeps the combined folder for its own dialogs, while the editor gets the
            // base path and subfolder name separately; the folder is created here before it serves
            // as the import dialog's start folder.
            m_catalogPath = Path.Combine(TORLATIXCommon.Application.Environment.CatalogPath, REHAB_FOLDER);
            CoreLib.CreateDirectory(m_catalogPath, true);
            // Until an XML catalog is imported or loaded from the recent list, a fallback save
            // writes into this folder.
            m_lastLoadedXML = m_catalogPath;

            catalogEditor.MetaPath = TORLATIXCommon.Application.Environment.MetaPath;
            catalogEditor.SchemaPath = TORLATIXCommon.Application.Environment.SchemaPath;
            catalogEditor.MemoPath = TORLATIXCommon.Application.Environment.MemoPath;
            catalogEditor.ResourcesPath = TORLATIXCommon.Application.Environment.ResourcesPath;
            // Matches the WCMETA.xsd file that import, save and export in this form read from the
            // schema path.
            catalogEditor.DefaultSchema = "WCMETA.xsd";
            catalogEditor.ProtocolFilePath = Path.Combine(TORLATIXCommon.Application.Environment.ProtocolPath, "RehabEditor_check.txt");

            catalogEditor.EditorText = EDITOR_TEXT;

            // Tree first, then the editor's settings, then the four column templates; the template
            // dialog later rebuilds the same four names in the same order.
            catalogEditor.InitializeTree();

            catalogEditor.InitializeSettings();

            catalogEditor.InitializeTemplate("REHABILITATION");
            catalogEditor.InitializeTemplate("ATTRIBUTE");
            catalogEditor.InitializeTemplate("METHODGROUP");
            catalogEditor.InitializeTemplate("SINGLEMETHOD");

            // A null catalog base comes first and the default connection is set up next. The
            // Properties dialog repeats the connection step after settings change.
            catalogEditor.InitializeCatalogBase(null);
            catalogEditor.InitializeDefaultCatalogConnection();

            // Handlers are attached only after setup, so progress or status raised by the calls
            // above reaches no handler of this form; Dispose removes all three again.
            catalogEditor.OnUpdateProgress += OnUpdateProgress;
            catalogEditor.OnLoadedStatus += OnLoadedStatus;
            catalogEditor.OnError += OnError;

            catalogEditor.InitializeErrorHandlers();

            // Runs after OnLoadedStatus is attached, so any loaded-status change raised while
            // clearing sets the command states before the window appears.
            this.catalogEditor.ClearEditor();

            // Restores window placement from the editor's screen-settings file; FormClosing writes
            // the same file back.
            clsScreenSettingsHelper.RestoreScreenSettings(
                this,
                TORLATIXCommon.Application.Environment.RehabCatalogEditorScreenSettingsPath,
                clsScreenSettingsHelper.ScreenRestoreOptions.All);
        }

        #endregion

        #region Form event handling subroutines

        /// <summary>
        /// The editor arranges its parts from the form width, so layout runs once the window is
        /// shown and again in the Resize handler.
        /// </summary>
        private void NewRehabEditor_Shown(object sender, EventArgs e)
        {
            this.catalogEditor.MakeGeometry(this.Width);
        }

        /// <summary>
        /// Screen settings are saved before the question, so they are stored even when the user
        /// then cancels. Any answer but Yes cancels the close; Yes disposes the form inside the
        /// closing event, and the m_disposed guard absorbs any later Dispose call.
        /// </summary>
        private void NewRehabEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            clsScreenSettingsHelper.SaveScreenSettings(
                this,
                TORLATIXCommon.Application.Environment.RehabCatalogEditorScreenSettingsPath);

            if (VXMessageBox.Show(
                Translation.Msg(CLASS_NAME, "MsgFormClosing", "Do you really want to close the editor?"),
                EDITOR_TEXT + Translation.Txt(CLASS_NAME, "TxtAppExit", " - Exit"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
            else
            {
                Dispose();
            }
        }

        private void NewRehabEditor_Resize(object sender, EventArgs e)
        {
            this.catalogEditor.MakeGeometry(this.Width);
        }

        #endregion
        #region Edit option handling subroutines

        /// <summary>
        /// Reads the [RehabEditor] section when configuration exists. The Save values give the save
        /// level and the RecentCatalogs values fill the recent slots. It runs from the constructor
        /// and again after the Properties dialog closes with OK; in both cases it ends by setting
        /// the Save button from the level.
        /// </summary>
        private void InitializeSettings()
        {
            if (TORLATIXCommon.Application.Configuration != null)
            {
                // The level is the position of the last true flag, not a count of true flags. For
                // false, true, false it is 2; for true, false, true it is 3; with no true flag, or
                // no values, it stays 0.
                var values = TORLATIXCommon.Application.Configuration.Get("[RehabEditor]", "Save", null);
                m_saveSettings = 0;
                if (values.Length > 0 && values[0].ToBool() == true)
                {
                    m_saveSettings = 1;
                }
                if (values.Length > 1 && values[1].ToBool() == true)
                {
                    m_saveSettings = 2;
                }
                if (values.Length > 2 && values[2].ToBool() == true)
                {
                    m_saveSettings = 3;
                }

                // Values are used by position: index 0 fills slot one, up to index 4 for slot
                // five. A null or empty value leaves its slot untouched, so a slot shown earlier
                // stays visible when this runs again after Properties.
                values = TORLATIXCommon.Application.Configuration.Get("[RehabEditor]", "RecentCatalogs*", null);
                if (values.Length > 0 &&
                   (values[0]?.ToString() ?? "") != "")
                {
                    menuItemFileRecent1.Text = toolStripRecent1.Text = (values[0]?.ToString() ?? "");
                    menuItemFileRecent1.Visible = true;
                    toolStripRecent1.Visible = true;
                    m_recent1 = true;
                }

                if (values.Length > 1 &&
                   (values[1]?.ToString() ?? "") != "")
                {
                    menuItemFileRecent2.Text = toolStripRecent2.Text = (values[1]?.ToString() ?? "");
                    menuItemFileRecent2.Visible = true;
                    toolStripRecent2.Visible = true;
                    m_recent2 = true;
                }

                if (values.Length > 2 &&
                   (values[2]?.ToString() ?? "") != "")
                {
                    menuItemFileRecent3.Text = toolStripRecent3.Text = (values[2]?.ToString() ?? "");
                    menuItemFileRecent3.Visible = true;
                    toolStripRecent3.Visible = true;
                    m_recent3 = true;
                }

                if (values.Length > 3 &&
                   (values[3]?.ToString() ?? "") != "")
                {
                    menuItemFileRecent4.Text = toolStripRecent4.Text = (values[3]?.ToString() ?? "");
                    menuItemFileRecent4.Visible = true;
                    toolStripRecent4.Visible = true;
                    m_recent4 = true;
                }

                if (values.Length > 4 &&
                   (values[4]?.ToString() ?? "") != "")
                {
                    // The fifth slot only sets text and visibility; it has no flag because
                    // UpdateRecentList never copies it further down.
                    menuItemFileRecent5.Text = toolStripRecent5.Text = (values[4]?.ToString() ?? "");
                    menuItemFileRecent5.Visible = true;
                    toolStripRecent5.Visible = true;
                }
            }
            // Without configuration the level keeps its previous value, which is 0 at start, so
            // Save begins disabled. OnLoadedStatus later checks Save against the same level.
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
        /// Moves filePath to the top of the recent list unless it is already the top entry. Filled
        /// slots shift down by one, from the bottom up so each slot is read before it is
        /// overwritten, and the old fifth entry is dropped. Example: slots A, B, C with flags one
        /// to three set and filePath D give D, A, B, C with slot four now flagged. A path already
        /// present lower down also stays in its old slot, so it then appears twice.
        /// </summary>
        private void UpdateRecentList(String filePath)
        {
            // The comparison is ordinal and case-sensitive, so the same file written with
            // different letter case counts as a new entry.
            if (menuItemFileRecent1.Text != filePath)
            {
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

                menuItemFileRecent1.Text = toolStripRecent1.Text = filePath;
                menuItemFileRecent1.Visible = true;
                toolStripRecent1.Visible = true;
                m_recent1 = true;

                // All five keys are written, hidden slots with their empty text included, and the
                // configuration is saved at once. Nothing is written when the path was already on
                // top.
                TORLATIXCommon.Application.Configuration.Set("[RehabEditor]", "RecentCatalogs1", ConfigControl.ALL, new Object[] { menuItemFileRecent1.Text });
                TORLATIXCommon.Application.Configuration.Set("[RehabEditor]", "RecentCatalogs2", ConfigControl.ALL, new Object[] { menuItemFileRecent2.Text });
                TORLATIXCommon.Application.Configuration.Set("[RehabEditor]", "RecentCatalogs3", ConfigControl.ALL, new Object[] { menuItemFileRecent3.Text });
                TORLATIXCommon.Application.Configuration.Set("[RehabEditor]", "RecentCatalogs4", ConfigControl.ALL, new Object[] { menuItemFileRecent4.Text });
                TORLATIXCommon.Application.Configuration.Set("[RehabEditor]", "RecentCatalogs5", ConfigControl.ALL, new Object[] { menuItemFileRecent5.Text });
                TORLATIXCommon.Application.Configuration.Save();
            }
        }


        #endregion
        #region File option handling subroutines


        //////////////////
        /// MENUSTRIP
        //////////////////
        private void menuItemFileNew_Click(object sender, EventArgs e)
        {
            // Presets the New dialog with the editor's current column set and list length unit,
            // then passes the dialog's NewCatalog back to the editor. The boolean from NewCatalog
            // picks between the success box and the warning box.
            using (RehabEditorNew dlg = new RehabEditorNew(Translation.Txt(CLASS_NAME, "TxtFileNew", "Work order method editor - New")))
            {
                dlg.NewCatalog = catalogEditor.CatalogCols;
                dlg.NewListLengthUnit = catalogEditor.ListLengthUnit;
                if (dlg.ShowDialog(ShowMode.DATABASE, PresetMode.NONE, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    // The wait cursor covers only the editor call; each branch resets it before
                    // its message box, so the box never waits for input under a busy cursor.
                    Cursor.Current = Cursors.WaitCursor;
                    if (catalogEditor.NewCatalog(dlg.NewCatalog))
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileNewOK", "Catalog successfully created!"),
                            EDITOR_TEXT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileNewErr", "Catalog created with errors!"),
                            EDITOR_TEXT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void buttonNewCatalog_Click(object sender, EventArgs e)
        {
            // Each toolbar button forwards to its menu handler with the menu item as sender, so
            // both routes run the same code.
            menuItemFileNew_Click(menuItemFileNew, new EventArgs());
        }

        private void menuItemFileCopy_Click(object sender, EventArgs e)
        {
            // The copy dialog supplies a REHABILITATION entry, which goes unchanged to
            // CopyCatalog; the constant true argument is passed the same way on every call.
            using (RehabEditorCopy dlg = new RehabEditorCopy(Translation.Txt(CLASS_NAME, "TxtFileCopy", "Work order method editor - Copy/Clone")))
            {
                if (dlg.ShowDialog(ShowMode.DATABASE, PresetMode.NONE, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    REHABILITATION catalogCopyDirectory = dlg.CatalogDirectory;
                    if (catalogEditor.CopyCatalog(catalogCopyDirectory, true))
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileCopyOK", "Catalog successfully copied/cloned!"),
                            EDITOR_TEXT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileCopyErr", "Catalog copied/cloned with errors!"),
                            EDITOR_TEXT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void buttonCopyCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileCopy_Click(menuItemFileCopy, new EventArgs());
        }

        private void menuItemFileOpen_Click(object sender, EventArgs e)
        {
            // Loads the catalog picked in the open dialog. A false result covers both a partial
            // load and no load at all, so one warning text names both cases.
            using (RehabEditorOpen dlg = new RehabEditorOpen(Translation.Txt(CLASS_NAME, "TxtFileOpen", "Work order method editor - Open")))
            {
                if (dlg.ShowDialog(ShowMode.DATABASE, PresetMode.NONE, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    REHABILITATION catalogDirectory = dlg.CatalogDirectory;
                    if (catalogEditor.LoadCatalog(catalogDirectory))
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileOpenOK", "Catalog successfully loaded!"),
                            EDITOR_TEXT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileOpenErr", "Catalog loaded with errors or not loaded!"),
                            EDITOR_TEXT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void buttonOpenCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileOpen_Click(menuItemFileOpen, new EventArgs());
        }

        private void menuItemFileClose_Click(object sender, EventArgs e)
        {
            // No question about unsaved changes is asked here; the editor is told to unload
            // straight away.
            catalogEditor.UnloadCatalog();
        }

        private void buttonCloseCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileClose_Click(menuItemFileClose, new EventArgs());
        }

        /// <summary>
        /// Does nothing unless a catalog is loaded. With a valid connection for the loaded catalog
        /// it saves back to that database. Otherwise it writes XML: through the export dialog at
        /// save level 3, or straight to m_lastLoadedXML in format version 4 below that.
        /// </summary>
        private void menuItemFileSave_Click(object sender, EventArgs e)
        {
            if (catalogEditor.CatalogLoaded)
            {
                // Success and failure texts are looked up once and shared by the database branch
                // and the export-dialog branch below.
                String msg0 = Translation.Msg(CLASS_NAME, "MsgFileSaveOK", "Catalog successfully saved!");
                String msg1 = Translation.Msg(CLASS_NAME, "MsgFileSaveErr", "Catalog saved with errors!");
                String msg2 = null;
                String msg3 = null;
                ConnectionInfo activeConnectionInfo = catalogEditor.LoadedCatalogInfo;
                if (ConnectionInfo.IsValid(activeConnectionInfo))
                {
                    /// Save method variant 0
                    if (m_saveSettings == 3 &&
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileSave", "Do you really want to save this catalog?"),
                            EDITOR_TEXT,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Only save level 3 asks first, and answering No ends the save with
                        // nothing written.
                        return;
                    }
                    // msg2 is formatted with the connector's text before the test so it is ready
                    // if the test fails. The connection is tested before a MetaDatabase is built,
                    // so an unreachable server leaves the catalog unsaved and only shows msg2.
                    DataConnectorUI targetDbConnector = new DataConnectorUI(activeConnectionInfo);
                    msg2 = Translation.Msg(CLASS_NAME, "MsgFileSaveNC1", "Cannot connect to [{0}]. Catalog not saved!", new Object[] { targetDbConnector.ToString() });
                    if (targetDbConnector.TryConnect(false, 5, true) == CheckStateType.Succeeded)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        MetaDatabase targetMetaDb = new MetaDatabase(
                            new DataConnector(targetDbConnector, "WCMETA", true),
                            false);
                        // Both flags are false here, while the export paths pass true and the
                        // dialog's ignore-timestamps choice, so a plain Save back to the source
                        // database always uses the fixed values.
                        if (catalogEditor.SaveCatalog(targetMetaDb, false, false))
                        {
                            Cursor.Current = Cursors.Default;
                            VXMessageBox.Show(msg0, EDITOR_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            Cursor.Current = Cursors.Default;
                            VXMessageBox.Show(msg1, EDITOR_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        VXMessageBox.Show(msg2, EDITOR_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    /// Save method variant 1
                    if (m_saveSettings == 3)
                    {
                        // At level 3 a catalog without a connection goes through the export
                        // dialog, preset to the database choice. Its ignore-timestamps box starts
                        // checked when the editor's LoadedFrom equals 2.
                        using (RehabEditorExport dlg = new RehabEditorExport(Translation.Txt(CLASS_NAME, "TxtFileExport", "Work order method editor - Export") + " [" + catalogEditor.CatalogName + ".xml]"))
                        {
                            dlg.ExportCatalogInfo = null;
                            dlg.radioOther.Checked = true;
                            dlg.checkIgnoreTimeStamps.Checked = (catalogEditor.LoadedFrom == 2);
                            if (dlg.ShowDialog(ShowMode.DATABASE, PresetMode.NONE, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                            {
                                if (dlg.radioOther.Checked)
                                {
                                    /// Save alternative target
                                    if (ConnectionInfo.IsValid(dlg.ExportCatalogInfo))
                                    {
                                        // The alternative database needs valid connection info and
                                        // a successful test before SaveCatalog runs. Otherwise
                                        // msg3 (invalid info) or msg2 (no connection) explains why
                                        // nothing was saved.
                                        DataConnectorUI dbConnector = new DataConnectorUI(dlg.ExportCatalogInfo);
                                        msg2 = Translation.Msg(CLASS_NAME, "MsgFileSaveNC2", "Cannot connect to [{0}]. Catalog not saved!", new Object[] { dbConnector.ToString() });
                                        msg3 = Translation.Msg(CLASS_NAME, "MsgFileSaveInvalid", "Invalid connection info [{0}]. Catalog not saved!", new Object[] { dlg.ExportCatalogInfo.ToString() });
                                        if (dbConnector.TryConnect(false, 5, true) == CheckStateType.Succeeded)
                                        {
                                            Cursor.Current = Cursors.WaitCursor;
                                            MetaDatabase targetMetaDb = new MetaDatabase(
                                                new DataConnector(dbConnector, "WCMETA", true),
                                                false);
                                            if (catalogEditor.SaveCatalog(targetMetaDb, true, dlg.checkIgnoreTimeStamps.Checked))
                                            {
                                                Cursor.Current = Cursors.Default;
                                                VXMessageBox.Show(msg0, EDITOR_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                            else
                                            {
                                                Cursor.Current = Cursors.Default;
                                                VXMessageBox.Show(msg1, EDITOR_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                        else
                                        {
                                            VXMessageBox.Show(msg2, EDITOR_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                    else
                                    {
                                        VXMessageBox.Show(msg3, EDITOR_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                else
                                {
                                    /// Save to an alternative XML folder
                                    Cursor.Current = Cursors.WaitCursor;
                                    // Every format choice reads the same WCMETA.xsd; only the
                                    // version number differs, 1 to 4 in the order of the radio
                                    // buttons. If none is checked, the schema stays null and
                                    // version 0 is passed on.
                                    String targetFolder = dlg.textTargetFolder.Text;
                                    String schemafile = null;
                                    Int32 exportVersion = 0;
                                    if (dlg.radioVersion1.Checked)
                                    {
                                        schemafile = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd");
                                        exportVersion = 1;
                                    }
                                    else if (dlg.radioVersion2.Checked)
                                    {
                                        schemafile = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd");
                                        exportVersion = 2;
                                    }
                                    else if (dlg.radioVersion3.Checked)
                                    {
                                        schemafile = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd");
                                        exportVersion = 3;
                                    }
                                    else if (dlg.radioWCMETA.Checked)
                                    {
                                        schemafile = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd");
                                        exportVersion = 4;
                                    }
                                    // quickSave is true on this path, so an existing file of the
                                    // same name is overwritten without a question.
                                    ExportCatalogToXML(targetFolder, schemafile, exportVersion, true);
                                    Cursor.Current = Cursors.Default;
                                }
                            }
                        }
                    }
                    else
                    {
                        /// Save back to XML file at source
                        Cursor.Current = Cursors.WaitCursor;
                        // m_lastLoadedXML starts as the catalog folder and changes only after a
                        // successful import from the Import menu or a successful recent-list
                        // load.
                        String targetFolder = m_lastLoadedXML;
                        // The fallback always uses the WCMETA schema and format version 4, and
                        // overwrites an existing file without asking because quickSave is true.
                        String schemafile = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd");
                        Int32 exportVersion = 4;
                        ExportCatalogToXML(targetFolder, schemafile, exportVersion, true);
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
        /// Loads an XML catalog into a DataSet and hands it to the editor. The schema is read first
        /// when the file exists, so tables and column types come from WCMETA.xsd; without it,
        /// ReadXml in Auto mode infers the structure from the file itself. Any exception while
        /// reading or importing goes to OnError instead of leaving the click handler.
        /// </summary>
        private void menuItemFileImport_Click(object sender, EventArgs e)
        {
            openFileDialog.Title = Translation.Txt(CLASS_NAME, "TxtFileImport", "Import work order catalog from XML file");
            openFileDialog.InitialDirectory = m_catalogPath;
            openFileDialog.Multiselect = false;
            openFileDialog.CheckFileExists = true;
            // Gives "xml": DefaultExt takes the extension without its leading dot.
            openFileDialog.DefaultExt = ".xml".Substring(1);
            // The two patterns are inserted as {0} and {1}, so the translated text holds only the
            // labels and the separators.
            openFileDialog.Filter = Translation.Alt(CLASS_NAME, "AltXMLFileFilter", "Rehabilitation Catalog files (Rehab_*.xml)|{0}|All files (*.*)|{1}", new Object[] { "Rehab_*.xml", "*.*" });
            openFileDialog.FilterIndex = 0;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK && File.Exists(openFileDialog.FileName))
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    DataSet importCatalogDefinition = new DataSet();
                    String schemafile = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd");
                    if (File.Exists(schemafile))
                    {
                        importCatalogDefinition.ReadXmlSchema(schemafile);
                    }
                    importCatalogDefinition.ReadXml(openFileDialog.FileName, XmlReadMode.Auto);
                    // Only on success does m_lastLoadedXML move to the file's folder, so a later
                    // fallback save writes beside the imported file. Imports do not touch the
                    // recent list; only XML exports add to it.
                    if (catalogEditor.ImportCatalog(importCatalogDefinition, false, openFileDialog.FileName))
                    {
                        m_lastLoadedXML = Path.GetDirectoryName(openFileDialog.FileName);
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileImportOK", "Catalog successfully imported!"),
                            EDITOR_TEXT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileImportErr", "Catalog imported with errors!"),
                            EDITOR_TEXT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    OnError(this, ex, CLASS_NAME, "menuItemFileImport_Click()");
                }
            }
        }

        private void buttonImportCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileImport_Click(menuItemFileImport, new EventArgs());
        }

        /// <summary>
        /// Runs only while a catalog is loaded. The dialog starts at the catalog folder. The
        /// database choice saves through a tested connection with the overwrite flag set and the
        /// dialog's timestamp choice; any other choice writes XML. Invalid connection info in the
        /// database branch ends the command without a message.
        /// </summary>
        private void menuItemFileExport_Click(object sender, EventArgs e)
        {
            if (catalogEditor.CatalogLoaded)
            {
                using (RehabEditorExport dlg = new RehabEditorExport(Translation.Txt(CLASS_NAME, "TxtFileExport", "Work order method editor - Export") + " [" + catalogEditor.CatalogName + ".xml]"))
                {
                    dlg.ExportCatalogInfo = null;
                    dlg.CatalogPath = m_catalogPath;
                    dlg.checkIgnoreTimeStamps.Checked = (catalogEditor.LoadedFrom == 2);
                    if (dlg.ShowDialog(ShowMode.DATABASE, PresetMode.NONE, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                    {
                        if (dlg.radioOther.Checked)
                        {
                            /// Save to an alternative database
                            if (ConnectionInfo.IsValid(dlg.ExportCatalogInfo))
                            {
                                DataConnectorUI dbConnector = new DataConnectorUI(dlg.ExportCatalogInfo);
                                if (dbConnector.TryConnect(false, 5, true) == CheckStateType.Succeeded)
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                    MetaDatabase targetMetaDb = new MetaDatabase(
                                        new DataConnector(dbConnector, "WCMETA", true),
                                        false);
                                    if (catalogEditor.SaveCatalog(targetMetaDb, true, dlg.checkIgnoreTimeStamps.Checked))
                                    {
                                        Cursor.Current = Cursors.Default;
                                        VXMessageBox.Show(
                                            Translation.Msg(CLASS_NAME, "MsgFileExportXmlOK", "Catalog successfully exported!"),
                                            EDITOR_TEXT,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        Cursor.Current = Cursors.Default;
                                        VXMessageBox.Show(
                                            Translation.Msg(CLASS_NAME, "MsgFileExportXmlErr", "Catalog exported with errors!"),
                                            EDITOR_TEXT,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                                    }
                                }
                                else
                                {
                                    VXMessageBox.Show(
                                        Translation.Msg(CLASS_NAME, "MsgFileExportNC", "Cannot connect to [{0}]. Catalog not saved!", new Object[] { dbConnector.ToString() }),
                                        EDITOR_TEXT,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                }
                            }
                        }
                        else
                        {
                            /// Save to an alternative XML folder
                            Cursor.Current = Cursors.WaitCursor;
                            String targetFolder = dlg.textTargetFolder.Text;
                            String schemafile = null;
                            Int32 exportVersion = 0;
                            if (dlg.radioVersion1.Checked)
                            {
                                schemafile = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd");
                                exportVersion = 1;
                            }
                            else if (dlg.radioVersion2.Checked)
                            {
                                schemafile = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd");
                                exportVersion = 2;
                            }
                            else if (dlg.radioVersion3.Checked)
                            {
                                schemafile = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd");
                                exportVersion = 3;
                            }
                            else if (dlg.radioWCMETA.Checked)
                            {
                                schemafile = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd");
                                exportVersion = 4;
                            }
                            // quickSave is false here, so an existing file with the catalog's name
                            // prompts an overwrite question, unlike the Save path.
                            ExportCatalogToXML(targetFolder, schemafile, exportVersion, false);
                            Cursor.Current = Cursors.Default;
                        }
                    }
                }
            }
        }

        private void buttonExportCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileExport_Click(menuItemFileExport, new EventArgs());
        }

        /// <summary>
        /// Builds an empty DataSet from the schema, lets ExportCatalog fill it and return a file
        /// name, then writes the XML into targetFolder and moves that path to the top of the recent
        /// list. The overwrite check uses the current catalog name, while the file is written under
        /// the returned name, so the checked file and the written file can differ. Version defaults
        /// to 4 and quickSave to false when not given.
        /// </summary>
        private void ExportCatalogToXML(
            String targetFolder,
            String schemaFilePath,
            Int32 version = 4,
            Boolean quickSave = false)
        {
            const Boolean useTilde = false;

            DataSet exportCatalog = new DataSet();
            exportCatalog.ReadXmlSchema(schemaFilePath);
            String newName = null;

            String fileP = Path.Combine(targetFolder, catalogEditor.CatalogName) + ".xml";
            Boolean export = true;
            Boolean readOnly = false;
            FileInfo fileInfo = null;
            // An existing file needs confirmation unless quickSave is set. A read-only file only
            // changes the wording of the question; the overwrite decision works the same way.
            if (File.Exists(fileP))
            {
                String msgX = Translation.Msg(CLASS_NAME, "MsgAskOverwrite", "Catalog exists already. Dow you want to overwrite the catalog?");
                fileInfo = new FileInfo(fileP);
                if (fileInfo.IsReadOnly)
                {
                    readOnly = true;
                    msgX = Translation.Msg(CLASS_NAME, "MsgAskOverwriteAnyway", "Catalog exists already and is read only. Dow you want to overwrite the catalog anyway?");
                }
                if (!quickSave)
                {
                    export = false;
                    if (VXMessageBox.Show(msgX, EDITOR_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        export = true;
                    }
                }
            }
            if (export)
            {
                // The read-only attribute is cleared before ExportCatalog runs, so it stays
                // cleared even if the export then fails or the data is written under another name.
                if (readOnly && fileInfo != null)
                {
                    fileInfo.IsReadOnly = false;
                }
                if (catalogEditor.ExportCatalog(exportCatalog, version, out newName, useTilde, quickSave))
                {
                    // Only the write and the recent-list update are inside the try; a failure
                    // there is reported through OnError with the export handler's name as the
                    // method.
                    try
                    {
                        fileP = Path.Combine(targetFolder, newName) + ".xml";
                        exportCatalog.WriteXml(fileP);
                        UpdateRecentList(fileP);
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileExportDbOK", "Catalog successfully exported/saved!"),
                            EDITOR_TEXT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        OnError(this, ex, CLASS_NAME, "menuItemFileExport_Click()");
                    }

                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    VXMessageBox.Show(
                        Translation.Msg(CLASS_NAME, "MsgFileExportDbErr", "Catalog exported/saved with errors!"),
                        EDITOR_TEXT,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Reuses the open dialog under a delete title with the ON_CANCEL_START_NONE flag added.
        /// The dialog's result is not checked, so any deletion happens inside the dialog, and the
        /// editor is not refreshed afterwards.
        /// </summary>
        private void menuItemFileDelete_Click(object sender, EventArgs e)
        {
            using (RehabEditorOpen dlg = new RehabEditorOpen(Translation.Txt(CLASS_NAME, "TxtFileDelete", "Work order method editor - Delete")))
            {
                dlg.ShowDialog(
                    ShowMode.DATABASE | ShowMode.ON_CANCEL_START_NONE,
                    PresetMode.NONE,
                    TORLATIXCommon.Application.Configuration);
            }
        }

        private void buttonDeleteCatalog_Click(object sender, EventArgs e)
        {
            menuItemFileDelete_Click(menuItemFileDelete, new EventArgs());
        }

        /// <summary>
        /// After OK, the form first re-reads its save level and recent list, then the editor
        /// reloads its settings, its default connection and its log and trash bindings, in that
        /// order.
        /// </summary>
        private void menuItemFileProperties_Click(object sender, EventArgs e)
        {
            using (RehabEditorProperties dlg = new RehabEditorProperties(Translation.Txt(CLASS_NAME, "TxtFileProperties", "Work order method editor - Properties")))
            {
                if (dlg.ShowDialog(ShowMode.DATABASE, PresetMode.NONE, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    this.InitializeSettings();
                    this.catalogEditor.InitializeSettings();
                    this.catalogEditor.InitializeDefaultCatalogConnection();
                    this.catalogEditor.BindLogAndTrash();
                }
            }
        }

        private void menuItemFileExit_Click(object sender, EventArgs e)
        {
            // Goes through Close, so the confirmation and screen-settings save in FormClosing
            // still apply; OnError's Abort uses the same route.
            this.Close();
        }

        private void buttonExitProgram_Click(object sender, EventArgs e)
        {
            menuItemFileExit_Click(menuItemFileExit, new EventArgs());
        }

        #endregion
        #region Edit option handling subroutines

        private void menuItemEditDeleteLog_Click(object sender, EventArgs e)
        {
        }

        private void menuItemEditDeleteTrash_Click(object sender, EventArgs e)
        {
        }

        #endregion
        #region View option handling subroutines

        private void menuItemViewCheck_Click(object sender, EventArgs e)
        {

        }

        #endregion
        #region Tools option handling subroutines

        private void menuItemToolsExcelImport_Click(object sender, EventArgs e)
        {
        }

        private void buttonExcelImport_Click(object sender, EventArgs e)
        {
            menuItemToolsExcelImport_Click(menuItemToolsExcelImport, new EventArgs());
        }

        private void menuItemToolsExcelExport_Click(object sender, EventArgs e)
        {
        }

        private void buttonExcelExport_Click(object sender, EventArgs e)
        {
            menuItemToolsExcelExport_Click(menuItemToolsExcelExport, new EventArgs());
        }

        private void menuItemToolsGAEBImport_Click(object sender, EventArgs e)
        {
            // The dialog starts at the drive root and offers the two GAEB90 extensions plus all
            // files. The chosen path goes directly to ImportGAEB90, whose boolean picks the
            // message.
            openFileDialog.Title = Translation.Txt(CLASS_NAME, "TxtGAEBImport", "Import work order catalog from GAEB file");
            openFileDialog.InitialDirectory = @"C:\";
            openFileDialog.Multiselect = false;
            openFileDialog.CheckFileExists = true;
            openFileDialog.DefaultExt = ".D81";
            openFileDialog.Filter = "GAEB90 Text File (*.D81)|*.D81|GAEB90 XML File (*.X81)|*.X81|All Files (*.*)|*.*";
            openFileDialog.FilterIndex = 0;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                if (catalogEditor.ImportGAEB90(openFileDialog.FileName))
                {
                    Cursor.Current = Cursors.Default;
                    VXMessageBox.Show(
                        Translation.Msg(CLASS_NAME, "MsgGAEBImportOK", "GAEB catalog successfully imported!"),
                        EDITOR_TEXT,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    VXMessageBox.Show(
                        Translation.Msg(CLASS_NAME, "MsgGAEBImportErr", "GAEB catalog imported with errors!"),
                        EDITOR_TEXT,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        private void menuItemToolsTextSearch_Click(object sender, EventArgs e)
        {
        }

        private void buttonTextSearch_Click(object sender, EventArgs e)
        {
            menuItemToolsTextSearch_Click(menuItemToolsTextSearch, new EventArgs());
        }

        private void menuItemEditTemplate_Click(object sender, EventArgs e)
        {
            using (RehabEditorTemplate dlg = new RehabEditorTemplate(Translation.Txt(CLASS_NAME, "TxtEditTemplate", "Work order method editor - Template")))
            {
                // The dialog receives the editor's current Templates. After OK, the four templates
                // are rebuilt under the same names the constructor uses, so the new columns take
                // effect.
                dlg.Templates = catalogEditor.Templates;

                if (dlg.ShowDialog(ShowMode.DATABASE, PresetMode.NONE, TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    this.catalogEditor.InitializeTemplate("REHABILITATION");
                    this.catalogEditor.InitializeTemplate("ATTRIBUTE");
                    this.catalogEditor.InitializeTemplate("METHODGROUP");
                    this.catalogEditor.InitializeTemplate("SINGLEMETHOD");
                }
            }
        }
        #endregion
        #region Help option handling subroutines

        private void menuItemHelpAbout_Click(object sender, EventArgs e)
        {
            // This dialog is disposed after it closes, like the other dialogs in this form.
            using (RehabEditorAbout dlg = new RehabEditorAbout(Translation.Txt(CLASS_NAME, "TxtHelpAbout", "Work order method editor - About")))
            {
                dlg.ShowDialog();
            }
        }

        #endregion
        #region Events from Catalog Editor

        /// <summary>
        /// Shows the editor's status text and progress. A negative value hides the bar, 0 to 100
        /// sets it, and a value above 100 shows the bar but keeps its last value. Example: -1 hides
        /// it, 40 shows 40, 150 leaves 40. DoEvents lets the status bar repaint while the calling
        /// operation is still running.
        /// </summary>
        private void OnUpdateProgress(Object sender, String statusText, Int32 value)
        {
            statusText1.Text = statusText;
            if (value < 0)
            {
                this.statusProgress.Visible = false;
            }
            else
            {
                this.statusProgress.Visible = true;
                if (value <= 100)
                {
                    this.statusProgress.Value = value;
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Raised by the editor with its loaded flag. Save follows the flag only at save level 2 or
        /// 3 and stays disabled below that; close, export and the catalog tools follow the flag
        /// directly. Several of these items are hidden in the designer, and enabling them does not
        /// make them visible.
        /// </summary>
        private void OnLoadedStatus(Object sender, Boolean catalogLoaded)
        {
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

            menuItemToolsGAEBImport.Enabled = catalogLoaded;
        }

        /// <summary>
        /// Builds a text from the error message, only the first inner error, and module:method,
        /// resets the cursor, and offers Abort, Retry or Ignore. Abort closes through the exit
        /// handler, which still asks for confirmation. Retry and Ignore both just return to the
        /// caller.
        /// </summary>
        private void OnError(Object sender, Exception error, String module, String method)
        {
            String msg = "ERROR: " + error.Message + "\n\n";
            if (error.InnerException != null)
            {
                msg += "INNER: " + error.InnerException.Message + "\n\n";
            }
            msg += "ON: " + module + ":" + method + "\n\n";
            Cursor.Current = Cursors.Default;
            if (VXMessageBox.Show(
                msg, Translation.Msg(CLASS_NAME, "MsgAppError", "Work order method editor - Error"), MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error) == DialogResult.Abort)
            {
                menuItemFileExit_Click(menuItemFileExit, new EventArgs());
            }
        }

        private void OnGo(Object sender, DataRow row)
        {
            catalogEditor.TextSearchGo(row);
        }

        /// <summary>
        /// Shared by all ten recent items; the sender's Text is the file path. A missing file does
        /// nothing and shows no message. Otherwise it loads the same way as Import: schema if
        /// present, Auto read, ImportCatalog, with m_lastLoadedXML moved only on success and the
        /// recent order left as it was.
        /// </summary>
        private void menuItemFileRecent_Click(object sender, EventArgs e)
        {
            String filePath = (sender as ToolStripMenuItem).Text;
            if (File.Exists(filePath))
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    DataSet importCatalogDefinition = new DataSet();
                    String schemafile = Path.Combine(TORLATIXCommon.Application.Environment.SchemaPath, "WCMETA.xsd");
                    if (File.Exists(schemafile))
                    {
                        importCatalogDefinition.ReadXmlSchema(schemafile);
                    }
                    importCatalogDefinition.ReadXml(filePath, XmlReadMode.Auto);
                    if (catalogEditor.ImportCatalog(importCatalogDefinition, false, filePath))
                    {
                        m_lastLoadedXML = Path.GetDirectoryName(filePath);
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileLoadOK", "Catalog successfully loaded!"),
                            EDITOR_TEXT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                        VXMessageBox.Show(
                            Translation.Msg(CLASS_NAME, "MsgFileLoadErr", "Catalog loaded with errors!"),
                            EDITOR_TEXT,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    OnError(this, ex, CLASS_NAME, "menuItemFileRecent_Click()");
                }
            }
        }
        #endregion

        #region Dispose Methods

        /// <summary>
        /// The body runs once because of m_disposed. With disposing true, it removes the editor
        /// events and the click and form handlers wired in InitializeComponent, then disposes the
        /// editor and components. base.Dispose is called on every call, repeated ones included.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.m_disposed)
            {
                this.m_disposed = true;

                if (disposing)
                {
                    // The editor's events go first, so nothing the editor raises while it is being
                    // disposed reaches this half-disposed form.
                    this.catalogEditor.OnUpdateProgress -= OnUpdateProgress;
                    this.catalogEditor.OnLoadedStatus -= OnLoadedStatus;
                    this.catalogEditor.OnError -= OnError;

                    // Remove our event handlers
                    this.menuItemFileNew.Click -= new EventHandler(this.menuItemFileNew_Click);
                    this.menuItemFileCopy.Click -= new EventHandler(this.menuItemFileCopy_Click);
                    this.menuItemFileOpen.Click -= new EventHandler(this.menuItemFileOpen_Click);
                    this.menuItemFileClose.Click -= new EventHandler(this.menuItemFileClose_Click);
                    this.menuItemFileSave.Click -= new EventHandler(this.menuItemFileSave_Click);
                    this.menuItemFileImport.Click -= new EventHandler(this.menuItemFileImport_Click);
                    this.menuItemFileExport.Click -= new EventHandler(this.menuItemFileExport_Click);
                    this.menuItemFileRecent1.Click -= new EventHandler(this.menuItemFileRecent_Click);
                    this.menuItemFileRecent2.Click -= new EventHandler(this.menuItemFileRecent_Click);
                    this.menuItemFileRecent3.Click -= new EventHandler(this.menuItemFileRecent_Click);
                    this.menuItemFileRecent4.Click -= new EventHandler(this.menuItemFileRecent_Click);
                    this.menuItemFileRecent5.Click -= new EventHandler(this.menuItemFileRecent_Click);
                    this.menuItemFileDelete.Click -= new EventHandler(this.menuItemFileDelete_Click);
                    this.menuItemFileProperties.Click -= new EventHandler(this.menuItemFileProperties_Click);
                    this.menuItemFileExit.Click -= new EventHandler(this.menuItemFileExit_Click);

                    this.menuItemEditDeleteLog.Click -= new EventHandler(this.menuItemEditDeleteLog_Click);
                    this.menuItemEditDeleteTrash.Click -= new EventHandler(this.menuItemEditDeleteTrash_Click);

                    this.menuItemEditTemplate.Click -= new EventHandler(this.menuItemEditTemplate_Click);

                    this.menuItemViewCheck.Click -= new EventHandler(this.menuItemViewCheck_Click);

                    this.menuItemToolsExcelImport.Click -= new EventHandler(this.menuItemToolsExcelImport_Click);
                    this.menuItemToolsExcelExport.Click -= new EventHandler(this.menuItemToolsExcelExport_Click);
                    this.menuItemToolsGAEBImport.Click -= new EventHandler(this.menuItemToolsGAEBImport_Click);
                    this.menuItemToolsTextSearch.Click -= new EventHandler(this.menuItemToolsTextSearch_Click);

                    this.menuItemHelpAbout.Click -= new EventHandler(this.menuItemHelpAbout_Click);

                    this.buttonNewCatalog.Click -= new EventHandler(this.buttonNewCatalog_Click);
                    this.buttonCopyCatalog.Click -= new EventHandler(this.buttonCopyCatalog_Click);
                    this.buttonOpenCatalog.Click -= new EventHandler(this.buttonOpenCatalog_Click);
                    this.buttonCloseCatalog.Click -= new EventHandler(this.buttonCloseCatalog_Click);
                    this.buttonSaveCatalog.Click -= new EventHandler(this.buttonSaveCatalog_Click);
                    this.buttonImportCatalog.Click -= new EventHandler(this.buttonImportCatalog_Click);
                    this.buttonExportCatalog.Click -= new EventHandler(this.buttonExportCatalog_Click);
                    this.toolStripRecent1.Click -= new EventHandler(this.menuItemFileRecent_Click);
                    this.toolStripRecent2.Click -= new EventHandler(this.menuItemFileRecent_Click);
                    this.toolStripRecent3.Click -= new EventHandler(this.menuItemFileRecent_Click);
                    this.toolStripRecent4.Click -= new EventHandler(this.menuItemFileRecent_Click);
                    this.toolStripRecent5.Click -= new EventHandler(this.menuItemFileRecent_Click);
                    this.buttonDeleteCatalog.Click -= new EventHandler(this.buttonDeleteCatalog_Click);
                    this.buttonExitProgram.Click -= new EventHandler(this.buttonExitProgram_Click);
                    this.buttonExcelImport.Click -= new EventHandler(this.buttonExcelImport_Click);
                    this.buttonExcelExport.Click -= new EventHandler(this.buttonExcelExport_Click);
                    this.buttonTextSearch.Click -= new EventHandler(this.buttonTextSearch_Click);

                    this.FormClosing -= new FormClosingEventHandler(this.NewRehabEditor_FormClosing);
                    this.Shown -= new EventHandler(this.NewRehabEditor_Shown);
                    this.Resize -= new EventHandler(this.NewRehabEditor_Resize);

                    this.catalogEditor.Dispose();
                    components?.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the menus, toolbar, status bar and docked editor, wires toolbar buttons and
        /// recent items to the same handlers as their menu items, and hooks FormClosing, Shown and
        /// Resize. Many items start hidden and have no click handler. The texts set here are
        /// defaults that InitializeResources partly replaces, and the constructor replaces the
        /// editor's literal paths.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            this.menuItemFile = new ToolStripMenuItem();
            this.menuItemFileNew = new ToolStripMenuItem();
            this.menuItemFileCopy = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.menuItemFileOpen = new ToolStripMenuItem();
            this.menuItemFileClose = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.menuItemFileSave = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.menuItemFileImport = new ToolStripMenuItem();
            this.menuItemFileExport = new ToolStripMenuItem();
            this.toolStripSeparator29 = new ToolStripSeparator();
            this.menuItemFileRecent = new ToolStripMenuItem();
            this.menuItemFileRecent1 = new ToolStripMenuItem();
            this.menuItemFileRecent2 = new ToolStripMenuItem();
            this.menuItemFileRecent3 = new ToolStripMenuItem();
            this.menuItemFileRecent4 = new ToolStripMenuItem();
            this.menuItemFileRecent5 = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.menuItemFileDelete = new ToolStripMenuItem();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.menuItemFileProperties = new ToolStripMenuItem();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.menuItemFileExit = new ToolStripMenuItem();
            this.menuItemEdit = new ToolStripMenuItem();
            this.menuItemEditAddProfile = new ToolStripMenuItem();
            this.menuItemEditDeleteProfile = new ToolStripMenuItem();
            this.toolStripSeparator19 = new ToolStripSeparator();
            this.menuItemEditCopyComponent = new ToolStripMenuItem();
            this.menuItemEditAddComponentScoring = new ToolStripMenuItem();
            this.menuItemEditAddComponentParameter = new ToolStripMenuItem();
            this.toolStripSeparator26 = new ToolStripSeparator();
            this.menuItemEditDeleteLog = new ToolStripMenuItem();
            this.menuItemEditDeleteTrash = new ToolStripMenuItem();
            this.toolStripSeparator25 = new ToolStripSeparator();
            this.menuItemEditTemplate = new ToolStripMenuItem();
            this.menuItemView = new ToolStripMenuItem();
            this.menuItemViewCheck = new ToolStripMenuItem();
            this.menuItemTools = new ToolStripMenuItem();
            this.menuItemToolsCheckCatalog = new ToolStripMenuItem();
            this.toolStripSeparator18 = new ToolStripSeparator();
            this.menuItemToolsExcelImport = new ToolStripMenuItem();
            this.menuItemToolsExcelExport = new ToolStripMenuItem();
            this.toolStripSeparator31 = new ToolStripSeparator();
            this.menuItemToolsGAEBImport = new ToolStripMenuItem();
            this.toolStripSeparator20 = new ToolStripSeparator();
            this.menuItemToolsUndoDelete = new ToolStripMenuItem();
            this.menuItemToolsDeleteFinal = new ToolStripMenuItem();
            this.toolStripSeparator21 = new ToolStripSeparator();
            this.menuItemToolsTextSearch = new ToolStripMenuItem();
            this.toolStripSeparator27 = new ToolStripSeparator();
            this.menuItemToolsJoinCatalogs = new ToolStripMenuItem();
            this.toolStripSeparator28 = new ToolStripSeparator();
            this.menuItemToolsMeta = new ToolStripMenuItem();
            this.menuItemToolsMetaLoad = new ToolStripMenuItem();
            this.menuItemToolsMetaSave = new ToolStripMenuItem();
            this.menuItemHelp = new ToolStripMenuItem();
            this.menuItemHelpAbout = new ToolStripMenuItem();
            this.toolStrip = new ToolStrip();
            this.buttonNewCatalog = new ToolStripButton();
            this.buttonCopyCatalog = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.buttonOpenCatalog = new ToolStripButton();
            this.buttonCloseCatalog = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.buttonSaveCatalog = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.buttonImportCatalog = new ToolStripButton();
            this.buttonExportCatalog = new ToolStripButton();
            this.toolStripSeparator30 = new ToolStripSeparator();
            this.buttonRecentCatalogs = new ToolStripDropDownButton();
            this.toolStripRecent1 = new ToolStripMenuItem();
            this.toolStripRecent2 = new ToolStripMenuItem();
            this.toolStripRecent3 = new ToolStripMenuItem();
            this.toolStripRecent4 = new ToolStripMenuItem();
            this.toolStripRecent5 = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.buttonDeleteCatalog = new ToolStripButton();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.buttonExitProgram = new ToolStripButton();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.buttonAddProfile = new ToolStripButton();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.buttonDeleteProfile = new ToolStripButton();
            this.toolStripSeparator15 = new ToolStripSeparator();
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStripSeparator16 = new ToolStripSeparator();
            this.buttonCheckCatalog = new ToolStripButton();
            this.toolStripSeparator17 = new ToolStripSeparator();
            this.buttonExcelImport = new ToolStripButton();
            this.buttonExcelExport = new ToolStripButton();
            this.toolStripSeparator22 = new ToolStripSeparator();
            this.toolStripLabel3 = new ToolStripLabel();
            this.toolStripSeparator23 = new ToolStripSeparator();
            this.buttonTextSearch = new ToolStripButton();
            this.toolStripSeparator24 = new ToolStripSeparator();
            this.toolStripLabel4 = new ToolStripLabel();
            this.toolStripL = new ToolStripLabel();
            this.labelSaved = new ToolStripLabel();
            this.statusStrip = new StatusStrip();
            this.statusText1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.statusProgress = new ToolStripProgressBar();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.catalogEditor = new RehabCatalogEditor();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = SystemColors.GradientInactiveCaption;
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemView,
            this.menuItemTools,
            this.menuItemHelp});
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new Size(1174, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemFileNew,
            this.menuItemFileCopy,
            this.toolStripSeparator6,
            this.menuItemFileOpen,
            this.menuItemFileClose,
            this.toolStripSeparator7,
            this.menuItemFileSave,
            this.toolStripSeparator8,
            this.menuItemFileImport,
            this.menuItemFileExport,
            this.toolStripSeparator29,
            this.menuItemFileRecent,
            this.toolStripSeparator9,
            this.menuItemFileDelete,
            this.toolStripSeparator11,
            this.menuItemFileProperties,
            this.toolStripSeparator10,
            this.menuItemFileExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new Size(37, 20);
            this.menuItemFile.Text = "File";
            // 
            // menuItemFileNew
            // 
            this.menuItemFileNew.Name = "menuItemFileNew";
            this.menuItemFileNew.ShortcutKeys = ((Keys)((Keys.Control | Keys.N)));
            this.menuItemFileNew.Size = new Size(185, 22);
            this.menuItemFileNew.Text = "New...";
            this.menuItemFileNew.Click += new EventHandler(this.menuItemFileNew_Click);
            // 
            // menuItemFileCopy
            // 
            this.menuItemFileCopy.Name = "menuItemFileCopy";
            this.menuItemFileCopy.ShortcutKeys = ((Keys)((Keys.Alt | Keys.C)));
            this.menuItemFileCopy.Size = new Size(185, 22);
            this.menuItemFileCopy.Text = "Copy/Clone...";
            this.menuItemFileCopy.Click += new EventHandler(this.menuItemFileCopy_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(182, 6);
            // 
            // menuItemFileOpen
            // 
            this.menuItemFileOpen.Name = "menuItemFileOpen";
            this.menuItemFileOpen.ShortcutKeys = ((Keys)((Keys.Control | Keys.O)));
            this.menuItemFileOpen.Size = new Size(185, 22);
            this.menuItemFileOpen.Text = "Open...";
            this.menuItemFileOpen.Click += new EventHandler(this.menuItemFileOpen_Click);
            // 
            // menuItemFileClose
            // 
            this.menuItemFileClose.Name = "menuItemFileClose";
            this.menuItemFileClose.Size = new Size(185, 22);
            this.menuItemFileClose.Text = "Close";
            this.menuItemFileClose.Click += new EventHandler(this.menuItemFileClose_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(182, 6);
            // 
            // menuItemFileSave
            // 
            this.menuItemFileSave.Name = "menuItemFileSave";
            this.menuItemFileSave.ShortcutKeys = ((Keys)((Keys.Control | Keys.S)));
            this.menuItemFileSave.Size = new Size(185, 22);
            this.menuItemFileSave.Text = "Save";
            this.menuItemFileSave.Click += new EventHandler(this.menuItemFileSave_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(182, 6);
            // 
            // menuItemFileImport
            // 
            this.menuItemFileImport.Name = "menuItemFileImport";
            this.menuItemFileImport.Size = new Size(185, 22);
            this.menuItemFileImport.Text = "Import...";
            this.menuItemFileImport.Click += new EventHandler(this.menuItemFileImport_Click);
            // 
            // menuItemFileExport
            // 
            this.menuItemFileExport.Name = "menuItemFileExport";
            this.menuItemFileExport.Size = new Size(185, 22);
            this.menuItemFileExport.Text = "Export...";
            this.menuItemFileExport.Click += new EventHandler(this.menuItemFileExport_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new Size(182, 6);
            // 
            // menuItemFileRecent
            // 
            this.menuItemFileRecent.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemFileRecent1,
            this.menuItemFileRecent2,
            this.menuItemFileRecent3,
            this.menuItemFileRecent4,
            this.menuItemFileRecent5});
            this.menuItemFileRecent.Name = "menuItemFileRecent";
            this.menuItemFileRecent.Size = new Size(185, 22);
            this.menuItemFileRecent.Text = "Recent Catalogs";
            // 
            // menuItemFileRecent1
            // 
            this.menuItemFileRecent1.Name = "menuItemFileRecent1";
            this.menuItemFileRecent1.Size = new Size(67, 22);
            this.menuItemFileRecent1.Visible = false;
            this.menuItemFileRecent1.Click += new EventHandler(this.menuItemFileRecent_Click);
            // 
            // menuItemFileRecent2
            // 
            this.menuItemFileRecent2.Name = "menuItemFileRecent2";
            this.menuItemFileRecent2.Size = new Size(67, 22);
            this.menuItemFileRecent2.Visible = false;
            this.menuItemFileRecent2.Click += new EventHandler(this.menuItemFileRecent_Click);
            // 
            // menuItemFileRecent3
            // 
            this.menuItemFileRecent3.Name = "menuItemFileRecent3";
            this.menuItemFileRecent3.Size = new Size(67, 22);
            this.menuItemFileRecent3.Visible = false;
            this.menuItemFileRecent3.Click += new EventHandler(this.menuItemFileRecent_Click);
            // 
            // menuItemFileRecent4
            // 
            this.menuItemFileRecent4.Name = "menuItemFileRecent4";
            this.menuItemFileRecent4.Size = new Size(67, 22);
            this.menuItemFileRecent4.Visible = false;
            this.menuItemFileRecent4.Click += new EventHandler(this.menuItemFileRecent_Click);
            // 
            // menuItemFileRecent5
            // 
            this.menuItemFileRecent5.Name = "menuItemFileRecent5";
            this.menuItemFileRecent5.Size = new Size(67, 22);
            this.menuItemFileRecent5.Visible = false;
            this.menuItemFileRecent5.Click += new EventHandler(this.menuItemFileRecent_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(182, 6);
            // 
            // menuItemFileDelete
            // 
            this.menuItemFileDelete.Name = "menuItemFileDelete";
            this.menuItemFileDelete.Size = new Size(185, 22);
            this.menuItemFileDelete.Text = "Delete";
            this.menuItemFileDelete.Click += new EventHandler(this.menuItemFileDelete_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new Size(182, 6);
            // 
            // menuItemFileProperties
            // 
            this.menuItemFileProperties.Name = "menuItemFileProperties";
            this.menuItemFileProperties.ShortcutKeys = ((Keys)((Keys.Alt | Keys.P)));
            this.menuItemFileProperties.Size = new Size(185, 22);
            this.menuItemFileProperties.Text = "Properties...";
            this.menuItemFileProperties.Click += new EventHandler(this.menuItemFileProperties_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new Size(182, 6);
            // 
            // menuItemFileExit
            // 
            this.menuItemFileExit.Name = "menuItemFileExit";
            this.menuItemFileExit.ShortcutKeys = ((Keys)((Keys.Alt | Keys.F4)));
            this.menuItemFileExit.Size = new Size(185, 22);
            this.menuItemFileExit.Text = "Exit Editor";
            this.menuItemFileExit.Click += new EventHandler(this.menuItemFileExit_Click);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemEditAddProfile,
            this.menuItemEditDeleteProfile,
            this.toolStripSeparator19,
            this.menuItemEditCopyComponent,
            this.toolStripSeparator26,
            this.menuItemEditDeleteLog,
            this.menuItemEditDeleteTrash,
            this.toolStripSeparator25,
            this.menuItemEditTemplate});
            this.menuItemEdit.Name = "menuItemEdit";
            this.menuItemEdit.Size = new Size(39, 20);
            this.menuItemEdit.Text = "Edit";
            // 
            // menuItemEditAddProfile
            // 
            this.menuItemEditAddProfile.Name = "menuItemEditAddProfile";
            this.menuItemEditAddProfile.Size = new Size(269, 22);
            this.menuItemEditAddProfile.Text = "Add Profile from Server...";
            this.menuItemEditAddProfile.Visible = false;
            // 
            // menuItemEditDeleteProfile
            // 
            this.menuItemEditDeleteProfile.Name = "menuItemEditDeleteProfile";
            this.menuItemEditDeleteProfile.Size = new Size(269, 22);
            this.menuItemEditDeleteProfile.Text = "Delete Profile from Server...";
            this.menuItemEditDeleteProfile.Visible = false;
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new Size(266, 6);
            this.toolStripSeparator19.Visible = false;
            // 
            // menuItemEditCopyComponent
            // 
            this.menuItemEditCopyComponent.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemEditAddComponentScoring,
            this.menuItemEditAddComponentParameter});
            this.menuItemEditCopyComponent.Name = "menuItemEditCopyComponent";
            this.menuItemEditCopyComponent.Size = new Size(269, 22);
            this.menuItemEditCopyComponent.Text = "Copy/Clone Component from Server";
            this.menuItemEditCopyComponent.Visible = false;
            // 
            // menuItemEditAddComponentScoring
            // 
            this.menuItemEditAddComponentScoring.Name = "menuItemEditAddComponentScoring";
            this.menuItemEditAddComponentScoring.Size = new Size(137, 22);
            this.menuItemEditAddComponentScoring.Text = "Scoring...";
            // 
            // menuItemEditAddComponentParameter
            // 
            this.menuItemEditAddComponentParameter.Name = "menuItemEditAddComponentParameter";
            this.menuItemEditAddComponentParameter.Size = new Size(137, 22);
            this.menuItemEditAddComponentParameter.Text = "Parameter...";
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new Size(266, 6);
            this.toolStripSeparator26.Visible = false;
            // 
            // menuItemEditDeleteLog
            // 
            this.menuItemEditDeleteLog.Name = "menuItemEditDeleteLog";
            this.menuItemEditDeleteLog.Size = new Size(269, 22);
            this.menuItemEditDeleteLog.Text = "Delete Log";
            this.menuItemEditDeleteLog.Click += new EventHandler(this.menuItemEditDeleteLog_Click);
            // 
            // menuItemEditDeleteTrash
            // 
            this.menuItemEditDeleteTrash.Name = "menuItemEditDeleteTrash";
            this.menuItemEditDeleteTrash.Size = new Size(269, 22);
            this.menuItemEditDeleteTrash.Text = "Delete Trash";
            this.menuItemEditDeleteTrash.Click += new EventHandler(this.menuItemEditDeleteTrash_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new Size(266, 6);
            this.toolStripSeparator25.Visible = false;
            // 
            // menuItemEditTemplate
            // 
            this.menuItemEditTemplate.Name = "menuItemEditTemplate";
            this.menuItemEditTemplate.Size = new Size(269, 22);
            this.menuItemEditTemplate.Text = "Edit Column Template...";
            this.menuItemEditTemplate.Click += new EventHandler(this.menuItemEditTemplate_Click);
            // 
            // menuItemView
            // 
            this.menuItemView.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemViewCheck});
            this.menuItemView.Name = "menuItemView";
            this.menuItemView.Size = new Size(44, 20);
            this.menuItemView.Text = "View";
            // 
            // menuItemViewCheck
            // 
            this.menuItemViewCheck.Name = "menuItemViewCheck";
            this.menuItemViewCheck.Size = new Size(170, 22);
            this.menuItemViewCheck.Text = "Last check result...";
            this.menuItemViewCheck.Visible = false;
            this.menuItemViewCheck.Click += new EventHandler(this.menuItemViewCheck_Click);
            // 
            // menuItemTools
            // 
            this.menuItemTools.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemToolsCheckCatalog,
            this.toolStripSeparator18,
            this.menuItemToolsExcelImport,
            this.menuItemToolsExcelExport,
            this.toolStripSeparator31,
            this.menuItemToolsGAEBImport,
            this.toolStripSeparator20,
            this.menuItemToolsUndoDelete,
            this.menuItemToolsDeleteFinal,
            this.toolStripSeparator21,
            this.menuItemToolsTextSearch,
            this.toolStripSeparator27,
            this.menuItemToolsJoinCatalogs,
            this.toolStripSeparator28,
            this.menuItemToolsMeta});
            this.menuItemTools.Name = "menuItemTools";
            this.menuItemTools.Size = new Size(46, 20);
            this.menuItemTools.Text = "Tools";
            // 
            // menuItemToolsCheckCatalog
            // 
            this.menuItemToolsCheckCatalog.Name = "menuItemToolsCheckCatalog";
            this.menuItemToolsCheckCatalog.Size = new Size(210, 22);
            this.menuItemToolsCheckCatalog.Text = "Check Catalog...";
            this.menuItemToolsCheckCatalog.Visible = false;
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new Size(207, 6);
            this.toolStripSeparator18.Visible = false;
            // 
            // menuItemToolsExcelImport
            // 
            this.menuItemToolsExcelImport.Name = "menuItemToolsExcelImport";
            this.menuItemToolsExcelImport.Size = new Size(210, 22);
            this.menuItemToolsExcelImport.Text = "Excel Import...";
            this.menuItemToolsExcelImport.Visible = false;
            this.menuItemToolsExcelImport.Click += new EventHandler(this.menuItemToolsExcelImport_Click);
            // 
            // menuItemToolsExcelExport
            // 
            this.menuItemToolsExcelExport.Name = "menuItemToolsExcelExport";
            this.menuItemToolsExcelExport.Size = new Size(210, 22);
            this.menuItemToolsExcelExport.Text = "Excel Export...";
            this.menuItemToolsExcelExport.Visible = false;
            this.menuItemToolsExcelExport.Click += new EventHandler(this.menuItemToolsExcelExport_Click);
            // 
            // toolStripSeparator31
            // 
            this.toolStripSeparator31.Name = "toolStripSeparator31";
            this.toolStripSeparator31.Size = new Size(207, 6);
            this.toolStripSeparator31.Visible = false;
            // 
            // menuItemToolsGAEBImport
            // 
            this.menuItemToolsGAEBImport.Name = "menuItemToolsGAEBImport";
            this.menuItemToolsGAEBImport.Size = new Size(210, 22);
            this.menuItemToolsGAEBImport.Text = "GAEB Import...";
            this.menuItemToolsGAEBImport.Click += new EventHandler(this.menuItemToolsGAEBImport_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new Size(207, 6);
            this.toolStripSeparator20.Visible = false;
            // 
            // menuItemToolsUndoDelete
            // 
            this.menuItemToolsUndoDelete.Name = "menuItemToolsUndoDelete";
            this.menuItemToolsUndoDelete.Size = new Size(210, 22);
            this.menuItemToolsUndoDelete.Text = "Undo delete from server...";
            this.menuItemToolsUndoDelete.Visible = false;
            // 
            // menuItemToolsDeleteFinal
            // 
            this.menuItemToolsDeleteFinal.Name = "menuItemToolsDeleteFinal";
            this.menuItemToolsDeleteFinal.Size = new Size(210, 22);
            this.menuItemToolsDeleteFinal.Text = "Delete final from server...";
            this.menuItemToolsDeleteFinal.Visible = false;
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new Size(207, 6);
            this.toolStripSeparator21.Visible = false;
            // 
            // menuItemToolsTextSearch
            // 
            this.menuItemToolsTextSearch.Name = "menuItemToolsTextSearch";
            this.menuItemToolsTextSearch.Size = new Size(210, 22);
            this.menuItemToolsTextSearch.Text = "Full Text Search...";
            this.menuItemToolsTextSearch.Visible = false;
            this.menuItemToolsTextSearch.Click += new EventHandler(this.menuItemToolsTextSearch_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new Size(207, 6);
            this.toolStripSeparator27.Visible = false;
            // 
            // menuItemToolsJoinCatalogs
            // 
            this.menuItemToolsJoinCatalogs.Name = "menuItemToolsJoinCatalogs";
            this.menuItemToolsJoinCatalogs.Size = new Size(210, 22);
            this.menuItemToolsJoinCatalogs.Text = "Join catalogs...";
            this.menuItemToolsJoinCatalogs.Visible = false;
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new Size(207, 6);
            this.toolStripSeparator28.Visible = false;
            // 
            // menuItemToolsMeta
            // 
            this.menuItemToolsMeta.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemToolsMetaLoad,
            this.menuItemToolsMetaSave});
            this.menuItemToolsMeta.Enabled = false;
            this.menuItemToolsMeta.Name = "menuItemToolsMeta";
            this.menuItemToolsMeta.Size = new Size(210, 22);
            this.menuItemToolsMeta.Text = "Meta";
            this.menuItemToolsMeta.Visible = false;
            // 
            // menuItemToolsMetaLoad
            // 
            this.menuItemToolsMetaLoad.Name = "menuItemToolsMetaLoad";
            this.menuItemToolsMetaLoad.Size = new Size(100, 22);
            this.menuItemToolsMetaLoad.Text = "Load";
            // 
            // menuItemToolsMetaSave
            // 
            this.menuItemToolsMetaSave.Name = "menuItemToolsMetaSave";
            this.menuItemToolsMetaSave.Size = new Size(100, 22);
            this.menuItemToolsMetaSave.Text = "Save";
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuItemHelpAbout});
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Size = new Size(44, 20);
            this.menuItemHelp.Text = "Help";
            // 
            // menuItemHelpAbout
            // 
            this.menuItemHelpAbout.Name = "menuItemHelpAbout";
            this.menuItemHelpAbout.Size = new Size(193, 22);
            this.menuItemHelpAbout.Text = "Abount Rehab Editor...";
            this.menuItemHelpAbout.Click += new EventHandler(this.menuItemHelpAbout_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = SystemColors.GradientInactiveCaption;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new Size(32, 32);
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.buttonNewCatalog,
            this.buttonCopyCatalog,
            this.toolStripSeparator1,
            this.buttonOpenCatalog,
            this.buttonCloseCatalog,
            this.toolStripSeparator2,
            this.buttonSaveCatalog,
            this.toolStripSeparator3,
            this.buttonImportCatalog,
            this.buttonExportCatalog,
            this.toolStripSeparator30,
            this.buttonRecentCatalogs,
            this.toolStripSeparator4,
            this.buttonDeleteCatalog,
            this.toolStripSeparator5,
            this.buttonExitProgram,
            this.toolStripSeparator12,
            this.toolStripLabel1,
            this.toolStripSeparator13,
            this.buttonAddProfile,
            this.toolStripSeparator14,
            this.buttonDeleteProfile,
            this.toolStripSeparator15,
            this.toolStripLabel2,
            this.toolStripSeparator16,
            this.buttonCheckCatalog,
            this.toolStripSeparator17,
            this.buttonExcelImport,
            this.buttonExcelExport,
            this.toolStripSeparator22,
            this.toolStripLabel3,
            this.toolStripSeparator23,
            this.buttonTextSearch,
            this.toolStripSeparator24,
            this.toolStripLabel4,
            this.toolStripL,
            this.labelSaved});
            this.toolStrip.Location = new Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(1174, 39);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "toolStrip";
            // 
            // buttonNewCatalog
            // 
            this.buttonNewCatalog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonNewCatalog.ImageTransparentColor = Color.Magenta;
            this.buttonNewCatalog.Name = "buttonNewCatalog";
            this.buttonNewCatalog.Size = new Size(23, 36);
            this.buttonNewCatalog.Text = "New Catalog...";
            this.buttonNewCatalog.Click += new EventHandler(this.buttonNewCatalog_Click);
            // 
            // buttonCopyCatalog
            // 
            this.buttonCopyCatalog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonCopyCatalog.ImageTransparentColor = Color.Magenta;
            this.buttonCopyCatalog.Name = "buttonCopyCatalog";
            this.buttonCopyCatalog.Size = new Size(23, 36);
            this.buttonCopyCatalog.Text = "Copy/Clone Catalog...";
            this.buttonCopyCatalog.Click += new EventHandler(this.buttonCopyCatalog_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 39);
            // 
            // buttonOpenCatalog
            // 
            this.buttonOpenCatalog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonOpenCatalog.ImageTransparentColor = Color.Magenta;
            this.buttonOpenCatalog.Name = "buttonOpenCatalog";
            this.buttonOpenCatalog.Size = new Size(23, 36);
            this.buttonOpenCatalog.Text = "Open Catalog...";
            this.buttonOpenCatalog.Click += new EventHandler(this.buttonOpenCatalog_Click);
            // 
            // buttonCloseCatalog
            // 
            this.buttonCloseCatalog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonCloseCatalog.ImageTransparentColor = Color.Magenta;
            this.buttonCloseCatalog.Name = "buttonCloseCatalog";
            this.buttonCloseCatalog.Size = new Size(23, 36);
            this.buttonCloseCatalog.Text = "Close Catalog ";
            this.buttonCloseCatalog.Click += new EventHandler(this.buttonCloseCatalog_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 39);
            // 
            // buttonSaveCatalog
            // 
            this.buttonSaveCatalog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonSaveCatalog.ImageTransparentColor = Color.Magenta;
            this.buttonSaveCatalog.Name = "buttonSaveCatalog";
            this.buttonSaveCatalog.Size = new Size(23, 36);
            this.buttonSaveCatalog.Text = "Save Catalog";
            this.buttonSaveCatalog.Click += new EventHandler(this.buttonSaveCatalog_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 39);
            // 
            // buttonImportCatalog
            // 
            this.buttonImportCatalog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonImportCatalog.ImageTransparentColor = Color.Magenta;
            this.buttonImportCatalog.Name = "buttonImportCatalog";
            this.buttonImportCatalog.Size = new Size(23, 36);
            this.buttonImportCatalog.Text = "Import Catalog...";
            this.buttonImportCatalog.Click += new EventHandler(this.buttonImportCatalog_Click);
            // 
            // buttonExportCatalog
            // 
            this.buttonExportCatalog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonExportCatalog.ImageTransparentColor = Color.Magenta;
            this.buttonExportCatalog.Name = "buttonExportCatalog";
            this.buttonExportCatalog.Size = new Size(23, 36);
            this.buttonExportCatalog.Text = "Export Catalog...";
            this.buttonExportCatalog.Click += new EventHandler(this.buttonExportCatalog_Click);
            // 
            // toolStripSeparator30
            // 
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            this.toolStripSeparator30.Size = new Size(6, 39);
            // 
            // buttonRecentCatalogs
            // 
            this.buttonRecentCatalogs.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripRecent1,
            this.toolStripRecent2,
            this.toolStripRecent3,
            this.toolStripRecent4,
            this.toolStripRecent5});
            this.buttonRecentCatalogs.ImageTransparentColor = Color.Magenta;
            this.buttonRecentCatalogs.Name = "buttonRecentCatalogs";
            this.buttonRecentCatalogs.Size = new Size(105, 36);
            this.buttonRecentCatalogs.Text = "Recent Catalogs";
            this.buttonRecentCatalogs.ToolTipText = "Recent Catalogs";
            // 
            // toolStripRecent1
            // 
            this.toolStripRecent1.Name = "toolStripRecent1";
            this.toolStripRecent1.Size = new Size(67, 22);
            this.toolStripRecent1.Visible = false;
            this.toolStripRecent1.Click += new EventHandler(this.menuItemFileRecent_Click);
            // 
            // toolStripRecent2
            // 
            this.toolStripRecent2.Name = "toolStripRecent2";
            this.toolStripRecent2.Size = new Size(67, 22);
            this.toolStripRecent2.Visible = false;
            this.toolStripRecent2.Click += new EventHandler(this.menuItemFileRecent_Click);
            // 
            // toolStripRecent3
            // 
            this.toolStripRecent3.Name = "toolStripRecent3";
            this.toolStripRecent3.Size = new Size(67, 22);
            this.toolStripRecent3.Visible = false;
            this.toolStripRecent3.Click += new EventHandler(this.menuItemFileRecent_Click);
            // 
            // toolStripRecent4
            // 
            this.toolStripRecent4.Name = "toolStripRecent4";
            this.toolStripRecent4.Size = new Size(67, 22);
            this.toolStripRecent4.Visible = false;
            this.toolStripRecent4.Click += new EventHandler(this.menuItemFileRecent_Click);
            // 
            // toolStripRecent5
            // 
            this.toolStripRecent5.Name = "toolStripRecent5";
            this.toolStripRecent5.Size = new Size(67, 22);
            this.toolStripRecent5.Visible = false;
            this.toolStripRecent5.Click += new EventHandler(this.menuItemFileRecent_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 39);
            // 
            // buttonDeleteCatalog
            // 
            this.buttonDeleteCatalog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonDeleteCatalog.ImageTransparentColor = Color.Magenta;
            this.buttonDeleteCatalog.Name = "buttonDeleteCatalog";
            this.buttonDeleteCatalog.Size = new Size(23, 36);
            this.buttonDeleteCatalog.Text = "Delete Catalog";
            this.buttonDeleteCatalog.Click += new EventHandler(this.buttonDeleteCatalog_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(6, 39);
            // 
            // buttonExitProgram
            // 
            this.buttonExitProgram.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonExitProgram.ImageTransparentColor = Color.Magenta;
            this.buttonExitProgram.Name = "buttonExitProgram";
            this.buttonExitProgram.Size = new Size(23, 36);
            this.buttonExitProgram.Text = "Exit Program";
            this.buttonExitProgram.Click += new EventHandler(this.buttonExitProgram_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.AutoSize = false;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new Size(6, 39);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(50, 36);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new Size(6, 39);
            this.toolStripSeparator13.Visible = false;
            // 
            // buttonAddProfile
            // 
            this.buttonAddProfile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonAddProfile.ImageTransparentColor = Color.Magenta;
            this.buttonAddProfile.Name = "buttonAddProfile";
            this.buttonAddProfile.Size = new Size(23, 36);
            this.buttonAddProfile.Text = "Add Profile from Server...";
            this.buttonAddProfile.Visible = false;
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new Size(6, 39);
            this.toolStripSeparator14.Visible = false;
            // 
            // buttonDeleteProfile
            // 
            this.buttonDeleteProfile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonDeleteProfile.ImageTransparentColor = Color.Magenta;
            this.buttonDeleteProfile.Name = "buttonDeleteProfile";
            this.buttonDeleteProfile.Size = new Size(23, 36);
            this.buttonDeleteProfile.Text = "Delete Profile from Server...";
            this.buttonDeleteProfile.Visible = false;
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new Size(6, 39);
            this.toolStripSeparator15.Visible = false;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.AutoSize = false;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(50, 36);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new Size(6, 39);
            this.toolStripSeparator16.Visible = false;
            // 
            // buttonCheckCatalog
            // 
            this.buttonCheckCatalog.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonCheckCatalog.ImageTransparentColor = Color.Magenta;
            this.buttonCheckCatalog.Name = "buttonCheckCatalog";
            this.buttonCheckCatalog.Size = new Size(23, 36);
            this.buttonCheckCatalog.Text = "Check Catalog...";
            this.buttonCheckCatalog.Visible = false;
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new Size(6, 39);
            this.toolStripSeparator17.Visible = false;
            // 
            // buttonExcelImport
            // 
            this.buttonExcelImport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonExcelImport.ImageTransparentColor = Color.Magenta;
            this.buttonExcelImport.Name = "buttonExcelImport";
            this.buttonExcelImport.Size = new Size(23, 36);
            this.buttonExcelImport.Text = "Excel Import";
            this.buttonExcelImport.Visible = false;
            this.buttonExcelImport.Click += new EventHandler(this.buttonExcelImport_Click);
            // 
            // buttonExcelExport
            // 
            this.buttonExcelExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonExcelExport.ImageTransparentColor = Color.Magenta;
            this.buttonExcelExport.Name = "buttonExcelExport";
            this.buttonExcelExport.Size = new Size(23, 36);
            this.buttonExcelExport.Text = "Excel Export...";
            this.buttonExcelExport.Visible = false;
            this.buttonExcelExport.Click += new EventHandler(this.buttonExcelExport_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.AutoSize = false;
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new Size(6, 39);
            this.toolStripSeparator22.Visible = false;
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.AutoSize = false;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(50, 36);
            this.toolStripLabel3.Visible = false;
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new Size(6, 39);
            this.toolStripSeparator23.Visible = false;
            // 
            // buttonTextSearch
            // 
            this.buttonTextSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.buttonTextSearch.ImageTransparentColor = Color.Magenta;
            this.buttonTextSearch.Name = "buttonTextSearch";
            this.buttonTextSearch.Size = new Size(23, 36);
            this.buttonTextSearch.Text = "Full Text Search...";
            this.buttonTextSearch.Visible = false;
            this.buttonTextSearch.Click += new EventHandler(this.buttonTextSearch_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new Size(6, 39);
            this.toolStripSeparator24.Visible = false;
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.AutoSize = false;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new Size(50, 36);
            this.toolStripLabel4.Visible = false;
            // 
            // toolStripL
            // 
            this.toolStripL.Name = "toolStripL";
            this.toolStripL.Size = new Size(0, 36);
            // 
            // labelSaved
            // 
            this.labelSaved.Font = new Font("Segoe UI", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelSaved.ForeColor = Color.ForestGreen;
            this.labelSaved.Name = "labelSaved";
            this.labelSaved.Size = new Size(0, 36);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = SystemColors.GradientInactiveCaption;
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.statusText1,
            this.toolStripStatusLabel1,
            this.statusProgress});
            this.statusStrip.Location = new Point(0, 735);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(1174, 22);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "statusStrip";
            // 
            // statusText1
            // 
            this.statusText1.AutoSize = false;
            this.statusText1.Name = "statusText1";
            this.statusText1.Size = new Size(200, 17);
            this.statusText1.Text = "?";
            this.statusText1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(10, 17);
            this.toolStripStatusLabel1.Text = ":";
            // 
            // statusProgress
            // 
            this.statusProgress.Name = "statusProgress";
            this.statusProgress.Size = new Size(500, 16);
            this.statusProgress.Step = 1;
            this.statusProgress.Style = ProgressBarStyle.Continuous;
            this.statusProgress.Visible = false;
            // 
            // catalogEditor
            // 
            this.catalogEditor.AltMetaDirInfo = null;
            this.catalogEditor.CatalogBase = null;
            this.catalogEditor.CatalogLoaded = false;
            this.catalogEditor.CatalogPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Catalogs";
            this.catalogEditor.DefaultCatalogInfo = null;
            this.catalogEditor.DefaultSchema = "WCMETA.xsd";
            this.catalogEditor.Dock = DockStyle.Fill;
            this.catalogEditor.EditorText = "Work order method editor";
            this.catalogEditor.LoadedCatalogInfo = null;
            this.catalogEditor.LoadedFrom = 0;
            this.catalogEditor.Location = new Point(0, 63);
            this.catalogEditor.Margin = new Padding(0);
            this.catalogEditor.MemoPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Memos";
            this.catalogEditor.MetaPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Metas";
            this.catalogEditor.Name = "catalogEditor";
            this.catalogEditor.OnError = null;
            this.catalogEditor.OnLoadedStatus = null;
            this.catalogEditor.OnUpdateProgress = null;
            this.catalogEditor.ProgramConfig = null;
            this.catalogEditor.ProtocolFilePath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Protocols\\RehabEditor_check.txt";
            this.catalogEditor.RehabFolder = "MethodCatalogs";
            this.catalogEditor.ResourcesPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Resources";
            this.catalogEditor.SchemaPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Schemas";
            this.catalogEditor.Size = new Size(1174, 672);
            this.catalogEditor.SystemDatabase = null;
            this.catalogEditor.TabIndex = 4;
            this.catalogEditor.UserName = null;
            this.catalogEditor.WorkstationName = null;
            // 
            // NewRehabEditor
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(1174, 757);
            this.Controls.Add(this.catalogEditor);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Name = "NewRehabEditor";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "New Rehab Editor - [Version 1.0.0.0]";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.NewRehabEditor_FormClosing);
            this.Shown += new EventHandler(this.NewRehabEditor_Shown);
            this.Resize += new EventHandler(this.NewRehabEditor_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
