/*
 * A modal dialog for adding or editing one contractor settings item whose kind is a folder, a file
 * or "other". The caller presets the public text fields, above all textType, and then calls
 * ShowDialog(ShowMode, PresetMode, BaseConfig). That call picks the header icon and decides which
 * of the extension and XML section boxes can be edited. The add button opens a folder or file
 * picker that starts at SourceRoot, puts the chosen path into textItem and fills Size and Count
 * through ContractorSettingsCreator. For folders, leaving the extensions box runs the size and
 * count calculation again with the new filter text.
 */
#region

using System;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using ValvaRia.SharedResources;

#endregion

namespace TORLATIX.ValvaRia.APPS.ContractorSettings
{
    /// <summary>
    /// Gets its top, middle and bottom panels, the folder and file pickers and the error provider
    /// from BaseDialog, and fills the middle panel with the item fields built in
    /// InitializeComponent.
    /// </summary>
    public class ContractorSettingsItemList : BaseDialog
    {
        #region Class Variables

        /// <summary>
        /// Passed as the first argument of every Translation lookup in this class, together with a
        /// text key and an English default text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.ContractorSettings.ContractorSettingsItemList";

        /// <summary>
        /// Set on the first Dispose call, so later calls return at once without detaching handlers
        /// or disposing components a second time.
        /// </summary>
        private bool m_isDisposed;
        /// <summary>
        /// Start location for both pickers in buttonAdd_Click; it stays null unless the caller sets
        /// SourceRoot.
        /// </summary>
        private string m_sourceRoot;

        #endregion

        #region Class Constructors

        /// <summary>
        /// InitializeComponent has to run before InitializeResources, because InitializeResources
        /// writes translated texts into the labels and buttons that InitializeComponent creates.
        /// </summary>
        public ContractorSettingsItemList()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();

            // Add any other initialization after the InitializeComponent() call
            this.InitializeResources();

            this.Title = Translation.Txt(CLASS_NAME, "TxtTitle", "Item Property");
        }

