/*
 * Builds the in-memory INTERLIS transfer model for an export and stores it on the exchange
 * context, as one step in a chain of DataExchangeHandler objects. For INTERLIS_2020 it walks the
 * section inspections and then the node inspections of the exported model. Each inspection becomes
 * an InspectionData with its observations, media files and data carrier entries, collected in
 * instance lists that GenerateModel packs into a VsaKek object. For INTERLIS SIA405 the work goes
 * to SIA405ModelMapping2020 instead. Blank identifiers are filled from one running counter and,
 * when a user database is connected, written back to it, so configuration, model and DATAVER flag
 * must be set before any mapping method runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.InterlisTransfer;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.KEK;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Infrastructure;
using ReferenceNode = TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK.ReferenceNode;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.ExportHandlers
{
    /// <summary>
    /// Keeps its output in instance lists and a counter that are created once in the constructor,
    /// so everything built lives as long as the handler instance.
    /// </summary>
    public class Interlis2020StandardModelCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Running number appended to every generated identifier. It starts at 0 and is incremented
        /// before use, so the first id ends in 000001. Section, node, observation, file and medium
        /// ids all draw from it, so no two ids generated by one instance share a suffix.
        /// </summary>
        private int m_lngCounter;

        /// <summary>
        /// Output collections filled while walking inspections. GenerateModel copies them into
        /// arrays, and nothing here clears them between requests.
        /// </summary>
        private List<InspectionData> InspectionList { get; set; }
        private List<ObservationData> ObservationsList { get; set; }
        private List<ManholeData> ManholeList { get; set; }
        /// <summary>
        /// Also serves as the lookup cache in GetDatentraeger, which keeps one carrier per distinct
        /// video reference and media pair.
        /// </summary>
        private List<MediumData> MediumList { get; set; }
        private List<FileData> FilesList { get; set; }
        /// <summary>
        /// Used both as the Art of every inspection and as the Klasse of files that CreateFileData
        /// attaches to an inspection rather than to an observation.
        /// </summary>
        private const string InvestigationType = "Untersuchung";
        /// <summary>
        /// Literals written to AtJoint. An observation whose OBS_AtJoint is null gets FalseText.
        /// </summary>
        private const string TrueText = "ja";
        private const string FalseText = "nein";

        /// <summary>
        /// Switched off by the first exception during write-back in RegenerateIds and never
        /// switched on again, so later inspections skip the user database for the rest of this
        /// instance's life.
        /// </summary>
        private bool _canWriteBackToUserDatabase = true;

        /// <summary>
        /// Both fields are set per request in HandleRequestInternal and read by every mapping
        /// method, so they must be assigned before mapping starts.
        /// </summary>
        private ValvariaModelExport m_model;
        private InterlisDataExchangeExportConfig m_config;


        /// <summary>
        /// Starts with empty output lists and the counter at zero; the successor is handed to the
        /// base chain.
        /// </summary>
        public Interlis2020StandardModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
            InspectionList = new List<InspectionData>();
            ObservationsList = new List<ObservationData>();
            ManholeList = new List<ManholeData>();
            MediumList = new List<MediumData>();
            FilesList = new List<FileData>();
            m_lngCounter = 0;
        }

        /// <summary>
        /// The order of steps matters. Config, model and the DATAVER flag are set before any
        /// inspection is mapped, because the mappers read all three. Sections are mapped before
        /// nodes, so they take the lower counter values and fill InspectionList first.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "INTERLIS_2020", "INTERLIS SIA405");
            m_config = context.GetConfig<InterlisDataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // Kept so RegenerateIds can reach the user database later in the same request.
            _context = context;

            Ensure.Required(m_model, "Valvaria model are not provided");

            // Only the first project decides the flag; with no project at all it becomes false.
            CheckIsDATAVERProject(m_model.Projects?.FirstOrDefault());

            var interlisStandardModel = new InterlisStandardModel();
            interlisStandardModel.ValvaRiaExtensionFile = InterlisConst.ValvaRiaIliExtensionFile;

            if (context.StandardName == "INTERLIS_2020")
            {
                // This writes to the shared config object, so for INTERLIS_2020 inspections
                // without observations are always dropped, and each mapper returns early when its
                // observation collection is null.
                m_config.ConfigInfo.ExportOnlyInspectedObjects = true;
                CreateDataSectionModelForSections();
                CreateDataSectionModelForNodes();
                // Must come after both mappers, because GenerateModel snapshots the lists at this
                // moment.
                interlisStandardModel.DataSectionModel.VsaKekModel = GenerateModel();
                interlisStandardModel.HeaderSectionModel = CreateHeaderSection();
            }

            if (context.StandardName == "INTERLIS SIA405")
            {
                // The SIA405 path builds the Abwasser model from the context through a separate
                // mapping class and a static header; none of this handler's lists are used.
                var model = new SIA405ModelMapping2020(context);
                var abwasser = model.GenerateModel();
                interlisStandardModel.DataSectionModel.Abwasser = abwasser;
                interlisStandardModel.HeaderSectionModel = SIA405StandardModelCreatingHandler2020.CreateHeaderSection();
            }

            context.SetStandardModel(interlisStandardModel);
        }

        private void CheckIsDATAVERProject(PROJECT project)
        {
            // True only when the description contains the exact text "DATAVER" (String.Contains
            // compares ordinally). A null project or description gives false.
            IsDATAVER = project?.PRJ_Description?.Contains("DATAVER") == true;
        }

        /// <summary>
        /// When true, both mappers take INS_MapNumber directly as the inspection Tid.
        /// </summary>
        private bool IsDATAVER { get; set; }

        #region Model Mapping


        /// <summary>
        /// Takes the first eight characters of OBS_TimeCtr through SubstringSafe and appends ":00"
        /// when the result is not empty. For example, "01:23:45" becomes "01:23:45:00", while an
        /// empty counter stays empty.
        /// </summary>
        private string GetVideozaehler(SECOBS obs)
        {
            var videoCounter = obs.OBS_TimeCtr.SubstringSafe(0, 8);
            if (videoCounter.Length > 0 && videoCounter.Length <= 8)
            {
                videoCounter += ":00";
            }
            return videoCounter;
        }

        /// <summary>
        /// Same rule as the SECOBS overload, for node observations.
        /// </summary>
        private string GetVideozaehler(NODOBS obs)
        {
            var videoCounter = obs.OBS_TimeCtr.SubstringSafe(0, 8);
            if (videoCounter.Length > 0 && videoCounter.Length <= 8)
            {
                videoCounter += ":00";
            }
            return videoCounter;
        }

        /// <summary>
        /// Uses the sewer id as the structure reference, falling back to an id generated from
        /// OBJ_PK. The fallback is not stored on the section, so each such call would give a new
        /// value. In the section mapper, RegenerateIds has already filled OBJ_SewerID, so the
        /// stored id is used.
        /// </summary>
        private string GetAbwasserbauwerkRef(SECTION sec)
        {
            // Do not return NULL or empty for Kanten.(Not possible to import in Sansei)
            var Id = sec.OBJ_SewerID;
            if (string.IsNullOrEmpty(Id)) Id = GenerateUniqueIdentifier(sec.OBJ_PK);
            return Id;
        }

        /// <summary>
        /// Node counterpart using OBJ_NodeID. In the node mapper, RegenerateIds fills that id
        /// beforehand.
        /// </summary>
        private string GetAbwasserbauwerkRef(NODE nod)
        {
            // Do not return NULL or empty for Kanten.(Not possible to import in Sansei)
            var Id = nod.OBJ_NodeID;
            if (string.IsNullOrEmpty(Id)) Id = GenerateUniqueIdentifier(nod.OBJ_PK);
            return Id;
        }

        /// <summary>
        /// Picks the connection point the inspection starts from. Direction 1 takes the from point
        /// and 2 the to point; any other number leaves it empty. No direction takes the from point
        /// if set, otherwise the to point.
        /// </summary>
        private string GetHaltungspunktRef(SECTION sec, int? inspectionDir)
        {
            string point = string.Empty;
            if (inspectionDir != null)
            {
                if (inspectionDir == 1) point = sec.OBJ_FromConnectionPointID;
                if (inspectionDir == 2) point = sec.OBJ_ToConnectionPointID;
            }
            else
            {
                if (!string.IsNullOrEmpty(sec.OBJ_FromConnectionPointID)) point = sec.OBJ_FromConnectionPointID;
                else if (!string.IsNullOrEmpty(sec.OBJ_ToConnectionPointID)) point = sec.OBJ_ToConnectionPointID;
            }


            // Haltungspunkt is mandatory field. If there is no data then it should report errors(in database : to_point_obj_id, from_point_obj_id )
            if (string.IsNullOrEmpty(sec.OBJ_FromConnectionPointID))
                sec.OBJ_FromConnectionPointID = GenerateUniqueIdentifier(Guid.NewGuid());
            // Filling the blanks changes the passed section itself. In the section mapper,
            // RegenerateIds has already filled both points, so nothing changes there.
            if (string.IsNullOrEmpty(sec.OBJ_ToConnectionPointID))
                sec.OBJ_ToConnectionPointID = GenerateUniqueIdentifier(Guid.NewGuid());

            // The point was chosen before the blanks were filled. So when the chosen end had no
            // id, the from point is returned with its fresh id. For example, direction 2 with an
            // empty to point returns the from point id, not the new to point id.
            if (string.IsNullOrEmpty(point))
                point = sec.OBJ_FromConnectionPointID;
            return point;
        }

        /// <summary>
        /// Returns the data carrier for a video reference and media pair, creating and registering
        /// one with a new id on first sight. Only when both inputs are null or empty is there no
        /// carrier. The lookup compares exactly, so for reference "V01" with null media only a
        /// carrier with Art null matches, not one with Art "".
        /// </summary>
        private MediumData GetDatentraeger(string videoRef, string videoMedia)
        {
            var str = $"{videoRef}{videoMedia}";
            if (string.IsNullOrEmpty(str)) return null;

            var medium = MediumList.FirstOrDefault(t => t.Bezeichnung == videoRef && t.Art == videoMedia);
            if (medium == null)
            {
                medium = new MediumData
                {
                    Art = videoMedia,
                    Bezeichnung = videoRef,
                    VideoRef = videoRef,
                };
                medium.SetObjId(GenerateUniqueIdentifier(Guid.NewGuid()));
                MediumList.Add(medium);
            }
            return medium;
        }

        /// <summary>
        /// Fills blank sewer, section, connection point and map number ids with generated ones on
        /// the in-memory inspection and its section. Non-blank ids are set again with their own
        /// value. It then copies them into the user database so later exports find the same ids.
        /// </summary>
        private void RegenerateIds(SECINSP inspection)
        {
            GetIdAndRegenerateIfNeeded(inspection.SECTION.OBJ_SewerID, (value) => { inspection.SECTION.OBJ_SewerID = value; }, inspection.INS_PK);
            GetIdAndRegenerateIfNeeded(inspection.SECTION.OBJ_SectionID, (value) => { inspection.SECTION.OBJ_SectionID = value; }, inspection.INS_PK);
            GetIdAndRegenerateIfNeeded(inspection.SECTION.OBJ_FromConnectionPointID, (value) => { inspection.SECTION.OBJ_FromConnectionPointID = value; }, inspection.INS_PK);
            GetIdAndRegenerateIfNeeded(inspection.SECTION.OBJ_ToConnectionPointID, (value) => { inspection.SECTION.OBJ_ToConnectionPointID = value; }, inspection.INS_PK);
            GetIdAndRegenerateIfNeeded(inspection.INS_MapNumber, (value) => { inspection.INS_MapNumber = value; }, inspection.INS_PK);

            // No connector info, or a FullName of a single backslash, means there is no user
            // database to write to.
            var userConnectionInfo = m_config.DatabaseConnection.GetUserConnectorInfo();
            if (userConnectionInfo == null || userConnectionInfo.FullName == @"\")
                return;

            // skip this if we have some issue with write back
            if (!_canWriteBackToUserDatabase)
                return;

            // Any failure is swallowed and only disables later write-backs. The in-memory ids are
            // already set, and the export continues with them.
            try
            {
                var userDB = _context.GetDatabaseContext<ExportDatabase>().UserDatabase;

                // section
                var sectionDB = userDB.Entity.SECTION.FirstOrDefault(t => t.OBJ_PK == inspection.INS_Section_FK);
                // Rows are found by primary key; a missing row is skipped without error.
                if (sectionDB != null)
                {
                    sectionDB.OBJ_SewerID = inspection.SECTION.OBJ_SewerID;
                    sectionDB.OBJ_SectionID = inspection.SECTION.OBJ_SectionID;
                    sectionDB.OBJ_FromConnectionPointID = inspection.SECTION.OBJ_FromConnectionPointID;
                    sectionDB.OBJ_ToConnectionPointID = inspection.SECTION.OBJ_ToConnectionPointID;
                }

                //inspection
                var inspectionDB = userDB.Entity.SECINSP.FirstOrDefault(t => t.INS_PK == inspection.INS_PK);
                if (inspectionDB != null)
                {
                    inspectionDB.INS_MapNumber = inspection.INS_MapNumber;
                }

                userDB.Entity.SaveChanges(false);
            }
            catch
            {
                _canWriteBackToUserDatabase = false;
            }
        }

        /// <summary>
        /// Node variant: fills the node id and map number, then writes both back the same way as
        /// the section overload.
        /// </summary>
        private void RegenerateIds(NODINSP inspection)
        {
            GetIdAndRegenerateIfNeeded(inspection.NODE.OBJ_NodeID, (value) => { inspection.NODE.OBJ_NodeID = value; }, inspection.INS_PK);
            GetIdAndRegenerateIfNeeded(inspection.INS_MapNumber, (value) => { inspection.INS_MapNumber = value; }, inspection.INS_PK);

            var userConnectionInfo = m_config.DatabaseConnection.GetUserConnectorInfo();
            if (userConnectionInfo == null || userConnectionInfo.FullName == @"\")
                return;

            // skip this if we have some issue with write back
            if (!_canWriteBackToUserDatabase)
                return;

            try
            {
                var userDB = _context.GetDatabaseContext<ExportDatabase>().UserDatabase;

                // node
                var node = userDB.Entity.NODE.FirstOrDefault(t => t.OBJ_PK == inspection.INS_Node_FK);
                if (node != null)
                {
                    node.OBJ_NodeID = inspection.NODE.OBJ_NodeID;
                }

                //inspection
                var inspectionDB = userDB.Entity.NODINSP.FirstOrDefault(t => t.INS_PK == inspection.INS_PK);
                if (inspectionDB != null)
                {
                    inspectionDB.INS_MapNumber = inspection.INS_MapNumber;
                }

                userDB.Entity.SaveChanges(false);
            }
            catch
            {
                _canWriteBackToUserDatabase = false;
            }
        }

        #region InterlisValvaRiaExtensions

        /// <summary>
        /// Adds ValvaRia fields only when the config asks for them. Direction 1 becomes "In", 2
        /// becomes "Gegen", anything else null. The start time is formatted as hours and minutes,
        /// e.g. "14:05".
        /// </summary>
        private void ApplyValvaRiaExtensions(InspectionData untersuchung, SECINSP inspection)
        {
            if (!m_config.AppendValvaRiaExtensions) return;

            // Runs after the object initializer, so this replaces the value from
            // GetInspectionDirection. With extensions on, the direction is therefore written even
            // when ExportDir is off.
            untersuchung.Inspektionsrichtung = inspection.INS_InspectionDir == 1 ? "In" : inspection.INS_InspectionDir == 2 ? "Gegen" : null;
            untersuchung.Time = inspection.V_INS_TimeOfStart?.ToString("HH:mm");

            // A combined inspection is always reported as not abandoned. For others, Combined
            // stays unset and Abandoned follows V_INS_Abandoned.
            if (inspection.V_INS_Combined)
            {
                untersuchung.Combined = "Ja";
                untersuchung.Abandoned = "Nein";
            }
            else
            {
                untersuchung.Abandoned = inspection.V_INS_Abandoned ? "Ja" : "Nein";
            }
        }

        /// <summary>
        /// Adds the observation text cut through SubstringSafe to its first 100 characters.
        /// </summary>
        private void ApplyValvaRiaExtensions(ObservationData kanalschaden, SECOBS observation)
        {
            if (!m_config.AppendValvaRiaExtensions) return;

            kanalschaden.ObservationText = observation.OBS_Observation.SubstringSafe(0, 100);
        }

        #endregion

        /// <summary>
        /// Maps each section or lateral inspection to an InspectionData with its observations.
        /// Nothing runs when only nodes are requested, or when only inspected objects are wanted
        /// but no section observations were loaded. The latter guard also keeps the All call in the
        /// loop from hitting a null collection.
        /// </summary>
        private void CreateDataSectionModelForSections()
        {
            if (m_config.ConfigInfo.LimitExportedData == LimitExportedData.NodesOnly
                || (m_config.ConfigInfo.ExportOnlyInspectedObjects
                    && m_model.SectionObservations == null))
                return;

            // Computed once, so every inspection in the run gets the same eight-digit
            // LetzteAenderung stamp.
            var today = DateTime.Today.ToString("yyyyMMdd");
            IEnumerable<SECINSP> inspections = m_model.SectionInspections;

            // With a section or lateral filter, only inspections whose section is in
            // FilteredSections are kept. The Where is lazy and is evaluated as the loop runs.
            if (m_config.ExportDataFilter == SewerItemType.Section
                || m_config.ExportDataFilter == SewerItemType.Lateral)
                inspections = inspections.Where(insp => m_model.FilteredSections.Any(sec => sec.OBJ_PK == insp.INS_Section_FK));

            foreach (var inspection in inspections)
            {
                // LateralsOnly skips sections and SectionsOnly skips laterals.
                if (m_config.ConfigInfo.LimitExportedData == LimitExportedData.OnlyLaterals && inspection.SECTION.OBJ_Type == "SEC")
                    continue;

                if (m_config.ConfigInfo.LimitExportedData == LimitExportedData.SectionsOnly && inspection.SECTION.OBJ_Type == "LAT")
                    continue;

                // All is true when no observation matches, so an inspection without any
                // observation is skipped.
                if (m_config.ConfigInfo.ExportOnlyInspectedObjects
                    && m_model.SectionObservations.All(t => t.OBS_Inspection_FK != inspection.INS_PK))
                    continue;

                // Combined inspections are still exported when ValvaRia extensions are on, so the
                // extension can mark them as combined.
                if (m_config.ConfigInfo.IgnoreCombinedInspections && inspection.V_INS_Combined && !m_config.AppendValvaRiaExtensions)
                    continue;

                // Must run before the Tid is chosen, because it fills INS_MapNumber and the
                // section ids that Tid, AbwasserbauwerkRef and HaltungspunktRef read.
                RegenerateIds(inspection);
                var objId = IsDATAVER ? inspection.INS_MapNumber : GetInspectionObjID(inspection);

                var untersuchung = new InspectionData
                {
                    Tid = objId,
                    Art = InvestigationType,
                    Participant = GetOpertorKeyById(inspection.INS_Operator_REF),
                    Key = inspection.SECTION.OBJ_Key,
                    Dauer = GetDuration(inspection),
                    VideoMedia = inspection.INS_VideoMedia,
                    Purpose = inspection.INS_Purpose,
                    Status = inspection.INS_State,
                    BisPunktBezeichnung = GetNodeKeyById(GetToNodeId(inspection)),
                    Method = inspection.INS_Method,
                    Equipment = GetEquipment(inspection.INS_Equipment_REF),
                    Camera = GetEquipment(inspection.INS_Camera_REF),
                    VonPunktBezeichnung = GetNodeKeyById(GetFromNodeId(inspection)),
                    Weather = inspection.INS_Weather,
                    AbwasserbauwerkRef = GetAbwasserbauwerkRef(inspection.SECTION),
                    HaltungspunktRef = GetHaltungspunktRef(inspection.SECTION, inspection.INS_InspectionDir),
                    Bemerkung = inspection.INS_Memo,
                    InspectionType = InspectionType.SectionInspection,
                    VideoRef = inspection.INS_VideoRef,
                    Inspektionsrichtung = GetInspectionDirection(inspection),
                    Ausfuehrende_FirmaRef = string.Empty,
                    LetzteAenderung = today
                };

                untersuchung.SetObjId(objId);

                ApplyValvaRiaExtensions(untersuchung, inspection);

                // A carrier can be shared by several inspections, so Pfad is written each time.
                // The value depends only on configuration, so repeated writes agree.
                var datentraeger = GetDatentraeger(inspection.INS_VideoRef, inspection.INS_VideoMedia);

                //videopath id defined only if medias are exported too
                if (datentraeger != null)
                {
                    // Pfad is the export file's folder, except when media files are exported with
                    // non-relative paths; then it is the project path.
                    if (m_config.ConfigInfo.MediaFilesSettings == MediaFilesOptions.ExportImportMediaFiles)
                    {
                        if (m_config.ConfigInfo.UseRelativeMediaFilesPath)
                        {
                            datentraeger.Pfad = Path.GetDirectoryName(m_config.ExportFileName);
                        }
                        else
                        {
                            datentraeger.Pfad = m_config.ProjectPath;
                        }
                    }
                    else
                    {
                        datentraeger.Pfad = Path.GetDirectoryName(m_config.ExportFileName);
                    }
                }

                if (inspection.INS_StartDate != null)
                {
                    untersuchung.InspDateTime = inspection.INS_StartDate.Value;
                }
                if (inspection.INS_InspectedLength != null)
                {
                    untersuchung.InspectedLength = inspection.INS_InspectedLength.Value;
                }

                // Observations are built before the inspection joins InspectionList, and each
                // refers to the inspection through its object id.
                if (m_model.SectionObservations != null)
                    CreateObservationForSectionInspection(untersuchung.Tid, untersuchung.GetObjId(), m_model.SectionObservations.Where(f => f.OBS_Inspection_FK == inspection.INS_PK), datentraeger);
                InspectionList.Add(untersuchung);
            }
        }

        /// <summary>
        /// With TurnInspectionAgainstFlow, an inspection run against the flow (direction 2) swaps
        /// from and to nodes, so the reported end points follow the camera. Otherwise the section's
        /// own order is kept.
        /// </summary>
        private Guid? GetToNodeId(SECINSP inspection)
        {
            if (m_config.TurnInspectionAgainstFlow && inspection.INS_InspectionDir == 2)


                return inspection.SECTION.OBJ_FromNode_REF;
            return inspection.SECTION.OBJ_ToNode_REF;
        }

        /// <summary>
        /// Mirror of GetToNodeId, with the same swap rule.
        /// </summary>
        private Guid? GetFromNodeId(SECINSP inspection)
        {
            if (m_config.TurnInspectionAgainstFlow && inspection.INS_InspectionDir == 2)
                return inspection.SECTION.OBJ_ToNode_REF;
            return inspection.SECTION.OBJ_FromNode_REF;
        }

        /// <summary>
        /// Returns the sewer id, generating one from INS_PK when it is blank and storing it on the
        /// section.
        /// </summary>
        private string GetSectionObjID(SECINSP inspection)
        {
            var setId = new Action<string>((value) => { inspection.SECTION.OBJ_SewerID = value; });
            return GetIdAndRegenerateIfNeeded(inspection.SECTION.OBJ_SewerID, setId, inspection.INS_PK);
        }

        /// <summary>
        /// Because RegenerateIds has already filled INS_MapNumber, the section mapper gets the
        /// stored map number from this first branch.
        /// </summary>
        private string GetInspectionObjID(SECINSP inspection)
        {
            if (!string.IsNullOrEmpty(inspection.INS_MapNumber))
            {
                return inspection.INS_MapNumber;
            }

            var Id = GetIdAndRegenerateIfNeeded(null, null, inspection.INS_PK);
            inspection.INS_MapNumber = Id;
            if (InspectionList.Any(insp => insp.Tid.Equals(inspection.INS_MapNumber)))
            {
                inspection.INS_MapNumber = GenerateUniqueIdentifier(inspection.INS_PK);
            }
            return Id;
        }

        /// <summary>
        /// Returns direction text only when ExportDir is set: 1 gives "In", 2 gives "Gegen", any
        /// other value null.
        /// </summary>
        private string GetInspectionDirection(SECINSP insp)
        {
            if (!m_config.ExportDir)
            {
                return null;
            }

            switch (insp.INS_InspectionDir)
            {
                case 1:
                    return "In";
                case 2:
                    return "Gegen";
            }

            return null;
        }

        /// <summary>
        /// Builds one ObservationData per section observation, linked to its inspection through
        /// parentObjid, and registers each observation's media files through CreateFileData.
        /// </summary>
        private void CreateObservationForSectionInspection(string tid, string parentObjid, IEnumerable<SECOBS> secobs, MediumData datentraeger)
        {
            foreach (var obs in secobs)
            {
                ObservationData kanalschaden = new ObservationData
                {
                    Tid = string.IsNullOrEmpty(obs.OBS_O2_Value) ? null : obs.OBS_O2_Value,
                    Anmerkung = m_config.ExportObservationText ? obs.OBS_Observation : obs.OBS_Memo,
                    UntersuchungRef = new ReferenceNode { Value = parentObjid },
                    Q1Value = obs.OBS_Q1_Value,
                    Q2Value = obs.OBS_Q2_Value,
                    OpCode = obs.OBS_OpCode,
                    ClockPos1 = obs.OBS_ClockPos1,
                    ClockPos2 = obs.OBS_ClockPos2,
                    CdCode1 = obs.OBS_CD_Code1,
                    AtJoint = obs.OBS_AtJoint.HasValue && obs.OBS_AtJoint.Value ? TrueText : FalseText,
                    TimeCtr = GetVideozaehler(obs),
                    Einzelschadenklasse = obs.OBS_RateValue != null ? "EZ" + Convert.ToString(obs.OBS_RateValue) : null,
                };

                // Uses the observation's own id, generated and stored on it when blank.
                kanalschaden.SetObjId(GetSectionObsId(obs));
                ApplyValvaRiaExtensions(kanalschaden, obs);

                if (obs.OBS_Distance != null)
                {
                    kanalschaden.Distance = obs.OBS_Distance.Value;
                }

                // Media are considered only when media export is on and section media were loaded.
                // They are matched to this observation by foreign key.
                if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.NoMedia && m_model.SectionObservationMedias != null)
                {
                    var observationPk = obs.OBS_PK;
                    var medias = m_model.SectionObservationMedias
                                        .Where(f => f.OMM_Observation_FK == observationPk)
                                        .Select(f => new FileProxy
                                        {
                                            Pk = f.OMM_PK,
                                            FileType = f.OMM_Type,
                                            FileName = f.OMM_FileName,
                                            FilePath = GetFilePath(f),
                                            TargetName = f.OMM_TargetName
                                        });

                    foreach (FileProxy fileInfo in medias)
                    {
                        var className = "Kanalschaden";
                        // True marks a section file, so GetFileObjId searches the section media
                        // collection.
                        CreateFileData(className, kanalschaden.GetObjId(), parentObjid, fileInfo, true, datentraeger);
                    }
                }

                ObservationsList.Add(kanalschaden);
            }
        }

        /// <summary>
        /// Section wrapper for the folder rule below, passing "Sec" as the folder suffix.
        /// </summary>
        private static string GetFilePath(SECOBSMM media)
        {
            return GetFilePath("Sec", media.OMM_Type);
        }

        private static string GetFilePath(NODOBSMM media)
        {
            return GetFilePath("Nod", media.OMM_Type);
        }

        /// <summary>
        /// Gives the folder for a media entry: clips ("CLI") go under Video, any type starting with
        /// "PI" under Picture, and anything else gets null. For example, a node entry of type "PI2"
        /// gives "Picture\Nod".
        /// </summary>
        private static string GetFilePath(string secOrNod, string ommType)
        {
            if (ommType == "CLI")
                return $"Video\\{secOrNod}";

            if (ommType?.StartsWith("PI") == true)
                return $"Picture\\{secOrNod}";

            return null;
        }

        /// <summary>
        /// Returns OBS_ID, generating one from OBS_PK and storing it when blank, so repeated calls
        /// return the same id.
        /// </summary>
        private string GetSectionObsId(SECOBS observation)
        {
            if (string.IsNullOrEmpty(observation.OBS_ID))
            {
                return observation.OBS_ID = GenerateUniqueIdentifier(observation.OBS_PK);
            }
            else
            {
                return observation.OBS_ID;
            }
        }

        /// <summary>
        /// Runs only for NodesOnly or All, so SectionsOnly and OnlyLaterals exclude node
        /// inspections. It also returns when only inspected objects are wanted and no node
        /// observations were loaded.
        /// </summary>
        private void CreateDataSectionModelForNodes()
        {

            if ((m_config.ConfigInfo.LimitExportedData != LimitExportedData.NodesOnly
                 && m_config.ConfigInfo.LimitExportedData != LimitExportedData.All)
                || (m_config.ConfigInfo.ExportOnlyInspectedObjects
                   && m_model.NodeObservations == null))
                return;
            IEnumerable<NODINSP> inspections = m_model.NodeInspections;

            // Only the Node filter restricts nodes; section and lateral filters leave all node
            // inspections in.
            if (m_config.ExportDataFilter == SewerItemType.Node)
                inspections = inspections.Where(insp => m_model.FilteredNodes.Any(nod => nod.OBJ_PK == insp.INS_Node_FK));

            foreach (var inspection in inspections)
            {
                if (m_config.ConfigInfo.ExportOnlyInspectedObjects
                    && m_model.NodeObservations.All(t => t.OBS_Inspection_FK != inspection.INS_PK))
                    continue;

                RegenerateIds(inspection);
                var inspObjCreatingDomain = IsDATAVER ? inspection.INS_MapNumber : GetInspectionObjId(inspection);
                // Unlike sections, the participant is the first contractor participant rather than
                // the operator, and InspectedLength carries the depth to invert. No ValvaRia
                // extensions, direction or end-point names are set here.
                var untersuchung = new InspectionData
                {
                    Tid = inspObjCreatingDomain,
                    Art = InvestigationType,
                    Participant = GetParticipantName(),
                    Key = inspection.NODE.OBJ_Key,
                    Dauer = GetDuration(inspection),
                    VideoMedia = inspection.INS_VideoMedia,
                    Purpose = inspection.INS_Purpose,
                    Status = inspection.INS_State,
                    Method = inspection.INS_Method,
                    Equipment = GetEquipment(inspection.INS_Equipment_REF),
                    Camera = GetEquipment(inspection.INS_Camera_REF),
                    Weather = inspection.INS_Weather,
                    AbwasserbauwerkRef = GetAbwasserbauwerkRef(inspection.NODE),
                    InspectedLength = inspection.NODE.OBJ_DepthToInvert,
                    InspectionType = InspectionType.NodeInspection,
                    VideoRef = inspection.INS_VideoRef
                };

                untersuchung.SetObjId(inspObjCreatingDomain);
                // This carrier's Pfad is not set here. It keeps any path an earlier section
                // inspection with the same video pair gave it.
                var datentraeger = GetDatentraeger(inspection.INS_VideoRef, inspection.INS_VideoMedia);

                if (inspection.INS_StartDate != null)
                {
                    untersuchung.InspDateTime = inspection.INS_StartDate.Value;
                }
                var inspectionPk = inspection.INS_PK;
                if (m_model.NodeObservations != null)
                    CreateObservationForNodeInspection(untersuchung.Tid, untersuchung.GetObjId(), m_model.NodeObservations.Where(f => f.OBS_Inspection_FK == inspectionPk), datentraeger);
                InspectionList.Add(untersuchung);
            }
        }

        /// <summary>
        /// Returns the node id, generating one from INS_PK when it is blank and storing it on the
        /// node.
        /// </summary>
        private string GetNodeObjId(NODINSP inspection)
        {
            var setId = new Action<string>((value) => { inspection.NODE.OBJ_NodeID = value; });
            return GetIdAndRegenerateIfNeeded(inspection.NODE.OBJ_NodeID, setId, inspection.INS_PK);
        }

        /// <summary>
        /// As with sections, RegenerateIds has already filled INS_MapNumber, so the node mapper
        /// gets it from the first branch.
        /// </summary>
        private string GetInspectionObjId(NODINSP inspection)
        {
            if (!string.IsNullOrEmpty(inspection.INS_MapNumber))
            {
                return inspection.INS_MapNumber;
            }

            var result = GetIdAndRegenerateIfNeeded(null, null, inspection.INS_PK);
            inspection.INS_MapNumber = inspection.NODE.OBJ_NodeID;
            if (InspectionList.Any(insp => insp.Tid.Equals(inspection.INS_MapNumber)))
            {
                inspection.INS_MapNumber = GenerateUniqueIdentifier(inspection.INS_PK);
            }
            return result;
        }

        /// <summary>
        /// Builds one ManholeData per node observation, adding the manhole part from OBS_PartType
        /// and the depth, and registers media files like the section version.
        /// </summary>
        private void CreateObservationForNodeInspection(string tid, string parentObjid, IEnumerable<NODOBS> nodobs, MediumData datentraeger)
        {
            foreach (var obs in nodobs)
            {
                ManholeData schacht = new ManholeData
                {
                    Tid = string.IsNullOrEmpty(obs.OBS_O2_Value) ? null : obs.OBS_O2_Value,
                    Anmerkung = m_config.ExportObservationText ? obs.OBS_Observation : obs.OBS_Memo,
                    UntersuchungRef = new ReferenceNode { Value = parentObjid },
                    Q1Value = obs.OBS_Q1_Value,
                    Q2Value = obs.OBS_Q2_Value,
                    OpCode = obs.OBS_OpCode,
                    ClockPos1 = obs.OBS_ClockPos1,
                    ClockPos2 = obs.OBS_ClockPos2,
                    CdCode1 = obs.OBS_CD_Code1,
                    AtJoint = obs.OBS_AtJoint.HasValue && obs.OBS_AtJoint.Value ? TrueText : FalseText,
                    TimeCtr = GetVideozaehler(obs),
                    Einzelschadenklasse = obs.OBS_RateValue != null ? "EZ" + Convert.ToString(obs.OBS_RateValue) : null,
                    Schachtbereich = obs.OBS_PartType,
                };

                schacht.SetObjId(GetManholeObsId(obs));
                if (obs.OBS_Depth != null)
                {
                    schacht.Depth = obs.OBS_Depth.Value;
                }
                var observationPk = obs.OBS_PK;
                if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.NoMedia && m_model.NodeObservationMedias != null)
                {
                    // Duplicates by file name, key and path are collapsed across all node media
                    // before the filter by observation. So when two observations share such a
                    // triple, only the observation of the first listed entry receives the file.
                    var medias = m_model.NodeObservationMedias
                        .GroupBy(x => new { x.OMM_FileName, x.OMM_Key, x.OMM_FilePath })
                        .Select(x => x.FirstOrDefault())
                        .Where(f => f.OMM_Observation_FK == observationPk)
                        .Select(f => new FileProxy
                        {
                            Pk = f.OMM_PK,
                            FileType = f.OMM_Type,
                            FileName = f.OMM_FileName,
                            FilePath = GetFilePath(f),
                            TargetName = f.OMM_TargetName
                        });

                    foreach (FileProxy fileInfo in medias)
                    {
                        var className = "Normschachtschaden";
                        // False marks a node file, so GetFileObjId searches the node media
                        // collection.
                        CreateFileData(className, schacht.GetObjId(), parentObjid, fileInfo, false, datentraeger);
                    }
                }

                ManholeList.Add(schacht);
            }
        }

        /// <summary>
        /// Returns OBS_ID, generating and storing one from OBS_PK when blank.
        /// </summary>
        private string GetManholeObsId(NODOBS observation)
        {
            if (string.IsNullOrEmpty(observation.OBS_ID))
            {
                return observation.OBS_ID = GenerateUniqueIdentifier(observation.OBS_PK);
            }
            else
            {
                return observation.OBS_ID;
            }
        }

        /// <summary>
        /// Creates one FileData for a media entry, with its id, its file path per the media
        /// settings, and its owner chosen by file kind, then adds it to FilesList.
        /// </summary>
        private void CreateFileData(string className, string schadenObjid, string parentObjid, FileProxy fileInfo, bool isSection, MediumData datentraeger)
        {
            var file = new FileData
            {
                Tid = fileInfo.InterlisTID,
                Kind = GetFileType(fileInfo.FileType),
                FileName = fileInfo.FileName,
                FilePath = fileInfo.FilePath,
                Klasse = className,
                DatentraegerRef = datentraeger == null ? new ReferenceNode() : datentraeger.GetObjId(),
                IsSectionFile = isSection,

            };


            file.SetObjId(GetFileObjId(fileInfo.Pk, isSection));

            {
                // FilePath is dropped when media are exported with relative paths or when media
                // files are skipped. Otherwise it keeps the Video or Picture folder from
                // GetFilePath.
                if (m_config.ConfigInfo.MediaFilesSettings == MediaFilesOptions.ExportImportMediaFiles)
                {
                    if (m_config.ConfigInfo.UseRelativeMediaFilesPath)
                    {
                        file.FilePath = null;
                    }
                }
                else if (m_config.ConfigInfo.MediaFilesSettings == MediaFilesOptions.SkipMediaFiles)
                {
                    file.FilePath = null;
                }
            }

            // In virtual model video are referred to inspections 
            if (file.Kind == "CLI" || file.Kind == "digitalesVideo" || file.Kind == "Panoramofilm" ||
                file.Kind == "Andere" && fileInfo.FileType == "CSC")
            {
                // In the condition above, && binds tighter than ||, so the CSC test applies only
                // to "Andere". For example, CLI maps to "digitalesVideo" and goes to the
                // inspection with Klasse Untersuchung, while PI1 maps to "Foto" and goes to the
                // observation.
                file.Objekt = parentObjid;
                file.Klasse = InvestigationType;
            }
            else
            {
                file.Objekt = schadenObjid;
            }

            FilesList.Add(file);
        }

        /// <summary>
        /// Returns the media entry's OMM_ID, generating and storing one from OMM_PK when blank.
        /// filePk comes from the same collection the caller read, so the entry is there.
        /// </summary>
        private string GetFileObjId(Guid filePk, bool isSection)
        {
            if (isSection)
            {
                var smm = m_model.SectionObservationMedias.FirstOrDefault(x => x.OMM_PK == filePk);
                if (string.IsNullOrEmpty(smm.OMM_ID))
                    smm.OMM_ID = GenerateUniqueIdentifier(smm.OMM_PK);
                return smm.OMM_ID;
            }
            var nmm = m_model.NodeObservationMedias.FirstOrDefault(x => x.OMM_PK == filePk);
            if (string.IsNullOrEmpty(nmm.OMM_ID))
                nmm.OMM_ID = GenerateUniqueIdentifier(nmm.OMM_PK);
            return nmm.OMM_ID;
        }

        /// <summary>
        /// Fixed header for the 2020 KEK model: alias entry VSA_KEK_2020_LV95, version "2.3" and
        /// sender "VSA", with comment and models taken from InterlisConst.
        /// </summary>
        private static HeaderSection CreateHeaderSection()
        {
            var headerSection = new HeaderSection
            {
                Comment = InterlisConst.HeaderSection_Comment,
                AliasModel = new Alias
                {
                    EntriesModel = new[]
                    {
                        new Entries { For = "VSA_KEK_2020_LV95"}
                    }
                },
                Version = "2.3",
                Sender = "VSA",
                Models = InterlisConst.HeaderSection_Models
            };
            return headerSection;
        }

        /// <summary>
        /// Keeps a non-empty id or generates one from objPk. In both cases the result is passed to
        /// setId, so the setter always runs.
        /// </summary>
        private string GetIdAndRegenerateIfNeeded(string objId, Action<string> setId, Guid objPk)
        {
            if (string.IsNullOrEmpty(objId))
            {
                var Id = GenerateUniqueIdentifier(objPk);
                setId(Id);
                return Id;
            }
            else
            {
                setId(objId);
                return objId;
            }
        }

        private int GetDuration(SECINSP inspection)
        {
            return CalculateDuration(inspection.INS_StartDate, inspection.INS_EndDate);
        }

        private int GetDuration(NODINSP inspection)
        {
            return CalculateDuration(inspection.INS_StartDate, inspection.INS_EndDate);
        }

        /// <summary>
        /// Gives the duration in whole days, rounded up, with a missing start or end giving 1. For
        /// example, 08:00 to 10:00 the next day is 1.08 days, which gives 2; equal times give 0.
        /// </summary>
        private int CalculateDuration(DateTime? start, DateTime? end)
        {
            if (end == null || start == null)
            {
                return 1;
            }
            else
            {
                return (int)Math.Ceiling((end - start).Value.TotalDays);
            }
        }

        /// <summary>
        /// Returns the key of the operator with this primary key, or empty when none matches.
        /// </summary>
        private string GetOpertorKeyById(Guid? operatorPk)
        {
            var op = m_model.Operators.FirstOrDefault(f => f.OP_PK == operatorPk);
            if (op == null)
            {
                return string.Empty;
            }

            return op.OP_Key;
        }

        /// <summary>
        /// Returns the equipment key for the primary key, or empty when no equipment was loaded or
        /// none matches.
        /// </summary>
        private string GetEquipment(Guid? pk)
        {
            if (m_model.Equipments == null)
            {
                return string.Empty;
            }

            var equipment = m_model.Equipments.FirstOrDefault(f => f.EQ_PK == pk);
            if (equipment == null)
            {
                return string.Empty;
            }

            return equipment.EQ_Key;
        }

        /// <summary>
        /// Returns the node key for the reference, or empty for a null reference or an unknown
        /// node.
        /// </summary>
        private string GetNodeKeyById(Guid? guid)
        {
            if (!guid.HasValue) return string.Empty;
            var node = m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == guid.Value);
            return node?.OBJ_Key ?? string.Empty;
        }

        /// <summary>
        /// Takes the first participant of type "CON" and cuts its name to 12 characters; a
        /// 16-character name keeps its first 12. No participant gives empty, and a null name stays
        /// null.
        /// </summary>
        private string GetParticipantName()
        {
            if (m_model.Participants == null)
            {
                return string.Empty;
            }
            var participant = m_model.Participants.FirstOrDefault(f => f.P_Type == "CON");
            var result = participant != null ? participant.P_Name1 : string.Empty;
            return result?.Length > 12 ? result.Substring(0, 12) : result;
        }

        /// <summary>
        /// Maps media types to INTERLIS file kinds: CLI to digitalesVideo, PI1 and PI2 to Foto, SCA
        /// to Panoramofilm, and everything else, including CSC and null, to Andere.
        /// </summary>
        private string GetFileType(string type)
        {
            switch (type)
            {
                case "CLI":
                    return "digitalesVideo";
                case "PI1":
                case "PI2":
                    return "Foto";
                case "SCA":
                    return "Panoramofilm";
                case "CSC":
                default:
                    return "Andere";
            }
        }

        /// <summary>
        /// Registers a hard-disk carrier with a new id in MediumList and returns that id.
        /// </summary>
        private string CreateMedium()
        {
            var medium = new MediumData
            {
                Art = "Festplatte",
            };
            medium.SetObjId(GenerateUniqueIdentifier(Guid.NewGuid()));
            MediumList.Add(medium);
            return medium.GetObjId();
        }

        /// <summary>
        /// Snapshots the lists into arrays under a new basket id.
        /// </summary>
        private VsaKek GenerateModel()
        {
            var vsaKek = new VsaKek
            {
                Bid = GenerateUniqueIdentifier(Guid.NewGuid()),
                InspectionDataModel = InspectionList.ToArray(),
                ObservationDataModel = ObservationsList.ToArray(),
                FileDataModel = FilesList.ToArray(),
                ManholeDataModel = ManholeList.ToArray(),
                MediumDataModel = MediumList.ToArray()
            };

            //DATAVER requires "new empty node" without data, so avoid generateting Medium data.
            //Medium data does not make sense without files data.
            if (vsaKek.FileDataModel == null || vsaKek.FileDataModel.Length == 0)
            {
                // Carriers are dropped when there are no files, so a model without files carries
                // no medium entries.
                vsaKek.MediumDataModel = null;
            }

            return vsaKek;
        }

        /// <summary>
        /// Builds an id from a fixed prefix, the first substring hex characters of the GUID without
        /// dashes, and the next counter value padded to six digits. For example, a GUID starting
        /// "3f25" with the counter at 4 gives the prefix, then "3f", then "000005". Past 999999,
        /// the number simply grows longer.
        /// </summary>
        private string GenerateUniqueIdentifier(Guid Id, int substring = 2)
        {
            const string unique = "ch223nsb";
            string uniqueId = Id.ToString().Replace("-", "").Substring(0, substring).ToLowerInvariant();
            return unique + uniqueId + (++m_lngCounter).ToString("000000");
        }

        /// <summary>
        /// Generates ids until one differs from oldObjId. The counter rises on every call, so the
        /// second attempt always differs and the loop ends after at most two tries.
        /// </summary>
        private string GenerateNewUniqueIdentifier(Guid Id, string oldObjId, int substring = 2)
        {
            string newObjId;

            do
            {
                newObjId = GenerateUniqueIdentifier(Id, substring);
            } while (newObjId.Equals(oldObjId));

            return newObjId;

        }
        #endregion
    }
}
