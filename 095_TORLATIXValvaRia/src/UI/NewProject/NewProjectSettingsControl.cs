/*
 * Builds and runs one step of the new-project wizard, where the user picks the project name,
 * database type, country, language, project standard, coordinate system and catalog templates, all
 * bound to a NewProjectModelViewModel. Choices flow in a chain. A country change loads the
 * languages and coordinate systems. A language change rebuilds the standards list from user ini
 * entries, catalog headers and standard joins, filtered by country rules and licenses. A standard
 * change passes country, language and standard to catalogTemplateControl, and a template change
 * regenerates the project name through the plugin model. The _updatingSources flag stops the
 * selection handlers from cascading while lists are swapped, and ValidateStep decides whether the
 * wizard may continue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using TORLATIX.Core;
using static TORLATIX.Core.AutoNaming;
using TORLATIX.Core.Logs;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Permissions;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Properties;
using TORLATIX.ValvaRia.Database.Projects.Sections;
using TORLATIX.ValvaRia.Template;
using TORLATIX.TatukWrapper.CoordinateSystem;
using TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling;
using TORLATIX.TatukWrapper.CoordinateSystem.CoordinateSystemHandling.Models;

namespace TORLATIX.ValvaRia.UI.NewProject
{
    using StandardName = System.String;
    using CountryName = System.String;
    using LanguageName = System.String;
    using global::ValvaRia.SharedResources;
    using static global::TORLATIX.ValvaRia.Database.TORLATIXCommon;
    using global::ValvaRia.API.Data;
    using TORLATIX.Net.Enums;

    /// <summary>
    /// Wizard step panel. Most state lives in Model and in the embedded catalogTemplateControl, and
    /// this class keeps the selection combos consistent with both.
    /// </summary>
    public class NewProjectSettingsControl : UserControl, IStepPanel
    {
        /// <summary>
        /// Scope key passed to Translation.Txt and Translation.Msg, so every caption of this
        /// control is looked up under the same name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.NewProject.NewProjectSettingsControl";
        /// <summary>
        /// Enforced twice: ValidateStep checks Model.ProjectName, and TextProjectName_Validated
        /// checks the sanitized file name without extension.
        /// </summary>
        private const int PROJECT_NAME_MAX_LENGTH = 70;
        /// <summary>
        /// Caption of the confirmation box shown before a user project standard is removed.
        /// </summary>
        private const string APP_NAME = "ValvaRia VX";

        /// <summary>
        /// Standard identifiers. DDMS and WRC are compared with catalog base types in the UK branch
        /// of the standards list, and the others serve as keys of LicensedTemplates.
        /// </summary>
        public static readonly string DDMS = "DDMS";
        public static readonly string LFD = "LFD";
        public static readonly string TFL = "TfL";
        public static readonly string GDMS = "GDMS";
        public static readonly string WRC = "WRC";
        public static readonly string PACP8 = "PACP-8";
        public static readonly string SPAIN_CDI = "EN13508-SPAIN-CDI";
        public static readonly string WSA2025 = "WSA-2025";

        /// <summary>
        /// Builds a new list on every access, so a caller that changes it does not affect other
        /// callers.
        /// </summary>
        public static List<string> DmsTypes => new List<string> { DDMS, GDMS };

        /// <summary>
        /// Each key is a regular expression tested, unanchored, against AdvancedItem.Text. A
        /// matching item is disabled when any listed module is not accepted. For example, a text
        /// containing "MACP8" or "LACP-8" matches the first key, and the second key becomes
        /// "WSA_2025" after the replacement.
        /// </summary>
        public static Dictionary<string, Modules[]> LicenseDisabledStandards = new Dictionary<string, Modules[]>
        {
            //disable ACP-8 standard if PACP 8 license is not activated
            ["[PLM]ACP-?8"] = new Modules[] { Modules.PACP_8_CONFIG, Modules.PACP_LACP_MACP_V8 },
            // disable file from WSA folder if WSA 2025 license is not activated
            [WSA2025.Replace("-", "_")] = new Modules[] { Modules.WSA_2025 }
        };

        /// <summary>
        /// Keys are tested as substrings of a template name in ValidateTemplateLicense. The first
        /// key found decides, and every feature listed for it must be accepted. For example, a
        /// template name containing "GDMS" needs both the GDMS and the PACP_LACP_MACP_V8 features.
        /// </summary>
        private static Dictionary<string, IEnumerable<int>> LicensedTemplates = new Dictionary<string, IEnumerable<int>>
        {
            [DDMS] = new[] { (int)Modules.DDMS },
            [LFD] = new[] { (int)Modules.LFD },
            [TFL] = new[] { (int)Modules.TfL_EXTENDED_SCORING },
            [GDMS] = new[] { (int)Modules.GDMS, (int)Modules.PACP_LACP_MACP_V8 },
            [SPAIN_CDI] = new[] { (int)Modules.SPAIN_CDI },
            [WSA2025] = new[] { (int)Modules.WSA_2025 }
        };

        private readonly ILogger _logger = Logger.Get<NewProjectSettingsControl>(VXComponent.NewUI);

        /// <summary>
        /// Filled by Guid.TryParse on the preset standard and used only to look up the matching
        /// catalog header.
        /// </summary>
        private Guid m_defStandard;
        /// <summary>
        /// Base country, language and standard come from the preset, either through a catalog
        /// header or from a "standard|country|language" string. m_baseStandard has the form
        /// "BaseType~CustomType", and it keeps the preset standard in the list even when filters
        /// would drop it.
        /// </summary>
        private string m_baseCountry;
        private string m_baseLanguage;
        private string m_baseStandard;
        /// <summary>
        /// Re-entrancy guard. While true, the selection handlers return at once, so swapping a
        /// DataSource or setting a selection in code does not start the country, language and
        /// standard cascade.
        /// </summary>
        private bool _updatingSources;
        private bool _expertMode;
        /// <summary>
        /// True when the UK_FULL_VERSION module is accepted. It changes the country list,
        /// suppresses user standards, and limits UK standards to MSCC-5-DOMESTIC-DRAIN-CODES unless
        /// a standard is the preset.
        /// </summary>
        private bool _isUkDomestic;
        /// <summary>
        /// Plugins are attached to this model in InitializePluginHooks. It then validates and
        /// generates project names from the data built by BuildProjectDataForPlugin.
        /// </summary>
        private readonly PluginModelNewProjectWizard m_pluginModel = new PluginModelNewProjectWizard();
        /// <summary>
        /// Holds the license message shown most recently, so ValidateStep opens the box once for
        /// each distinct message instead of on every validation.
        /// </summary>
        private string m_lastInvalidLicenseMessage = null;
        /// <summary>
        /// Raised from the ExpertMode setter after the standards list has been rebuilt for the new
        /// mode.
        /// </summary>
        public event EventHandler ExpertModeChanged;

        #region Constructors

        /// <summary>
        /// Parameterless form for the designer. Passing null makes Constructor create a default
        /// model.
        /// </summary>
        [Obsolete("Windows Forms Designer only.")]
        public NewProjectSettingsControl()
        {
            Constructor(null);
        }

        public NewProjectSettingsControl(NewProjectModelViewModel model)
        {
            Constructor(model);
        }

        /// <summary>
        /// Order matters. InitializeComponent must create the controls first. The design-time check
        /// returns before any application service is touched. Model must be set before
        /// InitControls, which binds to it and subscribes to Model.TemplateModel.
        /// </summary>
        private void Constructor(NewProjectModelViewModel model)
        {
            InitializeComponent();

            // make the control show properly in VS designer
            if (DesignMode || LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            InitTranslations();

            // A null model is replaced with a fresh default model, so the rest of the class can
            // rely on Model being non-null.
            Model = model ?? new NewProjectModelViewModel();

            InitControls();
            // Runs the plugins once for this instance, against m_pluginModel.
            InitializePluginHooks();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Assigned only in Constructor. The binding source and the catalog control both point at
        /// this instance or at its TemplateModel.
        /// </summary>
        public NewProjectModelViewModel Model { get; private set; }

        /// <summary>
        /// Exposes the inner auto-naming control to callers. Browsable(false) keeps it out of the
        /// designer's property grid.
        /// </summary>
        [Browsable(false)]
        public AutoNamingControl AutoNamingControl => autoNamingControl;

        public bool ExpertMode
        {
            get => _expertMode;
            set
            {
                // Repeated assignments of the same value return here, which also ends the re-entry
                // that follows from setting btnMoreOptions.Checked.
                if (value == _expertMode)
                {
                    return;
                }

                // The field is updated before the checkbox, because changing Checked calls
                // BtnMoreOptions_CheckedChanged, which sets ExpertMode again and must reach the
                // equality guard.
                _expertMode = value;
                btnMoreOptions.Checked = value;

                var resources = new ComponentResourceManager(typeof(NewProjectSettingsControl));
                btnMoreOptions.Image = value ? Properties.Resources.LessOptions : Properties.Resources.MoreOptions;

                // Template license validation is held back while the standards list is rebuilt,
                // then restored and run once at the end.
                catalogTemplateControl.PreventTemplateValidation();
                // Keeps the current standard, because the language handler rebuilds the list and
                // can choose a different default. It is set back afterwards if it is still in the
                // list.
                var selectedStandard = comboBaseStandard.SelectedValue;

                // In expert mode the rebuilt UK list also includes non-WRC standards and MSCC-3.
                comboProjectLanguage_SelectedIndexChanged(comboProjectLanguage, new System.EventArgs());
                comboBaseStandard.SelectedValue = selectedStandard;
                // All UK catalogs are offered in expert mode or while a new project standard is
                // being created.
                catalogTemplateControl.ShowAllUKCatalogs = value || btnNewProjectStandard.Checked;
                var mode = btnMoreOptions.Checked ? CatalogTemplateControlMode.SelectTemplate : CatalogTemplateControlMode.SelectTemplate;
                catalogTemplateControl.Mode = mode;

                ExpertModeChanged?.Invoke(this, new EventArgs());

                catalogTemplateControl.RestoreTemplateValidation();
                // Checks the templates left selected after the mode change against the license.
                catalogTemplateControl.ValidateSelectedTemplatesLicense();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// All conditions must hold, evaluated left to right with short-circuiting, so the plugin
        /// name check runs only when every other field is filled. A missing coordinate system, a
        /// name longer than 70 characters or an invalid template license each fail the step.
        /// </summary>
        public bool ValidateStep()
        {
            var stepIsValid = Model.TemplateModel.IsLicenseValid &&
                              !string.IsNullOrEmpty(Model.ProjectName) &&
                              Model.ProjectName.Length <= PROJECT_NAME_MAX_LENGTH &&
                              !string.IsNullOrEmpty(Model.Country) &&
                              !string.IsNullOrEmpty(Model.Language) &&
                              !string.IsNullOrEmpty(Model.Standard) &&
                              !string.IsNullOrEmpty(Model.TemplateModel.SectionCatalog) &&
                              !string.IsNullOrEmpty(Model.TemplateModel.SectionTemplate) &&
                              Model.CoordinateSystem != null &&
                              m_pluginModel.IsValidNewProjectName(BuildProjectDataForPlugin());

            // The message box appears only for a license failure whose text differs from the one
            // shown last, so clicking repeatedly with the same problem does not open it again.
            if (!stepIsValid && !Model.TemplateModel.IsLicenseValid && Model.TemplateModel.InvalidLicenseMessage != m_lastInvalidLicenseMessage)
            {
                m_lastInvalidLicenseMessage = Model.TemplateModel.InvalidLicenseMessage;
                VXMessageBox.Show(ParentForm, m_lastInvalidLicenseMessage, Translation.Txt(CLASS_NAME, "MissingLicenseCaption", "License required"));
            }

            return stepIsValid;
        }

        /// <summary>
        /// Always allows Next. The real checks are in ValidateStep.
        /// </summary>
        public bool ValidateOnNextClick()
        {
            return true;
        }

        /// <summary>
        /// Does nothing. All setup happens in the constructor.
        /// </summary>
        public void PrepareControls()
        {
        }

        /// <summary>
        /// Lets the plugin model ask the user for project data, starting from the current name and
        /// template key.
        /// </summary>
        public PluginModelNewProjectWizard.NewProjectData GetNewProjectDataFromUser()
        {
            return m_pluginModel.GetNewProjectDataFromUser(BuildProjectDataForPlugin());
        }

        /// <summary>
        /// Forwards the toggle to ExpertMode, whose equality guard stops the loop back to the
        /// checkbox.
        /// </summary>
        private void BtnMoreOptions_CheckedChanged(object sender, System.EventArgs e)
        {
            ExpertMode = btnMoreOptions.Checked;
        }

        /// <summary>
        /// The template key is resolved only when the selected section template GUID is among
        /// TemplateFiles, taking the key of the first catalog entry for that template. Otherwise it
        /// stays null, and InitializeProjectName then leaves the name alone.
        /// </summary>
        private PluginModelNewProjectWizard.NewProjectData BuildProjectDataForPlugin()
        {
            var currentTemplateId = catalogTemplateControl.GetSectionTemplateGuid();
            var currentTemplateKey = TemplateCatalogProvider.Instance.TemplateFiles.Any(tpl => tpl.TemplateId == currentTemplateId) ?
                TemplateCatalogProvider.GetEntriesForATemplate(currentTemplateId.Value).FirstOrDefault()?.TemplateKey : null;

            var currentData = new PluginModelNewProjectWizard.NewProjectData
            {
                CurrentProjectName = Model.ProjectName,
                CurrentProjectNameLong = Model.ProjectName,
                CurrentTemplateKey = currentTemplateKey
            };

            return currentData;
        }

        /// <summary>
        /// Sets the label and button texts from the translation table, with English fallbacks, and
        /// attaches the icon lists used by the owner-drawn combos.
        /// </summary>
        private void InitTranslations()
        {
            labelProjectName.Text = Translation.Txt(CLASS_NAME, "lblProjectName", "Project name:");
            labelDatabaseType.Text = Translation.Txt(CLASS_NAME, "lblDatabaseType", "Database type:");
            comboDatabaseType.ImageList = Resources.DatabaseTypes_16x16;
            labelProjectCountry.Text = Translation.Txt(CLASS_NAME, "lblProjectCountry", "Country:");
            comboProjectCountry.ImageList = Resources.TYPE_CTRYTYPE_16x16;
            labelProjectLanguage.Text = Translation.Txt(CLASS_NAME, "lblProjectLanguage", "Language:");
            comboProjectLanguage.ImageList = Resources.TYPE_LANGTYPE_16x16;
            labelBaseStandard.Text = Translation.Txt(CLASS_NAME, "lblStandard", "Project standard:");

            btnNewProjectStandard.Text = Translation.Txt(CLASS_NAME, "NewProjectStandardButton", "New Project Standard");
            btnOtherProjectCoordinates.Text = Translation.Txt(CLASS_NAME, "OtherProjectCoordinatesButton", "Other Systems");
        }

        /// <summary>
        /// Hides the name input only. ValidateStep still requires a non-empty Model.ProjectName.
        /// </summary>
        public void HideProjectName()
        {
            labelProjectName.Visible = false;
            textProjectName.Visible = false;
        }

        /// <summary>
        /// Wires the bindings and events and loads the initial lists. _updatingSources is true
        /// while DataSources are assigned, so the SelectedIndexChanged events raised by those
        /// assignments are ignored.
        /// </summary>
        private void InitControls()
        {
            _updatingSources = true;

            newProjectModelBindingSource.DataSource = Model;

            // When the section template changes, a new project name is generated, and the
            // validation handler then sanitizes it and makes it unique.
            Model.TemplateModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(CatalogTemplateModelViewModel.SectionTemplate))
                {
                    InitializeProjectName();
                    TextProjectName_Validated(textProjectName, new EventArgs());
                }
            };

            var lic = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.UK_FULL_VERSION);
            _isUkDomestic = lic.Value == LicResult.Accepted;

            // Creating a project standard requires the PROJECTSTANDARD permission.
            btnNewProjectStandard.Enabled = TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.PROJECTSTANDARD);

            var databaseTypes = NewProjectModelViewModel.SupportedDatabases;

            comboDatabaseType.DataSource = databaseTypes;

            comboProjectCountry.DataSource = ValvaRiaCommon.Application.Environment.CountryList(_isUkDomestic);

            // Parenting the date label to the text box lets it be drawn inside the box, next to
            // the typed text. The transparent background keeps the box showing through.
            labelAddCurrDate.Parent = textProjectName;
            labelAddCurrDate.BackColor = Color.Transparent;

            // The preset is either a catalog GUID or a string with three parts. For example,
            // "A~B|C|D" gives standard A~B, country C and language D.
            var defaultTemplateGuid = ValvaRiaCommon.Application.PresetStandard();
            if (Guid.TryParse(defaultTemplateGuid, out m_defStandard))
            {
                // If no catalog header has this primary key, the base fields stay null and no
                // preset standard is preferred.
                var catalog = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(cat => cat.CAT_PK == m_defStandard);
                if (catalog != null)
                {
                    m_baseCountry = catalog.CAT_Country;
                    m_baseLanguage = catalog.CAT_Language;
                    m_baseStandard = catalog.CAT_BaseType + '~' + catalog.CAT_CustomType;
                }
            }
            else if (!string.IsNullOrWhiteSpace(defaultTemplateGuid))
            {
                var standards = defaultTemplateGuid.Split('|');
                // Any other number of parts leaves the base fields unset.
                if (standards.Length == 3)
                {
                    m_baseCountry = standards[1];
                    m_baseLanguage = standards[2];
                    m_baseStandard = standards[0];
                }
            }

            // This second subscription handles IsCustomStandard and SectionTemplate changes, apart
            // from the name-regenerating lambda above.
            Model.TemplateModel.PropertyChanged += NewProjectTemplate_PropertyChanged;

            catalogTemplateControl.NewStandardAdded += CatalogTemplateControl_NewStandardAdded;
            catalogTemplateControl.AddNewStandardCanceled += CatalogTemplateControl_AddNewStandardCanceled;
            catalogTemplateControl.UserProjectStandardsImported += CatalogTemplateControl_UserProjectStandardsImported;

            // The catalog control shares Model.TemplateModel, so template changes made there raise
            // the PropertyChanged handlers subscribed above.
            catalogTemplateControl.SelectTemplateModel = Model.TemplateModel;
            catalogTemplateControl.Mode = CatalogTemplateControlMode.SelectTemplate;
            catalogTemplateControl.IsImportContext = Model.IsImportContext;

            // Cleared before the presets are assigned, so the selection changes they cause are not
            // dropped by the guards in the handlers.
            _updatingSources = false;

            Model.DatabaseType = ValvaRiaCommon.Application.PresetProjectType();
            Model.Country = ValvaRiaCommon.Application.PresetCountry();
            Model.Language = ValvaRiaCommon.Application.PresetLanguage();
            // Sets the remove button and the combo width for the initial template model.
            UpdateRemoveProjectStandartButton();
        }

        private void InitializePluginHooks()
        {
            // The context ties the plugins to m_pluginModel for the NewProject execution type.
            var pluginContext = new PluginContext(m_pluginModel, PluginExecutionType.NewProject);
            PluginRunner.RunPlugins(pluginContext);
        }

        private void ComboProjectCountry_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_updatingSources)
            {
                return;
            }

            // Loads the languages for the country and then copies the combo's country into Model.
            var languages = ValvaRiaCommon.Application.Environment.LanguageList(Model.Country);
            comboProjectLanguage.DataSource = languages;
            Model.Country = (string)comboProjectCountry.SelectedValue;

            // Selects the preset language when the new list contains it.
            foreach (var item in languages)
            {
                if (item.Value.ToString() == ValvaRiaCommon.Application.PresetLanguage())
                {
                    Model.Language = item.Value.ToString();
                }
            }

            // Rebuilds the standards list for the new country and language. The sender and the two
            // nulls are not used by that method.
            ComboCountryOrLanguage_SelectedIndexChanged(comboProjectLanguage, null, null);

            if (!string.IsNullOrEmpty(Model.Country))
            {
                var projectCoordinateSystems = CoordinateSystemsJsonLoader.GetShortListOfCoordinateSystemsForCountry(Model.Country);
                // When the short list is null or empty, the combo and Model.CoordinateSystem keep
                // their previous values. Otherwise the first entry becomes the project's system.
                if (projectCoordinateSystems?.Count > 0)
                {
                    comboEPSG_CoordinateSystem.DataSource = projectCoordinateSystems;
                    Model.CoordinateSystem = projectCoordinateSystems[0];
                }
            }
        }

        /// <summary>
        /// Puts a system picked in the dialog at the top of the combo's list and selects it. Both
        /// branches leave it at index 0. No check for an existing entry is made, so picking the
        /// same system twice adds it twice.
        /// </summary>
        private void InsetOtherCoordinateSystem(ProjectionSystemItem coorinateSystem)
        {
            var projectCoordinateSystems = comboEPSG_CoordinateSystem.DataSource as List<ProjectionSystemItem> ?? new List<ProjectionSystemItem>();
            if (projectCoordinateSystems.Count > 0)
            {
                projectCoordinateSystems.Insert(0, coorinateSystem);
            }
            else
            {
                projectCoordinateSystems.Add(coorinateSystem);
            }

            comboEPSG_CoordinateSystem.SuspendLayout();
            // Setting DataSource to null and clearing the items makes the combo rebind, because
            // assigning the same list instance again would not refresh it.
            comboEPSG_CoordinateSystem.DataSource = null;
            comboEPSG_CoordinateSystem.Items.Clear();
            comboEPSG_CoordinateSystem.DataSource = projectCoordinateSystems;
            comboEPSG_CoordinateSystem.DisplayMember = "Caption";
            comboEPSG_CoordinateSystem.ValueMember = "";
            comboEPSG_CoordinateSystem.SelectedIndex = 0;
            comboEPSG_CoordinateSystem.ResumeLayout();
        }

        /// <summary>
        /// Custom-standard changes only affect the remove button. A template change re-evaluates
        /// the auto-naming restriction.
        /// </summary>
        private void NewProjectTemplate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CatalogTemplateModelViewModel.IsCustomStandard))
            {
                UpdateRemoveProjectStandartButton();
                return;
            }
            else if (e.PropertyName == nameof(CatalogTemplateModelViewModel.SectionTemplate))
            {
                UpdateAutoNamingPresetChoice();
            }
        }

        /// <summary>
        /// Re-enables the choice first, so a restriction from an earlier template does not stay
        /// locked. Any non-null catalog restriction, even one that maps to AutoNameFormat.None,
        /// forces that format and locks the choice. With no restriction, the application's default
        /// format is applied and the choice stays enabled.
        /// </summary>
        private void UpdateAutoNamingPresetChoice()
        {
            autoNamingControl.EnableChoice();

            var restrictAutoNamingOnCatalog = catalogTemplateControl.GetAutoNamingFormatRestriction();
            var autoNamingRule = AutoNameFormat.None;

            if (restrictAutoNamingOnCatalog != null)
            {
                autoNamingRule = (AutoNameFormat)restrictAutoNamingOnCatalog.Value;
            }

            if (autoNamingRule != AutoNameFormat.None || restrictAutoNamingOnCatalog != null)
            {
                autoNamingControl.SetAutonamingFormat(autoNamingRule);
                autoNamingControl.DisableChoice();
            }
            else
            {
                autoNamingControl.SetAutonamingFormat(TORLATIX.Core.AutoNaming.DefaultInstance.GetAutonamingFormat());
            }
        }

        /// <summary>
        /// Combos start at x 191. At width 542 the standard combo ends at 733, leaving room for the
        /// 22-pixel remove button at 738. At width 568 it lines up with the other combos at 759.
        /// </summary>
        private void UpdateRemoveProjectStandartButton()
        {
            if (Model.TemplateModel.IsCustomStandard)
            {
                btnRemoveProjectStandard.Visible = true;
                comboBaseStandard.Size = new Size(542, comboBaseStandard.Height);
            }
            else
            {
                btnRemoveProjectStandard.Visible = false;
                comboBaseStandard.Size = new Size(568, comboBaseStandard.Height);
            }
        }

        /// <summary>
        /// Unchecking the toggle runs BtnNewProjectStandard_CheckedChanged, which returns the
        /// catalog control to SelectTemplate mode.
        /// </summary>
        private void CatalogTemplateControl_AddNewStandardCanceled(object sender, EventArgs e)
        {
            btnNewProjectStandard.Checked = false;
        }

        private void CatalogTemplateControl_NewStandardAdded(object sender, NewStandardAddedEventArgs e)
        {
            (comboBaseStandard.DataSource as BindingList<AdvancedItem>).Add(new AdvancedItem(new[] { e.Standard }, e.Standard.Replace('~', '_')));
            // The new item is found by its display text. Unchecking the toggle afterwards returns
            // the catalog control to template selection.
            comboBaseStandard.SelectedItem = FindComboBoxItemByText(e.Standard, comboBaseStandard);
            btnNewProjectStandard.Checked = false;
        }

        private void CatalogTemplateControl_UserProjectStandardsImported(object sender, EventArgs e)
        {
            // Imported standards change the ini data, so the list is rebuilt for the current
            // country and language.
            ComboCountryOrLanguage_SelectedIndexChanged(comboProjectLanguage, null, null);
        }

        /// <summary>
        /// Tries an exact text match first. When that fails and the text contains "(Version " after
        /// its first character, the text is cut just after the "(" and the first item starting with
        /// the rest is used. For example, "ABC (Version 2)" becomes "ABC (". The method returns
        /// null if neither search finds an item.
        /// </summary>
        private static object FindComboBoxItemByText(string value, ComboBox comboBox)
        {
            var index = comboBox.FindStringExact(value);
            if (index < 0)
            {
                // case when standard name is changed but also new catalog was selected to import and standard item from filter list missing
                if (value.IndexOf("(Version ") > 0)
                {
                    value = value.Substring(0, value.IndexOf("(Version ") + 1);
                }
                index = comboBox.FindString(value);
            }

            if (index < 0)
            {
                return null;
            }

            return comboBox.Items[index];
        }

        /// <summary>
        /// Builds the standards list. When user standards exist under the "&lt;Country&gt;
        /// filtered" ini section, only those are listed. Otherwise the list holds the unfiltered
        /// user standards, the distinct catalog standards for the country and language, and the
        /// matching standard joins. License rules then disable items, and a default is selected.
        /// The sender, name and item arguments are not used.
        /// </summary>
        private void ComboCountryOrLanguage_SelectedIndexChanged(object sender, StandardName name, object item)
        {
            if (_updatingSources == true)
            {
                return;
            }

            if (!string.IsNullOrEmpty(Model.Country) && !string.IsNullOrEmpty(Model.Language))
            {
                var advancedItems = new BindingList<AdvancedItem>();

                var userFilteredDcsStandards = GetUserProjectStandards(true);
                foreach (var item1 in userFilteredDcsStandards)
                {
                    AddUserStandard(advancedItems, item1);
                }

                if (userFilteredDcsStandards.Count == 0)
                {
                    foreach (var item1 in GetUserProjectStandards())
                    {
                        AddUserStandard(advancedItems, item1);
                    }

                    // Distinct BaseType and CustomType pairs of catalogs whose country and
                    // language match, ordered by base type and then custom type.
                    var DCSStandards = TemplateCatalogProvider.Instance.CatalogHeaders
                                                                    .Where(cat => cat.CAT_Country == Model.Country && cat.CAT_Language == Model.Language)
                                                                    .OrderBy(header => header.CAT_BaseType)
                                                                    .ThenBy(header => header.CAT_CustomType)
                                                                    .Select(header => new { BaseType = header.CAT_BaseType, CustomType = header.CAT_CustomType })
                                                                    .Distinct();

                    foreach (var standard in DCSStandards)
                    {
                        // The preset standard bypasses most of the filters below. Its form
                        // "BaseType~CustomType" matches m_baseStandard.
                        var isDefaultStandardDCS = m_baseStandard == standard.BaseType + '~' + standard.CustomType;

                        if (standard.CustomType == "MSCC-4-DOMESTIC-DRAIN-CODES" && !isDefaultStandardDCS)
                        {
                            continue;
                        }

                        if (standard.CustomType == "METRESA" && !CheckSpainMetresa(standard.CustomType))
                        {
                            continue;
                        }

                        // CUSTOM base types are shown only when they are the sole catalog pair or
                        // the preset.
                        if (standard.BaseType == "CUSTOM" && DCSStandards.Count() > 1 && !isDefaultStandardDCS)
                        {
                            continue;
                        }

                        // In the UK, DDMS is listed only with its license. Other base types are
                        // listed when they are WRC, in expert mode, or the preset. A UK
                        // installation lists only MSCC-5-DOMESTIC-DRAIN-CODES, and MSCC-3 needs
                        // expert mode, unless either is the preset.
                        if (Model.Country == "UK")
                        {
                            if (standard.BaseType == DDMS)
                            {
                                if (ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeaturesAll((int)Modules.DDMS).Value == LicResult.Accepted)
                                {
                                    // Items show "BaseType_CustomType" and carry
                                    // "BaseType~CustomType" as their value. For example, WRC and
                                    // MSCC-5 give the text "WRC_MSCC-5" and the value
                                    // "WRC~MSCC-5".
                                    advancedItems.Add(new AdvancedItem(new[] { standard.BaseType + '_' + standard.CustomType }, value: standard.BaseType + '~' + standard.CustomType));
                                }
                            }
                            else if ((standard.BaseType == WRC || ExpertMode) || isDefaultStandardDCS)
                            {
                                if ((_isUkDomestic && standard.CustomType != "MSCC-5-DOMESTIC-DRAIN-CODES") && !isDefaultStandardDCS)
                                {
                                    continue;
                                }

                                if (standard.CustomType == "MSCC-3" && !ExpertMode && !isDefaultStandardDCS)
                                {
                                    continue;
                                }

                                advancedItems.Add(new AdvancedItem(new[] { standard.BaseType + '_' + standard.CustomType }, value: standard.BaseType + '~' + standard.CustomType));
                            }
                        }
                        else if ((standard.BaseType == "BRAREZA" && standard.CustomType.Contains("PACP")) || standard.BaseType != "BRAREZA")
                        {
                            advancedItems.Add(new AdvancedItem(new[] { standard.BaseType + '_' + standard.CustomType }, value: standard.BaseType + '~' + standard.CustomType));
                        }
                    }


                    foreach (var standard in catalogTemplateControl.StandardJoins)
                    {
                        // Joins are keyed "Country_Language". For each listed name, every "_"
                        // becomes "~" to form the value, so "A_B_C" gets the value "A~B~C".
                        if (standard.Key == Model.Country + '_' + Model.Language)
                        {
                            foreach (var item1 in standard.Value)
                            {
                                if ((item1.StartsWith("BRAREZA") && item1.ContainsCaseLess("PACP")) || !item1.Contains("BRAREZA"))
                                {
                                    advancedItems.Add(new AdvancedItem(new[] { item1 }, value: item1.Replace('_', '~')));
                                }
                            }
                        }
                    }
                }

                // The license patterns apply to every item, user standards included, and mark
                // items as disabled rather than removing them.
                DisableTemplatesByLicense(advancedItems);

                _updatingSources = true;
                // The previous selection is captured before the DataSource swap replaces it.
                var previousStandardItem = comboBaseStandard.SelectedItem as AdvancedItem;
                comboBaseStandard.DataSource = advancedItems;
                if (advancedItems.Count > 0)
                {
                    var defaultStandard = string.Empty;
                    // The preset standard is preferred when it is one of the values. Otherwise the
                    // per-country default from DefaultStandardProvider is used.
                    if (!string.IsNullOrEmpty(m_baseStandard) && advancedItems.Any(x => m_baseStandard == x.Value as string))
                    {
                        defaultStandard = m_baseStandard;
                    }
                    else
                    {
                        defaultStandard = DefaultStandardProvider.GetDefaultStandard(Model.Country);
                    }

                    AdvancedItem selectedItem = null;
                    // Picks the first enabled item whose text equals the default, or else the
                    // first enabled item.
                    if (advancedItems.Any(x => x.Text == defaultStandard && !x.Disabled))
                    {
                        selectedItem = advancedItems.First(x => x.Text == defaultStandard && !x.Disabled);
                    }
                    else if (advancedItems.Any(x => !x.Disabled))
                    {
                        selectedItem = advancedItems.FirstOrDefault(x => !x.Disabled);
                    }

                    if (selectedItem == null)
                    {
                        //try to match with previous standard for Custom DCS standards
                        for (var i = 0; i < advancedItems.Count; ++i)
                        {
                            var advancedItem = advancedItems[i];
                            if (advancedItem.Text == previousStandardItem?.Text && !advancedItem.Disabled)
                            {
                                selectedItem = advancedItem;
                                break;
                            }
                        }
                    }

                    // May be null, which leaves the combo without a selection and Model.Standard
                    // null after the call below.
                    comboBaseStandard.SelectedItem = selectedItem;
                }
                _updatingSources = false;

                // Called directly because the guarded DataSource swap did not reach the handler.
                // It passes the final choice on to Model and the catalog control.
                ComboBaseStandard_SelectedIndexChanged(comboBaseStandard, new System.EventArgs());
            }
        }

        /// <summary>
        /// Drops the "Lanes For Drains" standard when the LFD feature is not accepted, and adds
        /// every other item unchanged.
        /// </summary>
        private static void AddUserStandard(BindingList<AdvancedItem> list, AdvancedItem userFilteredStandard)
        {
            // disable LFD if license for lanes for drain is not activated

            if (userFilteredStandard.Display == "Lanes For Drains" && ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature((int)Modules.LFD).Value != LicResult.Accepted)
            {
                return;
            }

            list.Add(userFilteredStandard);
        }

        public CatalogTemplateModelGuids GetCatalogTemplate()
        {
            return catalogTemplateControl.GetCatalogTemplatesGuids();
        }

        /// <summary>
        /// Reads a semicolon-separated list from the user standards ini file, with the section
        /// named after the country, adding " filtered" when asked, and the key named after the
        /// language. Empty entries are dropped, so "A~B;;C~D" yields two standards. A UK
        /// installation always gets an empty list.
        /// </summary>
        private List<AdvancedItem> GetUserProjectStandards(bool filtered = false)
        {
            var advancedItems = new List<AdvancedItem>();

            if (_isUkDomestic)
            {
                return advancedItems;
            }
            var country = Model.Country + (filtered ? " filtered" : string.Empty);
            var language = Model.Language; // Changes when a specific language is selected.

            //get user defined project standards from config.
            var iniFile = new LOGIC.IniFile(TORLATIXCommon.Application.Environment.UserStandardsConfigPath);
            var userStandardsList = iniFile.IniReadValue(country, language).Split(';').Where(t => !string.IsNullOrEmpty(t)).ToList();

            var userTemplatesIniFile = new LOGIC.IniFile(TORLATIXCommon.Application.Environment.UserTemplatesConfigPath);
            foreach (var standard in userStandardsList)
            {
                // A standard is kept only if its default catalog is allowed and all three default
                // templates pass the license check.
                if (ValidateCustomStandardPermissions(userTemplatesIniFile, standard) && ValidateDefaultTemplateLicenses(userTemplatesIniFile, standard))
                {
                    advancedItems.Add(new AdvancedItem(new[] { standard }, value: standard.Replace('~', '_')));
                }
            }
            return advancedItems;

        }

        private bool ValidateCustomStandardPermissions(LOGIC.IniFile iniFile, string standard)
        {
            // Settings are stored in the templates ini under the section "<standard>_<Country>".
            // An empty DefCat means no catalog restriction.
            var standardKey = $"{standard}_{Model.Country}";
            var allowedCatalog = iniFile.IniReadValue(standardKey, "DefCat");
            if (string.IsNullOrEmpty(allowedCatalog))
            {
                return true;
            }

            return catalogTemplateControl.IsCatalogAllowed(allowedCatalog);
        }

        /// <summary>
        /// Returns true when no key matches. For example, a template name containing "GDMS" with
        /// GDMS accepted but PACP_LACP_MACP_V8 not returns false, and missingLicenses yields the
        /// missing module. missingLicenses is a deferred query, so each enumeration checks the
        /// license again.
        /// </summary>
        public static bool ValidateTemplateLicense(string template, out IEnumerable<int> missingLicenses)
        {
            missingLicenses = Array.Empty<int>();

            foreach (var entry in LicensedTemplates)
            {
                if (template.Contains(entry.Key))
                {
                    missingLicenses = entry.Value.Where(l => ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature(l).Value != LicResult.Accepted);
                    return !missingLicenses.Any();
                }
            }

            return true;
        }

        /// <summary>
        /// For each pattern, every item whose text matches has Disabled set to true or false. A
        /// later matching pattern overwrites an earlier result, and items that match no pattern
        /// keep their current state.
        /// </summary>
        public static void DisableTemplatesByLicense(IEnumerable<AdvancedItem> standardAdvancedItems)
        {
            foreach (var disabledLicensePair in LicenseDisabledStandards)
            {
                standardAdvancedItems.Where(x => Regex.IsMatch(x.Text, disabledLicensePair.Key))
                    .ForEach(item =>
                    {
                        item.Disabled = disabledLicensePair.Value.Any(licenceSlot => ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(licenceSlot).Value != LicResult.Accepted);
                    });
            }
        }

        /// <summary>
        /// Reads DefTemplate, DefTemplateSat and DefTemplateMH for the standard in the current
        /// country. The method fails as soon as one of them fails ValidateTemplateLicense.
        /// </summary>
        private bool ValidateDefaultTemplateLicenses(LOGIC.IniFile iniFile, string standard)
        {
            var standardKey = $"{standard}_{Model.Country}";
            var templates = new[]
            {
                iniFile.IniReadValue(standardKey, "DefTemplate"),
                iniFile.IniReadValue(standardKey, "DefTemplateSat"),
                iniFile.IniReadValue(standardKey, "DefTemplateMH")
            };

            foreach(var template in templates)
            {
                if (!ValidateTemplateLicense(template, out _))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs only for selections the user commits. An item with a negative EPSG number leaves
        /// the current coordinate system unchanged, and the log line always reports the system
        /// actually kept in Model.
        /// </summary>
        private void comboCoordinateSystem_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (comboEPSG_CoordinateSystem.SelectedItem is ProjectionSystemItem selected && selected.EpsgNumber > -1)
            {
                Model.CoordinateSystem = selected;
            }

            _logger.Debug($"Selected coordinate system: {Model.CoordinateSystem.Caption} (EPSG:{Model.CoordinateSystem.EpsgNumber})");
        }

        /// <summary>
        /// Stores the chosen system and the country under the ProjectNewWizard section. It requires
        /// a non-null Model.CoordinateSystem, which ValidateStep ensures before the step can pass.
        /// </summary>
        public void WriteProjectionSystemToSettings()
        {
            TORLATIXCommon.Application.Configuration.Set("ProjectNewWizard", "CoordinateSystemEpsgNumber", ConfigControl.Save, Model.CoordinateSystem.EpsgNumber);
            TORLATIXCommon.Application.Configuration.Set("ProjectNewWizard", "CoordinateSystemCaption", ConfigControl.Save, Model.CoordinateSystem.Caption);
            TORLATIXCommon.Application.Configuration.Set("ProjectNewWizard", "CoordinateSystemWkt", ConfigControl.Save, Model.CoordinateSystem.WktString);
            TORLATIXCommon.Application.Configuration.Set("ProjectNewWizard", "CoordinateSystemCountry", ConfigControl.Save, Model.Country);
        }

        private void comboProjectLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_updatingSources == true)
            {
                return;
            }

            // Only fires when the guard is off, so programmatic language list swaps do not reach
            // here.
            Model.Language = (string)comboProjectLanguage.SelectedValue;
            ComboCountryOrLanguage_SelectedIndexChanged(comboProjectLanguage, null, null);
        }

        /// <summary>
        /// Cleans up the entered name when the text box loses focus. The name is trimmed, made into
        /// a valid file name and checked against the length limit. For DatabaseType.Oracle it is
        /// regenerated and must begin with a letter. Finally a numeric suffix makes it unique among
        /// existing project directories.
        /// </summary>
        private void TextProjectName_Validated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textProjectName.Text))
            {
                return;
            }

            var projName = Model.ProjectName.Trim();
            projName = V9FileStructure.GetValidFileName(projName).Trim();

            if (Path.GetFileNameWithoutExtension(projName).Length <= PROJECT_NAME_MAX_LENGTH)
            {

                if (Model.DatabaseType == DatabaseType.Oracle)
                {
                    projName = TORLATIX.Core.CoreLib.GenProjectName(projName, false).Trim();

                    // A name beginning with anything other than an ASCII letter gets a leading "X"
                    // after the message, so "1Main" becomes "X1Main".
                    if (!Regex.IsMatch(projName.Substring(0, 1), @"[A-Za-z]"))
                    {
                        VXMessageBox.Show(this,
                                          Translation.Msg(CLASS_NAME, "txtStartWithLetter", "Oracle project name must start with a letter!"),
                                          this.Text,
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Asterisk);
                        projName = "X" + projName;
                    }
                }

                int i = 1;
                string projNameI = projName;

                // The suffix is always added to the base name and not stacked. If "Main" and
                // "Main_1" exist, the loop ends with "Main_2".
                while (BaseObjects.IsFound(TORLATIXCommon.Application.Environment.SystemDatabase.FindProjectDirByKey(projNameI)))
                {
                    projNameI = projName + "_" + i;
                    i++;
                }

                projName = Model.ProjectName = projNameI;
            }
            else
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MsgNameTooLong", "The project / file name is too long! Rename this project."),
                    ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Only has an effect on the too-long path. There the sanitized name is still written
            // back, and ValidateStep keeps rejecting it while it exceeds 70 characters.
            if (projName != Model.ProjectName)
            {
                Model.ProjectName = projName;
            }
        }

        /// <summary>
        /// Creating a standard turns expert mode off through the More Options checkbox and locks
        /// that checkbox until creation ends. The catalog control switches between NewStandard and
        /// SelectTemplate modes, and the standards list is rebuilt.
        /// </summary>
        private void BtnNewProjectStandard_CheckedChanged(object sender, System.EventArgs e)
        {
            btnMoreOptions.Checked = false;
            btnMoreOptions.Enabled = !btnNewProjectStandard.Checked;
            catalogTemplateControl.Mode = btnNewProjectStandard.Checked ? CatalogTemplateControlMode.NewStandard : CatalogTemplateControlMode.SelectTemplate;
            catalogTemplateControl.ShowAllUKCatalogs = ExpertMode || btnNewProjectStandard.Checked;
            comboProjectLanguage_SelectedIndexChanged(comboProjectLanguage, new System.EventArgs());
        }

        private void ComboBaseStandard_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_updatingSources)
            {
                return;
            }

            // SelectedValue is the item's value string, or null when nothing is selected. The
            // catalog control reloads its templates for that triple and then checks their
            // licenses.
            Model.Standard = comboBaseStandard.SelectedValue as string;
            catalogTemplateControl.UpdateTemplates(Model.Country, Model.Language, Model.Standard);
            catalogTemplateControl.ValidateSelectedTemplatesLicense();
        }

        private void AutoNamingControl_Load(object sender, EventArgs e)
        {
            // Makes the auto-naming label bold once the inner control has loaded.
            autoNamingControl.lblAutoNaming.Font = new Font(autoNamingControl.lblAutoNaming.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Removes a user project standard after confirmation. The "&lt;Country&gt; filtered" ini
        /// section is tried first and the plain country section second, in the same order the list
        /// builder uses.
        /// </summary>
        private void BtnRemoveProjectStandard_Click(object sender, EventArgs e)
        {
            var result = VXMessageBox.Show(Translation.Msg(CLASS_NAME, "RemoveProjectStandardMessage", "Do you want to remove a selected Project Standard ?"), APP_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result != DialogResult.Yes)
            {
                return;
            }

            var iniFile = new LOGIC.IniFile(TORLATIXCommon.Application.Environment.UserStandardsConfigPath);
            var country = Model.Country + " filtered";

            var standards = iniFile.IniReadValue(country, Model.Language);
            if (string.IsNullOrWhiteSpace(standards))
            {
                country = Model.Country;
                standards = iniFile.IniReadValue(country, Model.Language);
            }

            var standardsList = standards.Split(';').Where(t => !string.IsNullOrEmpty(t)).ToList();

            // The display text of a user standard is its raw ini entry, so removing by text finds
            // it in the list. Only the first equal entry is removed.
            var valueToDelete = comboBaseStandard.Text;
            standardsList.Remove(valueToDelete);

            var itemSource = (BindingList<AdvancedItem>)comboBaseStandard.DataSource;
            itemSource.Remove((AdvancedItem)comboBaseStandard.SelectedItem);

            iniFile.IniWriteValue(country, Model.Language, string.Join(";", standardsList));
            var templatesIniFile = new LOGIC.IniFile(TORLATIXCommon.Application.Environment.UserTemplatesConfigPath);
            // Also deletes the standard's template settings section, "<standard>_<Country>", so no
            // orphaned DefCat or DefTemplate keys remain.
            templatesIniFile.DeleteSection($"{valueToDelete}_{Model.Country}");
            // Selects the first remaining standard, or nothing when the list is now empty.
            comboBaseStandard.SelectedItem = itemSource.FirstOrDefault();
        }

        private void BtnOtherProjectCoordinates_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the dialog returns OK. The chosen system then becomes the
            // model's system and the top entry of the combo.
            var selectedCoordinateSystemResult = CoordinateSystemDialogWrapper.LaunchCoordinateSystemDialog(this.ParentForm);
            if (selectedCoordinateSystemResult.DialogResult == DialogResult.OK)
            {
                Model.CoordinateSystem = CoordinateSystemsJsonLoader.CreateProjectionSystemItem(selectedCoordinateSystemResult.EpsgNumber,
                                                                                                selectedCoordinateSystemResult.CoordinateSystemName,
                                                                                                selectedCoordinateSystemResult.WktString);
                InsetOtherCoordinateSystem(Model.CoordinateSystem);
            }
        }

        /// <summary>
        /// Generates a name only when a template key resolves. The date label shows today's date as
        /// six digits (day, month, two-digit year), placed 7 pixels right of and 1 pixel below the
        /// last character.
        /// </summary>
        private void InitializeProjectName()
        {
            var templateChoice = BuildProjectDataForPlugin();

            if (templateChoice.CurrentTemplateKey == null)
            {
                return;
            }

            Model.ProjectName = m_pluginModel.GenerateNewProjectName(templateChoice);
            if (UISettings.Current.GeneralSettings_AddCurrDateToProjName)
            {
                labelAddCurrDate.Text = DateTime.Today.ToString("ddMMyy");
                var point = textProjectName.GetPositionFromCharIndex(textProjectName.TextLength - 1);
                labelAddCurrDate.Location = point + new Size(7, 1);
            }
            else
            {
                labelAddCurrDate.Visible = false;
            }
        }

        private void NewProjectSettingsControl_Load(object sender, EventArgs e)
        {
            if (DesignMode || LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // Outside design time, the catalog control starts hidden. ExpertMode and the
            // new-standard toggle switch it to other modes later.
            catalogTemplateControl.Mode = CatalogTemplateControlMode.Hidden;
        }

        private void TextProjectName_TextChanged(object sender, EventArgs e)
        {
            // Moves the date label so it keeps following the last character as the user types.
            if (UISettings.Current.GeneralSettings_AddCurrDateToProjName)
            {
                var point = textProjectName.GetPositionFromCharIndex(textProjectName.TextLength - 1);
                labelAddCurrDate.Location = point + new Size(7, 1);
            }
        }

        /// <summary>
        /// True only when the SPAIN_METRESA feature is accepted and the custom type is exactly
        /// "METRESA".
        /// </summary>
        private bool CheckSpainMetresa(string customType)
        {
            var licMetresa = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature((int)Modules.SPAIN_METRESA).Value;
            return licMetresa == LicResult.Accepted && customType == "METRESA";
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Owns components that need disposal. The binding source is created with this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Country, language, database type and coordinate system bind through SelectedValue and
        /// update the model when the property changes. The standard and project name bind through
        /// Text with the default update mode. The binding source's type-only DataSource is replaced
        /// by the real Model in InitControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewProjectSettingsControl));
            this.labelAddCurrDate = new System.Windows.Forms.Label();
            this.btnNewProjectStandard = new System.Windows.Forms.CheckBox();
            this.comboProjectLanguage = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboEPSG_CoordinateSystem = new TORLATIX.Core.UI.AdvancedCombo();
            this.newProjectModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelProjectLanguage = new System.Windows.Forms.Label();
            this.labelEPSG_CoordinateSystem = new System.Windows.Forms.Label();
            this.comboProjectCountry = new TORLATIX.Core.UI.AdvancedCombo();
            this.labelProjectCountry = new System.Windows.Forms.Label();
            this.labelBaseStandard = new System.Windows.Forms.Label();
            this.comboBaseStandard = new TORLATIX.Core.UI.AdvancedCombo();
            this.textProjectName = new System.Windows.Forms.TextBox();
            this.comboDatabaseType = new TORLATIX.Core.UI.AdvancedCombo();
            this.labelDatabaseType = new System.Windows.Forms.Label();
            this.labelProjectName = new System.Windows.Forms.Label();
            this.catalogTemplateControl = new CatalogTemplateControl();
            this.btnRemoveProjectStandard = new System.Windows.Forms.Button();
            this.btnOtherProjectCoordinates = new System.Windows.Forms.Button();
            this.btnMoreOptions = new System.Windows.Forms.CheckBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.autoNamingControl = new TORLATIX.Core.AutoNamingControl();
            ((System.ComponentModel.ISupportInitialize)(this.newProjectModelBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNewProjectStandard
            // 
            this.btnNewProjectStandard.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnNewProjectStandard.Location = new System.Drawing.Point(191, 244);
            this.btnNewProjectStandard.Name = "btnNewProjectStandard";
            this.btnNewProjectStandard.Size = new System.Drawing.Size(127, 27);
            this.btnNewProjectStandard.TabIndex = 19;
            this.btnNewProjectStandard.Text = "New Project Standard";
            this.btnNewProjectStandard.UseVisualStyleBackColor = true;
            this.btnNewProjectStandard.CheckedChanged += new System.EventHandler(this.BtnNewProjectStandard_CheckedChanged);
            // 
            // comboProjectLanguage
            // 
            this.comboProjectLanguage.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.newProjectModelBindingSource, "Language", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboProjectLanguage.DisplayMember = "Display";
            this.comboProjectLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboProjectLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboProjectLanguage.FormattingEnabled = true;
            this.comboProjectLanguage.ImageList = null;
            this.comboProjectLanguage.Location = new System.Drawing.Point(191, 108);
            this.comboProjectLanguage.Name = "comboProjectLanguage";
            this.comboProjectLanguage.SelectedDisplay = "";
            this.comboProjectLanguage.Size = new System.Drawing.Size(568, 21);
            this.comboProjectLanguage.TabIndex = 14;
            this.comboProjectLanguage.ValueMember = "Value";
            this.comboProjectLanguage.SelectedIndexChanged += new System.EventHandler(this.comboProjectLanguage_SelectedIndexChanged);
            // 
            // comboEPSG_CoordinateSystem
            // 
            this.comboEPSG_CoordinateSystem.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.newProjectModelBindingSource, "CoordinateSystem", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboEPSG_CoordinateSystem.DisplayMember = "Caption";
            this.comboEPSG_CoordinateSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEPSG_CoordinateSystem.Location = new System.Drawing.Point(191, 140);
            this.comboEPSG_CoordinateSystem.Name = "comboCoordinateSystem";
            this.comboEPSG_CoordinateSystem.Size = new System.Drawing.Size(450, 21);
            this.comboEPSG_CoordinateSystem.TabIndex = 15;
            this.comboEPSG_CoordinateSystem.ValueMember = "";
            this.comboEPSG_CoordinateSystem.SelectionChangeCommitted += new System.EventHandler(this.comboCoordinateSystem_SelectionChangeCommitted);
            // 
            // newProjectModelBindingSource
            // 
            this.newProjectModelBindingSource.DataSource = typeof(NewProjectModelViewModel);
            // 
            // labelProjectLanguage
            // 
            this.labelProjectLanguage.AutoSize = true;
            this.labelProjectLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProjectLanguage.Location = new System.Drawing.Point(0, 108);
            this.labelProjectLanguage.Name = "labelProjectLanguage";
            this.labelProjectLanguage.Size = new System.Drawing.Size(107, 13);
            this.labelProjectLanguage.TabIndex = 13;
            this.labelProjectLanguage.Text = "Project language:";
            // 
            // labelEPSG_CoordinateSystem
            // 
            this.labelEPSG_CoordinateSystem.AutoSize = true;
            this.labelEPSG_CoordinateSystem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEPSG_CoordinateSystem.Location = new System.Drawing.Point(0, 140);
            this.labelEPSG_CoordinateSystem.Name = "labelEPSG_CoordinateSystem";
            this.labelEPSG_CoordinateSystem.Size = new System.Drawing.Size(107, 13);
            this.labelEPSG_CoordinateSystem.TabIndex = 17;
            this.labelEPSG_CoordinateSystem.Text = "Coordinate system:";
            // 
            // comboProjectCountry
            // 
            this.comboProjectCountry.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.newProjectModelBindingSource, "Country", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboProjectCountry.DisplayMember = "Display";
            this.comboProjectCountry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboProjectCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboProjectCountry.FormattingEnabled = true;
            this.comboProjectCountry.ImageList = null;
            this.comboProjectCountry.Location = new System.Drawing.Point(191, 76);
            this.comboProjectCountry.Name = "comboProjectCountry";
            this.comboProjectCountry.SelectedDisplay = "";
            this.comboProjectCountry.Size = new System.Drawing.Size(568, 21);
            this.comboProjectCountry.TabIndex = 12;
            this.comboProjectCountry.ValueMember = "Value";
            this.comboProjectCountry.SelectedIndexChanged += new System.EventHandler(this.ComboProjectCountry_SelectedIndexChanged);
            // 
            // labelAddCurrDate
            // 
            this.labelAddCurrDate.AutoSize = true;
            this.labelAddCurrDate.Enabled = false;
            this.labelAddCurrDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelAddCurrDate.Location = new System.Drawing.Point(356, 19);
            this.labelAddCurrDate.Name = "labelAddCurrDate";
            this.labelAddCurrDate.Size = new System.Drawing.Size(90, 13);
            this.labelAddCurrDate.TabIndex = 23;
            this.labelAddCurrDate.Text = "labelAddCurrDate";
            // 
            // labelProjectCountry
            // 
            this.labelProjectCountry.AutoSize = true;
            this.labelProjectCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProjectCountry.Location = new System.Drawing.Point(0, 76);
            this.labelProjectCountry.Name = "labelProjectCountry";
            this.labelProjectCountry.Size = new System.Drawing.Size(97, 13);
            this.labelProjectCountry.TabIndex = 11;
            this.labelProjectCountry.Text = "Project country:";
            // 
            // labelBaseStandard
            // 
            this.labelBaseStandard.AutoSize = true;
            this.labelBaseStandard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBaseStandard.Location = new System.Drawing.Point(0, 172);
            this.labelBaseStandard.Name = "labelBaseStandard";
            this.labelBaseStandard.Size = new System.Drawing.Size(94, 13);
            this.labelBaseStandard.TabIndex = 6;
            this.labelBaseStandard.Text = "Base Standard:";
            // 
            // comboBaseStandard
            // 
            this.comboBaseStandard.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.newProjectModelBindingSource, "Standard", true));
            this.comboBaseStandard.DisplayMember = "Display";
            this.comboBaseStandard.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBaseStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBaseStandard.FormattingEnabled = true;
            this.comboBaseStandard.ImageList = null;
            this.comboBaseStandard.Location = new System.Drawing.Point(191, 172);
            this.comboBaseStandard.Name = "comboBaseStandard";
            this.comboBaseStandard.SelectedDisplay = "";
            this.comboBaseStandard.Size = new System.Drawing.Size(542, 21);
            this.comboBaseStandard.TabIndex = 7;
            this.comboBaseStandard.ValueMember = "Value";
            this.comboBaseStandard.SelectedIndexChanged += new System.EventHandler(this.ComboBaseStandard_SelectedIndexChanged);
            // 
            // textProjectName
            // 
            this.textProjectName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.newProjectModelBindingSource, "ProjectName", true));
            this.textProjectName.Location = new System.Drawing.Point(191, 12);
            this.textProjectName.Name = "textProjectName";
            this.textProjectName.Size = new System.Drawing.Size(568, 20);
            this.textProjectName.TabIndex = 1;
            this.textProjectName.TextChanged += new System.EventHandler(this.TextProjectName_TextChanged);
            this.textProjectName.Validated += new System.EventHandler(this.TextProjectName_Validated);
            // 
            // comboDatabaseType
            // 
            this.comboDatabaseType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.newProjectModelBindingSource, "DatabaseType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.comboDatabaseType.DisplayMember = "Display";
            this.comboDatabaseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboDatabaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDatabaseType.FormattingEnabled = true;
            this.comboDatabaseType.ImageList = null;
            this.comboDatabaseType.Location = new System.Drawing.Point(191, 44);
            this.comboDatabaseType.Name = "comboDatabaseType";
            this.comboDatabaseType.SelectedDisplay = "";
            this.comboDatabaseType.Size = new System.Drawing.Size(568, 21);
            this.comboDatabaseType.TabIndex = 3;
            this.comboDatabaseType.ValueMember = "Value";
            // 
            // labelDatabaseType
            // 
            this.labelDatabaseType.AutoSize = true;
            this.labelDatabaseType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDatabaseType.Location = new System.Drawing.Point(0, 44);
            this.labelDatabaseType.Name = "labelDatabaseType";
            this.labelDatabaseType.Size = new System.Drawing.Size(93, 13);
            this.labelDatabaseType.TabIndex = 2;
            this.labelDatabaseType.Text = "Database type:";
            // 
            // labelProjectName
            // 
            this.labelProjectName.AutoSize = true;
            this.labelProjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProjectName.Location = new System.Drawing.Point(0, 12);
            this.labelProjectName.Name = "labelProjectName";
            this.labelProjectName.Size = new System.Drawing.Size(85, 13);
            this.labelProjectName.TabIndex = 0;
            this.labelProjectName.Text = "Project name:";
            // 
            // catalogTemplateControl
            // 
            this.catalogTemplateControl.ShowAllUKCatalogs = false;
            this.catalogTemplateControl.Location = new System.Drawing.Point(0, 272);
            this.catalogTemplateControl.Name = "catalogTemplateControl";
            this.catalogTemplateControl.SelectTemplateModel = null;
            this.catalogTemplateControl.Size = new System.Drawing.Size(820, 308);
            this.catalogTemplateControl.TabIndex = 0;
            // 
            // btnRemoveProjectStandard
            // 
            this.btnRemoveProjectStandard.Image = global::TORLATIX.ValvaRia.Properties.Resources.icon_delete_rubbish_x16;
            this.btnRemoveProjectStandard.Location = new System.Drawing.Point(738, 172);
            this.btnRemoveProjectStandard.Name = "btnRemoveProjectStandard";
            this.btnRemoveProjectStandard.Size = new System.Drawing.Size(22, 23);
            this.btnRemoveProjectStandard.TabIndex = 16;
            this.btnRemoveProjectStandard.UseVisualStyleBackColor = true;
            this.btnRemoveProjectStandard.Visible = false;
            this.btnRemoveProjectStandard.Click += new System.EventHandler(this.BtnRemoveProjectStandard_Click);
            // 
            // btnOtherProjectCoordinates
            // 
            this.btnOtherProjectCoordinates.Location = new System.Drawing.Point(660, 138);
            this.btnOtherProjectCoordinates.Name = "btnOtherProjectCoordinates";
            this.btnOtherProjectCoordinates.Size = new System.Drawing.Size(100, 24);
            this.btnOtherProjectCoordinates.TabIndex = 18;
            this.btnOtherProjectCoordinates.UseVisualStyleBackColor = true;
            this.btnOtherProjectCoordinates.Click += new System.EventHandler(this.BtnOtherProjectCoordinates_Click);
            // 
            // btnMoreOptions
            // 
            this.btnMoreOptions.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnMoreOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreOptions.Image")));
            this.btnMoreOptions.Location = new System.Drawing.Point(3, 235);
            this.btnMoreOptions.Name = "btnMoreOptions";
            this.btnMoreOptions.Size = new System.Drawing.Size(49, 35);
            this.btnMoreOptions.TabIndex = 17;
            this.btnMoreOptions.UseVisualStyleBackColor = true;
            this.btnMoreOptions.CheckedChanged += new System.EventHandler(this.BtnMoreOptions_CheckedChanged);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Project Standards  | *.psf";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Project Standards  | *.psf";
            // 
            // autoNamingControl
            // 
            this.autoNamingControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.autoNamingControl.Location = new System.Drawing.Point(0, 200);
            this.autoNamingControl.Name = "autoNamingControl";
            this.autoNamingControl.Size = new System.Drawing.Size(762, 31);
            this.autoNamingControl.TabIndex = 22;
            this.autoNamingControl.Load += new System.EventHandler(this.AutoNamingControl_Load);
            // 
            // NewProjectSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.catalogTemplateControl);
            this.Controls.Add(this.autoNamingControl);
            this.Controls.Add(this.btnRemoveProjectStandard);
            this.Controls.Add(this.labelProjectName);
            this.Controls.Add(this.btnMoreOptions);
            this.Controls.Add(this.labelDatabaseType);
            this.Controls.Add(this.btnNewProjectStandard);
            this.Controls.Add(this.comboDatabaseType);
            this.Controls.Add(this.textProjectName);
            this.Controls.Add(this.comboProjectLanguage);
            this.Controls.Add(this.comboEPSG_CoordinateSystem);
            this.Controls.Add(this.btnOtherProjectCoordinates);
            this.Controls.Add(this.comboBaseStandard);
            this.Controls.Add(this.labelProjectLanguage);
            this.Controls.Add(this.labelEPSG_CoordinateSystem);
            this.Controls.Add(this.labelBaseStandard);
            this.Controls.Add(this.comboProjectCountry);
            this.Controls.Add(this.labelProjectCountry);
            this.Name = "NewProjectSettingsControl";
            this.Size = new System.Drawing.Size(842, 600);
            this.Load += new System.EventHandler(this.NewProjectSettingsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.newProjectModelBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TORLATIX.Core.AutoNamingControl autoNamingControl;
        private System.Windows.Forms.Button btnRemoveProjectStandard;
        private System.Windows.Forms.Button btnOtherProjectCoordinates;
        private System.Windows.Forms.CheckBox btnMoreOptions;
        private System.Windows.Forms.CheckBox btnNewProjectStandard;
        private TORLATIX.Core.UI.AdvancedCombo comboProjectLanguage;
        private System.Windows.Forms.Label labelProjectLanguage;
        private TORLATIX.Core.UI.AdvancedCombo comboEPSG_CoordinateSystem;
        private System.Windows.Forms.Label labelEPSG_CoordinateSystem;
        private TORLATIX.Core.UI.AdvancedCombo comboProjectCountry;
        private System.Windows.Forms.Label labelProjectCountry;
        private System.Windows.Forms.Label labelBaseStandard;
        /// <summary>
        /// Public, so code outside this control can reach the standards combo directly.
        /// </summary>
        public TORLATIX.Core.UI.AdvancedCombo comboBaseStandard;
        private System.Windows.Forms.TextBox textProjectName;
        private TORLATIX.Core.UI.AdvancedCombo comboDatabaseType;
        private System.Windows.Forms.Label labelDatabaseType;
        private System.Windows.Forms.Label labelProjectName;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        /// <summary>
        /// Embedded control that shares Model.TemplateModel and receives the country, language and
        /// standard from ComboBaseStandard_SelectedIndexChanged.
        /// </summary>
        private CatalogTemplateControl catalogTemplateControl;
        /// <summary>
        /// Links the designer bindings to Model once InitControls assigns it as DataSource.
        /// </summary>
        private System.Windows.Forms.BindingSource newProjectModelBindingSource;
        /// <summary>
        /// Drawn inside textProjectName to show the date added to the project name.
        /// </summary>
        private System.Windows.Forms.Label labelAddCurrDate;

        #endregion
    }
}
