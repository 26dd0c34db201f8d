/*
 * Lets the user choose a section, lateral and node catalog, plus a template for each, and writes
 * those choices into a project's user database. The constructor first reads catalog-joining
 * entries from configuration into per-country maps. If no country was passed in, it then reads the
 * project's country and the first job's current catalogs and templates from the user database.
 * FillBaseStandardComboBox fills the base-standard list and calls
 * comboBaseStandard_SelectedIndexChanged, which binds the three catalog combos; each catalog
 * combo's SelectedIndexChanged handler then binds its template combo, so the remembered Guid
 * fields must be set before any binding. On OK, UpdateCatalogsAndTemplatesInDb stamps the choices
 * onto every job and onto each inspection that differs, may rewrite ISYBAU object keys, and
 * commits once; Cancel only closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infrastructure;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    /// <summary>
    /// Dialog state lives in two places: the Guid and text fields read at construction, which
    /// decide what is listed and preselected, and the combos, whose current values are what OK
    /// writes.
    /// </summary>
    public class UpdateProjectCatalog : Form
    {
        #region Private members

        /// <summary>
        /// Passed as the first argument to every Translation.Txt call in this form.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Forms.UpdateProjectCatalog";

        /// <summary>
        /// Catalog Guids taken from the project's first job, used only to preselect the catalog
        /// combos. They stay Guid.Empty when a country is given to the constructor or when that job
        /// has no section catalog.
        /// </summary>
        private Guid m_secCatalog;
        private Guid m_latCatalog;
        private Guid m_nodCatalog;

        /// <summary>
        /// Template Guids from the first job, used to preselect each template combo whenever its
        /// catalog combo is rebound; Guid.Empty when the job has none or the database was not read.
        /// </summary>
        private Guid m_secTemplate;
        private Guid m_latTemplate;
        private Guid m_nodTemplate;

        /// <summary>
        /// MigratePro drops the country and base-type conditions, both in the base-standard query
        /// and in the catalog list.
        /// </summary>
        private readonly WizardWorkflowType m_wizardWorkflowType;

        private string m_standardCountry = string.Empty;

        /// <summary>
        /// Base type of the project's section catalog, or "%" for any base type. It stays empty
        /// when a country is passed in, so catalogs then match by country or by an empty base type.
        /// </summary>
        private string m_standardChoiceBaseType = string.Empty;
        /// <summary>
        /// Both stay empty, so the exact search in FillBaseStandardComboBox looks for the text "_".
        /// </summary>
        private readonly string m_baseType = string.Empty;
        private readonly string m_customType = string.Empty;

        /// <summary>
        /// Per country code, the distinct "BaseType_CustomType" names of the catalogs listed under
        /// [CatalogJoining].
        /// </summary>
        private Dictionary<string, List<string>> m_standardJoins;
        /// <summary>
        /// Per country code, extra catalogs appended to the catalog combos after the queried ones;
        /// an entry that appears twice in configuration is added twice.
        /// </summary>
        private Dictionary<string, List<Join>> m_catalogJoins;

        /// <summary>
        /// One joined catalog. Its object type (SEC, LAT or NOD) picks the combo it goes into, the
        /// Guid becomes the combo value and the name becomes the display text; other object types
        /// are never listed.
        /// </summary>
        private class Join
        {
            private string m_objectType;
            private Guid m_catalogGuid;
            private string m_catalogName;

            public string ObjectType
            {
                get { return m_objectType; }
                set { m_objectType = value; }
            }
            public Guid CatalogGuid
            {
                get { return m_catalogGuid; }
                set { m_catalogGuid = value; }
            }
            public string CatalogName
            {
                get { return m_catalogName; }
                set { m_catalogName = value; }
            }
        }

        private FileName m_fileName;
        private DbConnectionProperties m_dbConnectionProperties;

        /// <summary>
        /// When true, the project name inside the connection properties is replaced by
        /// m_targetProjectToMergeName, and the projects' default template is left unchanged on OK.
        /// </summary>
        public bool MergeProjects { get; private set; }
        #endregion

        #region Constructors and destructors

        /// <summary>
        /// InitCatalogsData must run before FillBaseStandardComboBox, because binding the catalog
        /// combos reads m_catalogJoins. MergeProjects still holds false here, so the connection is
        /// used without the merge rewrite.
        /// </summary>
        public UpdateProjectCatalog(FileName file, WizardWorkflowType workflowType, string country, DbConnectionProperties dbConnectionProperties)
        {
            InitializeComponent();
            InitializeTranslations();
            // The designer creates this panel hidden; it is shown only here.
            panCatalogsAndTemplates.Visible = true;
            panCatalogsAndTemplates.Enabled = true;

            m_fileName = file;
            m_wizardWorkflowType = workflowType;
            m_standardCountry = country;
            m_dbConnectionProperties = dbConnectionProperties;

            InitCatalogsData();

            FillBaseStandardComboBox();
        }

        /// <summary>
        /// Replacement text for the project name in the connection properties when MergeProjects is
        /// true.
        /// </summary>
        private string m_targetProjectToMergeName = "";

        /// <summary>
        /// The box named sectionCatalogGroupBox holds the lateral combos and lateralCatalogGroupBox
        /// holds the section combos, so these titles match what each box contains.
        /// </summary>
        private void InitializeTranslations()
        {
            Text = Translation.Txt(CLASS_NAME, "FormTitle", "Update Project Catalogs");
            sectionCatalogGroupBox.Text = Translation.Txt(CLASS_NAME, "LatCat", "Lateral Catalog");
            lateralCatalogGroupBox.Text = Translation.Txt(CLASS_NAME, "SecCat", "Section Catalog");
            nodeGroupBox.Text = Translation.Txt(CLASS_NAME, "NodCat", "Node Catalog");
            sectionCatalogLabel.Text = nodeCatalogLabel.Text = lateralCataloLabel.Text = Translation.Txt(CLASS_NAME, "Cat", "Catalog:");
            sectionTemplateLabel.Text = nodeTemplateLabel.Text = lateralTemplateLabel.Text = Translation.Txt(CLASS_NAME, "Tpl", "Template:");

            m_buttonOK.TooltipText = Translation.Txt(CLASS_NAME, "OK", "OK");
            m_buttonCancel.TooltipText = Translation.Txt(CLASS_NAME, "Cancel", "Cancel");
        }

        public enum CatalogTypes { SECTION, LATERAL, NODE };

        /// <summary>
        /// Maps each catalog kind to the CDIR_Key of the remembered catalog Guid. If any lookup
        /// finds no row, accessing CDIR_Key on null throws and the whole result becomes null, for
        /// example when a country was passed in and the Guids are still Guid.Empty.
        /// </summary>
        public Dictionary<CatalogTypes, string> GetCurrentCatalogs()
        {
            try
            {
                Dictionary<CatalogTypes, string> result;
                result = new Dictionary<CatalogTypes, string>();
                result.Add(CatalogTypes.SECTION, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Entity.CATDIR.FirstOrDefault(x => x.CDIR_PK == m_secCatalog).CDIR_Key);
                result.Add(CatalogTypes.LATERAL, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Entity.CATDIR.FirstOrDefault(x => x.CDIR_PK == m_latCatalog).CDIR_Key);
                result.Add(CatalogTypes.NODE, TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Entity.CATDIR.FirstOrDefault(x => x.CDIR_PK == m_nodCatalog).CDIR_Key);
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The write runs before DialogResult is set, so an exception during the write leaves the
        /// dialog open without an OK result.
        /// </summary>
        private void m_buttonOK_Click(object sender, EventArgs args)
        {
            UpdateCatalogsAndTemplatesInDb();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void m_buttonCancel_Click(object sender, EventArgs args)
        {
            Close();
        }

        /// <summary>
        /// Opens the project's user database, applies the six selected Guids to the project, jobs
        /// and inspections, and saves everything with a single commit.
        /// </summary>
        private void UpdateCatalogsAndTemplatesInDb()
        {
            CreateDatabase database = new CreateDatabase();
            TORLATIX.Data.ConnectionInfo conn = new TORLATIX.Data.ConnectionInfo();
            // The project name must be non-empty when merging, because String.Replace rejects an
            // empty search string; every occurrence of the name is replaced in all three
            // properties.
            conn = database.SetUserDataConnectorInfo(conn, m_dbConnectionProperties);
            if (MergeProjects)
            {
                conn.AsSerialized = conn.AsSerialized.Replace(m_fileName.ProjectName, m_targetProjectToMergeName);
                conn.DataSource = conn.DataSource.Replace(m_fileName.ProjectName, m_targetProjectToMergeName);
                conn.DatabaseName = conn.DatabaseName.Replace(m_fileName.ProjectName, m_targetProjectToMergeName);
            }

            // The using block disposes the database after the commit at the end, including when an
            // update throws.
            using (UserDatabase userDb = new UserDatabase(new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector(conn), "WCUSER", true), false))
            {
            // Any of these may be null. Lateral and node nulls are still written to jobs and
            // inspections, while the ISYBAU step runs only when both section values are present.
            Guid? sectionCatGuid = comboNewSectionCatalog.SelectedValue.ToGuid();
            Guid? lateralCatGuid = comboNewLateralCatalog.SelectedValue.ToGuid();
            Guid? nodeCatGuid = comboNewNodeCatalog.SelectedValue.ToGuid();

            Guid? sectionTplGuid = comboNewSectionTemplate.SelectedValue.ToGuid();
            Guid? lateralTplGuid = comboNewLateralTemplate.SelectedValue.ToGuid();
            Guid? nodeTplGuid = comboNewNodeTemplate.SelectedValue.ToGuid();

            // Outside a merge, every project row gets the section template as its default
            // template.
            if (!MergeProjects)
                userDb.Entity.PROJECT.ForEach(f => f.PRJ_DefTemplate_REF = sectionTplGuid);

            // Runs before the job and inspection updates so that the key rewrites go into the same
            // commit.
            if (sectionCatGuid != null && sectionTplGuid != null)
            {
                UpdateForIsybauCatalogTemplateChanges(userDb, sectionCatGuid.Value, sectionTplGuid.Value);
            }

            // Every job receives all six references, nulls included, so each job's defaults mirror
            // the dialog exactly.
            foreach (JOB job in userDb.Entity.JOB)
            {
                job.JOB_DefSectionCat_REF = sectionCatGuid;
                job.JOB_DefLateralCat_REF = lateralCatGuid;
                job.JOB_DefNodeCat_REF = nodeCatGuid;
                job.JOB_DefSectionTpl_REF = sectionTplGuid;
                job.JOB_DefLateralTpl_REF = lateralTplGuid;
                job.JOB_DefNodeTpl_REF = nodeTplGuid;
                userDb.Update(job);
            }

            // Inspections on sections whose object type is not "LAT" take the section pair; rows
            // whose catalog and template already match are not touched.
            foreach (SECINSP insp in userDb.Entity.SECINSP.Where(t => t.SECTION.OBJ_Type != "LAT" && (t.INS_Catalog_REF != sectionCatGuid || t.INS_Template_REF != sectionTplGuid)))
            {
                insp.INS_Catalog_REF = sectionCatGuid;
                insp.INS_Template_REF = sectionTplGuid;
                userDb.Update(insp);
            }

            // Inspections whose section has object type "LAT" take the lateral pair instead.
            foreach (SECINSP insp in userDb.Entity.SECINSP.Where(t => t.SECTION.OBJ_Type == "LAT" && (t.INS_Catalog_REF != lateralCatGuid || t.INS_Template_REF != lateralTplGuid)))
            {
                insp.INS_Catalog_REF = lateralCatGuid;
                insp.INS_Template_REF = lateralTplGuid;
                userDb.Update(insp);
            }

            // Node inspections take the node pair, again only where the catalog or template
            // differs.
            foreach (NODINSP insp in userDb.Entity.NODINSP.Where(t => t.INS_Catalog_REF != nodeCatGuid || t.INS_Template_REF != nodeTplGuid))
            {
                insp.INS_Catalog_REF = nodeCatGuid;
                insp.INS_Template_REF = nodeTplGuid;
                userDb.Update(insp);
            }

            // This single commit covers the project, key, job and inspection changes together.
            userDb.Commit(true, false);
            }
        }

        /// <summary>
        /// Rewrites object keys of sections and nodes when an ISYBAU template on EN13508 is chosen.
        /// Austrian templates need group-prefixed keys; other ISYBAU templates need plain keys.
        /// </summary>
        private void UpdateForIsybauCatalogTemplateChanges(UserDatabase userDb, Guid catalogPk, Guid templatePk)
        {
            // The template must belong to exactly this catalog; with no matching pair nothing
            // changes.
            AssignedTemplateCatalog template = TORLATIX.ValvaRia.Template.TemplateCatalogProvider.Instance.TemplateFiles.FirstOrDefault(t => t.TemplateId == templatePk && t.CatalogId == catalogPk);
            if (template == null) return;

            if (template.BaseType == "EN13508" && template.CustomType.StartsWith("ISYBAU"))
            {
                // Example: group "G1" and key "S10" become key "G1__S10", and asset number "S10"
                // if it was empty. With a null group the key becomes "__S10".
                if (template.TemplateKey.ToUpper().Contains("AUSTRIA"))
                {
                    // Keys that already contain "__" are skipped, so running this twice does not
                    // prefix a key twice.
                    foreach (SECTION section in userDb.Entity.SECTION.Where(t => t.OBJ_Key != null && !t.OBJ_Key.Contains("__")))
                    {
                        // The old key is kept as the asset number only when none is set, so an
                        // existing asset number wins.
                        if (string.IsNullOrEmpty(section.OBJ_AssetNumber))
                        {
                            section.OBJ_AssetNumber = section.OBJ_Key;
                        }
                        section.OBJ_Key = section.OBJ_Group + "__" + section.OBJ_Key;
                        userDb.Update(section);
                    }

                    foreach (NODE section in userDb.Entity.NODE.Where(t => t.OBJ_Key != null && !t.OBJ_Key.Contains("__")))
                    {
                        if (string.IsNullOrEmpty(section.OBJ_AssetNumber))
                        {
                            section.OBJ_AssetNumber = section.OBJ_Key;
                        }
                        section.OBJ_Key = section.OBJ_Group + "__" + section.OBJ_Key;
                        userDb.Update(section);
                    }
                }
                else
                {
                    // Reverses the prefix: key "G1__S10" becomes "S10", and the group becomes "G1"
                    // only if it was empty. The asset number is left as it is.
                    foreach (SECTION section in userDb.Entity.SECTION.Where(t => t.OBJ_Key != null && t.OBJ_Key.Contains("__")))
                    {
                        if (string.IsNullOrEmpty(section.OBJ_Group))
                        {
                            section.OBJ_Group = section.OBJ_Key.Substring(0, section.OBJ_Key.IndexOf("__"));
                        }
                        // +2 skips the two underscores. Only the first "__" splits the key, so
                        // "A__B__C" gives group "A" and key "B__C".
                        section.OBJ_Key = section.OBJ_Key.Substring(section.OBJ_Key.IndexOf("__") + 2); 
                        userDb.Update(section);
                    }

                    foreach (NODE section in userDb.Entity.NODE.Where(t => t.OBJ_Key != null && t.OBJ_Key.Contains("__")))
                    {
                        if (string.IsNullOrEmpty(section.OBJ_Group))
                        {
                            section.OBJ_Group = section.OBJ_Key.Substring(0, section.OBJ_Key.IndexOf("__"));
                        }
                        section.OBJ_Key = section.OBJ_Key.Substring(section.OBJ_Key.IndexOf("__") + 2);
                        userDb.Update(section);
                    }
                }
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Fills m_standardJoins and m_catalogJoins from configuration. It runs once per dialog,
        /// and both maps stay empty when configuration returns nothing.
        /// </summary>
        private void InitCatalogsData()
        {
            m_standardJoins = new Dictionary<string, List<string>>();
            m_catalogJoins = new Dictionary<string, List<Join>>();

            // A null or empty result leaves both maps empty, so no extra catalogs are appended
            // later.
            object[] configCatalog = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.Get("[CatalogJoining]", "%", null, false, false, true, false);

            if (configCatalog != null && configCatalog.Length > 0)
            {
                foreach (object item in configCatalog)
                {
                    // The country code is part 1 of the text before "=" split at "."; part 2 after
                    // "=" must be a Guid string for new Guid to accept it.
                    string countryCode = CoreLib.PartOf(1, CoreLib.PartOf(1, item?.ToString() ?? "", "=", false), ".", false);
                    string catalog = CoreLib.PartOf(2, item?.ToString() ?? "", "=", true);

                    // Entries whose Guid matches no catalog header of the provider are skipped
                    // entirely.
                    var catHeader = TORLATIX.ValvaRia.Template.TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(header => header.CAT_PK == new Guid(catalog));

                    if (catHeader != null)
                    {
                        List<string> stdCountry;
                        if (m_standardJoins.ContainsKey(countryCode))
                        {
                            stdCountry = m_standardJoins[countryCode];
                        }
                        else
                        {
                            stdCountry = new List<string>();
                            m_standardJoins.Add(countryCode, stdCountry);
                        }
                        // The list holds each base/custom pair once per country, however many
                        // catalogs share it.
                        if (!stdCountry.Contains(catHeader.CAT_BaseType + "_" + catHeader.CAT_CustomType))
                            stdCountry.Add(catHeader.CAT_BaseType + "_" + catHeader.CAT_CustomType);

                        List<Join> catCountry;
                        if (m_catalogJoins.ContainsKey(countryCode))
                        {
                            catCountry = m_catalogJoins[countryCode];
                        }
                        else
                        {
                            catCountry = new List<Join>();
                            m_catalogJoins.Add(countryCode, catCountry);
                        }

                        // Unlike the name list, catalogs are appended without a duplicate check.
                        catCountry.Add(new Join { ObjectType = catHeader.CAT_ObjectType, CatalogGuid = catHeader.CAT_PK, CatalogName = catHeader.CatalogName });

                    }
                }
            }
        }

        /// <summary>
        /// Loads the project's settings when no country was passed in, then lists the distinct
        /// base/custom standards and triggers loading of the catalog combos.
        /// </summary>
        private void FillBaseStandardComboBox()
        {
            if (string.IsNullOrEmpty(m_standardCountry))
            {
                // Uses the user connection from the connection properties directly, unlike the OK
                // path, which builds one through CreateDatabase.
                TORLATIX.Data.ConnectionInfo conn = m_dbConnectionProperties.GetUserConnectorInfo();

                if (MergeProjects)
                {
                    conn.AsSerialized = conn.AsSerialized.Replace(m_fileName.ProjectName, m_targetProjectToMergeName);
                    conn.DataSource = conn.DataSource.Replace(m_fileName.ProjectName, m_targetProjectToMergeName);
                    conn.DatabaseName = conn.DatabaseName.Replace(m_fileName.ProjectName, m_targetProjectToMergeName);
                }

                using (UserDatabase userDb = new UserDatabase(new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector(conn), "WCUSER", true), false))
                {
                    // Each FirstOrDefault is a separate query on the first job. A project without
                    // jobs leaves every catalog null and every template Guid.Empty.
                    m_standardCountry = userDb.Entity.PROJECT.FirstOrDefault()?.PRJ_Country;
                    Guid? nodCat = userDb.Entity.JOB.FirstOrDefault()?.JOB_DefNodeCat_REF;
                    Guid? catPk = userDb.Entity.JOB.FirstOrDefault()?.JOB_DefSectionCat_REF;
                    Guid? latCat = userDb.Entity.JOB.FirstOrDefault()?.JOB_DefLateralCat_REF;
                    m_secTemplate = userDb.Entity.JOB.FirstOrDefault()?.JOB_DefSectionTpl_REF ?? Guid.Empty;
                    m_latTemplate = userDb.Entity.JOB.FirstOrDefault()?.JOB_DefLateralTpl_REF ?? Guid.Empty;
                    m_nodTemplate = userDb.Entity.JOB.FirstOrDefault()?.JOB_DefNodeTpl_REF ?? Guid.Empty;
                    // The lateral catalog falls back to the section catalog: a job with section
                    // catalog A and no lateral catalog preselects A in both combos.
                    Guid? basePk = latCat ?? catPk;
                    if (catPk != null)
                    {
                        m_secCatalog = catPk.Value;
                        m_latCatalog = basePk.Value;
                        // With no node catalog set on the job, the node combo falls back to its
                        // first entry.
                        m_nodCatalog = nodCat ?? Guid.Empty;
                        // The base type is read only for the section catalog; an unknown Guid or
                        // an empty base type leaves the choice empty, and the next check then
                        // turns it into "%".
                        var baseType = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Entity.CATDIR.Where(t => t.CDIR_PK == catPk).Select(t => t.CDIR_BaseType).FirstOrDefault();
                        if (!string.IsNullOrEmpty(baseType))
                        {
                            m_standardChoiceBaseType = baseType;
                        }
                    }
                    if (string.IsNullOrEmpty(m_standardChoiceBaseType))
                    {
                        m_standardChoiceBaseType = "%";
                    }
                }
            }

            // If the country is still empty (no project row or no country set), no list is bound
            // and the catalog combos stay empty.
            if (!string.IsNullOrEmpty(m_standardCountry))
            {
                BindingList<AdvancedItem> stdItmList = new BindingList<AdvancedItem>();
                // Quotes are doubled for SQL. Country "AT" with base "%" gives "(T0.CDIR_Country =
                // 'AT' OR T0.CDIR_BaseType LIKE '%')", where LIKE '%' matches every non-null base
                // type.
                string entities = m_wizardWorkflowType == WizardWorkflowType.MigratePro ? "" : "(T0.CDIR_Country = '" + m_standardCountry.Replace("'", "''") + "' OR T0.CDIR_BaseType LIKE '" + m_standardChoiceBaseType.Replace("'", "''") + "')";

                foreach (var pAdvi in
                        TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.CATDIRS(entities, "T0.CDIR_Key", 0, 0)
                        .OrderBy(r => r.CDIR_BaseType).ThenBy(r => r.CDIR_CustomType).Select(r => new { BaseType = r.CDIR_BaseType, CustomType = r.CDIR_CustomType }).Distinct())
                    {
                        // Of the BRAREZA standards, only those whose custom type contains "PACP"
                        // are offered. All other base types are offered unchanged.
                        if (pAdvi.BaseType == "BRAREZA" && pAdvi.CustomType.Contains("PACP"))
                            {
                                // Display joins with "_" and value with "~": base "EN13508" and
                                // custom "ISYBAU" give display "EN13508_ISYBAU" and value
                                // "EN13508~ISYBAU".
                                stdItmList.Add(new TORLATIX.Core.AdvancedItem(new string[] { pAdvi.BaseType + "_" + pAdvi.CustomType }, pAdvi.BaseType + "~" + pAdvi.CustomType));
                            }
                            else
                            if  (pAdvi.BaseType != "BRAREZA")
                        {
                            stdItmList.Add(new TORLATIX.Core.AdvancedItem(new string[] { pAdvi.BaseType + "_" + pAdvi.CustomType }, pAdvi.BaseType + "~" + pAdvi.CustomType));
                        }
                    }
                    // The designer hides this combo and its label, so the list is built but never
                    // shown.
                    comboBaseStandard.DataSource = stdItmList;
                    var index = comboBaseStandard.FindStringExact(m_baseType + "_" + m_customType);
                    if (index >= 0)
                    {
                        comboBaseStandard.SelectedIndex = index;
                    }
                    else
                    {
                        // Without an exact match the handler is called directly, so the catalog
                        // combos are filled either way.
                        comboBaseStandard_SelectedIndexChanged(null, null);
                    }
            }
        }

        /// <summary>
        /// Rebuilds all three catalog lists. The filter does not read comboBaseStandard's
        /// selection; it uses m_standardCountry and m_standardChoiceBaseType.
        /// </summary>
        private void comboBaseStandard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the catalog and template sources first keeps stale entries from the
            // previous list out of view while the new lists are built.
            comboNewSectionCatalog.DataSource = null;
            comboNewLateralCatalog.DataSource = null;
            comboNewNodeCatalog.DataSource = null;
            comboNewSectionTemplate.DataSource = null;
            comboNewLateralTemplate.DataSource = null;
            comboNewNodeTemplate.DataSource = null;

            string countryType = m_standardCountry;

            List<AdvancedItem> catLst = new List<AdvancedItem>();
            List<AdvancedItem> catLstSecLat = new List<AdvancedItem>();
            List<AdvancedItem> catLstNod = new List<AdvancedItem>();

            // "%" is the wildcard set when the project's base type is unknown; here it lets every
            // non-deleted catalog through.
            bool anyBaseType = m_standardChoiceBaseType == "%";
            // Deleted catalogs are always excluded. MigratePro, a country match, the wildcard or
            // an equal base type each admit a catalog.
            var catalogs = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemDatabase.Entity.CATDIR.Where(t =>
                                    t.CDIR_Deleted == null && (m_wizardWorkflowType == WizardWorkflowType.MigratePro
                                    || t.CDIR_Country == countryType
                                    || anyBaseType
                                    || t.CDIR_BaseType.Equals(m_standardChoiceBaseType)))
                    .OrderBy(t => t.CDIR_Key);

            var list = catalogs.Select(t => new { ObjectType = t.CDIR_ObjectType, Key = t.CDIR_PK, Display = t.CDIR_Key }).ToList();
            // Section and lateral combos both start from every SEC and LAT catalog.
            catLst.AddRange(list.Where(t => t.ObjectType == "SEC" || t.ObjectType == "LAT").Select(t => new AdvancedItem(new string[] { t.Display }, t.Key)));

            // The copy is made before the joined catalogs are added, so SEC joins reach only the
            // section list and LAT joins only the lateral list.
            catLstSecLat.AddRange(catLst);

            catLstNod.AddRange(list.Where(t => t.ObjectType == "NOD").Select(t => new AdvancedItem(new string[] { t.Display }, t.Key)));
            // With no NOD catalogs, the node combo offers the section/lateral catalogs instead;
            // this fallback also runs before the joins are added.
            if (catLstNod.Count == 0)
            {
                catLstNod.AddRange(catLst);
            }

            List<Join> specialCatalogs;
            // Joined catalogs are appended only for the project's country code and come after the
            // queried ones.
            if (m_catalogJoins.TryGetValue(countryType, out specialCatalogs))
            {
                catLst.AddRange(specialCatalogs.Where(t => t.ObjectType == "SEC").Select(t => new AdvancedItem(new string[] { t.CatalogName }, t.CatalogGuid)));
                catLstSecLat.AddRange(specialCatalogs.Where(t => t.ObjectType == "LAT").Select(t => new AdvancedItem(new string[] { t.CatalogName }, t.CatalogGuid)));
                catLstNod.AddRange(specialCatalogs.Where(t => t.ObjectType == "NOD").Select(t => new AdvancedItem(new string[] { t.CatalogName }, t.CatalogGuid)));

            }

            // Binding each catalog combo runs its SelectedIndexChanged handler, which loads the
            // matching template combo.
            comboNewSectionCatalog.DataSource = catLst;
            comboNewSectionCatalog.GotoValueOrFirst(m_secCatalog);

            comboNewLateralCatalog.DataSource = catLstSecLat;
            comboNewLateralCatalog.GotoValueOrFirst(m_latCatalog);

            comboNewNodeCatalog.DataSource = catLstNod;
            comboNewNodeCatalog.GotoValueOrFirst(m_nodCatalog);
        }

        /// <summary>
        /// Reloads the section templates for the chosen catalog and preselects the template
        /// remembered from the first job.
        /// </summary>
        private void comboNewSectionCatalog_SelectedIndexChanged(object sender, EventArgs e)
        {
            string catalogSelected = comboNewSectionCatalog.SelectedValue?.ToString() ?? "";
            if (!string.IsNullOrEmpty(catalogSelected))
            {
                // SelectedValue holds a Guid, so its string form parses; an empty selection clears
                // the template combo instead.
                var tpl = GetCatalogAssignedTemplates(Guid.Parse(catalogSelected));
                comboNewSectionTemplate.DataSource = tpl;
                comboNewSectionTemplate.GotoValueOrFirst(m_secTemplate);
            }
            else
            {
                comboNewSectionTemplate.DataSource = null;
            }
        }

        private void comboNewLateralCatalog_SelectedIndexChanged(object sender, EventArgs e)
        {
            string catalogSelected = comboNewLateralCatalog.SelectedValue?.ToString() ?? "";
            if (!string.IsNullOrEmpty(catalogSelected))
            {
                var tpl = GetCatalogAssignedTemplates(Guid.Parse(catalogSelected));
                comboNewLateralTemplate.DataSource = tpl;
                comboNewLateralTemplate.GotoValueOrFirst(m_latTemplate);
            }
            else
            {
                comboNewLateralTemplate.DataSource = null;
            }
        }

        private void comboNewNodeCatalog_SelectedIndexChanged(object sender, EventArgs e)
        {
            string catalogSelected = comboNewNodeCatalog.SelectedValue?.ToString() ?? "";
            if (!string.IsNullOrEmpty(catalogSelected))
            {
                var tpl = GetCatalogAssignedTemplates(Guid.Parse(catalogSelected));
                comboNewNodeTemplate.DataSource = tpl;
                comboNewNodeTemplate.GotoValueOrFirst(m_nodTemplate);
            }
            else
            {
                comboNewNodeTemplate.DataSource = null;
            }
        }

        /// <summary>
        /// Distinct works on the (id, title) pair, so a template listed more than once for the
        /// catalog appears once; the title is shown and the id is the value.
        /// </summary>
        private List<TORLATIX.Core.AdvancedItem> GetCatalogAssignedTemplates(Guid catPk)
        {
            return TemplateCatalogProvider.GetEntriesForACatalog(catPk, false).Select(t => new { TemplateId = t.TemplateId, TemplateTitle = t.TemplateTitle }).Distinct().Select(t => new TORLATIX.Core.AdvancedItem(new string[] { t.TemplateTitle }, t.TemplateId)).ToList();
        }

        /// <summary>
        /// The four SelectedIndexChanged handlers are detached before disposal, so tearing down the
        /// combos cannot start catalog or template reloads.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            comboNewLateralCatalog.SelectedIndexChanged -= comboNewLateralCatalog_SelectedIndexChanged;
            comboNewNodeCatalog.SelectedIndexChanged -= comboNewNodeCatalog_SelectedIndexChanged;
            comboNewSectionCatalog.SelectedIndexChanged -= comboNewSectionCatalog_SelectedIndexChanged;
            comboBaseStandard.SelectedIndexChanged -= comboBaseStandard_SelectedIndexChanged;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        private System.Windows.Forms.Panel panTplCat;
        private System.Windows.Forms.GroupBox sectionCatalogGroupBox;
        private System.Windows.Forms.Label sectionCatalogLabel;
        private System.Windows.Forms.Label sectionTemplateLabel;
        public TORLATIX.Core.UI.AdvancedCombo comboNewLateralTemplate;
        public TORLATIX.Core.UI.AdvancedCombo comboNewLateralCatalog;
        private System.Windows.Forms.GroupBox nodeGroupBox;
        private System.Windows.Forms.Label nodeCatalogLabel;
        private System.Windows.Forms.Label nodeTemplateLabel;
        public TORLATIX.Core.UI.AdvancedCombo comboNewNodeTemplate;
        public TORLATIX.Core.UI.AdvancedCombo comboNewNodeCatalog;
        private System.Windows.Forms.GroupBox lateralCatalogGroupBox;
        private System.Windows.Forms.Label lateralCataloLabel;
        private System.Windows.Forms.Label lateralTemplateLabel;
        public TORLATIX.Core.UI.AdvancedCombo comboNewSectionTemplate;
        public TORLATIX.Core.UI.AdvancedCombo comboNewSectionCatalog;
        private System.Windows.Forms.Panel panCatalogsAndTemplates;
        private System.Windows.Forms.Label labelBaseStandard;
        /// <summary>
        /// Built by FillBaseStandardComboBox, but the designer sets Visible to false and nothing
        /// here shows it.
        /// </summary>
        public TORLATIX.Core.UI.AdvancedCombo comboBaseStandard;
        private TORLATIX.Core.UI.ButtonBase m_buttonOK;
        private TORLATIX.Core.UI.ButtonBase m_buttonCancel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The base-standard combo and the three catalog combos get their SelectedIndexChanged
        /// handlers here, the ones Dispose detaches; the template combos get none. The outer panel
        /// starts hidden until the constructor shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.panCatalogsAndTemplates = new System.Windows.Forms.Panel();
            this.labelBaseStandard = new System.Windows.Forms.Label();
            this.comboBaseStandard = new TORLATIX.Core.UI.AdvancedCombo();
            this.panTplCat = new System.Windows.Forms.Panel();
            this.sectionCatalogGroupBox = new System.Windows.Forms.GroupBox();
            this.sectionCatalogLabel = new System.Windows.Forms.Label();
            this.sectionTemplateLabel = new System.Windows.Forms.Label();
            this.comboNewLateralTemplate = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboNewLateralCatalog = new TORLATIX.Core.UI.AdvancedCombo();
            this.nodeGroupBox = new System.Windows.Forms.GroupBox();
            this.nodeCatalogLabel = new System.Windows.Forms.Label();
            this.nodeTemplateLabel = new System.Windows.Forms.Label();
            this.comboNewNodeTemplate = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboNewNodeCatalog = new TORLATIX.Core.UI.AdvancedCombo();
            this.lateralCatalogGroupBox = new System.Windows.Forms.GroupBox();
            this.lateralCataloLabel = new System.Windows.Forms.Label();
            this.lateralTemplateLabel = new System.Windows.Forms.Label();
            this.comboNewSectionTemplate = new TORLATIX.Core.UI.AdvancedCombo();
            this.comboNewSectionCatalog = new TORLATIX.Core.UI.AdvancedCombo();
            this.m_buttonCancel = new TORLATIX.Core.UI.ButtonBase();
            this.m_buttonOK = new TORLATIX.Core.UI.ButtonBase();
            this.panCatalogsAndTemplates.SuspendLayout();
            this.panTplCat.SuspendLayout();
            this.sectionCatalogGroupBox.SuspendLayout();
            this.nodeGroupBox.SuspendLayout();
            this.lateralCatalogGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panCatalogsAndTemplates
            // 
            this.panCatalogsAndTemplates.Controls.Add(this.labelBaseStandard);
            this.panCatalogsAndTemplates.Controls.Add(this.comboBaseStandard);
            this.panCatalogsAndTemplates.Controls.Add(this.panTplCat);
            this.panCatalogsAndTemplates.Controls.Add(this.m_buttonOK);
            this.panCatalogsAndTemplates.Controls.Add(this.m_buttonCancel);
            this.panCatalogsAndTemplates.Location = new System.Drawing.Point(0, 0);
            this.panCatalogsAndTemplates.Name = "panCatalogsAndTemplates";
            this.panCatalogsAndTemplates.Size = new System.Drawing.Size(690, 310);
            this.panCatalogsAndTemplates.TabIndex = 21;
            this.panCatalogsAndTemplates.Visible = false;
            // 
            // labelBaseStandard
            // 
            this.labelBaseStandard.AutoSize = true;
            this.labelBaseStandard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBaseStandard.Location = new System.Drawing.Point(25, 16);
            this.labelBaseStandard.Name = "labelBaseStandard";
            this.labelBaseStandard.Size = new System.Drawing.Size(94, 13);
            this.labelBaseStandard.TabIndex = 21;
            this.labelBaseStandard.Text = "Base Standard:";
            this.labelBaseStandard.Visible = false;
            // 
            // comboBaseStandard
            // 
            this.comboBaseStandard.DisplayMember = "Display";
            this.comboBaseStandard.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBaseStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBaseStandard.FormattingEnabled = true;
            this.comboBaseStandard.ImageList = null;
            this.comboBaseStandard.Location = new System.Drawing.Point(209, 13);
            this.comboBaseStandard.Name = "comboBaseStandard";
            this.comboBaseStandard.SelectedDisplay = "";
            this.comboBaseStandard.Size = new System.Drawing.Size(451, 21);
            this.comboBaseStandard.TabIndex = 22;
            this.comboBaseStandard.TextSyncInProgress = false;
            this.comboBaseStandard.ValueMember = "Value";
            this.comboBaseStandard.Visible = false;
            this.comboBaseStandard.SelectedIndexChanged += new System.EventHandler(comboBaseStandard_SelectedIndexChanged);
            // 
            // panTplCat
            // 
            this.panTplCat.Controls.Add(this.sectionCatalogGroupBox);
            this.panTplCat.Controls.Add(this.nodeGroupBox);
            this.panTplCat.Controls.Add(this.lateralCatalogGroupBox);
            this.panTplCat.Location = new System.Drawing.Point(10, 10);
            this.panTplCat.Name = "panTplCat";
            this.panTplCat.Size = new System.Drawing.Size(677, 249);
            this.panTplCat.TabIndex = 20;
            // 
            // sectionCatalogGroupBox
            // 
            this.sectionCatalogGroupBox.Controls.Add(this.sectionCatalogLabel);
            this.sectionCatalogGroupBox.Controls.Add(this.sectionTemplateLabel);
            this.sectionCatalogGroupBox.Controls.Add(this.comboNewLateralTemplate);
            this.sectionCatalogGroupBox.Controls.Add(this.comboNewLateralCatalog);
            this.sectionCatalogGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCatalogGroupBox.Location = new System.Drawing.Point(9, 88);
            this.sectionCatalogGroupBox.Name = "sectionCatalogGroupBox";
            this.sectionCatalogGroupBox.Size = new System.Drawing.Size(651, 72);
            this.sectionCatalogGroupBox.TabIndex = 12;
            this.sectionCatalogGroupBox.TabStop = false;
            this.sectionCatalogGroupBox.Text = "Lateral Catalog";
            // 
            // sectionCatalogLabel
            // 
            this.sectionCatalogLabel.AutoSize = true;
            this.sectionCatalogLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionCatalogLabel.Location = new System.Drawing.Point(24, 24);
            this.sectionCatalogLabel.Name = "sectionCatalogLabel";
            this.sectionCatalogLabel.Size = new System.Drawing.Size(46, 13);
            this.sectionCatalogLabel.TabIndex = 2;
            this.sectionCatalogLabel.Text = "Catalog:";
            // 
            // sectionTemplateLabel
            // 
            this.sectionTemplateLabel.AutoSize = true;
            this.sectionTemplateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sectionTemplateLabel.Location = new System.Drawing.Point(24, 48);
            this.sectionTemplateLabel.Name = "sectionTemplateLabel";
            this.sectionTemplateLabel.Size = new System.Drawing.Size(54, 13);
            this.sectionTemplateLabel.TabIndex = 0;
            this.sectionTemplateLabel.Text = "Template:";
            // 
            // comboNewLateralTemplate
            // 
            this.comboNewLateralTemplate.DisplayMember = "Display";
            this.comboNewLateralTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboNewLateralTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNewLateralTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboNewLateralTemplate.FormattingEnabled = true;
            this.comboNewLateralTemplate.ImageList = null;
            this.comboNewLateralTemplate.Location = new System.Drawing.Point(192, 40);
            this.comboNewLateralTemplate.Name = "comboNewLateralTemplate";
            this.comboNewLateralTemplate.SelectedDisplay = "";
            this.comboNewLateralTemplate.Size = new System.Drawing.Size(449, 21);
            this.comboNewLateralTemplate.TabIndex = 3;
            this.comboNewLateralTemplate.TextSyncInProgress = false;
            this.comboNewLateralTemplate.ValueMember = "Value";
            // 
            // comboNewLateralCatalog
            // 
            this.comboNewLateralCatalog.DisplayMember = "Display";
            this.comboNewLateralCatalog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboNewLateralCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNewLateralCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboNewLateralCatalog.FormattingEnabled = true;
            this.comboNewLateralCatalog.ImageList = null;
            this.comboNewLateralCatalog.Location = new System.Drawing.Point(192, 16);
            this.comboNewLateralCatalog.Name = "comboNewLateralCatalog";
            this.comboNewLateralCatalog.SelectedDisplay = "";
            this.comboNewLateralCatalog.Size = new System.Drawing.Size(449, 21);
            this.comboNewLateralCatalog.TabIndex = 1;
            this.comboNewLateralCatalog.TextSyncInProgress = false;
            this.comboNewLateralCatalog.ValueMember = "Value";
            this.comboNewLateralCatalog.SelectedIndexChanged += new System.EventHandler(comboNewLateralCatalog_SelectedIndexChanged);
            // 
            // nodeGroupBox
            // 
            this.nodeGroupBox.Controls.Add(this.nodeCatalogLabel);
            this.nodeGroupBox.Controls.Add(this.nodeTemplateLabel);
            this.nodeGroupBox.Controls.Add(this.comboNewNodeTemplate);
            this.nodeGroupBox.Controls.Add(this.comboNewNodeCatalog);
            this.nodeGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nodeGroupBox.Location = new System.Drawing.Point(9, 171);
            this.nodeGroupBox.Name = "nodeGroupBox";
            this.nodeGroupBox.Size = new System.Drawing.Size(651, 72);
            this.nodeGroupBox.TabIndex = 13;
            this.nodeGroupBox.TabStop = false;
            this.nodeGroupBox.Text = "Node Catalog";
            // 
            // nodeCatalogLabel
            // 
            this.nodeCatalogLabel.AutoSize = true;
            this.nodeCatalogLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nodeCatalogLabel.Location = new System.Drawing.Point(24, 24);
            this.nodeCatalogLabel.Name = "nodeCatalogLabel";
            this.nodeCatalogLabel.Size = new System.Drawing.Size(46, 13);
            this.nodeCatalogLabel.TabIndex = 2;
            this.nodeCatalogLabel.Text = "Catalog:";
            // 
            // nodeTemplateLabel
            // 
            this.nodeTemplateLabel.AutoSize = true;
            this.nodeTemplateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nodeTemplateLabel.Location = new System.Drawing.Point(24, 48);
            this.nodeTemplateLabel.Name = "nodeTemplateLabel";
            this.nodeTemplateLabel.Size = new System.Drawing.Size(54, 13);
            this.nodeTemplateLabel.TabIndex = 0;
            this.nodeTemplateLabel.Text = "Template:";
            // 
            // comboNewNodeTemplate
            // 
            this.comboNewNodeTemplate.DisplayMember = "Display";
            this.comboNewNodeTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboNewNodeTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNewNodeTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboNewNodeTemplate.FormattingEnabled = true;
            this.comboNewNodeTemplate.ImageList = null;
            this.comboNewNodeTemplate.Location = new System.Drawing.Point(192, 40);
            this.comboNewNodeTemplate.Name = "comboNewNodeTemplate";
            this.comboNewNodeTemplate.SelectedDisplay = "";
            this.comboNewNodeTemplate.Size = new System.Drawing.Size(449, 21);
            this.comboNewNodeTemplate.TabIndex = 3;
            this.comboNewNodeTemplate.TextSyncInProgress = false;
            this.comboNewNodeTemplate.ValueMember = "Value";
            // 
            // comboNewNodeCatalog
            // 
            this.comboNewNodeCatalog.DisplayMember = "Display";
            this.comboNewNodeCatalog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboNewNodeCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNewNodeCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboNewNodeCatalog.FormattingEnabled = true;
            this.comboNewNodeCatalog.ImageList = null;
            this.comboNewNodeCatalog.Location = new System.Drawing.Point(192, 16);
            this.comboNewNodeCatalog.Name = "comboNewNodeCatalog";
            this.comboNewNodeCatalog.SelectedDisplay = "";
            this.comboNewNodeCatalog.Size = new System.Drawing.Size(449, 21);
            this.comboNewNodeCatalog.TabIndex = 1;
            this.comboNewNodeCatalog.TextSyncInProgress = false;
            this.comboNewNodeCatalog.ValueMember = "Value";
            this.comboNewNodeCatalog.SelectedIndexChanged += new System.EventHandler(comboNewNodeCatalog_SelectedIndexChanged);
            // 
            // lateralCatalogGroupBox
            // 
            this.lateralCatalogGroupBox.Controls.Add(this.lateralCataloLabel);
            this.lateralCatalogGroupBox.Controls.Add(this.lateralTemplateLabel);
            this.lateralCatalogGroupBox.Controls.Add(this.comboNewSectionTemplate);
            this.lateralCatalogGroupBox.Controls.Add(this.comboNewSectionCatalog);
            this.lateralCatalogGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lateralCatalogGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lateralCatalogGroupBox.Location = new System.Drawing.Point(9, 5);
            this.lateralCatalogGroupBox.Name = "lateralCatalogGroupBox";
            this.lateralCatalogGroupBox.Size = new System.Drawing.Size(651, 72);
            this.lateralCatalogGroupBox.TabIndex = 11;
            this.lateralCatalogGroupBox.TabStop = false;
            this.lateralCatalogGroupBox.Text = "Section Catalog";
            // 
            // lateralCataloLabel
            // 
            this.lateralCataloLabel.AutoSize = true;
            this.lateralCataloLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lateralCataloLabel.Location = new System.Drawing.Point(24, 24);
            this.lateralCataloLabel.Name = "lateralCataloLabel";
            this.lateralCataloLabel.Size = new System.Drawing.Size(46, 13);
            this.lateralCataloLabel.TabIndex = 2;
            this.lateralCataloLabel.Text = "Catalog:";
            // 
            // lateralTemplateLabel
            // 
            this.lateralTemplateLabel.AutoSize = true;
            this.lateralTemplateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lateralTemplateLabel.Location = new System.Drawing.Point(24, 48);
            this.lateralTemplateLabel.Name = "lateralTemplateLabel";
            this.lateralTemplateLabel.Size = new System.Drawing.Size(54, 13);
            this.lateralTemplateLabel.TabIndex = 0;
            this.lateralTemplateLabel.Text = "Template:";
            // 
            // comboNewSectionTemplate
            // 
            this.comboNewSectionTemplate.DisplayMember = "Display";
            this.comboNewSectionTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboNewSectionTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNewSectionTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboNewSectionTemplate.FormattingEnabled = true;
            this.comboNewSectionTemplate.ImageList = null;
            this.comboNewSectionTemplate.Location = new System.Drawing.Point(192, 40);
            this.comboNewSectionTemplate.Name = "comboNewSectionTemplate";
            this.comboNewSectionTemplate.SelectedDisplay = "";
            this.comboNewSectionTemplate.Size = new System.Drawing.Size(449, 21);
            this.comboNewSectionTemplate.TabIndex = 3;
            this.comboNewSectionTemplate.TextSyncInProgress = false;
            this.comboNewSectionTemplate.ValueMember = "Value";
            // 
            // comboNewSectionCatalog
            // 
            this.comboNewSectionCatalog.DisplayMember = "Display";
            this.comboNewSectionCatalog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboNewSectionCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNewSectionCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboNewSectionCatalog.FormattingEnabled = true;
            this.comboNewSectionCatalog.ImageList = null;
            this.comboNewSectionCatalog.Location = new System.Drawing.Point(192, 16);
            this.comboNewSectionCatalog.Name = "comboNewSectionCatalog";
            this.comboNewSectionCatalog.SelectedDisplay = "";
            this.comboNewSectionCatalog.Size = new System.Drawing.Size(449, 21);
            this.comboNewSectionCatalog.TabIndex = 1;
            this.comboNewSectionCatalog.TextSyncInProgress = false;
            this.comboNewSectionCatalog.ValueMember = "Value";
            this.comboNewSectionCatalog.SelectedIndexChanged += new System.EventHandler(comboNewSectionCatalog_SelectedIndexChanged);
            // 
            // m_buttonCancel
            // 
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            appearance1.Image = TORLATIX.Core.UI.Properties.Resources.ButtonIcons_32x32_Cancel;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.m_buttonCancel.Appearance = appearance1;
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.CancelButton;
            this.m_buttonCancel.ImageSize = new System.Drawing.Size(32, 32);
            this.m_buttonCancel.Location = new System.Drawing.Point(585, 258);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new System.Drawing.Size(82, 44);
            this.m_buttonCancel.TabIndex = 2;
            this.m_buttonCancel.TooltipText = "Cancel";
            this.m_buttonCancel.TooltipTitle = null;
            this.m_buttonCancel.Visible = true;
            this.m_buttonCancel.Click += new System.EventHandler(m_buttonCancel_Click);
            // 
            // m_buttonOK
            // 
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            appearance2.Image = TORLATIX.Core.UI.Properties.Resources.general_ok_32x32;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            this.m_buttonOK.Appearance = appearance2;
            this.m_buttonOK.Function = TORLATIX.Core.UI.ButtonBase.FunctionType.OK;
            this.m_buttonOK.ImageSize = new System.Drawing.Size(32, 32);
            this.m_buttonOK.Location = new System.Drawing.Point(501, 258);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new System.Drawing.Size(82, 44);
            this.m_buttonOK.TabIndex = 1;
            this.m_buttonOK.TooltipText = "OK/Yes";
            this.m_buttonOK.TooltipTitle = null;
            this.m_buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_buttonOK.Click += new System.EventHandler(m_buttonOK_Click);
            // 
            // components
            // 
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 310);
            this.Controls.Add(this.panCatalogsAndTemplates);
            this.Text = "UpdateProjectCatalog";
            this.panTplCat.ResumeLayout(false);
            this.sectionCatalogGroupBox.ResumeLayout(false);
            this.sectionCatalogGroupBox.PerformLayout();
            this.nodeGroupBox.ResumeLayout(false);
            this.nodeGroupBox.PerformLayout();
            this.lateralCatalogGroupBox.ResumeLayout(false);
            this.lateralCatalogGroupBox.PerformLayout();
            this.panCatalogsAndTemplates.ResumeLayout(false);
            this.panCatalogsAndTemplates.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