        /// <summary>
        /// Hands the given title to the base dialog and skips the translated default title that the
        /// parameterless constructor sets.
        /// </summary>
        public ContractorSettingsItemList(string title) :
            base(title)
        {
            this.InitializeComponent();
            this.InitializeResources();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.Label labelXMLSections;
        private System.Windows.Forms.Label labelExtensions;
        private System.Windows.Forms.Label labelItem;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem addFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addOtherToolStripMenuItem;
        private System.Windows.Forms.Label labelXMLSectionsInfo;
        private System.Windows.Forms.Label labelExtensionsInfo;

        /// <summary>
        /// Public so the caller can preset the item before showing the dialog and read it back
        /// afterwards; textType is compared after ToUpperInvariant with FOLDER, FILE and OTHER in
        /// three methods.
        /// </summary>
        public ComboBox comboStatus;
        public CheckBox checkExclude;
        public TextBox textSize;
        public TextBox textXMLSections;
        public TextBox textExtensions;
        public TextBox textItem;
        public TextBox textType;

        /// <summary>
        /// Always written together with textSize; both boxes are disabled in the designer, so only
        /// code fills them.
        /// </summary>
        public TextBox textCount;
        private System.Windows.Forms.Label labelCount;

        #region Class Methods

        /// <summary>
        /// Replaces the designer's English texts with translated ones; the third argument of each
        /// lookup is the fallback text.
        /// </summary>
        private void InitializeResources()
        {
            this.SuspendLayout();

            this.TopTitle = Translation.Txt(CLASS_NAME, "TxtTopTile", "Contractor Settings Item Property");
            this.TopRemarks = Translation.Txt(CLASS_NAME, "TxtTopRemarks", "Add or edit contractor settings item property.");

            this.labelType.Text = Translation.Txt(CLASS_NAME, "txtType", "Type:");
            this.labelItem.Text = Translation.Txt(CLASS_NAME, "txtItem", "Item:");
            this.labelExtensionsInfo.Text = Translation.Txt(CLASS_NAME, "txtExtInfo", "Include or exclude file extensions by using +extension1;-extension1;+extension2;-extension2;+extension3;-extension3 etc.");
            this.labelExtensions.Text = Translation.Txt(CLASS_NAME, "txtExtension", "Extensions:");
            this.labelXMLSectionsInfo.Text = Translation.Txt(CLASS_NAME, "txtSecInfo", "Include or exclude XML sections by using +[section1];-[section1];+[section2];-[section2];+[section3];-[section3] etc.");
            this.labelXMLSections.Text = Translation.Txt(CLASS_NAME, "txtSection", "Sections:");
            this.labelSize.Text = Translation.Txt(CLASS_NAME, "txtSize", "Size:");
            this.labelCount.Text = Translation.Txt(CLASS_NAME, "txtCount", "Count:");
            this.checkExclude.Text = Translation.Txt(CLASS_NAME, "chkExclude", "Exclude?");
            this.labelStatus.Text = Translation.Txt(CLASS_NAME, "cboStatus", "Status:");

            // Setting DialogResult on the OK button lets it close the modal dialog with OK even
            // though the OK click override below is empty.
            this.bottomPanel.OKButton.DialogResult = DialogResult.OK;
            this.bottomPanel.OKButton.Enabled = true;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Keeps the mode and config in the base fields, then sets up the controls by type, so
        /// textType must already be set. Only FOLDER enables Extensions, and only OTHER enables XML
        /// sections. Any other value matches no case and leaves the controls as the designer set
        /// them.
        /// </summary>
        public override DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, BaseConfig config = null)
        {
            this.m_showMode = showMode;
            this.m_presetMode = presetMode;
            this.m_config = config;

            switch (textType.Text.ToUpperInvariant())
            {
                case "FOLDER":
                    this.TopLogo = Resources.DialogIcon48x48("AddFolder");
                    textExtensions.Enabled = true;
                    textXMLSections.Enabled = false;
                    break;
                case "FILE":
                    this.TopLogo = Resources.DialogIcon48x48("AddFile");
                    textExtensions.Enabled = false;
                    textXMLSections.Enabled = false;
                    break;
                case "OTHER":
                    this.TopLogo = Resources.DialogIcon48x48("ValvaRiaVX");
                    // For OTHER the item is fixed to Program.config in the application's config
                    // path, and the item box and add button are locked, leaving only the XML
                    // sections open to edit.
                    textItem.Text = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ConfigPath, "Program.config");
                    textItem.Enabled = false;
                    buttonAdd.Enabled = false;
                    textExtensions.Enabled = false;
                    textXMLSections.Enabled = true;
                    break;
            }


            // Calls the parameterless Form.ShowDialog, which shows the dialog modally and returns
            // the button's DialogResult.
            return base.ShowDialog();
        }

        /// <summary>
        /// These four bottom panel overrides are empty, so the clicks do no extra work in this
        /// dialog.
        /// </summary>
        protected override void bottomPanel_Button1_Click(object sender, EventArgs e)
        {
        }

        protected override void bottomPanel_Button2_Click(object sender, EventArgs e)
        {
        }

        protected override void bottomPanel_ButtonOK_Click(object sender, EventArgs e)
        {
        }

        protected override void bottomPanel_ButtonCancel_Click(object sender, EventArgs e)
        {
        }

        #endregion
        #region Events

        /// <summary>
        /// Chooses its picker by the same type switch as ShowDialog. A path is taken only if the
        /// picker returns OK and the path still exists at that moment.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {

