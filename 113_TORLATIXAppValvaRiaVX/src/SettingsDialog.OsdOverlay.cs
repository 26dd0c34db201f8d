/*
 * Manages the on-screen overlay configurations in the settings dialog. It scans the OSD folder
 * under the configuration path for XML files whose Settings/Type matches the overlay marker and
 * lists them by their Settings/Name. It also lets the user create, copy, import and delete these
 * files. Choosing a file loads it into m_CurrentOSDOverlaySettingFile, and
 * FillUpOSDOverlaySettings then refills the grids, which are bound to copies of rows filtered by
 * Scope from the shared overlay DataTables. Any grid or combo box edit locks the file list and the
 * active-configuration selector until the changes are saved. SaveSettings writes every section of
 * the dialog and picks one of two overlay save paths, depending on whether that lock is on.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using TORLATIX.App.ValvaRia.VX.DIALOGS.Settings;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Helper;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.LOGIC;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class SettingsDialog : TORLATIX.Core.UI.DialogBase
    {
        /// <summary>
        /// Binds one object-data grid to the rows for a single Scope and sets its columns up for
        /// editing. The same method serves every object type, so it depends only on the objectType
        /// argument.
        /// </summary>
        private void FillupOverlayObjectdataGrid(UltraGrid objectdataGrid, string objectType)
        {
            // Select filters on Scope and sorts by Line. For example, objectType "NOD" yields the
            // rows with Scope = 'NOD' in Line order. CopyToDataTable builds a new table from those
            // rows, so the grid edits the copy and not m_DT_OSDOverlayObjectdata itself.
            // CopyToDataTable throws InvalidOperationException when no row matches.
            objectdataGrid.DataSource = m_DT_OSDOverlayObjectdata.Select(string.Format("Scope = '{0}'", objectType), "Line").CopyToDataTable();
            objectdataGrid.Refresh();
            objectdataGrid.DisplayLayout.Bands[0].Columns["Scope"].Hidden = true;
            // Scope is hidden, but new rows added in the grid get it pre-filled, so they stay tied
            // to this object type.
            objectdataGrid.DisplayLayout.Bands[0].Columns["Scope"].DefaultCellValue = objectType;
            objectdataGrid.DisplayLayout.Bands[0].Columns["ShowKey"].DefaultCellValue = false;
            // Line is the sort key and is shown read-only. Field is editable only through its cell
            // button.
            objectdataGrid.DisplayLayout.Bands[0].Columns["Line"].CellActivation = Activation.NoEdit;
            objectdataGrid.DisplayLayout.Bands[0].Columns["Field"].CellActivation = Activation.AllowEdit;
            // EditButton puts a button in each Field cell that raises ClickCellButton, which opens
            // the field picker in GridOSDOverlay_ClickCellButton.
            objectdataGrid.DisplayLayout.Bands[0].Columns["Field"].Style = ColumnStyle.EditButton;
            objectdataGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            objectdataGrid.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);

            //add events
            if (m_CurrentOSDOverlaySettingFile == null)
            {
                // The handlers are attached only while m_CurrentOSDOverlaySettingFile is null. A
                // call made with a file loaded leaves the subscriptions as they are, and every
                // call made with null adds one more subscription of each handler.
                objectdataGrid.ClickCellButton += GridOSDOverlay_ClickCellButton;
                objectdataGrid.KeyDown += GridOSDOverlay_KeyDown;
                objectdataGrid.BeforeCellUpdate += GridOSDOverlay_BeforeCellUpdate;
            }
        }

        /// <summary>
        /// Works like FillupOverlayObjectdataGrid for the project-bar grid, which has eight field
        /// columns and an alignment column instead of a single field.
        /// </summary>
        private void FillupOverlayProjectbarGrid(UltraGrid projectbarGrid, string objectType)
        {
            ValueList valItpl; 
            // The "VLAlign" value list is created only on the first call. Later calls reuse
            // ValueLists[0], so the items are not added twice.
            if (projectbarGrid.DisplayLayout.ValueLists.Count == 0)
            {
                valItpl = projectbarGrid.DisplayLayout.ValueLists.Add("VLAlign");
                // Value 0 is shown as "<--" and values 1 to 8 as "1 -->" up to "8 -->". The stored
                // cell value is the integer, not the text.
                valItpl.ValueListItems.Add(0, "<--");
                for (int i = 1; i <= 8; i++)
                {
                    valItpl.ValueListItems.Add(i, string.Format("{0} -->", i));
                }
            }
            else
            {
                valItpl = projectbarGrid.DisplayLayout.ValueLists[0];
            }


            projectbarGrid.DataSource = m_DT_OSDOverlayProjectbar.Select(string.Format("Scope = '{0}'", objectType), "Line").CopyToDataTable();
            projectbarGrid.Refresh();
            projectbarGrid.DisplayLayout.Bands[0].Columns["Scope"].Hidden = true;
            projectbarGrid.DisplayLayout.Bands[0].Columns["Scope"].DefaultCellValue = objectType;
            projectbarGrid.DisplayLayout.Bands[0].Columns["Line"].CellActivation = Activation.NoEdit;
            // Field1 to Field8 each get an edit button, matching the eight alignment values added
            // above.
            for (int i = 1; i <= 8; i++)
            {
                projectbarGrid.DisplayLayout.Bands[0].Columns[string.Format("Field{0}", i)].CellActivation = Activation.AllowEdit;
                projectbarGrid.DisplayLayout.Bands[0].Columns[string.Format("Field{0}", i)].Style = ColumnStyle.EditButton;
            }
            projectbarGrid.DisplayLayout.Bands[0].Columns["Align"].ValueList = valItpl;
            projectbarGrid.DisplayLayout.Bands[0].Columns["Align"].Style = ColumnStyle.DropDownList;
            // New rows start with alignment 0, the "<--" item.
            projectbarGrid.DisplayLayout.Bands[0].Columns["Align"].DefaultCellValue = 0;
            projectbarGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            projectbarGrid.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);

            //add events
            if (m_CurrentOSDOverlaySettingFile == null)
            {
                // Follows the same rule as the object-data grid: handlers are added only when no
                // configuration file is current.
                projectbarGrid.ClickCellButton += GridOSDOverlay_ClickCellButton;
                projectbarGrid.KeyDown += GridOSDOverlay_KeyDown;
                projectbarGrid.BeforeCellUpdate += GridOSDOverlay_BeforeCellUpdate;
            }
        }

        /// <summary>
        /// Has two modes. With no current file, it binds the three observation combo boxes to
        /// schema property names. With a file loaded, it selects the values stored in that file.
        /// </summary>
        private void SetObservationComboBoxFields()
        {
            if (m_CurrentOSDOverlaySettingFile == null)
            {
                // The section and lateral combo boxes both list the SECOBS properties, and the
                // node combo box lists NODOBS. Name serves as both the stored value and the
                // displayed text.
                this.cbSecObsField.DataSource = DataDescriptor.SchemaWCUSER.GetSchemaObject(typeof(SECOBS).Name).SchemaProperties;
                this.cbSecObsField.ValueMember = "Name";
                this.cbSecObsField.DisplayMember = "Name";
                this.cbLatObsField.DataSource = DataDescriptor.SchemaWCUSER.GetSchemaObject(typeof(SECOBS).Name).SchemaProperties;
                this.cbLatObsField.ValueMember = "Name";
                this.cbLatObsField.DisplayMember = "Name";
                this.cbNodObsField.DataSource = DataDescriptor.SchemaWCUSER.GetSchemaObject(typeof(NODOBS).Name).SchemaProperties;
                this.cbNodObsField.ValueMember = "Name";
                this.cbNodObsField.DisplayMember = "Name";
            }
            else
            {
                // TextChanged is detached while the stored values are applied. Otherwise each
                // programmatic change would call DisableListOverlaySettingFiles and lock the list
                // as if the user had edited it. The handler is reattached after the three
                // assignments.
                this.cbLatObsField.TextChanged -= ComboBoxObsField_SelectionChangeCommitted;
                this.cbSecObsField.TextChanged -= ComboBoxObsField_SelectionChangeCommitted;
                this.cbNodObsField.TextChanged -= ComboBoxObsField_SelectionChangeCommitted;
                // A missing "AdditionalObsField" key yields an empty string, which leaves no valid
                // selection in the combo box.
                this.cbSecObsField.SelectedValue = m_CurrentOSDOverlaySettingFile.GetValue<string>("ProjectbarSEC", "AdditionalObsField", string.Empty);
                this.cbLatObsField.SelectedValue = m_CurrentOSDOverlaySettingFile.GetValue<string>("ProjectbarLAT", "AdditionalObsField", string.Empty);
                this.cbNodObsField.SelectedValue = m_CurrentOSDOverlaySettingFile.GetValue<string>("ProjectbarNOD", "AdditionalObsField", string.Empty);
                this.cbLatObsField.TextChanged += ComboBoxObsField_SelectionChangeCommitted;
                this.cbSecObsField.TextChanged += ComboBoxObsField_SelectionChangeCommitted;
                this.cbNodObsField.TextChanged += ComboBoxObsField_SelectionChangeCommitted;
            }
        }

        /// <summary>
        /// Any cell edit in an overlay grid marks the configuration as changed.
        /// </summary>
        private void GridOSDOverlay_BeforeCellUpdate(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
        {
            DisableListOverlaySettingFiles();
        }

        private void ComboBoxObsField_SelectionChangeCommitted(object sender, EventArgs e)
        {
            DisableListOverlaySettingFiles();
        }

        /// <summary>
        /// Locks file switching while edits are unsaved. The Enabled check makes repeated calls
        /// harmless: only the first edit disables both selectors and shows the save/cancel panel.
        /// </summary>
        private void DisableListOverlaySettingFiles()
        {
            if (lstOSDOverlaySettingFiles.Enabled)
            {
                lstOSDOverlaySettingFiles.Enabled = false;
                setOSDOverlaySettings_ActiveConfig.Enabled = false;
                panelOSDOverlaySettingsSaveCancel.Visible = true;
            }
        }

        /// <summary>
        /// Reacts only when the selected value is a full path that is a key in
        /// m_OSDOverlaySettingFiles. The list is bound with ValueMember "Key", so SelectedValue is
        /// that path.
        /// </summary>
        private void lstOSDOverlaySettingFiles_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_OSDOverlaySettingFiles.ContainsKey(System.Convert.ToString(lstOSDOverlaySettingFiles.SelectedValue)))
            {
                var fileInfo = new System.IO.FileInfo((string)lstOSDOverlaySettingFiles.SelectedValue);
                // The paths are compared in upper-case invariant form. Selecting the file that is
                // already current, in any letter case, therefore does not reload it.
                if (m_CurrentOSDOverlaySettingFile == null
                    || fileInfo.FullName.ToUpperInvariant() != m_CurrentOSDOverlaySettingFile.ConfigFileName.ToUpperInvariant())
                {
                    if (m_CurrentOSDOverlaySettingFile != null)
                    {
                        m_CurrentOSDOverlaySettingFile = null;
                    }
                    // If the file parses (IsCorrect), it becomes current together with its display
                    // name. If it does not, the default configuration is loaded through
                    // LoadDefaultOsdHandler. FillUpOSDOverlaySettings runs after either branch.
                    var selectedCfgFile = new TORLATIX.ValvaRia.SimpleXmlConfig(fileInfo.FullName);
                    if (selectedCfgFile.IsCorrect)
                    {
                        m_CurrentOSDOverlaySettingName = m_OSDOverlaySettingFiles[(string)lstOSDOverlaySettingFiles.SelectedValue];
                        m_CurrentOSDOverlaySettingFile = selectedCfgFile;
                    }
                    else
                    {
                        DefaultOsdHelper.LoadDefaultConfig(LoadDefaultOsdHandler);
                    }

                    FillUpOSDOverlaySettings();
                }
            }
        }

        /// <summary>
        /// Makes the supplied default file current and points both the file list and the
        /// active-configuration selector at it. The dictionary lookup requires the default file's
        /// path to be listed already; otherwise the indexer throws KeyNotFoundException.
        /// </summary>
        private void LoadDefaultOsdHandler(TORLATIX.ValvaRia.SimpleXmlConfig defaultOsdFile)
        {
            m_CurrentOSDOverlaySettingName = m_OSDOverlaySettingFiles[defaultOsdFile.ConfigFileName];
            m_CurrentOSDOverlaySettingFile = defaultOsdFile;
            // Setting SelectedValue raises SelectedIndexChanged again. Because the current file
            // has just been set to this path, that handler skips reloading when the paths match,
            // ignoring case.
            lstOSDOverlaySettingFiles.SelectedValue = defaultOsdFile.ConfigFileName;
            // Both controls are bound to separate ToList copies that hold equal KeyValuePair
            // items, so IndexOf finds the matching entry by value.
            setOSDOverlaySettings_ActiveConfig.SelectedItem =
                setOSDOverlaySettings_ActiveConfig.Items[
                    setOSDOverlaySettings_ActiveConfig.Items.IndexOf(lstOSDOverlaySettingFiles.SelectedItem)];
            ProgressNotification.ProgressSimple(this, 0, "The default OSD configuration file was loaded: {0}",
                defaultOsdFile.ConfigFileName);
        }

        /// <summary>
        /// Rebuilds m_OSDOverlaySettingFiles from disk and rebinds both selectors. The OSD folder
        /// is created if it does not exist, so the listing never fails on a missing directory.
        /// </summary>
        private void ShowOSDOverlaySettingFiles()
        {
            m_OSDOverlaySettingFiles.Clear();
            string osdConfigPath = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "OSD");
            if (!System.IO.Directory.Exists(osdConfigPath))
            {
                System.IO.Directory.CreateDirectory(osdConfigPath);
            }

            System.IO.DirectoryInfo objDirinfo =
                new System.IO.DirectoryInfo(osdConfigPath);

            System.IO.FileInfo[] objFileInfo =
                objDirinfo.GetFiles("*.xml", SearchOption.TopDirectoryOnly);

            foreach (System.IO.FileInfo osdOverlaySettingsFile in objFileInfo)
            {
                // Files shorter than 10 bytes are reported as corrupt and skipped. Read-only
                // files, and files in a read-only directory, are also reported and skipped, so
                // they never appear in the list.
                if (osdOverlaySettingsFile.Length < 10)
                {
                    var message = Translation.Msg(CLASS_NAME, "ShowOSDOverlaySettingFiles_FileEmpty",
                        "Corrupt OSD configuration file found. File name '{0}' in '{1}'",
                        osdOverlaySettingsFile.Name, osdOverlaySettingsFile.Directory.FullName);
                    ProgressNotification.ProgressSimple(this, 0, message);
                }
                else if (osdOverlaySettingsFile.Attributes.HasFlag(FileAttributes.ReadOnly)
                    || osdOverlaySettingsFile.Directory.Attributes.HasFlag(FileAttributes.ReadOnly))
                {
                    var message = Translation.Msg(CLASS_NAME, "ShowOSDOverlaySettingFiles_FileReadOnly",
                        "Read-only OSD configuration file found. File name '{0}' in '{1}'",
                        osdOverlaySettingsFile.Name, osdOverlaySettingsFile.Directory.FullName);
                    ProgressNotification.ProgressSimple(this, 0, message);
                }
                else
                {
                    try
                    {
                        // This local shadows the field of the same name, so scanning does not
                        // change the dialog's current configuration.
                        TORLATIX.ValvaRia.SimpleXmlConfig m_CurrentOSDOverlaySettingFile = new TORLATIX.ValvaRia.SimpleXmlConfig(osdOverlaySettingsFile.FullName);

                        // The Type comparison ignores case. A missing key returns "#ERROR", which
                        // never matches, so unrelated XML files in the folder are ignored.
                        if (m_CurrentOSDOverlaySettingFile.GetValue<string>("Settings", "Type", "#ERROR").ToUpperInvariant() == "ValvaRia OSD Overlay Settings".ToUpperInvariant())
                        {
                            string currentSetting = m_CurrentOSDOverlaySettingFile.GetValue<string>("Settings", "Name", "#ERROR");
                            // A file is listed only if its Name is present and non-empty. The key
                            // is the full path and the value is the display name; paths from one
                            // directory are unique, so Add does not meet duplicates.
                            if (currentSetting != "#ERROR" && currentSetting != "")
                            {
                                m_OSDOverlaySettingFiles.Add(osdOverlaySettingsFile.FullName, currentSetting);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A file that throws while being read is reported, and the loop goes on
                        // with the next file.
                        TORLATIXGeneralException exception = ExceptionHandling.CreateException(CLASS_NAME, "ShowOSDOverlaySettingFiles", 0,
                            string.Format("Probably found a corrupt OSD configuration file ({0}). See inner exception.", osdOverlaySettingsFile.Name), ex);
                        ProgressNotification.ProgressException(this, exception);
                    }
                }
            }

            // ValueMember and DisplayMember are set before DataSource, so the binding picks up the
            // Key/Value members.
            lstOSDOverlaySettingFiles.ValueMember = "Key";
            lstOSDOverlaySettingFiles.DisplayMember = "Value";
            lstOSDOverlaySettingFiles.DataSource = m_OSDOverlaySettingFiles.ToList();

            // Delete needs at least two entries and Copy needs at least one. With one file, Delete
            // is disabled and Copy is enabled; with none, both are disabled.
            cmdOSDOverlaySettingsDelete.Enabled = true;
            cmdOSDOverlaySettingsCopy.Enabled = true;
            if (lstOSDOverlaySettingFiles.Items.Count < 2)
            {
                cmdOSDOverlaySettingsDelete.Enabled = false;
                if (lstOSDOverlaySettingFiles.Items.Count < 1)
                {
                    cmdOSDOverlaySettingsCopy.Enabled = false;
                }
            }

            setOSDOverlaySettings_ActiveConfig.ValueMember = "Key";
            setOSDOverlaySettings_ActiveConfig.DisplayMember = "Value";
            // A separate ToList gives this selector its own list, so its selection moves
            // independently of lstOSDOverlaySettingFiles.
            setOSDOverlaySettings_ActiveConfig.DataSource = m_OSDOverlaySettingFiles.ToList();

            LoadSaveSettingsControl(setOSDOverlaySettings_ActiveConfig, false);
        }

        /// <summary>
        /// A plain Delete with no Shift, Alt or Control clears only cells styled as EditButton,
        /// that is, the field cells. The value becomes an empty string, not null.
        /// </summary>
        private void GridOSDOverlay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !e.Shift && !e.Alt && !e.Control
                && ((UltraGrid)sender).ActiveCell != null 
                && ((UltraGrid)sender).ActiveCell.StyleResolved == ColumnStyle.EditButton)
            {
                ((UltraGrid)sender).ActiveCell.Value = string.Empty;
            }
        }

        /// <summary>
        /// Opens the field picker for the clicked cell. The entity types depend on the grid's name
        /// suffix: "NOD" uses NODE and NODINSP; "LAT" uses SECTION and SECINSP with the flag true;
        /// any other grid uses SECTION and SECINSP with the flag false.
        /// </summary>
        private void GridOSDOverlay_ClickCellButton(object sender, CellEventArgs e)
        {
            using (var selectFieldForm = new FieldSelectionDialog())
            {
                if (((UltraGrid)sender).Name.EndsWith("NOD"))
                {
                    selectFieldForm.ShowSelection(e.Cell.Text, false, typeof(NODE), typeof(NODINSP));
                }
                else if (((UltraGrid)sender).Name.EndsWith("LAT"))
                {
                    selectFieldForm.ShowSelection(e.Cell.Text, true, typeof(SECTION), typeof(SECINSP));
                }
                else
                {
                    selectFieldForm.ShowSelection(e.Cell.Text, false, typeof(SECTION), typeof(SECINSP));
                }

                selectFieldForm.ShowDialog();

                // An empty SelectedField leaves the cell unchanged.
                if (selectFieldForm.SelectedField != string.Empty)
                {
                    e.Cell.Value = selectFieldForm.SelectedField;
                    // Only grids whose names start with "grdOSDOverlayObjectdata" have a Label
                    // column. For these, the label of the chosen field is copied into the same
                    // row.
                    if (((Control)sender).Name.StartsWith("grdOSDOverlayObjectdata"))
                    {
                        e.Cell.Row.Cells["Label"].Value = selectFieldForm.SelectedFieldLabel;
                    }
                }
            }

        }

        /// <summary>
        /// Creates a configuration file from a name the user enters, makes it current, saves it and
        /// selects it in both controls.
        /// </summary>
        private void cmdOSDOverlaySettingsNew_Click(object sender, EventArgs e)
        {
            var f = new BaseInputBox();
            if (f.ShowDialog(Translation.Msg(CLASS_NAME, "OSDOverlaySettingNew_Name", "Enter a name for the new OSD overlay configuration"), 
                TORLATIXCommon.Application.Title, string.Empty, string.Empty) == DialogResult.OK)
            {
                m_CurrentOSDOverlaySettingName = f.Input.Trim();
                String osdConfigPath = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "OSD");
                // The display name keeps the user's text, while the file name is a sanitized and
                // trimmed form of it.
                String settingName = V9FileStructure.GetValidFileName(m_CurrentOSDOverlaySettingName).Trim();
                if (!System.IO.Directory.Exists(osdConfigPath))
                {
                    System.IO.Directory.CreateDirectory(osdConfigPath);
                }
                // On a name clash, the first free suffix from _1 to _9999 is appended. For
                // example, if "Main.xml" and "Main_1.xml" exist, the result is "Main_2.xml". If
                // every suffix is taken, settingName stays as the base name.
                if (System.IO.File.Exists(System.IO.Path.Combine(osdConfigPath, settingName + ".xml")))
                {
                    for (int i = 1; i < 10000; i++)
                    {
                        if (!System.IO.File.Exists(System.IO.Path.Combine(osdConfigPath, settingName + "_" + i.ToString() + ".xml")))
                        {
                            settingName = settingName + "_" + i.ToString();
                            break;
                        }
                    }
                }
                settingName = settingName + ".xml";
                m_CurrentOSDOverlaySettingFile = new TORLATIX.ValvaRia.SimpleXmlConfig(System.IO.Path.Combine(osdConfigPath, settingName));
                // Type and Name are written so that the next ShowOSDOverlaySettingFiles scan
                // accepts and lists this file.
                m_CurrentOSDOverlaySettingFile.SetValue<string>("Settings", "Type", "ValvaRia OSD Overlay Settings");
                m_CurrentOSDOverlaySettingFile.SetValue<string>("Settings", "Name", m_CurrentOSDOverlaySettingName);
                SaveCurrentOsdOverlaySettings();
                // The list is rebuilt before the new path is selected; otherwise the path would
                // not be in the data source.
                ShowOSDOverlaySettingFiles();
                lstOSDOverlaySettingFiles.SelectedValue = System.IO.Path.Combine(osdConfigPath, settingName);
                // The Contains guard keeps IndexOf from returning -1. This happens if the new file
                // was not listed, for instance because it is read-only.
                if (setOSDOverlaySettings_ActiveConfig.Items.Contains(lstOSDOverlaySettingFiles.SelectedItem))
                {
                    setOSDOverlaySettings_ActiveConfig.SelectedItem =
                        setOSDOverlaySettings_ActiveConfig.Items[
                            setOSDOverlaySettings_ActiveConfig.Items.IndexOf(lstOSDOverlaySettingFiles.SelectedItem)];
                }
            }

            // BaseInputBox is not in a using block, so it is closed and disposed here on both the
            // OK and cancel paths.
            f.Close();
            f.Dispose();
            f = null;
        }

        /// <summary>
        /// Works like the New command, except that it duplicates the current file. It needs
        /// m_CurrentOSDOverlaySettingFile to be non-null, because its ConfigFileName is the copy
        /// source.
        /// </summary>
        private void cmdOSDOverlaySettingsCopy_Click(object sender, EventArgs e)
        {
            var f = new BaseInputBox();
            if (f.ShowDialog(Translation.Msg(CLASS_NAME, "OSDOverlaySettingCopy_Name", "Enter a name for the new OSD overlay configuration"), 
                TORLATIXCommon.Application.Title, string.Empty, string.Empty) == DialogResult.OK)
            {
                m_CurrentOSDOverlaySettingName = f.Input.Trim();
                String osdConfigPath = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "OSD");
                // Unlike the New command, the sanitized name is not trimmed here.
                String settingName = V9FileStructure.GetValidFileName(m_CurrentOSDOverlaySettingName);
                if (!System.IO.Directory.Exists(osdConfigPath))
                {
                    System.IO.Directory.CreateDirectory(osdConfigPath);
                }
                if (System.IO.File.Exists(System.IO.Path.Combine(osdConfigPath, settingName + ".xml")))
                {
                    for (int i = 1; i < 10000; i++)
                    {
                        if (!System.IO.File.Exists(System.IO.Path.Combine(osdConfigPath, settingName + "_" + i.ToString() + ".xml")))
                        {
                            settingName = settingName + "_" + i.ToString();
                            break;
                        }
                    }
                }
                settingName = settingName + ".xml";
                // File.Copy takes the source file as it is on disk. The Type entry comes from the
                // source; only Name is rewritten on the new object before
                // SaveCurrentOsdOverlaySettings.
                System.IO.File.Copy(m_CurrentOSDOverlaySettingFile.ConfigFileName, System.IO.Path.Combine(osdConfigPath, settingName));
                m_CurrentOSDOverlaySettingFile = new TORLATIX.ValvaRia.SimpleXmlConfig(System.IO.Path.Combine(osdConfigPath, settingName));
                m_CurrentOSDOverlaySettingFile.SetValue<string>("Settings", "Name", m_CurrentOSDOverlaySettingName);
                SaveCurrentOsdOverlaySettings();
                ShowOSDOverlaySettingFiles();
                lstOSDOverlaySettingFiles.SelectedValue = System.IO.Path.Combine(osdConfigPath, settingName);
                if (setOSDOverlaySettings_ActiveConfig.Items.Contains(lstOSDOverlaySettingFiles.SelectedItem))
                {
                    setOSDOverlaySettings_ActiveConfig.SelectedItem =
                        setOSDOverlaySettings_ActiveConfig.Items[
                            setOSDOverlaySettings_ActiveConfig.Items.IndexOf(lstOSDOverlaySettingFiles.SelectedItem)];
                }
            }

            f.Close();
            f.Dispose();
            f = null;
        }

        /// <summary>
        /// Copies an external XML file into the OSD folder after SimpleXmlConfig reports that it
        /// parses. A file that does not parse produces only a progress message.
        /// </summary>
        private void cmdOSDOverlaySettingsImport_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.OpenFileDialog selectOpenFile = new System.Windows.Forms.OpenFileDialog())
            {
                selectOpenFile.Title = Translation.Txt(CLASS_NAME, "OSDOverlaySettingImport_DialogTitle", "Choose the OSD overlay setting file to be imported");
                selectOpenFile.Filter = Translation.Alt(CLASS_NAME, "OSDOverlaySettingImport_Filter", "OSD overlay setting files (*.xml)|*.xml|All files (*.*)|*.*");
                selectOpenFile.Multiselect = false;
                selectOpenFile.CheckFileExists = true;

                if (selectOpenFile.ShowDialog() == DialogResult.OK)
                {
                    string importFile = selectOpenFile.FileName;
                    var selectedCfgFile = new TORLATIX.ValvaRia.SimpleXmlConfig(importFile);
                    if (selectedCfgFile.IsCorrect)
                    {
                        // Takes the file name without its extension and adds ".xml", for example "Layout.xml".
                        string settingName = System.IO.Path.GetFileNameWithoutExtension(importFile) + ".xml";
                        String osdConfigPath = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "OSD");

                        if (System.IO.File.Exists(System.IO.Path.Combine(osdConfigPath, settingName)))
                        {
                            // Removes the four-character ".xml" extension so that a suffix can be
                            // inserted before it. For example, "Layout.xml" becomes "Layout", and
                            // then "Layout_1.xml" if that name is free.
                            settingName = settingName.Substring(0, settingName.Length - 4);

                            for (int i = 1; i < 10000; i++)
                            {
                                if (!System.IO.File.Exists(System.IO.Path.Combine(osdConfigPath, settingName + "_" + i.ToString() + ".xml")))
                                {
                                    settingName = settingName + "_" + i.ToString() + ".xml";
                                    break;
                                }
                            }
                        }

                        System.IO.File.Copy(importFile, System.IO.Path.Combine(osdConfigPath, settingName));
                        // The Name entry is set from the final file name without its extension, so
                        // "Layout_1.xml" gets the name "Layout_1".
                        selectedCfgFile.SetValue<string>("Settings", "Name", settingName.Substring(0, settingName.Length - 4));
                        selectedCfgFile.Save();
                        // The imported file is listed only if its Settings/Type matches the
                        // overlay marker. The Contains guard below covers the case where it does
                        // not.
                        ShowOSDOverlaySettingFiles();
                        lstOSDOverlaySettingFiles.SelectedValue = System.IO.Path.Combine(osdConfigPath, settingName);
                        if (setOSDOverlaySettings_ActiveConfig.Items.Contains(lstOSDOverlaySettingFiles.SelectedItem))
                        {
                            setOSDOverlaySettings_ActiveConfig.SelectedItem =
                                setOSDOverlaySettings_ActiveConfig.Items[
                                    setOSDOverlaySettings_ActiveConfig.Items.IndexOf(lstOSDOverlaySettingFiles.SelectedItem)];
                        }
                    }
                    else
                    {
                        ProgressNotification.ProgressSimple(this, 0, "Importing of {0} file is not possible", selectOpenFile.FileName);
                    }
                }
            }

        }

        /// <summary>
        /// Deletes the current configuration file after confirmation. It does nothing when no file
        /// is current and refuses when fewer than two entries are listed. The confirmation defaults
        /// to No.
        /// </summary>
        private void cmdOSDOverlaySettingsDelete_Click(object sender, EventArgs e)
        {
            if (m_CurrentOSDOverlaySettingFile != null)
            {
                if (lstOSDOverlaySettingFiles.Items.Count < 2)
                {
                    VXMessageBox.Show(Translation.Msg(CLASS_NAME, "OSDOverlaySettingDelete_LastConfig",
                        "You can not delete the last OSD overlay setting file.\r\n\r\nPlease create a new one first or import an existing one"),
                        TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "OSDOverlaySettingDelete_Warn",
                        "Are you sure you want to delete the OSD overlay configuration \"{0}\"?", m_CurrentOSDOverlaySettingName),
                        TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        var activeFile = m_CurrentOSDOverlaySettingFile.ConfigFileName;
                        // The field is cleared before the file is removed, so the dialog no longer
                        // refers to the deleted path.
                        m_CurrentOSDOverlaySettingFile = null;
                        System.IO.File.Delete(activeFile);
                        // A companion schema file is removed when one exists at the same path plus
                        // ".xsd", for example "A.xml.xsd".
                        if (System.IO.File.Exists(activeFile + ".xsd"))
                        {
                            System.IO.File.Delete(activeFile + ".xsd");
                        }
                        ShowOSDOverlaySettingFiles();
                    }
                }
            }
        }

        /// <summary>
        /// Writes every section of the dialog to the application configuration and then saves it.
        /// The loading box is closed in the finally block even when a step throws.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                LoadingBoxGateway.Show(this, Translation.Txt(CLASS_NAME, "SettingsClickOk", "Saving changes"), 0);

                // The keys of the checked drives are collected in list order, passed to
                // NasSynchronizer, and stored comma-joined. For example, two drives with keys "A"
                // and "B" give "A,B".
                string[] syncDrives = new string[lstDrives.CheckedItems.Count];
                for (int i = 0; i < lstDrives.CheckedItems.Count; i++)
                {
                    syncDrives[i] = ((NetworkDrive)lstDrives.CheckedItems[i]).Key;
                }
                NasSynchronizer.SetNasSyncDrives(syncDrives);
                TORLATIXCommon.Application.Configuration.SetSetting("NasSyncDrives", ConfigControl.AlwaysWeb, string.Join(",", syncDrives));

                TORLATIXCommon.Application.Environment.ProjectRoot = presetControl.ProjectsRoot;

                // A disabled file list means unsaved overlay edits, so
                // OSDOverlaySettingsSaveCurrent is called; otherwise SaveCurrentOsdOverlaySettings
                // is called.
                if (!lstOSDOverlaySettingFiles.Enabled)
                {
                    OSDOverlaySettingsSaveCurrent();
                }
                else
                {
                    SaveCurrentOsdOverlaySettings();
                }

                // This loop passes only the dialog's direct child controls to
                // LoadSaveSettingsControl, with true.
                foreach (Control c in this.Controls)
                {
                    LoadSaveSettingsControl(c, true);
                }
                SaveCustomSettingsControls();


                string databaseConnectionCityWorksTemp = string.Empty;
                // The connection is encrypted and stored only when both server and database are
                // filled in. Otherwise an empty string is stored, which replaces any earlier
                // value.
                if (!(string.IsNullOrEmpty(setDatabaseConnectionCityWorks_Server.Text) || string.IsNullOrEmpty(setDatabaseConnectionCityWorks_Database.Text)))
                {
                    databaseConnectionCityWorksTemp = m_cryptoLib.EncryptString(GetCityWorksConnection().ToString(), null);
                }
                TORLATIXCommon.Application.Configuration.SetSetting("CityWorksConnection", ConfigControl.AlwaysWeb, databaseConnectionCityWorksTemp);

                // Both passwords are encrypted and stored even when their text boxes are empty.
                String databaseConnectionPasswordCityWorksTemp = m_cryptoLib.EncryptString(DatabaseConnectionCityWorks_Password.Text, null);
                TORLATIXCommon.Application.Configuration.SetSetting("DatabaseConnectionCityWorks_Password", ConfigControl.AlwaysWeb, databaseConnectionPasswordCityWorksTemp);


                String databaseConnectionPasswordCitiTemp = m_cryptoLib.EncryptString(DatabaseConnectionCiti_Password.Text, null);
                TORLATIXCommon.Application.Configuration.SetSetting("DatabaseConnectionCiti_Password", ConfigControl.AlwaysWeb, databaseConnectionPasswordCitiTemp);


                SaveNamingConvention();
                SaveThematicMaps();
                SaveAutoNaming();

                // The auto-backup state is updated only when the box is checked and differs from
                // _autoBackupSettingsUpdatedFlag. A failure shows a message but does not stop the
                // save.
                if (setGeneralSettings_AutoBackup.Checked &&
                    (setGeneralSettings_AutoBackup.Checked != _autoBackupSettingsUpdatedFlag)) 
                {
                    var autoBackupSettingService = new AutoBackupSettingsService();
                    var result = autoBackupSettingService.UpdateAutoBackupState();
                    if (result == false)
                    {
                        VXMessageBox.Show(Translation.Txt(CLASS_NAME, "msg_AutoBackup_failed", "Backup cannot be created, please check if folder is correct"));
                    }
                }
                TORLATIXCommon.Application.Configuration.Set("[Setting]", "DisclaimerFile", ConfigControl.AlwaysWeb, cbxDisclaimerFile.Text);

                // The configuration is saved first, then UISettings re-reads it, so the in-memory
                // UI settings match what was written.
                TORLATIXCommon.Application.Configuration.Save();
                UISettings.Current.ReadFromConfiguration(TORLATIXCommon.Application.Configuration);
            }
            finally
            {
                LoadingBoxGateway.Close(false);
            }
        }
    }
}
