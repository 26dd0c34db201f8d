/*
 * Hosts a work-order control in a window that loads either a GAEB file or a method catalog, lets
 * the user edit the listed methods, and then either saves the catalog or passes the GAEB data to
 * an import wizard. The caller picks the workflow by passing a mode to Show or ShowDialog, and the
 * Shown handler uses it to set which load and close commands are enabled and to open the first
 * file. m_gaebFile and m_catalogFile record what is loaded, and each successful load clears the
 * other. Save As checks the control's FromCatalog flag to choose between saving and importing, and
 * a successful import sets m_isImported and the Imported properties, which the closing handler
 * turns into an OK result.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Properties;
using TORLATIX.ValvaRia.Business;
using ConfigControl = TORLATIX.Core.ConfigControl;

namespace TORLATIX.ValvaRia.APPS.GAEB
{
    /// <summary>
    /// WorkOrderMiniEditor
    /// </summary>
    public partial class WorkOrderMiniEditor : Form
    {
        /// <summary>
        /// The class name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.GAEB.WorkOrderMiniEditor";


        /// <summary>
        /// The custom title.
        /// </summary>
        private string m_title = "Work Order Mini Editor";
        /// <summary>
        /// Workflow chosen by the caller: 1 opens a GAEB file, 2 opens a catalog the user picks, 3
        /// opens CurrentRehabCatalog directly. It stays 0 when the form is shown through the base
        /// Show or ShowDialog, and then the Shown handler changes nothing.
        /// </summary>
        private int m_mode;
        /// <summary>
        /// Path of the loaded GAEB file, handed to the import wizard. It is set to null when a
        /// catalog loads or a load fails.
        /// </summary>
        private string m_gaebFile;
        /// <summary>
        /// Path of the loaded catalog. Save As writes to it, and after a save through the dialog in
        /// mode 2 it takes the chosen path. It is set to null when a GAEB file loads or a load
        /// fails.
        /// </summary>
        private string m_catalogFile;
        /// <summary>
        /// Shared meta database, fetched once in the constructor and handed to both the control and
        /// the import wizard.
        /// </summary>
        private MetaDatabase m_globalMetaDatabase;
        /// <summary>
        /// Guards Dispose so that a second call returns at once instead of disposing the control
        /// again.
        /// </summary>
        private bool m_isDisposed;
        /// <summary>
        /// Set only after the import wizard returns OK. The closing handler reads it to pick OK or
        /// Cancel.
        /// </summary>
        private bool m_isImported;
        /// <summary>
        /// Project passed to the import wizard. The CurrentProject setter also passes its user
        /// database to the control.
        /// </summary>
        private WCProject m_currentProject;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkOrderMiniEditor" /> class.
        /// </summary>
        public WorkOrderMiniEditor()
        {
            // Must run first, because every statement below uses the controls it creates.
            InitializeComponent();
            // Translated texts replace the designer captions, and each pair of statements gives a
            // menu item and its toolbar button the same text.
            this.Icon = VxIconProvider.GetIcon();
            Title(null);
            this.menuItemFile.Text = Translation.Txt(CLASS_NAME, "mnuFile", "File");
            this.menuItemFileLoadGAEB.Text
            = this.toolButtonLoadGAEB.Text = Translation.Txt(CLASS_NAME, "mnuFileLoadGAEB", "Load GAEB file...");
            this.menuItemFileLoadCatalog.Text
            = this.toolButtonLoadCatalog.Text = Translation.Txt(CLASS_NAME, "mnuFileLoadCatalog", "Load catalog file...");
            this.menuItemFileClose.Text
            = this.toolButtonClose.Text = Translation.Txt(CLASS_NAME, "mnuFileClose", "Close/clear methods");
            this.menuItemFileSaveAs.Text
            = this.toolButtonSaveAs.Text = Translation.Txt(CLASS_NAME, "mnuFileSaveAs", "Save as...");
            this.menuItemFileOptions.Text
            = this.toolButtonOptions.Text = Translation.Txt(CLASS_NAME, "mnuFileFieldOptions", "Field Options...");
            this.toolButtonAdd.Text 
                = this.toolButtonAdd.ToolTipText = Translation.Txt(CLASS_NAME, "toolButtonAdd", "Add new item...");
            this.menuItemFileExit.Text
            = this.toolButtonExit.Text = Translation.Txt(CLASS_NAME, "mnuFileExit", "Program Exit");
            // copy settings to work order control
            this.workOrderControl.ResourcePath = TORLATIXCommon.Application.Environment.ResourcesPath;
            // These values replace the fixed paths set in the designer, so the control uses the
            // paths of the running environment.
            this.workOrderControl.ProtocolPath = TORLATIXCommon.Application.Environment.ProtocolPath;
            this.workOrderControl.CatalogPath = TORLATIXCommon.Application.Environment.CatalogPath;
            this.workOrderControl.SchemaPath = TORLATIXCommon.Application.Environment.SchemaPath;
            // The same meta database object goes to the control and into m_globalMetaDatabase, so
            // the control and the wizard work on one instance.
            this.workOrderControl.Configuration = TORLATIXCommon.Application.Configuration;
            this.workOrderControl.GlobalMetaDatabase =
                this.m_globalMetaDatabase = ValvaRiaCommon.Application.GlobalMeta();
            // check licence features
            this.toolButtonAdd.Enabled
                = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(1514).Value == LicResult.Ok;
        }

        /// <summary>
        /// Show the mini editor usable to load GAEB Files.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void Show(int mode)
        {
            // The mode must be stored before base.Show, because the Shown handler reads it when
            // the window first appears.
            this.m_mode = mode;
            base.Show();
        }

        /// <summary>
        /// Show the mini editor usable to load GAEB Files modally.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <returns></returns>
        public new DialogResult ShowDialog(int mode)
        {
            // Declared with new, so it hides the parameterless ShowDialog. Calling the base
            // version leaves m_mode at 0, and no file is opened.
            this.m_mode = mode;
            return base.ShowDialog();
        }

        #region control events
        /// <summary>
        /// Form load event.
        /// </summary>
        private void WorkOrderMiniEditor_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Form shown event.
        /// </summary>
        private void WorkOrderMiniEditor_Shown(object sender, EventArgs e)
        {
            // Runs once, on first display. Each branch enables only the commands its workflow
            // allows and then starts the matching load. For any other mode, or mode 3 with no
            // catalog set, the designer defaults stay: all commands enabled and nothing loaded.
            if (this.m_mode == 1)
            {
                // Mode 1 allows only GAEB loading. Close stays disabled until the file dialog is
                // cancelled, because the load handler then switches the commands over.
                this.menuItemFileLoadGAEB.Enabled
                    = this.toolButtonLoadGAEB.Enabled = true;
                this.menuItemFileLoadCatalog.Enabled
                    = this.toolButtonLoadCatalog.Enabled = false;
                this.menuItemFileClose.Enabled
                    = this.toolButtonClose.Enabled = false;
                // load the file
                this.menuItemFileLoadGAEB_Click(this.menuItemFileLoadGAEB, new EventArgs());
            }
            else if (this.m_mode == 2) // 2 . Stammleistungsverzeichnis
            {
                // Mode 2 allows choosing and closing catalogs, and Save As then shows a save
                // dialog.
                this.menuItemFileLoadGAEB.Enabled
                    = this.toolButtonLoadGAEB.Enabled = false;
                this.menuItemFileLoadCatalog.Enabled
                    = this.toolButtonLoadCatalog.Enabled = true;
                this.menuItemFileClose.Enabled
                    = this.toolButtonClose.Enabled = true;
                // load the catalog
                this.menuItemFileLoadCatalog_Click(this.menuItemFileLoadCatalog, new EventArgs());
            }
            else if (this.m_mode == 3 && string.IsNullOrEmpty(CurrentRehabCatalog) == false)
            {
                // Mode 3 locks all load and close commands, so the one catalog given by the caller
                // is the only thing that can be edited.
                this.menuItemFileLoadGAEB.Enabled
                    = this.toolButtonLoadGAEB.Enabled = false;
                this.menuItemFileLoadCatalog.Enabled
                    = this.toolButtonLoadCatalog.Enabled = false;
                this.menuItemFileClose.Enabled
                    = this.toolButtonClose.Enabled = false;
                // load the catalog
                this.workOrderControl.ClearGAEBMethods();
                // The assignment stores the path before loading, so m_catalogFile is set even if
                // the load fails. The failure branch then sets it back to null.
                if (this.workOrderControl.LoadCatalogFile(this.m_catalogFile = this.CurrentRehabCatalog))
                {
                    this.Title(this.m_catalogFile);
                    // In mode 3 Save As writes back to the same file and closes the form, and the
                    // caption is changed to say so.
                    this.toolButtonSaveAs.Text
                        = this.toolButtonSaveAs.ToolTipText
                        = this.menuItemFileSaveAs.Text = Translation.Txt(CLASS_NAME, "txtSaveCatalogAndClose", "Save catalog file and close");
                    // Only one file kind is kept at a time. Clearing the GAEB path makes later
                    // steps treat the content as a catalog.
                    this.m_gaebFile = null;
                    this.workOrderControl.ShowGAEBInfo(true);
                    this.workOrderControl.ShowGAEBMethods();
                }
                else
                {
                    // error while loading catalog
                    this.m_gaebFile = this.m_catalogFile = null;
                    // m_catalogFile is null here, so Title shows the bare title without a file
                    // name.
                    this.Title(this.m_catalogFile);
                    this.workOrderControl.ShowGAEBInfo(true);
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgCannotLoadCatalog2", "Cannot load catalog file!"), m_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Form closing event.
        /// </summary>
        private void WorkOrderMiniEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // closed without a result: OK only if something was imported
            if (DialogResult == DialogResult.None)
            {
                // Closing from the window frame or from Exit leaves DialogResult at None. Here it
                // becomes OK only if the wizard imported something. A result already set, such as
                // the OK from a mode 3 save, is kept.
                var gaebChanged = this.workOrderControl.PerhapsModified;

                if (this.m_isImported)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// Load GAEB file menu item click event.
        /// </summary>
        private void menuItemFileLoadGAEB_Click(object sender, EventArgs e)
        {
            this.openFileDialog.Title = Translation.Txt(CLASS_NAME, "txtLoadGAEBFile", "Open/Load GAEB file");
            // Substring(1) removes the dot, because DefaultExt takes the extension without it:
            // ".x81" becomes "x81".
            this.openFileDialog.DefaultExt = ".x81".Substring(1);
            // The three patterns fill the {0}, {1} and {2} slots of the translated filter, so a
            // translation can change the labels but not the patterns.
            this.openFileDialog.Filter = Translation.Alt(CLASS_NAME, // New Editor allow new GAEB Ext
                "AltGAEBFileFilterNew", "GAEB.D8X files (*.d8X)|{0}|GAEB.X8X files (*.x8X)|{1}|All files (*.*)|{2}", "*.D8*", "*.X8*", "*.*");
            this.openFileDialog.FilterIndex = 0;
            this.openFileDialog.CheckFileExists = true;
            this.openFileDialog.CheckPathExists = true;
            this.openFileDialog.Multiselect = false;
            // A Cancel here goes to the else branch, which disables GAEB loading and enables
            // catalog loading and Close. So in mode 1, cancelling the first dialog turns the
            // window into a catalog editor.
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The old methods are cleared before loading, so a failed load leaves an empty
                // list instead of mixed content.
                this.workOrderControl.ClearGAEBMethods();
                // The path is stored before the load call and set back to null by the failure
                // branch.
                if (this.workOrderControl.LoadGAEBFile(this.m_gaebFile = this.openFileDialog.FileName))
                {
                    this.Title(this.m_gaebFile);
                    // For GAEB content, Save As opens the import wizard instead of saving a file,
                    // and the caption says so.
                    this.toolButtonSaveAs.Text
                        = this.toolButtonSaveAs.ToolTipText
                        = this.menuItemFileSaveAs.Text = Translation.Txt(CLASS_NAME, "txtSaveGAEBFile", "GAEB file import wizard...");
                    this.m_catalogFile = null;
                    // Passes false after a successful GAEB load and true for a catalog, a failure
                    // or a close.
                    this.workOrderControl.ShowGAEBInfo(false);
                    this.workOrderControl.ShowGAEBMethods();
                }
                else
                {
                    // error while loading GAEB file
                    this.m_gaebFile = this.m_catalogFile = null;
                    this.Title(this.m_gaebFile);
                    this.workOrderControl.ShowGAEBInfo(true);
                    // The failure message points to the protocol folder and puts the path in
                    // square brackets.
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgCannotLoadGEAB", "Cannot load GAEB file, see error protocol on ") + "[" + TORLATIXCommon.Application.Environment.ProtocolPath + "]!", m_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // disable load
                this.menuItemFileLoadGAEB.Enabled
                    = this.toolButtonLoadGAEB.Enabled = false;

                // enable load catalog
                this.menuItemFileLoadCatalog.Enabled
                    = this.toolButtonLoadCatalog.Enabled = true;

                // enable close item
                this.menuItemFileClose.Enabled
                    = this.toolButtonClose.Enabled = true;
            }
        }

        /// <summary>
        /// Load catalog menu item click event
        /// </summary>
        private void menuItemFileLoadCatalog_Click(object sender, EventArgs e)
        {
            this.openFileDialog.Title = Translation.Txt(CLASS_NAME, "txtLoadCatalogFile", "Open/Load catalog file");
            // The dialog opens in the MethodCatalogs subfolder of the environment's catalog path.
            // The default filter shows only files matching Rehab_*.xml.
            this.openFileDialog.InitialDirectory
                = Path.Combine(TORLATIXCommon.Application.Environment.CatalogPath,
                "MethodCatalogs");
            this.openFileDialog.DefaultExt = ".xml".Substring(1);
            this.openFileDialog.Filter = Translation.Alt(CLASS_NAME,
                "AltCatalogFileFilterNew", "Method Catalog files (Rehab_*.xml)|{0}|All files (*.*)|{1}", "Rehab_*.xml", "*.*");
                
            this.openFileDialog.FilterIndex = 0;
            this.openFileDialog.CheckFileExists = true;
            this.openFileDialog.CheckPathExists = true;
            this.openFileDialog.Multiselect = false;
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // load the catalog
                this.workOrderControl.ClearGAEBMethods();
                // Same pattern as the GAEB load: the path is stored first and set back to null if
                // LoadCatalogFile returns false.
                if (this.workOrderControl.LoadCatalogFile(this.m_catalogFile = this.openFileDialog.FileName))
                {
                    this.Title(this.m_catalogFile);
                    this.toolButtonSaveAs.Text
                        = this.toolButtonSaveAs.ToolTipText
                        = this.menuItemFileSaveAs.Text = Translation.Txt(CLASS_NAME, "txtSaveCatalogFile", "Save catalog file as...");

                    // Clears the GAEB path so that the content counts as a catalog, and the Save
                    // As caption changes to match.
                    this.m_gaebFile = null;
                    this.workOrderControl.ShowGAEBInfo(true);
                    this.workOrderControl.ShowGAEBMethods();
                }
                else
                {
                    // error while loading catalog
                    this.m_gaebFile = this.m_catalogFile = null;
                    this.Title(this.m_catalogFile);
                    this.workOrderControl.ShowGAEBInfo(true);
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgCannotLoadCatalog", "Cannot load catalog file!"), m_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Close menu item click event.
        /// </summary>
        private void menuItemFileClose_Click(object sender, EventArgs e)
        {
            // Clears the method list and the window caption, but leaves m_gaebFile and
            // m_catalogFile as they are.
            this.workOrderControl.ClearGAEBMethods();
            this.Title(null);
            this.workOrderControl.ShowGAEBInfo(true);
        }

        /// <summary>
        /// Save as menu item click event.
        /// </summary>
        private void menuItemFileSaveAs_Click(object sender, EventArgs e)
        {
            // FromCatalog comes from the control and decides whether Save As writes a catalog or
            // starts a GAEB import.
            if (this.workOrderControl.FromCatalog)
            {
                string message = Translation.Msg(CLASS_NAME, "msgCatalogSaved", "Catalog successfully saved");

                // Only mode 2 asks for a target file. Every other mode writes straight back to
                // m_catalogFile and closes the window.
                if (this.m_mode == 2)
                {
                    // save the catalog file as...
                    this.saveFileDialog.Title = Translation.Txt(CLASS_NAME, "txtSaveCatalogFile", "Save catalog file");
                    this.saveFileDialog.InitialDirectory
                        = Path.Combine(TORLATIXCommon.Application.Environment.CatalogPath,
                        "MethodCatalogs");
                    this.saveFileDialog.DefaultExt = ".xml".Substring(1);
                    // Offers the current file name, without its folder, as the default choice
                    // inside MethodCatalogs.
                    this.saveFileDialog.FileName = Path.GetFileName(this.m_catalogFile);
                    this.saveFileDialog.Filter = Translation.Alt(CLASS_NAME,
                        "AltCatalogFileFilterNew", "Method Catalog files (Rehab_*.xml)|{0}|All files (*.*)|{1}", "Rehab_*.xml", "*.*");

                    this.saveFileDialog.FilterIndex = 0;
                    if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // m_catalogFile takes the chosen path before the save, so later saves in
                        // this session go to the new file. If the save fails, no message is shown.
                        if (this.workOrderControl.SaveAs(this.m_catalogFile = this.saveFileDialog.FileName))
                        {
                            VXMessageBox.Show(message , m_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    // just save the catalog file - no interaction
                    if (this.workOrderControl.SaveAs(this.m_catalogFile))
                    {
                        // Confirms the save before the window closes.
                        VXMessageBox.Show(message , m_title, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // OK is set only when the save succeeds, so the caller sees OK only
                        // for a saved catalog.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        // On failure the window stays open with DialogResult unchanged, so the
                        // user can retry or close, which then gives Cancel unless an import
                        // happened.
                        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgCannotSaveCatalog", "Cannot save catalog file!"), m_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else if (this.workOrderControl.SaveGAEB())
            {
                // The wizard is created only after SaveGAEB returns true and is disposed when this
                // block ends. The using block makes sure that happens even if the dialog throws.
                using (WorkOrderImportWizard wizard = new WorkOrderImportWizard())
                {
                    wizard.Configuration = TORLATIXCommon.Application.Configuration;
                    wizard.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
                    wizard.CurrentProject = this.m_currentProject;
                    wizard.GAEBFile = this.m_gaebFile;
                    wizard.Gaeb90 = this.workOrderControl.Gaeb90;
                    wizard.GlobalMetaDatabase = this.m_globalMetaDatabase;

                    // Any result other than OK changes nothing, so an earlier successful import
                    // stays recorded.
                    if (wizard.ShowDialog(this) == DialogResult.OK)
                    {
                        this.m_isImported = true;

                        // These are copied only after an OK from the wizard, so a later cancel
                        // keeps the earlier result.
                        this.ImportedJob = wizard.ImportedJob;
                        this.ImportedVariant = wizard.ImportedVariant;
                    }
                }
            }
        }

        /// <summary>
        /// Options menu item click event.
        /// </summary>
        private void menuItemFileOptions_Click(object sender, EventArgs e)
        {
            // Reads the stored field flags and appends 32 '0' characters, so that even a short or
            // missing value gives a long enough string. Since concatenation treats null as empty,
            // a null value gives 32 zeros.
            string checkedItems
                = BaseConfig.Scalar<string>((object[])((BaseConfig)TORLATIXCommon.Application.Configuration).GetDefault("WorkOrderMiniEditorFields"), 0)
                    + new string('0', 32);
            // Drops the first character, which is the "C" written on save. For example, the stored
            // "C101" becomes "C101" plus 32 zeros, and then "101" plus 32 zeros.
            checkedItems = checkedItems.Substring(1);

            // The dialog edits the flag string, and the control's MethodCols is passed so it can
            // list the columns.
            WorkOrderMiniEditorOptions options = new WorkOrderMiniEditorOptions();
            options.CheckedItems = checkedItems;
            if (options.ShowDialog(this, this.workOrderControl.MethodCols) == DialogResult.OK)
            {
                // The control gets the flags padded with '1' characters, while the saved value has
                // no padding and the "C" prefix added back. The read step above undoes that
                // prefix.
                this.workOrderControl.SetFieldState(options.CheckedItems + new string('1', 32));
                ((BaseConfig)TORLATIXCommon.Application.Configuration).SetDefault("WorkOrderMiniEditorFields", ConfigControl.MultiScalar, "C" + options.CheckedItems);
                ((BaseConfig)TORLATIXCommon.Application.Configuration).Save();
            }
        }

        /// <summary>
        /// Add new item button click.
        /// </summary>
        private void toolButtonAdd_Click(object sender, EventArgs e)
        {
            // This button is enabled only when the license check in the constructor succeeds.
            this.workOrderControl.AddNewItem();
        }
        
        /// <summary>
        /// Exit menu item click event.
        /// </summary>
        private void menuItemFileExit_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, which sets DialogResult from m_isImported.
            this.Close();
        }
        #endregion

        #region private methods and attributes
        /// <summary>
        /// Sets the title of the form.
        /// </summary>
        /// <param name="file">The file.</param>
        private void Title(string file)
        {
            // The translated title is fetched again on each call and shared with the control. With
            // a file, the caption becomes "Work Order Mini Editor - [C:\a.x81]".
            this.workOrderControl.Title = this.m_title
                = Translation.Txt(CLASS_NAME, "txtTitle", "Work Order Mini Editor");
            // Both null and "" show the bare title, which is why failed loads pass the cleared
            // path.
            if (file != null && file != "")
            {
                base.Text = this.m_title + " - [" + file + "]";
            }
            else
            {
                base.Text = this.m_title;
            }
        }

        #endregion

        #region custom public properties

        /// <summary>
        /// Sets the current workspace.
        /// </summary>
        public WCProject CurrentProject
        {
            // Set this before showing the form, because the import wizard is given this project
            // when Save As runs.
            get { return this.m_currentProject; }
            set
            {
                this.m_currentProject = value;
                // A null value is stored here but not forwarded, so the control keeps the user
                // database it had before.
                if (this.m_currentProject != null)
                {
                    this.workOrderControl.UserDataBase = this.m_currentProject.UserDatabase;
                }
            }
        }


        /// <summary>
        /// Sets the current rehablitation catalog file.
        /// </summary>
        public string CurrentRehabCatalog { get; set; }

        /// <summary>
        /// Releases the control and the designer components only on the first call, and only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Returns at once on a repeated call, so the control is not disposed twice.
            if (m_isDisposed)
            {
                // called more than 1x
                return;
            }

            m_isDisposed = true;

            if (disposing)
            {
                // Removes every Click, Load and Shown handler that the designer attached, before
                // the controls are disposed.
                this.menuItemFileLoadGAEB.Click -= menuItemFileLoadGAEB_Click;
                this.menuItemFileLoadCatalog.Click -= menuItemFileLoadCatalog_Click;
                this.menuItemFileClose.Click -= menuItemFileClose_Click;
                this.menuItemFileSaveAs.Click -= menuItemFileSaveAs_Click;
                this.menuItemFileOptions.Click -= menuItemFileOptions_Click;
                this.menuItemFileExit.Click -= menuItemFileExit_Click;
                this.toolButtonLoadGAEB.Click -= menuItemFileLoadGAEB_Click;
                this.toolButtonLoadCatalog.Click -= menuItemFileLoadCatalog_Click;
                this.toolButtonClose.Click -= menuItemFileClose_Click;
                this.toolButtonSaveAs.Click -= menuItemFileSaveAs_Click;
                this.toolButtonOptions.Click -= menuItemFileOptions_Click;
                this.toolButtonAdd.Click -= toolButtonAdd_Click;
                this.toolButtonExit.Click -= menuItemFileExit_Click;
                this.Load -= WorkOrderMiniEditor_Load;
                this.Shown -= WorkOrderMiniEditor_Shown;
                // The control is disposed here, apart from the components container.
                this.workOrderControl.Dispose();
                components?.Dispose();
            }

            // Always reached on the first call, so the base Form still releases its window handle.
            base.Dispose(disposing);
        }



        /// <summary>
        /// Sets the imported job.
        /// </summary>
        public Job ImportedJob { get; private set; }

        /// <summary>
        /// Sets the imported job variant.
        /// </summary>
        public JobVariant ImportedVariant { get; private set; }

        #endregion
    }
}