            switch (textType.Text.ToUpperInvariant())
            {
                case "FOLDER":
                    this.folderBrowserDialog.Description = Translation.Txt(CLASS_NAME, "txtChooseDir", "Choose the desired directory");
                    this.folderBrowserDialog.SelectedPath = m_sourceRoot;
                    this.folderBrowserDialog.ShowNewFolderButton = false;

                    if (this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        if (Directory.Exists(folderBrowserDialog.SelectedPath))
                        {
                            // The two lists start empty and CreateExtensionsList fills them from
                            // the extensions text; FolderSizeAndCount then gets them along with
                            // the folder to produce the size and the count.
                            System.Collections.Generic.List<string> exts = new System.Collections.Generic.List<string>();
                            System.Collections.Generic.List<string> notexts = new System.Collections.Generic.List<string>();
                            ContractorSettingsCreator.CreateExtensionsList(textExtensions.Text, exts, notexts);

                            long fsize; long fcount;
                            ContractorSettingsCreator.FolderSizeAndCount(folderBrowserDialog.SelectedPath, exts, notexts, out fsize, out fcount);
                            this.textItem.Text = folderBrowserDialog.SelectedPath;

                            this.textSize.Text = fsize.ToString();
                            this.textCount.Text = fcount.ToString();
                        }

                        // Setting Text in code does not raise Validated, so the handler is called
                        // by hand; this also happens when the chosen path has disappeared.
                        this.textItem_Validated(this.textItem, new EventArgs());
                    }

                    break;

                case "FILE":
                    this.openFileDialog.Title = this.Text + " - " + Translation.Txt(CLASS_NAME, "txtAddFile1", "Add File");
                    this.openFileDialog.InitialDirectory = m_sourceRoot;
                    // A single "All files (*.*)" entry means the file type is not limited here.
                    this.openFileDialog.Filter = Translation.Alt(CLASS_NAME, "altAllFiles", "All files") + " (*.*)|*.*";
                    this.openFileDialog.FilterIndex = 0;
                    this.openFileDialog.CheckFileExists = true;
                    this.openFileDialog.CheckPathExists = true;
                    this.openFileDialog.Multiselect = false;

                    if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        if (File.Exists(openFileDialog.FileName))
                        {
                            long fsize; long fcount;
                            ContractorSettingsCreator.FileSizeAndCount(openFileDialog.FileName, out fsize, out fcount);
                            this.textItem.Text = openFileDialog.FileName;
                            this.textSize.Text = fsize.ToString();
                            this.textCount.Text = fcount.ToString();
                        }

                        this.textItem_Validated(this.textItem, new EventArgs());
                    }
                    break;

                case "OTHER":
                    this.openFileDialog.Title = this.Text + " - " + Translation.Txt(CLASS_NAME, "txtAddFile2", "Add File");
                    this.openFileDialog.InitialDirectory = m_sourceRoot;
                    // For OTHER the picker lists only *.config files.
                    this.openFileDialog.Filter = Translation.Alt(CLASS_NAME, "altConfigFiles", "Config files") + " (*.config)|*.config";
                    this.openFileDialog.FilterIndex = 0;
                    this.openFileDialog.CheckFileExists = true;
                    this.openFileDialog.CheckPathExists = true;
                    this.openFileDialog.Multiselect = false;

                    if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        if (File.Exists(openFileDialog.FileName))
                        {
                            long fsize; long fcount;
                            ContractorSettingsCreator.FileSizeAndCount(openFileDialog.FileName, out fsize, out fcount);
                            this.textItem.Text = openFileDialog.FileName;
                            this.textSize.Text = fsize.ToString();
                            this.textCount.Text = fcount.ToString();
                        }

