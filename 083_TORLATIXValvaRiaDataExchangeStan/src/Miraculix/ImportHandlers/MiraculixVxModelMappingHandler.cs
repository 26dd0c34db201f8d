using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    public class MiraculixVxModelMappingHandler : VxModelMappingHandler
    {
        private MiraculixVxModelMediaMapping m_mediaMapping;

        private MiraculixVxModelHardcodedMappingHelper m_additonalValuesMapper;

        private MiraculixVxModelInclinationMapping m_inclinationMapping;

        private MiraculixMappingDictionaryBuilder m_mappingBuilder;

        private MiraculixVxModelMetaObjectsMapper m_metaMapping;

        private readonly ImportDatabaseProvider m_importDatabaseProvider;

        private MediaImportModel m_mediaModel;
        private string m_importFileName;
        private string m_originalImportFileName;
        private ValvariaModelImport m_valvariaModelImport;

        private DataExchangeImportConfigMiraculix m_config;
        private DataExchangeContext m_context;

        private const string TABLE_NAME_JOB = "JOB";
        private const string TABLE_NAME_SECOBS = "SECOBS";
        private const string TABLE_NAME_SECINSP = "SECINSP";
        private const string TABLE_NAME_SECTION = "SECTION";
        private const string TABLE_NAME_PROJECT = "PROJECT";
        private const string PLR_SUFFIX = "X";


        /// <inheritdoc />
        /// <exception cref="ArgumentNullException"><paramref name="importDatabaseProvider"/> is <see langword="null" />.</exception>
        public MiraculixVxModelMappingHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider) : base(successor)
        {

            if (importDatabaseProvider == null)
            {
                throw new ArgumentNullException(nameof(importDatabaseProvider));
            }

            m_importDatabaseProvider = importDatabaseProvider;

            m_mappingBuilder = new MiraculixMappingDictionaryBuilder();
            m_mediaMapping = new MiraculixVxModelMediaMapping();
            m_inclinationMapping = new MiraculixVxModelInclinationMapping();
            m_metaMapping = new MiraculixVxModelMetaObjectsMapper();
        }

        /// <inheritdoc />
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            MappMiraculixToVxModel(context);
        }

        private void MappMiraculixToVxModel(DataExchangeContext context)
        {
            m_context = context;
            m_config = m_context.GetConfig<DataExchangeImportConfigMiraculix>();
            m_mediaModel = m_context.GetMediaModel<MediaImportModel>();
            m_importFileName = m_config.ImportFileName; // The imported file path (with files e.g. images)
            m_originalImportFileName = m_config.OriginalImportFileName; // The original uploaded file path

            // Without a mapping nothing can be built, so the import stops before any model changes
            // are made.
            if (m_config.Mapping == null)
            {
                throw new MissingMappingException("MiraculixVxModelMappingHandler missing mapping");
            }

            m_additonalValuesMapper = new MiraculixVxModelHardcodedMappingHelper(m_config.Mapping.TemplatePk);
            Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary = m_mappingBuilder.Build(m_config.Mapping);

            ValvariaModelImport vxModel = context.GetValvariaModel<ValvariaModelImport>();
            MiraculixStandardModel standardModel = context.GetStandardModel<MiraculixStandardModel>();
            m_valvariaModelImport = context.GetValvariaModel<ValvariaModelImport>();


            // The project job must be Jobs[0]. Inspections without their own job fall back to
            // index 0, and CreateInspectionJob merges blank jobs into it.
            JOB mainJob = CreateProjectJob(context, 0);
            vxModel.Jobs.Add(mainJob);

            List<string> projectInspectors = m_mappingBuilder.GetTypesForObject(m_config.Mapping, new Guid("5CB09269-319C-4FD9-B225-B8749F0541E2"), new Guid("70FF75D8-926F-4839-9750-1968D9073EB6"));
            m_metaMapping.CreateJobParticipants(mappingDictionary, vxModel, standardModel, mainJob, projectInspectors);


            CreateProject(mappingDictionary, standardModel, vxModel);

            CreateSections(mappingDictionary, standardModel, vxModel);

            RemoveEmptyJobs(vxModel);
        }

        private void RemoveEmptyJobs(ValvariaModelImport vxModel)
        {
            // ToList takes a snapshot first, so Remove does not change the collection being
            // enumerated. This includes the main job if no inspection was assigned to it.
            foreach (JOB job in vxModel.Jobs.Where(job => !vxModel.SectionInspections.Any(ins => ins.INS_Job_FK == job.JOB_PK)).ToList())
            {
                vxModel.Jobs.Remove(job);
            }
        }

        private void CreateProject(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, MiraculixStandardModel standardModel, ValvariaModelImport vxModel)
        {
            PROJECT vxProject = CreateProject(m_context);
            MapEntity(mappingDictionary, standardModel.Project, vxProject, TABLE_NAME_PROJECT, true);

            // Set type(PRJ_Type) to map from Standard(FP3) Miraculix
            vxProject.PRJ_Type = "PUB";

            // mapping medias into the project
            MiraculixObjectData documentObject = standardModel.Project.Children.FirstOrDefault(x => x.Name.Equals("documents"));
            m_mediaMapping.MapProjectDocuments(documentObject, m_mediaModel, AddMediaToImport, m_originalImportFileName);


            vxModel.Projects.Add(vxProject);
        }

        private void CreateSections(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, MiraculixStandardModel standardModel, ValvariaModelImport vxModel)
        {
            DataExchangeImportConfigMiraculix config = m_context.GetConfig<DataExchangeImportConfigMiraculix>();
            foreach (MiraculixObjectData miraculixSection in standardModel.Sections)
            {
                // In CanalFinder databases it can happen that the values PCDStartNode and PCDEndNode are identical for a lot of PCD objects.
                // In case this option is set and this is the case we need to add an additional PCD as inspection to the existing section
                SECTION vxSection = TreatSectionAsMultipleInspections(miraculixSection, vxModel, config);

                if (vxSection == null)
                {
                    // If this miraculix object was not already imported as an inspection create a new section
                    vxSection = CreateEntity<SECTION>(mappingDictionary, miraculixSection, TABLE_NAME_SECTION);
                    vxSection.OBJ_PK = Guid.NewGuid();
                    if (string.IsNullOrEmpty(vxSection.OBJ_Type))
                    {
                        vxSection.OBJ_Type = "SEC";
                    }

                    // Projects[0] exists because CreateProject runs before CreateSections. That
                    // order must be kept, as must the node creation in CreateNode.
                    vxSection.OBJ_Project_FK = vxModel.Projects[0].PRJ_PK;

                    m_additonalValuesMapper.MapSection(miraculixSection, vxSection);

                    // Section must have a plr suffix
                    if (string.IsNullOrWhiteSpace(vxSection.OBJ_PLRSuffix))
                    {
                        vxSection.OBJ_PLRSuffix = PLR_SUFFIX;
                    }

                    vxModel.Sections.Add(vxSection);

                    NODE fromNode = CreateNode(mappingDictionary, vxModel, miraculixSection, "OBJ_FromNode_REF");
                    NODE toNode = CreateNode(mappingDictionary, vxModel, miraculixSection, "OBJ_ToNode_REF");

                    // The node references must be set here, before later sections are processed,
                    // so that the start/end join in TreatSectionAsMultipleInspections can find
                    // this section.
                    vxSection.OBJ_ToNode_REF = toNode.OBJ_PK;
                    vxSection.OBJ_FromNode_REF = fromNode.OBJ_PK;

                }

                CreateInspections(mappingDictionary, vxModel, miraculixSection, vxSection);
            }
        }

        private SECTION TreatSectionAsMultipleInspections(MiraculixObjectData miraculixSection, ValvariaModelImport vxModel, DataExchangeImportConfigMiraculix config)
        {
            if (!config.CreateMultipleInspections || !miraculixSection.Values.ContainsKey("PCDStartNode") ||
                !miraculixSection.Values.ContainsKey("PCDEndNode"))
            {
                return null;
            }

            // These casts assume the values are strings; any other stored type throws
            // InvalidCastException.
            string startNode = (string)miraculixSection.Values["PCDStartNode"];
            string endNode = (string)miraculixSection.Values["PCDEndNode"];

            // This looks for an existing section whose from-node and to-node keys equal
            // PCDStartNode and PCDEndNode. It only sees sections created earlier in this loop, so
            // order matters, and a match means the inspection is attached to that section.
            // Sections whose node references are missing from Nodes never match.
            return vxModel.Sections.Join( // Joining Sections with FROM-Nodes
                    vxModel.Nodes,
                    section => section.OBJ_FromNode_REF,
                    fromNode => fromNode.OBJ_PK,
                    (section, fromNode) => new { section, fromNode }
                )
                .Join( // Joining the previous step with TO-Nodes
                    vxModel.Nodes,
                    a => a.section.OBJ_ToNode_REF,
                    toNode => toNode.OBJ_PK,
                    (a, toNode) => new { a, toNode }
                )
                // This filters all Section a Job with FROM and TO-Node
                .Where(a => (a.a.fromNode.OBJ_Key?.Equals(startNode) ?? false) && (a.toNode.OBJ_Key?.Equals(endNode) ?? false))
                .Select(a => a.a.section)
                .FirstOrDefault();
        }

        private NODE CreateNode(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, ValvariaModelImport vxModel, MiraculixObjectData miraculixSection, string sectionReferenceField)
        {
            NODE vxNode = CreateEntityForCustomField<NODE>(mappingDictionary, miraculixSection, sectionReferenceField);

            // Do not duplicate nodes already created
            NODE duplicate = vxModel.Nodes.FirstOrDefault(x => x.OBJ_Key == vxNode.OBJ_Key);
            if (duplicate != null)
            {
                return duplicate;
            }

            vxNode.OBJ_PK = Guid.NewGuid();
            vxNode.OBJ_Project_FK = vxModel.Projects[0].PRJ_PK;
            vxNode.OBJ_Type = "NOD";

            m_additonalValuesMapper.MapNode(vxNode, sectionReferenceField, miraculixSection);

            vxModel.Nodes.Add(vxNode);
            return vxNode;
        }

        private void CreateInspections(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, ValvariaModelImport vxModel, MiraculixObjectData miraculixSection, SECTION sectionRef)
        {
            foreach (MiraculixObjectData miraculixInspection in miraculixSection.Children)
            {
                SECINSP vxInspection = CreateEntity<SECINSP>(mappingDictionary, miraculixInspection, TABLE_NAME_SECINSP);
                vxInspection.INS_PK = Guid.NewGuid();
                vxInspection.INS_Section_FK = sectionRef.OBJ_PK;
                vxInspection.INS_Type = "TVI";
                vxInspection.INS_Catalog_REF = vxModel.DefaultSecCatalogId;
                vxInspection.INS_Template_REF = vxModel.DefaultSecTemplateId;

                m_additonalValuesMapper.MapInspection(miraculixInspection, vxInspection);

                // This is mapped from the section object with overwrite off. Section values only
                // fill properties still empty after the inspection's own mapping and
                // MapInspection.
                MapEntity(mappingDictionary, miraculixSection, vxInspection, TABLE_NAME_SECINSP, false);

                vxModel.SectionInspections.Add(vxInspection);
                decimal maxInspectedDistance = CreateObservations(mappingDictionary, vxModel, miraculixInspection, vxInspection.INS_PK);

                // Set length from inspection or section
                if (!vxInspection.INS_InspectedLength.HasValue || vxInspection.INS_InspectedLength.Value == decimal.Zero)
                {
                    vxInspection.INS_InspectedLength = maxInspectedDistance;
                }

                // The section length only grows, so it covers the longest of its inspections.
                // Example: with a section length of 30 and inspections reaching 25 and 42, the
                // result is 42.
                if (!sectionRef.OBJ_Length.HasValue || sectionRef.OBJ_Length.Value == decimal.Zero || sectionRef.OBJ_Length.Value < maxInspectedDistance)
                {
                    sectionRef.OBJ_Length = maxInspectedDistance;
                }

                // Each inspection has to have a main job
                JOB inspectionJob = CreateInspectionJob(mappingDictionary, vxModel, miraculixInspection);

                // If all JOB fields were empty and job has not been created, set the inspection to the main job
                vxInspection.INS_Job_FK = inspectionJob?.JOB_PK ?? vxModel.Jobs[0].JOB_PK;

                List<string> projectInspectors = m_mappingBuilder.GetTypesForObject(m_config.Mapping, new Guid("9A02C9D3-D23D-4335-B0C9-745115B73D09"), new Guid("70FF75D8-926F-4839-9750-1968D9073EB6"));
                List<string> operators = m_mappingBuilder.GetTypesForObject(m_config.Mapping, new Guid("9A02C9D3-D23D-4335-B0C9-745115B73D09"), new Guid("F6E5EA71-B73C-4B04-9617-17D625A556E0"));
                List<string> equipment = m_mappingBuilder.GetTypesForObject(m_config.Mapping, new Guid("9A02C9D3-D23D-4335-B0C9-745115B73D09"), new Guid("430298E6-BB22-4954-9FE6-5CA781ED3CD6"));


                m_metaMapping.CreateInspectionParticipants(mappingDictionary, vxModel, miraculixInspection, projectInspectors, inspectionJob);
                m_metaMapping.CreateInspectionOperators(mappingDictionary, vxModel, vxInspection, miraculixInspection, operators);
                m_metaMapping.CreateInspectionEquipment(mappingDictionary, vxModel, vxInspection, miraculixInspection, equipment);
            }
        }

        private void ApplyInspectionJobMappingToMainJob(JOB jobInspection, JOB mainJob)
        {
            if (jobInspection == null || mainJob == null)
            {
                return;
            }

            // Reflection copies every JOB_ property, but only into main-job properties that are
            // null. Values already on the main job are never overwritten.
            foreach (var prop in jobInspection.GetType().GetProperties().Where(t => t.Name.StartsWith("JOB_")).ToList())
            {
                object mainJobProp = prop.GetValue(mainJob,null);
                if (mainJobProp == null)
                {
                    object insParticipantProp = prop.GetValue(jobInspection, null);
                    if (insParticipantProp != null)
                    {
                        prop.SetValue(mainJob, insParticipantProp, null);
                    }
                }
            }
        }

        private JOB CreateInspectionJob(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, ValvariaModelImport vxModel, MiraculixObjectData miraculixInspection)
        {
            JOB job = CreateEntityForCustomField<JOB>(mappingDictionary, miraculixInspection, "INS_Job_FK", TABLE_NAME_JOB);

            // If all JOB fields are empty use the first JOB as default - if none existing, upcoming logic will assign PRJ as default
            if (string.IsNullOrWhiteSpace(job.JOB_Number) && string.IsNullOrWhiteSpace(job.JOB_Key) && vxModel.Jobs.Count > 0)
            {
                ApplyInspectionJobMappingToMainJob(job, vxModel.Jobs[0]);
                return null;
            }

            // Key and Number fill each other, so either one alone identifies the job. The
            // duplicate check below compares keys without regard to case.
            if (string.IsNullOrWhiteSpace(job.JOB_Key))
            {
                job.JOB_Key = job.JOB_Number;
            }

            if (string.IsNullOrWhiteSpace(job.JOB_Number))
            {
                job.JOB_Number = job.JOB_Key;
            }


            // This match returns the existing job, so a repeated key reuses that job and discards
            // the values mapped onto the new one.
            JOB duplicate = vxModel.Jobs.FirstOrDefault(x => x.JOB_Key.EqualsCaseLess(job.JOB_Key));

            // Do not duplicate jobs already created
            if (duplicate != null)
            {
                return duplicate;
            }

            job.JOB_PK = Guid.NewGuid();
            job.JOB_Type = "TVI";

            // Assign catalog/template (from selection in Mapping Designer)
            job.JOB_DefLateralCat_REF = m_valvariaModelImport.DefaultLatCatalogId;
            job.JOB_DefLateralTpl_REF = m_valvariaModelImport.DefaultLatTemplateId;
            job.JOB_DefNodeCat_REF = m_valvariaModelImport.DefaultNodCatalogId;
            job.JOB_DefNodeTpl_REF = m_valvariaModelImport.DefaultNodTemplateId;
            job.JOB_DefSectionCat_REF = m_valvariaModelImport.DefaultSecCatalogId;
            job.JOB_DefSectionTpl_REF = m_valvariaModelImport.DefaultSecTemplateId;

            vxModel.Jobs.Add(job);
            return job;
        }

        /// <summary>
        /// CONT defects need special logic as in Miraculix a CONT-Defect consists of multiple observations for one inspection(represented by one PCD) but in the VX model it is only one.
        /// First part   => Must contain mapped inspection-stream code(CD_CODE1) from Miraculix.
        /// Second part  => Contains a {0-6} like 0 = Leaking, 1 = Seeping or 2 = Damp, depending on CONT (contains no mapped value from Miraculix).
        /// Third part   => Contains Miraculix CD_CODE2 and follows the following convention:
        ///                      blank  => continuous defect start
        ///                      1      => continuous defect end
        ///                      2      => attribute value belonging to this defect stream
        /// This method forces the second part of the defect code to a counter after it has been set at the first observation.
        /// The field OPCODE seems to be not right, e.g. in defect "RFM5" while the operator is "RVM", so the CONT abbreviations always look for "CONT" and are then checked for their positioning.
        /// </summary>
        private void ApplyContDefectCounter(SECOBS observation, List<SECOBS> previousObservations, ref int cdCounter)
        {
            //If this is an defect observation with a three digit code (e.g. CONTM3) and it creates a new observation (CD_CODE2 = "1"),
            //add numbers to it to make it unique. The number is extracted from the previous observation - probably delivering false results,
            //if Miraculix defines multiple CONT defects in one PCD, but without range (start-end).
            //Such cases should occur very rarely and we can improve this in the future if sample data is available.
            if (observation.OBS_CD_Code1?.Length != 1)
            {
                return;
            }

            // Code2 "1" opens a new stream: the single-letter code gets a two-digit counter.
            // Example: the first opened stream becomes "C01", the second "C02", because the
            // counter is incremented after use.
            if (observation.OBS_CD_Code2 == "1")
            {
                observation.OBS_CD_Code1 += (cdCounter++).ToString("00");
            }
            else
            {
                // This takes the latest numbered start with the same OpCode. Several open streams
                // with the same OpCode therefore all resolve to the most recent one. When no start
                // matches, Code1 stays a single character.
                SECOBS previousObs = previousObservations
                    .LastOrDefault(t => t.OBS_CD_Code1?.Length == 3 && t.OBS_CD_Code2 == "1" && t.OBS_OpCode == observation.OBS_OpCode);

                if (previousObs != null)
                {
                    observation.OBS_CD_Code1 += previousObs.OBS_CD_Code1.Substring(1);
                }
            }
        }

        /// <summary>
        /// Maps observations of a miraculix-inspection to observations of the vx-inspection
        /// Inserts media correctly with their inspection reference.
        /// In addition the inclination of each miraculix-inspection will be mapped to the corresponding observation of the vx-inspection
        /// </summary>
        private decimal CreateObservations(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, ValvariaModelImport vxModel, MiraculixObjectData miraculixInspection, Guid inspectionRef)
        {
            Guid observationRef = Guid.Empty;

            // Keep set of unique media uuids for potential orphanes mapping
            HashSet<string> mediasMiraculix = new HashSet<string>();

            decimal maxInspectedDistance = 0.0M;

            List<SECOBS> localObs = new List<SECOBS>();
            // The counter is per inspection, so CONT numbering restarts at 01 for every
            // inspection.
            int cdCounter = 1; // Used only for CONT-Defects

            foreach (MiraculixObjectData miraculixObservation in miraculixInspection.Children)
            {
                SECOBS vxObserverbvation = CreateEntity<SECOBS>(mappingDictionary, miraculixObservation, TABLE_NAME_SECOBS);
                vxObserverbvation.OBS_PK = Guid.NewGuid();


                vxObserverbvation.OBS_Inspection_FK = inspectionRef;

                m_additonalValuesMapper.MapObservation(miraculixObservation, vxObserverbvation);

                // Need to apply rule CD_CODE1 and CD_CODE2 mapping for CONT-Defects
                ApplyContDefectCounter(vxObserverbvation, localObs, ref cdCounter);

                vxModel.SectionObservations.Add(vxObserverbvation);

                localObs.Add(vxObserverbvation);

                // The first observation's key is recorded, and the inspection-level inclination is
                // attached to it. An inspection without observations gets no inclination.
                if (observationRef == Guid.Empty)
                {
                    observationRef = vxObserverbvation.OBS_PK;
                }

                if (vxObserverbvation.OBS_Distance != null)
                {
                    if (vxObserverbvation.OBS_Distance.Value > maxInspectedDistance)
                    {
                        maxInspectedDistance = vxObserverbvation.OBS_Distance.Value;
                    }
                }

                // Loop through medias of observation and medias with a different GUID
                m_mediaMapping.MapMedia(miraculixObservation, vxObserverbvation, vxModel, m_context, mediasMiraculix, AddMediaToImport, m_originalImportFileName);
            }

            if (observationRef != Guid.Empty)
            {
                m_inclinationMapping.MapInclination(miraculixInspection, vxModel, observationRef);
            }

            return maxInspectedDistance;
        }

        private static List<PropertyInfo> GetMappedProperties<TEntity>(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, string tableName)
            where TEntity : new() =>
            typeof(TEntity).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(t => mappingDictionary.ContainsKey(tableName + "." + t.Name)).ToList();

        private TEntity CreateEntity<TEntity>(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, MiraculixObjectData miraculixObject, string tableName)
            where TEntity : new()
        {
            TEntity entity = new TEntity();

            foreach (PropertyInfo property in GetMappedProperties<TEntity>(mappingDictionary, tableName))
            {
                string propertyName = property.Name;
                string value = MiraculixVxModelMappingHandlerValueSetter.GetValueInProperFormat(mappingDictionary[tableName + "." + propertyName](miraculixObject), property.PropertyType);

                entity.SetValueToObject(propertyName, value);
            }

            return entity;
        }

        private void MapEntity<TEntity>(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, MiraculixObjectData project, TEntity entityToMap, string tableName, bool overwriteExistingValue)
            where TEntity : new()
        {
            foreach (PropertyInfo property in GetMappedProperties<TEntity>(mappingDictionary, tableName))
            {
                string propertyName = property.Name;
                string value = MiraculixVxModelMappingHandlerValueSetter.GetValueInProperFormat(mappingDictionary[tableName + "." + propertyName](project), property.PropertyType);

                var existingValue = property.GetValue(entityToMap);

                // With overwrite off, a value is written only when the current value is null or
                // whitespace. A numeric 0 or a Guid.Empty counts as set and is kept.
                if (overwriteExistingValue || existingValue == null || string.IsNullOrWhiteSpace(existingValue.ToString()))
                {
                    entityToMap.SetValueToObject(propertyName, value);
                }
            }
        }

        private TEntity CreateEntityForCustomField<TEntity>(Dictionary<string, Func<MiraculixObjectData, string>> mappingDictionary, MiraculixObjectData miraculixObject, string referenceColumn,
            string referenceTable = null)
            where TEntity : new()
        {
            TEntity entity = new TEntity();

            PropertyInfo[] properties = entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (PropertyInfo property in properties)
            {
                // Keys take the form "[table.]column.Property", for example
                // "JOB.INS_Job_FK.JOB_Key" or "OBJ_FromNode_REF.OBJ_Key" when no table is given.
                string mappingReference = referenceColumn + "." + property.Name;

                if (!string.IsNullOrWhiteSpace(referenceTable))
                {
                    mappingReference = referenceTable + "." + mappingReference;
                }


                if (mappingDictionary.TryGetValue(mappingReference, out Func<MiraculixObjectData, string> propertySelector))
                {
                    string value = MiraculixVxModelMappingHandlerValueSetter.GetValueInProperFormat(propertySelector(miraculixObject), property.PropertyType);
                    entity.SetValueToObject(property.Name, value);
                }
            }


            return entity;
        }
    }
}
