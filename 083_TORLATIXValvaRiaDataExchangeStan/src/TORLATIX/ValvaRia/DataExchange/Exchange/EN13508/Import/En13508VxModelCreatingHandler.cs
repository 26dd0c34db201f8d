/*
 * Turns a parsed EN 13508 standard model into Valvaria import entities: one job and one project,
 * then nodes or sections, their inspections and observations, photo and video media, and
 * operators. All of these are added to the import model held by the context. HandleRequestInternal
 * validates the standard and caches the context, config and standard model in fields that the
 * other methods read, so it must run before any of them. Headers with a key starting with C are
 * mapped as nodes first, then headers with any other key as sections, so section end points can
 * reuse those nodes by key through CreateNodeRef. Sections, nodes and operators are looked up by
 * key in the model before new ones are created.
 */
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Models;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using DataValidator;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Import
{
    /// <summary>
    /// Import step for EN 13508 files in the data-exchange handler chain; per-request state lives
    /// in instance fields that HandleRequestInternal sets.
    /// </summary>
    public class En13508VxModelCreatingHandler : VxModelMappingHandler
    {
        #region Constants

        /// <summary>
        /// Scope under which this class's translated messages are looked up; the text is used as
        /// given.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Import.Ee13508VxModelCreatingHandler";

        /// <summary>
        /// Valvaria direction codes: header value A maps to with-the-flow (1), and B maps to
        /// against-the-flow (0).
        /// </summary>
        private const int ValvariaInspectionDirectionAgainstTheFlow = 0;
        private const int ValvariaInspectionDirectionWithTheFlow = 1;

        /// <summary>
        /// Observation key for the distance; GetDistance reads it, and it is stored as distance for
        /// sections and as depth for nodes.
        /// </summary>
        private const string ObservationDistanceTag = "I";

        #endregion

        #region Private variables

        /// <summary>
        /// Set at the start of each request and used for warnings.
        /// </summary>
        private DataExchangeContext m_context;
        /// <summary>
        /// Decides whether and how media files are imported, and supplies ImportFileName, whose
        /// directory becomes the media path.
        /// </summary>
        private DataExchangeImportConfig m_config;

        /// <summary>
        /// Supplies TextSeroundCharacter, which is trimmed from photo and video file names.
        /// </summary>
        private En13508StandardModel m_standardModel;

        #endregion
        /// <summary>
        /// The successor is handed to the base handler; the fields are filled later, per request.
        /// </summary>
        public En13508VxModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        /// <summary>
        /// Ensure.Required throws when the context has no EN 13508 standard model, and this happens
        /// before any job or project is created.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "EN13508_STANDARD" });

            m_context = context;
            m_config = m_context.GetConfig<DataExchangeImportConfig>();

            m_standardModel = context.GetStandardModel<En13508StandardModel>();
            Ensure.Required(m_standardModel, Translation.Txt(CLASS_NAME, "StandardModelIsNull", "There is no data to proceed"));

            var valvariaModel = context.GetValvariaModel<ValvariaModelImport>();

            // Job and project come first because every node, section and inspection below needs
            // their primary keys.
            var job = CreateProjectJob(context);
            var project = CreateProject(context);

            // Adds the job and the project to the model once per import, before any header is
            // mapped.
            AddJobAndProjectToVxModel(m_standardModel, job, valvariaModel, project);

            // Both queries are lazy and run inside the loops. They are not exclusive: a header
            // holding both C and non-C keys is mapped as a node and as a section. Nodes run first
            // so that CreateNodeRef finds them by key.
            var nodes = m_standardModel.Inspections.Where(t => t.Any(x => x.Key.StartsWith("C")));
            var sections = m_standardModel.Inspections.Where(t => t.Any(x => !x.Key.StartsWith("C")));

            foreach (var node in nodes)
            {
                var nodePk = MapNode(node, valvariaModel, project.PRJ_PK);
                var inspectionPk = MapNodeInspection(node, valvariaModel, nodePk, job.JOB_PK);

                // Observations are added in file order, so the first one added for an inspection
                // is the one that receives the video.
                foreach (var observation in node.ObservationData)
                {
                    MapNodeObservation(observation, valvariaModel, inspectionPk);
                }

                // CBS holds the node video file name; it is attached only after all observations
                // exist.
                AddNodeVideoFileToFirstObservation(valvariaModel, inspectionPk, node.GetValue<string>("CBS"));
            }

            foreach (var section in sections)
            {
                var sectionPk = MapSection(section, valvariaModel, project.PRJ_PK);
                var inspectionPk = MapInspection(section, valvariaModel, sectionPk, job.JOB_PK);

                foreach (var observation in section.ObservationData)
                {
                    MapObservation(observation, valvariaModel, inspectionPk);
                }

                // ABS holds the section video file name, attached to the first observation of this
                // inspection.
                AddVideoFileToFirstObservation(valvariaModel, inspectionPk, section.GetValue<string>("ABS"));
            }
        }

        /// <summary>
        /// Attaches the section video as CLI media of the first section observation of the
        /// inspection. With no observations, no media is added and only a warning is logged. With
        /// ExtraCodeFile the path is the import file's directory, e.g. C:\data\job.txt gives
        /// C:\data.
        /// </summary>
        private void AddVideoFileToFirstObservation(ValvariaModelImport model, Guid inspectionPk, string videoFileName)
        {
            if (string.IsNullOrEmpty(videoFileName) || m_config.ImportingMediaFilesType == ImportingMediaFilesType.None)
                return;

            var observation = model.SectionObservations.FirstOrDefault(f => f.OBS_Inspection_FK == inspectionPk);
            if (observation != null)
            {
                // The surrounding text character is trimmed from both ends of the name, so a
                // quoted file name loses its quotes.
                var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), observation.OBS_PK, "CLI", videoFileName.Trim(m_standardModel.TextSeroundCharacter));

                if (m_config.ImportingMediaFilesType == ImportingMediaFilesType.ExtraCodeFile)
                    media.OMM_FilePath = Path.GetDirectoryName(m_config.ImportFileName);

                model.SectionMedias.Add(media);
            }
            else
            {
                m_context.LogWarning(Translation.Txt(CLASS_NAME, "Unable_add_video", "There is no posibility add video to any observation"));
            }
        }

        /// <summary>
        /// Node counterpart of AddVideoFileToFirstObservation: it searches NodeObservations and
        /// adds to NodeObservationMedias.
        /// </summary>
        private void AddNodeVideoFileToFirstObservation(ValvariaModelImport model, Guid inspectionPk, string videoFileName)
        {
            if (string.IsNullOrEmpty(videoFileName) || m_config.ImportingMediaFilesType == ImportingMediaFilesType.None)
                return;

            var observation = model.NodeObservations.FirstOrDefault(f => f.OBS_Inspection_FK == inspectionPk);
            if (observation != null)
            {
                var media = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), observation.OBS_PK, "CLI", videoFileName.Trim(m_standardModel.TextSeroundCharacter));

                if (m_config.ImportingMediaFilesType == ImportingMediaFilesType.ExtraCodeFile)
                    media.OMM_FilePath = Path.GetDirectoryName(m_config.ImportFileName);

                model.NodeObservationMedias.Add(media);
            }
            else
            {
                m_context.LogWarning(Translation.Txt(CLASS_NAME, "Unable_add_video_Node", "There is no posibility add video to any observation"));
            }
        }

        /// <summary>
        /// Builds one section observation from its dictionary of letter keys and adds it to
        /// SectionObservations, together with an optional photo media.
        /// </summary>
        private void MapObservation(Dictionary<string, string> observationModel, ValvariaModelImport model, Guid inspectionPk)
        {
            var observation = SECOBS.CreateSECOBS(Guid.NewGuid(), inspectionPk);

            observation.OBS_Distance = GetDistance(observationModel);
            // J is the continuous-defect marker, reformatted so that, for example, A1 becomes S01.
            observation.OBS_CD_Code1 = ConvertContinuesDefectsToCorrectFormat(observationModel.GetValueAsSpecificType<string>("J"));
            // The operation code joins A, B and C in that order, e.g. X, Y and Z give XYZ.
            observation.OBS_OpCode = $"{observationModel.GetValueAsSpecificType<string>("A")}{observationModel.GetValueAsSpecificType<string>("B")}{observationModel.GetValueAsSpecificType<string>("C")}";
            observation.OBS_Q1_Value = observationModel.GetValueAsSpecificType<string>("D");
            observation.OBS_Q2_Value = observationModel.GetValueAsSpecificType<string>("E");
            observation.OBS_Memo = observationModel.GetValueAsSpecificType<string>("F");
            observation.OBS_ClockPos1 = observationModel.GetValueAsSpecificType<int?>("G");
            observation.OBS_ClockPos2 = observationModel.GetValueAsSpecificType<int?>("H");
            observation.OBS_TimeCtr = observationModel.GetValueAsSpecificType<string>("N");

            // M names the photo. It becomes PI1 media only when media import is not None.
            var foto = observationModel.GetValueAsSpecificType<string>("M");

            if (!string.IsNullOrEmpty(foto) && m_config.ImportingMediaFilesType != ImportingMediaFilesType.None)
            {
                MapPhotoFile(observation.OBS_PK, foto, model);
            }

            model.SectionObservations.Add(observation);
        }

        /// <summary>
        /// Same mapping as MapObservation, but for node observations: the distance value is stored
        /// as depth and the photo goes through MapNodePhotoFile.
        /// </summary>
        private void MapNodeObservation(Dictionary<string, string> observationModel, ValvariaModelImport model, Guid inspectionPk)
        {
            var observation = NODOBS.CreateNODOBS(Guid.NewGuid(), inspectionPk);

            observation.OBS_Depth = GetDistance(observationModel);
            observation.OBS_CD_Code1 = ConvertContinuesDefectsToCorrectFormat(observationModel.GetValueAsSpecificType<string>("J"));
            observation.OBS_OpCode = $"{observationModel.GetValueAsSpecificType<string>("A")}{observationModel.GetValueAsSpecificType<string>("B")}{observationModel.GetValueAsSpecificType<string>("C")}";
            observation.OBS_Q1_Value = observationModel.GetValueAsSpecificType<string>("D");
            observation.OBS_Q2_Value = observationModel.GetValueAsSpecificType<string>("E");
            observation.OBS_Memo = observationModel.GetValueAsSpecificType<string>("F");
            observation.OBS_ClockPos1 = observationModel.GetValueAsSpecificType<int?>("G");
            observation.OBS_ClockPos2 = observationModel.GetValueAsSpecificType<int?>("H");
            observation.OBS_TimeCtr = observationModel.GetValueAsSpecificType<string>("N");

            var foto = observationModel.GetValueAsSpecificType<string>("M");

            if (!string.IsNullOrEmpty(foto) && m_config.ImportingMediaFilesType != ImportingMediaFilesType.None)
            {
                MapNodePhotoFile(observation.OBS_PK, foto, model);
            }

            model.NodeObservations.Add(observation);
        }

        /// <summary>
        /// Returns null for a missing or empty distance. Any other value must be a number such as
        /// 12.5, or Convert.ToDecimal throws a FormatException.
        /// </summary>
        private static decimal? GetDistance(Dictionary<string, string> observationModel)
        {
            // Distances are written with a point, so they are read with the invariant culture.
            var distance = observationModel.GetValueAsSpecificType<string>(ObservationDistanceTag);
            return string.IsNullOrEmpty(distance) ? (decimal?)null : Convert.ToDecimal(distance, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Turns a continuous-defect marker into a prefix plus a number: a leading A gives S and
        /// any other leading character gives F, so A1 becomes S01 and B12 becomes F12. Empty input
        /// gives an empty string.
        /// </summary>
        private static string ConvertContinuesDefectsToCorrectFormat(string input)
        {
            if (string.IsNullOrEmpty(input))
                return string.Empty;

            var prefix = input.Substring(0, 1).Equals("A") ? "S" : "F";

            // D2 pads to at least two digits and never cuts, so B123 gives F123.
            return $"{prefix}{input.Substring(1).ToInteger():D2}";
        }
        private void MapPhotoFile(Guid obsPk, string fileName, ValvariaModelImport model)
        {
            // Photos of section observations are stored in SectionMedias with type
            // "PI1".
            var secObsMedia = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), obsPk, "PI1", fileName.Trim(m_standardModel.TextSeroundCharacter));

            if (m_config.ImportingMediaFilesType == ImportingMediaFilesType.ExtraCodeFile)
                secObsMedia.OMM_FilePath = Path.GetDirectoryName(m_config.ImportFileName);

            model.SectionMedias.Add(secObsMedia);
        }

        /// <summary>
        /// Node counterpart of MapPhotoFile: same PI1 type and path rule, added to
        /// NodeObservationMedias.
        /// </summary>
        private void MapNodePhotoFile(Guid obsPk, string fileName, ValvariaModelImport model)
        {
            var nodObsMedia = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), obsPk, "PI1", fileName.Trim(m_standardModel.TextSeroundCharacter));

            if (m_config.ImportingMediaFilesType == ImportingMediaFilesType.ExtraCodeFile)
                nodObsMedia.OMM_FilePath = Path.GetDirectoryName(m_config.ImportFileName);

            model.NodeObservationMedias.Add(nodObsMedia);
        }

        /// <summary>
        /// Creates a TVI section inspection linked to the section and job, fills it from the
        /// header's A codes and adds it to SectionInspections. Dates and times that fail to parse
        /// are left unset; distances that fail to parse throw.
        /// </summary>
        private Guid MapInspection(HeaderData import, ValvariaModelImport model, Guid sectionPk, Guid jobPk)
        {
            var inspection = SECINSP.CreateSECINSP(Guid.NewGuid(), sectionPk, "TVI");
            inspection.INS_Job_FK = jobPk;

            var inspectionDirection = import.GetValue<string>("AAK");
            if (!string.IsNullOrEmpty(inspectionDirection))
            {
                // Comparison ignores case. Any value other than A or B leaves the direction at its
                // default.
                if (inspectionDirection.ToUpperInvariant() == "A" || inspectionDirection.ToUpperInvariant() == "B")
                {
                    inspection.INS_InspectionDir = inspectionDirection.ToUpperInvariant() == "A" ? ValvariaInspectionDirectionWithTheFlow : ValvariaInspectionDirectionAgainstTheFlow;
                }
            }

            var startManhole = import.GetValue<decimal?>("AAI");
            if (startManhole != null)
            {
                // AAV is taken as start manhole only when AAI, truncated to an integer, is a clock
                // position from 1 to 12. For example, 3.7 counts as 3, while 0 or 13 skips AAV.
                if (Enumerable.Range(1, 12).Contains((int)startManhole))
                {
                    inspection.INS_StartManhole = import.GetValue<string>("AAV");
                }
            }

            inspection.INS_Standard = import.GetValue<string>("ABA");
            inspection.INS_OrigStandard = import.GetValue<string>("ABB");
            inspection.INS_AxialRef = import.GetValue<string>("ABC");
            inspection.INS_Method = import.GetValue<string>("ABE");

            var inspectionDate = import.GetValue<string>("ABF");
            // Only the exact yyyy-MM-dd form is accepted, allowing surrounding white space; a date
            // without zero-padded month or day fails and leaves the start date unset.
            if (DateTime.TryParseExact(inspectionDate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var date))
            {
                inspection.INS_StartDate = date;
            }

            var inspectionTime = import.GetValue<string>("ABG");
            // The time is parsed on its own as HH:mm, so only the time of day in the resulting
            // DateTime comes from the file.
            if (DateTime.TryParseExact(inspectionTime, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var time))
            {
                inspection.INS_StartTime = time;
            }

            // The operator is found or created by name, so inspections with the same operator name
            // share one OPERATOR.
            inspection.INS_Operator_REF = MapOperator(import.GetValue<string>("ABH"), model);
            inspection.INS_ContractNumber = import.GetValue<string>("ABJ");
            inspection.INS_VideoType = import.GetValue<string>("ABK");
            inspection.INS_PhotoMedia = import.GetValue<string>("ABL");
            inspection.INS_VideoRef = import.GetValue<string>("ABO");
            inspection.INS_Purpose = import.GetValue<string>("ABP");
            inspection.INS_State = import.GetValue<string>("ABT");

            // ACM sets the cleaned flag; see CheckDrainOrSewerWasCleaned.
            CheckDrainOrSewerWasCleaned(import, inspection);

            inspection.INS_Weather = import.GetValue<string>("ADA");
            inspection.INS_Temperature = import.GetValue<string>("ADB");
            inspection.INS_Drainage = import.GetValue<string>("ADC");
            inspection.INS_Memo = import.GetValue<string>("ADE");

            // Catalog and template come from the model defaults, not from the file.
            inspection.INS_Catalog_REF = model.DefaultSecCatalogId;
            inspection.INS_Template_REF = model.DefaultSecTemplateId;

            // The inspected length is the largest observation distance. For example, distances 0,
            // 12.5 and 48.2 give 48.2. GetDistance reads with the invariant culture, so a
            // non-numeric value throws a FormatException and aborts the import.
            var inspectionMaximumLenght = import.ObservationData.Select(GetDistance).Where(d => d.HasValue).Select(d => d.Value).ToArray();

            // With no numeric distance at all, the inspected length stays unset.
            if (inspectionMaximumLenght.Length != 0)
            {
                inspection.INS_InspectedLength = inspectionMaximumLenght.Max(f => f);
            }

            model.SectionInspections.Add(inspection);

            return inspection.INS_PK;

        }

        /// <summary>
        /// Node counterpart of MapInspection using C codes. It has no start-manhole rule, but it
        /// reads radial and photo references, uses the node catalog and template defaults, and adds
        /// to NodeInspections.
        /// </summary>
        private Guid MapNodeInspection(HeaderData import, ValvariaModelImport model, Guid nodePk, Guid jobPk)
        {
            var inspection = NODINSP.CreateNODINSP(Guid.NewGuid(), nodePk, "TVI");
            inspection.INS_Job_FK = jobPk;

            var inspectionDirection = import.GetValue<string>("CAK");
            if (!string.IsNullOrEmpty(inspectionDirection))
            {
                if (inspectionDirection.ToUpperInvariant() == "A" || inspectionDirection.ToUpperInvariant() == "B")
                {
                    inspection.INS_InspectionDir = inspectionDirection.ToUpperInvariant() == "A" ? ValvariaInspectionDirectionWithTheFlow : ValvariaInspectionDirectionAgainstTheFlow;
                }
            }

            inspection.INS_Standard = import.GetValue<string>("CBA");
            inspection.INS_AxialRef = import.GetValue<string>("CBC");
            inspection.INS_RadialRef = import.GetValue<string>("CBD");
            inspection.INS_Method = import.GetValue<string>("CBE");

            var inspectionDate = import.GetValue<string>("CBF");
            if (DateTime.TryParseExact(inspectionDate, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var date))
            {
                inspection.INS_StartDate = date;
            }

            var inspectionTime = import.GetValue<string>("CBG");
            if (DateTime.TryParseExact(inspectionTime, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var time))
            {
                inspection.INS_StartTime = time;
            }

            inspection.INS_Operator_REF = MapOperator(import.GetValue<string>("CBH"), model);
            inspection.INS_PhotoMedia = import.GetValue<string>("CBK");
            inspection.INS_PhotoRef = import.GetValue<string>("CBN");
            inspection.INS_Purpose = import.GetValue<string>("CBP");

            CheckDrainOrSewerWasCleaned(import, inspection);

            inspection.INS_Weather = import.GetValue<string>("CDA");
            inspection.INS_Temperature = import.GetValue<string>("CDB");
            inspection.INS_Drainage = import.GetValue<string>("CDC");
            inspection.INS_Memo = import.GetValue<string>("CDE");

            inspection.INS_Catalog_REF = model.DefaultNodCatalogId;
            inspection.INS_Template_REF = model.DefaultNodTemplateId;

            // Largest depth among the observations, found the same way as the section length.
            var inspectionMaximumLenght = import.ObservationData.Select(GetDistance).Where(d => d.HasValue).Select(d => d.Value).ToArray();

            if (inspectionMaximumLenght.Length != 0)
            {
                inspection.INS_InspectedLength = inspectionMaximumLenght.Max(f => f);
            }

            model.NodeInspections.Add(inspection);

            return inspection.INS_PK;

        }

        /// <summary>
        /// A gives 1 (cleaned) and any other non-empty value gives 0; an empty value leaves the
        /// field untouched. The NODINSP overload below does the same with CCM.
        /// </summary>
        private static void CheckDrainOrSewerWasCleaned(HeaderData import, SECINSP inspection)
        {
            var cleaning = import.GetValue<string>("ACM");

            if (!string.IsNullOrEmpty(cleaning))
            {
                inspection.INS_Cleaned = cleaning.ToUpperInvariant() == "A" ? 1 : 0;
            }
        }

        private static void CheckDrainOrSewerWasCleaned(HeaderData import, NODINSP inspection)
        {
            var cleaning = import.GetValue<string>("CCM");

            if (!string.IsNullOrEmpty(cleaning))
            {
                inspection.INS_Cleaned = cleaning.ToUpperInvariant() == "A" ? 1 : 0;
            }
        }

        /// <summary>
        /// Finds or creates the section for a header. The key is AAA, or AAP when AAA is empty. If
        /// a section with that key exists, its PK is returned and this header's section attributes
        /// are ignored; an empty key always creates a new section.
        /// </summary>
        private Guid MapSection(HeaderData inspection, ValvariaModelImport model, Guid projectPk)
        {
            var sectionKey = string.Empty;

            if (!string.IsNullOrEmpty(inspection.GetValue<string>("AAA")))
            {
                sectionKey = inspection.GetValue<string>("AAA");
            }
            else if (!string.IsNullOrEmpty(inspection.GetValue<string>("AAP")))
            {
                sectionKey = inspection.GetValue<string>("AAP");
            }

            if (!string.IsNullOrEmpty(sectionKey))
            {
                var section = model.Sections.FirstOrDefault(f => f.OBJ_Key == sectionKey);

                if (section != null)
                    return section.OBJ_PK;
            }

            var section1 = SECTION.CreateSECTION(Guid.NewGuid(), projectPk, "SEC");
            section1.OBJ_Length = inspection.GetValue<decimal?>("ABQ");
            // End nodes are found or created by key: AAD and AAF are the keys, ACH and ACI the
            // depths, AAE and AAG the coordinate text.
            section1.OBJ_FromNode_REF = CreateNodeRef(model, projectPk, inspection.GetValue<string>("AAD"), inspection.GetValue<decimal?>("ACH"), inspection.GetValue<string>("AAE"));
            section1.OBJ_ToNode_REF = CreateNodeRef(model, projectPk, inspection.GetValue<string>("AAF"), inspection.GetValue<decimal?>("ACI"), inspection.GetValue<string>("AAG"));
            section1.OBJ_Situation = inspection.GetValue<string>("AAL");
            section1.OBJ_Street = inspection.GetValue<string>("AAJ");
            section1.OBJ_City = inspection.GetValue<string>("AAN");
            section1.OBJ_District = inspection.GetValue<string>("AAO");

            var manhole = inspection.GetValue<decimal?>("AAI");
            // A clock position from 1 to 12 marks the section as a lateral. The raw AAI value is
            // still stored as the clock position, even outside that range.
            if (manhole != null && Enumerable.Range(1, 12).Contains((int)manhole))
            {
                section1.OBJ_Type = "LAT";
            }

            section1.OBJ_ClockPos = manhole;
            // Empty when neither AAA nor AAP is set.
            section1.OBJ_Key = sectionKey;
            section1.OBJ_Ownership = inspection.GetValue<string>("AAQ");
            section1.OBJ_Shape = inspection.GetValue<string>("ACA");
            section1.OBJ_Size1 = inspection.GetValue<decimal?>("ACB");
            section1.OBJ_Size2 = inspection.GetValue<decimal?>("ACC");
            section1.OBJ_Material = inspection.GetValue<string>("ACD");
            section1.OBJ_LiningType = inspection.GetValue<string>("ACE");
            section1.OBJ_LiningMaterial = inspection.GetValue<string>("ACF");
            section1.OBJ_PipeLength = inspection.GetValue<decimal?>("ACG");
            section1.OBJ_SectionType = inspection.GetValue<string>("ACJ");
            section1.OBJ_Usage = inspection.GetValue<string>("ACK");
            section1.OBJ_Importance = inspection.GetValue<string>("ACL");
            section1.OBJ_ConstructionDate = ChooseCorrectYear(inspection.GetValue<string>("ACN"));

            model.Sections.Add(section1);

            return section1.OBJ_PK;
        }

        /// <summary>
        /// Finds or creates a node for a C header, mirroring MapSection with keys CAA, then CAP. A
        /// new node always gets three parts, ACC, CHA and COV, even when all their values are
        /// empty.
        /// </summary>
        private Guid MapNode(HeaderData inspection, ValvariaModelImport model, Guid projectPk)
        {
            var key = string.Empty;

            if (!string.IsNullOrEmpty(inspection.GetValue<string>("CAA")))
            {
                key = inspection.GetValue<string>("CAA");
            }
            else if (!string.IsNullOrEmpty(inspection.GetValue<string>("CAP")))
            {
                key = inspection.GetValue<string>("CAP");
            }

            if (!string.IsNullOrEmpty(key))
            {
                var node = model.Nodes.FirstOrDefault(f => f.OBJ_Key == key);

                if (node != null)
                    return node.OBJ_PK;
            }

            var node1 = NODE.CreateNODE(Guid.NewGuid(), projectPk, "NOD");
            node1.OBJ_Key = key;
            node1.OBJ_Situation = inspection.GetValue<string>("CAL");
            node1.OBJ_Street = inspection.GetValue<string>("CAJ");
            node1.OBJ_ClientKey = inspection.GetValue<string>("CAM");
            node1.OBJ_City = inspection.GetValue<string>("CAN");
            node1.OBJ_District = inspection.GetValue<string>("CAO");
            node1.OBJ_Ownership = inspection.GetValue<string>("CAQ");
            node1.OBJ_Shape = inspection.GetValue<string>("TALVAVAN");
            node1.OBJ_Material = inspection.GetValue<string>("CCD");
            node1.OBJ_Usage = inspection.GetValue<string>("CCK");
            node1.OBJ_NodeType = inspection.GetValue<string>("CAR");

            // CAS is read as the cover Z with NumberStyles.Any and the invariant culture; the
            // lambda keeps the current X and Y. An unparsable value leaves the point unchanged.
            if (decimal.TryParse(inspection.GetValue<string>("CAS"), NumberStyles.Any, CultureInfo.InvariantCulture, out var coordZ))
            {
                node1.UpdateCoverPoint(point => new Point3D{ X = point.X, Y = point.Y, Z=(double) coordZ });
            }

            node1.OBJ_ConstructionDate = ChooseCorrectYear(inspection.GetValue<string>("CCN"));
            // ACC takes the sizes, system and material from CCB, CCC, CCS and CCT; CHA and COV
            // follow below.
            var node1Part11 = NODPART.CreateNODPART(Guid.NewGuid(), node1.OBJ_PK, "ACC");
            node1Part11.NOP_Size1 = inspection.GetValue<decimal?>("CCB");
            node1Part11.NOP_Size2 = inspection.GetValue<decimal?>("CCC");
            node1Part11.NOP_System = inspection.GetValue<string>("CCS");
            node1Part11.NOP_Material = inspection.GetValue<string>("CCT");
            var node1Part12 = NODPART.CreateNODPART(Guid.NewGuid(), node1.OBJ_PK, "CHA");
            node1Part12.NOP_Size1 = inspection.GetValue<decimal?>("CCG");
            var node1Part13 = NODPART.CreateNODPART(Guid.NewGuid(), node1.OBJ_PK, "COV");
            node1Part13.NOP_Size1 = inspection.GetValue<decimal?>("CCQ");
            node1Part13.NOP_Size2 = inspection.GetValue<decimal?>("CCR");
            node1Part13.NOP_Shape = inspection.GetValue<string>("CCO");
            node1Part13.NOP_Material = inspection.GetValue<string>("CCP");

            // Parts reference the node through its PK and are added to the model together with it.
            model.NodeParts.Add(node1Part11);
            model.NodeParts.Add(node1Part12);
            model.NodeParts.Add(node1Part13);
            model.Nodes.Add(node1);

            return node1.OBJ_PK;
        }

        /// <summary>
        /// Takes the last dash-separated part as a four-digit year and returns the first of January
        /// of that year. For example, 1985 and 1970-1985 both give 1985, while a full yyyy-MM-dd
        /// value ends in a day and gives null.
        /// </summary>
        private DateTime? ChooseCorrectYear(string construction)
        {
            if (string.IsNullOrEmpty(construction))
            {
                return null;
            }

            string[] values = construction.Split('-');

            if (DateTime.TryParseExact(values[values.Length - 1], "yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var date))
            {
                return date;
            }

            return null;
        }

        /// <summary>
        /// Finds an operator by exact key, or creates one with type UKN that uses the name as both
        /// key and first name line. An empty name gives null.
        /// </summary>
        private Guid? MapOperator(string name, ValvariaModelImport model)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            var operator1 = model.Operators.FirstOrDefault(f => f.OP_Key == name);

            if (operator1 != null)
                return operator1.OP_PK;

            var newOperator = new OPERATOR()
            {
                OP_PK = Guid.NewGuid(),
                OP_Key = name,
                OP_Type = "UKN",
                OP_Name1 = name
            };

            model.Operators.Add(newOperator);

            return newOperator.OP_PK;
        }

        /// <summary>
        /// Returns the PK of the node with the given key, creating a bare NOD node if none exists.
        /// Sections that share an end key share one node, including nodes mapped earlier from C
        /// headers.
        /// </summary>
        private Guid CreateNodeRef(ValvariaModelImport model, Guid projectPk, string key, decimal? depthToInvert, string coordinates)
        {
            var node = model.Nodes.FirstOrDefault(f => f.OBJ_Key == key);
            if (node == null)
            {
                node = new NODE() { OBJ_PK = Guid.NewGuid(), OBJ_Key = key, OBJ_Project_FK = projectPk, OBJ_DepthToInvert = depthToInvert, OBJ_Type = "NOD" };
                model.Nodes.Add(node);
            }

            // A non-zero depth always overwrites, so the last section that gives a depth for this
            // node wins; null or 0 never clears a stored depth.
            if (depthToInvert.HasValue && depthToInvert != 0)
            {
                node.OBJ_DepthToInvert = depthToInvert;
            }

            // Coordinates are applied only once: a node that already has X or Y keeps its point.
            if (!string.IsNullOrWhiteSpace(coordinates) && !node.V_OBJ_Shape_WKT_X.HasValue && !node.V_OBJ_Shape_WKT_Y.HasValue)
            {
                // Text like X:100.5 Y:200.25 Z:3 splits into X, 100.5, Y, 200.25, Z, 3, which are
                // then read as tag-value pairs.
                var cod = coordinates.Split(new[] { ':', ' ' }).Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => t.Trim()).ToArray();
                var point = new Point3D();

                // Pairs with an unparsable value or an unknown tag are skipped, and a lone
                // trailing token is ignored. Axes not given keep their Point3D defaults.
                for (var i = 0; i + 1 < cod.Length; i += 2)
                {
                    if (!double.TryParse(cod[i + 1], NumberStyles.Any, CultureInfo.InvariantCulture, out var val))
                        continue;

                    if (cod[i] == "X")
                        point.X = val;
                    else if (cod[i] == "Y")
                        point.Y = val;
                    else if (cod[i] == "Z")
                        point.Z = val;
                }

                node.UpdateCoverPoint(point);
            }

            return node.OBJ_PK;
        }

        /// <summary>
        /// The job key comes from the first header that has an ABI entry, whatever its value;
        /// without one, the job keeps the key from CreateProjectJob.
        /// </summary>
        private static void AddJobAndProjectToVxModel(En13508StandardModel standardModel, JOB job, ValvariaModelImport model, PROJECT project)
        {
            var firstInspectionWithNotEmptyJobKey = standardModel.Inspections.FirstOrDefault(f => f.ContainsKey("ABI"));

            if (firstInspectionWithNotEmptyJobKey != null)
            {
                job.JOB_Key = firstInspectionWithNotEmptyJobKey["ABI"];
            }

            model.Jobs.Add(job);
            model.Projects.Add(project);
        }

        /// <summary>
        /// Returns the base job with EN13508 as its default standard; HandleRequestInternal calls
        /// it with jobCount 0.
        /// </summary>
        protected override JOB CreateProjectJob(DataExchangeContext context, int jobCount = 0)
        {
            var job = base.CreateProjectJob(context, jobCount);

            job.JOB_DefStandard = "EN13508";

            return job;
        }

    }
}
