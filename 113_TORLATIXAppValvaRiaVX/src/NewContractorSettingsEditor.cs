/*
 * Edits one backup/restore settings set that lives as an XML file in a DataSet, with a schema file
 * written beside it. The constructor calls InitializeResources, which translates the UI, reads the
 * configured source and target roots, then loads the set or creates it under the backup path, and
 * binds the grid. The first BackupRestore row is mirrored into the header text boxes by
 * GetSettings (data set to form) and SetSettings (form to data set). ItemList rows are added,
 * edited and removed through the grid, and the totals are then recomputed. Save, Backup and About
 * write the form back first, so SetSettings always runs before the XML is written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.APPS.ContractorSettings;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// All handlers share one data set and one file path; Save, Backup and Restore act on whatever
	/// file m_contractorSettingsFile names at that moment.
	/// </summary>
	public class NewContractorSettingsEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Replaced by the translated title in InitializeResources; used as the caption prefix of
		/// every dialog this form opens.
		/// </summary>
		private string EDITOR_TEXT = "Contractor Settings Editor";
		/// <summary>
		/// Scope key for every Translation lookup in this form.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.NewContractorSettingsEditor";
        /// <summary>
        /// Recreated on each InitializeResources call and null before the first one, which is why
        /// Save, GetSettings, SetSettings and TotalSizeAndCount check it; only the first
        /// BackupRestore row is ever read or written.
        /// </summary>
        private TORLATIX.ValvaRia.APPS.ContractorSettings.ContractorSettingsDS m_contractorSettingsDS = null;
        /// <summary>
        /// Base file name of the set inside the backup path; InitializeResources appends ".xml"
        /// when it is missing, so "ContractorSettings" becomes "ContractorSettings.xml".
        /// </summary>
        private string m_startUpSettings = "ContractorSettings";
        /// <summary>
        /// Default source root, replaced by configuration index 0 in ReadProperties; it seeds new
        /// sets and is the start folder of the add-folder and add-file dialogs.
        /// </summary>
        private string m_sourceRoot = "C:\\Users\\Public\\Documents\\TORLATIX";
        /// <summary>
        /// Default target root, replaced by configuration index 1 in ReadProperties; SetTarget
        /// builds new target paths under it.
        /// </summary>
        private string m_targetRoot = "C:\\";
        /// <summary>
        /// Full path of the current set; New, Open and Save As reassign it, and Backup and Restore
        /// pass it on.
        /// </summary>
        private string m_contractorSettingsFile = null;
        /// <summary>
        /// Key of the header row, set by GetSettings(0) or SetSettings; each new item row copies it
        /// into IL_BackupRestore_FK.
        /// </summary>
        private Guid m_settingsPK = Guid.Empty;

        /// <summary>
        /// Parameter to start a special settings
        /// </summary>
        public string StartUpSettings
        {
            // The constructor has already loaded the default set, so setting a value reloads the
            // editor with the chosen set.
            set { m_startUpSettings = value; InitializeResources(); }
            // After InitializeResources has run, this returns the name with ".xml" appended.
            get { return m_startUpSettings; }
        }
        /// <summary>
        /// Order matters: translation, the combo data source, ReadProperties, a fresh data set,
        /// load or create, then grid binding; unsaved edits of a previously loaded set are dropped
        /// because the data set object is replaced.
        /// </summary>
        private void InitializeResources()
        {
            // Init Strings:
            EDITOR_TEXT = Translation.Txt(CLASS_NAME, "txtTitle", "Contractor Settings Editor");
            Text = EDITOR_TEXT + " " + Translation.Txt(CLASS_NAME, "txtVersion", "Version") + " 1.0.0.0";


            // Init Menues and Buttons:
            menuMainFile.Text = Translation.Txt(CLASS_NAME, "mnuFile", "File");
            menuMainFileNewSet.Text = Translation.Txt(CLASS_NAME, "mnuFileNewSet", "New set...");
            menuMainFileOpenSet.Text = Translation.Txt(CLASS_NAME, "mnuFileOpenSet", "Open set...");
            menuMainFileSaveSet.Text = Translation.Txt(CLASS_NAME, "mnuFileSaveSet", "Save set as...");
            menuMainFileProperties.Text = Translation.Txt(CLASS_NAME, "mnuFileProperties", "Properties...");
            menuMainFileExit.Text = Translation.Txt(CLASS_NAME, "mnuFileExit", "Exit");
            menuMainEdit.Text = Translation.Txt(CLASS_NAME, "mnuEdit", "Edit");
            menuMainEditAddFolder.Text = Translation.Txt(CLASS_NAME, "mnuEditAddFolder", "Add folder...");
            menuMainEditAddFile.Text = Translation.Txt(CLASS_NAME, "mnuEditAddFile", "Add file...");
            menuMainEditAddOther.Text = Translation.Txt(CLASS_NAME, "mnuEditAddOther", "Add other...");
            menuMainEditEdit.Text = Translation.Txt(CLASS_NAME, "mnuEditEdit", "Edit...");
            menuMainEditRemove.Text = Translation.Txt(CLASS_NAME, "mnuEditRemove", "Remove");
            menuMainView.Text = Translation.Txt(CLASS_NAME, "mnuView", "View");
            menuMainTools.Text = Translation.Txt(CLASS_NAME, "mnuTools", "Tools");
            menuMainToolsBackup.Text = Translation.Txt(CLASS_NAME, "mnuToolsBackup", "Backup");
            menuMainToolsRestore.Text = Translation.Txt(CLASS_NAME, "mnuToolsRestore", "Restore");
            menuMainHelp.Text = Translation.Txt(CLASS_NAME, "mnuHelp", "Help");
            menuMainHelpAbout.Text = Translation.Txt(CLASS_NAME, "mnuHelpAbout", "About...");

            // Toolbar buttons reuse the menu captions, so both always show the same translated
            // text.
            toolButtonNewSet.Text = menuMainFileNewSet.Text;
            toolButtonOpenSet.Text = menuMainFileOpenSet.Text;
            toolButtonSaveSet.Text = menuMainFileSaveSet.Text;
            toolButtonProperties.Text = menuMainFileProperties.Text;
            toolButtonExit.Text = menuMainFileExit.Text;
            toolButtonAddFolder.Text = menuMainEditAddFolder.Text;
            toolButtonAddFile.Text = menuMainEditAddFile.Text;
            toolButtonAddOther.Text = menuMainEditAddOther.Text;
            toolButtonEdit.Text = menuMainEditEdit.Text;
            toolButtonRemove.Text = menuMainEditRemove.Text;
            toolButtonBackup.Text = menuMainToolsBackup.Text;
            toolButtonRestore.Text = menuMainToolsRestore.Text;

            // Init Labels:
            labelName.Text = Translation.Txt(CLASS_NAME, "labelName", "Name:");
            labelDate.Text = Translation.Txt(CLASS_NAME, "labelDate", "Date:");
            labelDescription.Text = Translation.Txt(CLASS_NAME, "labelDescription", "Description:");
            labelBackupDate.Text = Translation.Txt(CLASS_NAME, "labelBackupDate", "Last backup:");
            labelRestoreDate.Text = Translation.Txt(CLASS_NAME, "labelRestoreDate", "Last restore:");
            labelSource.Text = Translation.Txt(CLASS_NAME, "labelSource", "Source:");
            labelTarget.Text = Translation.Txt(CLASS_NAME, "labelTarget", "Target:");
            labelUser.Text = Translation.Txt(CLASS_NAME, "labelUser", "User:");
            labelPassword.Text = Translation.Txt(CLASS_NAME, "labelPassword", "Password:");
            labelSecurity.Text = Translation.Txt(CLASS_NAME, "labelSecurity", "Security:");
            labelTotalSize.Text = Translation.Txt(CLASS_NAME, "labelTotalSize", "Total size:");

            // Init Grid Columns:
            IL_Type.HeaderText = Translation.Txt(CLASS_NAME, "ILType", "Type");
            IL_FilePath.HeaderText = Translation.Txt(CLASS_NAME, "ILFilePath", "Folder or File");
            IL_Exclude.HeaderText = Translation.Txt(CLASS_NAME, "ILExclude", "Exclude?");
            IL_Status.HeaderText = Translation.Txt(CLASS_NAME, "ILStatus", "Status");
            IL_Size.HeaderText = Translation.Txt(CLASS_NAME, "ILSize", "Size");

            // PWD Status combobox:
            List<AdvancedItem> statusList = new List<AdvancedItem>()
			{
				new AdvancedItem(new string[] { Translation.Txt(CLASS_NAME, "txtSecurity1", "No restriction (Full Access)") }, 0),
				new AdvancedItem(new string[] { Translation.Txt(CLASS_NAME, "txtSecurity2", "Backup only (No Restore)") }, 1),
				new AdvancedItem(new string[] { Translation.Txt(CLASS_NAME, "txtSecurity3", "Restore with User/Password") }, 2),
			};
            // Assigned before the branches below set SelectedValue, since there is nothing to
            // select without a data source.
            this.comboSecurity.DataSource = statusList;

            // Custom properties...
            ReadProperties();

            // Create backup settings
            m_contractorSettingsDS = new TORLATIX.ValvaRia.APPS.ContractorSettings.ContractorSettingsDS();
            // This namespace goes into the XML and schema files written below and by Save.
            m_contractorSettingsDS.Namespace = "TORLATIX.ValvaRia.ContractorSettings";
            // The check ignores case, so "Set.XML" is kept as it is rather than turned into
            // "Set.XML.xml".
            if (!m_startUpSettings.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                m_startUpSettings += ".xml";
            }
            // The set is always resolved inside the application's backup path, not the working
            // directory.
            m_contractorSettingsFile = Path.Combine(TORLATIXCommon.Application.Environment.BackupPath, m_startUpSettings);
            // A missing file produces a new set with a fresh key and defaults, written at once so
            // the file exists afterwards.
            if (!File.Exists(m_contractorSettingsFile))
            {
                DateTime now = DateTime.Now;
                textPrimary.Text = Guid.NewGuid().ToString();
                // For "…\ContractorSettings.xml" the name becomes "ContractorSettings".
                textName.Text = Path.GetFileNameWithoutExtension(m_contractorSettingsFile).Trim();
                textDate.Text = CoreLib.ToDateTime(now, null).ToString();
                textDescription.Text = Translation.Txt(CLASS_NAME, "txtNewSettings1", "<New Contractor Settings Description...>");
                textBackupDate.Text = String.Empty;
                textRestoreDate.Text = String.Empty;
                textSource.Text = m_sourceRoot;
                // SetTarget reads textName, so the name has to be filled in before this line.
                textTarget.Text = SetTarget(now);
                textUser.Text = TORLATIXCommon.Application.CurrentUser.Name;
                textPassword.Text = string.Empty;
                comboSecurity.SelectedValue = 0;
                textTotalSize.Text = "0";
                // The data set is empty here, so SetSettings creates the header row and sets
                // m_settingsPK.
                SetSettings(); // write to DS
                m_contractorSettingsDS.WriteXml(m_contractorSettingsFile);
                // The schema name is the full file name plus ".xsd", e.g.
                // "ContractorSettings.xml.xsd".
                m_contractorSettingsDS.WriteXmlSchema(m_contractorSettingsFile + ".xsd");
            }
            else
            {
                // Reads into the typed tables; GetSettings then copies the first header row into
                // the fields and sets m_settingsPK.
                m_contractorSettingsDS.ReadXml(m_contractorSettingsFile, System.Data.XmlReadMode.Auto);
                GetSettings(); // get from DS
            }

            // Data Grid
            bindingSource.DataSource = m_contractorSettingsDS.Tables["ItemList"];
            dataGridView.DataSource = bindingSource;
        }
		/// <summary>
		/// InitializeComponent must run first, because InitializeResources writes to the controls
		/// it creates.
		/// </summary>
		public NewContractorSettingsEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Icon =  VxIconProvider.GetIcon();
            InitializeResources();
		}

		private void NewBackupRestore_Shown(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Any answer other than Yes cancels the close; nothing is saved here, so unsaved edits are
		/// lost when the user confirms.
		/// </summary>
		private void NewBackupRestore_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{

			if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgFormClosing", "Do you really want to close the editor?"),
				EDITOR_TEXT + " - " + Translation.Txt(CLASS_NAME, "txtExit", "Exit"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
				e.Cancel = true;
		}

		private void NewBackupRestore_Resize(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Cancelling the dialog leaves the current set untouched; on OK the set is emptied,
		/// refilled with defaults and written at once.
		/// </summary>
		private void menuMainFileNewSet_Click(object sender, System.EventArgs e)
		{
            saveFileDialog.Title = EDITOR_TEXT + " - " +
                Translation.Txt(CLASS_NAME, "txtNewSet", "New Set");
            saveFileDialog.InitialDirectory = TORLATIXCommon.Application.Environment.BackupPath;
            // Yields "xml", because DefaultExt is given without its dot.
            saveFileDialog.DefaultExt = ".xml".Substring(1);
            saveFileDialog.Filter = Translation.Alt(CLASS_NAME, "altXMLFilter1",
                "VX settings/backup files (*.xml)|{0}|All files (*.*)|{1}",
                "*.xml",
                "*.*");
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.FileName = "ContractorSettings";
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
                m_contractorSettingsFile = saveFileDialog.FileName;

                // Clear empties both tables but keeps the schema and the grid binding, so the grid
                // simply goes blank.
                m_contractorSettingsDS.Clear();

                DateTime now = DateTime.Now;
                // A fresh key is needed; SetSettings below copies it into m_settingsPK, so items
                // added later point to this header.
                textPrimary.Text = Guid.NewGuid().ToString();
                textName.Text = Path.GetFileNameWithoutExtension(m_contractorSettingsFile).Trim();
                textDate.Text = CoreLib.ToDateTime(now, null).ToString();
                textDescription.Text = Translation.Txt(CLASS_NAME, "txtNewSettings2", "<New Contractor Settings Description...>");
                textBackupDate.Text = String.Empty;
                textRestoreDate.Text = String.Empty;
                textSource.Text = m_sourceRoot;
                textTarget.Text = SetTarget(now);
                textUser.Text = TORLATIXCommon.Application.CurrentUser.Name;
                textPassword.Text = string.Empty;
                comboSecurity.SelectedValue = 0;
                textTotalSize.Text = "0";
                // Same create-and-write sequence as the new-set branch of InitializeResources.
                SetSettings(); // write to DS
                m_contractorSettingsDS.WriteXml(m_contractorSettingsFile);
                m_contractorSettingsDS.WriteXmlSchema(m_contractorSettingsFile + ".xsd");
                
			}
		}

		/// <summary>
		/// The open dialog only accepts an existing file; old rows are cleared before reading so
		/// the two sets do not mix.
		/// </summary>
		private void menuMainFileOpenSet_Click(object sender, System.EventArgs e)
		{
			openFileDialog.Title = EDITOR_TEXT + " - " +
				Translation.Txt(CLASS_NAME, "txtOpenSet", "Open Set");
            openFileDialog.InitialDirectory = TORLATIXCommon.Application.Environment.BackupPath;
            openFileDialog.DefaultExt = ".xml".Substring(1);
            openFileDialog.Filter = Translation.Alt(CLASS_NAME, "altXMLFilter2",
                "VX settings/backup files (*.xml)|{0}|All files (*.*)|{1}",
                "*.xml",
                "*.*");
            openFileDialog.FilterIndex = 0;
			openFileDialog.CheckFileExists = true;
			openFileDialog.CheckPathExists = true;
			openFileDialog.Multiselect = false;
            openFileDialog.FileName = "ContractorSettings";
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
                m_contractorSettingsFile = openFileDialog.FileName;

                m_contractorSettingsDS.Clear();
                m_contractorSettingsDS.ReadXml(m_contractorSettingsFile, System.Data.XmlReadMode.Auto);

                // Part 0 refreshes every header field and m_settingsPK.
                GetSettings(0);
            }
		}

		/// <summary>
		/// Switches the current path to the chosen file and writes the form there; later saves,
		/// backups and restores then use the new file.
		/// </summary>
		private void menuMainFileSaveSet_Click(object sender, System.EventArgs e)
		{
            saveFileDialog.Title = EDITOR_TEXT + " - " +
                Translation.Txt(CLASS_NAME, "txtSaveSet", "Save Set");
            saveFileDialog.InitialDirectory = TORLATIXCommon.Application.Environment.BackupPath;
            saveFileDialog.DefaultExt = ".xml".Substring(1);
            saveFileDialog.Filter = Translation.Alt(CLASS_NAME, "altXMLFilter3",
                "VX settings/backup files (*.xml)|{0}|All files (*.*)|{1}",
                "*.xml",
                "*.*");
            saveFileDialog.FilterIndex = 0;
            // Suggests the current file name, without its folder.
            saveFileDialog.FileName = Path.GetFileName(m_contractorSettingsFile);
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
                m_contractorSettingsFile = saveFileDialog.FileName;

                // The name follows the new file name, e.g. "Copy.xml" gives "Copy"; unlike New, it
                // is not trimmed here.
                textName.Text = Path.GetFileNameWithoutExtension(m_contractorSettingsFile);

				Save();
			}
		}

		/// <summary>
		/// On OK only the stored roots are reloaded; the source and target fields already on the
		/// form keep their values and only later dialogs and new sets see the change.
		/// </summary>
		private void menuMainFileProperties_Click(object sender, System.EventArgs e)
		{
            using (ContractorSettingsProperties dlg = new ContractorSettingsProperties(
				EDITOR_TEXT + " - " + Translation.Txt(CLASS_NAME, "txtProperties", "Properties")))
			{
                if (dlg.ShowDialog(default(ShowMode), default(PresetMode), TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                    ReadProperties();
			}
		}

		/// <summary>
		/// Close raises FormClosing, so Exit also asks for confirmation.
		/// </summary>
		private void menuMainFileExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Adds one "Folder" row whose size and count come from FolderSizeAndCount; the folder and
		/// file lists it fills are not used here.
		/// </summary>
		private void menuMainEditAddFolder_Click(object sender, System.EventArgs e)
		{
            folderBrowserDialog.Description = Translation.Txt(CLASS_NAME, "txtChooseDir", "Choose the desired directory");
            folderBrowserDialog.SelectedPath = m_sourceRoot;
            folderBrowserDialog.ShowNewFolderButton = false;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Guards against an OK with no path selected.
                if (!String.IsNullOrEmpty(folderBrowserDialog.SelectedPath))
                {
                    List<string> folders = new List<string>();
                    List<string> files = new List<string>();
                    long size, count;
                    TORLATIX.ValvaRia.APPS.ContractorSettings.ContractorSettingsCreator.FolderSizeAndCount(
                        folderBrowserDialog.SelectedPath, folders, files, out size, out count);
                    DataRow row = m_contractorSettingsDS.Tables["ItemList"].NewRow();
                    row["IL_PK"] = Guid.NewGuid();
                    row["IL_BackupRestore_FK"] = m_settingsPK; // the unselected parent
                    row["IL_Type"] = "Folder";
                    row["IL_FilePath"] = folderBrowserDialog.SelectedPath;
                    row["IL_Size"] = size;
                    row["IL_Count"] = count;
                    row["IL_Exclude"] = false;
                    row["IL_Status"] = "Ready";
                    m_contractorSettingsDS.Tables["ItemList"].Rows.Add(row);
                    // Commits the row in memory only; nothing reaches disk until Save runs.
                    m_contractorSettingsDS.Tables["ItemList"].AcceptChanges();
                    // Must follow Rows.Add, since the totals are read from grid rows, which show
                    // the new row only through the binding.
                    TotalSizeAndCount();
                }
            }
		}

		/// <summary>
		/// Same as adding a folder, but for one file, with FileSizeAndCount supplying size and
		/// count.
		/// </summary>
		private void menuMainEditAddFile_Click(object sender, System.EventArgs e)
		{
            openFileDialog.Title = EDITOR_TEXT + " - " +
                Translation.Txt(CLASS_NAME, "txtAddFile1", "Add File");
            openFileDialog.InitialDirectory = m_sourceRoot;
            // The filter, title and initial folder are reassigned here because the dialog is
            // shared with Open Set; properties not set here keep their last values.
            openFileDialog.Filter = Translation.Alt(CLASS_NAME, "altAllFiles", "All files") + " (*.*)|*.*";
            openFileDialog.FilterIndex = 0;
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                if (!String.IsNullOrEmpty(openFileDialog.FileName))
                {
                    long size, count;
                    TORLATIX.ValvaRia.APPS.ContractorSettings.ContractorSettingsCreator.FileSizeAndCount(
                        openFileDialog.FileName, out size, out count);
                    DataRow row = m_contractorSettingsDS.Tables["ItemList"].NewRow();
                    row["IL_PK"] = Guid.NewGuid();
                    row["IL_BackupRestore_FK"] = m_settingsPK; // the unselected parent
                    row["IL_Type"] = "File";
                    row["IL_FilePath"] = openFileDialog.FileName;
                    row["IL_Size"] = size;
                    row["IL_Count"] = count;
                    row["IL_Exclude"] = false;
                    row["IL_Status"] = "Ready";
                    m_contractorSettingsDS.Tables["ItemList"].Rows.Add(row);
                    m_contractorSettingsDS.Tables["ItemList"].AcceptChanges();
                    TotalSizeAndCount();
                }
            }
		}

		/// <summary>
		/// Adds an "Other" row entirely from the dialog's text boxes; size and count that are not
		/// numbers become 0.
		/// </summary>
		private void menuMainEditAddOther_Click(object sender, System.EventArgs e)
		{
            using (ContractorSettingsItemList dlg = new ContractorSettingsItemList(
                EDITOR_TEXT + " - " + Translation.Txt(CLASS_NAME, "txtItemProperty", "Item Property")))
            {
                dlg.SourceRoot = m_sourceRoot;
                // Preset so the dialog opens as an "Other" item.
                dlg.textType.Text = "Other";
                if (dlg.ShowDialog(default(ShowMode), default(PresetMode), TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                {
                    long size = CoreLib.ToLong(dlg.textSize.Text, 0);
                    long count = CoreLib.ToLong(dlg.textCount.Text, 0);
                    DataRow row = m_contractorSettingsDS.Tables["ItemList"].NewRow();
                    row["IL_PK"] = Guid.NewGuid();
                    row["IL_BackupRestore_FK"] = m_settingsPK; // the unselected parent
                    row["IL_Type"] = "Other";
                    row["IL_FilePath"] = dlg.textItem.Text;
                    row["IL_Extensions"] = dlg.textExtensions.Text;
                    row["IL_XMLSections"] = dlg.textXMLSections.Text;
                    row["IL_Size"] = size;
                    row["IL_Count"] = count;
                    row["IL_Exclude"] = false;
                    row["IL_Status"] = "Ready";
                    m_contractorSettingsDS.Tables["ItemList"].Rows.Add(row);
                    m_contractorSettingsDS.Tables["ItemList"].AcceptChanges();
                    TotalSizeAndCount();
                }
            }
		}

		/// <summary>
		/// Copies the current grid row into the dialog and writes the edited values back through
		/// the cells, which update the bound ItemList row; a null cell shows as "".
		/// </summary>
		private void menuMainEditEdit_Click(object sender, System.EventArgs e)
		{
                // Nothing happens when the grid has no current row.
                DataGridViewRow row = dataGridView.CurrentRow;
                if (row != null)
                {
                    using (ContractorSettingsItemList dlg = new ContractorSettingsItemList(
                    EDITOR_TEXT + " - " + Translation.Txt(CLASS_NAME, "txtItemProperty", "Item Property")))
                    {
                        dlg.SourceRoot = m_sourceRoot;
                        dlg.textType.Text = row.Cells["IL_Type"].Value?.ToString() ?? "";
                        dlg.textItem.Text = row.Cells["IL_FilePath"].Value?.ToString() ?? "";
                        dlg.textExtensions.Text = row.Cells["IL_Extensions"].Value?.ToString() ?? "";
                        dlg.textXMLSections.Text = row.Cells["IL_XMLSections"].Value?.ToString() ?? "";
                        dlg.textSize.Text = row.Cells["IL_Size"].Value?.ToString() ?? "";
                        dlg.textCount.Text = row.Cells["IL_Count"].Value?.ToString() ?? "";
                        dlg.checkExclude.Checked = CoreLib.ToBool(row.Cells["IL_Exclude"].Value);
                        dlg.comboStatus.Text = row.Cells["IL_Status"].Value?.ToString() ?? "";
                        if (dlg.ShowDialog(default(ShowMode), default(PresetMode), TORLATIXCommon.Application.Configuration) == DialogResult.OK)
                        {
                            // Text that does not parse as a number is stored as 0.
                            long size = CoreLib.ToLong(dlg.textSize.Text, 0);
                            long count = CoreLib.ToLong(dlg.textCount.Text, 0);
                            row.Cells["IL_Type"].Value = dlg.textType.Text;
                            row.Cells["IL_FilePath"].Value = dlg.textItem.Text;
                            row.Cells["IL_Extensions"].Value = dlg.textExtensions.Text;
                            row.Cells["IL_XMLSections"].Value = dlg.textXMLSections.Text;
                            row.Cells["IL_Size"].Value = size;
                            row.Cells["IL_Count"].Value = count;
                            row.Cells["IL_Exclude"].Value = dlg.checkExclude.Checked;
                            row.Cells["IL_Status"].Value = dlg.comboStatus.Text;
                            // Needed because the size, count or exclude flag may have changed.
                            TotalSizeAndCount();
                        }
                    }
                }
            }

		/// <summary>
		/// Removes the current row through the binding source and recomputes the totals from the
		/// rows that remain.
		/// </summary>
		private void menuMainEditRemove_Click(object sender, System.EventArgs e)
		{
            if (bindingSource.Current != null)
            {
                bindingSource.RemoveCurrent();
                TotalSizeAndCount();
            }
		}

		/// <summary>
		/// Saves first so the creator works on the file as it stands on the form; the message
		/// appears only for a result above 0.
		/// </summary>
		private void menuMainToolsBackup_Click(object sender, System.EventArgs e)
		{
            Save();
            ContractorSettingsCreator cbu = new ContractorSettingsCreator();
            if (cbu.Backup(m_contractorSettingsFile) > 0)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgBackupSuccess", "Contracter settings sucessfully saved!"),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
		}

		private void menuMainToolsRestore_Click(object sender, System.EventArgs e)
		{
            // Unlike Backup, this does not save first; it uses the file as it is on disk.
            ContractorSettingsCreator cbu = new ContractorSettingsCreator();
            if (cbu.Restore(m_contractorSettingsFile) > 0)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "msgRestoreSuccess", "Contracter settings sucessfully loaded!"),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
		}

		private void menuMainHelpAbout_Click(object sender, System.EventArgs e)
		{
            // The set is written before the About dialog opens.
            Save(); // nevertheless to save
            using (ContractorSettingsAbout dlg = new ContractorSettingsAbout(
				EDITOR_TEXT + " - " + Translation.Txt(CLASS_NAME, "txtAbout", "About")))
			{
				dlg.ShowDialog(this);
			}
		}

        private void dataGridView_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row does the same as Edit; the handler ignores sender and
            // arguments.
            menuMainEditEdit_Click(menuMainEditEdit, new EventArgs());
        }
        /// <summary>
        /// Overwrites the current file and its schema with the form and grid contents; does nothing
        /// before the data set exists.
        /// </summary>
        private void Save()
        {
            if (m_contractorSettingsDS != null)
            {
                SetSettings();
                m_contractorSettingsDS.WriteXml(m_contractorSettingsFile);
                m_contractorSettingsDS.WriteXmlSchema(m_contractorSettingsFile + ".xsd");
            }
        }
        /// <summary>
        /// Part 0 loads every header field and m_settingsPK; part 1 restores only the source and
        /// part 2 only the target, which text_Validated uses to revert. With no header row, the
        /// fields are left as they are.
        /// </summary>
        private void GetSettings(int part = 0) // 0, 1, 2
        {
            if (m_contractorSettingsDS != null)
            {
                DataRow[] rows = m_contractorSettingsDS.Tables["BackupRestore"].Select();
                if (rows != null && rows.Length > 0)
                {
                    if (part == 0)
                    {
                    // Keeps m_settingsPK in step with the loaded header, so items added afterwards
                    // point to it.
                    m_settingsPK = new Guid(rows[0]["BAK_PK"]?.ToString() ?? "");
                    textPrimary.Text = m_settingsPK.ToString();
                    textName.Text = rows[0]["BAK_Name"]?.ToString() ?? "";
                    textDate.Text = CoreLib.ToDateTime(rows[0]["BAK_Date"], null).ToString();
                    textDescription.Text = rows[0]["BAK_Description"]?.ToString() ?? "";
                    textBackupDate.Text = CoreLib.ToDateTime(rows[0]["BAK_BackupDate"], null).ToString();
                    textRestoreDate.Text = CoreLib.ToDateTime(rows[0]["BAK_RestoreDate"], null).ToString();
                    textSource.Text = rows[0]["BAK_Source"]?.ToString() ?? "";
                    textTarget.Text = rows[0]["BAK_Target"]?.ToString() ?? "";
                    }
                    if (part == 1)
                    {
                        textSource.Text = rows[0]["BAK_Source"]?.ToString() ?? "";
                    }
                    if (part == 2)
                    {
                        textTarget.Text = rows[0]["BAK_Target"]?.ToString() ?? "";
                    }
                    // Part 0 is split into two blocks around the single-field cases; the combined
                    // effect is one full refresh.
                    if (part == 0)
                    {
                    textUser.Text = rows[0]["BAK_User"]?.ToString() ?? "";
                    textPassword.Text = rows[0]["BAK_Password"]?.ToString() ?? "";
                    // Falls back to the first security item when the stored value is missing or
                    // not a number.
                    comboSecurity.SelectedValue = CoreLib.ToInt(rows[0]["BAK_Security"], 0);
                    textTotalSize.Text = rows[0]["BAK_TotalSize"]?.ToString() ?? "";
                    }
                }
            }
        }
        /// <summary>
        /// Reuses the first header row, or creates one when the table is empty. BeginEdit and
        /// EndEdit wrap the field writes, a new row is added only after them, and AcceptChanges
        /// commits.
        /// </summary>
        private void SetSettings()
        {
            if (m_contractorSettingsDS != null)
            {
                bool newRow = false;
                DataRow[] rows = m_contractorSettingsDS.Tables["BackupRestore"].Select();
                if (rows == null || rows.Length == 0)
                {
                    rows = new DataRow[] { m_contractorSettingsDS.Tables["BackupRestore"].NewRow() };
                    newRow = true;
                }
                // textPrimary must hold GUID text; the new-set code and GetSettings(0) always fill
                // it.
                m_settingsPK = new Guid(textPrimary.Text);
                rows[0].BeginEdit();
                rows[0]["BAK_PK"] = m_settingsPK;
                rows[0]["BAK_Name"] = textName.Text;
                // An empty date box leaves the column as it was, so a new set writes no backup or
                // restore date.
                if (!String.IsNullOrEmpty(textDate.Text))
                    rows[0]["BAK_Date"] = CoreLib.ToDateTime(textDate.Text, null);
                rows[0]["BAK_Description"] = textDescription.Text;
                if (!String.IsNullOrEmpty(textBackupDate.Text))
                    rows[0]["BAK_BackupDate"] = CoreLib.ToDateTime(textBackupDate.Text, null);
                if (!String.IsNullOrEmpty(textRestoreDate.Text))
                    rows[0]["BAK_RestoreDate"] = CoreLib.ToDateTime(textRestoreDate.Text, null);
                rows[0]["BAK_Source"] = textSource.Text;
                rows[0]["BAK_Target"] = textTarget.Text;
                rows[0]["BAK_User"] = textUser.Text;
                rows[0]["BAK_Password"] = textPassword.Text;
                rows[0]["BAK_Security"] = CoreLib.ToInt(comboSecurity.SelectedValue, 0);
                // Text that is not a number is saved as 0; TotalSizeAndCount keeps this box
                // current.
                rows[0]["BAK_TotalSize"] = CoreLib.ToLong(textTotalSize.Text, 0);
                rows[0].EndEdit();
                if (newRow)
                    m_contractorSettingsDS.Tables["BackupRestore"].Rows.Add(rows[0]);
                m_contractorSettingsDS.Tables["BackupRestore"].AcceptChanges();
            }
        }
        /// <summary>
        /// Combines the target root, the set name and a 24-hour timestamp in yyyyMMdd_HHmmss form,
        /// giving one new folder per set created.
        /// </summary>
        private string SetTarget(DateTime now)
        {
            return Path.Combine(m_targetRoot, textName.Text, now.ToString("yyyyMMdd_HHmmss"));
        }
        /// <summary>
        /// Configuration entry "ContractorSettings" holds the source root at index 0 and the target
        /// root at index 1; empty entries fall back to the field defaults, and a missing
        /// configuration or empty entry leaves the roots unchanged.
        /// </summary>
        private void ReadProperties()
        {
            if (TORLATIXCommon.Application.Configuration != null)
            {
                object[] setting = TORLATIXCommon.Application.Configuration.GetSetting("ContractorSettings");
                if (setting != null && setting.Length > 0)
                {
                    m_sourceRoot = BaseConfig.Scalar<string>(setting,0);
                    if (String.IsNullOrEmpty(m_sourceRoot))
                        m_sourceRoot = "C:\\Users\\Public\\Documents\\TORLATIX";
                    m_targetRoot = BaseConfig.Scalar<string>(setting, 1);
                    if (String.IsNullOrEmpty(m_targetRoot))
                        m_targetRoot = "C:\\";
                }
            }

        }
        /// <summary>
        /// Sums size and count over grid rows not marked Exclude. Rows (size 100, count 3) and
        /// (size 50, count 2, excluded) give a size of 100 and a count of 3. The size goes to
        /// textTotalSize and reaches BAK_TotalSize at the next SetSettings; the count is written
        /// straight into the header row's BAK_TotalCount.
        /// </summary>
        private void TotalSizeAndCount()
        {
            long total = 0;
            long count = 0;
            // The grid does not allow user-added rows, so no empty placeholder row is counted.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                bool exclude = CoreLib.ToBool(row.Cells["IL_Exclude"].Value);
                if (!exclude)
                {
                    total += CoreLib.ToLong(row.Cells["IL_Size"].Value, 0);
                    count += CoreLib.ToLong(row.Cells["IL_Count"].Value, 0);
                }
            }
            textTotalSize.Text = total.ToString();
            // The count is stored only when a header row exists, while the size box is always
            // updated.
            if (m_contractorSettingsDS != null)
            {
                DataRow[] rows = m_contractorSettingsDS.Tables["BackupRestore"].Select();
                if (rows != null && rows.Length > 0)
                {
                    rows[0].BeginEdit();
                    rows[0]["BAK_TotalCount"] = count;
                    rows[0].EndEdit();
                    m_contractorSettingsDS.Tables["BackupRestore"].AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Shared Validated handler: name and date are skipped, the other wired boxes fall through,
        /// and only source and target are checked. An invalid directory is reported and then
        /// replaced by the value last stored in the header row, not by the text typed before.
        /// </summary>
        private void text_Validated(object sender, EventArgs e)
        {
            if (sender != textName && sender != textDate)
            {
                if (sender == textSource)
                {
                    if (!CoreLib.CheckDirectory(textSource.Text))
                    {
                        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgInvalidSource", "Invalid source path!"),
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        GetSettings(1);
                    }
                }
                else if (sender == textTarget)
                {
                    if (!CoreLib.CheckDirectory(textTarget.Text))
                    {
                        VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgInvalidTarget", "Invalid target path!"),
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        GetSettings(2);
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the binding source and the context menu created with
            // it, so both are disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: menus and toolbar buttons share the same Click handlers. Header fields
        /// are docked top in the left panel with the grid on the right. The user, password,
        /// security and key controls are hidden, and the designer texts are later replaced by
        /// InitializeResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuMainFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainFileNewSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainFileOpenSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainFileSaveSet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuMainFileProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuMainFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainEditAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainEditAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainEditAddOther = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuMainEditEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainEditRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainToolsBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainToolsRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolButtonNewSet = new System.Windows.Forms.ToolStripButton();
            this.toolButtonOpenSet = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSaveSet = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonProperties = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonAddFolder = new System.Windows.Forms.ToolStripButton();
            this.toolButtonAddFile = new System.Windows.Forms.ToolStripButton();
            this.toolButtonAddOther = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonEdit = new System.Windows.Forms.ToolStripButton();
            this.toolButtonRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonBackup = new System.Windows.Forms.ToolStripButton();
            this.toolButtonRestore = new System.Windows.Forms.ToolStripButton();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.menuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuContextEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuContextDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.textTotalSize = new System.Windows.Forms.TextBox();
            this.labelTotalSize = new System.Windows.Forms.Label();
            this.comboSecurity = new TORLATIX.Core.UI.AdvancedCombo();
            this.labelSecurity = new System.Windows.Forms.Label();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textUser = new System.Windows.Forms.TextBox();
            this.labelUser = new System.Windows.Forms.Label();
            this.textTarget = new System.Windows.Forms.TextBox();
            this.labelTarget = new System.Windows.Forms.Label();
            this.textSource = new System.Windows.Forms.TextBox();
            this.labelSource = new System.Windows.Forms.Label();
            this.textRestoreDate = new System.Windows.Forms.TextBox();
            this.labelRestoreDate = new System.Windows.Forms.Label();
            this.textBackupDate = new System.Windows.Forms.TextBox();
            this.labelBackupDate = new System.Windows.Forms.Label();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textDate = new System.Windows.Forms.TextBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.textName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textPrimary = new System.Windows.Forms.TextBox();
            this.labelPrimary = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.IL_PK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IL_BackupRestore_FK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IL_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IL_FilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IL_Extensions = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IL_XMLSections = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IL_Target = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IL_Exclude = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IL_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IL_Size = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IL_Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.menuContext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMainFile,
            this.menuMainEdit,
            this.menuMainView,
            this.menuMainTools,
            this.menuMainHelp});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(1304, 24);
            this.menuMain.TabIndex = 0;
            // 
            // menuMainFile
            // 
            this.menuMainFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMainFileNewSet,
            this.menuMainFileOpenSet,
            this.menuMainFileSaveSet,
            this.toolStripSeparator2,
            this.menuMainFileProperties,
            this.toolStripSeparator3,
            this.menuMainFileExit});
            this.menuMainFile.Name = "menuMainFile";
            this.menuMainFile.Size = new System.Drawing.Size(37, 20);
            this.menuMainFile.Text = "File";
            // 
            // menuMainFileNewSet
            // 
            this.menuMainFileNewSet.Name = "menuMainFileNewSet";
            this.menuMainFileNewSet.Size = new System.Drawing.Size(142, 22);
            this.menuMainFileNewSet.Text = "New Set...";
            this.menuMainFileNewSet.Click += new System.EventHandler(this.menuMainFileNewSet_Click);
            // 
            // menuMainFileOpenSet
            // 
            this.menuMainFileOpenSet.Name = "menuMainFileOpenSet";
            this.menuMainFileOpenSet.Size = new System.Drawing.Size(142, 22);
            this.menuMainFileOpenSet.Text = "Open Set...";
            this.menuMainFileOpenSet.Click += new System.EventHandler(this.menuMainFileOpenSet_Click);
            // 
            // menuMainFileSaveSet
            // 
            this.menuMainFileSaveSet.Name = "menuMainFileSaveSet";
            this.menuMainFileSaveSet.Size = new System.Drawing.Size(142, 22);
            this.menuMainFileSaveSet.Text = "Save Set As...";
            this.menuMainFileSaveSet.Click += new System.EventHandler(this.menuMainFileSaveSet_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(139, 6);
            // 
            // menuMainFileProperties
            // 
            this.menuMainFileProperties.Name = "menuMainFileProperties";
            this.menuMainFileProperties.Size = new System.Drawing.Size(142, 22);
            this.menuMainFileProperties.Text = "Properties...";
            this.menuMainFileProperties.Click += new System.EventHandler(this.menuMainFileProperties_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(139, 6);
            // 
            // menuMainFileExit
            // 
            this.menuMainFileExit.Name = "menuMainFileExit";
            this.menuMainFileExit.Size = new System.Drawing.Size(142, 22);
            this.menuMainFileExit.Text = "Exit";
            this.menuMainFileExit.Click += new System.EventHandler(this.menuMainFileExit_Click);
            // 
            // menuMainEdit
            // 
            this.menuMainEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMainEditAddFolder,
            this.menuMainEditAddFile,
            this.menuMainEditAddOther,
            this.toolStripSeparator1,
            this.menuMainEditEdit,
            this.menuMainEditRemove});
            this.menuMainEdit.Name = "menuMainEdit";
            this.menuMainEdit.Size = new System.Drawing.Size(39, 20);
            this.menuMainEdit.Text = "Edit";
            // 
            // menuMainEditAddFolder
            // 
            this.menuMainEditAddFolder.Name = "menuMainEditAddFolder";
            this.menuMainEditAddFolder.Size = new System.Drawing.Size(141, 22);
            this.menuMainEditAddFolder.Text = "Add Folder...";
            this.menuMainEditAddFolder.Click += new System.EventHandler(this.menuMainEditAddFolder_Click);
            // 
            // menuMainEditAddFile
            // 
            this.menuMainEditAddFile.Name = "menuMainEditAddFile";
            this.menuMainEditAddFile.Size = new System.Drawing.Size(141, 22);
            this.menuMainEditAddFile.Text = "Add File...";
            this.menuMainEditAddFile.Click += new System.EventHandler(this.menuMainEditAddFile_Click);
            // 
            // menuMainEditAddOther
            // 
            this.menuMainEditAddOther.Name = "menuMainEditAddOther";
            this.menuMainEditAddOther.Size = new System.Drawing.Size(141, 22);
            this.menuMainEditAddOther.Text = "Add Other....";
            this.menuMainEditAddOther.Click += new System.EventHandler(this.menuMainEditAddOther_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(138, 6);
            // 
            // menuMainEditEdit
            // 
            this.menuMainEditEdit.Name = "menuMainEditEdit";
            this.menuMainEditEdit.Size = new System.Drawing.Size(141, 22);
            this.menuMainEditEdit.Text = "Edit...";
            this.menuMainEditEdit.Click += new System.EventHandler(this.menuMainEditEdit_Click);
            // 
            // menuMainEditRemove
            // 
            this.menuMainEditRemove.Name = "menuMainEditRemove";
            this.menuMainEditRemove.Size = new System.Drawing.Size(141, 22);
            this.menuMainEditRemove.Text = "Remove";
            this.menuMainEditRemove.Click += new System.EventHandler(this.menuMainEditRemove_Click);
            // 
            // menuMainView
            // 
            this.menuMainView.Name = "menuMainView";
            this.menuMainView.Size = new System.Drawing.Size(44, 20);
            this.menuMainView.Text = "View";
            // 
            // menuMainTools
            // 
            this.menuMainTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMainToolsBackup,
            this.menuMainToolsRestore});
            this.menuMainTools.Name = "menuMainTools";
            this.menuMainTools.Size = new System.Drawing.Size(46, 20);
            this.menuMainTools.Text = "Tools";
            // 
            // menuMainToolsBackup
            // 
            this.menuMainToolsBackup.Name = "menuMainToolsBackup";
            this.menuMainToolsBackup.Size = new System.Drawing.Size(113, 22);
            this.menuMainToolsBackup.Text = "Backup";
            this.menuMainToolsBackup.Click += new System.EventHandler(this.menuMainToolsBackup_Click);
            // 
            // menuMainToolsRestore
            // 
            this.menuMainToolsRestore.Name = "menuMainToolsRestore";
            this.menuMainToolsRestore.Size = new System.Drawing.Size(113, 22);
            this.menuMainToolsRestore.Text = "Restore";
            this.menuMainToolsRestore.Click += new System.EventHandler(this.menuMainToolsRestore_Click);
            // 
            // menuMainHelp
            // 
            this.menuMainHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMainHelpAbout});
            this.menuMainHelp.Name = "menuMainHelp";
            this.menuMainHelp.Size = new System.Drawing.Size(44, 20);
            this.menuMainHelp.Text = "Help";
            // 
            // menuMainHelpAbout
            // 
            this.menuMainHelpAbout.Name = "menuMainHelpAbout";
            this.menuMainHelpAbout.Size = new System.Drawing.Size(116, 22);
            this.menuMainHelpAbout.Text = "About...";
            this.menuMainHelpAbout.Click += new System.EventHandler(this.menuMainHelpAbout_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonNewSet,
            this.toolButtonOpenSet,
            this.toolButtonSaveSet,
            this.toolStripSeparator4,
            this.toolButtonProperties,
            this.toolStripSeparator5,
            this.toolButtonExit,
            this.toolStripSeparator6,
            this.toolStripLabel1,
            this.toolStripLabel2,
            this.toolStripSeparator7,
            this.toolButtonAddFolder,
            this.toolButtonAddFile,
            this.toolButtonAddOther,
            this.toolStripSeparator8,
            this.toolButtonEdit,
            this.toolButtonRemove,
            this.toolStripSeparator9,
            this.toolStripLabel3,
            this.toolStripSeparator10,
            this.toolButtonBackup,
            this.toolButtonRestore});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(1304, 39);
            this.toolStripMain.TabIndex = 1;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // toolButtonNewSet
            // 
            this.toolButtonNewSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonNewSet.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.package_new;
            this.toolButtonNewSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonNewSet.Name = "toolButtonNewSet";
            this.toolButtonNewSet.Size = new System.Drawing.Size(36, 36);
            this.toolButtonNewSet.Text = "New Set...";
            this.toolButtonNewSet.Click += new System.EventHandler(this.menuMainFileNewSet_Click);
            // 
            // toolButtonOpenSet
            // 
            this.toolButtonOpenSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonOpenSet.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.package_add;
            this.toolButtonOpenSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonOpenSet.Name = "toolButtonOpenSet";
            this.toolButtonOpenSet.Size = new System.Drawing.Size(36, 36);
            this.toolButtonOpenSet.Text = "Open Set...";
            this.toolButtonOpenSet.Click += new System.EventHandler(this.menuMainFileOpenSet_Click);
            // 
            // toolButtonSaveSet
            // 
            this.toolButtonSaveSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonSaveSet.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Save_As_32_h_p;
            this.toolButtonSaveSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSaveSet.Name = "toolButtonSaveSet";
            this.toolButtonSaveSet.Size = new System.Drawing.Size(36, 36);
            this.toolButtonSaveSet.Text = "Save Set...";
            this.toolButtonSaveSet.Click += new System.EventHandler(this.menuMainFileSaveSet_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // toolButtonProperties
            // 
            this.toolButtonProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonProperties.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.preferences;
            this.toolButtonProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonProperties.Name = "toolButtonProperties";
            this.toolButtonProperties.Size = new System.Drawing.Size(36, 36);
            this.toolButtonProperties.Text = "Properties...";
            this.toolButtonProperties.Click += new System.EventHandler(this.menuMainFileProperties_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 39);
            // 
            // toolButtonExit
            // 
            this.toolButtonExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonExit.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.Exit_Door_Red_2_32_h_p;
            this.toolButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonExit.Name = "toolButtonExit";
            this.toolButtonExit.Size = new System.Drawing.Size(36, 36);
            this.toolButtonExit.Text = "Exit Program";
            this.toolButtonExit.Click += new System.EventHandler(this.menuMainFileExit_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(0, 36);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(154, 36);
            this.toolStripLabel2.Text = "                                                 ";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 39);
            // 
            // toolButtonAddFolder
            // 
            this.toolButtonAddFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonAddFolder.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.folder_add;
            this.toolButtonAddFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonAddFolder.Name = "toolButtonAddFolder";
            this.toolButtonAddFolder.Size = new System.Drawing.Size(36, 36);
            this.toolButtonAddFolder.Text = "Add Folder...";
            this.toolButtonAddFolder.Click += new System.EventHandler(this.menuMainEditAddFolder_Click);
            // 
            // toolButtonAddFile
            // 
            this.toolButtonAddFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonAddFile.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.document_add;
            this.toolButtonAddFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonAddFile.Name = "toolButtonAddFile";
            this.toolButtonAddFile.Size = new System.Drawing.Size(36, 36);
            this.toolButtonAddFile.Text = "Add File...";
            this.toolButtonAddFile.Click += new System.EventHandler(this.menuMainEditAddFile_Click);
            // 
            // toolButtonAddOther
            // 
            this.toolButtonAddOther.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonAddOther.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_43_Spare1;
            this.toolButtonAddOther.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonAddOther.Name = "toolButtonAddOther";
            this.toolButtonAddOther.Size = new System.Drawing.Size(36, 36);
            this.toolButtonAddOther.Text = "Add Other...";
            this.toolButtonAddOther.Click += new System.EventHandler(this.menuMainEditAddOther_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 39);
            // 
            // toolButtonEdit
            // 
            this.toolButtonEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonEdit.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.pen_blue;
            this.toolButtonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonEdit.Name = "toolButtonEdit";
            this.toolButtonEdit.Size = new System.Drawing.Size(36, 36);
            this.toolButtonEdit.Text = "Edit Item...";
            this.toolButtonEdit.Click += new System.EventHandler(this.menuMainEditEdit_Click);
            // 
            // toolButtonRemove
            // 
            this.toolButtonRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonRemove.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.icon_1_Papierkorb;
            this.toolButtonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonRemove.Name = "toolButtonRemove";
            this.toolButtonRemove.Size = new System.Drawing.Size(36, 36);
            this.toolButtonRemove.Text = "Remove Item";
            this.toolButtonRemove.Click += new System.EventHandler(this.menuMainEditRemove_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(154, 36);
            this.toolStripLabel3.Text = "                                                 ";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 39);
            // 
            // toolButtonBackup
            // 
            this.toolButtonBackup.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.box_into;
            this.toolButtonBackup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonBackup.Name = "toolButtonBackup";
            this.toolButtonBackup.Size = new System.Drawing.Size(82, 36);
            this.toolButtonBackup.Text = "Backup";
            this.toolButtonBackup.Click += new System.EventHandler(this.menuMainToolsBackup_Click);
            // 
            // toolButtonRestore
            // 
            this.toolButtonRestore.Image = global::TORLATIX.App.ValvaRia.VX.Properties.Resources.box_out;
            this.toolButtonRestore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonRestore.Name = "toolButtonRestore";
            this.toolButtonRestore.Size = new System.Drawing.Size(82, 36);
            this.toolButtonRestore.Text = "Restore";
            this.toolButtonRestore.Click += new System.EventHandler(this.menuMainToolsRestore_Click);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar});
            this.statusStripMain.Location = new System.Drawing.Point(0, 700);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(1304, 22);
            this.statusStripMain.TabIndex = 2;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(500, 16);
            this.toolStripProgressBar.Step = 1;
            this.toolStripProgressBar.Visible = false;
            // 
            // menuContext
            // 
            this.menuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuContextEdit,
            this.menuContextDelete});
            this.menuContext.Name = "menuContext";
            this.menuContext.Size = new System.Drawing.Size(108, 48);
            // 
            // menuContextEdit
            // 
            this.menuContextEdit.Name = "menuContextEdit";
            this.menuContextEdit.Size = new System.Drawing.Size(107, 22);
            this.menuContextEdit.Text = "Edit...";
            // 
            // menuContextDelete
            // 
            this.menuContextDelete.Name = "menuContextDelete";
            this.menuContextDelete.Size = new System.Drawing.Size(107, 22);
            this.menuContextDelete.Text = "Delete";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 63);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.textTotalSize);
            this.splitContainer1.Panel1.Controls.Add(this.labelTotalSize);
            this.splitContainer1.Panel1.Controls.Add(this.comboSecurity);
            this.splitContainer1.Panel1.Controls.Add(this.labelSecurity);
            this.splitContainer1.Panel1.Controls.Add(this.textPassword);
            this.splitContainer1.Panel1.Controls.Add(this.labelPassword);
            this.splitContainer1.Panel1.Controls.Add(this.textUser);
            this.splitContainer1.Panel1.Controls.Add(this.labelUser);
            this.splitContainer1.Panel1.Controls.Add(this.textTarget);
            this.splitContainer1.Panel1.Controls.Add(this.labelTarget);
            this.splitContainer1.Panel1.Controls.Add(this.textSource);
            this.splitContainer1.Panel1.Controls.Add(this.labelSource);
            this.splitContainer1.Panel1.Controls.Add(this.textRestoreDate);
            this.splitContainer1.Panel1.Controls.Add(this.labelRestoreDate);
            this.splitContainer1.Panel1.Controls.Add(this.textBackupDate);
            this.splitContainer1.Panel1.Controls.Add(this.labelBackupDate);
            this.splitContainer1.Panel1.Controls.Add(this.textDescription);
            this.splitContainer1.Panel1.Controls.Add(this.labelDescription);
            this.splitContainer1.Panel1.Controls.Add(this.textDate);
            this.splitContainer1.Panel1.Controls.Add(this.labelDate);
            this.splitContainer1.Panel1.Controls.Add(this.textName);
            this.splitContainer1.Panel1.Controls.Add(this.labelName);
            this.splitContainer1.Panel1.Controls.Add(this.textPrimary);
            this.splitContainer1.Panel1.Controls.Add(this.labelPrimary);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView);
            this.splitContainer1.Size = new System.Drawing.Size(1304, 637);
            this.splitContainer1.SplitterDistance = 282;
            this.splitContainer1.TabIndex = 3;
            // 
            // textTotalSize
            // 
            this.textTotalSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.textTotalSize.Enabled = false;
            this.textTotalSize.Location = new System.Drawing.Point(0, 593);
            this.textTotalSize.Name = "textTotalSize";
            this.textTotalSize.Size = new System.Drawing.Size(282, 20);
            this.textTotalSize.TabIndex = 23;
            // 
            // labelTotalSize
            // 
            this.labelTotalSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTotalSize.Location = new System.Drawing.Point(0, 569);
            this.labelTotalSize.Name = "labelTotalSize";
            this.labelTotalSize.Size = new System.Drawing.Size(282, 24);
            this.labelTotalSize.TabIndex = 22;
            this.labelTotalSize.Text = "Total Size:";
            this.labelTotalSize.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // comboSecurity
            // 
            this.comboSecurity.DisplayMember = "Display";
            this.comboSecurity.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboSecurity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboSecurity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSecurity.FormattingEnabled = true;
            this.comboSecurity.ImageList = null;
            this.comboSecurity.Location = new System.Drawing.Point(0, 548);
            this.comboSecurity.Name = "comboSecurity";
            this.comboSecurity.SelectedDisplay = "";
            this.comboSecurity.Size = new System.Drawing.Size(282, 21);
            this.comboSecurity.TabIndex = 19;
            this.comboSecurity.TextSyncInProgress = false;
            this.comboSecurity.ValueMember = "Value";
            this.comboSecurity.Visible = false;
            // 
            // labelSecurity
            // 
            this.labelSecurity.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSecurity.Location = new System.Drawing.Point(0, 524);
            this.labelSecurity.Name = "labelSecurity";
            this.labelSecurity.Size = new System.Drawing.Size(282, 24);
            this.labelSecurity.TabIndex = 18;
            this.labelSecurity.Text = "Security:";
            this.labelSecurity.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelSecurity.Visible = false;
            // 
            // textPassword
            // 
            this.textPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.textPassword.Location = new System.Drawing.Point(0, 504);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(282, 20);
            this.textPassword.TabIndex = 17;
            this.textPassword.Visible = false;
            // 
            // labelPassword
            // 
            this.labelPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelPassword.Location = new System.Drawing.Point(0, 480);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(282, 24);
            this.labelPassword.TabIndex = 16;
            this.labelPassword.Text = "Password:";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelPassword.Visible = false;
            // 
            // textUser
            // 
            this.textUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.textUser.Location = new System.Drawing.Point(0, 460);
            this.textUser.Name = "textUser";
            this.textUser.Size = new System.Drawing.Size(282, 20);
            this.textUser.TabIndex = 15;
            this.textUser.Visible = false;
            // 
            // labelUser
            // 
            this.labelUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelUser.Location = new System.Drawing.Point(0, 436);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(282, 24);
            this.labelUser.TabIndex = 14;
            this.labelUser.Text = "User:";
            this.labelUser.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelUser.Visible = false;
            // 
            // textTarget
            // 
            this.textTarget.Dock = System.Windows.Forms.DockStyle.Top;
            this.textTarget.Location = new System.Drawing.Point(0, 416);
            this.textTarget.Name = "textTarget";
            this.textTarget.Size = new System.Drawing.Size(282, 20);
            this.textTarget.TabIndex = 13;
            this.textTarget.Validated += new System.EventHandler(this.text_Validated);
            // 
            // labelTarget
            // 
            this.labelTarget.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTarget.Location = new System.Drawing.Point(0, 392);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(282, 24);
            this.labelTarget.TabIndex = 12;
            this.labelTarget.Text = "Target:";
            this.labelTarget.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textSource
            // 
            this.textSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.textSource.Location = new System.Drawing.Point(0, 372);
            this.textSource.Name = "textSource";
            this.textSource.Size = new System.Drawing.Size(282, 20);
            this.textSource.TabIndex = 11;
            this.textSource.Validated += new System.EventHandler(this.text_Validated);
            // 
            // labelSource
            // 
            this.labelSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSource.Location = new System.Drawing.Point(0, 348);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new System.Drawing.Size(282, 24);
            this.labelSource.TabIndex = 10;
            this.labelSource.Text = "Source:";
            this.labelSource.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textRestoreDate
            // 
            this.textRestoreDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.textRestoreDate.Enabled = false;
            this.textRestoreDate.Location = new System.Drawing.Point(0, 328);
            this.textRestoreDate.Name = "textRestoreDate";
            this.textRestoreDate.Size = new System.Drawing.Size(282, 20);
            this.textRestoreDate.TabIndex = 9;
            this.textRestoreDate.Validated += new System.EventHandler(this.text_Validated);
            // 
            // labelRestoreDate
            // 
            this.labelRestoreDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelRestoreDate.Location = new System.Drawing.Point(0, 304);
            this.labelRestoreDate.Name = "labelRestoreDate";
            this.labelRestoreDate.Size = new System.Drawing.Size(282, 24);
            this.labelRestoreDate.TabIndex = 8;
            this.labelRestoreDate.Text = "Last Restore:";
            this.labelRestoreDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBackupDate
            // 
            this.textBackupDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBackupDate.Enabled = false;
            this.textBackupDate.Location = new System.Drawing.Point(0, 284);
            this.textBackupDate.Name = "textBackupDate";
            this.textBackupDate.Size = new System.Drawing.Size(282, 20);
            this.textBackupDate.TabIndex = 7;
            this.textBackupDate.Validated += new System.EventHandler(this.text_Validated);
            // 
            // labelBackupDate
            // 
            this.labelBackupDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelBackupDate.Location = new System.Drawing.Point(0, 260);
            this.labelBackupDate.Name = "labelBackupDate";
            this.labelBackupDate.Size = new System.Drawing.Size(282, 24);
            this.labelBackupDate.TabIndex = 6;
            this.labelBackupDate.Text = "Last Backup:";
            this.labelBackupDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textDescription
            // 
            this.textDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.textDescription.Location = new System.Drawing.Point(0, 156);
            this.textDescription.Multiline = true;
            this.textDescription.Name = "textDescription";
            this.textDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textDescription.Size = new System.Drawing.Size(282, 104);
            this.textDescription.TabIndex = 5;
            this.textDescription.Validated += new System.EventHandler(this.text_Validated);
            // 
            // labelDescription
            // 
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDescription.Location = new System.Drawing.Point(0, 132);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(282, 24);
            this.labelDescription.TabIndex = 4;
            this.labelDescription.Text = "Description:";
            this.labelDescription.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textDate
            // 
            this.textDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.textDate.Enabled = false;
            this.textDate.Location = new System.Drawing.Point(0, 112);
            this.textDate.Name = "textDate";
            this.textDate.Size = new System.Drawing.Size(282, 20);
            this.textDate.TabIndex = 3;
            this.textDate.Validated += new System.EventHandler(this.text_Validated);
            // 
            // labelDate
            // 
            this.labelDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDate.Location = new System.Drawing.Point(0, 88);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(282, 24);
            this.labelDate.TabIndex = 2;
            this.labelDate.Text = "Date:";
            this.labelDate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textName
            // 
            this.textName.Dock = System.Windows.Forms.DockStyle.Top;
            this.textName.Enabled = false;
            this.textName.Location = new System.Drawing.Point(0, 68);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(282, 20);
            this.textName.TabIndex = 1;
            this.textName.Validated += new System.EventHandler(this.text_Validated);
            // 
            // labelName
            // 
            this.labelName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelName.Location = new System.Drawing.Point(0, 44);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(282, 24);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textPrimary
            // 
            this.textPrimary.Dock = System.Windows.Forms.DockStyle.Top;
            this.textPrimary.Enabled = false;
            this.textPrimary.Location = new System.Drawing.Point(0, 24);
            this.textPrimary.Name = "textPrimary";
            this.textPrimary.Size = new System.Drawing.Size(282, 20);
            this.textPrimary.TabIndex = 21;
            this.textPrimary.Visible = false;
            this.textPrimary.Validated += new System.EventHandler(this.text_Validated);
            // 
            // labelPrimary
            // 
            this.labelPrimary.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelPrimary.Location = new System.Drawing.Point(0, 0);
            this.labelPrimary.Name = "labelPrimary";
            this.labelPrimary.Size = new System.Drawing.Size(282, 24);
            this.labelPrimary.TabIndex = 20;
            this.labelPrimary.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IL_PK,
            this.IL_BackupRestore_FK,
            this.IL_Type,
            this.IL_FilePath,
            this.IL_Extensions,
            this.IL_XMLSections,
            this.IL_Target,
            this.IL_Exclude,
            this.IL_Status,
            this.IL_Size,
            this.IL_Count});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(1018, 637);
            this.dataGridView.TabIndex = 2;
            this.dataGridView.DoubleClick += new System.EventHandler(this.dataGridView_DoubleClick);
            // 
            // IL_PK
            // 
            this.IL_PK.DataPropertyName = "IL_PK";
            this.IL_PK.HeaderText = "PK";
            this.IL_PK.Name = "IL_PK";
            this.IL_PK.ReadOnly = true;
            this.IL_PK.Visible = false;
            // 
            // IL_BackupRestore_FK
            // 
            this.IL_BackupRestore_FK.DataPropertyName = "IL_BackupRestore_FK";
            this.IL_BackupRestore_FK.HeaderText = "FK";
            this.IL_BackupRestore_FK.Name = "IL_BackupRestore_FK";
            this.IL_BackupRestore_FK.ReadOnly = true;
            this.IL_BackupRestore_FK.Visible = false;
            // 
            // IL_Type
            // 
            this.IL_Type.DataPropertyName = "IL_Type";
            this.IL_Type.HeaderText = "Type";
            this.IL_Type.Name = "IL_Type";
            this.IL_Type.ReadOnly = true;
            this.IL_Type.Width = 120;
            // 
            // IL_FilePath
            // 
            this.IL_FilePath.DataPropertyName = "IL_FilePath";
            this.IL_FilePath.HeaderText = "Folder or File";
            this.IL_FilePath.Name = "IL_FilePath";
            this.IL_FilePath.ReadOnly = true;
            this.IL_FilePath.Width = 500;
            // 
            // IL_Extensions
            // 
            this.IL_Extensions.DataPropertyName = "IL_Extensions";
            this.IL_Extensions.HeaderText = "Extensions";
            this.IL_Extensions.Name = "IL_Extensions";
            this.IL_Extensions.ReadOnly = true;
            this.IL_Extensions.Visible = false;
            // 
            // IL_XMLSections
            // 
            this.IL_XMLSections.DataPropertyName = "IL_XMLSections";
            this.IL_XMLSections.HeaderText = "XML-Sections";
            this.IL_XMLSections.Name = "IL_XMLSections";
            this.IL_XMLSections.ReadOnly = true;
            this.IL_XMLSections.Visible = false;
            // 
            // IL_Target
            // 
            this.IL_Target.DataPropertyName = "IL_Target";
            this.IL_Target.HeaderText = "Target";
            this.IL_Target.Name = "IL_Target";
            this.IL_Target.ReadOnly = true;
            this.IL_Target.Visible = false;
            // 
            // IL_Exclude
            // 
            this.IL_Exclude.DataPropertyName = "IL_Exclude";
            this.IL_Exclude.HeaderText = "Exclude?";
            this.IL_Exclude.Name = "IL_Exclude";
            this.IL_Exclude.ReadOnly = true;
            // 
            // IL_Status
            // 
            this.IL_Status.DataPropertyName = "IL_Status";
            this.IL_Status.HeaderText = "Status";
            this.IL_Status.Name = "IL_Status";
            this.IL_Status.ReadOnly = true;
            // 
            // IL_Size
            // 
            this.IL_Size.DataPropertyName = "IL_Size";
            this.IL_Size.HeaderText = "Size";
            this.IL_Size.Name = "IL_Size";
            this.IL_Size.ReadOnly = true;
            // 
            // IL_Count
            // 
            this.IL_Count.DataPropertyName = "IL_Count";
            this.IL_Count.HeaderText = "Count";
            this.IL_Count.Name = "IL_Count";
            this.IL_Count.ReadOnly = true;
            this.IL_Count.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "IL_PK";
            this.dataGridViewTextBoxColumn1.HeaderText = "PK";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "IL_BackupRestore_FK";
            this.dataGridViewTextBoxColumn2.HeaderText = "FK";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "IL_Type";
            this.dataGridViewTextBoxColumn3.HeaderText = "Type";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 150;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "IL_FilePath";
            this.dataGridViewTextBoxColumn4.HeaderText = "Folder or File";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 500;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "IL_Extensions";
            this.dataGridViewTextBoxColumn5.HeaderText = "Extensions";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "IL_XMLSections";
            this.dataGridViewTextBoxColumn6.HeaderText = "XML-Sections";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Visible = false;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "IL_Status";
            this.dataGridViewTextBoxColumn7.HeaderText = "Status";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Visible = false;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "IL_Size";
            this.dataGridViewTextBoxColumn8.HeaderText = "Size";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 150;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "IL_Size";
            this.dataGridViewTextBoxColumn9.HeaderText = "Size";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "IL_Count";
            this.dataGridViewTextBoxColumn10.HeaderText = "Count";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Visible = false;
            // 
            // NewContractorSettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1304, 722);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "NewContractorSettingsEditor";
            this.Text = "ContractorSettingsEditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewBackupRestore_FormClosing);
            this.Shown += new System.EventHandler(this.NewBackupRestore_Shown);
            this.Resize += new System.EventHandler(this.NewBackupRestore_Resize);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.menuContext.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Owns the binding source and context menu, which are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuMainFile;
        private System.Windows.Forms.ToolStripMenuItem menuMainFileNewSet;
        private System.Windows.Forms.ToolStripMenuItem menuMainEdit;
        private System.Windows.Forms.ToolStripMenuItem menuMainView;
        private System.Windows.Forms.ToolStripMenuItem menuMainTools;
        private System.Windows.Forms.ToolStripMenuItem menuMainHelp;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton toolButtonNewSet;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripMenuItem menuMainFileSaveSet;
        private System.Windows.Forms.ToolStripMenuItem menuMainEditAddFolder;
        private System.Windows.Forms.ToolStripMenuItem menuMainFileOpenSet;
        /// <summary>
        /// Shared by Open Set and Add File; each handler reassigns the properties it needs.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        /// <summary>
        /// Shared by New Set and Save Set As.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuMainFileProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuMainFileExit;
        /// <summary>
        /// Sits between the ItemList table and the grid; Remove acts through it.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.ContextMenuStrip menuContext;
        private System.Windows.Forms.ToolStripMenuItem menuContextEdit;
        private System.Windows.Forms.ToolStripMenuItem menuContextDelete;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Read-only to the user with full-row selection; Edit uses CurrentRow and
        /// TotalSizeAndCount walks its rows.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.TextBox textUser;
        private System.Windows.Forms.Label labelUser;
        /// <summary>
        /// Checked on Validated; an invalid path is reset with GetSettings(2).
        /// </summary>
        private System.Windows.Forms.TextBox textTarget;
        private System.Windows.Forms.Label labelTarget;
        /// <summary>
        /// Checked on Validated; an invalid path is reset with GetSettings(1).
        /// </summary>
        private System.Windows.Forms.TextBox textSource;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.TextBox textRestoreDate;
        private System.Windows.Forms.Label labelRestoreDate;
        /// <summary>
        /// Disabled and empty for new sets, so SetSettings skips the stored date.
        /// </summary>
        private System.Windows.Forms.TextBox textBackupDate;
        private System.Windows.Forms.Label labelBackupDate;
        private System.Windows.Forms.TextBox textDescription;
        private System.Windows.Forms.Label labelDescription;
        /// <summary>
        /// Disabled; it holds the creation time set when a new set is made or loaded.
        /// </summary>
        private System.Windows.Forms.TextBox textDate;
        private System.Windows.Forms.Label labelDate;
        /// <summary>
        /// Disabled; it always follows the file name of the set.
        /// </summary>
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelSecurity;
        /// <summary>
        /// Hidden and masked; SetSettings stores its text as BAK_Password.
        /// </summary>
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Label labelPassword;
        /// <summary>
        /// Hidden; its selected value, 0 to 2, is stored as BAK_Security.
        /// </summary>
        private TORLATIX.Core.UI.AdvancedCombo comboSecurity;
        /// <summary>
        /// Hidden; it holds the header key as text and is parsed back into m_settingsPK by
        /// SetSettings.
        /// </summary>
        private System.Windows.Forms.TextBox textPrimary;
        private System.Windows.Forms.Label labelPrimary;
        private System.Windows.Forms.ToolStripMenuItem menuMainEditAddFile;
        private System.Windows.Forms.ToolStripMenuItem menuMainEditAddOther;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuMainEditEdit;
        private System.Windows.Forms.ToolStripMenuItem menuMainEditRemove;
        private System.Windows.Forms.ToolStripMenuItem menuMainHelpAbout;
        private System.Windows.Forms.ToolStripButton toolButtonOpenSet;
        private System.Windows.Forms.ToolStripButton toolButtonSaveSet;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolButtonProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolButtonExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolButtonAddFolder;
        private System.Windows.Forms.ToolStripButton toolButtonAddFile;
        private System.Windows.Forms.ToolStripButton toolButtonAddOther;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolButtonEdit;
        private System.Windows.Forms.ToolStripButton toolButtonRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripMenuItem menuMainToolsBackup;
        private System.Windows.Forms.ToolStripMenuItem menuMainToolsRestore;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton toolButtonBackup;
        private System.Windows.Forms.ToolStripButton toolButtonRestore;
        /// <summary>
        /// The new-folder button is turned off, so only existing folders can be chosen.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        /// <summary>
        /// Disabled; only TotalSizeAndCount and GetSettings write it.
        /// </summary>
        private System.Windows.Forms.TextBox textTotalSize;
        private System.Windows.Forms.Label labelTotalSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.DataGridViewTextBoxColumn IL_PK;
        private System.Windows.Forms.DataGridViewTextBoxColumn IL_BackupRestore_FK;
        private System.Windows.Forms.DataGridViewTextBoxColumn IL_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn IL_FilePath;
        /// <summary>
        /// Hidden, but Edit still reads and writes this cell by name, so the column must stay in
        /// the grid.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn IL_Extensions;
        private System.Windows.Forms.DataGridViewTextBoxColumn IL_XMLSections;
        private System.Windows.Forms.DataGridViewTextBoxColumn IL_Target;
        /// <summary>
        /// Read by TotalSizeAndCount to skip excluded rows from both totals.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn IL_Exclude;
        private System.Windows.Forms.DataGridViewTextBoxColumn IL_Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn IL_Size;
        /// <summary>
        /// Hidden, but TotalSizeAndCount and Edit read it by name, so removing the column would
        /// break both.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn IL_Count;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
    }
}
