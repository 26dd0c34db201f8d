/*
 * Fills three pairs of catalog and template combo boxes, for sections, laterals and nodes, for a
 * project standard, picks a default for each pair, and keeps a bound CatalogTemplateModelViewModel
 * in step through the Text bindings set up in InitializeComponent. UpdateTemplates is the main
 * entry point: it lists the licensed catalogs for the remembered country and language, adds the
 * extra catalogs joined in from configuration, chooses default catalogs by comparing name parts
 * with the standard, and then applies any choices saved in the user templates INI through
 * LoadCatalogsAndTemplates. Picking a catalog fills its template combo from a per-catalog cache,
 * and picking a template checks its license and writes the result into the bound model. The Mode
 * property decides which panels show, rebinds the model and repeats a pending UpdateTemplates. The
 * save, import and export buttons add a named user standard to the standards INI, or copy the two
 * user config files into or out of a zip archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.Properties;
using TORLATIX.ValvaRia.Template;
using Ionic.Zip;

namespace TORLATIX.ValvaRia.UI.NewProject
{
    public partial class CatalogTemplateControl : UserControl
    {
        /// <summary>
        /// Scope passed to every Translation call in this class, so translated texts are looked up
        /// under this class's key.
        /// </summary>
        private const String CLASS_NAME = "TORLATIX.ValvaRia.UI.NewProject.CatalogTemplateControl";
        private const String APP_NAME = "ValvaRia VX";
        private readonly ILogger _logger = Logger.Get<CatalogTemplateControl>(VXComponent.ValvaRia);

        /// <summary>
        /// Catalog GUID that, when not Guid.Empty, takes precedence as the default for the section,
        /// lateral or node combo holding it; it is reset to Guid.Empty during every catalog
        /// refresh.
        /// </summary>
        private Guid m_defStandard = Guid.Empty;
        /// <summary>
        /// Backing field of ShowAllUKCatalogs, read by CheckUkDomesticAndCustomType when UK
        /// catalogs are filtered.
        /// </summary>
        private Boolean _expertMode;
        /// <summary>
        /// Nesting counter rather than a flag: ValidateSelectedTemplatesLicense does nothing while
        /// it is above zero, so each increment must be matched by exactly one decrement or
        /// validation stays off.
        /// </summary>
        private Int32 _preventTemplateValidation;

        /// <summary>
        /// Joined catalogs read from the [CatalogJoining] configuration, keyed by the part of each
        /// join key before its first '.'; UpdateTemplates and RefreshCatalogLists look it up with
        /// "country_language".
        /// </summary>
        private Dictionary<String, List<Join>> m_catalogJoins;

        /// <summary>
        /// The model the caller supplies; it reaches the binding source only when Mode is next
        /// assigned.
        /// </summary>
        private CatalogTemplateModelViewModel _selectTemplateModel;
        /// <summary>
        /// The model currently set as the binding source's DataSource; UpdateTemplates and
        /// LoadCatalogsAndTemplates write default catalog and template names into it.
        /// </summary>
        private CatalogTemplateModelViewModel _bindedModel;
        private CatalogTemplateControlMode _workMode;

        /// <summary>
        /// Arguments of the last UpdateTemplates call, kept so RefreshBindedData can repeat it and
        /// so the INI and template code knows the current country and language.
        /// </summary>
        private String _countryType;
        private String _languageType;
        private String _standard;

        /// <summary>
        /// Country code that CheckUkDomesticAndCustomType compares with CAT_Country.
        /// </summary>
        private const String UK_FLAG = "UK";

        /// <summary>
        /// License rules for catalogs, checked in order by IsCatalogAllowed; the first entry that
        /// matches decides. IsCustom chooses whether Type is compared with the header's
        /// CAT_CustomType or its CAT_BaseType. CustomType, when set, must also equal
        /// CAT_CustomType. All FeatureIds must be licensed. The WSA2025 entry splits that constant
        /// at '-', taking the part before the first dash as Type and the second part as CustomType.
        /// </summary>
        private readonly CatalogLicenseData[] _catalogLicenseData =
        {
            new CatalogLicenseData
            {
                Type = "METRESA",
                FeatureIds = new[] { 1937 },
                IsCustom = true
            },
            new CatalogLicenseData
            {
                Type = NewProjectSettingsControl.DDMS,
                FeatureIds = new[] { VXFeatures.DDMSExport },
                ImportId = Imports.DDMS.ToString(),
                IsCustom = false
            },
            new CatalogLicenseData
            {
                Type = NewProjectSettingsControl.GDMS,
                FeatureIds = new[] { VXFeatures.GDMSExport, 1514 },
                IsCustom = false
            },
            new CatalogLicenseData
            {
                Type = NewProjectSettingsControl.SPAIN_CDI,
                FeatureIds = new[] { 1941 },
                IsCustom = true
            },
            new CatalogLicenseData
            {
                Type = NewProjectSettingsControl.WSA2025.Split('-')[0],
                CustomType = NewProjectSettingsControl.WSA2025.Split('-')[1],
                FeatureIds = new[] { 1516 },
                IsCustom = false
            }
        };

        /// <summary>
        /// When true, a matching license entry that has an ImportId is checked with CheckImport
        /// rather than with its feature ids.
        /// </summary>
        public Boolean IsImportContext { get; set; }

        /// <summary>
        /// Raised by the save button with the new standard's name, after it has been written to the
        /// INI files.
        /// </summary>
        public event EventHandler<NewStandardAddedEventArgs> NewStandardAdded;
        /// <summary>
        /// Raised by the cancel button and also at the end of a successful save.
        /// </summary>
        public event EventHandler AddNewStandardCanceled;
        public event EventHandler UserProjectStandardsImported;

        /// <summary>
        /// Set by UpdateTemplates and cleared at the end of every Mode assignment, so a mode change
        /// repeats at most one pending catalog refresh.
        /// </summary>
        private Boolean _refreshCatalogsOnModeChange;

        /// <summary>
        /// Maps each join country key to distinct "BaseType_CustomType" names built from the joined
        /// catalogs' headers.
        /// </summary>
        public Dictionary<String, List<String>> StandardJoins { get; }

        public CatalogTemplateModelViewModel SelectTemplateModel
        {
            get => _selectTemplateModel;
            set
            {
                // Assigning the same instance again is ignored; a new instance is not rebound
                // until the next Mode assignment.
                if (ReferenceEquals(value, _selectTemplateModel)) return;
                _selectTemplateModel = value;
            }
        }

        /// <summary>
        /// Must be paired with RestoreTemplateValidation; calls may nest because the counter is
        /// incremented, not set.
        /// </summary>
        internal void PreventTemplateValidation()
        {
            _preventTemplateValidation++;
        }

        internal void RestoreTemplateValidation()
        {
            _preventTemplateValidation--;
        }

        /// <summary>
        /// Each branch shows or hides panels, sets _selectTemplateModel as the binding source's
        /// DataSource and repeats any pending UpdateTemplates before the pending flag is cleared.
        /// SelectTemplate shows import and export, NewStandard shows the name box and the save and
        /// cancel buttons and clears the name, and Hidden or any other value hides the control.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public CatalogTemplateControlMode Mode
        {
            get => _workMode;
            set
            {
                // The first assignment always runs, even for the current mode, because no model is
                // bound yet; later assignments of the same mode are ignored.
                if (_workMode == value && _bindedModel != null)
                {
                    return;
                }

                _workMode = value;

                switch (_workMode)
                {
                    case CatalogTemplateControlMode.SelectTemplate:
                        pnlAddStandardButtons.Visible = false;
                        pnlImportExport.Visible = true;
                        pnlAddStandardTitle.Visible = false;

                        // The model is rebound before RefreshBindedData because UpdateTemplates
                        // writes its defaults into _bindedModel.
                        catalogTemplateModelBindingSource.DataSource = _bindedModel = _selectTemplateModel;
                        RefreshBindedData();
                        Visible = true;
                        break;
                    case CatalogTemplateControlMode.NewStandard:
                        pnlAddStandardButtons.Visible = true;
                        pnlImportExport.Visible = false;
                        pnlAddStandardTitle.Visible = true;

                        textNewProjectStandardName.Text = String.Empty;
                        catalogTemplateModelBindingSource.DataSource = _bindedModel = _selectTemplateModel;
                        RefreshBindedData();
                        Visible = true;
                        break;
                    case CatalogTemplateControlMode.Hidden:
                    default:
                        Visible = false;

                        catalogTemplateModelBindingSource.DataSource = _bindedModel = _selectTemplateModel;
                        RefreshBindedData();
                        break;
                }

                // Cleared after the refresh, which sets the flag again itself, so the next mode
                // change does not repeat it.
                _refreshCatalogsOnModeChange = false;
            }
        }

        /// <summary>
        /// Repeats UpdateTemplates with the stored country, language and standard, but only when an
        /// UpdateTemplates has run since the last mode change.
        /// </summary>
        private void RefreshBindedData()
        {
            if (_refreshCatalogsOnModeChange)
            {
                UpdateTemplates(_countryType, _languageType, _standard);
            }
        }

        /// <summary>
        /// Null when nothing is selected or the selected value is not a Guid.
        /// </summary>
        internal Guid? GetSectionTemplateGuid()
        {
            return comboSectionTemplate.SelectedValue as Guid?;
        }

        /// <summary>
        /// Setting this does not rebuild the lists; it takes effect at the next UpdateTemplates.
        /// </summary>
        public Boolean ShowAllUKCatalogs
        {
            get => _expertMode;
            set
            {
                if (value == _expertMode)
                    return;

                _expertMode = value;
            }
        }

        /// <summary>
        /// Outside the designer the control starts hidden, and the constructor builds the catalog
        /// join tables from the [CatalogJoining] configuration entries.
        /// </summary>
        public CatalogTemplateControl()
        {
            InitializeComponent();

            // Runs before the design-time check, so the designer also shows translated captions.
            InitTranslations();

            // Returns before configuration and catalog access, which the designer host cannot
            // provide; the join dictionaries then stay null.
            if (DesignMode || System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
            { return; }

            Visible = false;

            m_catalogJoins = new Dictionary<string, List<Join>>();
            StandardJoins = new Dictionary<string, List<string>>();
            // Each entry is a "key=catalog id" text; the key's part before the first '.' becomes
            // the country key for both dictionaries.
            object[] joinEntries = TORLATIXCommon.Application.Configuration.Get("[CatalogJoining]", "%", null, false, false, true, false);
            if (joinEntries != null && joinEntries.Length != 0)
            {
                foreach (object entry in joinEntries)
                {
                    // A null entry is treated as an empty string, so it yields empty parts rather
                    // than a null reference.
                    string joinKey = CoreLib.PartOf(1, entry == null ? "" : entry.ToString(), "=", false);
                    string catalogId = CoreLib.PartOf(2, entry == null ? "" : entry.ToString(), "=", true);
                    string country = CoreLib.PartOf(1, joinKey, ".", false);
                    // Entries whose id names no known catalog header are skipped; an id that is
                    // not valid GUID text makes new Guid throw here.
                    CatalogHeader catalogHeader = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(header => header.CAT_PK == new Guid(catalogId));
                    if (catalogHeader != null)
                    {
                        List<string> singleStandardNameList;
                        if (StandardJoins.ContainsKey(country))
                        {
                            singleStandardNameList = StandardJoins[country];
                        }
                        else
                        {
                            singleStandardNameList = new List<string>();
                            StandardJoins.Add(country, singleStandardNameList);
                        }
                        // Added only once per country key, so repeated joins of the same base and
                        // custom type keep StandardJoins free of duplicates.
                        var standard = catalogHeader.CAT_BaseType + "_" + catalogHeader.CAT_CustomType;
                        if (!singleStandardNameList.Contains(standard))
                        {
                            singleStandardNameList.Add(standard);
                        }
                        List<Join> joinList;
                        if (m_catalogJoins.ContainsKey(country))
                        {
                            joinList = m_catalogJoins[country];
                        }
                        else
                        {
                            joinList = new List<Join>();
                            m_catalogJoins.Add(country, joinList);
                        }
                        // Unlike StandardJoins, this list is not deduplicated, so a catalog joined
                        // twice shows up twice in the combos.
                        joinList.Add(new Join()
                        {
                            ObjectType = catalogHeader.CAT_ObjectType,
                            CatalogGuid = catalogHeader.CAT_PK,
                            CatalogName = catalogHeader.CatalogName
                        });
                    }
                }
            }
        }

        /// <summary>
        /// A standard containing '~' is treated as a built-in one: catalogs are listed and defaults
        /// picked by name rules. A standard without '~' is a user standard, whose lists come from
        /// RefreshCatalogLists with no defaults picked. In both cases the saved INI choices are
        /// applied last, so they override the computed defaults. A model must already be bound
        /// through Mode, because defaults are written into it.
        /// </summary>
        public void UpdateTemplates(String country, String language, String standard)
        {
            // A null standard changes nothing, not even the stored country and language.
            if (standard == null) { return; }

            // Setting DataSource and Text below fires the combos' SelectedIndexChanged handlers;
            // the counter keeps them from running license validation on half-filled lists.
            _preventTemplateValidation++;

            SuspendLayout();

            _countryType = country;
            _languageType = language;
            _standard = standard;
            // Marks that the next Mode change must repeat this call with the same arguments.
            _refreshCatalogsOnModeChange = true;

            // An empty string also splits into one part and so takes the user-standard path.
            String[] standardParts = standard.Split('~');
            if (standardParts.Length > 1)
            {
                // In the "BRAREZA" 6m/7m case the trailing "m" moves into part 2, so
                // "BRAREZA~PACP-7m" becomes parts "BRAREZA", "PACP-7", "m". Catalog names are split
                // the same way below, so "BRAREZA_PACP-7m_..." gives the same three parts and the
                // two can be compared field by field.
                String[] standardPart = new String[6];
                standardPart[0] = standardParts[0];
                standardPart[1] = standardParts[1];
                if (standardParts[0] == "BRAREZA" && (standardParts[1].EndsWith("6m") || standardParts[1].EndsWith("7m")))
                {
                    standardPart[2] = "m";
                    standardPart[1] = standardPart[1].Substring(0, standardPart[1].Length - 1);
                }
                else
                {
                    standardPart[2] = "";
                }
                // Parts 3 to 5 mirror the catalog name layout but are never compared below; only
                // parts 0 to 2 decide defaults.
                standardPart[3] = _countryType;
                standardPart[4] = _languageType;
                standardPart[5] = "";

                Object defSecCatalog = null;
                Object defLatCatalog = null;
                Object defNodCatalog = null;
                List<AdvancedItem> sec = new List<AdvancedItem>();
                List<AdvancedItem> lat = new List<AdvancedItem>();
                List<AdvancedItem> nod = new List<AdvancedItem>();

                // Only catalogs for the current country and language, in name order; because later
                // matches replace earlier ones, the last matching name usually wins.
                IOrderedEnumerable<CatalogHeader> catalogHeaders = TemplateCatalogProvider.Instance.CatalogHeaders.Where(header => header.CAT_Country == _countryType && header.CAT_Language == _languageType).OrderBy(header => header.CatalogName);
                foreach (CatalogHeader catalogHeader in catalogHeaders)
                {
                    // This overload applies the UK filter as well as the license rules.
                    if (IsCatalogAllowed(catalogHeader))
                    {
                        String[] catalogParts = catalogHeader.CatalogName.Split('_');
                        // Names with fewer than three '_' parts are left out of every list.
                        if (catalogParts.Length > 2)
                        {
                            String[] catalogPart = new String[6];
                            catalogPart[0] = catalogParts[0];
                            catalogPart[1] = catalogParts[1];
                            if (catalogParts[0] == "BRAREZA" && (catalogParts[1].EndsWith("6m") || catalogParts[1].EndsWith("7m")))
                            {
                                catalogPart[2] = "m";
                                catalogPart[1] = catalogPart[1].Substring(0, catalogPart[1].Length - 1);
                            }
                            else
                            {
                                catalogPart[2] = "";
                            }
                            catalogPart[3] = catalogParts[2];
                            catalogPart[4] = catalogParts.Length > 3 ? catalogParts[3] : "";
                            catalogPart[5] = catalogParts.Length > 4 ? catalogParts[4] : "";
                            switch (catalogHeader.CAT_ObjectType)
                            {
                                case "SEC":
                                    // Section and lateral catalogs share a pool: each is offered
                                    // in both the section and the lateral combo.
                                    sec.Add(new AdvancedItem(new String[] { catalogHeader.CatalogName }, catalogHeader.CAT_PK));
                                    lat.Add(new AdvancedItem(new String[] { catalogHeader.CatalogName }, catalogHeader.CAT_PK));
                                    // Exact match of base, variant and "m" flag; e.g. standard
                                    // "BRAREZA~PACP-7m" matches catalog "BRAREZA_PACP-7m_..."
                                    // because both give "BRAREZA", "PACP-7", "m". It also seeds
                                    // the lateral default when none is set yet.
                                    if (catalogPart[0] == standardPart[0] && catalogPart[1] == standardPart[1] && catalogPart[2] == standardPart[2])
                                    {
                                        defSecCatalog = catalogHeader.CAT_PK;
                                        if (defLatCatalog == null) { defLatCatalog = catalogHeader.CAT_PK; }
                                    }
                                    // Special case: a "PACP-4" standard takes a section catalog
                                    // with variant "PACP-4" as its lateral default, replacing any
                                    // earlier choice.
                                    if (standardPart[1] == "PACP-4" && catalogPart[1] == "PACP-4")
                                    {
                                        defLatCatalog = catalogHeader.CAT_PK;
                                    }
                                    // Fallback: the first section catalog with the same base part,
                                    // used when no exact match was seen earlier in name order.
                                    if (defSecCatalog == null && catalogPart[0] == standardPart[0]) { defSecCatalog = catalogHeader.CAT_PK; }
                                    // A preferred catalog in m_defStandard overrides every rule
                                    // above for the combo it belongs to.
                                    if (m_defStandard != Guid.Empty && catalogHeader.CAT_PK == m_defStandard) { defSecCatalog = m_defStandard; }
                                    break;
                                case "LAT":
                                    sec.Add(new AdvancedItem(new String[] { catalogHeader.CatalogName }, catalogHeader.CAT_PK));
                                    lat.Add(new AdvancedItem(new String[] { catalogHeader.CatalogName }, catalogHeader.CAT_PK));
                                    // BRAREZA lateral rules in priority order. First, the LACP
                                    // counterpart of the PACP standard with the same "m" flag,
                                    // e.g. "PACP-7" to "LACP-7". Next, an LACP catalog whose name
                                    // equals the standard with "LACP" replaced by "MACP". Last,
                                    // any LACP catalog with the same "m" flag. Only the first rule
                                    // can replace an existing default.
                                    if (standardPart[0] == "BRAREZA" && catalogPart[1].Contains("LACP"))
                                    {
                                        if (catalogPart[1] == standardPart[1].Replace("PACP", "LACP") && catalogPart[2] == standardPart[2])
                                        {
                                            defLatCatalog = catalogHeader.CAT_PK;
                                        }
                                        else if (defLatCatalog == null && catalogPart[1] == standardPart[1].Replace("LACP", "MACP"))
                                        {
                                            defLatCatalog = catalogHeader.CAT_PK;
                                        }
                                        else if (defLatCatalog == null && catalogPart[2] == standardPart[2])
                                        {
                                            defLatCatalog = catalogHeader.CAT_PK;
                                        }
                                    }
                                    else
                                    {
                                        if (standardPart[0] == "WRC")
                                        {
                                            if (catalogPart[0] == standardPart[0] && standardPart[1].StartsWith(catalogPart[1]))
                                            {
                                                defLatCatalog = catalogHeader.CAT_PK;
                                            }
                                        }
                                        else if (catalogPart[0] == standardPart[0] && catalogPart[1] == standardPart[1])
                                        {
                                            defLatCatalog = catalogHeader.CAT_PK;
                                        }
                                    }
                                    // Fallback for laterals: any catalog with the same base part,
                                    // kept only if no earlier rule set a default.
                                    if (defLatCatalog == null && catalogPart[0] == standardPart[0]) { defLatCatalog = catalogHeader.CAT_PK; }
                                    if (m_defStandard != Guid.Empty && catalogHeader.CAT_PK == m_defStandard) { defLatCatalog = m_defStandard; }
                                    break;
                                case "NOD":
                                    nod.Add(new AdvancedItem(new String[] { catalogHeader.CatalogName }, catalogHeader.CAT_PK));
                                    // The BRAREZA node rules mirror the lateral ones, using the
                                    // MACP counterpart, e.g. "PACP-7" to "MACP-7".
                                    if (standardPart[0] == "BRAREZA" && catalogPart[1].Contains("MACP"))
                                    {
                                        if (catalogPart[1] == standardPart[1].Replace("PACP", "MACP") && catalogPart[2] == standardPart[2])
                                        {
                                            defNodCatalog = catalogHeader.CAT_PK;
                                        }
                                        else if (defNodCatalog == null && catalogPart[1] == standardPart[1].Replace("PACP", "MACP"))
                                        {
                                            defNodCatalog = catalogHeader.CAT_PK;
                                        }
                                        else if (defNodCatalog == null && catalogPart[2] == standardPart[2])
                                        {
                                            defNodCatalog = catalogHeader.CAT_PK;
                                        }
                                    }
                                    else
                                    {
                                        if (standardPart[0] == "WRC")
                                        {
                                            // For WRC standards a catalog variant only needs to be
                                            // a prefix of the standard's variant, e.g. catalog "A"
                                            // for standard "WRC~A-B". A later prefix match
                                            // replaces the current default only while that
                                            // default's CAT_CustomType is not exactly the
                                            // standard's variant, so an exact match sticks once
                                            // found. The lookup re-enumerates the filtered header
                                            // query.
                                            if (catalogPart[0] == standardPart[0] && standardPart[1].StartsWith(catalogPart[1]))
                                            {
                                                //prefer direct matching of Catalogs
                                                if (defNodCatalog == null || !catalogHeaders.FirstOrDefault(x => x.CAT_PK.Equals(defNodCatalog)).CAT_CustomType.Equals(standardPart[1]))
                                                {
                                                    defNodCatalog = catalogHeader.CAT_PK;
                                                }
                                            }
                                        }
                                        else if (catalogPart[0] == standardPart[0] && catalogPart[1] == standardPart[1])
                                        {
                                            defNodCatalog = catalogHeader.CAT_PK;
                                        }
                                    }
                                    // Unlike the section and lateral fallbacks, the node fallback
                                    // requires both base and variant to match.
                                    if (defNodCatalog == null && catalogPart[0] == standardPart[0] && catalogPart[1] == standardPart[1]) { defNodCatalog = catalogHeader.CAT_PK; }
                                    if (m_defStandard != Guid.Empty && catalogHeader.CAT_PK == m_defStandard) { defNodCatalog = m_defStandard; }
                                    break;
                            }
                        }
                    }
                }
                // Cleared after the header pass, so the m_defStandard comparisons in the join pass
                // below run against Guid.Empty.
                m_defStandard = Guid.Empty;

                // Joins are stored under the text before the first '.' of the configured key, so
                // only keys whose prefix is "country_language" are found here.
                String key = _countryType + "_" + _languageType;
                if (m_catalogJoins.ContainsKey(key))
                {
                    foreach (Join join in m_catalogJoins[key])
                    {
                        // Joined catalogs go through the same name split and mostly the same
                        // default rules as the headers, but without IsCatalogAllowed and after
                        // them, so a matching join replaces a header default.
                        String[] catalogParts = join.CatalogName.Split('_');
                        if (catalogParts.Length > 2)
                        {
                            String[] catalogPart = new String[6];
                            catalogPart[0] = catalogParts[0];
                            catalogPart[1] = catalogParts[1];
                            if (catalogParts[0] == "BRAREZA" && (catalogParts[1].EndsWith("6m") || catalogParts[1].EndsWith("7m")))
                            {
                                catalogPart[2] = "m";
                                catalogPart[1] = catalogPart[1].Substring(0, catalogPart[1].Length - 1);
                            }
                            else
                            {
                                catalogPart[2] = "";
                            }
                            // This pass reads parts 3 and 4 without checking the count, so joined
                            // catalog names are expected to have at least five '_' parts.
                            catalogPart[3] = catalogParts[2];
                            catalogPart[4] = catalogParts[3];
                            catalogPart[5] = catalogParts[4];
                            if (join.ObjectType == "SEC")
                            {
                                sec.Add(new AdvancedItem(new String[] { join.CatalogName }, join.CatalogGuid));
                                lat.Add(new AdvancedItem(new String[] { join.CatalogName }, join.CatalogGuid));
                                if (catalogPart[0] == standardPart[0] && catalogPart[1] == standardPart[1] && catalogPart[2] == standardPart[2])
                                {
                                    defSecCatalog = join.CatalogGuid;
                                    if (defLatCatalog == null) { defLatCatalog = join.CatalogGuid; }
                                }
                                if (m_defStandard != Guid.Empty && join.CatalogGuid == m_defStandard)
                                {
                                    defSecCatalog = defLatCatalog = m_defStandard;
                                }
                            }
                            if (join.ObjectType == "LAT")
                            {
                                sec.Add(new AdvancedItem(new String[] { join.CatalogName }, join.CatalogGuid));
                                lat.Add(new AdvancedItem(new String[] { join.CatalogName }, join.CatalogGuid));
                                if (standardPart[0] == "BRAREZA" && catalogPart[1].Contains("LACP"))
                                {
                                    if (catalogPart[1] == standardPart[1].Replace("PACP", "LACP") && catalogPart[2] == standardPart[2])
                                    {
                                        defLatCatalog = join.CatalogGuid;
                                    }
                                    else if (defLatCatalog == null && catalogPart[1] == standardPart[1].Replace("LACP", "MACP"))
                                    {
                                        defLatCatalog = join.CatalogGuid;
                                    }
                                    else if (defLatCatalog == null && catalogPart[2] == standardPart[2])
                                    {
                                        defLatCatalog = join.CatalogGuid;
                                    }
                                }
                                else
                                {
                                    if (catalogPart[0] == standardPart[0] && catalogPart[1] == standardPart[1])
                                    {
                                        defNodCatalog = join.CatalogGuid;
                                    }
                                }
                                if (m_defStandard != Guid.Empty && join.CatalogGuid == m_defStandard)
                                {
                                    defLatCatalog = m_defStandard;
                                }
                            }
                            if (join.ObjectType == "NOD")
                            {
                                nod.Add(new AdvancedItem(new String[] { join.CatalogName }, join.CatalogGuid));
                                if (standardPart[0] == "BRAREZA" && catalogPart[1].Contains("MACP"))
                                {
                                    if (catalogPart[1] == standardPart[1].Replace("PACP", "MACP") && catalogPart[2] == standardPart[2])
                                    {
                                        defNodCatalog = join.CatalogGuid;
                                    }
                                    else if (defNodCatalog == null && catalogPart[1] == standardPart[1].Replace("PACP", "MACP"))
                                    {
                                        defNodCatalog = join.CatalogGuid;
                                    }
                                    else if (defNodCatalog == null && catalogPart[2] == standardPart[2])
                                    {
                                        defNodCatalog = join.CatalogGuid;
                                    }
                                }
                                else
                                {
                                    if (catalogPart[0] == standardPart[0] && catalogPart[1] == standardPart[1])
                                    {
                                        defNodCatalog = join.CatalogGuid;
                                    }
                                }
                                if (m_defStandard != Guid.Empty && join.CatalogGuid == m_defStandard)
                                {
                                    defNodCatalog = m_defStandard;
                                }
                            }
                        }
                    }
                }

                // With no lateral or node catalogs at all, the combo offers the section list
                // instead, as a copy so the combos do not share a list instance.
                if (lat.Count <= 0)
                {
                    lat = new List<AdvancedItem>(sec);
                }

                if (nod.Count <= 0)
                {
                    nod = new List<AdvancedItem>(sec);
                }

                // Assigning DataSource fires SelectedIndexChanged, which loads this catalog's
                // templates before the default name is written into the model.
                comboSectionCatalog.DataSource = sec;
                if (defSecCatalog != null)
                {
                    // The default is stored as a GUID but the model's bound property holds display
                    // text, so the GUID is mapped back to the item's Text; the Text binding then
                    // selects that item.
                    _bindedModel.SectionCatalog = sec.Where(x => defSecCatalog.Equals(x.Value)).Select(x => x.Text).FirstOrDefault();
                }

                comboLateralCatalog.DataSource = lat;
                if (defLatCatalog != null)
                {
                    _bindedModel.LateralCatalog = lat.Where(x => defLatCatalog.Equals(x.Value)).Select(x => x.Text).FirstOrDefault();
                }
                else if(defSecCatalog != null)
                {
                    _bindedModel.LateralCatalog = lat.Where(x => defSecCatalog.Equals(x.Value)).Select(x => x.Text).FirstOrDefault();
                }

                comboNodeCatalog.DataSource = nod;
                if (defNodCatalog != null)
                {
                    _bindedModel.NodeCatalog = nod.Where(x => defNodCatalog.Equals(x.Value)).Select(x => x.Text).FirstOrDefault();
                }
                else if (defSecCatalog != null)
                {
                    _bindedModel.NodeCatalog = nod.Where(x => defSecCatalog.Equals(x.Value)).Select(x => x.Text).FirstOrDefault();
                }

                // Marks the bound model as following a built-in standard; the one-part branch
                // below sets the opposite.
                SelectTemplateModel.IsCustomStandard = false;
            }

            // A user standard lists every allowed catalog without picking defaults; the choices
            // come from the INI read in LoadCatalogsAndTemplates.
            if (standardParts.Length == 1)
            {
                SelectTemplateModel.IsCustomStandard = true;
                RefreshCatalogLists();
            }

            // Runs for both kinds of standard, so saved choices for "standard_country" override
            // the defaults just computed.
            LoadCatalogsAndTemplates(standard, country);

            ResumeLayout();

            _preventTemplateValidation--;
        }

        /// <summary>
        /// Looks up a header by exact catalog name; unknown names are not allowed. Only the license
        /// table applies here, not the UK filter.
        /// </summary>
        public Boolean IsCatalogAllowed(String key)
        {
            CatalogHeader catHeader = TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(header => header.CatalogName == key);
            if (catHeader == null)
            {
                return false;
            }

            return IsCatalogAllowed(catHeader, true);
        }

        /// <summary>
        /// checkAll skips the UK filter. When no license entry matches the header, the catalog is
        /// allowed.
        /// </summary>
        private Boolean IsCatalogAllowed(CatalogHeader catHeader, Boolean checkAll = false)
        {
            // CheckUkDomesticAndCustomType returns true for UK catalogs to exclude.
            if (!checkAll && CheckUkDomesticAndCustomType(catHeader))
            {
                return false;
            }

            foreach (CatalogLicenseData res in _catalogLicenseData)
            {
                if ((res.IsCustom ? catHeader.CAT_CustomType : catHeader.CAT_BaseType) == res.Type &&
                    (res.CustomType == null || catHeader.CAT_CustomType == res.CustomType))
                {
                    // In import context an entry with an ImportId is checked with CheckImport;
                    // otherwise all of the entry's feature ids must be licensed. Only an OK result
                    // allows the catalog.
                    return (IsImportContext && res.ImportId != null ? ValvaRiaCommon.Application.Environment.CurrentLicense.CheckImport(res.ImportId) : ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeaturesAll(res.FeatureIds.ToArray())).Value == LicResult.OK;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the selected value of each combo; any entry is null when nothing is selected or
        /// the value is not a Guid.
        /// </summary>
        public CatalogTemplateModelGuids GetCatalogTemplatesGuids()
        {
            return new CatalogTemplateModelGuids
            {
                SectionCatalogGuid = comboSectionCatalog.SelectedValue as Guid?,
                SectionTemplateGuid = comboSectionTemplate.SelectedValue as Guid?,
                LateralCatalogGuid = comboLateralCatalog.SelectedValue as Guid?,
                LateralTemplateGuid = comboLateralTemplate.SelectedValue as Guid?,
                NodeCatalogGuid = comboNodeCatalog.SelectedValue as Guid?,
                NodeTemplateGuid = comboNodeTemplate.SelectedValue as Guid?
            };
        }

        /// <summary>
        /// Reads six keys from section "standard_country" of the user templates INI. DefCat and
        /// DefTemplate set the section pair, the Sat keys the lateral pair and the MH keys the node
        /// pair. Each catalog is applied before its template, so the catalog's SelectedIndexChanged
        /// has already refilled the template combo when the template name is tried.
        /// </summary>
        private void LoadCatalogsAndTemplates(String standard, String country)
        {
            var userTemplatesPath = TORLATIXCommon.Application.Environment.UserTemplatesConfigPath;
            Boolean customUsed;
            // E.g. standard "MyStd" with country "D" reads section "MyStd_D".
            var currentStandard = $"{standard}_{country}";

            var templatesPT = new IniFile(userTemplatesPath);

            // An empty value leaves the combo as it is; a value that TrySelect cannot match falls
            // back to the combo's first item, if it has any.
            String defCat = templatesPT.IniReadValue(currentStandard, "DefCat");
            customUsed = !String.IsNullOrEmpty(defCat);
            if (customUsed && !TrySelect(comboSectionCatalog, defCat))
            {
                if (comboSectionCatalog.Items.Count > 0)
                    _bindedModel.SectionCatalog = ((AdvancedItem)comboSectionCatalog.Items[0]).Text;
            }

            String defTemplate = templatesPT.IniReadValue(currentStandard, "DefTemplate");
            customUsed = !String.IsNullOrEmpty(defTemplate);
            if (customUsed && !TrySelect(comboSectionTemplate, defTemplate))
            {
                if (comboSectionTemplate.Items.Count > 0)
                    _bindedModel.SectionTemplate = ((AdvancedItem)comboSectionTemplate.Items[0]).Text;
            }

            // The "Sat" keys hold the lateral catalog and template.
            String defCatSat = templatesPT.IniReadValue(currentStandard, "DefCatSat");
            customUsed = !String.IsNullOrEmpty(defCatSat);
            if (customUsed && !TrySelect(comboLateralCatalog, defCatSat))
            {
                if (comboLateralCatalog.Items.Count > 0)
                    _bindedModel.LateralCatalog = ((AdvancedItem)comboLateralCatalog.Items[0]).Text;
            }

            String defTemplateSat = templatesPT.IniReadValue(currentStandard, "DefTemplateSat");
            customUsed = !String.IsNullOrEmpty(defTemplateSat);
            if (customUsed && !TrySelect(comboLateralTemplate, defTemplateSat))
            {
                if (comboLateralTemplate.Items.Count > 0)
                    _bindedModel.LateralTemplate = ((AdvancedItem)comboLateralTemplate.Items[0]).Text;
            }

            // The "MH" keys hold the node catalog and template.
            String defCatMh = templatesPT.IniReadValue(currentStandard, "DefCatMH");
            customUsed = !String.IsNullOrEmpty(defCatMh);
            if (customUsed && !TrySelect(comboNodeCatalog, defCatMh))
            {
                if (comboNodeCatalog.Items.Count > 0)
                    _bindedModel.NodeCatalog = ((AdvancedItem)comboNodeCatalog.Items[0]).Text;
            }

            String defTemplateMh = templatesPT.IniReadValue(currentStandard, "DefTemplateMH");
            customUsed = !String.IsNullOrEmpty(defTemplateMh);
            if (customUsed && !TrySelect(comboNodeTemplate, defTemplateMh))
            {
                if (comboNodeTemplate.Items.Count > 0)
                    _bindedModel.NodeTemplate = ((AdvancedItem)comboNodeTemplate.Items[0]).Text;
            }
        }

        /// <summary>
        /// Builds the catalog lists for a user standard without choosing defaults; the combos' own
        /// selection after binding stands until the INI choices are applied.
        /// </summary>
        private void RefreshCatalogLists()
        {
            var sec = new List<AdvancedItem>();
            var lat = new List<AdvancedItem>();
            var nod = new List<AdvancedItem>();

            // The ThenBy can only order headers whose names are equal, since the list is re-sorted
            // by text when bound.
            IOrderedEnumerable<CatalogHeader> catalogHeaders = TemplateCatalogProvider.Instance.CatalogHeaders
                .Where(header => header.CAT_Country == _countryType && header.CAT_Language == _languageType)
                .OrderBy(header => header.CatalogName)
                .ThenBy(header => header.CatalogName.IndexOf("custom", StringComparison.OrdinalIgnoreCase) >= 0);

            foreach (CatalogHeader catalogHeader in catalogHeaders)
            {
                // In UpdateTemplates this runs after IsCustomStandard is set to true, so the UK
                // filter is skipped and only the license table applies.
                if (IsCatalogAllowed(catalogHeader, SelectTemplateModel.IsCustomStandard) && catalogHeader.CatalogName.Split('_').Length > 2)
                {
                    switch (catalogHeader.CAT_ObjectType)
                    {
                        // As in UpdateTemplates, section and lateral catalogs fill both the
                        // section and the lateral list.
                        case "SEC": // section
                        case "LAT": // lateral
                            sec.Add(new AdvancedItem(new[] { catalogHeader.CatalogName }, catalogHeader.CAT_PK));
                            lat.Add(new AdvancedItem(new[] { catalogHeader.CatalogName }, catalogHeader.CAT_PK));
                            break;
                        case "NOD": // node
                            nod.Add(new AdvancedItem(new[] { catalogHeader.CatalogName }, catalogHeader.CAT_PK));
                            break;
                    }
                }
            }

            // Joined catalogs are appended unconditionally here, with no name-part checks and no
            // license filter.
            m_defStandard = Guid.Empty;
            String key = _countryType + "_" + _languageType;
            if (m_catalogJoins.ContainsKey(key))
            {
                foreach (Join join in m_catalogJoins[key])
                {
                    if (join.ObjectType == "SEC")
                    {
                        sec.Add(new AdvancedItem(new[] { join.CatalogName }, join.CatalogGuid));
                        lat.Add(new AdvancedItem(new[] { join.CatalogName }, join.CatalogGuid));
                    }
                    if (join.ObjectType == "LAT")
                    {
                        sec.Add(new AdvancedItem(new[] { join.CatalogName }, join.CatalogGuid));
                        lat.Add(new AdvancedItem(new[] { join.CatalogName }, join.CatalogGuid));
                    }
                    if (join.ObjectType == "NOD")
                    {
                        nod.Add(new AdvancedItem(new[] { join.CatalogName }, join.CatalogGuid));
                    }
                }
            }
            if (lat.Count <= 0)
            {
                lat = new List<AdvancedItem>(sec);
            }
            if (nod.Count <= 0)
            {
                nod = new List<AdvancedItem>(sec);
            }

            // Each list is handed to NewProjectSettingsControl.DisableTemplatesByLicense before it
            // is bound.
            NewProjectSettingsControl.DisableTemplatesByLicense(sec);
            NewProjectSettingsControl.DisableTemplatesByLicense(lat);
            NewProjectSettingsControl.DisableTemplatesByLicense(nod);

            // Sorted by text at binding time, so joined catalogs end up mixed in alphabetically
            // with the header catalogs.
            comboSectionCatalog.DataSource = sec.OrderBy(c => c.Text).ToList();
            comboLateralCatalog.DataSource = lat.OrderBy(c => c.Text).ToList();
            comboNodeCatalog.DataSource = nod.OrderBy(c => c.Text).ToList();
        }

        /// <summary>
        /// A missing or non-Guid selection becomes Guid.Empty, which yields an empty template list.
        /// </summary>
        private void ComboSectionCatalog_SelectedIndexChanged(Object sender, EventArgs e)
        {
            var selectedCatalog = comboSectionCatalog.SelectedValue as Guid? ?? Guid.Empty;

            // Binds a sorted copy, so the cached list keeps its own order.
            comboSectionTemplate.DataSource = GetCatalogTemplates(selectedCatalog)?.OrderBy(t => t.Text).ToList();
        }

        /// <summary>
        /// Template lists per catalog GUID, filled by GetCatalogTemplates and kept for the lifetime
        /// of the control.
        /// </summary>
        private Dictionary<Guid, List<AdvancedItem>> _catalogTemplateCache = new Dictionary<Guid, List<AdvancedItem>>();

        /// <summary>
        /// Returns a new empty list for Guid.Empty, otherwise the cached list or a freshly built
        /// one. The returned list may be the cached instance itself, so callers copy it before
        /// binding.
        /// </summary>
        private List<AdvancedItem> GetCatalogTemplates(Guid catalogId)
        {
            if (catalogId == Guid.Empty) return new List<AdvancedItem>();

            // Cached lists are built with the country that was current on first load.
            if (_catalogTemplateCache.TryGetValue(catalogId, out List<AdvancedItem> templateCache))
                return templateCache;

            var dbContext = TORLATIXCommon.Application.Environment.SystemDatabase.Entity;

            // Distinct on (id, title) pairs removes repeated entries for the same template.
            // Templates failing the license check are dropped, and that check also sets the bound
            // model's InvalidLicenseMessage for each failing template.
            templateCache = TemplateCatalogProvider.GetEntriesForACatalog(catalogId, false).Select(t => new { t.TemplateId, t.TemplateTitle }).Distinct()
                .Select(t => new AdvancedItem(new[] { t.TemplateTitle }, t.TemplateId))
                .Where(t => ValidateTemplateLicense(t)).ToList();
            
            // Lists for the catalogs that RemoveAustrianTemplate handles are never cached, because
            // their content depends on the current country.
            if (!RemoveAustrianTemplate(catalogId.ToString(), ref templateCache))
            {
                _catalogTemplateCache[catalogId] = templateCache;
            }
            
            return templateCache;
        }

        /// <summary>
        /// Helper method to remove user from seeing austrian templates in German standsrds
        /// </summary>
        private bool RemoveAustrianTemplate(String catalog, ref List<AdvancedItem> list)
        {
            // Returns true for these four catalog ids whatever the country, so the caller knows
            // not to cache them; false for any other catalog.
            if (catalog == "648a09bf-7e22-4c38-8cd6-d616a60ba8af" || catalog == "c0386b9e-b768-4686-a9e5-adfafa77aa40"
                || catalog == "51119f6c-5a53-45ef-a9aa-1d2af5f2c4b5" || catalog == "00b2142d-3a96-4a1d-957f-9e04820b1e42")
            {
                // Only for country "D" is an entry removed.
                if (_countryType == "D")
                {
                    var index = -1;
                    var ind = 0;
                    foreach (AdvancedItem element in list)
                    {
                        if (element.Display.Contains("Austria"))
                        {
                            index = ind;
                            // Stops at the first display text containing "Austria", so at most one
                            // item is removed per call.
                            break;
                        }

                        ind++;
                    }

                    if (index > -1) { list.RemoveAt(index); }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Rebinds the lateral templates for the new catalog and then moves the selection to a
        /// template whose display starts with "LACP-", if there is one.
        /// </summary>
        private void ComboLateralCatalog_SelectedIndexChanged(Object sender, EventArgs e)
        {
            var selectedCatalog = comboLateralCatalog.SelectedValue as Guid? ?? Guid.Empty;
            List<AdvancedItem> allTemlates = GetCatalogTemplates(selectedCatalog);
            comboLateralTemplate.DataSource = allTemlates?.OrderBy(t => t.Text).ToList();

            if (allTemlates == null) { return; }

            // when switching catalog, preselect the LACP template
            Guid? templateEquivalent = null;
            // The loop does not break, so with several "LACP-" templates the last one in the
            // unsorted list order is chosen.
            foreach (AdvancedItem element in allTemlates)
            {
                if (element.Display.StartsWith("LACP-", StringComparison.OrdinalIgnoreCase))
                {
                    templateEquivalent = (Guid)element.Value;
                }
            }
            if (templateEquivalent.HasValue) comboLateralTemplate.GotoValueOrFirst(templateEquivalent);
        }

        /// <summary>
        /// Rebinds the node templates for the new catalog; for WRC standards it then moves the
        /// selection to a template whose name starts with the standard's name in catalog form.
        /// </summary>
        private void ComboNodeCatalog_SelectedIndexChanged(Object sender, EventArgs e)
        {
            var selectedCatalog = comboNodeCatalog.SelectedValue as Guid? ?? Guid.Empty;

            List<AdvancedItem> allTemlates = GetCatalogTemplates(selectedCatalog);
            comboNodeTemplate.DataSource = allTemlates?.OrderBy(t => t.Text).ToList();

            if (allTemlates == null) { return; }

            // when switching catalog, preselect the WRC template matching the standard
            var standardParts = _standard.Split('~');
            // Only WRC standards with a non-empty variant part get a preselected node template.
            if (standardParts[0] == "WRC" && !String.IsNullOrEmpty(standardParts[1]))
            {
                Guid? templateEquivalent = null;
                // Visited from the longest display name to the shortest; every match replaces the
                // candidate and is selected again, so the selection ends on the shortest matching
                // name.
                foreach (AdvancedItem element in allTemlates.OrderByDescending(f => f.Display.Length))
                {
                    // Keeps at most the first four '-' parts of the variant; e.g. standard
                    // "WRC~A-B-C-D-E" gives the prefix "WRC_A-B-C-D".
                    String catStandardName = $"{standardParts[0]}_{String.Join("-", standardParts[1].Split('-').Take(4))}";
                    if(element.Display.StartsWith(catStandardName))
                    {
                        templateEquivalent = (Guid)element.Value;
                    }
                    if (templateEquivalent.HasValue) comboNodeTemplate.GotoValueOrFirst(templateEquivalent);
                }
            }
        }

        /// <summary>
        /// Order matters: the name is validated, both INI files are written, NewStandardAdded is
        /// raised, and then the cancel handler raises AddNewStandardCanceled as well.
        /// </summary>
        private void BtnSaveNewProjectStandard_Click(Object sender, EventArgs e)
        {
            if (!ValidateNewStandardName())
                return;

            SaveCatalogsAndTemplatesToIni();

            NewStandardAdded?.Invoke(this, new NewStandardAddedEventArgs(textNewProjectStandardName.Text));

            // Reuses the cancel path, so subscribers of AddNewStandardCanceled run after every
            // successful save too.
            BtnCancelNewProjectStandard_Click(sender, e);
        }

        private void BtnCancelNewProjectStandard_Click(Object sender, EventArgs e)
        {
            AddNewStandardCanceled?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Unpacks a chosen .psf zip archive into the configuration folder, overwriting existing
        /// files, and then raises UserProjectStandardsImported.
        /// </summary>
        private void BtnImportUserProjectStandard_Click(Object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() != DialogResult.OK) return;

            var configPath = TORLATIXCommon.Application.Environment.ConfigPath;
            // With no configured path, the current working directory is used as the target folder.
            var configFolder = Path.GetFullPath(String.IsNullOrEmpty(configPath) ? Directory.GetCurrentDirectory() : configPath);

            using (ZipFile zip = ZipFile.Read(openFileDialog.FileName))
            {
                foreach (ZipEntry entry in zip)
                {
                    // Entry names are resolved to full paths first, so ".." segments are collapsed
                    // before the prefix check.
                    var targetPath = Path.GetFullPath(Path.Combine(configFolder, entry.FileName));
                    // Entries that would land outside the configuration folder are skipped without
                    // any message.
                    if (!IsPathInsideFolder(configFolder, targetPath))
                    {
                        continue;
                    }

                    // Extracts relative to the folder itself, keeping the entry's stored relative
                    // path.
                    entry.Extract(configFolder, ExtractExistingFileAction.OverwriteSilently);
                }
            }

            VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ImportSuccessMessage", "Project Standards were imported successfully."), APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            UserProjectStandardsImported?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Appends a separator before the prefix test, so a folder "C:\cfg" does not count
        /// "C:\cfg2\a.ini" as inside. The comparison ignores case.
        /// </summary>
        private static Boolean IsPathInsideFolder(String folder, String path)
        {
            String prefix = folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
            return path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Packs the user standards INI and the user templates INI into one archive chosen by the
        /// user; nothing happens if either file is missing or the dialog is cancelled.
        /// </summary>
        private void BtnExportUserProjectStandard_Click(Object sender, EventArgs e)
        {
            var sourceStandardsPath = TORLATIXCommon.Application.Environment.UserStandardsConfigPath;
            var sourcePath = TORLATIXCommon.Application.Environment.UserTemplatesConfigPath;

            // Checked before the save dialog opens, so the user is told about missing files
            // without first choosing a target.
            if (!CheckIfDataExists(sourceStandardsPath, sourcePath))
            {
                return;
            }

            if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

            using (ZipFile zip = new ZipFile())
            {
                // The empty directory argument puts both files at the archive root, under their
                // own file names.
                zip.AddFile(sourceStandardsPath, "");
                zip.AddFile(sourcePath, "");
                zip.Save(saveFileDialog.FileName);
            }

            VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ExportSuccessMessage", "Project Standards were exported successfully."), APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Shows an error and returns false when either file is missing.
        /// </summary>
        private Boolean CheckIfDataExists(String standardConfigFileSourcePath, String catalogsTemplatesFileSourcePath)
        {
            if (!File.Exists(standardConfigFileSourcePath) || !File.Exists(catalogsTemplatesFileSourcePath))
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "FileToImportNotExistMessage", "Files don't exist in selected directory."), APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rejects an empty name silently, a name containing ';', or a name already listed for the
        /// current country and language.
        /// </summary>
        private Boolean ValidateNewStandardName()
        {
            var newName = textNewProjectStandardName.Text;
            if (String.IsNullOrEmpty(newName))
            {
                return false;
            }

            // ';' separates standard names in the INI value, so a name containing it would be
            // split into several entries.
            if (newName.Contains(';'))
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "StandardNameInvalidCharacter", "Standard name contains invalid character.\nPlease use only alphanumeric characters."));
                return false;
            }

            var standardsIniPT = new IniFile(TORLATIXCommon.Application.Environment.UserStandardsConfigPath);

            // Reads section "country filtered" first and falls back to the plain country section
            // when that value is empty; SaveCatalogsAndTemplatesToIni uses the same choice, so
            // both look at the same list.
            var section = $"{_countryType} filtered";
            var std = standardsIniPT.IniReadValue(section, _languageType);

            if (String.IsNullOrEmpty(std))
            {
                section = _countryType;
                std = standardsIniPT.IniReadValue(section, _languageType);
            }
            // Exact, case-sensitive comparison; when both sections are empty the list has only an
            // empty entry, and the non-empty name passes.
            if (std.Split(';').Contains(textNewProjectStandardName.Text))
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "StandardWithThisNameExists", "Standard with this name already exists"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends the new name to the ';'-separated list for the current language, in the same
        /// section that ValidateNewStandardName checked, then has the bound model store the current
        /// selections under that name and country.
        /// </summary>
        private void SaveCatalogsAndTemplatesToIni()
        {
            var standardsIniPT = new IniFile(TORLATIXCommon.Application.Environment.UserStandardsConfigPath);

            var section = $"{_countryType} filtered";
            var std = standardsIniPT.IniReadValue(section, _languageType);

            if (String.IsNullOrEmpty(std))
            {
                section = _countryType;
                std = standardsIniPT.IniReadValue(section, _languageType);
            }
            // Empty pieces are dropped, so "A;;B;" plus "New" is written back as "A;B;New".
            List<String> stdList = std.Split(';').Where(t => !String.IsNullOrEmpty(t)).ToList();

            var current = textNewProjectStandardName.Text;
            stdList.Add(current);

            standardsIniPT.IniWriteValue(section, _languageType, String.Join(";", stdList));

            // Must run after the standards list is written, since this call persists the catalog
            // and template choices for the new name.
            _bindedModel.SaveToUserConfig(current, _countryType);
        }

        /// <summary>
        /// Returns true when a UK catalog must be hidden; catalogs of any other country are never
        /// hidden here.
        /// </summary>
        private Boolean CheckUkDomesticAndCustomType(CatalogHeader header)
        {
            if (header.CAT_Country != UK_FLAG)
                return false;
            // check1 holds for UK base types other than DDMS, GDMS and WRC.
            var check1 = header.CAT_BaseType != NewProjectSettingsControl.DDMS &&
                         header.CAT_BaseType != NewProjectSettingsControl.GDMS &&
                         header.CAT_BaseType != NewProjectSettingsControl.WRC;
            // check2 holds when the ValvaRia module is licensed and the custom type is not
            // "MSCC-5-DOMESTIC-DRAIN-CODES".
            var check2 = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.ValvaRia).Value == LicResult.OK &&
                         header.CAT_CustomType != "MSCC-5-DOMESTIC-DRAIN-CODES";

            // Parsed as (check1 && !ShowAllUKCatalogs) || check2. E.g. with the module licensed,
            // any UK catalog whose custom type differs from "MSCC-5-DOMESTIC-DRAIN-CODES" is
            // hidden even when ShowAllUKCatalogs is true; without the module, only check1 types
            // are hidden, and only while ShowAllUKCatalogs is false.
            return check1 && !ShowAllUKCatalogs || check2;
        }

        /// <summary>
        /// All three template combos share one check covering every template selection, not just
        /// the one that changed.
        /// </summary>
        private void ComboSectionTemplate_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ValidateSelectedTemplatesLicense();
        }

        private void ComboLateralTemplate_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ValidateSelectedTemplatesLicense();
        }

        private void ComboNodeTemplate_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ValidateSelectedTemplatesLicense();
        }

        /// <summary>
        /// Only the section template is considered; its AutonamingPreset is parsed as an integer.
        /// Returns null when there is no selection, no preset, or a preset that is not an integer,
        /// e.g. "12" gives 12 and "abc" gives null.
        /// </summary>
        public Int32? GetAutoNamingFormatRestriction()
        {
            // Nulls are removed and duplicates merged before the loop; the first template with a
            // non-blank preset decides.
            var selectedTemplates = new Guid?[]
                {
                    comboSectionTemplate.SelectedValue as Guid?,
                }
                .Where(t => t.HasValue).Distinct().ToList();

            var restricitonValue = String.Empty;
            foreach (var selectedTemplate in selectedTemplates)
            {
                var nameFormat = XmlTemplates.GetWCTemplate(selectedTemplate.Value)?.AutonamingPreset;
                if (!String.IsNullOrWhiteSpace(nameFormat))
                {
                    restricitonValue = nameFormat;
                    break;
                }
            }

            if (restricitonValue == String.Empty || !Int32.TryParse(restricitonValue, out Int32 result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Sets IsLicenseValid on the bound model and, for the first failing template, a message
        /// naming its missing licenses.
        /// </summary>
        public void ValidateSelectedTemplatesLicense()
        {
            // Skipped while UpdateTemplates or a PreventTemplateValidation caller is filling the
            // combos.
            if (_preventTemplateValidation > 0) { return; }

            // Cleared first so a message from an earlier check or from template loading does not
            // remain when all templates now pass.
            _bindedModel.InvalidLicenseMessage = null;

            // Checked in section, lateral, node order with short-circuit, so only the first
            // failing template writes its message.
            if (!ValidateTemplateLicense(comboSectionTemplate.SelectedItem as AdvancedItem) ||
                !ValidateTemplateLicense(comboLateralTemplate.SelectedItem as AdvancedItem) ||
                !ValidateTemplateLicense(comboNodeTemplate.SelectedItem as AdvancedItem))
            {
                _bindedModel.IsLicenseValid = false;
                return;
            }

            _bindedModel.IsLicenseValid = true;
        }

        /// <summary>
        /// Returns false and writes the missing-license message into the bound model when
        /// NewProjectSettingsControl rejects the template's text.
        /// </summary>
        private Boolean ValidateTemplateLicense(AdvancedItem templateItem)
        {
            // No selection or a blank name counts as licensed.
            if (templateItem == null ||
                String.IsNullOrWhiteSpace(templateItem.Text))
            {
                return true;
            }

            if (!NewProjectSettingsControl.ValidateTemplateLicense(templateItem.Text, out IEnumerable<Int32> missingLicenses))
            {
                SetMissingLincesesMessage(templateItem.Text, missingLicenses);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a ", "-separated list of license names and puts it with the template name into
        /// the bound model's InvalidLicenseMessage.
        /// </summary>
        private void SetMissingLincesesMessage(String template, IEnumerable<Int32> missingLicenses)
        {
            StringBuilder strBuilder = new StringBuilder();
            foreach (Int32 license in missingLicenses)
            {
                if(strBuilder.Length > 0)
                {
                    strBuilder.Append(", ");
                }
                strBuilder.Append(GetMissingLinceseMessage(license));
            }

            // E.g. GDMSExport plus an unnamed id 42 for template "T" fills {0} with "GDMS, 42" and
            // {1} with "T".
            _bindedModel.InvalidLicenseMessage = Translation.Txt(CLASS_NAME, "MissingLicensesMessage", "'{0}' licenses are required for template '{1}'", strBuilder, template);
        }

        /// <summary>
        /// Maps known feature ids to a translated license name.
        /// </summary>
        private String GetMissingLinceseMessage(Int32 licenseId)
        {
            switch (licenseId)
            {
                case VXFeatures.GDMSExport:
                    return Translation.Txt(CLASS_NAME, "RequiredLicense1939", "GDMS");
                case VXFeatures.DDMSExport:
                    return Translation.Txt(CLASS_NAME, "RequiredLicense1936", "DDMS");
                case VXFeatures.TryLanesForDrains:
                    return Translation.Txt(CLASS_NAME, "RequiredLicense1935", "Lanes For Drains");
                case VXFeatures.FeatureTfLImports:
                    return Translation.Txt(CLASS_NAME, "RequiredLicense1621", "Transport for London");
                // Ids without a name are shown as their number.
                default:
                    return licenseId.ToString();
            }
        }

        /// <summary>
        /// Tries to select the comboBox item with the text defined with the specified string.
        /// If there is no item with this text present in the comboBox, tries to match starting strings, which are not followed by character ('-' or '(' or ' ').
        /// I.e. in comboBox items are "TWU-1-0" and "TWU-1-1 (V1.1.1.2)" and we should match "TWU-1-1", item "TWU-1-1 (V1.1.1.2)" is selected.
        /// </summary>
        /// <param name="combo">The combo.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if the item with the specified text is present in the comboBox and selected; otherwise, <c>false</c>.
        /// </returns>
        private Boolean TrySelect(AdvancedCombo combo, String value)
        {
            // An exact match selects by setting Text, which goes through the combo's normal
            // selection.
            if (combo.FindStringExact(value) >= 0)
            {
                combo.Text = value;
                return true;
            }

            // A version suffix starting at "(V" is cut off, e.g. "ABC-1 (V2.0)" becomes "ABC-1";
            // "(V" at the very start is left alone because the index must be above zero.
            Int32 versionIndex = value.IndexOf("(V", StringComparison.InvariantCultureIgnoreCase);
            if (versionIndex > 0)
                value = value.Substring(0, versionIndex).TrimEnd();

            // The combo's DataSource must be a List<AdvancedItem>, as every binding in this class
            // sets it; the prefix comparison ignores case.
            List<AdvancedItem> ret = ((List<AdvancedItem>)combo.DataSource).Where(x => x.Text.StartsWith(value, StringComparison.InvariantCultureIgnoreCase)).ToList();

            if (ret.Count > 0)
            {
                // The first prefix match in list order wins.
                combo.SelectedItem = ret.First();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each lookup passes the class scope, a key and an English default text; the catalog and
        /// template masks are fetched once and shared by all three group boxes.
        /// </summary>
        private void InitTranslations()
        {
            var catalogLabelMask = Translation.Txt(CLASS_NAME, "CatalogLabel", "Catalog:");
            var templateLabelMask = Translation.Txt(CLASS_NAME, "TemplateLabel", "Template:");

            groupBox1.Text = Translation.Txt(CLASS_NAME, "LateralCatalogLabel", "Lateral Catalog");
            label1.Text = catalogLabelMask;
            label2.Text = templateLabelMask;
            groupBox2.Text = Translation.Txt(CLASS_NAME, "NodeCatalogTemplate", "Node Catalog");
            label3.Text = catalogLabelMask;
            label4.Text = templateLabelMask;
            groupBox3.Text = Translation.Txt(CLASS_NAME, "SectionCatalogLabel", "New Section Catalog");
            label5.Text = catalogLabelMask;
            label6.Text = templateLabelMask;

            labelNewProjectStandardName.Text = Translation.Txt(CLASS_NAME, "NameLabel", "Name:");

            btnImportUserProjectStandard.Text = Translation.Txt(CLASS_NAME, "ImportButton", "Import");
            btnExportUserProjectStandard.Text = Translation.Txt(CLASS_NAME, "ExportButton", "Export");
        }

        /// <summary>
        /// One catalog added through [CatalogJoining]; ObjectType is "SEC", "LAT" or "NOD" and
        /// chooses the combos it joins.
        /// </summary>
        private class Join
        {
            public String ObjectType { get; set; }
            public Guid CatalogGuid { get; set; }
            public String CatalogName { get; set; }
        }

        /// <summary>
        /// One row of the license table checked by IsCatalogAllowed; see _catalogLicenseData for
        /// how Type, CustomType, IsCustom, FeatureIds and ImportId are used.
        /// </summary>
        private class CatalogLicenseData
        {
            public String Type { get; set; }
            public String CustomType { get; set; }
            public IEnumerable<Int32> FeatureIds { get; set; }
            public String ImportId { get; set; }
            public Boolean IsCustom { get; set; }
        }
    }
}
