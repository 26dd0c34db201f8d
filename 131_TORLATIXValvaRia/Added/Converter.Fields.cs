using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Converter
{
    /// <summary>
    /// The V8 converter's state that its parts read (Converter.MediaAndRowHelpers to
    /// Converter.SettingsAndObservations, Converter_Exchange,
    /// Converter_Project_Templates, Converter.Node): which V8 tables are converted, the run's
    /// options, the chosen catalogs and templates, and the caches of objects already written.
    /// </summary>
    public partial class Converter
    {
        /// <summary>Translation scope of the converter's texts.</summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Converter.Converter";

        // V8 tables to convert: project, participants, drawings, sections, satellites (laterals),
        // section inspections, observations and fields, reports, nodes with their inspections,
        // observations, fields, covers and entries
        private bool m_convertP_T;
        private bool m_convertC_T;
        private bool m_convertDR_T;
        private bool m_convertS_T;
        private bool m_convertSat_T;
        private bool m_convertSI_T;
        private bool m_convertSO_T;
        private bool m_convertSF_T;
        private bool m_convertR_T;
        private bool m_convertN_T;
        private bool m_convertNI_T;
        private bool m_convertNO_T;
        private bool m_convertNF_T;
        private bool m_convertNC_T;
        private bool m_convertNE_T;

        // the run's options (the properties in Converter.SettingsAndObservations)
        private bool m_sourceIsOracle;
        private bool m_sectionKeyIsLegAndKey;
        private bool m_nodeKeyIsLegAndKey;
        private bool m_satNameIsSectionName;
        private bool m_createTechAsset;
        private bool m_createJob;
        private bool m_renumberObjects;
        private bool m_oldCoverModel;
        private bool m_oldGEOModel;
        private bool m_oldLateralModel;
        private bool m_normalizeFlowDir;
        private string m_catalogFilePath;
        private string m_schemaFilePath;
        private string m_originMarker;
        private MetaDatabase m_globalMetaDatabase;
        /// <summary>"LAT" converts every V8 section row as a lateral.</summary>
        private string m_convertAs;
        private string m_sectionCriteria;
        private string m_lateralCriteria;

        // catalogs and templates chosen for sections, nodes and laterals
        private Guid? m_secCatalogGuid;
        private Guid? m_secTemplateGuid;
        private Guid? m_nodCatalogGuid;
        private Guid? m_nodTemplateGuid;
        private Guid? m_latCatalogGuid;
        private Guid? m_latTemplateGuid;
        private CatalogHeader m_sectionCatalog;
        private CatalogHeader m_nodeCatalog;
        private CatalogHeader m_lateralCatalog;
        private AssignedTemplateCatalog m_sectionTemplate;
        private AssignedTemplateCatalog m_nodeTemplate;
        private AssignedTemplateCatalog m_lateralTemplate;

        // the project's participants, job and technical asset
        private Guid? m_clientGuid;
        private Guid? m_contractorGuid;
        private Guid? m_managerGuid;
        private Job m_job;
        private TechAsset m_techAsset;

        // objects already written, by their V8 keys
        private Dictionary<string, Guid> m_jobsList = new Dictionary<string, Guid>();
        private Dictionary<string, Node> m_nodes = new Dictionary<string, Node>();
        private Dictionary<Guid, string> m_entries = new Dictionary<Guid, string>();
        private Dictionary<string, Docu> m_documents = new Dictionary<string, Docu>();
        private Dictionary<Guid, Docu> m_drawings = new Dictionary<Guid, Docu>();
        private Dictionary<string, Guid> m_scanMedias = new Dictionary<string, Guid>();
        private Dictionary<string, CatalogBase> m_loadedCatalogs = new Dictionary<string, CatalogBase>();
        /// <summary>Special mapping targets ("...SECINSP.&lt;column&gt;", "...NODINSP.&lt;column&gt;") with the values read for them.</summary>
        private Dictionary<string, object> m_quuSpecialMapping = new Dictionary<string, object>();
        /// <summary>Running sort order of a node's entries.</summary>
        private int m_nodeEntryCntr;
    }
}