                        this.textItem_Validated(this.textItem, new EventArgs());
                    }
                    break;
            }
        }

        /// <summary>
        /// Has an empty body; it runs when the item box is validated and is also called directly by
        /// buttonAdd_Click.
        /// </summary>
        private void textItem_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raised after the extensions box passes validation when focus leaves it, so changing the
        /// filter updates Size and Count without picking the folder again.
        /// </summary>
        private void textExtensions_Validated(object sender, EventArgs e)
        {
            switch (textType.Text.ToUpperInvariant())
            {
                case "FOLDER":
                    // Recalculation runs only for FOLDER and only when the path exists; clearing
                    // the extensions yields two empty lists and so shows the unfiltered totals.
                    if (Directory.Exists(textItem.Text))
                    {
                        System.Collections.Generic.List<string> exts = new System.Collections.Generic.List<string>();
                        System.Collections.Generic.List<string> notexts = new System.Collections.Generic.List<string>();
                        ContractorSettingsCreator.CreateExtensionsList(textExtensions.Text, exts, notexts);

                        long fsize; long fcount;
                        ContractorSettingsCreator.FolderSizeAndCount(textItem.Text, exts, notexts, out fsize, out fcount);
                        this.textSize.Text = fsize.ToString();
                        this.textCount.Text = fcount.ToString();
                    }
                    break;
                case "FILE":
                    break;
                case "OTHER":
                    break;
            }
        }


        #endregion
        #region Properties

        /// <summary>
        /// Read by buttonAdd_Click each time a picker opens, so a change takes effect at the next
        /// click.
        /// </summary>
        public string SourceRoot
        {
            set { this.m_sourceRoot = value; }
            get { return this.m_sourceRoot; }
        }

        #endregion


        #region IDisposable

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.m_isDisposed)
            {
                return;
            }

            this.m_isDisposed = true;

            if (disposing)
            {
                // Removes the three handlers wired in InitializeComponent before the components
                // container is disposed.
                this.textItem.Validated -= this.textItem_Validated;
                this.textExtensions.Validated -= this.textExtensions_Validated;
                this.buttonAdd.Click -= this.buttonAdd_Click;

                components?.Dispose();
            }

            // Reached only on the first call, because of the guard above.
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Designer layout: it builds the middle panel fields, wires the Validated handlers of the
        /// item and extensions boxes and the add button's Click, fills comboStatus with five fixed
        /// entries and disables it, and attaches the three-entry context menu to the add button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelType = new System.Windows.Forms.Label();
            this.textType = new System.Windows.Forms.TextBox();
            this.textItem = new System.Windows.Forms.TextBox();
            this.labelItem = new System.Windows.Forms.Label();
            this.textExtensions = new System.Windows.Forms.TextBox();
            this.labelExtensions = new System.Windows.Forms.Label();
            this.textXMLSections = new System.Windows.Forms.TextBox();
            this.labelXMLSections = new System.Windows.Forms.Label();
            this.textSize = new System.Windows.Forms.TextBox();
            this.labelSize = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.checkExclude = new System.Windows.Forms.CheckBox();
            this.comboStatus = new System.Windows.Forms.ComboBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addOtherToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelExtensionsInfo = new System.Windows.Forms.Label();
            this.labelXMLSectionsInfo = new System.Windows.Forms.Label();
            this.textCount = new System.Windows.Forms.TextBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.midPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(973, 80);
            // 
            // midPanel
            // 
            this.midPanel.Controls.Add(this.textCount);
            this.midPanel.Controls.Add(this.labelCount);
            this.midPanel.Controls.Add(this.labelXMLSectionsInfo);
            this.midPanel.Controls.Add(this.labelExtensionsInfo);
            this.midPanel.Controls.Add(this.buttonAdd);
            this.midPanel.Controls.Add(this.comboStatus);
            this.midPanel.Controls.Add(this.checkExclude);
            this.midPanel.Controls.Add(this.labelStatus);
            this.midPanel.Controls.Add(this.textSize);
            this.midPanel.Controls.Add(this.labelSize);
            this.midPanel.Controls.Add(this.textXMLSections);
            this.midPanel.Controls.Add(this.labelXMLSections);
            this.midPanel.Controls.Add(this.textExtensions);
            this.midPanel.Controls.Add(this.labelExtensions);
            this.midPanel.Controls.Add(this.textItem);
            this.midPanel.Controls.Add(this.labelItem);
            this.midPanel.Controls.Add(this.textType);
            this.midPanel.Controls.Add(this.labelType);
            this.midPanel.Size = new System.Drawing.Size(973, 461);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 541);
            this.bottomPanel.Size = new System.Drawing.Size(973, 80);
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(16, 16);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(34, 13);
            this.labelType.TabIndex = 0;
            this.labelType.Text = "Type:";
            // 
            // textType
            // 
            this.textType.Enabled = false;
            this.textType.Location = new System.Drawing.Point(112, 16);
            this.textType.Name = "textType";
            this.textType.Size = new System.Drawing.Size(208, 20);
            this.textType.TabIndex = 1;
            // 
            // textItem
            // 
            this.textItem.Location = new System.Drawing.Point(112, 48);
            this.textItem.Name = "textItem";
            this.textItem.Size = new System.Drawing.Size(776, 20);
            this.textItem.TabIndex = 3;
            this.textItem.Validated += new System.EventHandler(this.textItem_Validated);
            // 
            // labelItem
            // 
            this.labelItem.AutoSize = true;
            this.labelItem.Location = new System.Drawing.Point(16, 48);
            this.labelItem.Name = "labelItem";
            this.labelItem.Size = new System.Drawing.Size(30, 13);
            this.labelItem.TabIndex = 2;
            this.labelItem.Text = "Item:";
            // 
            // textExtensions
            // 
            this.textExtensions.Location = new System.Drawing.Point(112, 96);
            this.textExtensions.Multiline = true;
            this.textExtensions.Name = "textExtensions";
            this.textExtensions.Size = new System.Drawing.Size(776, 104);
            this.textExtensions.TabIndex = 5;
            this.textExtensions.Validated += new System.EventHandler(this.textExtensions_Validated);
            // 
            // labelExtensions
            // 
            this.labelExtensions.AutoSize = true;
            this.labelExtensions.Location = new System.Drawing.Point(16, 96);
            this.labelExtensions.Name = "labelExtensions";
            this.labelExtensions.Size = new System.Drawing.Size(61, 13);
            this.labelExtensions.TabIndex = 4;
            this.labelExtensions.Text = "Extensions:";
            // 
            // textXMLSections
            // 
            this.textXMLSections.Location = new System.Drawing.Point(112, 224);
            this.textXMLSections.Multiline = true;
            this.textXMLSections.Name = "textXMLSections";
            this.textXMLSections.Size = new System.Drawing.Size(776, 104);
            this.textXMLSections.TabIndex = 7;
            // 
            // labelXMLSections
            // 
            this.labelXMLSections.AutoSize = true;
            this.labelXMLSections.Location = new System.Drawing.Point(16, 224);
            this.labelXMLSections.Name = "labelXMLSections";
            this.labelXMLSections.Size = new System.Drawing.Size(76, 13);
            this.labelXMLSections.TabIndex = 6;
            this.labelXMLSections.Text = "XML-Sections:";
            // 
            // textSize
            // 
            this.textSize.Enabled = false;
            this.textSize.Location = new System.Drawing.Point(112, 344);
            this.textSize.Name = "textSize";
            this.textSize.Size = new System.Drawing.Size(208, 20);
            this.textSize.TabIndex = 9;
            // 
            // labelSize
            // 
            this.labelSize.AutoSize = true;
            this.labelSize.Location = new System.Drawing.Point(16, 344);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(30, 13);
            this.labelSize.TabIndex = 8;
            this.labelSize.Text = "Size:";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(16, 408);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(40, 13);
            this.labelStatus.TabIndex = 12;
            this.labelStatus.Text = "Status:";
            // 
            // checkExclude
            // 
            this.checkExclude.AutoSize = true;
            this.checkExclude.Location = new System.Drawing.Point(112, 376);
            this.checkExclude.Name = "checkExclude";
            this.checkExclude.Size = new System.Drawing.Size(70, 17);
            this.checkExclude.TabIndex = 14;
            this.checkExclude.Text = "Exclude?";
            this.checkExclude.UseVisualStyleBackColor = true;
            // 
            // comboStatus
            // 
            this.comboStatus.Enabled = false;
            this.comboStatus.FormattingEnabled = true;
            this.comboStatus.Items.AddRange(new object[] {
            "Ready",
            "In progress",
            "Backuped",
            "Restored",
            "Error"});
            this.comboStatus.Location = new System.Drawing.Point(112, 408);
            this.comboStatus.Name = "comboStatus";
            this.comboStatus.Size = new System.Drawing.Size(208, 21);
            this.comboStatus.TabIndex = 15;
            // 
            // buttonAdd
            // 
            this.buttonAdd.ContextMenuStrip = this.contextMenu;
            this.buttonAdd.Image = global::TORLATIX.ValvaRia.Properties.Resources.add2;
            this.buttonAdd.Location = new System.Drawing.Point(904, 32);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(56, 56);
            this.buttonAdd.TabIndex = 16;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFolderToolStripMenuItem,
            this.addFileToolStripMenuItem,
            this.addOtherToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(142, 70);
            // 
            // addFolderToolStripMenuItem
            // 
            this.addFolderToolStripMenuItem.Name = "addFolderToolStripMenuItem";
            this.addFolderToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.addFolderToolStripMenuItem.Text = "Add Folder...";
            // 
            // addFileToolStripMenuItem
            // 
            this.addFileToolStripMenuItem.Name = "addFileToolStripMenuItem";
            this.addFileToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.addFileToolStripMenuItem.Text = "Add File...";
            // 
            // addOtherToolStripMenuItem
            // 
            this.addOtherToolStripMenuItem.Name = "addOtherToolStripMenuItem";
            this.addOtherToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.addOtherToolStripMenuItem.Text = "Add Other...";
            // 
            // labelExtensionsInfo
            // 
            this.labelExtensionsInfo.AutoSize = true;
            this.labelExtensionsInfo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelExtensionsInfo.Location = new System.Drawing.Point(112, 80);
            this.labelExtensionsInfo.Name = "labelExtensionsInfo";
            this.labelExtensionsInfo.Size = new System.Drawing.Size(577, 13);
            this.labelExtensionsInfo.TabIndex = 17;
            this.labelExtensionsInfo.Text = "Include or exclude file extensions by using +extension1;-extension1;+extension2;-" +
    "extension2;+extension3;-extension3 etc.";
            // 
            // labelXMLSectionsInfo
            // 
            this.labelXMLSectionsInfo.AutoSize = true;
            this.labelXMLSectionsInfo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelXMLSectionsInfo.Location = new System.Drawing.Point(112, 208);
            this.labelXMLSectionsInfo.Name = "labelXMLSectionsInfo";
            this.labelXMLSectionsInfo.Size = new System.Drawing.Size(545, 13);
            this.labelXMLSectionsInfo.TabIndex = 18;
            this.labelXMLSectionsInfo.Text = "Include or exclude XML sections by using +[section1];-[section1];+[section2];-[se" +
    "ction2];+[section3];-[section3] etc.";
            // 
            // textCount
            // 
            this.textCount.Enabled = false;
            this.textCount.Location = new System.Drawing.Point(449, 344);
            this.textCount.Name = "textCount";
            this.textCount.Size = new System.Drawing.Size(208, 20);
            this.textCount.TabIndex = 20;
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(353, 344);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(38, 13);
            this.labelCount.TabIndex = 19;
            this.labelCount.Text = "Count:";
            // 
            // ContractorSettingsItemList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelVisible = true;
            this.ButtonCancelVisible = true;
            this.ButtonOKVisible = true;
            this.ClientSize = new System.Drawing.Size(973, 621);
            this.MidPanelVisible = true;
            this.Name = "ContractorSettingsItemList";
            this.Text = "ContractorSettingsItemList";
            this.TopPanelVisible = true;
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.midPanel, 0);
            this.midPanel.ResumeLayout(false);
            this.midPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
