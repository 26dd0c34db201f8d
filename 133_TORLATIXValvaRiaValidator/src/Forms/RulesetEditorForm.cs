/*
 * Edits validation rule files. Base rulesets are found in a shared documents folder, and extension
 * files are found there or listed in extensions.lst. The form is built in three stages: the
 * constructor builds the UI and the two DataTables, Load reads database column names for
 * autocomplete, and Shown fills both file lists. Choosing a file runs EditValidationFile, which
 * loads a Validation; the scope combo then picks a Scope and the grid picks a Rule. The selected
 * rule is copied into the two DataTables and the detail controls, and cmdRuleSave_Click writes
 * them back. The OK button saves the rule being edited, then saves the whole Validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Data;
using System.Drawing;
using System.IO;
using System.Xml;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using SharedResources = ValvaRia.SharedResources;

namespace TORLATIX.ValvaRia.Validator.Forms
{
    public partial class RulesetEditorForm : Form
    {
        /// <summary>
        /// Class key passed to every Translation call, so the text lookups are grouped under this
        /// name rather than the namespace the class actually lives in.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Validator.UI.RulesetEditorForm";

        /// <summary>
        /// Rebuilt from m_databaseFields each time a Field cell starts editing, then handed to that
        /// cell's TextBox as its custom autocomplete source.
        /// </summary>
        private AutoCompleteStringCollection m_autoCompleteCollectionFields = null;

        /// <summary>
        /// Shared working list that RefreshListRulesets and RefreshListExtensions each clear and
        /// refill; the list boxes bind to filtered ToList copies, so clearing it does not empty the
        /// other list box.
        /// </summary>
        private List<ValidationFileInfo> m_validationFiles = new List<ValidationFileInfo>();

        /// <summary>
        /// Folder scanned for *.xml rule files and home of extensions.lst; set in Initialize and
        /// used as the start folder for the new-extension save dialog.
        /// </summary>
        private string m_rootValidatorFiles = "";

        /// <summary>
        /// Chain of what is being edited: the loaded file, the scope picked in cboScope, and the
        /// rule selected in grdRules; each is replaced when the level above changes.
        /// </summary>
        private Validation m_currentValidation = null;
        private Scope m_currentScope = null;
        private Rule m_currentRule = null;

        /// <summary>
        /// Editable buffers behind grdRuleConditions and grdRuleChecks; they hold the current
        /// rule's conditions and checks until cmdRuleSave_Click converts the rows back into
        /// Condition objects.
        /// </summary>
        DataTable m_tableConditions = null;
        DataTable m_tableChecks = null;

        /// <summary>
        /// Filter string for the open and save file dialogs, set from the translation in
        /// InitializeLanguage.
        /// </summary>
        string m_lngFilterRuleFiles = "";

        /// <summary>
        /// Set only by the OK handler; while false and a file is loaded, closing the form asks
        /// whether to save first.
        /// </summary>
        private bool m_saved = false;

        /// <summary>
        /// All setup is delegated to Initialize, so the designer layout is built before any
        /// language texts, icons or event wiring are applied.
        /// </summary>
        public RulesetEditorForm()
        {
            this.Initialize();
        }

        /// <summary>
        /// InitializeComponent must run first because every later step touches the controls it
        /// creates.
        /// </summary>
        private void Initialize()
        {
            this.InitializeComponent();

            // The runtime steps below read files and shared resources, so they are skipped when
            // the form is hosted by the designer.
            if (this.DesignMode == false)
            {
                // Titel setzen
                this.Text = Application.ProductName;

                // Ordner für Validator-Regelsätze
                m_rootValidatorFiles = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),
                                                    @"TORLATIX\Common\DataValidator");

                // Sprachtexte laden
                this.InitializeLanguage();

                // Aussehen
                this.InitializeUI();

                // Event-Handler verknüpfen
                this.InitializeEventHandlers();

                // Datatables fuer Conditions / Checks initialisieren
                this.InitializeDataTables();
            }
        }

        /// <summary>
        /// These handlers are wired in code, in addition to the ones set in the designer file. The
        /// rulesets and extensions buttons, the form events and the grid events get their handlers
        /// here.
        /// </summary>
        private void InitializeEventHandlers()
        {
            // Button-Events
            cmdRulesetsNew.Click += new System.EventHandler(this.cmdRulesetsNew_Click);
            cmdRulesetsEdit.Click += new System.EventHandler(this.cmdRulesetsEdit_Click);
            cmdRulesetsDelete.Click += new System.EventHandler(this.cmdRulesetsDelete_Click);
            cmdExtensionsNew.Click += new System.EventHandler(this.cmdExtensionsNew_Click);
            cmdExtensionsEdit.Click += new System.EventHandler(this.cmdExtensionsEdit_Click);
            cmdExtensionsDelete.Click += new System.EventHandler(this.cmdExtensionsDelete_Click);

            // Form-Events
            this.Load += new System.EventHandler(this.Form_Load);
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);

            // Combobox-Events
            cboScope.SelectedIndexChanged += new System.EventHandler(this.cboScope_SelectedIndexChanged);

            // Listboxen
            lstRulesets.DoubleClick += new System.EventHandler(this.lstRulesets_DoubleClick);
            lstExtensions.DoubleClick += new System.EventHandler(this.lstExtensions_DoubleClick);

            // Grid-Events
            grdRules.SelectionChanged += new System.EventHandler(this.grdRules_SelectionChanged);
            // Both grids share one CellBeginEdit handler and one EditingControlShowing handler;
            // each handler tells the grids apart through the sender.
            grdRuleChecks.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grdRuleChecks_CellBeginEdit);
            grdRuleConditions.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grdRuleChecks_CellBeginEdit);
            grdRuleChecks.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.grdRuleChecksConditions_EditingControlShowing);
            grdRuleConditions.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.grdRuleChecksConditions_EditingControlShowing);

            // Textbox-Events
            txtScopeInfoExpr.TextChanged += new System.EventHandler(this.txtScopeInfoExpr_TextChanged);
        }

        /// <summary>
        /// Writes the info text straight into the scope on every keystroke, so it takes effect
        /// without the rule Save button; nothing is written while no scope is selected.
        /// </summary>
        private void txtScopeInfoExpr_TextChanged(object sender, EventArgs e)
        {
            if (m_currentScope != null)
            {
                m_currentScope.InfoExpression = txtScopeInfoExpr.Text;
            }
        }

        /// <summary>
        /// Sorted list of database column names used for the autocomplete on Field cells; filled
        /// once in Form_Load.
        /// </summary>
        private List<string> m_databaseFields = new List<string>();

        /// <summary>
        /// Reads the program configuration to find the last-used directory and its connection, then
        /// queries the database for column names. The config file must exist and contain Login and
        /// Connection elements; otherwise Load or the element indexing throws and the handler
        /// stops.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // Datenbankfeldnamen fuer AutoCompelete-Feature ermitteln
            var programConfigPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),
                                                 @"TORLATIX\ValvaRiaVX\Config\Program.config");
            var programConfig = new System.Xml.XmlDocument();
            // The file is expected under the common documents folder at a fixed relative path.
            programConfig.Load(programConfigPath);

            // Verzeichnis auslesen
            var directory = "";
            // Looks for the child whose key attribute is LastDirectory; its text becomes the key
            // used to find the matching entry under Connection. If none matches, directory stays
            // empty.
            foreach (System.Xml.XmlElement subelement in programConfig.DocumentElement.GetElementsByTagName("Login")[0].ChildNodes)
            {
                if (subelement.GetAttribute("key") == "LastDirectory")
                {
                    directory = subelement.InnerText;
                    break;
                }
            }

            // Connection-String auslesen
            var connectionString = "";
            // Picks the connection entry whose key equals the directory found above; with no match
            // the connection string stays empty.
            foreach (System.Xml.XmlElement subelement in programConfig.DocumentElement.GetElementsByTagName("Connection")[0].ChildNodes)
            {
                if (subelement.GetAttribute("key") == directory)
                {
                    connectionString = subelement.InnerText;
                    break;
                }
            }

            // Connection-String selbst zerlegen und Connection mit Credentials erstellen
            var properties = connectionString.Replace("{", "").Replace("}", "").Split(',');
            // The braces are stripped and the text split on commas, and fields are read by
            // position. With fewer than eight parts connectionInfo stays null and the null is
            // passed to DataConnector.
            TORLATIX.Data.ConnectionInfo connectionInfo = null;
            // Positions 0 to 7 are, in order: database type name (parsed into the enum), data
            // source, database name, user name, stored password (passed through
            // CryptoLib.DecryptString), integrated security flag, encrypted flag and options.
            if (properties != null && properties.Length > 7)
            {
                connectionInfo = new TORLATIX.Data.ConnectionInfo();
                connectionInfo.DatabaseType = (TORLATIX.Data.DatabaseType)Enum.Parse(typeof(TORLATIX.Data.DatabaseType), Convert.ToString(properties[0]));
                connectionInfo.DataSource = Convert.ToString(properties[1]);
                connectionInfo.DatabaseName = Convert.ToString(properties[2]);
                connectionInfo.UserName = Convert.ToString(properties[3]);
                connectionInfo.Password = TORLATIX.Core.Core.CryptoLib.DecryptString(Convert.ToString(properties[4]));
                connectionInfo.IntegratedSecurity = Convert.ToBoolean(properties[5]);
                connectionInfo.Encrypted = Convert.ToBoolean(properties[6]);
                connectionInfo.Options = Convert.ToString(properties[7]);
            }

            // SQL fuer Ermittlung der Spaltenwerte
            var sqlStatement = @"SELECT ""VXCOLUMN"".""VX_Column"" FROM VXCOLUMN JOIN TABLEDIR ON ""VXCOLUMN"".""VX_Table_FK"" = ""TABLEDIR"".""TDIR_PK""";
            // The query joins column metadata to the table directory, filters by a fixed list of
            // table keys, and groups by column name so that each name is returned once.
            sqlStatement += @" WHERE ""TABLEDIR"".""TDIR_Key"" IN ('SECTION','SECINSP','SECOBS','SECOBSMM','NODE','NODPART','NODENTRY','NODBLDG','NODINSP','NODOBS','NODOBSMM','PROJECT','JOB','LOCATION','OPERATOR', 'JOBPOS')";
            sqlStatement += @" GROUP BY ""VXCOLUMN"".""VX_Column""";

            // The connector is opened, read and closed here in one pass; the names stay in
            // m_databaseFields for the life of the form.
            var connector = new TORLATIX.Data.DataConnector(connectionInfo);
            connector.Open();

            var command = connector.CreateDbCommand();
            command.CommandText = sqlStatement;

            var reader = command.ExecuteReader();
            while (reader.Read())
            {
                m_databaseFields.Add(Convert.ToString(reader[0]));
            }
            // The list is sorted alphabetically with OrderBy, so the autocomplete suggestions
            // appear in name order.
            m_databaseFields = m_databaseFields.OrderBy(t => t).ToList();

            reader.Close();
            reader.Dispose();
            reader = null;
            command.Dispose();
            command = null;

            connector.Close();
            connector.Dispose();
            connector = null;
            connectionInfo = null;
        }

        #region UI-Functions

        private void InitializeLanguage()
        {
            // Datei-Filter (komplett)
            m_lngFilterRuleFiles = Translation.Alt(CLASS_NAME, "InitializeLanguage_DialogFilterRuleFiles", "Validation files (*.xml)|*.xml|All files|*.*");

            // Dialog
            this.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_RulesetEditorText", "Ruleset editor");

            // Linke Seite: Regelsaetze
            lblRulesets.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblRulesets", "Basic rulesets");
            // Each label falls back to the English text given as the third argument when the
            // translation has no entry.
            lblExtensions.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblExtensions", "Extended rulesets");

            // Regelbereiche (scopes)
            cboScope.Items.Add(Translation.Txt(CLASS_NAME, "InitializeLanguage_ScopeInspections", "Inspections"));
            // The order of the scope items matters: index 0, 1 and 2 map to Scopes[0], [1] and [2]
            // in cboScope_SelectedIndexChanged and to the 600, 800 and 1000 id floors in the rule
            // New and Copy handlers.
            cboScope.Items.Add(Translation.Txt(CLASS_NAME, "InitializeLanguage_ScopeObservations", "Observations"));
            cboScope.Items.Add(Translation.Txt(CLASS_NAME, "InitializeLanguage_ScopeJobPositions", "Job positions"));

            // Rechte Seite: Einzelne Regeln
            lblRuleId.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblRuleId", "Rule id");
            lblRuleDescription.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_lblRuleDescription", "Description");
            lblRuleFailLevel.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblRuleFailLevel", "Failure level");
            optRuleFailLevelError.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_OptRuleFailLevelError", "Error");
            optRuleFailLevelWarn.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_OptRuleFailLevelWarn", "Warning");
            lblRuleFailText.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblRuleFailText", "Failure message");
            lblRuleConditions.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblRuleConditions", "Conditions (in which situation this rule applies)");
            lblRuleChecks.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblRuleChecks", "Checks (what to validate)");
            lblScopeInfoExpr.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblScopeInfoExpr", "Info text");
            lblRuleEnabled.Text = Translation.Txt(CLASS_NAME, "InitializeLanguage_LblRuleEnabledText", "Enable rule"); 
        }

        /// <summary>
        /// Clears the captions of the OK and Cancel buttons, loads the 16x16 icons for the small
        /// buttons, and hides the rule editor until a rule is selected.
        /// </summary>
        private void InitializeUI()
        {
            // Button im unteren Panel
            ((ButtonCancel)this.buttonCancel1).Text = "";
            ((ButtonOK)this.buttonOK1).Text = "";

            // Target size for every small button icon. An icon whose width differs is redrawn as a
            // new Bitmap at this size; for example the 32x32 ProjectOpen ribbon icon becomes
            // 16x16.
            System.Drawing.Size imageSize = new System.Drawing.Size(16, 16);

            // Button NEU
            System.Drawing.Image image = SharedResources.Resources.ButtonIcon16x16("New");
            // Only the width is compared, so an icon that is 16 wide but a different height keeps
            // its size.
            if (image.Size.Width != imageSize.Width)
            {
                image = new System.Drawing.Bitmap(image, imageSize);
            }
            cmdRulesetsNew.Image = image;
            // Buttons with the same action share one Image instance instead of loading the
            // resource again.
            cmdExtensionsNew.Image = cmdRulesetsNew.Image;
            cmdRuleNew.Image = cmdRulesetsNew.Image;

            // Button BEARBEITEN
            image = SharedResources.Resources.ButtonIcon16x16("Edit");
            if (image.Size.Width != imageSize.Width)
            {
                image = new System.Drawing.Bitmap(image, imageSize);
            }
            cmdRulesetsEdit.Image = image;
            cmdExtensionsEdit.Image = cmdRulesetsEdit.Image;

            // Button LÖSCHEN
            image = SharedResources.Resources.ButtonIcon16x16("Delete");
            if (image.Size.Width != imageSize.Width)
            {
                image = new System.Drawing.Bitmap(image, imageSize);
            }
            cmdRulesetsDelete.Image = image;
            cmdExtensionsDelete.Image = cmdRulesetsDelete.Image;
            cmdRuleDelete.Image = cmdRulesetsDelete.Image;

            // Button Kopieren
            image = SharedResources.Resources.ButtonIcon16x16("Copy");
            if (image.Size.Width != imageSize.Width)
            {
                image = new System.Drawing.Bitmap(image, imageSize);
            }
            cmdRuleCopy.Image = image;

            // Grid: kleine Schrift
            this.grdRules.Font = new System.Drawing.Font(this.Font.FontFamily, 9F);

            // Öffnen-Button
            image = SharedResources.Resources.VXRibbonIcon32x32("ProjectOpen");
            if (image.Size.Width != imageSize.Width)
            {
                image = new System.Drawing.Bitmap(image, imageSize);
            }
            cmdExtensionsOpen.Image = image;

            // Save-Button
            image = SharedResources.Resources.ButtonIcon16x16("Save");
            if (image.Size.Width != imageSize.Width)
            {
                image = new System.Drawing.Bitmap(image, imageSize);
            }
            cmdRuleSave.Image = image;

            // Cancel-Button
            image = SharedResources.Resources.ButtonIcon16x16("Cancel");
            if (image.Size.Width != imageSize.Width)
            {
                image = new System.Drawing.Bitmap(image, imageSize);
            }
            cmdRuleCancel.Image = image;

            // alle Controls des rechten Panels zunaechst unsichtbar
            foreach (Control control in pnlMain.Controls)
            {
                // Everything in pnlMain starts hidden; grdRules_SelectionChanged shows it again
                // once an editable rule is selected.
                control.Visible = false;
            }
        }

        private void InitializeDataTables()
        {
            m_tableConditions = new DataTable();
            m_tableChecks = new DataTable();

            // Both tables are built in one loop so their schemas stay identical, which the shared
            // save logic and the shared grid setup rely on.
            DataTable[] targets = new DataTable[] { m_tableConditions, m_tableChecks };

            // Spalten anlegen

            foreach (DataTable target in targets)
            {
                // From, To and Step are decimal, and Negate is Boolean. The remaining columns,
                // including CaseSensitive, are held as strings.
                target.Columns.Add("Field", typeof(String));
                target.Columns.Add("Negate", typeof(Boolean));
                target.Columns.Add("Compare", typeof(string));
                target.Columns.Add("Value", typeof(String));
                target.Columns.Add("From", typeof(decimal));
                target.Columns.Add("To", typeof(decimal));
                target.Columns.Add("Step", typeof(decimal));
                target.Columns.Add("Record", typeof(String));
                target.Columns.Add("Convert", typeof(String));
                target.Columns.Add("DataRecord", typeof(String));
                target.Columns.Add("CaseSensitive", typeof(String));

                // New rows start with Compare set to Equals. The save handler parses this text
                // with Enum.Parse, so it must match a CompareTypes name.
                target.Columns["Compare"].DefaultValue = "Equals";
            }

            DataGridView[] grids = new DataGridView[] { grdRuleConditions, grdRuleChecks };

            // AutoGenerateColumns is turned off before DataSource is set. Otherwise the grid would
            // add its own columns next to the typed ones built below.
            grdRuleConditions.AutoGenerateColumns = false;
            grdRuleConditions.DataSource = m_tableConditions;

            grdRuleChecks.AutoGenerateColumns = false;
            grdRuleChecks.DataSource = m_tableChecks;

            foreach (DataGridView grid in grids)
            {
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                // Spalten: 1) Fieldname
                grid.Columns.Add("Field", "Field");

                // Spalten: 2) Negate

                DataGridViewCheckBoxColumn negate = new DataGridViewCheckBoxColumn();
                negate.HeaderText = "Negate";
                negate.Name = "Negate";
                grid.Columns.Add(negate);
                // Spalten: 3) Vergleichstyp

                DataGridViewComboBoxColumn compareType = new DataGridViewComboBoxColumn();
                compareType.HeaderText = "Compare";
                // The dropdown offers the CompareTypes enum names, so a value picked here always
                // parses back in cmdRuleSave_Click.
                compareType.DataSource = Enum.GetNames(typeof(TORLATIX.Core.Condition.CompareTypes));
                compareType.Name = "Compare";
                compareType.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                grid.Columns.Add(compareType);

                // Spalten: 4) Value

                DataGridViewTextBoxColumn valueText = new DataGridViewTextBoxColumn();
                valueText.HeaderText = "Value";
                valueText.Name = "Value";
                valueText.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                grid.Columns.Add(valueText);

                // Spalten: 5) From 
                grid.Columns.Add("From", "From");

                // Spalten: 6) To
                grid.Columns.Add("To", "To");

                // Spalten: 7) Step
                grid.Columns.Add("Step", "Step");

                // Spalten: 8) Record
                DataGridViewComboBoxColumn record = new DataGridViewComboBoxColumn();
                record.HeaderText = "Record";
                // Record choices are blank, current, prev and next. The blank entry lets a row
                // leave Record empty.
                record.DataSource = new String[] { "", "current", "prev", "next" };
                record.Name = "Record";
                record.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                grid.Columns.Add(record);

                // Spalten: 9) Convert
                grid.Columns.Add("Convert", "Convert");

                // Spalten: 10) DataRecord
                grid.Columns.Add("DataRecord", "DataRecord");

                // Spalten: 11) CaseSensitive
                grid.Columns.Add("CaseSensitive", "CaseSensitive");

                // Each grid column is bound to the table column of the same name. The Field and
                // Value checks in the edit handlers depend on these names.
                grid.Columns["Field"].DataPropertyName = "Field";
                grid.Columns["Negate"].DataPropertyName = "Negate";
                grid.Columns["Compare"].DataPropertyName = "Compare";
                grid.Columns["Value"].DataPropertyName = "Value";
                grid.Columns["From"].DataPropertyName = "From";
                grid.Columns["To"].DataPropertyName = "To";
                grid.Columns["Step"].DataPropertyName = "Step";
                grid.Columns["Record"].DataPropertyName = "Record";
                grid.Columns["Convert"].DataPropertyName = "Convert";
                grid.Columns["DataRecord"].DataPropertyName = "DataRecord";
                grid.Columns["CaseSensitive"].DataPropertyName = "CaseSensitive";
            }

            // Sets DataSource on grdRuleConditions again after the columns were added.
            grdRuleConditions.DataSource = m_tableConditions;
        }
        #endregion

        #region UI_Events

        /// <summary>
        /// Runs once the form is visible, so the list heights use the final panel size before both
        /// file lists are loaded.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            // Calls the resize logic directly so the rulesets list gets its share of the height
            // before any user resize.
            this.Form_Resize(this, new EventArgs());

            // RefreshListExtensions runs after RefreshListRulesets and leaves m_validationFiles
            // holding the extension scan; both list boxes keep their own bound copies.
            this.RefreshListRulesets();
            this.RefreshListExtensions();

            lstRulesets.Focus();
        }

        /// <summary>
        /// Splits the left panel's free height between the two lists: the rulesets list takes half,
        /// and the docked-fill extensions list takes the rest.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            // With the designer sizes, 738 minus 23 minus 28 gives 687, so lstRulesets becomes 343
            // pixels high (integer division).
            var height = pnlLeftMain.Height - pnlRulesets.Height - pnlExtensions.Height;
            lstRulesets.Height = height/2;
        }

        /// <summary>
        /// Asks about saving only when a file has been loaded and the OK path has not run yet.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_saved == false && m_currentValidation != null)
            {
                var result = TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show(Translation.Txt(CLASS_NAME, "SaveBeforeExit", "Do you want to save changes before exit?"),
                                                              Application.ProductName,
                                                              MessageBoxButtons.YesNoCancel,
                                                              MessageBoxIcon.Warning);

                // Cancel keeps the form open; No closes it without saving anything.
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (result == DialogResult.Yes)
                {
                    // Yes runs the same path as the OK button, which saves the rule and the file
                    // and sets m_saved.
                    buttonOK1.PerformClick();
                }
            }
        }

        /// <summary>
        /// Double-clicking either list acts like its Edit button, which opens the selected file for
        /// editing.
        /// </summary>
        private void lstExtensions_DoubleClick(object sender, EventArgs e)
        {
            cmdExtensionsEdit.PerformClick();
        }

        private void lstRulesets_DoubleClick(object sender, EventArgs e)
        {
            cmdRulesetsEdit.PerformClick();
        }

        /// <summary>
        /// Maps the combo index to a scope of the loaded Validation and reloads the rules grid for
        /// that scope. Index -1 leaves no scope selected.
        /// </summary>
        private void cboScope_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The scope is cleared before the info text box is emptied. This way
            // txtScopeInfoExpr_TextChanged sees no scope and does not blank the InfoExpression of
            // the scope being left.
            m_currentScope = null;
            txtScopeInfoExpr.Text = "";

            if (m_currentValidation != null)
            {
                // Indexes 0 and 1 assume the file has at least two scopes; index 2 is only used
                // when a third scope exists, otherwise no scope is selected.
                if (cboScope.SelectedIndex == 0)
                {
                    m_currentScope = m_currentValidation.Scopes[0];
                }
                else if (cboScope.SelectedIndex == 1)
                {
                    m_currentScope = m_currentValidation.Scopes[1];
                }
                // Positionen
                else if (cboScope.SelectedIndex == 2 && m_currentValidation.Scopes.Count > 2)
                {
                	m_currentScope = m_currentValidation.Scopes[2];
                }
                // The info text is loaded before the rules grid is rebound; with the scope already
                // set, this assignment writes the same text back to it.
                if (m_currentScope != null)
                {
                    txtScopeInfoExpr.Text = m_currentScope.InfoExpression;

                    this.RefreshListScopeRules();
                }
            }

            // Fokus auf Grid mit Regelsaetzen
            grdRules.Focus();
        }

        /// <summary>
        /// Handles both grids. A Value cell is never edited inline; instead a dialog edits the
        /// value, so multi-line lists can be entered.
        /// </summary>
        private void grdRuleChecks_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;

            // Bei Value-Feldern oeffnen wir hier einen extra Dialog mit entsprechenden Buttons und Eingabemoeglichkeiten
            if (grid.Columns[e.ColumnIndex].DataPropertyName == "Value")
            {
                // Cancelling the inline edit first means only the dialog result reaches the cell.
                e.Cancel = true;

                using (ValueEditDialog editor = new ValueEditDialog())
                {
                    // A DBNull cell value becomes an empty string through Convert.ToString before
                    // it reaches the dialog.
                    editor.ValueText = Convert.ToString(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                    if (editor.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The cell is updated only when the dialog returns OK. Line breaks entered
                        // here are later split into a list by cmdRuleSave_Click.
                        grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = editor.ValueText;
                    }
                }
            }
        }

        /// <summary>
        /// Attaches database-column autocomplete to the Field editor of either grid. Other columns
        /// keep their default editing controls.
        /// </summary>
        private void grdRuleChecksConditions_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;

            // The check uses the column Name rather than DataPropertyName; both are "Field" for
            // this column.
            if (grid.Columns[grid.CurrentCell.ColumnIndex].Name == "Field")
            {
                // A new collection is built from the sorted field list each time a Field cell
                // starts editing.
                m_autoCompleteCollectionFields = new AutoCompleteStringCollection();
                m_autoCompleteCollectionFields.AddRange(m_databaseFields.ToArray());

                // Fehlermeldung, wenn auch bei nicht-Textbox Zelle diese Werte gesetzt werden - daher cast pruefen
                TextBox tb = e.Control as TextBox;

                // The editing control is a TextBox only for text columns. The as-cast keeps the
                // autocomplete settings off other kinds of editors.
                if (tb != null)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    tb.AutoCompleteCustomSource = m_autoCompleteCollectionFields;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                }
            }
        }

        #endregion

        #region General-Events

        /// <summary>
        /// Commits the rule being edited, marks the form as saved so FormClosing does not ask
        /// again, writes the whole Validation, and closes with OK.
        /// </summary>
        private void buttonOK1_Click(object sender, EventArgs e)
        {
            // The rule editor has to be flushed into m_currentRule before Validation.Save, or the
            // last edits would not reach the file.
            this.cmdRuleSave.PerformClick();
            this.m_saved = true;

            if (this.m_currentValidation != null)
            {
                this.m_currentValidation.Save();
            }

            // m_saved is already true at this point, so the Close below passes FormClosing without
            // a prompt.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closing this way goes through Form_FormClosing, which may offer to save unsaved work.
        /// </summary>
        private void buttonCancel1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Left-Events

        /// <summary>
        /// Wired in InitializeEventHandlers but has no body; the button is also hidden in the
        /// designer.
        /// </summary>
        private void cmdRulesetsNew_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the selected base ruleset; nothing happens when no item is selected.
        /// </summary>
        private void cmdRulesetsEdit_Click(object sender, EventArgs e)
        {
            if (lstRulesets.SelectedItem != null)
            {
                EditValidationFile((ValidationFileInfo)lstRulesets.SelectedItem);
            }
        }

        private void cmdRulesetsDelete_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates an extension of the selected base ruleset: a small XML file is written that
        /// points at the base file by name, and its path is appended to extensions.lst.
        /// </summary>
        private void cmdExtensionsNew_Click(object sender, EventArgs e)
        {
            // Without a selected base ruleset there is nothing to extend, so the handler returns
            // at once.
            if (lstRulesets.SelectedItem == null)
            {
                return;
            }

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.InitialDirectory = m_rootValidatorFiles;
                dlg.Filter = m_lngFilterRuleFiles;
                // The file may be new, but its folder must already exist.
                dlg.CheckFileExists = false;
                dlg.CheckPathExists = true;
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    String sNewFilename = dlg.FileName;

                    // The title is the file name without folder or extension; for example
                    // "D:\rules\MyExt.xml" gives "MyExt".
                    string title = dlg.FileName;
                    if (title.Contains(@"\")) title = title.Substring(title.LastIndexOf(@"\") + 1);
                    if (title.Contains(".")) title = title.Substring(0, title.LastIndexOf("."));
                    
                    // Bezug: ausgewaehlte Liste
                    ValidationFileInfo original = (ValidationFileInfo)lstRulesets.SelectedItem;

                    // Verknuepfungs-XML erstellen
                    XmlDocument extXML = new XmlDocument();

                    // The document has an XML declaration and a wcvalidationextension root holding
                    // a single settings element. ReadContentInfo recognises the file as an
                    // extension by that root name.
                    extXML.AppendChild(extXML.CreateXmlDeclaration("1.0", "utf-8", "yes"));

                    XmlElement root = extXML.CreateElement("wcvalidationextension");

                    XmlElement el = extXML.CreateElement("settings");
                    XmlElement el2 = extXML.CreateElement("version");

                    // version 1.0: erste Version
                    el2.InnerText = "1.0";
                    el.AppendChild(el2);

                    // Bezug auf die originale Datei

                    el2 = extXML.CreateElement("basedon");
                    // Only the base file's name is stored, without its folder.
                    el2.InnerText = original.File.Name;
                    el.AppendChild(el2);

                    // Titel
                    el2 = extXML.CreateElement("title");
                    el2.InnerText = title;
                    el.AppendChild(el2);

                    // Beschreibung
                    el2 = extXML.CreateElement("description");
                    // The default description names the base ruleset by its display title.
                    el2.InnerText = "Extension of " + original.Title;
                    el.AppendChild(el2);

                    root.AppendChild(el);

                    extXML.AppendChild(root);
                    // The file is saved before its path is recorded, so the refresh below can open
                    // and validate it.
                    extXML.Save(sNewFilename);

                    // Extension in die Liste mit den bekannten Extensions aufnehmen

                    StreamWriter writer = new System.IO.StreamWriter(Path.Combine(m_rootValidatorFiles, "extensions.lst"), true);
                    // The list file is opened in append mode, so earlier entries stay and the new
                    // path is added at the end.
                    writer.WriteLine(sNewFilename);
                    writer.Close();
                    writer.Dispose();

                    // The refresh re-reads the folder and the list; a path that is already present
                    // is dropped by the FullName check there.
                    this.RefreshListExtensions();
                }

                // Fokus auf Extensions-Liste
                lstExtensions.Focus();
            }
        }

        /// <summary>
        /// Adds an existing extension file by appending its path to extensions.lst. The file is not
        /// checked here; RefreshListExtensions skips paths that no longer exist or are not valid
        /// rule files.
        /// </summary>
        private void cmdExtensionsOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Multiselect is off, so the loop below writes exactly one path.
                dlg.Multiselect = false;
                dlg.CheckFileExists = true;
                dlg.Filter = m_lngFilterRuleFiles;
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // The list file is opened in append mode and created if it is missing. The
                    // root folder itself must already exist.
                    StreamWriter writer = new System.IO.StreamWriter(Path.Combine(m_rootValidatorFiles, "extensions.lst"), true);

                    for (Int32 i = 0; i < dlg.FileNames.Length; i++)
                    {
                        writer.WriteLine(dlg.FileNames[i]);
                    }


                    writer.Close();
                    writer.Dispose();
                    writer = null;

                    this.RefreshListExtensions();
                }

                // Fokus auf Extensions-Liste
                lstExtensions.Focus();
            }
        }


        /// <summary>
        /// Opens the selected extension in the edit area; nothing happens when no item is selected.
        /// </summary>
        private void cmdExtensionsEdit_Click(object sender, EventArgs e)
        {
            if (lstExtensions.SelectedItem != null)
            {
                EditValidationFile((ValidationFileInfo)lstExtensions.SelectedItem);
            }
        }

        private void cmdExtensionsDelete_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Right-Events

        /// <summary>
        /// Styles each cell of the rules grid. In an extension, base rules (IsExtended false) are
        /// drawn white on dark gray, and some cells are made read-only.
        /// </summary>
        private void grdRules_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            Color foreColor = Color.Black;
            Color backColor = Color.White;

            if (m_currentValidation != null && m_currentScope != null)
            {
                foreColor = Color.Black;
                backColor = Color.White;

                // The row index is used directly as an index into the scope's rule list, which
                // holds because the grid is bound to that list.
                Rule currentRule = m_currentScope.Rules[e.RowIndex];

                // Base rules inside an extension get the gray style; rules added by the extension
                // keep black on white.
                if (this.m_currentValidation.IsExtension && !currentRule.IsExtended)
                {
                    foreColor = Color.White;
                    backColor = Color.DarkGray;
                }

                // The Validation column is forced read-only on every formatting pass.
                if (grdRules.Columns[e.ColumnIndex].DataPropertyName == "Validation")
                {
                    grdRules.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                }

                // Bei Extensions ist das Aktiv-Flag erweiterter Regeln schreibgeschuetzt

                if (this.m_currentValidation.IsExtension && currentRule.IsExtended && grdRules.Columns[e.ColumnIndex].DataPropertyName == "IsActive")
                {
                    using(DataGridViewCell cell = grdRules.Rows[e.RowIndex].Cells[e.ColumnIndex])
                    {
                        cell.ReadOnly = true;
                    }
                }

                // Colours are applied only while a file and a scope are loaded; otherwise the grid
                // keeps its default style.
                e.CellStyle.ForeColor = foreColor;
                e.CellStyle.BackColor = backColor;
            }
        }

        /// <summary>
        /// Switches the editor to the newly selected rule. It first requests a save of the rule
        /// being left, then hides the editor, and shows it again filled with the new rule's data
        /// when that rule may be edited.
        /// </summary>
        private void grdRules_SelectionChanged(object sender, EventArgs e)
        {
            // Saving happens before m_currentRule is replaced, so the edits are applied to the
            // rule they were made on.
            if (m_currentRule != null)
            {
                cmdRuleSave.PerformClick();
            }

            // The editor stays hidden when nothing is selected, and also for base rules of an
            // extension.
            foreach (Control ctrl in pnlMain.Controls)
            {
                ctrl.Visible = false;
            }

            if (grdRules.SelectedRows.Count > 0)
            {
                // The selected row index doubles as the index into m_currentScope.Rules.
                m_currentRule = m_currentScope.Rules[grdRules.SelectedRows[0].Index];

                // A rule can be edited when the file is a base ruleset, or when the rule was added
                // by the extension.
                if (this.m_currentValidation.IsExtension == false || m_currentRule.IsExtended == true)
                {
                    // Both tables are cleared and rebuilt from the rule's Condition objects, one
                    // row per condition or check, with the same field mapping for both.
                    m_tableConditions.Rows.Clear();

                    foreach (TORLATIX.Core.Condition cond in m_currentRule.Conditions)
                    {
                        DataRow row = m_tableConditions.NewRow();
                        row.SetField("Field", Convert.ToString(cond.Key));
                        row.SetField("Negate", cond.Negate);
                        row.SetField("Compare", Convert.ToString(cond.CompareType));
                        row.SetField("Value", cond.ValuesText);
                        row.SetField("From", cond.RangeFrom);
                        row.SetField("To", cond.RangeTo);
                        row.SetField("Step", cond.RangeStep);

                        row.SetField("Record", cond.Record);
                        row.SetField("Convert", cond.Convert);
                        row.SetField("DataRecord", cond.DataRecord);
                        row.SetField("CaseSensitive", cond.CaseSensitive);

                        m_tableConditions.Rows.Add(row);
                    }

                    m_tableChecks.Rows.Clear();

                    foreach (TORLATIX.Core.Condition cond in m_currentRule.Checks)
                    {
                        DataRow row = m_tableChecks.NewRow();
                        row.SetField("Field", Convert.ToString(cond.Key));
                        row.SetField("Negate", cond.Negate);
                        row.SetField("Compare", Convert.ToString(cond.CompareType));
                        row.SetField("Value", cond.ValuesText);
                        row.SetField("From", cond.RangeFrom);
                        row.SetField("To", cond.RangeTo);
                        row.SetField("Step", cond.RangeStep);

                        row.SetField("Record", cond.Record);
                        row.SetField("Convert", cond.Convert);
                        row.SetField("DataRecord", cond.DataRecord);
                        row.SetField("CaseSensitive", cond.CaseSensitive);

                        m_tableChecks.Rows.Add(row);
                    }

                    // The rule id is shown read-only; ids are assigned only by the New and Copy
                    // handlers.
                    txtRuleId.Text = Convert.ToString(m_currentRule.Id);
                    txtRuleDescription.Text = m_currentRule.Description;
                    txtRuleFailText.Text = m_currentRule.FailureMessage;
                    if (m_currentRule.IsFailError)
                    {
                        this.optRuleFailLevelError.Checked = true;
                    }
                    else
                    {
                        this.optRuleFailLevelWarn.Checked = true;
                    }

                    // The radio buttons encode IsFailError: the Error option when true, the
                    // Warning option otherwise.
                    chkRuleEnabled.Checked = m_currentRule.IsActive;

                    // alle Controls des rechten Panels sichtbar
                    foreach (Control ctrl in pnlMain.Controls)
                    {
                        ctrl.Visible = true;
                    }
                }
            }
        }


        /// <summary>
        /// Appends a new rule with an id one above the scope's highest. In an extension the id is
        /// raised to the scope's floor when needed, and the new rule is selected.
        /// </summary>
        private void cmdRuleNew_Click(object sender, EventArgs e)
        {
            // DefaultIfEmpty(0) makes an empty scope start at id 1; for example ids 3, 7 and 12
            // give 13.
            Int32 maxRuleId = m_currentScope.Rules.Select(t => t.Id).DefaultIfEmpty(0).Max() + 1;

            // NEU wird immer als extended bezeichnet wenn eine Extension vorliegt
            // Basis-Regelsaetze duerfen nur bis 600 (Inspections), 800 (Observations), 1000 (Positions) laufen  - minimale Nummer 600 im 1. Scope
            if (m_currentValidation.IsExtension)
            {
                // In an extension the id is raised above the base range only when it would fall
                // inside it. For example, scope 0 with highest id 120 gives 121, which is raised
                // to 601; highest id 650 gives 651, which is kept.
                if (this.cboScope.SelectedIndex == 0 && maxRuleId < 600)
                {
                    maxRuleId = 601;
                }
                else if (this.cboScope.SelectedIndex == 1 && maxRuleId < 800)
                {
                    maxRuleId = 801;
                }
                else if (this.cboScope.SelectedIndex == 2 && maxRuleId < 1000)
                {
                    maxRuleId = 1001;
                }
            }

            // New rules are always flagged as extended, in base files as well as in extensions.
            m_currentScope.AddNewRule(maxRuleId).IsExtended = true;

            this.RefreshListScopeRules();

            // After the rebind the new rule is the last row. Selecting it fires SelectionChanged,
            // which loads it into the editor, and the grid scrolls to it.
            this.grdRules.Rows[this.grdRules.Rows.Count - 1].Selected = true;
            this.grdRules.FirstDisplayedScrollingRowIndex = this.grdRules.Rows.Count - 1;
        }

        /// <summary>
        /// Duplicates the selected rule under a new id, using the same id floors as the New
        /// handler. The text, failure level, conditions and checks are copied, and the copy is
        /// selected.
        /// </summary>
        private void cmdRuleCopy_Click(object sender, EventArgs e)
        {
            // A row must be selected; its index is also the rule's index in the scope.
            Rule sourceRule = m_currentScope.Rules[grdRules.SelectedRows[0].Index];

            // Ids are derived the same way as in cmdRuleNew. The raise applies to scope 0 (to
            // 601), scope 1 (to 801) and scope 2 (to 1001).
            Int32 maxRuleId = m_currentScope.Rules.Max(t => t.Id) + 1;

            // NEU wird immer als extended bezeichnet wenn eine Extension vorliegt
            // Basis-Regelsaetze duerfen nur bis 600 (Inspections), 800 (Observations) laufen
            if (m_currentValidation.IsExtension)
            {
                if (this.cboScope.SelectedIndex == 0 && maxRuleId < 600)
                {
                    maxRuleId = 601;
                }
                else if (this.cboScope.SelectedIndex == 1 && maxRuleId < 800)
                {
                    maxRuleId = 801;
                }
                else if (this.cboScope.SelectedIndex == 2 && maxRuleId < 1000)
                {
                    maxRuleId = 1001;
                }
            }

            // The copy is flagged as extended, like a new rule. The active flag is not copied from
            // the source.
            Rule newRule = m_currentScope.AddNewRule(maxRuleId);
            newRule.IsExtended = true;
            newRule.Description = sourceRule.Description;
            newRule.IsFailError = sourceRule.IsFailError;
            newRule.FailureMessage = sourceRule.FailureMessage;

            // The source's Condition objects are passed to AddCondition and AddCheck directly,
            // without being cloned here.
            foreach (TORLATIX.Core.Condition cond in sourceRule.Conditions)
            {
                newRule.AddCondition(cond);
            }
            foreach (TORLATIX.Core.Condition cond in sourceRule.Checks)
            {
                newRule.AddCheck(cond);
            }

            this.RefreshListScopeRules();

            this.grdRules.Rows[this.grdRules.Rows.Count - 1].Selected = true;
            this.grdRules.FirstDisplayedScrollingRowIndex = this.grdRules.Rows.Count - 1;
        }

        /// <summary>
        /// Removes the selected rule from the scope and rebinds the grid, which hides the deleted
        /// rule.
        /// </summary>
        private void cmdRuleDelete_Click(object sender, EventArgs e)
        {
            // CurrentRow is checked, but the rule to delete is taken from SelectedRows[0].
            if (this.grdRules.CurrentRow != null)
            {
                Rule currRule = m_currentScope.Rules[grdRules.SelectedRows[0].Index];
                m_currentScope.Rules.Remove(currRule);

                this.RefreshListScopeRules();
            }
        }

        /// <summary>
        /// Writes the editor back into m_currentRule. The check and condition lists are cleared and
        /// rebuilt from the grid tables, so any row removed in a grid disappears from the rule.
        /// </summary>
        private void cmdRuleSave_Click(object sender, EventArgs e)
        {
            if (m_currentRule != null)
            {
                 // Plain fields are copied first; the failure level is true only when the Error
                 // option is checked.
                 m_currentRule.IsActive = chkRuleEnabled.Checked;
                 m_currentRule.Description = txtRuleDescription.Text;
                 m_currentRule.FailureMessage = txtRuleFailText.Text;
                 m_currentRule.IsFailError = optRuleFailLevelError.Checked;

                // Checks are rebuilt in table row order. Each row's Compare text is parsed back
                // into CompareTypes.
                m_currentRule.Checks.Clear();
                foreach (DataRow row in m_tableChecks.Rows)
                {
                    TORLATIX.Core.Condition.CompareTypes type = (TORLATIX.Core.Condition.CompareTypes)Enum.Parse(typeof(TORLATIX.Core.Condition.CompareTypes), row.Field<string>("Compare"));

                    String valueText = row.Field<String>("Value");
                    Object value;

                    // The Value cell becomes the compare value: an empty cell gives "", and
                    // single-line text is used as it is.
                    if (valueText == null)
                    {
                        value = "";
                    }
                    else if (valueText.Contains(Environment.NewLine) == false)
                    {
                        value = valueText;
                    }
                    else
                    {
                        // Multi-line text becomes a string array, and the compare type is forced
                        // to In. For example "A\r\n\r\nB" gives { "A", "B" } with type In.
                        type = TORLATIX.Core.Condition.CompareTypes.In;

                        List<String> items = new List<String>();

                        // Lines that are empty or only whitespace are skipped while splitting on
                        // Environment.NewLine.
                        while (valueText.Contains(Environment.NewLine))
                        {
                            String item = valueText.Substring(0, valueText.IndexOf(Environment.NewLine));

                            if (item.Trim() != "")
                            {
                                items.Add(item);
                            }

                            valueText = valueText.Substring(valueText.IndexOf(Environment.NewLine) + Environment.NewLine.Length);
                        }

                        // The piece after the last line break is kept only when it is not empty,
                        // so a trailing line break adds no empty item. Unlike the earlier lines, a
                        // whitespace-only last piece is kept.
                        if (String.IsNullOrEmpty(valueText) == false)
                        {
                            items.Add(valueText);
                        }

                        value = items.ToArray();
                    }

                    // Every condition is built with ValuePart.Full; the other settings are applied
                    // after construction.
                    TORLATIX.Core.Condition conditionCheck = new TORLATIX.Core.Condition(type, value, TORLATIX.Core.Condition.ValuePart.Full);

                    conditionCheck.Key = row.Field<string>("Field");

                    // DBNull cells are skipped, so the Condition keeps its own default for that
                    // setting.
                    if (row["Negate"] != DBNull.Value)
                    {
                        conditionCheck.Negate = row.Field<Boolean>("Negate");
                    }

                    if (row["From"] != DBNull.Value)
                    {
                        conditionCheck.RangeFrom = row.Field<decimal>("From");
                    }

                    if (row["To"] != DBNull.Value)
                    {
                        conditionCheck.RangeTo = row.Field<decimal>("To");
                    }

                    if (row["Step"] != DBNull.Value)
                    {
                        conditionCheck.RangeStep = row.Field<decimal>("Step");
                    }

                    if (row["Record"] != DBNull.Value)
                    {
                        conditionCheck.Record = row.Field<string>("Record");
                    }

                    if (row["Convert"] != DBNull.Value)
                    {
                        conditionCheck.Convert = row.Field<String>("Convert");
                    }

                    if (row["DataRecord"] != DBNull.Value)
                    {
                        conditionCheck.DataRecord = row.Field<String>("DataRecord");
                    }

                    if (row["CaseSensitive"] != DBNull.Value)
                    {
                        conditionCheck.CaseSensitive = row.Field<String>("CaseSensitive");
                    }

                    m_currentRule.AddCheck(conditionCheck);
                }

                // Conditions are rebuilt the same way as checks, with one difference: a multi-line
                // value is split into an array but the chosen compare type is kept instead of
                // being forced to In.
                m_currentRule.Conditions.Clear();
                foreach (DataRow row in m_tableConditions.Rows)
                {
                    TORLATIX.Core.Condition.CompareTypes type = (TORLATIX.Core.Condition.CompareTypes)Enum.Parse(typeof(TORLATIX.Core.Condition.CompareTypes), row.Field<string>("Compare"));

                    // A null Value cell stays an empty string.
                    Object value = "";

                    String valueText = row.Field<String>("Value");

                    if (valueText != null)
                    {
                        if (valueText.Contains(Environment.NewLine) == false)
                        {
                            value = valueText;
                        }
                        else
                        {
                            // The list is filled line by line and turned into a string array
                            // below, with the same rules for blank lines and the last piece as for
                            // checks.
                            value = new List<String>();

                            while (valueText.Contains(Environment.NewLine))
                            {
                                String item = valueText.Substring(0, valueText.IndexOf(Environment.NewLine));

                                if (item.Trim() != "")
                                {
                                    ((List<String>)value).Add(item);
                                }

                                valueText = valueText.Substring(valueText.IndexOf(Environment.NewLine) + Environment.NewLine.Length);
                            }

                            if (String.IsNullOrEmpty(valueText) == false)
                            {
                                ((List<String>)value).Add(valueText);
                            }

                            value = ((List<String>)value).ToArray();
                        }
                    }

                    // Same construction as for checks; the order of rows in the table becomes the
                    // order of the rule's conditions.
                    TORLATIX.Core.Condition conditionCheck = new TORLATIX.Core.Condition(type, value, TORLATIX.Core.Condition.ValuePart.Full);

                    conditionCheck.Key = row.Field<string>("Field");

                    if (row["Negate"] != DBNull.Value)
                    {
                        conditionCheck.Negate = row.Field<Boolean>("Negate");
                    }

                    if (row["From"] != DBNull.Value)
                    {
                        conditionCheck.RangeFrom = row.Field<decimal>("From");
                    }

                    if (row["To"] != DBNull.Value)
                    {
                        conditionCheck.RangeTo = row.Field<decimal>("To");
                    }

                    if (row["Step"] != DBNull.Value)
                    {
                        conditionCheck.RangeStep = row.Field<decimal>("Step");
                    }

                    if (row["Record"] != DBNull.Value)
                    {
                        conditionCheck.Record = row.Field<string>("Record");
                    }

                    if (row["Convert"] != DBNull.Value)
                    {
                        conditionCheck.Convert = row.Field<String>("Convert");
                    }

                    if (row["DataRecord"] != DBNull.Value)
                    {
                        conditionCheck.DataRecord = row.Field<String>("DataRecord");
                    }

                    if (row["CaseSensitive"] != DBNull.Value)
                    {
                        conditionCheck.CaseSensitive = row.Field<String>("CaseSensitive");
                    }
                    m_currentRule.AddCondition(conditionCheck);
                }
            }
        }

        /// <summary>
        /// Clears the selection and reselects the same row, so grdRules_SelectionChanged runs again
        /// and fills the editor from the selected rule.
        /// </summary>
        private void cmdRuleCancel_Click(object sender, EventArgs e)
        {
            // Needs a selected row; its index is captured before ClearSelection removes it.
            Int32 rowIndex = grdRules.SelectedRows[0].Index;
            grdRules.ClearSelection();
            grdRules.Rows[rowIndex].Selected = true;
        }

        /// <summary>
        /// Hooked to CheckStateChanged in the designer but has no body; the checkbox value is read
        /// only when the rule is saved.
        /// </summary>
        private void chkRuleEnabled_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Lists

        /// <summary>
        /// Rescans the root folder for valid *.xml rule files and shows those that are base
        /// rulesets, by their titles.
        /// </summary>
        private void RefreshListRulesets()
        {
            // Clearing the shared list does not affect lstExtensions, which is bound to its own
            // ToList copy.
            m_validationFiles.Clear();

            // alle gueltigen Regeldateien im Validator-Ordner einlesen
            DirectoryInfo folder = new DirectoryInfo(m_rootValidatorFiles);
            // Only the top level of the folder is scanned; files that fail ReadContentInfo are
            // left out.
            foreach (FileInfo file in folder.GetFiles("*.xml"))
            {
                ValidationFileInfo info = new ValidationFileInfo(file);
                if (info.IsValid)
                {
                    m_validationFiles.Add(info);
                }
            }

            // nur Basis-Regelsaetze anzeigen
            lstRulesets.DataSource = m_validationFiles.Where(t => !t.IsExtension).ToList();
            // The list shows Title while each item stays a ValidationFileInfo, which the edit
            // handlers cast back.
            lstRulesets.DisplayMember = "Title";
        }

        /// <summary>
        /// Builds the extension list from two sources: valid rule files in the root folder and the
        /// paths recorded in extensions.lst. Each path is added once, and only files with an
        /// extension root element are shown.
        /// </summary>
        private void RefreshListExtensions()
        {
            // Refills the shared list from scratch, so it ends up holding both base and extension
            // files.
            m_validationFiles.Clear();

            // alle gueltigen Regeldateien im Validator-Ordner einlesen
            DirectoryInfo folder = new DirectoryInfo(m_rootValidatorFiles);
            foreach (FileInfo file in folder.GetFiles("*.xml"))
            {
                ValidationFileInfo info = new ValidationFileInfo(file);
                if (info.IsValid)
                {
                    m_validationFiles.Add(info);
                }
            }

            // zusaetzlich die bekannten Extensions aus der Liste aufnehmen
            String listFile = Path.Combine(m_rootValidatorFiles, "extensions.lst");
            // A missing list file is allowed; in that case only extensions in the root folder are
            // shown.
            if (File.Exists(listFile))
            {
                using (StreamReader reader = new StreamReader(listFile))
                {
                    while (!reader.EndOfStream)
                    {
                        String line = reader.ReadLine();
                        // Blank lines and paths to files that no longer exist are skipped without
                        // changing the list file.
                        if (line.Trim() != "" && File.Exists(line))
                        {
                            ValidationFileInfo fileInfo = new ValidationFileInfo(new FileInfo(line));
                            // A file already found by the folder scan, or listed twice, is added
                            // once because full paths are compared.
                            if (fileInfo.IsValid && !m_validationFiles.Any(t => t.File.FullName == fileInfo.File.FullName))
                            {
                                m_validationFiles.Add(fileInfo);
                            }
                        }
                    }
                }
            }

            // nur Extensions anzeigen
            lstExtensions.DataSource = m_validationFiles.Where(t => t.IsExtension).Distinct().ToList();
            // The filter keeps files whose root element is wcvalidationextension, displayed by
            // Title.
            lstExtensions.DisplayMember = "Title";
        }

        /// <summary>
        /// Rebinds grdRules to the current scope's rule list and shows only the Id and Description
        /// columns, plus the Active column when the file is an extension.
        /// </summary>
        private void RefreshListScopeRules()
        {
            // The handler is detached before it is attached again below, so a refresh with a bound
            // source leaves it attached once.
            if (grdRules.DataSource != null)
            {
                grdRules.CellFormatting -= new DataGridViewCellFormattingEventHandler(this.grdRules_CellFormatting);
            }

            // Unbinding first makes the grid regenerate its columns from the Rule properties when
            // the new list is bound.
            grdRules.DataSource = null;
            grdRules.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grdRules_CellFormatting);

            if (m_currentScope != null)
            {
                // The grid binds to the scope's own rule list, so row indexes match rule indexes,
                // which the other handlers rely on.
                grdRules.DataSource = m_currentScope.Rules;

                // nur Id, Beschreibung und (bei Extensions) Aktiv-Flag anzeigen
                foreach (DataGridViewColumn column in grdRules.Columns)
                {
                    // Every column is made visible first and then hidden unless it is one of the
                    // listed properties.
                    column.Visible = true;

                    if (column.DataPropertyName == "Id")
                    {
                        column.HeaderText = Translation.Txt(CLASS_NAME, "GridCaptionId", "Id");
                        column.MinimumWidth = 42;
                    }
                    else if (column.DataPropertyName == "Description")
                    {
                        column.HeaderText = Translation.Txt(CLASS_NAME, "GridCaptionDescription", "Text");
                    }
                    else if (column.DataPropertyName == "IsActive" && m_currentValidation.IsExtension)
                    {
                        column.HeaderText = Translation.Txt(CLASS_NAME, "GridCaptionIsActive", "Active");
                    }
                    else
                    {
                        column.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Switches the left side from the file lists to the edit area, loads the file as a
        /// Validation, fills the header fields, and selects the first scope to load its rules.
        /// </summary>
        private void EditValidationFile(ValidationFileInfo file)
        {
            // Bearbeitungsbereich statt Dateiliste anzeigen
            pnlLeftEdit.Visible = true;
            pnlLeftMain.Visible = false;

            // The Validation is loaded from the file's full path; for an extension, it also
            // carries the base ruleset's title and description.
            m_currentValidation = Validation.CreateFromFile(file.File.FullName);

            lblValidationFileTitle.Text = file.Title;
            lblValidationTitle.Text = Translation.Txt(CLASS_NAME, "EditValidationFile_Title", "Title");
            lblValidationDescription.Text = Translation.Txt(CLASS_NAME, "EditValidationFile_Description", "Description");

            // For an extension the text boxes show its own title and description, and the labels
            // below show the base ruleset's.
            if (m_currentValidation.IsExtension)
            {
                txtValidationTitle.Text = m_currentValidation.ExtendedTitle;
                txtValidationDescription.Text = m_currentValidation.ExtendedDescription;

                // Angaben zum Basis-Regelsatz
                lblExtensionOf.Text = Translation.Txt(CLASS_NAME, "EditValidationFile_ExtensionOf", "Extension of:");
                lblBaseTitle.Text = m_currentValidation.Title;
                lblBaseDescription.Text = String.IsNullOrEmpty(m_currentValidation.Description) ? "-" : m_currentValidation.Description;

                // The settings panel shrinks to end 4 pixels below its last visible control: 116 +
                // 16 + 4 = 136 with the designer sizes.
                pnlValidationSettings.Height = lblBaseDescription.Top + lblBaseDescription.Height + 4;
            }
            else
            {
                txtValidationTitle.Text = m_currentValidation.Title;
                txtValidationDescription.Text = m_currentValidation.Description;

                // Without the base-ruleset labels the panel ends below the description box: 44 +
                // 22 + 4 = 70.
                pnlValidationSettings.Height = txtValidationDescription.Top + txtValidationDescription.Height + 4;
            }

            // Scope neu setzen, damit die Regeln geladen werden
            cboScope.SelectedIndex = -1;
            // The index is reset to -1 first, so that setting 0 fires SelectedIndexChanged even
            // when 0 was already selected, and the rules are reloaded.
            cboScope.SelectedIndex = 0;

            grdRules.Focus();

            // OK stays disabled until a file has been opened, so there is always a Validation to
            // save when OK is pressed.
            buttonOK1.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Wraps one candidate rule file. It derives a short name from the file name, and reads the
        /// root element to decide whether the file is a rule file and whether it is an extension.
        /// </summary>
        private class ValidationFileInfo
        {
            private FileInfo m_file;

            /// <summary>
            /// Name drops a .xml suffix and a VALIDATION_ prefix, both matched case-insensitively;
            /// for example "Validation_Sewer.xml" gives "Sewer".
            /// </summary>
            public ValidationFileInfo(FileInfo file)
            {
                m_file = file;

                this.Name = m_file.Name;
                this.Folder = m_file.Directory.FullName;

                // Dateiendung entfernen
                if (this.Name.ToUpperInvariant().EndsWith(".XML"))
                {
                    // Four characters are removed because ".XML" is four characters long.
                    this.Name = this.Name.Substring(0, this.Name.Length - 4);
                }

                // Praefix entfernen
                if (this.Name.ToUpperInvariant().StartsWith("VALIDATION_"))
                {
                    // Eleven characters are removed, the length of "VALIDATION_".
                    this.Name = this.Name.Substring(11);
                }

                // Content is read in the constructor, so IsValid, IsExtension and Title are set as
                // soon as the object exists.
                this.ReadContentInfo();
            }

            /// <summary>
            /// Loads the file as XML and accepts it when the root element name starts with
            /// wcvalidation. Any exception while loading or reading leaves the file invalid.
            /// </summary>
            private void ReadContentInfo()
            {
                bool valid = false;
                XmlDocument document = new XmlDocument();

                try
                {
                    document.Load(m_file.FullName);

                    // Both wcvalidation and wcvalidationextension roots pass this check; only the
                    // exact extension name sets IsExtension.
                    if (document.DocumentElement.Name.StartsWith("wcvalidation"))
                    {
                        valid = true;

                        // The title starts as the file name and is replaced by settings/title when
                        // that node exists.
                        this.Title = m_file.Name;
                        this.IsExtension = document.DocumentElement.Name == "wcvalidationextension";

                        // Titel aus den Einstellungen, falls vorhanden
                        XmlNode titleNode = document.DocumentElement.SelectSingleNode("settings/title");
                        if (titleNode != null)
                        {
                            this.Title = titleNode.InnerText;
                        }

                        // The VALIDATION_ prefix is removed only for base rulesets, so an
                        // extension title keeps its text as written.
                        if (!this.IsExtension && this.Title.ToUpperInvariant().StartsWith("VALIDATION_"))
                        {
                            this.Title = this.Title.Substring(11);
                        }

                        // A trailing .xml is removed from the title whether it came from the file
                        // name or from settings/title.
                        if (this.Title.ToUpperInvariant().EndsWith(".XML"))
                        {
                            this.Title = this.Title.Substring(0, this.Title.Length - 4);
                        }
                    }
                }
                catch
                {
                    // nicht lesbare Dateien gelten als ungueltig
                }

                // IsValid is set outside the try block, so a file that failed to load still gets a
                // defined false.
                this.IsValid = valid;
            }

            public FileInfo File
            {
                get { return m_file; }
            }

            public string Name { get; private set; }

            public string Filename { get; private set; }

            public string Folder { get; private set; }

            public string Title { get; private set; }

            public bool IsExtension { get; private set; }

            /// <summary>
            /// Read by the list refresh methods to decide which files are shown and in which list.
            /// </summary>
            public bool IsValid { get; private set; }
        }
    }

}
