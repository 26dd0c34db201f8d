/*
 * Builds a settings page of user presets: country, project language, standard, database, meta
 * database, user filter and system language. The constructor sets translated captions and
 * tooltips, builds the full in-memory list of standards, and loads the language names. The Load
 * handler then fills the lookups in dependency order (country, project language, system language,
 * standard, then databases and filters) and selects the value stored in the configuration for
 * each. The _loaded flag keeps the change handlers inactive until that load ends. After load, a
 * country change refills the languages and then the standards, and a language change refills the
 * standards, reselecting the last picked standard by its text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Helper;
using Infragistics.Win.UltraWinToolTip;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.Template;
using System.ComponentModel;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Settings
{
    public partial class PresetControl : UserControl
    {
        /// <summary>
        /// Context key passed to every Translation lookup in InitializeLanguage.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.Settings.PresetControl";

        /// <summary>
        /// Set only at the end of OnLoaded. Until then CountryChanged, LanguageChanged and
        /// setPresets_Standard_TextChanged return at once, and FillProjectLanguageLookup does not
        /// refill standards, so selection events raised during the first fill do not cascade.
        /// </summary>
        private bool _loaded = false;
        /// <summary>
        /// True while FillProjectLanguageLookup rebinds the language combo. This makes
        /// LanguageChanged skip the refills that setting DataSource and SelectedIndex would
        /// trigger; FillProjectLanguageLookup then refills standards once itself.
        /// </summary>
        private bool _updatingProjectLanguageLookup = false;
        /// <summary>
        /// Built once by LoadStandardData in the constructor and sorted by Text; the lookups filter
        /// it in memory.
        /// </summary>
        private List<PresetControlStandardModel> _allStandards;
        /// <summary>
        /// Maps language type codes to their descriptions; a standard's language appears in the
        /// project language list only if its code has an entry here.
        /// </summary>
        private Dictionary<string, string> _languageNames;
        /// <summary>
        /// Display text of the last non-blank standard selected after load; FillStandardLookup
        /// reselects the entry with equal text after rebuilding the list.
        /// </summary>
        private string _lastStandard;

        #region String Variables

        /// <summary>
        /// Captions for placeholder first entries, set by InitializeLanguage before any lookup is
        /// built; this one is used by both the country and the system language lists.
        /// </summary>
        private string USE_COMPUTER_SETTINGS;
        /// <summary>
        /// Database type and server or path of the system connector, embedded in
        /// USE_THE_SAME_AS_WCSYS.
        /// </summary>
        private string SYS_DB_INFO;
        private string USE_THE_SAME_AS_WCSYS;
        private string USE_CREATE_ALWAYS_NEW;
        private string USE_NONE;

        #endregion

        /// <summary>
        /// Text of the projects root box, normally filled through the folder dialog that opens when
        /// the box gains focus.
        /// </summary>
        public string ProjectsRoot
        {
            get
            {
                return setPresets_ProjectsRoot.Text;
            }
        }
        /// <summary>
        /// Holds every tooltip attached in SetToolTip; disposed together with the control.
        /// </summary>
        UltraToolTipManager m_ToolTip = new UltraToolTipManager();
        /// <summary>
        /// Read from the application configuration in OnLoaded and null before the Load event.
        /// </summary>
        private TORLATIX.ValvaRia.ProgramConfig _config;

        public PresetControl()
        {
            InitializeComponent();

            // DesignMode depends on the Site, which is not yet assigned inside a constructor, so
            // the LicenseManager usage mode check is what stops designer runs here.
            if (this.DesignMode)
                return;
            if (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;

            // Must run before any lookup is filled, because the placeholder captions it sets
            // become the first entries of those lists.
            InitializeLanguage();
            LoadStandardData();
            PrepareLanguageDictionary();

            // The folder dialog opens every time the projects root box gains focus, including
            // focus reached by tabbing.
            this.setPresets_ProjectsRoot.Enter += new System.EventHandler(this.FolderSelectionDialog);
            this.setPresets_UserFilter.SelectedIndexChanged += new System.EventHandler(this.setPresets_UserFilter_SelectedIndexChanged);
        }

        private void OnLoaded(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            if (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;

            // The stored values read below use only the first value of each setting, and only when
            // it is a string.
            _config = TORLATIXCommon.Application.Configuration;

            FillCountryLookup();

            var country = _config.GetSetting("Presets_Country").FirstOrDefault() as string;
            if (country != null)
            {
                // This raises CountryChanged, which returns because _loaded is still false; the
                // language list is filled explicitly on the next step.
                setPresets_Country.SelectedValue = country;
            }

            // Filled after the country is selected, because the language list holds only the
            // languages of standards for that country.
            FillProjectLanguageLookup();

            var lang = (_config.GetSetting("Presets_Language"))?.FirstOrDefault() as string;
            if (lang != null)
            {
                setPresets_Language.SelectedValue = lang;
            }

            FillSystemLanguageLookup();
            var vxLang = (_config.GetSetting("Presets_SystemLanguage"))?.FirstOrDefault() as string;
            if (vxLang != null)
            {
                setPresets_VxLanguage.SelectedValue = vxLang;
            }

            // Called explicitly, since the country and language selections above did not refill
            // standards while _loaded was false.
            FillStandardLookup();
            var standard = (_config.GetSetting("Presets_Standard"))?.FirstOrDefault() as string;
            if (standard != null)
            {
                setPresets_Standard.SelectedValue = standard;
            }

            // Builds the database, meta database and user filter lists, so their stored values can
            // be selected only after this call.
            FillUpPresets();

            var metaDB = (_config.GetSetting("Presets_MetaDatabase"))?.FirstOrDefault() as string;
            if (metaDB != null)
            {
                setPresets_MetaDatabase.SelectedValue = metaDB;
            }
            var som = _config.GetSetting("Presets_Database")?.FirstOrDefault() as string;
            if (som != null)
            {
                setPresets_Database.SelectedValue = som;
            }

            var som2 = _config.GetSetting("Presets_UserFilter")?.FirstOrDefault() as string;
            if (som2 != null)
            {
                // Raises setPresets_UserFilter_SelectedIndexChanged, which applies the filter to
                // the main form when a project is open.
                setPresets_UserFilter.SelectedValue = som2;
            }
            
            // From this point on, selection changes cascade through the lookups.
            _loaded = true;
            
        }

        private void PresetControl_VisibleChanged(object sender, EventArgs e)
        {
            // The plan name row is shown only for user level 9 or higher, re-evaluated on every
            // visibility change.
            bool isAdmin = TORLATIXCommon.Application.CurrentUser.UserLevel >= 9;
            lblPresets_PlanName.Visible = isAdmin;
            setPresets_PlanName.Visible = isAdmin;
        }

        /// <summary>
        /// Merges three sources. First come user standards from the INI file whose DefCat catalog
        /// exists. Next come SEC catalog headers, minus two excluded custom types and minus any
        /// country and language pairs already covered by a user standard with a suffixed group.
        /// Last come the catalog joining entries. The merged list is sorted by Text.
        /// </summary>
        private void LoadStandardData()
        {
            // HashSet of countryLanguage (e.g. "hu_hu") that will be ignored
            // because associated templates are defined in user standards
            var countryLanguagesToIgnore = new HashSet<string>();

            var iniUserStandards = new IniFile(TORLATIXCommon.Application.Environment.UserStandardsConfigPath);
            var templatesIni = new IniFile(TORLATIXCommon.Application.Environment.UserTemplatesConfigPath);

            _allStandards = new List<PresetControlStandardModel>();
            
            foreach (var item in iniUserStandards.EnumerateAll())
            {
                var group = item.Group;
                var country = TrimFiltered(group);
                // Example: value "ABC" under group "HU X" gives country "HU" and the templates
                // section name "ABC_HU".
                var standard = item.Value + "_" + country;

                //check that the standards are available in Catdir and if they are in templates.ini
                if (ValidateCustomStandard(templatesIni, standard))
                {
                    // For user standards the INI value serves as both display text and key, and
                    // the entry key serves as the language.
                    _allStandards.Add(new PresetControlStandardModel()
                    {
                        Text = item.Value,
                        Key = item.Value,
                        Country = country,
                        Language = GetUnifiedLangCode(item.Key),
                    });

                    // A group with no suffix equals its country and blocks no catalog standards.
                    if (group != country)
                    {
                        // e.g. "HU RUSSIAN" => "hu_ru"
                        countryLanguagesToIgnore.Add(country + "_" + item.Key);
                    }
                }
            }

            // Catalog standards use "base~custom" as key and "base_custom" as text; IsCustom is
            // true when the base type is CUSTOM.
            _allStandards.AddRange(TemplateCatalogProvider.Instance.CatalogHeaders
                    .Where(x => !countryLanguagesToIgnore.Contains(x.CAT_Country + "_" + x.CAT_Language))
                    .Where(x => x.CAT_CustomType != "MSCC-4-DOMESTIC-DRAIN-CODES")
                    .Where(x => x.CAT_CustomType != "-")
                    .Where(x => x.CAT_ObjectType == "SEC")
                    .Select(x => new PresetControlStandardModel()
                    {
                        Text = x.CAT_BaseType + "_" + x.CAT_CustomType,
                        Key = x.CAT_BaseType + "~" + x.CAT_CustomType,
                        Country = x.CAT_Country,
                        Language = GetUnifiedLangCode(x.CAT_Language),
                        IsCustom = x.CAT_BaseType == "CUSTOM",
                    }));

            AddJoinedCatalogsStandardWhenNoStandardIsDefinedForCountryAndLanguage(_allStandards, countryLanguagesToIgnore);

            // This order is kept by every later filter, so lists built from it are alphabetical by
            // Text.
            _allStandards = _allStandards.OrderBy(x => x.Text).ToList();
        }

        /// <summary>
        /// Reads DefCat from the templates INI section named after the standard and returns true
        /// only if a CATDIR row has that key.
        /// </summary>
        private bool ValidateCustomStandard(IniFile iniFile, string standard)
        {
            var flagsCat = iniFile.IniReadValue(standard, "DefCat");

            return TORLATIXCommon.Application.Environment.SystemDatabase.Entity.CATDIR.FirstOrDefault(x => x.CDIR_Key == flagsCat) != null;
        }

        /// <summary>
        /// Each definition is read as "country_language[.suffix]=catalogGuid". Example:
        /// "HU_EN.1=&lt;guid&gt;" gives country HU and language EN. Entries whose pair is in
        /// countryLanguagesToIgnore, or whose GUID matches no catalog header, add nothing. Results
        /// are appended to the _allStandards field.
        /// </summary>
        private void AddJoinedCatalogsStandardWhenNoStandardIsDefinedForCountryAndLanguage(
            List<PresetControlStandardModel> allStandards,
            HashSet<string> countryLanguagesToIgnore)
        {
            var newTemplates = new List<PresetControlStandardModel>();
            var catalogJoiningDefinitions = TORLATIXCommon.Application.Configuration.Get("[CatalogJoining]", "%", null, false, false, true, false);
            if (catalogJoiningDefinitions != null && catalogJoiningDefinitions.Length > 0)
            {
                foreach (string joining in catalogJoiningDefinitions)
                {
                    // An entry without '=', a key without '_', or a catalog value that is not a
                    // GUID throws here or in the lookup below.
                    var setting = joining.Split('=');
                    var key = setting[0];
                    var catalog = setting[1];

                    var keyElements = key.Split('_');
                    var country = keyElements[0];
                    // Anything after the first '.' in the language part is dropped.
                    var language = keyElements[1].Split('.')[0];
                    if (!countryLanguagesToIgnore.Contains(country + "_" + language))
                    {
                        var header = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(x => x.CAT_PK == new Guid(catalog));
                        if (header != null)
                        {
                            // For BRAREZA, only the PACP custom types are taken. All other base
                            // types pass.
                            if (header.CAT_BaseType != "BRAREZA" || (header.CAT_BaseType == "BRAREZA" && header.CAT_CustomType.Contains("PACP")))
                            {
                                    newTemplates.Add(new PresetControlStandardModel()
                                    {
                                        Country = country,
                                        Language = GetUnifiedLangCode(language),
                                        Key = header.CAT_BaseType + "~" + header.CAT_CustomType,
                                        Text = header.CAT_BaseType + "_" + header.CAT_CustomType,
                                        IsCustom = header.CAT_BaseType == "CUSTOM",
                                    });
                                
                            }

                        }
                    }
                }
            }

            // Due to the definition of language joining, the same country+language key can be included multiple times.
            // But in fact we need only one of them.
            _allStandards.AddRange(newTemplates.GroupBy(standard => new { standard.Country, standard.Language, standard.Key })
                                               .Select(g => g.First()));
        }

        private void PrepareLanguageDictionary()
        {
            // Builds the map from LANGTYPE type rows; ToDictionary throws if two rows share a
            // code.
            _languageNames = TORLATIXCommon.Application.Environment.SystemDatabase.TYPES("T0.TYP_Name = 'LANGTYPE'", "T0.TYP_Description").ToDictionary(x => x.TYP_Code, x => x.TYP_Description);
        }

        /// <summary>
        /// Returns the text before the first space, e.g. "HU RUSSIAN" gives "HU". With no space, or
        /// with a space at index 0, the whole string is returned.
        /// </summary>
        private string TrimFiltered(string group)
        {
            int filteredIndex = group.IndexOf(' ');
            if (filteredIndex > 0)
                return group.Substring(0, filteredIndex);
            return group;
        }

        /// <summary>
        /// Acts only while a project is open, passing the stored untranslated filter name (empty
        /// for the blank entry) to the main form.
        /// </summary>
        private void setPresets_UserFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TORLATIX.ValvaRia.WCProject.CurrentProject == null)
            {
                return;
            }
            VX.Super.TheMainForm.SelectUserFilter(setPresets_UserFilter.SelectedValue.ToString());    
        }

        /// <summary>
        /// Database entries show a caption and store a DatabaseType name, with a first entry that
        /// stores empty for "same as system". Meta database entries show each undeleted METADIR key
        /// and store its primary key as a GUID string, after a first entry that stores empty.
        /// </summary>
        private void FillUpPresets()
        {
            var databases = new List<NameValuePair<string, string>>
            {
                new NameValuePair<string, string>(USE_THE_SAME_AS_WCSYS, string.Empty),
            };
            databases.Add(new NameValuePair<string, string>("SQL Compact", Convert.ToString(DatabaseType.SqlCe)));
            databases.Add(new NameValuePair<string, string>("MS SQL Server", Convert.ToString(DatabaseType.SQLServer)));
            this.setPresets_Database.DataSource = databases;

            var metaDbs = new List<NameValuePair<string, string>>
            {
                new NameValuePair<string, string>(USE_CREATE_ALWAYS_NEW, string.Empty)
            };
            var metaDbsFiltered = new List<NameValuePair<string, string>>
            {
                new NameValuePair<string, string>(USE_NONE, string.Empty)
            };

            foreach (var s in TORLATIXCommon.Application.Environment.SystemDatabase.Entity.METADIR.Where(item => item.MDIR_Deleted == null).Select(item => new NameValuePair<string, Guid>(item.MDIR_Key, item.MDIR_PK)))
            {
                metaDbs.Add(new NameValuePair<string, string>(s.Display, s.Value.ToString()));
                metaDbsFiltered.Add(new NameValuePair<string, string>(s.Display, s.Display));
            }
            this.setPresets_MetaDatabase.DataSource = metaDbs;
            PreparePresetsUserFilter();
        }

        private void PreparePresetsUserFilter()
        {
            var userFilters = new List<NameValuePair<string, string>>
            {
                new NameValuePair<string, string>(string.Empty, string.Empty)
            };
            // The filter names are listed for SewerItemType.NotDefined. The blank first entry means no
            // user filter, and the stored value is the untranslated name.
            var availableFilters = VXFilterDialog.PrepareListFromFilter((TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilter)(object)VxFilterProvider.VxFilter, SewerItemType.NotDefined);
            foreach (var filter in availableFilters)
            {
                // The translated name is shown when present, otherwise the raw name.
                userFilters.Add(new NameValuePair<string, string>(filter.TranslatedName ?? filter.Name, filter.Name));
            }
            this.setPresets_UserFilter.DataSource = userFilters;
        }

        /// <summary>
        /// A blank country or language (a placeholder or no selection) applies no filter for that
        /// dimension. When more than one standard matches, custom ones are dropped, so matches that
        /// are all custom leave only the blank entry. Each value stores Key, Country and Language
        /// joined by '|'.
        /// </summary>
        private void FillStandardLookup()
        {
            var country = setPresets_Country.SelectedValue as string;
            var language = setPresets_Language.SelectedValue as string;

            var filteredStandards = _allStandards.AsQueryable();
            if (!string.IsNullOrWhiteSpace(country))
            {
                filteredStandards = filteredStandards.Where(x => x.Country == country);
            }
            if (!string.IsNullOrWhiteSpace(language))
            {
                filteredStandards = filteredStandards.Where(x => x.Language == language);
            }

            // If there are more than one standard for a country+language pair (e.g. after language joining)
            // select only the non-custom ones
            var filteredStandardsList = filteredStandards.ToList();
            if(filteredStandardsList.Count > 1)
            {
                filteredStandardsList = filteredStandardsList.Where(x => !x.IsCustom).ToList();
            }

            // Example: key "A~B", country "HU", language "en" stores "A~B|HU|en"; with the country
            // filter blank the shown text also gains "_HU".
            var standards = filteredStandardsList.Select(x => new NameValuePair<string, string>(FormatStandardText(x, country, language), x.Key + "|" + x.Country + "|" + x.Language)).ToList();
            standards.Insert(0, new NameValuePair<string, string>("", ""));

            // Rebinding selects the blank first entry, and its TextChanged is ignored, so
            // _lastStandard still holds the previous choice for the lookup below.
            this.setPresets_Standard.DataSource = standards;

            // maintain last set value, when language is changed
            var lastStandardForUser = standards.FirstOrDefault(x => x.Display == _lastStandard);
            // When no entry has that text, the blank first entry stays selected.
            if(lastStandardForUser != null)
            {
                this.setPresets_Standard.SelectedItem = lastStandardForUser;
            }
        }

        private void FillCountryLookup()
        {
            var countryList = ValvaRiaCommon.Application.Environment.CountryList(false);
            // The placeholder stores an empty value, which disables the language combo and removes
            // the country filter from standards.
            countryList.Insert(0, new AdvancedItem(new[] { USE_COMPUTER_SETTINGS }, string.Empty));
            this.setPresets_Country.DataSource = countryList;
        }

        private void FillProjectLanguageLookup()
        {
            var countryObj = setPresets_Country.SelectedValue;
            var country = countryObj as string;
            if (country != null && country != string.Empty)
            {
                _updatingProjectLanguageLookup = true;

                // Distinct codes keep their first appearance in the Text-sorted standards list,
                // and each is shown by its description.
                var distinctLanguages = _allStandards.Where(x => x.Country == country && _languageNames.ContainsKey(x.Language))
                                                     .Select(x => x.Language)
                                                     .Distinct()
                                                     .Select(x => new NameValuePair<string, string>(_languageNames[x], x))
                                                     .ToList();
                setPresets_Language.DataSource = distinctLanguages;
                if(distinctLanguages.Count > 0)
                {
                    // Picks the first language by default; OnLoaded then applies the stored
                    // language over it.
                    setPresets_Language.SelectedIndex = 0;
                }

                _updatingProjectLanguageLookup = false;
                setPresets_Language.Enabled = true;

            }
            else
            {
                // With no country the language selection is cleared and the combo disabled, so its
                // SelectedValue no longer narrows the standards.
                setPresets_Language.SelectedItem = null;
                setPresets_Language.Enabled = false;
            }

            // During load, OnLoaded fills standards itself after the system language list.
            if(_loaded)
            {
                FillStandardLookup();
            }
        }

        private void FillSystemLanguageLookup()
        {
            // Each supported culture is shown by its English name and stored by its key; the
            // placeholder stores empty and starts selected.
            var languages = Translation.GetTranslationSupportedCultures()
                                       .Select(x => new NameValuePair<string, string>(x.Value.EnglishName, x.Key))
                                       .ToList();
            languages.Insert(0, new NameValuePair<string, string>(USE_COMPUTER_SETTINGS, string.Empty));
            this.setPresets_VxLanguage.DataSource = languages;
            if (languages.Count > 0)
            {
                setPresets_VxLanguage.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Appends the template's country and/or language only for a filter left blank, so
        /// same-named standards from different countries or languages stay distinct. Example: text
        /// "A_B" with the country blank and template country "HU" gives "A_B_HU".
        /// </summary>
        private string FormatStandardText(PresetControlStandardModel template, string country, string language)
        {
            var result = template.Text;
            if (string.IsNullOrWhiteSpace(country))
            {
                result += "_" + template.Country;
            }
            if (string.IsNullOrWhiteSpace(language))
            {
                result += "_" + template.Language;
            }
            return result;
        }

        #region Initialize Language

        private void InitializeLanguage()
        {
            USE_COMPUTER_SETTINGS = Translation.Alt(CLASS_NAME, "setPresets_Country_UseComputerSettings", "Use my computer settings");
            // Must be set before USE_THE_SAME_AS_WCSYS, which embeds it.
            SYS_DB_INFO = string.Format("{0} / {1}", TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.DatabaseType, TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.ServerOrPath);
            USE_THE_SAME_AS_WCSYS = Translation.Alt(CLASS_NAME, "setPresets_Database_UseSameAsSystemDB", "Use same as current system database '{0}'", SYS_DB_INFO);
            USE_CREATE_ALWAYS_NEW = Translation.Alt(CLASS_NAME, "setPresets_MetaDatabase_UseCreateAlwaysNew", "Create a new meta database for every project");
            USE_NONE = Translation.Alt(CLASS_NAME, "setPresets_General_UseNone", "None");

            this.presetProjectGroup.Text = Translation.Txt(CLASS_NAME, "PresetSystem", "Presets - Project");
            this.presetSystemGroup.Text = Translation.Txt(CLASS_NAME, "PresetProject", "Presets - System");

            this.lblPresets_Country.Text = Translation.Txt(CLASS_NAME, "lblPresets_Country", "Country");
            string toolTipText = Translation.Tip(CLASS_NAME, "setPresets_Country", "Set the country to be used most of the time");
            SetToolTip(this.setPresets_Country, lblPresets_Country.Text, toolTipText);

            this.lblPresets_VxLanguage.Text = Translation.Txt(CLASS_NAME, "", "Language (Requires VX restart)");
            toolTipText = Translation.Tip(CLASS_NAME, "setPresets_SystemLanguage", "Set the VX language, changing this option requires VX restart");
            SetToolTip(this.setPresets_VxLanguage, lblPresets_VxLanguage.Text, toolTipText);

            this.lblPresets_Language.Text = Translation.Txt(CLASS_NAME, "lblPresets_Language", "Language");
            toolTipText = Translation.Tip(CLASS_NAME, "setPresets_Language", "Set the language to be used most of the time");
            SetToolTip(this.setPresets_Language, lblPresets_Language.Text, toolTipText);

            this.lblPresets_Standard.Text = Translation.Txt(CLASS_NAME, "lblPresets_Standard", "Standard");
            toolTipText = Translation.Tip(CLASS_NAME, "setPresets_Standard", "Set the standard which you use most of the time");
            SetToolTip(this.setPresets_Standard, lblPresets_Standard.Text, toolTipText);


            this.lblPresets_Database.Text = Translation.Txt(CLASS_NAME, "lblPresets_Database", "Database");
            toolTipText = Translation.Tip(CLASS_NAME, "setPresets_Database", "Set the database type which you use most of the time");
            SetToolTip(this.setPresets_Database, lblPresets_Database.Text, toolTipText);

            this.lblPresets_MetaDatabase.Text = Translation.Txt(CLASS_NAME, "lblPresets_MetaDatabase", "Meta database");
            toolTipText = Translation.Tip(CLASS_NAME, "setPresets_MetaDatabase", "Set the meta database which you like to use");
            SetToolTip(this.setPresets_MetaDatabase, lblPresets_MetaDatabase.Text, toolTipText);

            this.lblPresets_ProjectsRoot.Text = Translation.Txt(CLASS_NAME, "lblPresets_ProjectsRoot", "Projects root folder");
            toolTipText = Translation.Tip(CLASS_NAME, "setPresets_ProjectsRoot", "Set the main root folder for your projects");
            SetToolTip(this.setPresets_ProjectsRoot, lblPresets_ProjectsRoot.Text, toolTipText);

            this.setPresets_NewProjectsPublic.Text = Translation.Txt(CLASS_NAME, "setPresets_NewProjectsPublic", "Set new projects public");
            toolTipText = Translation.Tip(CLASS_NAME, "setPresets_NewProjectsPublic", "When activated, newly created projects will be available for everyone");
            SetToolTip(this.setPresets_NewProjectsPublic, this.setPresets_NewProjectsPublic.Text, toolTipText);

            this.setPresets_AssignParticipantBeforeSurvey.Text = Translation.Txt(CLASS_NAME, "setPresets_AssignParticipantBeforeSurvey", "Assign participants prior to starting with the survey");
            this.setPresets_UpdateMetaDBOnProjectClose.Text = Translation.Txt(CLASS_NAME, "setPresets_UpdateMetaDBOnProjectClose", "Update MetaDB tool when project closes");

            this.lblPresets_PlanName.Text = Translation.Txt(CLASS_NAME, "lblPresets_PlanName", "Service host plan name:");
            toolTipText = Translation.Tip(CLASS_NAME, "setPresets_PlanName", "Set the default plan name for the service host");
            SetToolTip(this.setPresets_PlanName, lblPresets_PlanName.Text, toolTipText);

            this.lblPresets_UserFilter.Text = Translation.Txt(CLASS_NAME, "lblPresets_UserFilter", "User filter");
            toolTipText = Translation.Tip(CLASS_NAME, "setPresets_UserFilter", "Set the user filter which you like to use");
            SetToolTip(this.setPresets_UserFilter, lblPresets_UserFilter.Text, toolTipText);

            this.setPresets_AutoApplyCustomGrouping.Text = Translation.Txt(CLASS_NAME, "setPresets_AutoApplyCustomGrouping", "Automatically apply custom grouping");
            toolTipText = Translation.Tip(CLASS_NAME, "setPresets_AutoApplyCustomGrouping", "If defined, custom grouping rules will be applied on project open.");
            SetToolTip(this.setPresets_AutoApplyCustomGrouping, this.setPresets_AutoApplyCustomGrouping.Text, toolTipText);

            this.setGeneralSettings_AutoCheckForDownloads.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_AutoCheckForDownloads", "Auto check for Service Host downloads");
            toolTipText = Translation.Tip(CLASS_NAME, "setGeneralSettings_AutoCheckForDownloads", "Not Active: does not check for downloads - Active: checks for downloads");
            SetToolTip(this.setGeneralSettings_AutoCheckForDownloads, this.setGeneralSettings_AutoCheckForDownloads.Text, toolTipText);
        }

        private void SetToolTip(Control control, string controlLabel, string toolTipText)
        {
            // The title joins the grandparent's text, the group box holding the panel that holds
            // the control, with the label; group captions are set before any tooltip, so titles
            // use the translated captions.
            var toolTipTitle = $"{control.Parent.Parent.Text} - {controlLabel}";
            UltraToolTipInfo btn_toolTipInfo = new UltraToolTipInfo(toolTipText, Infragistics.Win.ToolTipImage.Default,
                toolTipTitle, Infragistics.Win.DefaultableBoolean.True);

            m_ToolTip.SetUltraToolTip(control, btn_toolTipInfo);
        }

        #endregion

        /// <summary>
        /// The dialog starts at the box's current text; only OK replaces the text, and cancelling
        /// leaves it unchanged.
        /// </summary>
        private void FolderSelectionDialog(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fsd = new FolderBrowserDialog())
            {
                string path = ((Control)sender).Text;
                fsd.SelectedPath = path;

                if (fsd.ShowDialog() == DialogResult.OK)
                {
                    ((Control)sender).Text = fsd.SelectedPath;
                }
            }
        }

        private void CountryChanged(object sender, EventArgs e)
        {
            if(!_loaded)
            {
                return;
            }
            // Refills languages and then, as _loaded is true, the standards.
            FillProjectLanguageLookup();
        }

        private void LanguageChanged(object sender, EventArgs e)
        {
            // Also skipped while FillProjectLanguageLookup rebinds languages, which refills
            // standards once at its end.
            if(!_loaded || _updatingProjectLanguageLookup)
            {
                return;
            }
            FillStandardLookup();
        }

        private void setPresets_Standard_TextChanged(object sender, EventArgs e)
        {
            if(!_loaded)
            {
                return;
            }
            var standard = setPresets_Standard.Text;
            // Blank text, as when a rebind selects the blank first entry, must not overwrite the
            // remembered choice.
            if(string.IsNullOrWhiteSpace(standard))
            {
                return;
            }
            _lastStandard = standard;
        }

        /// <summary>
        /// Returns the code as given; every language stored in a PresetControlStandardModel passes
        /// through here.
        /// </summary>
        private string GetUnifiedLangCode(string lang)
        {
            return lang;
        }
    }

    /// <summary>
    /// One selectable standard. Text is the base display text and Key is the part stored before the
    /// first '|'. Country and Language drive filtering, and IsCustom marks entries dropped when
    /// several standards match.
    /// </summary>
    class PresetControlStandardModel
    {
        public string Text { get; set; }
        public string Country { get; set; }
        public string Language { get; set; }
        public string Key { get; set; }
        public bool IsCustom { get; set; }
    }
}
