/*
 * Creates new entity objects for sections, laterals, nodes, inspections, observations, parts,
 * entries, multimedia, history, documents and job or project participant links, and fills them
 * with initial values. Each creation path records the requested type in _createdType and obtains a
 * bare instance from ModelConstruction. SetValues then applies template defaults,
 * standard-specific values, job defaults, the runtime version, the project reference and a sort
 * order, and CreateDefaultInspection adds an inspection when the instance is a section or node.
 * Section, lateral and node templates are held per instance, while the current data provider is
 * static and shared, supplying the source objects whose values are copied into new records.
 * Because template selection, default-value scopes, project column lookup and sort order all read
 * _createdType, it must be set before SetValues runs; nested creations overwrite it.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Template;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;

namespace TORLATIX.ValvaRia.Data.EFModelCreation
{
    public class ObjectCreator
    {
        /// <summary>
        /// This dictionary is used to prevent reflection code as it was in V1
        /// If an object does not have the sort order column "_SortOrder" you have to insert the type / SoOrderColumn pair here
        /// </summary>
        private static Dictionary<Type, string> _sortOrderColumns = new Dictionary<Type, string>();

        //Needed because V2 Template columns use displayFieldValue field for Primary Key infrequently used in ValvaRia 2021
        private static Dictionary<string, string> _primaryKeyColumnNames = new Dictionary<string, string>();

        //This value will be returned by Object Creator for properties not found in any construct, just to bupass null checks in the caller cose
        const string PROPERTY_MISSING = "PROPERTY_MISSING";
        private const string PROJECT_REF_MISSING = "PROJECT_REF_MISSING";
        /// <summary>
        /// This dictionary is used to prevent reflection code as it was in V1!
        /// If an object does not have the project reference column "%_Project_FK" you have to insert the type / ColumnName pair here
        /// </summary>
        private static Dictionary<Type, string> _projectRefColumns = new Dictionary<Type, string>();

        /// <summary>
        /// User modifications loaded from the project; GetTemplate merges the first one whose
        /// BaseTemplateIdentifier matches a base template into that template.
        /// </summary>
        private List<WCTemplate> _userTemplates;

        /// <summary>
        /// Primary keys of the templates currently loaded into _templates, compared by
        /// CheckProceedReloadTemplate to skip reloading an unchanged template.
        /// </summary>
        private Guid _sectionTemplatePk;
        private Guid _lateralTemplatePk;
        private Guid _nodeTemplatePk;

        /// <summary>
        /// Project access used for sort-order counters, value-transfer column lists, default jobs,
        /// catalogs and the project id written into new records.
        /// </summary>
        private IObjectCreatorProject _projectData;
        /// <summary>
        /// Holds the three resolved templates; recreated on each ReQueryUserTemplates call.
        /// </summary>
        private ObjectCreatorTemplates _templates;

        /// <summary>
        /// Type of the object currently being created; set by every creation path and read by
        /// SetValues and its helpers, so a nested creation replaces it with the nested type.
        /// </summary>
        private Type _createdType;

        /// <summary>
        /// Nodes NODTYPEs that should not have any node parts (especially no MACP PartType)
        /// </summary>
        public static string[] NodeTypesWithoutNodeParts = new[] { "BLD", "CON", "LSC", "PRO", "REG", "SOC", "ZON" };

        /// <summary>
        /// Static, so one provider set through SetCurrentDataProvider serves every ObjectCreator
        /// instance; when null, all value transfers are skipped.
        /// </summary>
        private static ICurrentData _currentDataProvider;

        /// <summary>
        /// At the moment, only meta db tables are handled specially 
        /// </summary>
        public List<string> MetaDBTables => new List<string>{ "PARTICIPANT", "OPERATOR", "EQUIPMENT" };
        public Guid ProjectId => _projectData.ProjectId;

        /// <summary>
        /// The logger is passed to DefaultValueSetter when template default values are applied.
        /// </summary>
        private readonly ILogger _logger = Logger.Get<ObjectCreator>(VXComponent.Data);
        /// <summary>
        /// Leaves project, templates and template keys unset.
        /// </summary>
        protected ObjectCreator()
        {
        }

        /// <summary>
        /// With a null project no templates are loaded, so members that read _templates or
        /// _projectData need a project.
        /// </summary>
        public ObjectCreator(IObjectCreatorProject project)
        {
            _projectData = project;
            if (_projectData != null)
            {
                _sectionTemplatePk = _projectData.CurrentTemplateSectionId;
                _lateralTemplatePk = _projectData.CurrentTemplateLateralId;
                _nodeTemplatePk = _projectData.CurrentTemplateNodeId;
                // Loads all three templates with a forced reload, since the keys above were just
                // copied and would otherwise match and be skipped.
                ReQueryUserTemplates(_projectData);
            }
        }

        /// <summary>
        /// Replaces the template holder and reloads all three templates with the current keys, so
        /// new user modifications take effect even when the keys are unchanged.
        /// </summary>
        public void ReQueryUserTemplates(IObjectCreatorProject project)
        {
            _userTemplates = project.UserTemplates;
            _templates = new ObjectCreatorTemplates();
            SetSectionTemplate(_sectionTemplatePk, true);
            SetLateralTemplate(_lateralTemplatePk, true);
            SetNodeTemplate(_nodeTemplatePk, true);
        }

        /// <summary>
        /// Loads the section template only when the key differs or forceReload is set; the stored
        /// key is updated in the same step.
        /// </summary>
        public void SetSectionTemplate(Guid templatePk, bool forceReload = false)
        {
            if (CheckProceedReloadTemplate(templatePk, ref _sectionTemplatePk, forceReload))
            {
                _templates.SectionTemplate = GetTemplate(templatePk);
            }
        }

        public void SetLateralTemplate(Guid templatePk, bool forceReload = false)
        {
            if (CheckProceedReloadTemplate(templatePk, ref _lateralTemplatePk, forceReload))
            {
                _templates.LateralTemplate = GetTemplate(templatePk);
            }
        }

        public void SetNodeTemplate(Guid templatePk, bool forceReload = false)
        {
            if (CheckProceedReloadTemplate(templatePk, ref _nodeTemplatePk, forceReload))
            {
                _templates.NodeTemplate = GetTemplate(templatePk);
            }
        }

        /// <summary>
        /// Reads the base template from the catalog and, if any user template names it as base,
        /// returns the base merged with the first such modification; otherwise returns the base
        /// unchanged.
        /// </summary>
        private WCTemplate GetTemplate(Guid templatePk)
        {
            WCTemplate originalTemplate = TemplateCatalogProvider.GetWCTemplate(templatePk);
            if (_userTemplates?.Any(t => t.BaseTemplateIdentifier == templatePk) == true)
                return originalTemplate.MergeModification(_userTemplates.FirstOrDefault(t => t.BaseTemplateIdentifier == templatePk));
            else
                return originalTemplate;
        }

        /// <summary>
        /// Evaluates, whether Template Loading can be skipped
        /// </summary>
        /// <param name="templatePk">New Template Pk</param>
        /// <param name="currentTemplatePk">The according template pk variable, which holds the current pk (the one later used)</param>
        /// <param name="forceReload">Force Reload Boolean</param>
        /// <returns>true if template loading muste be performed (either because the id changed or force reload)</returns>
        private bool CheckProceedReloadTemplate(Guid templatePk, ref Guid currentTemplatePk, bool forceReload)
        {
            // Example: a stored key equal to the new key with forceReload false returns false and
            // nothing loads; with forceReload true the key is reassigned to itself and true is
            // returned.
            if (templatePk == currentTemplatePk && !forceReload)
                return false;

            currentTemplatePk = templatePk;
            return true;
        }

        /// <summary>
        /// Creates a new EntityObject by calling New. Useful for dynamic row creation.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public EntityObject New(Type type)
        {
            // Recorded first so SetValues and its helpers pick the template, scope and columns for
            // this type.
            _createdType = type;
            // The instance can be null here, in which case no values are set and null is returned.
            EntityObject newInstance = ModelConstruction.CreateNewInstanceFromType(type);
            if (newInstance != null)
            {
                SetValues(newInstance); //Note this may not work as expected in every case
                CreateDefaultInspection(newInstance);
            }
            return newInstance;
        }

        /// <summary>
        /// Also creates a default inspection when T is NODE or SECTION; for other types
        /// CreateDefaultInspection does nothing.
        /// </summary>
        public T New<T>(bool setSortOrder = true) where T : EntityObject, new()
        {
            _createdType = typeof(T);
            T newInstance = ModelConstruction.CreateNewInstace<T>();
            SetValues(newInstance, setSortOrder); //Note this may not work as expected in every case
            CreateDefaultInspection(newInstance);
            return newInstance == null ? default(T) : newInstance;
        }

        /// <summary>
        /// updateAction runs before SetValues so values it assigns, such as a section's OBJ_Type,
        /// already affect template selection; the default inspection is then created with the given
        /// transfer flag and inspection type.
        /// </summary>
        public T New<T>(bool performValueTransfers, string insType, bool setSortOrder = true, Action<T> updateAction = null) where T : EntityObject, new()
        {
            _createdType = typeof(T);
            T newInstance = ModelConstruction.CreateNewInstace<T>();
            updateAction?.Invoke(newInstance);
            SetValues(newInstance, setSortOrder);
            CreateDefaultInspection(newInstance, performValueTransfers, insType);
            return newInstance;
        }


        public SECTION NewSection(bool isLateral, bool performValueTransfers = true, string insType = "TVI")
        {
            // The type must be known before SetValues, because SelectTemplateForObject chooses the
            // lateral template only when OBJ_Type is "LAT".
            var type = isLateral ? "LAT" : "SEC";
            SECTION newSection = New<SECTION>(performValueTransfers, insType, updateAction: (t) => { t.OBJ_Type = type; });
            // SECTION is excluded from the common sort-order handling, so its sort order is taken
            // here from the project counter for its object type.
            newSection.OBJ_SortOrder = _projectData.GetNextSectionSortOrder(newSection.OBJ_Type);
            // New<SECTION> normally created the inspection already, so the first existing one is
            // used; the default creation is a fallback.
            var newInspection = newSection.SECINSP.FirstOrDefault() ?? (SECINSP)CreateDefaultInspection(newSection, performValueTransfers, insType);

            //Do not change order! Value transfer depends on this order
            if (performValueTransfers && _currentDataProvider != null)
            {
                //There are no lateral CLN inspections, make an exception
                var srcSection = isLateral ? _currentDataProvider.GetLateral() : _currentDataProvider.GetSection();
                // The source inspection is looked up by the new inspection's type, so a CLN
                // inspection copies from a CLN source and a TVI from a TVI source.
                var srcInspection = isLateral ? _currentDataProvider?.GetLateralInspectionByType(newInspection.INS_Type) : _currentDataProvider?.GetSectionInspectionByType(newInspection.INS_Type);

                // Example: a new lateral CLN inspection with no lateral CLN source falls back to
                // the current section inspection.
                if (srcInspection == null && isLateral)
                    srcInspection = _currentDataProvider.GetSectionInspection(); //Overwrite for lateral, when there is no CLN version of lateral available

                // Section and inspection columns come from separate project lists; the static
                // overload skips a part whose source is null.
                PerformValueTransfer(newSection, newInspection, srcSection, srcInspection, _projectData.GetColumnsForValueTransfer(newSection, _templates), _projectData.GetColumnsForValueTransfer(newInspection, _templates));

                //Now transfer Section to Lateral
                srcSection = _currentDataProvider.GetSection();

                // Only a lateral receives the column mapping from the current section, applied
                // after the ordinary transfer so mapped columns win.
                if (isLateral && srcSection != null)
                    PerformTransferTo(newSection, srcSection);
            }

            return newSection;
        }

        public JOBPX NewJobPx(JOB job, PARTICIPANT participant, string type)
        {
            // JOBPX goes through common sort-order handling because it is not excluded in
            // CommonSortOrderHandling.
            JOBPX newJobPx = New<JOBPX>();
            newJobPx.JPX_Job_FK = job.JOB_PK;
            newJobPx.JPX_Participant_REF = participant.P_PK;
            newJobPx.JPX_Type = type;
            return newJobPx;
        }

        public PROJECTPX NewProjectPx(Guid projectId, Guid? participantId, string type)
        {
            PROJECTPX result = New<PROJECTPX>();
            result.PPX_Project_FK = projectId;
            result.PPX_Participant_REF = participantId;
            result.PPX_Type = type;
            return result;
        }

        // Does not create a default Section on its own, as opposed to NewSection
        public SECINSP NewInspection(SECTION section, bool performValueTransfer = true, bool setSortOrder = true, string type = "TVI")
        {
            _createdType = typeof(SECINSP);
            SECINSP newInspection = ModelConstruction.CreateNewInstace<SECINSP>();
            newInspection.INS_Type = type;
            // The section is linked before SetValues so SelectTemplateForObject can see a lateral
            // through SECTION.OBJ_Type and choose the lateral template.
            newInspection.SECTION = section;
            newInspection.INS_Section_FK = section.OBJ_PK;
            SetValues(newInspection, setSortOrder);
            // SECINSP is excluded from common sort-order handling, so the next order is always
            // taken per section here, whatever setSortOrder says.
            newInspection.INS_SortOrder = _projectData.GetNextSectionInspectionSortOrder(section.OBJ_PK);

            if (performValueTransfer && _currentDataProvider != null)
            {
                SECINSP srcInspection;

                // The source inspection is picked by lateral flag and by CLN versus any other
                // type; each non-CLN type reads the TV inspection.
                if (section.V_OBJ_IsLateral)
                    srcInspection = type == "CLN" ? _currentDataProvider.GetLateralCleaningInspection() : _currentDataProvider.GetLateralTVInspection();
                else
                    srcInspection = type == "CLN" ? _currentDataProvider.GetSectionCleaningInspection() : _currentDataProvider.GetSectionTVInspection();
                if (srcInspection != null)
                    PerformValueTransfer(newInspection, srcInspection);
            }
            return newInspection;
        }

        public SECOBS NewObservation(SECINSP inspection, bool setSortOrder = true)
        {
            // SECOBS is excluded from common sort-order handling, so SetValues assigns no sort
            // order here.
            SECOBS newObservation = New<SECOBS>();
            newObservation.SECINSP = inspection;
            newObservation.OBS_Inspection_FK = inspection.INS_PK;
            var insPk = inspection.INS_PK;
            if (setSortOrder)
                newObservation.OBS_SortOrder = _projectData.GetNextSectionObservationSortOrder(insPk);

            //Add to Inspection directly! Also observations have a ordering of there own, default sort order and key creation is done in custom_calls (postprocessing)
            //ORDERING OF CODE IS important -> inspecion reference or InspFK must be set, before call to NewObservation
            inspection.SECOBS.Add(newObservation);

            return newObservation;
        }

        /// <summary>
        /// Dispatches on the runtime type; any other type returns null and creates nothing.
        /// </summary>
        public EntityObject NewObservation(EntityObject inspection, bool setSortOrder = true)
        {
            if (inspection is SECINSP)
                return NewObservation(inspection as SECINSP, setSortOrder);
            if (inspection is NODINSP)
                return NewObservation(inspection as NODINSP, setSortOrder);
            return null;
        }


        /// <summary>
        /// Creates a new Node according to properties in current data provider, e.g. for Node2Node
        /// </summary>
        /// <returns></returns>
        public NODE NewNodeEvaluateFromCurrentDataAndValueTransfer()
        {
            // Works without a provider: a missing current inspection leads to a TVI inspection on
            // the default job.
            NODINSP curInspection = _currentDataProvider?.GetNodeInspection();
            WCTemplate newTemplate = _templates.NodeTemplate;
            bool curInspExists = curInspection != null;
            Guid? tviJobFk = _projectData.DefaultJob?.DefaultJobId;
            // True when the node template has value transfer configured for the inspection job
            // key.
            bool vtInspFkJobFk = _projectData.IsValueTransferSetFor("INS_Job_FK|JOB_Key", "NODINSP", newTemplate);
            // Decides the new inspection's type and job from the current inspection and that flag;
            // see EvaluateNewInspectionParameters.
            EvaluateNewInspectionParameters(curInspExists, vtInspFkJobFk, curInspection?.INS_Type, curInspection?.INS_Job_FK, tviJobFk, out string newInspType, out Guid? newInsJobFk);
            return NewNode("NOD", newInspType, newInsJobFk);
        }

        public SECTION NewSectionEvaluateFromCurrentDataAndValueTransfer(bool isLateral)
        {
            // The lateral or section inspection is read to match the object being created.
            SECINSP curInspection = isLateral ? _currentDataProvider?.GetLateralInspection() : _currentDataProvider?.GetSectionInspection();
            WCTemplate newTemplate = isLateral ? _templates.LateralTemplate : _templates.SectionTemplate;
            bool curInspExists = curInspection != null;
            Guid? tviJobFk = _projectData.DefaultJob?.DefaultJobId;
            bool vtInspFkJobFk = _projectData.IsValueTransferSetFor("INS_Job_FK|JOB_Key", "SECINSP", newTemplate);
            EvaluateNewInspectionParameters(curInspExists, vtInspFkJobFk, curInspection?.INS_Type, curInspection?.INS_Job_FK, tviJobFk, out string newInspType, out Guid? newInsJobFk);
            return NewSection(isLateral, newInspType, newInsJobFk);
        }

        /// <summary>
        /// Example outcomes: no current inspection gives TVI with the default TVI job; a current
        /// CLN with job value transfer keeps CLN and its job; a current CLN without it gives TVI
        /// with the default job; any other current type gives TVI with the current inspection's
        /// job.
        /// </summary>
        internal static void EvaluateNewInspectionParameters(bool hasCurrentInspection, bool isJobValueTransfer, string currentInspType, Guid? currentInsJobFk, Guid? defaultTVIJobPk, out string newInspType, out Guid? newInsJobFk)
        {
            if (!hasCurrentInspection)
            {
                newInspType = "TVI";
                newInsJobFk = defaultTVIJobPk;
            }
            else if (currentInspType=="CLN")
            {
                if (isJobValueTransfer)
                {
                    newInspType = "CLN";
                    newInsJobFk = currentInsJobFk;
                }
                else
                {
                    newInspType = "TVI";
                    newInsJobFk = defaultTVIJobPk;
                }
            }
            else
            {
                newInspType = "TVI";
                newInsJobFk = currentInsJobFk;
            }
        }

        internal NODE NewNode(string nodeType, string newInspType, Guid? newInsJobFk)
        {
            // Creates the node with value transfer and sort order, including node parts because a
            // type is given.
            var result = NewNode(nodeType, true, true, newInspType);
            var newInspection = result.NODINSP.FirstOrDefault() ?? (NODINSP)CreateDefaultInspection(result, true, newInspType);
            // A null job key keeps whatever job the inspection already received from defaults or
            // transfer.
            newInspection.INS_Job_FK = newInsJobFk ?? newInspection.INS_Job_FK;
            return result;
        }

        internal SECTION NewSection(bool isLateral, string newInspType, Guid? newInsJobFk)
        {
            // Calls the public NewSection with value transfer enabled and the evaluated inspection
            // type.
            var result = NewSection(isLateral, true, newInspType);
            var newInspection = result.SECINSP.FirstOrDefault() ?? (SECINSP)CreateDefaultInspection(result, true, newInspType);
            newInspection.INS_Job_FK = newInsJobFk ?? newInspection.INS_Job_FK;
            return result;
        }

        /// <summary>
        /// NOTE: this does not yet create node parts! If a node type is given, CreateRequiredPartsForNode must be called!
        /// </summary>
        /// <param name="nodeType"></param>
        /// <param name="performValueTransfers"></param>
        /// <param name="setSortOrder"></param>
        /// <param name="insType"></param>
        /// <returns></returns>
        public NODE NewNode(string nodeType, bool performValueTransfers = true, bool setSortOrder = true, string insType = "TVI")
        {
            // NODE is not excluded from common sort-order handling, so setSortOrder controls
            // whether SetValues assigns one.
            NODE newNode = New<NODE>(performValueTransfers, insType, setSortOrder);
            // Set after SetValues, so it overwrites any type a template default gave; node
            // template selection does not depend on it.
            if (!string.IsNullOrWhiteSpace(nodeType)) 
                newNode.OBJ_Type = nodeType;
            var newInspection = newNode.NODINSP.FirstOrDefault() ?? (NODINSP)CreateDefaultInspection(newNode, performValueTransfers, insType);

            //Do not change order! Value transfer depends on this order
            if (performValueTransfers && _currentDataProvider != null)
            {
                // The current node and the inspection of the same type are copied separately, node
                // first, each only if present and of the same runtime type.
                var srcNode = _currentDataProvider.GetNode();
                if (srcNode != null)
                    PerformValueTransfer(newNode, srcNode);

                var srcInspection = _currentDataProvider.GetNodeInspectionByType(newInspection.INS_Type);
                if (srcInspection != null)
                    PerformValueTransfer(newInspection, srcInspection);
            }

            // Parts are created only when a type was given, because CreateRequiredPartsForNode
            // decides by OBJ_Type.
            if (!string.IsNullOrWhiteSpace(nodeType))
            {
                CreateRequiredPartsForNode(newNode);
            }

            return newNode;
        }

        public NODINSP NewInspection(NODE node, bool performValueTransfer = true, string type = "TVI")
        {
            // Created through New<NODINSP>, which runs SetValues before the node is linked; the
            // node template is still chosen because the type name starts with "NOD".
            NODINSP newInspection = New<NODINSP>();
            newInspection.INS_Type = type;
            newInspection.NODE = node;
            newInspection.INS_Node_FK = node.OBJ_PK;
            var objPk = node.OBJ_PK;
            // NODINSP is excluded from common sort-order handling, so the order always comes from
            // the per-node counter.
            newInspection.INS_SortOrder = _projectData.GetNextNodeInspectionSortOrder(objPk);

            if (performValueTransfer && _currentDataProvider != null)
            {
                // Non-CLN types read the TV inspection as the source.
                var srcInspection = type == "CLN" ? _currentDataProvider.GetNodeCleaningInspection() : _currentDataProvider.GetNodeTVInspection();
                if (srcInspection != null)
                    PerformValueTransfer(newInspection, srcInspection);
            }

            return newInspection;
        }

        public NODOBS NewObservation(NODINSP inspection, bool setSortOrder = true)
        {
            // NODOBS is excluded from common sort-order handling; the order is set below only when
            // requested.
            NODOBS newObservation = New<NODOBS>();
            newObservation.NODINSP = inspection;
            newObservation.OBS_Inspection_FK = inspection.INS_PK;

            var insPk = inspection.INS_PK;
            if (setSortOrder)
                newObservation.OBS_SortOrder = _projectData.GetNextNodeObservationSortOrder(insPk);
            //Add to Inspection directly! Also observations have a ordering of there own, default sort order and key creation is done in custom_calls (postprocessing)
            inspection.NODOBS.Add(newObservation);

            return newObservation;
        }


        /// <summary>
        /// Generic method to create History entries.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="shortText"></param>
        /// <param name="type"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public T NewHistory<T>(string shortText, string type, string status) where T : EntityObject, new()
        {
            // Passes false so no common sort order is assigned; the history columns are then set
            // by property name.
            T newHistory = New<T>(false);

            newHistory.SetValue("H_Type", type);
            newHistory.SetValue("H_ShortText", shortText);
            newHistory.SetValue("H_Status", status);
            // Local time, not UTC.
            newHistory.SetValue("H_EnteringDate", DateTime.Now);
            return newHistory;
        }

        /// <summary>
        /// This method basically takes a observation and adds a multimedia of type SECOBSMM or NODOBSMM (depending on the observation type)
        /// </summary>
        /// <param name="observation"></param>
        /// <param name="fileName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public EntityObject NewObsMultimedia(EntityObject observation, string fileName, string type)
        {
            // Observation types other than SECOBS and NODOBS return null.
            if (observation is SECOBS)
            {
                return NewMultimedia<SECOBSMM>(observation, fileName, type);
            }
            else if (observation is NODOBS)
            {
                return NewMultimedia<NODOBSMM>(observation, fileName, type);
            }
            return null;
        }

        /// <summary>
        /// This method takes a observation and adds a multimedia of type T.
        /// Note: not sort order handling !!
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="observation"></param>
        /// <param name="fileName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private T NewMultimedia<T>(EntityObject observation, string fileName, string type) where T : EntityObject, new()
        {
            // The foreign key is read from the observation by the column name "OBS_PK", so the
            // observation must expose that property.
            T newMultimedia = New<T>();
            newMultimedia.SetValue("OMM_Observation_FK", observation.GetValue("OBS_PK"));
            newMultimedia.SetValue("OMM_FileName", fileName);
            // Takes the text after the last dot in upper case, e.g. "clip.mpg" gives "MPG"; a name
            // with no dot gives the whole name upper-cased, since LastIndexOf returns -1 and
            // Substring starts at 0.
            newMultimedia.SetValue("OMM_FileType", fileName.Substring(fileName.LastIndexOf(".") + 1).ToUpperInvariant());
            newMultimedia.SetValue("OMM_Type", type); // VIS or AUD
            // Every multimedia gets order 1; these types are excluded from common sort-order
            // handling.
            newMultimedia.SetValue("OMM_SortOrder", 1);
            return newMultimedia;
        }

        public NODENTRY NewNodeInlet(Guid nodePk, int sortOrder = 0)
        {
            // Inlet and outlet differ only in the entry type passed on.
            return NewNodeEntry(nodePk, "INL", sortOrder);
        }

        public NODENTRY NewNodeOutlet(Guid nodePk, int sortOrder = 0)
        {
            return NewNodeEntry(nodePk, "OUL", sortOrder);
        }

        /// <summary>
        /// NODENTRY is excluded from common sort-order handling, so its order is set only here.
        /// </summary>
        public NODENTRY NewNodeEntry(Guid nodePk, string type = null, int sortOrder = 0)
        {
            NODENTRY newEntry = New<NODENTRY>();
            newEntry.NOE_Node_FK = nodePk;
            if (type != null) newEntry.NOE_Type = type;
            // A positive sortOrder is taken as given; zero or negative takes the project's next
            // value for the node.
            if (sortOrder > 0)
            {
                newEntry.NOE_SortOrder = sortOrder;
            }
            else
            {
                newEntry.NOE_SortOrder = _projectData.GetNextNodeEntrySortOrder(nodePk);
            }
            // The key mirrors the sort order as text, e.g. order 3 gives key "3".
            newEntry.NOE_Key = newEntry.NOE_SortOrder.ToString();
            return newEntry;
        }

        public NODPART NewNodePart(Guid nodePk, string typePart = null, int sortOrder = 0)
        {
            // NODPART is not excluded from common sort-order handling, so SetValues may already
            // assign an order; it is overwritten below.
            NODPART newPart = New<NODPART>();
            newPart.NOP_Node_FK = nodePk;
            if (sortOrder > 0)
            {
                newPart.NOP_SortOrder = sortOrder;
            }
            else
            {
                newPart.NOP_SortOrder = _projectData.GetNextNodePartSortOrder(nodePk);
            }
            newPart.NOP_Key = newPart.NOP_SortOrder.ToString();
            if (typePart != null)
            {
                newPart.NOP_Type = typePart;
            }
            return newPart;
        }

        public SECMES NewInclinationMeasurement(SECINSP secInsp, string name, string method = "VALVARIA")
        {
            // Marked as an inclination measurement with the current local time; the method
            // defaults to "VALVARIA".
            SECMES newMeasurement = New<SECMES>();
            newMeasurement.MES_Inspection_FK = secInsp.INS_PK;
            newMeasurement.MES_Name = name;
            newMeasurement.MES_Type = "INC";
            newMeasurement.MES_Date = DateTime.Now;
            newMeasurement.MES_Method = method;
            return newMeasurement;
        }

        public DOCU NewDocu(string filePath)
        {
            DOCU newDocu = New<DOCU>();
            // A fresh key is assigned here over whatever New<DOCU> left.
            newDocu.DOC_PK = Guid.NewGuid();
            // Example: a path ending in "report.pdf" gives file name "report.pdf" and description
            // "report".
            newDocu.DOC_FileName = System.IO.Path.GetFileName(filePath);
            newDocu.DOC_CreationDate = DateTime.Today;
            newDocu.DOC_CreationTime = DateTime.Now;
            newDocu.DOC_Description = System.IO.Path.GetFileNameWithoutExtension(filePath);

            return newDocu;
        }

        /// <summary>
        /// Template defaults come first so the later steps can fill or overwrite what the template
        /// left; project link and sort order run last.
        /// </summary>
        private void SetValues(EntityObject newInstance, bool setSortOrder = true)
        {
            // A null instance is ignored, which lets callers pass unchecked results of
            // ModelConstruction.
            if (newInstance == null) return;
            var template = SelectTemplateForObject(newInstance);

            //Set Desired default values from Template settings
            SetFromTemplate(newInstance, template);

            //Set Values that can be relevant for some objects, but have been not set previously (by template settings)
            _projectData.SetStandardSpecific(newInstance, template);

            //Link to default job, if not already set by TemplateDefaultValues
            if (newInstance is JOB newJob)
                SetJobDefaultCatalogAndTemplateValues(newJob);


            //Set ValvaRia Version on inspections 
            SetValvaRiaRuntimeVersion(newInstance);

            // Set or update project specific field(s)
            ConnectWithProject(newInstance);

            // Excluded types get their sort order from their own creation methods.
            if (setSortOrder && CommonSortOrderHandling())
                SetSortOrder(newInstance);
        }

        /// <summary>
        /// Copies catalog and template keys for section, node and lateral from the project's
        /// default job of the same JOB_Type; without such a job the values are left as they are.
        /// </summary>
        private void SetJobDefaultCatalogAndTemplateValues(JOB newJob)
        {
            var defaultJob = _projectData.GetDefaultJobOfGivenType(newJob.JOB_Type);
            if (defaultJob != null)
            {
                newJob.JOB_DefSectionCat_REF = defaultJob.SectionCatalogId;
                newJob.JOB_DefSectionTpl_REF = defaultJob.SectionTemplateId;

                newJob.JOB_DefNodeCat_REF = defaultJob.NodeCatalogId;
                newJob.JOB_DefNodeTpl_REF = defaultJob.NodeTemplateId;

                newJob.JOB_DefLateralCat_REF = defaultJob.LateralCatalogId;
                newJob.JOB_DefLateralTpl_REF = defaultJob.LateralTemplateId;
            }
        }

        /// <summary>
        /// Only section and node inspections receive the runtime version; other types are
        /// unchanged.
        /// </summary>
        private void SetValvaRiaRuntimeVersion(EntityObject newInstance)
        {
            if (newInstance is SECINSP)
            {
                var secInsp = newInstance as SECINSP;
                secInsp.INS_ValvaRiaVersion = _projectData.RuntimeVersion;
            } 
            else if (newInstance is NODINSP)
            {
                var nodInsp = newInstance as NODINSP;
                nodInsp.INS_ValvaRiaVersion = _projectData.RuntimeVersion;
            }
        }

        private bool IsInspection(EntityObject newInstance)
        {
            return _createdType == typeof(SECINSP) || _createdType == typeof(NODINSP);
        }

        /// <summary>
        /// Inspections first get their catalog and template references, then each default value of
        /// the scope for _createdType is applied.
        /// </summary>
        private void SetFromTemplate(EntityObject newInstance, WCTemplate template)
        {
            if (newInstance is IObjectInspection)
            {
                //Catalog & Template (org. InspCatalogCode)
                //This ensures that Catalog and Template Pk are saved in the entity, eventually avoiding synch issues with template and orignal catalog
                SetCatalogTemplateData(newInstance as IObjectInspection, template);
            }

            //GetDefaultValueItems resolved potential context issues
            var defaultValueItems = GetDefaultValueItems(newInstance, template);
            // No scope for this type means no template defaults are applied.
            if (defaultValueItems == null)
                return;

            TemplateView templView = null;
            foreach (TemplateDefaultValueItem item in defaultValueItems)
            {
                // Each item goes through DefaultValueSetter with the created type; the view
                // argument is passed as null.
                DefaultValueSetter.TrySetValue(newInstance, item, template, templView, _logger, _createdType);
            }
        }

        /// <summary>
        /// Returns the parts created here; they are also added to the node's part collection.
        /// </summary>
        public List<NODPART> CreateRequiredPartsForNode(NODE node)
        {
            List<NODPART> result = new List<NODPART>();
            // Listed node types, such as "BLD", get no parts.
            if (NodeTypesWithoutNodeParts.Contains(node.OBJ_Type)) //Fast exit, no node parts for any OBJ-TYPE is required
                return result;

            var nodeTemplate = SelectTemplateForObject(node);
            // Only templates whose name contains "MACP" define required parts.
            if (!nodeTemplate.Name.Contains("MACP"))
                return result;

            int partSortOrder = 0;
            //Creating nod parts for Node Types that require it
            foreach (TemplateValueListItem item in nodeTemplate.GetValueList("NODPART", "NOP_Type", "").Items)
            {
                // Pre-increment numbers the parts 1, 2, 3 in value-list order, and each key equals
                // its order.
                NODPART newPart = NewNodePart(node.OBJ_PK, item.Key, ++partSortOrder);
                node.NODPART.Add(newPart);
                result.Add(newPart);
            }
            return result;
        }

        private IEnumerable<TemplateDefaultValueItem> GetDefaultValueItems(EntityObject newInstance, WCTemplate template)
        {
            // The scope is matched by the created type's name, not by the instance's runtime type.
            TemplateDefaultValueScope defaultValueScope = template.DefaultValues.Scopes.FirstOrDefault(scope => scope.ObjectName == _createdType.Name);
            if (defaultValueScope == null)
                return null;

            //Job is a very speical entity, to avoid unwanted default value settings, Job and its Other Job Type (TVI vs. WHA) need an special handling here.
            var job = newInstance as JOB;
            // For a JOB only items of one view apply: "detail_job" when JOB_Type is "TVI",
            // otherwise "detail_job_workorder".
            return job != null ? defaultValueScope.Items.Where(item => item.View == (job.JOB_Type == "TVI" ? "detail_job" : "detail_job_workorder")) : defaultValueScope.Items;
        }

        /// <summary>
        /// Creates only an inspection, which was missing so far.
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="performValueTransfer"></param>
        /// <returns></returns>
        public EntityObject CreateDefaultInspection(EntityObject instance, bool performValueTransfer = false, string insType = "TVI")
        {
            if (instance is NODE)
            {
                NODE nodeInstance = instance as NODE;
                NODINSP newInspection = NewInspection(nodeInstance, performValueTransfer, insType);
                nodeInstance.NODINSP.Add(newInspection);
                return newInspection;
            }
            else if (instance is SECTION)
            {
                SECTION sectionInstance = instance as SECTION;
                SECINSP newInspection = NewInspection(sectionInstance, performValueTransfer, false, insType); //setSortOrder=false Immediately call of observation creation causes SortOrder issues
                sectionInstance.SECINSP.Add(newInspection);
                return newInspection;
            }
            return null;
        }

        /// <summary>
        /// The job, when present, sets the inspection's job; template and catalog are taken from
        /// the job for the lateral, section or node case and fall back to the given defaults when
        /// empty.
        /// </summary>
        internal static void SetCatalogTemplateData(IObjectInspection instance, ObjectCreatorJob job, Guid defaultTemplatePk, Guid defaultCatalogPk)
        {
            if (job != null)
                instance.INS_Job_FK = job.DefaultJobId;
            Guid tmpPk;
            Guid tmpCatPk;
            // A SECINSP whose section is a lateral uses the job's lateral template and catalog.
            if (instance is SECINSP && (instance as SECINSP).SECTION?.V_OBJ_IsLateral == true)
            {
                tmpPk = job?.LateralTemplateId ?? Guid.Empty;
                tmpCatPk = job?.LateralCatalogId ?? Guid.Empty;
            }
            else if (instance is SECINSP)
            {
                tmpPk = job?.SectionTemplateId ?? Guid.Empty;
                tmpCatPk = job?.SectionCatalogId ?? Guid.Empty;
            }
            else
            { //NODE
                tmpPk = job?.NodeTemplateId ?? Guid.Empty;
                tmpCatPk = job?.NodeCatalogId ?? Guid.Empty;
            }

            //Reset to project default settings, if empty!
            if (tmpPk == Guid.Empty)
                tmpPk = defaultTemplatePk;
            if (tmpCatPk == Guid.Empty)
                tmpCatPk = defaultCatalogPk;

            instance.INS_Template_REF = tmpPk;
            instance.INS_Catalog_REF = tmpCatPk;
        }

        public void SetCatalogTemplateData(IObjectInspection instance, WCTemplate template)
        {
            bool isSecInsp = instance is SECINSP;
            // Picks the first catalog assigned to the template for the project language and
            // country, using object type "SEC" for section inspections, including laterals, and
            // "NOD" otherwise; none found gives Guid.Empty.
            Guid defCat = template.AssignedCatalogs.FirstOrDefault(cat => cat.Language == _projectData.ProjectLanguage && cat.Country == _projectData.ProjectCountry && cat.ObjectType == (isSecInsp ? "SEC" : "NOD"))?.Id ?? Guid.Empty;
            Guid defTpl = _projectData.ProjectDefaultTemplate ?? Guid.Empty;
            SetCatalogTemplateData(instance, _projectData.DefaultJob, defTpl, defCat);
        }

        /// <summary>
        /// Looks up the project reference column for _createdType in the dictionary, otherwise
        /// finds the first property whose name ends in "_Project_FK"; the reflected name is not
        /// stored.
        /// </summary>
        private void ConnectWithProject(EntityObject newInstance)
        {
            if (!_projectRefColumns.TryGetValue(_createdType, out string projectRefColumnName))
            {
                projectRefColumnName = _createdType.GetProperties().
                                FirstOrDefault(prop => prop.Name.EndsWith("_Project_FK"))?.Name ?? PROPERTY_MISSING;
            }

            // Types without such a property are left unlinked.
            if (projectRefColumnName == PROPERTY_MISSING) return;

            newInstance.SetValue(projectRefColumnName, _projectData.ProjectId);
        }

        /// <summary>
        /// Excluded types get their sort order from their own creation paths, or none, so SetValues
        /// must not assign one.
        /// </summary>
        private bool CommonSortOrderHandling()
        {
            return _createdType != typeof(SECOBS)
                && _createdType != typeof(NODOBS)
                && _createdType != typeof(SECINSP)
                && _createdType != typeof(NODINSP)
                && _createdType != typeof(SECOBSMM)
                && _createdType != typeof(NODOBSMM)
                && _createdType != typeof(SECTION)
                && _createdType != typeof(NODENTRY);
        }

        private void SetSortOrder(EntityObject newInstance)
        {
            // Dictionary first, then the first property ending in "_SortOrder"; types without one
            // get no sort order.
            if (!_sortOrderColumns.TryGetValue(_createdType, out string sortOrderProperty))
            {
                sortOrderProperty = _createdType.GetProperties().
                    FirstOrDefault(prop => prop.Name.EndsWith("_SortOrder"))?.Name ?? PROPERTY_MISSING;
            }

            if (sortOrderProperty == PROPERTY_MISSING)
                return;

            Int32 nextSortOrder = 0;
            // PARTICIPANT, OPERATOR and EQUIPMENT use the meta database counter; every other type
            // uses the user database counter.
            if (MetaDBTables.Contains(_createdType.Name))
            {
                nextSortOrder = _projectData.GetNextMetaDbSortOrder(sortOrderProperty, _createdType.Name);
            }
            else
            {
                nextSortOrder = _projectData.GetNextUserDbSortOrder(sortOrderProperty, _createdType.Name);
            }
            newInstance.SetValue(sortOrderProperty, nextSortOrder);
        }

        /// <summary>
        /// Types whose name starts with "NOD" in any case, e.g. NODENTRY or NODOBSMM, and NODE
        /// instances use the node template; a section or section inspection whose section has
        /// OBJ_Type "LAT" uses the lateral template; every other object, such as JOB or DOCU, uses
        /// the section template.
        /// </summary>
        private WCTemplate SelectTemplateForObject(EntityObject newInstance)
        {
            //INSPTYPE Selection here
            if ((_createdType != null && _createdType.Name.ToUpper().StartsWith("NOD"))
                    || newInstance is NODE)
            {
                return _templates.NodeTemplate;
            }
            else if ((newInstance is SECTION && (newInstance as SECTION).OBJ_Type == "LAT")
                    || (newInstance is SECINSP && (newInstance as SECINSP).SECTION?.OBJ_Type == "LAT"))
            {
                return _templates.LateralTemplate;
            }
            return _templates.SectionTemplate;
        }

        private void PerformValueTransfer(EntityObject destObject, EntityObject sourceObject)
        {
            // Copies only when both objects have exactly the same runtime type; a null source also
            // stops here.
            if (destObject.GetType() != sourceObject?.GetType())
                return;
            PerformValueTransfer(_projectData.GetColumnsForValueTransfer(destObject, _templates), destObject, sourceObject);
        }

        /// <summary>
        /// Copies section columns and inspection columns separately, skipping a part whose source
        /// is null.
        /// </summary>
        internal static void PerformValueTransfer(SECTION targetSection, SECINSP targetInsp, SECTION srcSection, SECINSP srcInsp, List<string> propertiesSection, List<string> propertiesInspection)
        {
            if (srcSection != null)
            {
                PerformValueTransfer(propertiesSection, targetSection, srcSection);
            }
            if(srcInsp!=null)
            {
                
                // A lateral target fed from a non-lateral source keeps its own camera reference,
                // since "INS_Camera_REF" is removed from the inspection columns.
                string[] ignoreShpLatCamRef = (srcSection?.OBJ_Type != "LAT" && targetSection?.OBJ_Type == "LAT") //Camera is not transferred from a non-lateral to a lateral
                                            ? new[] { "INS_Camera_REF" }
                                            : null;
                PerformValueTransfer(propertiesInspection, targetInsp, srcInsp, ignoreShpLatCamRef);
            }
        }

        /// <summary>
        /// Copies only non-null source values, so an empty source field never clears a value
        /// already present on the target.
        /// </summary>
        private static void PerformValueTransfer(List<string> propertyNamesToTransfer, EntityObject destObject, EntityObject sourceObject, string[] ignoreProperties = null)
        {
            if(propertyNamesToTransfer?.Count > 0 && destObject != null && sourceObject != null)
            {
                // RemoveAll changes the list passed in, so the caller's column list loses the
                // ignored names as well.
                if(ignoreProperties?.Length > 0) //Remove shapepk and camera from inspection propertyies, because separate lateral and shape record have to be handled
                    propertyNamesToTransfer.RemoveAll(t => ignoreProperties.Contains(t));

                foreach (string valueTransferCol in propertyNamesToTransfer)
                {
                    object valueSource = sourceObject.GetValue(valueTransferCol);
                    if (valueSource != null)
                        destObject.SetValue(valueTransferCol, valueSource);
                }
            }
        }

        /// <summary>
        /// Copies values along the project's source-to-destination column mapping and returns false
        /// when there is nothing to map.
        /// </summary>
        public bool PerformTransferTo(EntityObject destObject, EntityObject sourceObject)
        {
            var transferColumns = _projectData.GetColumnsForTransferTo(sourceObject, destObject, _templates);

            if (transferColumns.Count == 0)
                return false;

            Type destType = destObject.GetType();

            foreach (var item in transferColumns)
            {

                var valueSource = sourceObject.GetValue(item.SourceProperty);

                if (!item.TransferAsString)
                {
                    //For nodes and node inspections only set, if currently not set
                    if (((destType != typeof(NODE) && destType != typeof(NODINSP)) || destObject.GetValue(item.DestinationProperty) == null)
                        && !item.IsReferenceSourceProperty)
                    {
                        destObject.SetValue(item.DestinationProperty, valueSource);
                    }
                }
                else
                {
                    // A NODE destination that is still null receives the raw value; in every other
                    // case the value is written as invariant-culture text, even when a NODE
                    // already has a value.
                    if (destObject.GetType() == typeof(NODE) && destObject.GetValue(item.DestinationProperty) == null)
                    {
                        //Only set, if currently not set
                        destObject.SetValue(item.DestinationProperty, valueSource);
                    }
                    else
                    {
                        destObject.SetValue(item.DestinationProperty, Convert.ToString(valueSource, CultureInfo.InvariantCulture));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Replaces the static provider for every instance; passing null disables value transfer
        /// everywhere.
        /// </summary>
        public static void SetCurrentDataProvider(ICurrentData projectModel)
        {
            _currentDataProvider = projectModel;
        }
    }
}
