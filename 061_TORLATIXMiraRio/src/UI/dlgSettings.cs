/*
 * Builds and runs a modal settings dialog over a ValvaRiaCOMM instance. The dialog loads values
 * from the Settings store, the logging class and the communication object, lets the user edit
 * them, and writes them back. The Load handler fills the grids and combo lists and caches each
 * device's OSD objects in m_ConfOSDObjectsAllDevices. The device combo box swaps which device's
 * cache the object grid shows, flushing edits back to the cache before each switch. Save and Apply
 * both validate the manual-object rows, then SaveSettings serialises the grids into the internal
 * string fields and persists all other values. Apply also raises Reinit so the caller can
 * reinitialise with the new data.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ValvaRia;
using TORLATIX.Core;
using TORLATIX.ValvaRia.ResourcesPool;
using ValvaRia.VideoInterfaces;
using Settings = TORLATIX.MiraRio.Settings;
using OSDSettingTranslations = TORLATIX.MiraRio.OSDSettingTranslations;

namespace TORLATIX.MiraRio.UI {
    /// <summary>
    /// Das Einstellungsformular
    /// </summary>
    public partial class dlgSettings : Form {
        #region Variablen

        /// <summary>
        /// Translation scope passed to IFaceVXTranslation.Txt by ValidateManualObjects;
        /// InitLanguage declares a local constant with the same text.
        /// </summary>
        private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgSettings";
        /// <summary>
        /// Class name written with every log message from this dialog, for example by SaveSettings
        /// and LogFileInfo.
        /// </summary>
        private const string CLASSNAME_LOG  = "ValvaRiaCOMM.dlgSettings";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.BaseStuff;

        /// <summary>
        /// Name der Logging-Klasse des COMM-Moduls
        /// </summary>
        private const string CLASSNAME_clsSerial  = "clsSerial";
        /// <summary>
        /// Name der Logging-Klasse des COMM-Moduls
        /// </summary>
        private const string CLASSNAME_ValvaRiaCOMM = "ValvaRiaCOMM";

        /// <summary>
        /// Name der Logging-Klasse des ELSMPEG-Moduls
        /// </summary>
        private const string CLASSNAME_ElecardPlayer = "clsVideoPlayback";

        /// <summary>
        /// Aufrufer-Instanz
        /// </summary>
        ValvaRiaCOMM m_ValvaRiaCOMM;

        /// <summary>
        /// Index into m_configuredDevices of the device whose objects the grid currently shows. -1
        /// until the first selection.
        /// </summary>
        int m_LastSelectedDeviceIndex = -1;

        /// <summary>
        /// Device-Tabelle mit den konfigurierten Geräten
        /// </summary>
        DeviceTableEntry[]                    m_configuredDevices;
        /// <summary>
        /// Anz. konfigurierter Geräte
        /// </summary>
        int                                   m_CntConfiguredDevices;
        /// <summary>
        /// Konfigurierte OSD-Objekte für jedes Gerät
        /// </summary>
        ObjectTableEntry[][]                  m_ConfOSDObjectsAllDevices;
        /// <summary>
        /// Geräte-IDs der OSD-Anzeige
        /// </summary>
        ValvaRiaCOMM.Devices                    m_ObjectGroupAttachedDeviceID;
        /// <summary>
        /// Alternate device of the function whose ID is 200, taken in the Load handler; it is
        /// matched against the combo items only when UseAlternateFunctions is set.
        /// </summary>
        ValvaRiaCOMM.Devices                    m_ObjectGroupAlternateDeviceID;

        /// <summary>
        /// Manuelle Objekte
        /// </summary>
        internal string ManualObjects;

        /// <summary>
        /// Function to Device assignments
        /// </summary>
        internal string[] FunctionsToDevices;
        /// <summary>
        /// Function to alt. Device assignments
        /// </summary>
        internal string[] FunctionsToAltDevices;
        /// <summary>
        /// Value to Device assignments
        /// </summary>
        internal string[] ValuesToDevices;
        /// <summary>
        /// Value to alt. Device assignments
        /// </summary>
        internal string[] ValuesToAltDevices;

        /// <summary>
        /// Nur die allgemeinen Optionen einblenden?
        /// </summary>
        internal bool CommonTabOnly;

        #endregion

        #region Ereignisse

        /// <summary>
        /// Handlers receive the dialog itself, so they can read ManualObjects and the four
        /// assignment arrays that SaveSettings filled just before the event is raised.
        /// </summary>
        public delegate void ReinitEvent(dlgSettings f);

        /// <summary>
        /// Ereignis wird aktiviert, wenn der Änderungsbutton geklikt wird.
        /// Die Anwendung wird dadurch neu initialisiert
        /// </summary>
        public event ReinitEvent Reinit;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        public dlgSettings(ValvaRiaCOMM WCCOMM) {
            // The constructor only builds the controls and stores the communication object; all
            // data loading waits for the Load event, which needs m_ValvaRiaCOMM to be set.
            InitializeComponent();

            // Kept for the whole dialog lifetime; every grid fill, feature query and save goes
            // through this instance.
            m_ValvaRiaCOMM          = WCCOMM;
        }
        #endregion

        #region Formularereignisse

        /// <summary>
        /// Einrichten der Oberfläche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dlgSettings_Load(object sender, EventArgs e) {

            // Every setup step runs inside one try block, so a failure stops the rest of the setup
            // at that point.
            try {
                if (m_ValvaRiaCOMM == null) {
                    // The parameter name in the exception is the logging class name constant, not
                    // a C# parameter, because the check is on a field.
                    throw new ArgumentNullException(CLASSNAME_ValvaRiaCOMM, "The field must be set before the form is loaded.");
                }

                // Icons replace the captions of the three bottom buttons; their texts are blanked
                // so only the 32x32 image shows on the 50x50 buttons.
                btnSaveConfig.Image = ImageResources.ButtonIcon32x32("Ok");
                btnSaveConfig.Text  = "";
                btnCancel.Image     = ImageResources.ButtonIcon32x32("Cancel");
                btnCancel.Text      = "";
                btnApply.Image      = ImageResources.ButtonIcon32x32("Refresh2");
                btnApply.Text       = "";

                // Captions are set first, LoadSettings then fills values and may drop the Internal
                // tab, and SetExpertMode finally removes the Advanced tab, because the Expert mode
                // menu item starts unchecked.
                InitLanguage();

                LoadSettings();

                SetExpertMode();

                // Apply and Set date and time both need a running communication thread, so they
                // stay disabled until ValvaRiaCOMM is initialised.
                if (!m_ValvaRiaCOMM.IsInitialized) {
                    //Apply darf gedrückt werden, wenn der Kommunikationsthread läuft.
                    btnApply.Enabled      = false;
                    btnSetDateTime.Enabled = false;
                }

                // Even with a running connection the date button stays disabled when the function
                // check does not return OK.
                if (m_ValvaRiaCOMM.CheckFunction(Functions.SetDateTime) != ReturnCodes.OK) {
                    btnSetDateTime.Enabled = false;
                }

                // A zero feature answer disables the manual grid; the red label background marks
                // that the manual objects cannot be edited.
                if (m_ValvaRiaCOMM.QueryFeature(Functions.DeviceObjectsOSD, 0) == 0) {
                    grdManualOSDObjects.Enabled = false;
                    lblManualOSDObjects.BackColor = Color.Red;
                }

                //Konfigurierte Geräte holen
                m_configuredDevices    = m_ValvaRiaCOMM.GetConfiguredDevices();
                // Every later loop over devices, the combo items and the assignment arrays is
                // sized by this count.
                m_CntConfiguredDevices = m_configuredDevices.Length;

                // One slot per configured device, in the same order as m_configuredDevices; inner
                // arrays are created only for entries whose DeviceID is not NoDevice.
                m_ConfOSDObjectsAllDevices = new ObjectTableEntry[m_CntConfiguredDevices][];

                #region Mitteilen welche Geräte konfiguriert sind
                if (m_CntConfiguredDevices > 0) {
                    // Only the first five devices get a caption line on the assignment tab,
                    // because there are exactly five label pairs; further devices are not listed.
                    lblConfiguredDevice0.Text = m_configuredDevices[0].Manufacturer + " - " + m_configuredDevices[0].DeviceName;
                }

                if (m_CntConfiguredDevices > 1) {
                    lblConfiguredDevice1.Text = m_configuredDevices[1].Manufacturer + " - " + m_configuredDevices[1].DeviceName;
                }

                if (m_CntConfiguredDevices > 2) {
                    lblConfiguredDevice2.Text = m_configuredDevices[2].Manufacturer + " - " + m_configuredDevices[2].DeviceName;
                }

                if (m_CntConfiguredDevices > 3) {
                    lblConfiguredDevice3.Text = m_configuredDevices[3].Manufacturer + " - " + m_configuredDevices[3].DeviceName;
                }

                if (m_CntConfiguredDevices > 4) {
                    lblConfiguredDevice4.Text = m_configuredDevices[4].Manufacturer + " - " + m_configuredDevices[4].DeviceName;
                }
                #endregion

                #region Datagridanzeigevoreinstellungen hinzufügen
                // Applied here rather than in the designer so all four grids show a white
                // background behind their rows.
                grdObjects.BackgroundColor           = Color.White;
                grdManualOSDObjects.BackgroundColor  = Color.White;
                grdFunctions.BackgroundColor         = Color.White;
                grdValues.BackgroundColor            = Color.White;
                #endregion

                #region Einrichtung für die manuellen OSD-Objekte grdManualOSDObjects
                // Column 1 (Interval) is hidden; its cells still receive a fixed 200 when rows are
                // loaded, and SaveSettings writes the same constant instead of reading the cell.
                grdManualOSDObjects.Columns[1].Visible = false;

                ((DataGridViewComboBoxColumn)grdManualOSDObjects.Columns[4]).Items.Clear();
                // First fill of the value drop-down: null entries and Undefined_value are skipped
                // so they cannot be picked for a manual object.
                foreach (ValueTableEntry value in m_ValvaRiaCOMM.GetAvailableValues()) {
                    if ((value != null) && (value.ValueID != Values.Undefined_value)) {
                        ((DataGridViewComboBoxColumn)grdManualOSDObjects.Columns[4]).Items.Add(value);
                    }
                }
                // After clearing, the combo column is told to display DisplayName and store Value,
                // so a row's value cell holds the ValueID rather than the entry object.
                grdManualOSDObjects.Rows.Clear();
                ((DataGridViewComboBoxColumn)grdManualOSDObjects.Columns[4]).DisplayMember = "DisplayName";
                ((DataGridViewComboBoxColumn)grdManualOSDObjects.Columns[4]).ValueMember   = "Value";
                // One row per stored manual object; a MinLength of 0 is shown as an empty Width
                // cell, which SaveSettings then writes back as an empty field.
                foreach (ManualObjectTableEntry manobj in m_ValvaRiaCOMM.GetManualObjects()) {
                    grdManualOSDObjects.Rows.Add(manobj.IsActive,
                                                 200.ToString(),
                                                 manobj.XPos.ToString(),
                                                 manobj.YPos.ToString(),
                                                 manobj.ValueID,
                                                 manobj.DispFormat,
                                                 manobj.MinLength  != 0 ? manobj.MinLength.ToString() : "",
                                                 manobj.Prefix,
                                                 manobj.Postfix
                    );
                }
                #endregion

                #region Einrichtung für Funktionen und Werte
                ((DataGridViewComboBoxColumn)grdFunctions.Columns[1]).Items.Clear();
                ((DataGridViewComboBoxColumn)grdFunctions.Columns[2]).Items.Clear();
                ((DataGridViewComboBoxColumn)grdValues.Columns[1]).Items.Clear();
                ((DataGridViewComboBoxColumn)grdValues.Columns[2]).Items.Clear();

                // Device choices are the 1-based strings "1" to "n", so device index 0 appears as
                // "1"; the same four lists are used for every row.
                for (int device = 0; device < m_CntConfiguredDevices; device++) {
                    ((DataGridViewComboBoxColumn)grdFunctions.Columns[1]).Items.Add((device + 1).ToString());
                    ((DataGridViewComboBoxColumn)grdFunctions.Columns[2]).Items.Add((device + 1).ToString());
                    ((DataGridViewComboBoxColumn)grdValues.Columns[1]).Items.Add((device + 1).ToString());
                    ((DataGridViewComboBoxColumn)grdValues.Columns[2]).Items.Add((device + 1).ToString());
                }

                // Function rows hold the FunctionTableEntry object in cell 0, which SaveSettings
                // casts back to read FunctionID.
                grdFunctions.Rows.Clear();
                foreach (FunctionTableEntry function in m_ValvaRiaCOMM.GetAvailableFunctions()) {
                    // Null and undefined entries are skipped before any other check, including the
                    // ID 200 test below.
                    if ((function != null) && (function.FunctionID != Functions.Undefined_function)) {
                        // Only top-level functions get a row: one with a parent function or parent
                        // value stays out of the grid.
                        if ((function.ParentFunction == Functions.Undefined_function) && (function.ParentValue == Values.Undefined_value)) {
                            if (!function.IsInternal) {
                                // Indices are shifted by one to match the combo strings; for
                                // example AttachedDeviceIndex 1 becomes "2".
                                grdFunctions.Rows.Add(function, (function.AttachedDeviceIndex  + 1).ToString(),
                                                                (function.AlternateDeviceIndex + 1).ToString());
                            }
                        }
                        // This check sits outside the parent and internal filters, so the devices
                        // are recorded even for an entry that gets no grid row.
                        if ((int)function.FunctionID == 200) {
                            m_ObjectGroupAttachedDeviceID  = function.AttachedDevice.m_DeviceInfo.DeviceID;
                            m_ObjectGroupAlternateDeviceID = function.AlternateDevice.m_DeviceInfo.DeviceID;
                        }
                    }
                }

                // The manual-object value list is cleared again and rebuilt in this loop from
                // every non-null, defined value, regardless of the parent and internal checks that
                // decide the grdValues rows.
                grdValues.Rows.Clear();
                ((DataGridViewComboBoxColumn)grdManualOSDObjects.Columns[4]).Items.Clear();
                foreach (ValueTableEntry value in m_ValvaRiaCOMM.GetAvailableValues()) {
                    if ((value != null) && (value.ValueID != Values.Undefined_value)) {
                        // Same top-level rule as for functions: values with a parent function or
                        // parent value get no assignment row.
                        if ((value.ParentFunction == Functions.Undefined_function) && (value.ParentValue == Values.Undefined_value)) {
                            if (!value.IsInternal) {
                                grdValues.Rows.Add(value,
                                                  (value.AttachedDeviceIndex  + 1).ToString(),
                                                  (value.AlternateDeviceIndex + 1).ToString());
                            }
                        }
                        
                        ((DataGridViewComboBoxColumn)grdManualOSDObjects.Columns[4]).Items.Add(value);
                    }
                }

                #endregion

                #region Device-dependent settings

                // index advances for every configured device, NoDevice included, so cache slot
                // positions equal positions in m_configuredDevices, which Array.IndexOf in the
                // selection handler relies on.
                int index = 0;
                for (int device = 0; device < m_CntConfiguredDevices; device++) {
                    // Entries with NoDevice are neither offered in the combo box nor given an
                    // inner cache array.
                    if (m_configuredDevices[device].DeviceID != ValvaRiaCOMM.Devices.NoDevice) {
                        cboConfiguredDevices.Items.Add(m_configuredDevices[device]);
                        //OSD-Objekte aller Geräte holen und zwischenspeichern
                        ObjectTableEntry[] currOSDObjects = m_ValvaRiaCOMM.GetOSDObjects(m_configuredDevices[device]);
                        // First pass only counts the objects that pass the filter, so the inner
                        // array can be created with the exact length before it is filled.
                        int cntCurrOSDObjects = 0;
                        foreach (OSDObjects obj in Enum.GetValues(typeof(OSDObjects))) {
                            ObjectTableEntry objEN = m_ValvaRiaCOMM.CheckObject(obj, m_configuredDevices[device]);
                            // An object counts only if the device reports it can be switched or
                            // positioned and its ID is not None; the fill pass and the grid
                            // builder use the same test.
                            if (objEN.CanOnOff || objEN.CanPosition) { //Nur Objekte einbeziehen, die ON/OFF geschaltet und/oder bewegt werden können
                                if (objEN.ObjectID != OSDObjects.None) {
                                    cntCurrOSDObjects++;
                                }
                            }
                        }

                        // Sized from the count pass, so posObj in the fill pass never exceeds the
                        // array bounds as long as CheckObject gives the same answers twice.
                        m_ConfOSDObjectsAllDevices[index] = new ObjectTableEntry[cntCurrOSDObjects];

                        int posObj = 0;
                        foreach (OSDObjects obj in Enum.GetValues(typeof(OSDObjects))) {
                            ObjectTableEntry objEN = m_ValvaRiaCOMM.CheckObject(obj, m_configuredDevices[device]);
                            if (objEN.CanOnOff || objEN.CanPosition) { //Nur Objekte einbeziehen, die ON/OFF geschaltet und/oder bewegt werden können
                                if (objEN.ObjectID != OSDObjects.None) {
                                    // Each entry starts off at position 0,0; the inner loop then
                                    // copies state and position from the device's current objects
                                    // when a matching ObjectID exists, the last match winning.
                                    m_ConfOSDObjectsAllDevices[index][posObj] = new ObjectTableEntry(obj, false, 0, 0);
                                    for (int os=0; os<currOSDObjects.Length; os++) {
                                        if (currOSDObjects[os].ObjectID == obj) {
                                            m_ConfOSDObjectsAllDevices[index][posObj].InitIsActive = currOSDObjects[os].InitIsActive;
                                            m_ConfOSDObjectsAllDevices[index][posObj].InitXPos     = currOSDObjects[os].InitXPos;
                                            m_ConfOSDObjectsAllDevices[index][posObj].InitYPos     = currOSDObjects[os].InitYPos;
                                        }
                                    }
                                    posObj++;
                                }
                            }
                        }
                    }
                    // Incremented outside the NoDevice check; see the comment on the declaration
                    // of index.
                    index++;
                }

                //Das OSD-Gerät markieren
                for (int dev=0; dev<cboConfiguredDevices.Items.Count; dev++) {
                    // An alternate-device match ends the search at once; an attached-device match
                    // is only remembered, so a later alternate match still wins. Setting
                    // SelectedIndex raises SelectedIndexChanged, which fills the object grid.
                    if (m_ValvaRiaCOMM.UseAlternateFunctions && ((DeviceTableEntry)cboConfiguredDevices.Items[dev]).DeviceID == m_ObjectGroupAlternateDeviceID) {
                        cboConfiguredDevices.SelectedIndex = dev;
                        break;
                    } else if (((DeviceTableEntry)cboConfiguredDevices.Items[dev]).DeviceID == m_ObjectGroupAttachedDeviceID) {
                        // No break here, so with several matching items the last one is selected;
                        // with no match nothing is selected and the object grid stays empty.
                        cboConfiguredDevices.SelectedIndex = dev;
                    }
                }

                #endregion

                #region Sichtbarkeit der Function/Value Tabelle
                // The assignment tab is hidden only when the setting is false and no entry after
                // the first is a real device; for example devices [X, NoDevice] hide it.
                if (!(bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DontResetFVAssignments, "", 0)) {
                    bool hasMoreDevices = false;
                    // The loop starts at 1, so the first device alone never counts as having more
                    // devices.
                    for (int dev = 1; dev < m_CntConfiguredDevices; dev++) {
                        if (m_configuredDevices[dev].DeviceID != ValvaRiaCOMM.Devices.NoDevice) {
                            hasMoreDevices = true;
                        }
                    }
                    if (!hasMoreDevices) {
                        //Weiterer TabPage nicht anzeigen
                        tabControl1.TabPages.Remove(tabFuncValAssignments);
                    }
                }
                #endregion

            } catch (Exception ex) {
                // The message box appears only under a debugger. Otherwise the exception is
                // rethrown to whoever raised Load, so a missing ValvaRiaCOMM instance is never
                // silently ignored.
                if (Debugger.IsAttached) {
                    MessageBox.Show(ex.ToString(), "Exception in dlgSettings_Load()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else {
                    throw;
                }
            }
        }

        
        #region Ereignisse der Buttons

        /// <summary>
        /// Einstellungen speichern und Applikation neu initialisieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveConfig_Click(object sender, EventArgs e) {
            // Invalid manual rows already showed an error box, so nothing is saved and the dialog
            // stays open.
            if (!ValidateManualObjects()) return;

            SaveSettings();

            // Setting DialogResult before Close lets the caller of ShowDialog see OK.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Einstellungen speichern und ValvaRia-COMM neu initialisieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e) {
            // Same validation gate as Save; Apply saves but keeps the dialog open.
            if (!ValidateManualObjects()) return;

            SaveSettings();

            // Without subscribers the settings are still saved, but no reinitialisation happens
            // and Cancel stays enabled.
            if (Reinit != null) {
                Reinit.Invoke(this);
                // The settings are already written when the handlers return, so Cancel can no
                // longer revert them and is disabled.
                btnCancel.Enabled = false;
            }

        }
        //-----------------------------------------------------------------

        #endregion

        #region Ereignisse der Settings

        private void expertModeToolStripMenuItem_Click(object sender, EventArgs e) {
            // The menu item is toggled by hand; SetExpertMode then adds or removes the Advanced
            // tab to match the new check state.
            expertModeToolStripMenuItem.Checked = !expertModeToolStripMenuItem.Checked;
            SetExpertMode();
        }
        //---------------------------------------------------------------------------

        /// <summary>
        /// einem neuen Board die Objekte zuordnen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboConfiguredDevices_SelectedIndexChanged(object sender, EventArgs e) {
            // Must run before the index changes: it writes the grid, which still shows the
            // previous device, into that device's cache slot. On the first selection the index is
            // -1 and nothing is saved.
            SaveCurrentDeviceObjectsToVars();
            // The combo items are the very entries of m_configuredDevices, so IndexOf returns the
            // device's position there, which is also its slot in m_ConfOSDObjectsAllDevices.
            m_LastSelectedDeviceIndex = Array.IndexOf(m_configuredDevices, (DeviceTableEntry)cboConfiguredDevices.SelectedItem);

            DeviceTableEntry device = (DeviceTableEntry)cboConfiguredDevices.SelectedItem;
            // The label shows the name followed by column and line counts from the feature
            // queries, for example "name  28x16".
            lblOSDDevice.Text = device.DeviceName
                              + "  " + m_ValvaRiaCOMM.QueryFeature(Functions.OSDMaxCols, 0, device) + "x"
                              + m_ValvaRiaCOMM.QueryFeature(Functions.OSDMaxLines, 0, device);

            ObjectTableEntry[] currOSDObjects = m_ConfOSDObjectsAllDevices[m_LastSelectedDeviceIndex];

            //the current OSD objects are added into a datagrid
            grdObjects.Rows.Clear();
            // Rows are built in enum order with the same filter as the cache, so grid row r
            // corresponds to cache entry r; SaveCurrentDeviceObjectsToVars depends on this.
            foreach (OSDObjects obj in Enum.GetValues(typeof(OSDObjects))) {
                ObjectTableEntry objEN = m_ValvaRiaCOMM.CheckObject(obj, device);
                bool assigned = false;
                int row = 0;
                if (objEN.CanOnOff || objEN.CanPosition) { //Nur Objekte einbeziehen, die ON/OFF geschaltet und/oder bewegt werden können
                    if (objEN.ObjectID != OSDObjects.None) {
                        foreach (ObjectTableEntry currObj in currOSDObjects) {
                            if (currObj.ObjectID == obj) {
                                row = grdObjects.Rows.Add(
                                    OSDTranslations.ObjectName(obj),
                                    currObj.InitIsActive,
                                    currObj.InitXPos.ToString(),
                                    currObj.InitYPos.ToString()
                                );
                                // The enum value is kept in Tag so the error log in
                                // SaveCurrentDeviceObjectsToVars can name the object.
                                grdObjects.Rows[row].Tag = obj;
                                assigned = true;
                            }
                        }
                        if (!assigned) {
                            // Fallback row when no cached entry has this ObjectID: switched off at
                            // position 0,0.
                            row = grdObjects.Rows.Add(new object[] { OSDTranslations.ObjectName(obj), false, "0", "0" });
                            grdObjects.Rows[row].Tag = obj;
                        }
                        // For objects that can only be switched, X and Y become read-only grey
                        // "--" cells; SaveCurrentDeviceObjectsToVars sees the ReadOnly flag and
                        // stores 0,0 instead of parsing "--".
                        if (!objEN.CanPosition) {
                            grdObjects.Rows[row].Cells[2].ReadOnly = true;
                            grdObjects.Rows[row].Cells[2].Value = "--";
                            grdObjects.Rows[row].Cells[2].Style.BackColor = Color.LightGray;
                            grdObjects.Rows[row].Cells[2].Style.ForeColor = Color.DarkGray;
                            grdObjects.Rows[row].Cells[3].ReadOnly = true;
                            grdObjects.Rows[row].Cells[3].Value = "--";
                            grdObjects.Rows[row].Cells[3].Style.BackColor = Color.LightGray;
                            grdObjects.Rows[row].Cells[3].Style.ForeColor = Color.DarkGray;
                        }
                    }
                }
            }
        }

        private void btnSetDateTime_Click(object sender, EventArgs e) {
            // Sends the date and time function at once, independent of Save or Apply; the button
            // is enabled only when the connection is initialised and the function check passed.
            m_ValvaRiaCOMM.ExecuteFunction(Functions.SetDateTime, 0, 0, 0, null);
        }

        private void btnResetFunctionAssignments_Click(object sender, EventArgs e) {
            // "1" is the first device string in every combo list, so each function and its
            // alternate go back to device 1.
            for (int r = 0; r < grdFunctions.RowCount; r++) {
                ((DataGridViewComboBoxCell)grdFunctions.Rows[r].Cells[1]).Value = "1";
                ((DataGridViewComboBoxCell)grdFunctions.Rows[r].Cells[2]).Value = "1";
            }
        }
        private void btnResetValueAssignments_Click(object sender, EventArgs e) {
            for (int r = 0; r < grdValues.RowCount; r++) {
                ((DataGridViewComboBoxCell)grdValues.Rows[r].Cells[1]).Value = "1";
                ((DataGridViewComboBoxCell)grdValues.Rows[r].Cells[2]).Value = "1";
            }
        }

        private void btnAllFunctionsLike1_Click(object sender, EventArgs e) {
            // Rows[0] requires at least one row; the first row's Device value is copied to all
            // later rows, and the alternate column stays unchanged.
            string deviceValue = (string)((DataGridViewComboBoxCell)grdFunctions.Rows[0].Cells[1]).Value;
            for (int r = 1; r < grdFunctions.RowCount; r++) {
                ((DataGridViewComboBoxCell)grdFunctions.Rows[r].Cells[1]).Value = deviceValue;
            }
        }
        private void btnAllFunctionsLike1Alt_Click(object sender, EventArgs e) {
            // Same as the button above, but copies the first row's alternate-device cell instead.
            string deviceValue = (string)((DataGridViewComboBoxCell)grdFunctions.Rows[0].Cells[2]).Value;
            for (int r = 1; r < grdFunctions.RowCount; r++) {
                ((DataGridViewComboBoxCell)grdFunctions.Rows[r].Cells[2]).Value = deviceValue;
            }
        }

        private void btnAllValuesLike1_Click(object sender, EventArgs e) {
            // Copies the first value row's device to all other value rows; needs at least one row.
            string deviceValue = (string)((DataGridViewComboBoxCell)grdValues.Rows[0].Cells[1]).Value;
            for (int r = 1; r < grdValues.RowCount; r++) {
                ((DataGridViewComboBoxCell)grdValues.Rows[r].Cells[1]).Value = deviceValue;
            }
        }

        private void btnAllValuesLike1Alt_Click(object sender, EventArgs e) {
            // Copies the first value row's alternate-device cell down the value grid; needs at
            // least one row.
            string deviceValue = (string)((DataGridViewComboBoxCell)grdValues.Rows[0].Cells[2]).Value;
            for (int r = 1; r < grdValues.RowCount; r++) {
                ((DataGridViewComboBoxCell)grdValues.Rows[r].Cells[2]).Value = deviceValue;
            }
        }

        private void chkAutoRemoveObservation_CheckedChanged(object sender, EventArgs e) {
            // The display time field is editable only while auto remove is checked; LoadSettings
            // setting Checked raises this handler whenever the loaded value differs from the
            // designer's checked state.
            numDisplayTimeForObs.Enabled = chkAutoRemoveObservation.Checked;
        }

        private void btnHeaderAlign_Click(object sender, EventArgs e) {
            // One handler serves all three alignment buttons; comparing sender picks the alignment
            // that SaveSettings later stores as HeaderLineAlignment.
            if (sender == btnHeaderAlignLeft) {
                txtHeaderLine.TextAlign = HorizontalAlignment.Left;
            }
            if (sender == btnHeaderAlignCenter) {
                txtHeaderLine.TextAlign = HorizontalAlignment.Center;
            }
            if (sender == btnHeaderAlignRight) {
                txtHeaderLine.TextAlign = HorizontalAlignment.Right;
            }
        }

        private void chkShowObsWithDist_CheckedChanged(object sender, EventArgs e) {
            // With "show with distance" checked, the "only distance" box is locked; its checked
            // state is kept and still saved.
            chkShowObsOnlyDist.Enabled = !chkShowObsWithDist.Checked;
        }
        #endregion

        #endregion

        #region Form oriented functions

        /// <summary>
        /// Die Sprache des Formulares einrichten
        /// </summary>
        private void InitLanguage() {
            const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgSettings";

            // Each Txt call passes this class name, a key and an English text, and the result
            // replaces the designer caption.
            this.Text        = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "Title", "OSD settings");
            //Menu
            fileToolStripMenuItem.Text       = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "menuFile", "File");
            expertModeToolStripMenuItem.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "menuExpert", "Expert mode");
            //Tabs
            tabCommonSettings.Text       = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabCommonSettings", "Common");
            tabInternalSettings.Text     = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabInternalSettings", "Internal");
            tabAdvancedSettings.Text     = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabAdvancedSettings", "Advanced");
            tabFuncValAssignments.Text   = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabFuncValAssignments", "Function and value assignments");
            tabOSDObjects.Text           = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "tabOSDObjects", "OSD objects");
            grpLoggingSettings.Text      = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grpLoggingSettings", "Logging");
            grpOtherSettings.Text        = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grpOtherSettings", "Other settings");

            //Tabelle mit den konfigurierten OSD Objekten
            grdObjectsColObject.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColObject", "Object");
            grdObjectsColOnOff.HeaderText  = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColOnOff", "On / Off");
            grdObjectsColXPos.HeaderText   = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColXPos", "X");
            grdObjectsColYPos.HeaderText   = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColYPos", "Y");

            //Manuelle OSD-Objekte
            lblManualOSDObjects.Text               = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblManualOSDObjects", "Manual OSD objects");
            // Uses the same key as the object grid's On/Off column, with different English text.
            grdManualOSDObjectsColOnOff.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColOnOff", "On/Off");
            grdManualOSDObjectsColInterval.HeaderText  = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColInterval", "Interval");
            grdManualOSDObjectsColXPos.HeaderText  = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColXPos", "X");
            grdManualOSDObjectsColYPos.HeaderText  = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColYPos", "Y");
            grdManualOSDObjectsColValue.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColValue", "Value");
            grdManualOSDObjectsColFormat.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColFormat", "Format");
            grdManualOSDObjectsColDispWidth.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColDispWidth", "Width");
            grdManualOSDObjectsColPrefix.HeaderText  = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColPrefix", "Prefix");
            grdManualOSDObjectsColPostfix.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColPostfix", "Postfix");

            //Date&Time
            btnSetDateTime.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnSetDateTime", "Set Date and Time");

            //Zuordnung der Funktionen und Werte zu den Platinen grdFunctions und grdValues
            grdFunctionsColFunction.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColFunction", "Function");
            grdFunctionsColDevice.HeaderText    = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColDevice", "Device");
            grdFunctionsColAltDevice.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColAltDevice", "alt. Device");

            grdValuesColValue.HeaderText     = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColValue", "Value");
            grdValuesColDevice.HeaderText    = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColDevice", "Device");
            grdValuesColAltDevice.HeaderText = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "grdHeaderColAltDevice", "alt. Device");
            //Buttons
            //*********  grFunctions
            btnResetFunctionAssignments.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnResetFunctions", "Reset Functions");
            btnAllFunctionsLike1.Text    = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnAllFunctionsLike1",    "All like first");
            btnAllFunctionsLike1Alt.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnAllFunctionsLike1Alt", "All like first");
            //*********  grdValues
            btnResetValueAssignments.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnResetValues",      "Reset Values");
            btnAllValuesLike1.Text        = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnAllValuesLike1",    "All like first");
            btnAllValuesLike1Alt.Text     = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnAllValuesLike1Alt", "All like first");


            //Common settings
            lblDisplayTimeForObs.Text     = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.ObservationDisplayTime);
            // Labels tied to a stored setting take their caption from OSDSettingTranslations by
            // setting ID rather than from a text key.
            lblDisplayLineForObs.Text     = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.ObservationDisplayLine);
            lblLeftBorderForObs.Text      = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.ObservationLeftBorder);
            lblRightBorderForObs.Text     = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.ObservationRightBorder);
            lblDisplayLineForProjectBar.Text = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.ProjectBarDisplayLine);
            lblLeftBorderForProjectBar.Text  = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.ProjectBarLeftBorder);
            lblRightBorderForProjectBar.Text = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.ProjectBarRightBorder);
            lblDisplayLineForSecData.Text = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.SecDataDisplayLine);
            lblDisplayLineForSecData.Text = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.SecDataDisplayLine);
            lblDisplayLineForOtherData.Text  = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.OtherDataDisplayLine);
            //Header line
            lblHeaderLine.Text = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.HeaderLineText);

            //Common settings - checkboxes
            chkAutoShowObservation.Text       = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.AutoShowObservation);
            chkAutoRemoveObservation.Text     = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.AutoRemoveObservation);
            chkProjectBarWithSecData.Text     = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.ProjectBarWithSecData);
            chkProjectBarWithOtherData.Text   = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.ProjectBarWithOtherData);
            chkDescWithSecData.Text           = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.DescWithSecData);
            chkDescWithOtherData.Text         = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.DescWithOtherData);
            chkShowObsWithDist.Text           = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.ShowObsWithDist);
            chkShowObsOnlyDist.Text           = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.ShowObsOnlyDist);
            chkAutoSwitchOSDDistanceObject.Text = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.AutoSwitchOSDDistanceObject);
            chkManualDistanceToOSD.Text       = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.SendManualDistanceToOSD);
            chkFuDontChangeDistCounter.Text   = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.DontChangeDistCounterForLaterals);
            chkLargePanelButtons.Text         = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.PanelLargeButtons);
            txtOSDPanelButtonSize.Text        = OSDSettingTranslations.SettingName(Settings.ValvaRiaCOMMSettings.PanelButtonSize);

            //Logging
            chkSerialProtocol.Text            = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "chkSerialProtocol",      "Serial protocol");
            chkLogFunctionExecute.Text        = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "chkLogFunctionExecute",  "Function execute");
            chkLogGetValue.Text               = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "chkLogGetValue",         "Get value");
            chkLogSetValue.Text               = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "chkLogSetValue",         "Set value");
            chkReadDeviceSetting.Text         = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "chkReadDeviceSetting",   "Read device setting");
            chkLogAliveMessages.Text          = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "chkLogAliveMessages",    "Alive messages");
            chkWriteStackTrace.Text           = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "chkWriteStackTrace",     "Write stack trace");
            chkWriteRelativeTime.Text         = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "chkWriteRelativeTime",   "Write relative time");
            lblLogLevel.Text                  = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblLogLevel",            "Log level (def: 2)");
            lblCommonLogging.Text             = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblCommonLogging",       "Common");
            chkDontResetLogSettings.Text      = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "chkDontResetLogSettings","Don't reset log settings daily");
            chkLogToFile.Text                 = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "chkLogToFile",           "Log to file");
            chkActivateDebugLogSettings.Text  = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "chkActivateDebugLogSettings", "Activate debug log settings");

            //Other settings
            chkShowInternalDeviceSettings.Text= OSDSettingTranslations.DeviceSettingName(Settings.DevSettings.ShowInternalDevSettings);
            btnLogFileInfoBasic.Text          = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnLogFileInfoBasic",    "Log file info (basic)");
            btnLogFileInfoAdvanced.Text       = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnLogFileInfoAdvanced", "Log file info (advanced)");
            btnLogLoadedModules.Text          = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnLogLoadedModules",    "Log loaded modules");
        }

        /// <summary>
        /// Einstellungen laden
        /// </summary>
        private void LoadSettings() {
            // When the device setting is false the Internal tab is removed; SetExpertMode may
            // later remove it again for CommonTabOnly.
            if (!(bool)Settings.GetDeviceSetting(Settings.DevSettings.ShowInternalDevSettings)) {
                //Internal-TabPage  nicht anzeigen
                tabControl1.TabPages.Remove(tabInternalSettings);
            }
            //Logging
            chkSerialProtocol.Checked         = (clsLogging.GetPrivateLogSetting("TORLATIX.clsSerial", "SerialProtocol") > 0         ? true : false);
            chkLogFunctionExecute.Checked     = (clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "FunctionExecute") > 0     ? true : false);
            chkLogSetValue.Checked            = (clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "SetValue") > 0            ? true : false);
            chkLogGetValue.Checked            = (clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "GetValue") > 0            ? true : false);
            // This flag is read with an extra argument 1 that the other log flags omit; its
            // checkbox is hidden but is still loaded and saved.
            chkReadDeviceSetting.Checked      = (clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "ReadDeviceSetting", 1) > 0? true : false);
            chkLogAliveMessages.Checked       = (clsLogging.GetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "AliveMessages") > 0       ? true : false);
            chkWriteStackTrace.Checked        = clsLogging.WriteStackTrace;
            chkWriteRelativeTime.Checked      = clsLogging.WriteRelativeTime;
            int setLogLevel = clsLogging.LogLevel;
            // Stored values are clipped into the control's range before assignment, since
            // NumericUpDown rejects out-of-range values; for the 0 to 10 range a stored 12 becomes
            // 10 and -1 becomes 0.
            numLogLevel.Value = Math.Max((int)numLogLevel.Minimum, Math.Min(setLogLevel, (int)numLogLevel.Maximum));

            //Other device settings
            chkShowInternalDeviceSettings.Checked = Settings.GetDeviceSettingBool(Settings.DevSettings.ShowInternalDevSettings);

            //OSD settings
            int setWCCOMM = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationDisplayTime);
            // Same limiting with the 1 to 30 range: a stored 45 becomes 30 and 0 becomes 1.
            numDisplayTimeForObs.Value = Math.Max((int)numDisplayTimeForObs.Minimum, Math.Min(setWCCOMM, (int)numDisplayTimeForObs.Maximum));
            setWCCOMM = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationDisplayLine);
            numDisplayLineForObs.Value = Math.Max((int)numDisplayLineForObs.Minimum, Math.Min(setWCCOMM, (int)numDisplayLineForObs.Maximum));
            setWCCOMM = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationLeftBorder);
            // The two observation borders pass the value together with the control's Minimum and
            // Maximum to clsMath.Clamp instead of the Math.Max and Math.Min pair used elsewhere.
            numLeftBorderForObs.Value = clsMath.Clamp(setWCCOMM, (int)numLeftBorderForObs.Minimum, (int)numLeftBorderForObs.Maximum);
            setWCCOMM = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationRightBorder);
            numRightBorderForObs.Value = clsMath.Clamp(setWCCOMM, (int)numRightBorderForObs.Minimum, (int)numRightBorderForObs.Maximum);
            setWCCOMM = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarDisplayLine);
            numDisplayLineForProjectBar.Value = Math.Max((int)numDisplayLineForProjectBar.Minimum, Math.Min(setWCCOMM, (int)numDisplayLineForProjectBar.Maximum));
            setWCCOMM = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarLeftBorder);
            numLeftBorderForProjectBar.Value = Math.Max((int)numLeftBorderForProjectBar.Minimum, Math.Min(setWCCOMM, (int)numLeftBorderForProjectBar.Maximum));
            setWCCOMM = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarRightBorder);
            numRightBorderForProjectBar.Value = Math.Max((int)numRightBorderForProjectBar.Minimum, Math.Min(setWCCOMM, (int)numRightBorderForProjectBar.Maximum));
            setWCCOMM = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SecDataDisplayLine);
            numDisplayLineForSecData.Value = Math.Max((int)numDisplayLineForSecData.Minimum, Math.Min(setWCCOMM, (int)numDisplayLineForSecData.Maximum));
            setWCCOMM = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.OtherDataDisplayLine);
            numDisplayLineForOtherData.Value = Math.Max((int)numDisplayLineForOtherData.Minimum, Math.Min(setWCCOMM, (int)numDisplayLineForOtherData.Maximum));

            //Common settings
            chkAutoShowObservation.Checked            = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.AutoShowObservation);
            chkAutoRemoveObservation.Checked          = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.AutoRemoveObservation);
            chkProjectBarWithSecData.Checked          = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarWithSecData);
            chkProjectBarWithOtherData.Checked        = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarWithOtherData);
            chkDescWithSecData.Checked                = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DescWithSecData);
            chkDescWithOtherData.Checked              = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DescWithOtherData);
            chkShowObsWithDist.Checked                = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ShowObsWithDist);
            chkShowObsOnlyDist.Checked                = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ShowObsOnlyDist);
            chkAutoSwitchOSDDistanceObject.Checked    = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.AutoSwitchOSDDistanceObject);
            chkManualDistanceToOSD.Checked            = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SendManualDistanceToOSD);
            chkFuDontChangeDistCounter.Checked        = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DontChangeDistCounterForLaterals);
            chkLargePanelButtons.Checked              = (bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelLargeButtons);
            setWCCOMM = (int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelButtonSize);
            // Button size range is 1 to 8, so a stored 12 shows as 8 and 0 as 1.
            numOSDPanelButtonSize.Value = Math.Max((int)numOSDPanelButtonSize.Minimum, Math.Min(setWCCOMM, (int)numOSDPanelButtonSize.Maximum));

            //Header line
            if (m_ValvaRiaCOMM.CheckFunction(Functions.ShowTCRFrame) != ReturnCodes.OK) {
                // Without the ShowTCRFrame function the header controls are disabled, but the
                // stored text and alignment are still loaded below and saved again on exit.
                txtHeaderLine.Enabled           = false;
                btnHeaderAlignLeft.Enabled      = false;
                btnHeaderAlignCenter.Enabled    = false;
                btnHeaderAlignRight.Enabled     = false;
            }
            txtHeaderLine.Text        = (string)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.HeaderLineText);
            // The stored integer is compared with the HorizontalAlignment values; Left and any
            // unknown number both give left alignment.
            switch ((int)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.HeaderLineAlignment)) {
            case (int)System.Windows.Forms.HorizontalAlignment.Right:
                txtHeaderLine.TextAlign     = System.Windows.Forms.HorizontalAlignment.Right;
                break;
            case (int)System.Windows.Forms.HorizontalAlignment.Center:
                txtHeaderLine.TextAlign     = System.Windows.Forms.HorizontalAlignment.Center;
                break;
            case (int)System.Windows.Forms.HorizontalAlignment.Left:
            default:
                txtHeaderLine.TextAlign     = System.Windows.Forms.HorizontalAlignment.Left;
                break;
            }

            //Advanced settings
            chkDontResetLogSettings.Checked     = clsLogging.DontResetLogSettings;
            // These three flags are read from and written back to clsLogging directly, not through
            // the Settings store.
            chkLogToFile.Checked                = clsLogging.EnableLogToFile;
            chkActivateDebugLogSettings.Checked = clsLogging.AutoEnableDebugLogSettings;
        }
        #endregion

        /// <summary>
        /// Turns the grids into the internal string fields, flushes and writes each device's OSD
        /// objects, then writes the log flags and all common settings; both Save and Apply call it
        /// after validation.
        /// </summary>
        private void SaveSettings() {
            #region Abspeichern der manuellen OSD-Objekte
            //********************************************
            ManualObjects = "";
            // Rows without a chosen value, such as the grid's empty new-entry row, are skipped.
            for (int r = 0; r < grdManualOSDObjects.RowCount; r++) {
                if (grdManualOSDObjects.Rows[r].Cells[4].Value != null) {
                    try {
                        // A null check cell counts as off, so a row whose check box was never
                        // touched saves "0".
                        bool IsActive = ((grdManualOSDObjects.Rows[r].Cells[0].Value != null) && ((bool)(grdManualOSDObjects.Rows[r].Cells[0].Value)));
                        // Each row becomes nine ';' fields ended by '|'; for example active, X 5,
                        // Y 3, value 12, format "0.00", empty width, prefix "D=" and postfix "m"
                        // give "1;200;5;3;12;0.00;;D=;m|".
                        string strObj = (IsActive ? "1" : "0")
                                        + ";" + 200.ToString()
                                        + ";" + int.Parse((string)(grdManualOSDObjects.Rows[r].Cells[2].Value)).ToString()
                                        + ";" + int.Parse((string)(grdManualOSDObjects.Rows[r].Cells[3].Value)).ToString()
                                        + ";" + ((int)grdManualOSDObjects.Rows[r].Cells[4].Value).ToString()
                                        + ";" + (grdManualOSDObjects.Rows[r].Cells[5].Value != null ? grdManualOSDObjects.Rows[r].Cells[5].Value.ToString() : null)
                                        + ";" + (grdManualOSDObjects.Rows[r].Cells[6].Value != null ? grdManualOSDObjects.Rows[r].Cells[6].Value.ToString() : null)
                                        + ";" + (grdManualOSDObjects.Rows[r].Cells[7].Value != null ? grdManualOSDObjects.Rows[r].Cells[7].Value.ToString() : null)
                                        + ";" + (grdManualOSDObjects.Rows[r].Cells[8].Value != null ? grdManualOSDObjects.Rows[r].Cells[8].Value.ToString() : null)
                                        + "|";
                        // Good rows are appended in grid order; a row that throws is only logged,
                        // and the rows after it are still saved.
                        ManualObjects += strObj;
                    }
                    catch {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.vbMsgTypeError, clsCore.enmClassTypes.BaseStuff, CLASSNAME_LOG, "SaveSettings", "Invalid data for manual object in Row: " + (r + 1).ToString());
                    }
                }
            }
            //********************************************

            #endregion

            #region Abspeichern der Zuordnung der Funktionen und Werte zu der Platine
            //********************************************
            FunctionsToDevices   = new string[m_CntConfiguredDevices];
            // One string per configured device; entry c collects the IDs whose combo shows device
            // number c+1.
            FunctionsToAltDevices = new string[m_CntConfiguredDevices];
            ValuesToDevices      = new string[m_CntConfiguredDevices];
            ValuesToAltDevices    = new string[m_CntConfiguredDevices];

            // Entry 0 of each array is set to an empty string here; the loop below fills entries
            // from 1 upward.
            FunctionsToDevices[0]   = "";
            FunctionsToAltDevices[0] = "";
            ValuesToDevices[0]      = "";
            ValuesToAltDevices[0]    = "";
            for (int c = 1; c < m_CntConfiguredDevices; c++) {
                FunctionsToDevices[c]   = "";
                FunctionsToAltDevices[c] = "";
                ValuesToDevices[c]      = "";
                ValuesToAltDevices[c]    = "";
                for (int r = 0; r < grdFunctions.RowCount; r++) {
                    // The combo cell holds a string, so the check compares text; for device c = 1
                    // any row showing "2" adds its FunctionID, giving for example "5|9|".
                    if ((string)((DataGridViewComboBoxCell)grdFunctions.Rows[r].Cells[1]).Value == (c + 1).ToString()) {
                        FunctionsToDevices[c]    = FunctionsToDevices[c]   + ((int)((FunctionTableEntry)grdFunctions.Rows[r].Cells[0].Value).FunctionID).ToString() + "|";
                    }
                    if ((string)((DataGridViewComboBoxCell)grdFunctions.Rows[r].Cells[2]).Value == (c + 1).ToString()) {
                        FunctionsToAltDevices[c] = FunctionsToAltDevices[c] + ((int)((FunctionTableEntry)grdFunctions.Rows[r].Cells[0].Value).FunctionID).ToString() + "|";
                    }
                }
                for (int r = 0; r < grdValues.RowCount; r++) {
                    if ((string)((DataGridViewComboBoxCell)grdValues.Rows[r].Cells[1]).Value == (c + 1).ToString()) {
                        // Values are collected the same way as functions; for example value rows 3
                        // and 7 set to "2" give "3|7|" in entry 1.
                        ValuesToDevices[c]    = ValuesToDevices[c]    + ((int)((ValueTableEntry)grdValues.Rows[r].Cells[0].Value).ValueID).ToString() + "|";
                    }
                    if ((string)((DataGridViewComboBoxCell)grdValues.Rows[r].Cells[2]).Value == (c + 1).ToString()) {
                        ValuesToAltDevices[c] = ValuesToAltDevices[c] + ((int)((ValueTableEntry)grdValues.Rows[r].Cells[0].Value).ValueID).ToString() + "|";
                    }
                }
            }
            //********************************************
            #endregion

            #region Abspeichern der OSD-Objekte der Platinen

            SaveCurrentDeviceObjectsToVars();
            // The flush call just above first copies the visible grid into the cache, so edits
            // made since the last device switch are included when each device's objects are
            // written.
            for (int device = 0; device < m_configuredDevices.Length; device++) {
                m_ValvaRiaCOMM.SaveDeviceConfig(m_ConfOSDObjectsAllDevices[device], m_configuredDevices[device].DeviceID);
            }
            #endregion

            //Logging
            clsLogging.SetPrivateLogSetting("TORLATIX.clsSerial",  "SerialProtocol",     chkSerialProtocol.Checked       ? 1 : 0);
            // Check states are stored as 1 or 0 under the same class and key names that
            // LoadSettings reads.
            clsLogging.SetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "FunctionExecute",    chkLogFunctionExecute.Checked   ? 1 : 0);
            clsLogging.SetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "SetValue",           chkLogSetValue.Checked          ? 1 : 0);
            clsLogging.SetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "GetValue",           chkLogGetValue.Checked          ? 1 : 0);
            clsLogging.SetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "ReadDeviceSetting",  chkReadDeviceSetting.Checked    ? 1 : 0);
            clsLogging.SetPrivateLogSetting("TORLATIX.ValvaRiaCOMM", "AliveMessages",      chkLogAliveMessages.Checked     ? 1 : 0);
            clsLogging.WriteStackTrace  = chkWriteStackTrace.Checked;
            clsLogging.WriteRelativeTime = chkWriteRelativeTime.Checked;
            // Written as an int; the control's 0 to 10 range bounds the stored value.
            clsLogging.LogLevel         = (int)numLogLevel.Value;
            //Common settings
            Settings.SetDeviceSetting(Settings.DevSettings.ShowInternalDevSettings,       chkShowInternalDeviceSettings.Checked);

            // These settings receive the decimal Value of the controls directly, while
            // LoadSettings casts the stored object to int on reading.
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationDisplayTime,     numDisplayTimeForObs.Value);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationDisplayLine,     numDisplayLineForObs.Value);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationLeftBorder,      numLeftBorderForObs.Value);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ObservationRightBorder,     numRightBorderForObs.Value);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarDisplayLine,      numDisplayLineForProjectBar.Value);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarLeftBorder,       numLeftBorderForProjectBar.Value);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarRightBorder,      numRightBorderForProjectBar.Value);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SecDataDisplayLine,         numDisplayLineForSecData.Value);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.OtherDataDisplayLine,       numDisplayLineForOtherData.Value);

            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.AutoShowObservation,        chkAutoShowObservation.Checked);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.AutoRemoveObservation,      chkAutoRemoveObservation.Checked);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarWithSecData,      chkProjectBarWithSecData.Checked);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ProjectBarWithOtherData,    chkProjectBarWithOtherData.Checked);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DescWithSecData,            chkDescWithSecData.Checked);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DescWithOtherData,          chkDescWithOtherData.Checked);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ShowObsWithDist,            chkShowObsWithDist.Checked);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.ShowObsOnlyDist,            chkShowObsOnlyDist.Checked);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.AutoSwitchOSDDistanceObject, chkAutoSwitchOSDDistanceObject.Checked);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.SendManualDistanceToOSD,     chkManualDistanceToOSD.Checked);
            // Passes the extra "" and 0 arguments to this setter, just as the Load handler does
            // when it reads DontResetFVAssignments.
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DontChangeDistCounterForLaterals, chkFuDontChangeDistCounter.Checked, "", 0);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelLargeButtons,          chkLargePanelButtons.Checked);
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.PanelButtonSize,            numOSDPanelButtonSize.Value);
            //Header line
            Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.HeaderLineText,       txtHeaderLine.Text);
            // The alignment is stored as the enum's integer, which the switch in LoadSettings
            // compares against on the next load.
            switch (txtHeaderLine.TextAlign) {
            case HorizontalAlignment.Left:
                Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.HeaderLineAlignment,       (int)System.Windows.Forms.HorizontalAlignment.Left);
                break;
            case HorizontalAlignment.Right:
                Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.HeaderLineAlignment,       (int)System.Windows.Forms.HorizontalAlignment.Right);
                break;
            case HorizontalAlignment.Center:
                Settings.SetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.HeaderLineAlignment,       (int)System.Windows.Forms.HorizontalAlignment.Center);
                break;
            }

            //Advanced settings
            clsLogging.DontResetLogSettings         = chkDontResetLogSettings.Checked;
            clsLogging.EnableLogToFile              = chkLogToFile.Checked;

            // Unlike the other logging values, these three flags are only read and written here,
            // with no other control depending on them.
            clsLogging.AutoEnableDebugLogSettings   = chkActivateDebugLogSettings.Checked;
        }

        /// <summary>
        /// Returns false, after showing one error box, at the first row with a bad field; Save and
        /// Apply then stop before anything is written.
        /// </summary>
        private bool ValidateManualObjects() {
            if ((bool)Settings.GetValvaRiaCOMMSetting(Settings.ValvaRiaCOMMSettings.DontValidateManualObjects)) return true; //for testing allow arbitrary inputs

            DataGridViewRow row;
            int i;
            string strFieldName = null;
            // Each row is checked independently; strFieldName is reset per row so an earlier row's
            // field name cannot leak into the next message.
            for (int r = 0; r < grdManualOSDObjects.RowCount; r++) {
                row = grdManualOSDObjects.Rows[r];
                strFieldName = null;
                // Width stays 0 unless a non-empty width parses, and 0 means the format string
                // gets no alignment part.
                int w = 0;
                // Rows without a chosen value are skipped, matching the rows SaveSettings skips.
                if (grdManualOSDObjects.Rows[r].Cells[4].Value != null) {
                    // Later checks overwrite strFieldName, so when several fields fail, the last
                    // failing one in the order X, Y, Width, Format is reported.
                    if (!int.TryParse((string)row.Cells[2].Value, out i)) strFieldName = grdManualOSDObjectsColXPos.HeaderText;
                    if (!int.TryParse((string)row.Cells[3].Value, out i)) strFieldName = grdManualOSDObjectsColYPos.HeaderText;
                    if ((row.Cells[6].Value != null) && ((string)(row.Cells[6].Value)).Length > 0) {
                        if (!int.TryParse((string)row.Cells[6].Value, out i)) strFieldName = grdManualOSDObjectsColDispWidth.HeaderText;
                        // After a failed TryParse, i is 0, so a bad width also leaves w at 0 and
                        // the test format below has no alignment.
                        w = i;
                    }
                    // Builds the same composite format that is used for display: prefix, "{0",
                    // optional ",width", ":format", "}", postfix; prefix "D=", width 6, format
                    // "0.00" and postfix "m" give "D={0,6:0.00}m".
                    string format = (string)row.Cells[7].Value + "{0" + (w != 0 ? "," + w.ToString() : "") + ":" + (string)row.Cells[5].Value + "}" + (string)row.Cells[8].Value;
                    try {
                        // A sample of the value's own type is formatted so a format string that
                        // does not fit that type throws; a numeric format such as "0.00" is not
                        // valid for a TimeSpan.
                        switch ((Values)grdManualOSDObjects.Rows[r].Cells[4].Value) {
                        case Values.Date:
                            string.Format(format, DateTime.Now);
                            break;
                        case Values.Time_Date:
                        case Values.Time_CurrentMarkerLength:
                            // These two values are formatted with a TimeSpan of 1000 seconds.
                            string.Format(format, TimeSpan.FromSeconds(1000));
                            break;
                        default:
                            // Every other value is tested as a double 0, so numeric formats pass
                            // and date-only patterns are checked against a number.
                            string.Format(format, (double)0);
                            break;
                        }
                    }
                    catch {
                        // Any exception while formatting is blamed on the Format column, including
                        // braces in the prefix or postfix that break the composite string.
                        strFieldName = grdManualOSDObjectsColFormat.HeaderText;
                    }
                    if (strFieldName != null) {
                        string strHeader = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "errManualObjectsHdr", "Error validating manual objects");
                        // Row numbers are shown 1-based, and the column name comes from the
                        // translated header, so the message matches what the user sees.
                        MessageBox.Show(IFaceVXTranslation.Txt(CLASS_NAME_LNG, "errManualObjectsMsg", "Error in line {0}, column \"{1}\"", r + 1, strFieldName), strHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        #region internal functions

        private void SetExpertMode() {
            // Adding puts the Advanced tab at the end of the tab strip; the Contains checks keep
            // it from being added twice or removed when absent.
            if (expertModeToolStripMenuItem.Checked) {
                if (!(tabControl1.TabPages.Contains(tabAdvancedSettings))) {
                    tabControl1.TabPages.Add(tabAdvancedSettings);
                }
            } else {
                if (tabControl1.TabPages.Contains(tabAdvancedSettings)) {
                    tabControl1.TabPages.Remove(tabAdvancedSettings);
                }
            }
            // When CommonTabOnly is set, the object, assignment and Internal tabs are removed on
            // every call, whatever the expert state.
            if (CommonTabOnly) {
                tabControl1.TabPages.Remove(tabOSDObjects);
                tabControl1.TabPages.Remove(tabFuncValAssignments);
                tabControl1.TabPages.Remove(tabInternalSettings);
            }
        }

        /// <summary>
        /// Copies the object grid back into the cache slot of the device it shows, row r to entry
        /// r; called before every device switch and once more by SaveSettings.
        /// </summary>
        private void SaveCurrentDeviceObjectsToVars() {
            // At -1 no device has been shown yet, so there is nothing to copy.
            if (m_LastSelectedDeviceIndex >= 0) {
                for (int r = 0; r < grdObjects.RowCount; r++) {
                    if (grdObjects.Rows[r].Cells[0].Value != null) {
                        try {
                            // The check cell value is cast to bool; a row whose value cannot be
                            // read or parsed is logged by its Tag and left unchanged in the cache.
                            m_ConfOSDObjectsAllDevices[m_LastSelectedDeviceIndex][r].InitIsActive = (bool) grdObjects.Rows[r].Cells[1].Value;
                            // The read-only flag marks rows that cannot be positioned; their "--"
                            // cells are not parsed and the position is stored as 0,0.
                            if (!grdObjects.Rows[r].Cells[2].ReadOnly) {
                                m_ConfOSDObjectsAllDevices[m_LastSelectedDeviceIndex][r].InitXPos = int.Parse((string)grdObjects.Rows[r].Cells[2].Value);
                                m_ConfOSDObjectsAllDevices[m_LastSelectedDeviceIndex][r].InitYPos = int.Parse((string)grdObjects.Rows[r].Cells[3].Value);
                            } else {
                                m_ConfOSDObjectsAllDevices[m_LastSelectedDeviceIndex][r].InitXPos = 0;
                                m_ConfOSDObjectsAllDevices[m_LastSelectedDeviceIndex][r].InitYPos = 0;

                            }
                        }
                        catch {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.vbMsgTypeError, clsCore.enmClassTypes.BaseStuff, CLASSNAME_LOG, "SaveCurrentDeviceObjectsToVars", "Invalid data for object: " + grdObjects.Rows[r].Tag.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One entry of the file list reported by LogFileInfo: file name, optional subfolder, an
        /// assembly flag and an optional group heading.
        /// </summary>
        private class LogFile {
            public string FileName;
            public string SubFolder;
            public bool IsAssembly;
            public string Header; // Only when writing to log file

            public LogFile(string FileName, string SubFolder, bool IsAssembly, string Header) {
                this.FileName = FileName;
                this.SubFolder = SubFolder;
                this.IsAssembly = IsAssembly;
                this.Header = Header;
            }
        }

        /// <summary>
        /// Order matters: entries are reported top to bottom, and an entry with a Header starts a
        /// new group heading in the log before its own line.
        /// </summary>
        private LogFile[] m_AllLogFiles = new LogFile[] {
            #region LogFile
            new LogFile("TORLATIX.Core.dll"                  , null                     , true , "ML Assemblies"),
            new LogFile("TORLATIX.Tech.CS.dll"               , null                     , true , null),
            new LogFile("TORLATIX.MiraRio.dll"         , null                     , true , null),
            new LogFile("TORLATIX.LaserScan.dll"             , null                     , true , null),
            new LogFile("ValvaRiaTG09.dll"                  , null                     , true , null),
            new LogFile("MultiUSB.dll"                    , null                     , false, "common non .net dlls"),
            new LogFile("sgkst32.dll"                     , null                     , false, null),
            new LogFile("mid2250.dll"                     , null                     , false, null),
            new LogFile("DmacroP_VC.dll"                  , null                     , false, null),
            new LogFile("HVCom.dll"                       , null                     , false, null),
            new LogFile("RenvenoHardwareInterface.dll"    , null                     , false, null),
            new LogFile("hidapi.dll"                      , null                     , false, null),
            new LogFile("PushspiderAPI.dll"               , null                     , false, null),
            new LogFile("GMFBridge.dll"                   , null                     , false, null),
            new LogFile("propertypages.dll"               , null                     , false, "Vitec"),
            new LogFile("SettingsPage.dll"                , null                     , false, null),
            new LogFile("Interop.LiveWireLib.dll"         , null                     , false, null),
            new LogFile("LivewireCSharpShell.dll"         , null                     , false, null),
            new LogFile("WirePool.dll"                    , null                     , false, null),
            new LogFile("VTG2GCOM.dll"                    , null                     , false, "VTG2"),
            new LogFile("wsc32.dll"                       , null                     , false, null),
            new LogFile("ftd2xx.dll"                      , null                     , false, null),
            new LogFile("TIS.Imaging.ICImagingControl34.dll", null                   , false, "IC3"),
            new LogFile("TIS_UDSHL11.dll"                 , null                     , false, null),
            new LogFile("ConfigClasses.dll"               , "Elecard"                , false, "Elecard player"),
            new LogFile("MpegPlayer.dll"                  , "Elecard"                , false, null),
            new LogFile("eaacd.ax"                        , "Elecard\\Components"    , false, null),
            new LogFile("eavcdec.ax"                      , "Elecard\\Components"    , false, null),
            new LogFile("ecc.ax"                          , "Elecard\\Components"    , false, null),
            new LogFile("efgrabber.ax"                    , "Elecard\\Components"    , false, null),
            new LogFile("eflsu.ax"                        , "Elecard\\Components"    , false, null),
            new LogFile("efls.ax"                         , "Elecard\\Components"    , false, null),
            new LogFile("ElGViewer.dll"                   , "Elecard\\Components"    , false, null),
            new LogFile("em2vd.ax"                        , "Elecard\\Components"    , false, null),
            new LogFile("em4vdec.ax"                      , "Elecard\\Components"    , false, null),
            new LogFile("emad.ax"                         , "Elecard\\Components"    , false, null),
            new LogFile("emp4dmx.ax"                      , "Elecard\\Components"    , false, null),
            new LogFile("empgdmx.ax"                      , "Elecard\\Components"    , false, null),
            new LogFile("enwsplus.ax"                     , "Elecard\\Components"    , false, null),
            new LogFile("ertspnws.ax"                     , "Elecard\\Components"    , false, null),
            new LogFile("ecfg.dll"                        , "Elecard\\module"        , false, null),
            new LogFile("esnkrnd.dll"                     , "Elecard\\module"        , false, null),
            new LogFile("esrcfile.dll"                    , "Elecard\\module"        , false, null),

            new LogFile("TORLATIX.ValvaRia.Unfolding.dll"      , null                     , false, "ValvaRia VX")
            #endregion
        };
        #endregion

        /// <summary>
        /// Writes the short form of the file report.
        /// </summary>
        private void btnLogFileInfoBasic_Click(object sender, EventArgs e) {
            LogFileInfo(false);
        }

        /// <summary>
        /// Same report as the basic button, but with verbose set, passed on to every
        /// clsFH.LogFileInfo call.
        /// </summary>
        private void btnLogFileInfoAdvanced_Click(object sender, EventArgs e) {
            LogFileInfo(true);
        }

        /// <summary>
        /// Logs the running program's own file first, then each entry of m_AllLogFiles; any
        /// exception ends the report and is written to the log instead of being shown.
        /// </summary>
        private void LogFileInfo(bool verbose) {
            try {
                // The application's path and full file name are combined to find the executable
                // being reported.
                clsFH.LogFileInfo(Path.Combine(clsCore.RunningAppPath, clsCore.RunningAppFullFileName), verbose);

                string strFilePath;

                foreach (LogFile currLogFile in m_AllLogFiles) {
                    // Group headings are forced notes, so they appear whatever the current log
                    // level.
                    if (currLogFile.Header != null) {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.vbMsgTypeNote, clsCore.enmClassTypes.General, CLASSNAME_LOG, "LogFileInfo", "-- File group: " + currLogFile.Header + " --");
                    }

                    // Files with a SubFolder are searched in that subfolder of the assembly and
                    // application folders, the others in the local folders.
                    if (currLogFile.SubFolder != null) {
                        // Entries with a SubFolder are searched with the assembly and application
                        // subpath flags; a found file is reported from the returned folder joined
                        // with its name.
                        if (clsFH.SearchFile(currLogFile.FileName, "", "", currLogFile.SubFolder, clsFH.enmSearchFlags.AsmSubPath | clsFH.enmSearchFlags.AppSubPath, out strFilePath)) {
                            clsFH.LogFileInfo(Path.Combine(strFilePath, currLogFile.FileName), verbose);
                        } else {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.vbMsgTypeNote, clsCore.enmClassTypes.General, CLASSNAME_LOG, "LogFileInfo", "Not found: " + currLogFile.FileName);
                        }
                    } else if (clsFH.SearchFile(currLogFile.FileName, "", "", "", clsFH.enmSearchFlags.AllLocal, out strFilePath)) {
                        // Entries without a SubFolder use the AllLocal search, and the file is
                        // reported from the folder that the search returned.
                        clsFH.LogFileInfo(Path.Combine(strFilePath, currLogFile.FileName), verbose);
                    } else {
                        // A missing file only adds a "Not found" note, and the report goes on with
                        // the next entry.
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.vbMsgTypeNote, clsCore.enmClassTypes.General, CLASSNAME_LOG, "LogFileInfo", "Not found: " + currLogFile.FileName);
                    }
                }
            } catch (Exception ex) {
                clsLogging.WriteException(clsCore.enmClassTypes.General, CLASSNAME_LOG, "LogFileInfo", "", ex);
            }
        }


        /// <summary>
        /// Writes the current directory and then one FileVersionInfo block per module loaded into
        /// this process, all as forced notes.
        /// </summary>
        private void btnLogLoadedModules_Click(object sender, EventArgs e) {
            try {
                string sCurrentDir = Directory.GetCurrentDirectory();
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.vbMsgTypeNote, clsCore.enmClassTypes.BaseStuff, CLASSNAME_LOG, "LogLoadedModules", "Current directory: " + sCurrentDir);

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.vbMsgTypeNote, clsCore.enmClassTypes.BaseStuff, CLASSNAME_LOG, "LogLoadedModules", "List of all loaded modules:");
                // Each module's version text is prefixed with a line break so every block starts
                // on its own line in the log.
                foreach (ProcessModule CurrentModule in Process.GetCurrentProcess().Modules) {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.vbMsgTypeNote, clsCore.enmClassTypes.BaseStuff, CLASSNAME_LOG, "LogLoadedModules", "\r\n" + CurrentModule.FileVersionInfo.ToString());
                }
            } catch (Exception ex) {
                // A failure while listing modules is written to the log as an exception, and the
                // dialog stays usable.
                clsLogging.WriteException(clsCore.enmClassTypes.General, CLASSNAME_LOG, "LogLoadedModules", "", ex);
            }
        }
    }
}
