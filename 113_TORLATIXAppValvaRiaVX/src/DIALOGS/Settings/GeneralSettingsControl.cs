/*
 * Builds the general-settings page of a settings dialog: a scrolling panel of check boxes, numeric
 * editors and combo boxes whose captions and tooltips are translated in the constructor.
 * Visibility is worked out from the user's level, the Show all options box, country checks, a
 * licence check and a feature check. It is recomputed at construction, on Load and whenever Show
 * all options is toggled. AfterSettingsLoaded fills six check boxes from configuration and sets
 * _settingsLoaded, and the change handlers ignore every change until then, so values applied
 * during setup are not taken as user edits. Load fills the two report-naming combo boxes and the
 * monitoring box, and UpdateActiveFormVisualPipe tells the caller whether the pipe start option
 * was toggled afterwards.
 */
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.ReportNaming;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.Database;
using TORLATIX.ValvaRia.Business.Logic;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Settings
{
    public partial class GeneralSettingsControl : UserControl
    {
        /// <summary>
        /// Every Translation.Txt and Translation.Tip call in this class passes this as its first
        /// argument, so all caption and tooltip keys sit under this one name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.SettingsDialog";

        /// <summary>
        /// Starts false, is reset to false on every Load, and becomes true only when the pipe start
        /// check box changes after AfterSettingsLoaded has run. Toggling the box back does not
        /// clear it, so checking and unchecking still leaves it true.
        /// </summary>
        public bool UpdateActiveFormVisualPipe { get; private set; }

        /// <summary>
        /// One tooltip manager serves every SetToolTip call. It is not in the components container,
        /// so the Dispose method in the designer part disposes it separately.
        /// </summary>
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager m_ToolTip = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager();

        /// <summary>
        /// False until AfterSettingsLoaded runs and never set back to false. While it is false, the
        /// monitoring and pipe start handlers return at once, so check states set during setup
        /// neither save a monitoring decision nor mark the pipe option as changed.
        /// </summary>
        private bool _settingsLoaded;

        /// <summary>
        /// The design-time guard comes after InitializeComponent, so the designer still gets the
        /// full layout. It skips the translation and visibility steps, which read the current user,
        /// configuration and licence through static application objects. Visibility computed here
        /// is computed again on Load.
        /// </summary>
        public GeneralSettingsControl()
        {
            InitializeComponent();
            if (this.DesignMode || LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            InitializeTranslations();
            AdjustSettingsVisibility();
        }

        /// <summary>
        /// Reads six boolean settings from the application configuration, passing a default with
        /// each read, and then sets the handler guard. The defaults follow the same country checks
        /// used for visibility: manhole names in inspection direction default to on everywhere
        /// except New Zealand, and Enter not moving to the next field defaults to on only in Japan.
        /// The other four default to on. Calling it again rereads the values, and the flag simply
        /// stays true.
        /// </summary>
        public void AfterSettingsLoaded()
        {
            var setting = TORLATIXCommon.Application.Configuration;
            setGeneralSettings_GridShowRowNumbers.Checked = setting.GetFirstSettingBool("GeneralSettings_GridShowRowNumbers", true);
            setGeneralSettings_ManholeNamesInInspDir.Checked = setting.GetFirstSettingBool("GeneralSettings_ManholeNamesInInspDir", !CountryLanguageHelper.IsNewZealand);
            setGeneralSettings_ActivatePacpUSValidation.Checked = setting.GetFirstSettingBool("ActivatePacpUSValidation", true);
            setGeneralSettings_ActivateLacpUSValidation.Checked = setting.GetFirstSettingBool("ActivateLacpUSValidation", true);
            setGeneralSettings_ActivateMacpUSValidation.Checked = setting.GetFirstSettingBool("ActivateMacpUSValidation", true);
            setGeneralSettings_GridEnterDontMoveToNextField.Checked = setting.GetFirstSettingBool("GeneralSettings_GridEnterDontMoveToNextField", CountryLanguageHelper.IsJapan);
            _settingsLoaded = true;
        }

        public void AdjustSettingsVisibility()
        {
            // showAll stays false for users below level 9, even if the hidden Show all options box
            // is still checked. For example, a level 5 user outside the Americas has the three
            // validation boxes hidden, while a level 9 user there with Show all options checked
            // sees them.
            bool showAll = false;
            if (TORLATIXCommon.Application.CurrentUser.UserLevel < 9)
            {
                setGeneralSettings_ShowAllOptions.Visible = false;
            }
            else
            {
                setGeneralSettings_ShowAllOptions.Visible = true;
                showAll = setGeneralSettings_ShowAllOptions.Checked;
            }
            UpdateVisibilityForJapanFields(showAll);
            UpdateVisibilityForPacpSettings(showAll);
            UpdateVisibilityForReportNumberingSettings();
            UpdateVisibilityForNewZealandSettings(showAll);
            UpdateVisibilityForGdmsSettings();
            // Enabled only when the licence check for the PriceEstimator_I_I_I_Concurrent module
            // returns Licensed. The next line shows the box whenever it is enabled, and also when
            // it is disabled but showAll is true, in which case it appears greyed out.
            setGeneralSettings_DontAutoCreateLaterals.Enabled = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.PriceEstimator_I_I_I_Concurrent).Value == LicResult.Licensed;
            setGeneralSettings_DontAutoCreateLaterals.Visible = showAll || setGeneralSettings_DontAutoCreateLaterals.Enabled;
            // No condition other than showAll applies, so this box is visible only to level 9
            // users with Show all options checked.
            setGeneralSettings_HideDistanceEditWarning.Visible = showAll;
        }

        /// <summary>
        /// Hides the XY-only geometry option whenever the GDMS concept check returns true, whatever
        /// showAll is.
        /// </summary>
        private void UpdateVisibilityForGdmsSettings()
        {
            setGeneralSettings_DoNotModifyZWhenRecalculating.Visible = !WrcAndDmsFeatures.IsGDMSStrangConcept();
        }

        /// <summary>
        /// Hides the report-naming panel in every case, whatever showAll is, so the two combo boxes
        /// filled on Load stay out of view.
        /// </summary>
        private void UpdateVisibilityForReportNumberingSettings()
        {
            pnlReportNumberNaming.Visible = false;
        }

        /// <summary>
        /// Hidden in New Zealand unless showAll is true, matching the New Zealand default of false
        /// in AfterSettingsLoaded.
        /// </summary>
        private void UpdateVisibilityForNewZealandSettings(bool showAll)
        {
            setGeneralSettings_ManholeNamesInInspDir.Visible = showAll || !CountryLanguageHelper.IsNewZealand;
        }

        /// <summary>
        /// The three validation boxes share one flag. They are visible in North and South American
        /// countries, or in any country when showAll is true.
        /// </summary>
        private void UpdateVisibilityForPacpSettings(bool showAll)
        {
            bool isAmerica = showAll || CountryLanguageHelper.IsNorthAmericanCountry || CountryLanguageHelper.IsSouthAmericanCountry;
            setGeneralSettings_ActivatePacpUSValidation.Visible = isAmerica;
            setGeneralSettings_ActivateLacpUSValidation.Visible = isAmerica;
            setGeneralSettings_ActivateMacpUSValidation.Visible = isAmerica;
        }

        /// <summary>
        /// Visible only for Japan unless showAll is true, matching the Japan-only default in
        /// AfterSettingsLoaded.
        /// </summary>
        private void UpdateVisibilityForJapanFields(bool showAll)
        {
            setGeneralSettings_GridEnterDontMoveToNextField.Visible = showAll || CountryLanguageHelper.IsJapan;
        }

        /// <summary>
        /// Repeats the design-time guard from the constructor, because Load can also fire inside
        /// the designer.
        /// </summary>
        private void GeneralSettingsControl_Load(object sender, EventArgs e)
        {
            if (this.DesignMode || LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            PrepareReportNamingSettings(setGeneralSettings_ReportNumberNamingSec, "SEC");
            PrepareReportNamingSettings(setGeneralSettings_ReportNumberNamingLat, "LAT");

            // The monitoring box stays hidden and unsynced unless the gateway is active. Its
            // change handler is attached only inside SetMonitoringFlag, so it never runs when the
            // gateway is inactive.
            chkVXMonitoring.Visible = VXMonitoringGateway.Active;
            if (VXMonitoringGateway.Active)
            {
                SetMonitoringFlag();
            }

            // The visibility pass is run again here, so it reflects the Show all options state and
            // the other checks when the page is shown rather than when it was constructed.
            UpdateActiveFormVisualPipe = false;
            AdjustSettingsVisibility();
        }

        /// <summary>
        /// Fills a combo box with the five report naming formats and selects the one stored under
        /// the configuration key chosen by type, SEC or LAT. Any other type leaves confActual null,
        /// which becomes an empty string on the next line.
        /// </summary>
        private void PrepareReportNamingSettings(ComboBox cb, string type)
        {
            object confActual = null;
            switch (type)
            {
                case "SEC": confActual = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetSetting("GeneralSettings_ReportNumberNamingSec").FirstOrDefault(); break;
                case "LAT": confActual = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetSetting("GeneralSettings_ReportNumberNamingLat").FirstOrDefault(); break;
            }

            // If the setting is missing or cannot be parsed, TryParse fails and leaves result at
            // the enum's default value, whose name is then selected. For example, a stored
            // "MHMHDate" parses to ReportNamingFormat.MHMHDate and selects the item built with
            // that name.
            var str = (confActual?.ToString()) ?? string.Empty;
            Enum.TryParse(str, out ReportNamingFormat result);
            // Display text goes through translation, while Value holds the enum member's name, so
            // the later SelectedValue match does not depend on the user interface language.
            var list = new List<NameValuePair<string, string>>(
                new[] {
                        new NameValuePair<string, string>(Translation.Txt(CLASS_NAME, "None", "None"), ReportNamingFormat.None.ToString()),
                        new NameValuePair<string, string>(Translation.Txt(CLASS_NAME, "DateContNumber", "Date + cont. number"), ReportNamingFormat.DateContNumber.ToString()),
                        new NameValuePair<string, string>(Translation.Txt(CLASS_NAME, "UpstreamManhole", "Upstream manhole"), ReportNamingFormat.UpstreamMH.ToString()),
                        new NameValuePair<string, string>(Translation.Txt(CLASS_NAME, "ManholesDate", "DownstreamMH UpstreamMH Date"), ReportNamingFormat.MHMHDate.ToString()),
                        new NameValuePair<string, string>(Translation.Txt(CLASS_NAME, "ManholesInspectionDate", "DownstreamMH UpstreamMH Inspection Date"), ReportNamingFormat.MHMHInspectionDate.ToString())
            }.ToList());

            // BeginUpdate and EndUpdate group the rebuild into one repaint. DataSource is cleared
            // before Items.Clear because WinForms throws if Items is changed on a data-bound combo
            // box. This also lets the method run again on a box that is already bound.
            cb.BeginUpdate();
            cb.DataSource = null;
            cb.Items.Clear();
            cb.DataSource = list;
            // DisplayMember and ValueMember name NameValuePair properties. They are set after DataSource,
            // and SelectedValue is matched against Value.
            cb.DisplayMember = "Display";
            cb.ValueMember = "Value";
            cb.SelectedValue = result.ToString();
            cb.EndUpdate();

            cb.Enabled = true;
        }

        /// <summary>
        /// Sets each caption with Translation.Txt and, for most controls, a tooltip body with
        /// Translation.Tip, both keyed by a control name and given English text as the last
        /// argument. Each caption is assigned before its SetToolTip call because the tooltip title
        /// is built from that caption. The three validation boxes, the distance-warning box and the
        /// auto-fix date box get captions only.
        /// </summary>
        private void InitializeTranslations()
        {
            chkVXMonitoring.Text = Translation.Txt(CLASS_NAME, "setVXMonitoring", "Enable/disable VX Monitoring");

            setGeneralSettings_OpenLastProject.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_OpenLastProject", "On startup, open last project");
            string txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_OpenLastProject", "Activate this to open the last project used after application startup");
            SetToolTip(setGeneralSettings_OpenLastProject, setGeneralSettings_OpenLastProject.Text, txt);

            setGeneralSettings_ActivatePacpUSValidation.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ActivatePacpUSValidation", "Activate PACP validation");
            setGeneralSettings_ActivateLacpUSValidation.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ActivateLacpUSValidation", "Activate LACP validation");
            setGeneralSettings_ActivateMacpUSValidation.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ActivateMacpUSValidation", "Activate MACP validation");

            setGeneralSettings_DoNotModifyZWhenRecalculating.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_DoNotModifyZWhenRecalculating", "Edit geometry in XY only");
            // This tooltip uses the same English text as the caption, so without a translation the
            // tooltip body repeats its title.
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_DoNotModifyZWhenRecalculating", "Edit geometry in XY only");
            SetToolTip(setGeneralSettings_DoNotModifyZWhenRecalculating, setGeneralSettings_DoNotModifyZWhenRecalculating.Text, txt);

            setGeneralSettings_ShowAllOptions.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ShowAllOptions", "Show all options");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_ShowAllOptions", "Show all options");
            SetToolTip(setGeneralSettings_ShowAllOptions, setGeneralSettings_ShowAllOptions.Text, txt);

            setGeneralSettings_WarnOnCancel.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_WarnOnCancel", "Warning message on cancel data entry");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_WarnOnCancel", "Activate this to get a warning message everytime I cancel data entry");
            SetToolTip(setGeneralSettings_WarnOnCancel, setGeneralSettings_WarnOnCancel.Text, txt);

            setGeneralSettings_KeepObsDialogOpenOnSave.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_KeepObsDialogOpenOnSave", "Keep Observation entry open when saving");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_KeepObsDialogOpenOnSave", "Activate this so that the observation entry dialog will not close when saving a new observation");
            SetToolTip(setGeneralSettings_KeepObsDialogOpenOnSave, setGeneralSettings_KeepObsDialogOpenOnSave.Text, txt);

            setGeneralSettings_GridShowRowNumbers.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_GridShowRowNumbers", "Grid show row number instead of SortOrder field");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_GridShowRowNumbers", "Activate this to show row numbers instead of SortOrder field in all grids");
            SetToolTip(setGeneralSettings_GridShowRowNumbers, setGeneralSettings_GridShowRowNumbers.Text, txt);

            setGeneralSettings_ObsGraphicalClock.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ObsGraphicalClock", "Graphical clock for entering clock positions");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_ObsGraphicalClock", "Activate this to replace Clock position text fields in the Observation Entry dialog with a graphical clock");
            SetToolTip(setGeneralSettings_ObsGraphicalClock, setGeneralSettings_ObsGraphicalClock.Text, txt);

            setGeneralSettings_DontAutoCreateLaterals.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_DontAutoCreateLaterals", "Don't auto create laterals");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_DontAutoCreateLaterals", "Activate this to not ask to auto create laterals when inspection has been finished");
            SetToolTip(setGeneralSettings_DontAutoCreateLaterals, setGeneralSettings_DontAutoCreateLaterals.Text, txt);

            setGeneralSettings_GridEnterDontMoveToNextField.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_GridEnterDontMoveToNextField", "Don't move to next field when pressing enter");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_GridEnterDontMoveToNextField", "When activated, cursor won't move to next field when pressing enter");
            SetToolTip(setGeneralSettings_GridEnterDontMoveToNextField, setGeneralSettings_GridEnterDontMoveToNextField.Text, txt);

            setGeneralSettings_SectionLengthConfirmationForAbandonedInspections.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_SectionLengthConfirmationForAbandonedInspections", "Section length confirmation message for abandoned inspections");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_SectionLengthConfirmationForAbandonedInspections", "Activate this to display confirmation message for abandoned inspections to set section length");
            SetToolTip(setGeneralSettings_SectionLengthConfirmationForAbandonedInspections, setGeneralSettings_SectionLengthConfirmationForAbandonedInspections.Text, txt);

            setGeneralSettings_OpenPicturePreviewDialog.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_OpenPicturePreviewDialog", "Open picture preview dialog before save");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_OpenPicturePreviewDialog", "Activate this to display to open picture preview dialog before save image to observation");
            SetToolTip(setGeneralSettings_OpenPicturePreviewDialog, setGeneralSettings_OpenPicturePreviewDialog.Text, txt);

            setGeneralSettings_ManholeNamesInInspDir.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ManholeNamesInInspDir", "Show manhole names in inspection direction");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_ManholeNamesInInspDir", "Not Active: shows 'Upstream' or 'Downstream' in inspection direction dropdown - Active: Display manhole names instead of value list");
            SetToolTip(setGeneralSettings_ManholeNamesInInspDir, setGeneralSettings_ManholeNamesInInspDir.Text, txt);

            setGeneralSettings_ObsEnableWOMMethodSelection.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ObsEnableWOMMethodSelection", "Enable work order method selection on observation click");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_ObsEnableWOMMethodSelection", "When activated, you can assign a work order method to a specific observation by clicking on its observation code in the 2D graph");
            SetToolTip(setGeneralSettings_ObsEnableWOMMethodSelection, setGeneralSettings_ObsEnableWOMMethodSelection.Text, txt);

            setGeneralSettings_graphShowObsGroup.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_graphShowObsGroup", "Show observation group");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_graphShowObsGroup", "Active: the observation group name is shown in the observation code in the 2D graph");
            SetToolTip(setGeneralSettings_graphShowObsGroup, setGeneralSettings_graphShowObsGroup.Text, txt);

            setGeneralSettings_PipeStartNodeCenter.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_PipeStartNodeCenter", "Start pipes from manhole center");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_PipeStartNodeCenter", "Not Active: Pipes start from pipe beginning - Active: Pipes start from manhole center");
            SetToolTip(setGeneralSettings_PipeStartNodeCenter, setGeneralSettings_PipeStartNodeCenter.Text, txt);

            setGeneralSettings_WorkOrderEditAfterDragDrop.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_WorkOrderEditAfterDragDrop", "Edit work order method after Drag & Drop");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_WorkOrderEditAfterDragDrop", "After drag & drop a new work order method onto pipe graph, edit the newly created job position");
            SetToolTip(setGeneralSettings_WorkOrderEditAfterDragDrop, setGeneralSettings_WorkOrderEditAfterDragDrop.Text, txt);

            setGeneralSettings_ReportNumberNamingSec.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ReportNumberNamingSec", "Report number naming for Section");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_ReportNumberNamingSec", "Apply report number naming for Section");
            SetToolTip(setGeneralSettings_ReportNumberNamingSec, setGeneralSettings_ReportNumberNamingSec.Text, txt);

            setGeneralSettings_ReportNumberNamingLat.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ReportNumberNamingLat", "Report number naming for Lateral");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_ReportNumberNamingLat", "Apply report number naming for Lateral");
            SetToolTip(setGeneralSettings_ReportNumberNamingLat, setGeneralSettings_ReportNumberNamingLat.Text, txt);

            setGeneralSettings_AddCurrDateToProjName.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_AddCurrDateToProjName", "Add current date to the project name");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_AddCurrDateToProjName", "When active, current date (in format ddmmyy) will be added to project name after creating it");
            SetToolTip(setGeneralSettings_AddCurrDateToProjName, setGeneralSettings_AddCurrDateToProjName.Text, txt);

            setGeneralSettings_AlwaysUpdateSectionLength.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_AlwaysUpdateSectionLength", "Always update section length");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_AlwaysUpdateSectionLength", "When active, section length will always be adjusted to highest observation distance");
            SetToolTip(setGeneralSettings_AlwaysUpdateSectionLength, setGeneralSettings_AlwaysUpdateSectionLength.Text, txt);

            setGeneralSettings_SendToMap3dOnlyVisibleSections.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_SendToMap3dOnlyVisibleSections", "Send to Map/3d only visible sections (Slower for small projects)");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_SendToMap3dOnlyVisibleSections", "Send to Map/3d only data connected to visible sections. This feature is recommended only for large projects..");
            SetToolTip(setGeneralSettings_SendToMap3dOnlyVisibleSections, setGeneralSettings_SendToMap3dOnlyVisibleSections.Text, txt);

            setGeneralSettings_HideDistanceEditWarning.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_HideDistanceEditWarning", "Don't show distance change warning");
            setGeneralSettings_DisableAutoFixInspectionDate.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_DisableAutoFixInspectionDate", "Disable auto fix inspection date if video added");

            lblGeneralSettings_AutoPictureDelay.Text = Translation.Txt(CLASS_NAME, "lblGeneralSettings_AutoPictureDelay", "ms. Auto picture delay");
            lblGeneralSettings_GridPageSize.Text = Translation.Txt(CLASS_NAME, "lblGeneralSettings_GridPageSize", "Main grids page size");
            // The numeric editors have no caption of their own, so their tooltip title comes from
            // the neighbouring label's translated text. That label must therefore be set before
            // the call.
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_GridPageSize", "Amount of elements shown on page on Section, Lateral and Node lists");
            SetToolTip(setGeneralSettings_GridPageSize, lblGeneralSettings_GridPageSize.Text, txt);

            // These labels reuse the combo boxes' caption keys, so each label and its combo box
            // show one shared translated text.
            lblGeneralSettings_ReportNumberNamingLat.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ReportNumberNamingLat", "Report number naming for Lateral");
            lblGeneralSettings_ReportNumberNamingSec.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ReportNumberNamingSec", "Report number naming for Section");

            lblGeneralSettings_RoundMeasurementValues.Text = Translation.Txt(CLASS_NAME, "lblGeneralSettings_RoundMeasurementValues", "Decimal places for measurement data");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_RoundMeasurementValues", "Decimal places for measurement data");
            SetToolTip(setGeneralSettings_RoundMeasurementValues, lblGeneralSettings_RoundMeasurementValues.Text, txt);
            setGeneralSettings_ShowOnlyCurrentObjectsIn3D.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ShowOnlyCurrentObjectsIn3D", "Show only current objects in 3D Application");
            txt = Translation.Tip(CLASS_NAME, "setGeneralSettings_ShowOnlyCurrentObjectsIn3D", "When active, 3D application shows only current object. When inactive, all objects are displayed.");
            SetToolTip(setGeneralSettings_ShowOnlyCurrentObjectsIn3D, setGeneralSettings_ShowOnlyCurrentObjectsIn3D.Text, txt);
        }

        /// <summary>
        /// Builds the tooltip title from the text of the control's grandparent plus the caption.
        /// For example, a grandparent text "General" and the caption "Show all options" give
        /// "General - Show all options". For check boxes placed directly in panel1 the grandparent
        /// is this control; for editors and combo boxes in the inner panels it is panel1. The
        /// control needs two parent levels, or Parent.Parent is null and the call throws.
        /// </summary>
        private void SetToolTip(Control control, string controlLabel, string toolTipText)
        {
            string tabFullTitle = control.Parent.Parent.Text + " - " + controlLabel;

            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo infoManhole = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(toolTipText, Infragistics.Win.ToolTipImage.Default, tabFullTitle, Infragistics.Win.DefaultableBoolean.True);
            m_ToolTip.SetUltraToolTip(control, infoManhole);
        }

        /// <summary>
        /// Saves the clicked state as the monitoring decision, then resyncs the box from IsAuth.
        /// The box can therefore end up showing a different state from the one the user clicked.
        /// </summary>
        private void chkVXMonitoring_CheckedChanged(object sender, EventArgs e)
        {
            if (!_settingsLoaded)
            {
                return;
            }
            VXMonitoringGateway.SaveDecision(chkVXMonitoring.Checked);
            SetMonitoringFlag();
        }

        /// <summary>
        /// Detaches the handler before assigning Checked, so this programmatic change does not call
        /// SaveDecision again, and then reattaches it. Removing a handler that is not attached does
        /// nothing, so the first call from Load leaves exactly one subscription and later calls
        /// keep it at one.
        /// </summary>
        private void SetMonitoringFlag()
        {
            chkVXMonitoring.CheckedChanged -= chkVXMonitoring_CheckedChanged;
            chkVXMonitoring.Checked = VXMonitoringGateway.IsAuth;
            chkVXMonitoring.CheckedChanged += chkVXMonitoring_CheckedChanged;
        }

        /// <summary>
        /// Only records the change for the caller through UpdateActiveFormVisualPipe; nothing is
        /// saved here.
        /// </summary>
        private void setGeneralSettings_PipeStartNodeCenter_CheckedChanged(object sender, EventArgs e)
        {
            if (!_settingsLoaded)
            {
                return;
            }
            UpdateActiveFormVisualPipe = true;
        }

        /// <summary>
        /// This handler has no _settingsLoaded guard, so a check state set during loading also
        /// reruns the full visibility pass, including the licence check.
        /// </summary>
        private void setGeneralSettings_ShowAllOptions_CheckedChanged(object sender, EventArgs e)
        {
            AdjustSettingsVisibility();
        }
    }
}
