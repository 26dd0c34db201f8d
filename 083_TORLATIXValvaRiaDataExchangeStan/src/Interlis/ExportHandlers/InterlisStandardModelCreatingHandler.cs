/*
 * Builds the in-memory INTERLIS model for one export request from the exported database model, and
 * picks the branch from the request's standard name. For INTERLIS_2, section inspections and then
 * node inspections are walked. Each accepted inspection becomes an inspection record, its
 * observations become damage or manhole records, their media rows become file records, and video
 * references become shared medium records, all collected in the handler's lists. Along the way,
 * missing identifiers on the database entities are filled from a counter-based generator and,
 * where possible, written back to the user database. GenerateModel then copies the lists into the
 * data section, so it must run after both passes.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ExportHandlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK;
using InspectionType = TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InspectionType;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Infrastructure;
using TORLATIX.ValvaRia.Database;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis.ExportHandlers
{
    /// <summary>
    /// Handler in the export chain that turns the exported database model into an INTERLIS standard
    /// model and stores it on the context for later handlers.
    /// </summary>
    public class InterlisStandardModelCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Running counter shared by every call to GenerateUniqueIdentifier, so each generated ID
        /// gets a new numeric suffix. Only the constructor resets it.
        /// </summary>
        private int m_lngCounter;

        /// <summary>
        /// Value written as the inspection kind (Art) and used as the file class when a file is
        /// attached to the inspection itself.
        /// </summary>
        private const string InvestigationType = "Untersuchung";

        /// <summary>
        /// Text written for AtJoint when the observation's flag is true.
        /// </summary>
        private const string TrueText = "ja";

        /// <summary>
        /// Text written for AtJoint when the flag is false or null.
        /// </summary>
        private const string FalseText = "nein";

        private ValvariaModelExport m_model;

        private InterlisDataExchangeExportConfig m_config;
        /// <summary>
        /// Collected records that GenerateModel copies into the output model. Entries are added in
        /// the order the inspections and observations are walked.
        /// </summary>
        private List<InspectionData> InspectionList { get; set; }
        private List<ObservationData> ObservationsList { get; set; }
        private List<ManholeData> ManholeList { get; set; }
        /// <summary>
        /// Media records shared across inspections. GetDatentraeger reuses an entry when the video
        /// reference and media type repeat.
        /// </summary>
        private List<MediumData> MediumList { get; set; }
        private List<FileData> FilesList { get; set; }


        /// <summary>
        /// Turns false after the first failed write-back in either RegenerateIds overload, so all
        /// later write-backs are skipped for this handler.
        /// </summary>
        bool _canWriteBackToUserDatabase = true;

        /// <summary>
        /// The five record lists and the ID counter start empty and at zero. Nothing else in this
        /// handler resets them.
        /// </summary>
        public InterlisStandardModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
            InspectionList = new List<InspectionData>();
            ObservationsList = new List<ObservationData>();
            ManholeList = new List<ManholeData>();
            MediumList = new List<MediumData>();
            FilesList = new List<FileData>();
            m_lngCounter = 0;
        }

        /// <summary>
        /// The standard name must be one of the two listed values before any work runs. For
        /// INTERLIS_2 the order matters: both Create passes fill the lists, GenerateModel snapshots
        /// them, and the header is built last.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, new[] { "INTERLIS_2", "INTERLIS SIA405" });
            m_config = context.GetConfig<InterlisDataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // Kept in the base-class field so RegenerateIds can reach the user database context
            // later.
            _context = context;
            Ensure.Required(m_model, "Valvaria model are not provided");
            // The IsDATAVER flag is taken only from the first project. A null project or
            // description leaves the flag false.
            CheckIsDATAVERProject(m_model.Projects?.FirstOrDefault());

            var interlisModel = new InterlisStandardModel();
            interlisModel.ValvaRiaExtensionFile = InterlisConst.ValvaRiaIliExtensionFile;

            if (context.StandardName == "INTERLIS_2")
            {
                // Forces only-inspected export for this standard by changing the shared config
                // object, so inspections without observations are skipped in both passes.
                m_config.ConfigInfo.ExportOnlyInspectedObjects = true;
                CreateDataSectionModelForSections();
                CreateDataSectionModelForNodes();
                interlisModel.DataSectionModel.VsaKekModel = GenerateModel();
                interlisModel.HeaderSectionModel = CreateHeaderSection();
            }
            if (context.StandardName == "INTERLIS SIA405")
            {
                // SIA405 output comes entirely from a separate mapping and a static header
                // builder. None of the lists or ID helpers in this class are used on that branch.
                var mapping = new SIA405ModelMapping(context);
                var data = mapping.GenerateModel();
                interlisModel.DataSectionModel.Abwasser = data;
                interlisModel.HeaderSectionModel = SIA405StandardModelCreatingHandler
                    .CreateHeaderSection();
            }

            context.SetStandardModel(interlisModel);
        }

        private void CheckIsDATAVERProject(PROJECT project)
        {
            // The flag is true only when the description contains the marker text. When it is set,
            // both passes use INS_MapNumber directly as the inspection ID.
            IsDATAVER = project?.PRJ_Description?.Contains("DATAVER") == true;
        }

        private bool IsDATAVER { get; set; }

        /// <summary>
        /// Takes at most the first eight characters of the time counter and appends ":00" when the
        /// result is non-empty. For example, "01:23:45" becomes "01:23:45:00", while an empty
        /// counter stays empty.
        /// </summary>
        private string GetVideozaehler(SECOBS obs)
        {
            var result = obs.OBS_TimeCtr.SubstringSafe(0, 8);
            if (result.Length > 0 && result.Length <= 8)
            {
                result += ":00";
            }

            return result;
        }

        private string GetVideozaehler(NODOBS obs)
        {
            var result = obs.OBS_TimeCtr.SubstringSafe(0, 8);
            if (result.Length > 0 && result.Length <= 8)
            {
                result += ":00";
            }

            return result;
        }

        /// <summary>
        /// Prefers the section's sewer ID. Otherwise a generated ID based on the section key is
        /// used; it is returned but not stored on the section.
        /// </summary>
        private string GetAbwasserbauwerkRef(SECTION sec)
        {
            var result = sec.OBJ_SewerID;
            if (string.IsNullOrEmpty(result))
            {
                result = GenerateUniqueIdentifier(sec.OBJ_PK);
            }

            return result;
        }

        /// <summary>
        /// Same rule as the section overload, using the node ID and the node key.
        /// </summary>
        private string GetAbwasserbauwerkRef(NODE nod)
        {
            var result = nod.OBJ_NodeID;
            if (string.IsNullOrEmpty(result))
            {
                result = GenerateUniqueIdentifier(nod.OBJ_PK);
            }

            return result;
        }

        /// <summary>
        /// Picks the connection point that matches the inspection direction. Direction 1 gives the
        /// from-point and 2 gives the to-point. With no direction, the first non-empty point is
        /// used. Any other direction value, such as 3, leaves the result empty and falls back to
        /// the from-point.
        /// </summary>
        private string GetHaltungspunktRef(SECTION sec, int? inspectionDir)
        {
            var result = string.Empty;
            if (inspectionDir.HasValue)
            {
                if (inspectionDir == 1)
                {
                    result = sec.OBJ_FromConnectionPointID;
                }

                if (inspectionDir == 2)
                {
                    result = sec.OBJ_ToConnectionPointID;
                }
            }
            else if (!string.IsNullOrEmpty(sec.OBJ_FromConnectionPointID))
            {
                result = sec.OBJ_FromConnectionPointID;
            }
            else if (!string.IsNullOrEmpty(sec.OBJ_ToConnectionPointID))
            {
                result = sec.OBJ_ToConnectionPointID;
            }

            // Empty connection points on the section entity are filled with fresh IDs. This can
            // change the returned fallback value. When RegenerateIds has run first, both points
            // are already set and these branches are not taken.
            if (string.IsNullOrEmpty(sec.OBJ_FromConnectionPointID))
            {
                sec.OBJ_FromConnectionPointID = GenerateUniqueIdentifier(Guid.NewGuid());
            }

            if (string.IsNullOrEmpty(sec.OBJ_ToConnectionPointID))
            {
                sec.OBJ_ToConnectionPointID = GenerateUniqueIdentifier(Guid.NewGuid());
            }

            // For example, with no direction and both points empty, both get new IDs and the
            // from-point ID is returned.
            if (string.IsNullOrEmpty(result))
            {
                result = sec.OBJ_FromConnectionPointID;
            }

            return result;
        }

        /// <summary>
        /// Returns null only when both the video reference and the media type are null or empty,
        /// because string.Format renders null as empty. Otherwise the first medium with the same
        /// reference and type is reused, so inspections recorded on the same medium share one
        /// record.
        /// </summary>
        private MediumData GetDatentraeger(string videoRef, string videoMedia)
        {
            if (string.IsNullOrEmpty(string.Format("{0}{1}", videoRef, videoMedia)))
            {
                return null;
            }


            var result = MediumList.FirstOrDefault(t => t.Bezeichnung == videoRef && t.Art == videoMedia);
            if (result == null)
            {
                result = new MediumData
                {
                    ObjId = GenerateUniqueIdentifier(Guid.NewGuid()),
                    Art = videoMedia,
                    Bezeichnung = videoRef,
                    VideoRef = videoRef
                };
                MediumList.Add(result);
            }

            return result;
        }

        /// <summary>
        /// Ensures the section's sewer, section and connection-point IDs and the inspection's map
        /// number are non-empty on the in-memory entities, generating missing ones from the
        /// inspection key. Later steps such as the IsDATAVER ID choice and GetHaltungspunktRef rely
        /// on these values being set.
        /// </summary>
        private void RegenerateIds(SECINSP inspection)
        {
            GetIdAndRegenerateIfNeeded(
                inspection.SECTION.OBJ_SewerID,
                (string value) => inspection.SECTION.OBJ_SewerID = value,
                inspection.INS_PK);

            GetIdAndRegenerateIfNeeded(
                inspection.SECTION.OBJ_SectionID,
                (string value) => inspection.SECTION.OBJ_SectionID = value,
                inspection.INS_PK);

            GetIdAndRegenerateIfNeeded(
                inspection.SECTION.OBJ_FromConnectionPointID,
                (string value) => inspection.SECTION.OBJ_FromConnectionPointID = value,
                inspection.INS_PK);

            GetIdAndRegenerateIfNeeded(
                inspection.SECTION.OBJ_ToConnectionPointID,
                (string value) => inspection.SECTION.OBJ_ToConnectionPointID = value,
                inspection.INS_PK);

            GetIdAndRegenerateIfNeeded(
                inspection.INS_MapNumber,
                (string value) => inspection.INS_MapNumber = value,
                inspection.INS_PK);

            // Write-back is skipped when there is no user connector info or its full name is a
            // lone backslash.
            var userDbInfo = m_config.DatabaseConnection.GetUserConnectorInfo();
            if (userDbInfo == null || userDbInfo.FullName == "\\")
            {
                return;
            }

            if (!_canWriteBackToUserDatabase)
            {
                return;
            }

            try
            {
                // Copies the now-filled IDs onto the matching user-database section and inspection
                // rows by primary key, so the next export finds the same IDs. A missing row is
                // skipped silently.
                var userDb = _context.GetDatabaseContext<ExportDatabase>().UserDatabase;

                var userSec = userDb.Entity.SECTION.FirstOrDefault(t => t.OBJ_PK == inspection.INS_Section_FK);
                if (userSec != null)
                {
                    userSec.OBJ_SewerID = inspection.SECTION.OBJ_SewerID;
                    userSec.OBJ_SectionID = inspection.SECTION.OBJ_SectionID;
                    userSec.OBJ_FromConnectionPointID = inspection.SECTION.OBJ_FromConnectionPointID;
                    userSec.OBJ_ToConnectionPointID = inspection.SECTION.OBJ_ToConnectionPointID;
                }

                var userInsp = userDb.Entity.SECINSP.FirstOrDefault(t => t.INS_PK == inspection.INS_PK);
                if (userInsp != null)
                {
                    userInsp.INS_MapNumber = inspection.INS_MapNumber;
                }

                userDb.Entity.SaveChanges(false);
            }
            catch
            {
                _canWriteBackToUserDatabase = false;
            }
        }

        /// <summary>
        /// Node variant of the section overload: it fills the node ID and the map number, then
        /// copies both to the user database under the same conditions and failure rule.
        /// </summary>
        private void RegenerateIds(NODINSP inspection)
        {
            GetIdAndRegenerateIfNeeded(
                inspection.NODE.OBJ_NodeID,
                (string value) => inspection.NODE.OBJ_NodeID = value,
                inspection.INS_PK);

            GetIdAndRegenerateIfNeeded(
                inspection.INS_MapNumber,
                (string value) => inspection.INS_MapNumber = value,
                inspection.INS_PK);

            var userDbInfo = m_config.DatabaseConnection.GetUserConnectorInfo();
            if (userDbInfo == null || userDbInfo.FullName == "\\")
            {
                return;
            }

            if (!_canWriteBackToUserDatabase)
            {
                return;
            }

            try
            {
                var userDb = _context.GetDatabaseContext<ExportDatabase>().UserDatabase;

                var userNod = userDb.Entity.NODE.FirstOrDefault(t => t.OBJ_PK == inspection.INS_Node_FK);
                if (userNod != null)
                {
                    userNod.OBJ_NodeID = inspection.NODE.OBJ_NodeID;
                }

                var userInsp = userDb.Entity.NODINSP.FirstOrDefault(t => t.INS_PK == inspection.INS_PK);
                if (userInsp != null)
                {
                    userInsp.INS_MapNumber = inspection.INS_MapNumber;
                }

                userDb.Entity.SaveChanges(false);
            }
            catch
            {
                _canWriteBackToUserDatabase = false;
            }
        }

        /// <summary>
        /// Runs only when extensions are enabled. The direction set here (1 gives "In", 2 gives
        /// "Gegen", anything else gives null) overwrites the value from GetInspectionDirection,
        /// even when ExportDir is off.
        /// </summary>
        private void ApplyValvaRiaExtensions(InspectionData untersuchung, SECINSP inspection)
        {
            if (!m_config.AppendValvaRiaExtensions)
            {
                return;
            }

            untersuchung.Inspektionsrichtung = inspection.INS_InspectionDir == 1 ?
                                       "In" :
                                       inspection.INS_InspectionDir == 2 ?
                                       "Gegen" :
                                       null;
            // Start time is formatted as 24-hour hours and minutes, for example 14:05. It stays
            // null when no start time is set.
            untersuchung.Time = inspection.V_INS_TimeOfStart?.ToString("HH:mm");
            // A combined inspection is always reported as not abandoned, whatever its abandoned
            // flag says.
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

        private void ApplyValvaRiaExtensions(ObservationData kanalschaden, SECOBS observation)
        {
            if (!m_config.AppendValvaRiaExtensions)
            {
                return;
            }

            // Observation text is cut to at most 100 characters for the extension field.
            kanalschaden.ObservationText = observation.OBS_Observation.SubstringSafe(0, 100);
        }

        private void CreateDataSectionModelForSections()
        {
            // The whole section pass is skipped for the nodes-only limit, or when only inspected
            // objects are wanted and no section observations were loaded.
            if (m_config.ConfigInfo.LimitExportedData == LimitExportedData.NodesOnly
                || m_config.ConfigInfo.ExportOnlyInspectedObjects && m_model.SectionObservations == null)
            {
                return;
            }

            var sectionInspections = m_model.SectionInspections;
            // Section and lateral filters keep only the inspections whose section appears among
            // the filtered sections. Other filter values export every section inspection.
            if (m_config.ExportDataFilter == SewerItemType.Section
                                      || m_config.ExportDataFilter == SewerItemType.Lateral)
            {
                sectionInspections = sectionInspections.Where(insp => m_model.FilteredSections.Any(sec => sec.OBJ_PK == insp.INS_Section_FK));
            }
            foreach (var inspection in sectionInspections)
            {
                // With the Laterals limit, sections of type "SEC" are skipped, and with the
                // MainSections limit those of type "LAT".
                if (m_config.ConfigInfo.LimitExportedData == LimitExportedData.Laterals
                    && inspection.SECTION.OBJ_Type == "SEC")
                {
                    continue;
                }

                if (m_config.ConfigInfo.LimitExportedData == LimitExportedData.SectionsOnly
                    && inspection.SECTION.OBJ_Type == "LAT")
                {
                    continue;
                }

                // With only-inspected export, an inspection with no observation pointing to its
                // key is dropped.
                if (m_config.ConfigInfo.ExportOnlyInspectedObjects && !m_model.SectionObservations
                                                                               .Any(t => t.OBS_Inspection_FK == inspection.INS_PK))
                {
                    continue;
                }

                // Combined inspections are dropped only when extensions are off. With extensions
                // on, they stay and are flagged through ApplyValvaRiaExtensions.
                if (m_config.ConfigInfo.IgnoreCombinedInspections
                    && inspection.V_INS_Combined
                    && !m_config.AppendValvaRiaExtensions)
                {
                    continue;
                }

                // Must run before the ID is chosen. The IsDATAVER branch reads INS_MapNumber
                // directly, and RegenerateIds ensures it is non-empty.
                RegenerateIds(inspection);

                // The same value serves as both ObjId and Tid. Observations and files reference
                // the inspection through it.
                var insId = IsDATAVER ? inspection.INS_MapNumber : GetInspectionObjID(inspection);

                var untersuchung = new InspectionData
                {
                    ObjId = insId,
                    Tid = insId,
                    Art = InvestigationType,
                    Participant = GetParticipantName(),
                    Key = inspection.SECTION.OBJ_Key,
                    Dauer = GetDuration(inspection),
                    VideoMedia = inspection.INS_VideoMedia,
                    Purpose = inspection.INS_Purpose,
                    Status = inspection.INS_State,
                    MdDatenherr = GetParticipantName(),
                    BisPunktBezeichnung = GetNodeKeyById(GetToNodeId(inspection)),
                    Method = inspection.INS_Method,
                    Equipment = GetEquipment(inspection.INS_Equipment_REF),
                    Camera = GetEquipment(inspection.INS_Camera_REF),
                    Operator = GetOpertorKeyById(inspection.INS_Operator_REF),
                    VonPunktBezeichnung = GetNodeKeyById(GetFromNodeId(inspection)),
                    Weather = inspection.INS_Weather,
                    AbwasserbauwerkRef = GetAbwasserbauwerkRef(inspection.SECTION),
                    HaltungspunktRef = GetHaltungspunktRef(inspection.SECTION, inspection.INS_InspectionDir),
                    Bemerkung = inspection.INS_Memo,
                    InspectionType = InspectionType.SectionInspection,
                    VideoRef = inspection.INS_VideoRef,
                    Inspektionsrichtung = GetInspectionDirection(inspection),
                };

                ApplyValvaRiaExtensions(untersuchung, inspection);

                // The medium's path depends on the media settings. With export-and-import plus
                // relative paths, or with any other setting, it is the folder of the export file;
                // with export-and-import and absolute paths, it is the project path. A shared
                // medium keeps the path from the last inspection that used it.
                var datentraeger = GetDatentraeger(inspection.INS_VideoRef, inspection.INS_VideoMedia);
                if (datentraeger != null)
                {
                    if (m_config.ConfigInfo.MediaFilesSettings == MediaFilesOptions.ExportImportMediaFiles)
                    {
                        if (m_config.ConfigInfo.UseRelativeMediaFilesPath)
                        {
                            datentraeger.Pfad = System.IO.Path.GetDirectoryName(m_config.ExportFileName);
                        }
                        else
                        {
                            datentraeger.Pfad = m_config.ProjectPath;
                        }
                    }
                    else
                    {
                        datentraeger.Pfad = System.IO.Path.GetDirectoryName(m_config.ExportFileName);
                    }
                }

                // Date and inspected length are copied only when present, so missing values keep
                // the record's defaults.
                if (inspection.INS_StartDate.HasValue)
                {
                    untersuchung.InspDateTime = inspection.INS_StartDate.Value;
                }

                if (inspection.INS_InspectedLength.HasValue)
                {
                    untersuchung.InspectedLength = inspection.INS_InspectedLength.Value;
                }

                var inspectionPk = inspection.INS_PK;

                // Observations are built before this inspection is added to InspectionList, so ID
                // checks against that list see only earlier inspections.
                if (m_model.SectionObservations != null)
                {
                    CreateObservationForSectionInspection(untersuchung.Tid, untersuchung.ObjId,
                        m_model.SectionObservations.Where(f => f.OBS_Inspection_FK == inspectionPk),
                        datentraeger);
                }

                InspectionList.Add(untersuchung);
            }
        }

        /// <summary>
        /// Метод для получения NODE.OBJ_PK для конечной точки по текущей инспекции
        /// </summary>
        private Guid? GetToNodeId(SECINSP inspection)
        {
            // When turning against-flow inspections is enabled and the direction is 2, the end
            // node is the section's from-node, so the exported end follows the inspection path.
            if (m_config.TurnInspectionAgainstFlow && inspection.INS_InspectionDir == 2)
            {
                return inspection.SECTION.OBJ_FromNode_REF;
            }

            return inspection.SECTION.OBJ_ToNode_REF;
        }

        /// <summary>
        /// Метод для получения NODE.OBJ_PK для начальной точки по текущей инспекции
        /// </summary>
        private Guid? GetFromNodeId(SECINSP inspection)
        {
            // Mirror of GetToNodeId: an against-flow inspection with turning enabled starts at the
            // section's to-node.
            if (m_config.TurnInspectionAgainstFlow && inspection.INS_InspectionDir == 2)
            {
                return inspection.SECTION.OBJ_ToNode_REF;
            }

            return inspection.SECTION.OBJ_FromNode_REF;
        }

        private string GetSectionObjID(SECINSP inspection)
        {
            Action<string> setId = (string value) => inspection.SECTION.OBJ_SewerID = value;
            return GetIdAndRegenerateIfNeeded(inspection.SECTION.OBJ_SewerID, setId, inspection.INS_PK);
        }

        /// <summary>
        /// In the section pass, RegenerateIds has already filled INS_MapNumber, so the first branch
        /// returns it.
        /// </summary>
        private string GetInspectionObjID(SECINSP inspection)
        {
            if (!string.IsNullOrEmpty(inspection.INS_MapNumber))
            {
                return inspection.INS_MapNumber;
            }

            var secId = GetIdAndRegenerateIfNeeded(null, null, inspection.INS_PK);
            inspection.INS_MapNumber = secId;

            if (InspectionList.Any(insp => insp.Tid.Equals(inspection.INS_MapNumber)))
            {
                inspection.INS_MapNumber = GenerateUniqueIdentifier(inspection.INS_PK);
            }

            return secId;
        }

        /// <summary>
        /// Abhängig von der Fließrichtung oder Gegenfließrichtung
        /// </summary>
        private string GetInspectionDirection(SECINSP insp)
        {
            // Direction is exported only when ExportDir is set. Direction values other than 1 and
            // 2 give null.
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
        /// Turns each observation of one inspection into a damage record linked to the inspection
        /// through parentObjid, and adds a file record for each of its media rows when media export
        /// is on.
        /// </summary>
        private void CreateObservationForSectionInspection(string tid, string parentObjid,
            IEnumerable<SECOBS> secobs,
            MediumData datentraeger)
        {
            foreach (var observation in secobs)
            {
                var kanalschaden = new ObservationData
                {
                    Tid = string.IsNullOrEmpty(observation.OBS_O2_Value) ? null : observation.OBS_O2_Value,
                    ObjId = GetSectionObsId(observation),
                    Anmerkung = m_config.ExportObservationText ? observation.OBS_Observation : observation.OBS_Memo,
                    MdDatenherr = GetParticipantName(),
                    UntersuchungRef = new ReferenceNode { Value = parentObjid },
                    Q1Value = observation.OBS_Q1_Value,
                    Q2Value = observation.OBS_Q2_Value,
                    OpCode = observation.OBS_OpCode,
                    ClockPos1 = observation.OBS_ClockPos1,
                    ClockPos2 = observation.OBS_ClockPos2,
                    CdCode1 = observation.OBS_CD_Code1
                };

                kanalschaden.AtJoint = observation.OBS_AtJoint == true ? TrueText : FalseText;
                kanalschaden.TimeCtr = GetVideozaehler(observation);
                // A rating becomes the prefix EZ plus the number, for example 3 gives "EZ3". A
                // null rating stays null.
                kanalschaden.Einzelschadenklasse = observation.OBS_RateValue == null
                    ? null : "EZ" + Convert.ToString(observation.OBS_RateValue);

                ApplyValvaRiaExtensions(kanalschaden, observation);

                if (observation.OBS_Distance != null)
                {
                    kanalschaden.Distance = observation.OBS_Distance.Value;
                }
                // Media are read only when the export type is not DoNotExport and section media
                // rows were loaded.
                if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.DoNotExport
                    && m_model.SectionObservationMedias != null)
                {
                    var observationPk = observation.OBS_PK;
                    // Media rows are matched to this observation by foreign key. The folder comes
                    // from the media type through GetFilePath.
                    var fileInfos = m_model.SectionObservationMedias
                        .Where(f => f.OMM_Observation_FK == observationPk)
                        .Select(f => new FileProxy
                        {
                            Pk = f.OMM_PK,
                            FileType = f.OMM_Type,
                            FileName = f.OMM_FileName,
                            FilePath = GetFilePath(f),
                            TargetName = f.OMM_TargetName
                        });

                    foreach (var fileInfo in fileInfos)
                    {
                        // The section flag makes GetFileObjId look in the section media list.
                        CreateFileData("Kanalschaden", kanalschaden.ObjId, parentObjid, fileInfo, true, datentraeger);
                    }
                }

                ObservationsList.Add(kanalschaden);
            }
        }

        private static string GetFilePath(SECOBSMM media)
        {
            return GetFilePath("Sec", media.OMM_Type);
        }
        private static string GetFilePath(NODOBSMM media)
        {
            return GetFilePath("Nod", media.OMM_Type);
        }
        /// <summary>
        /// "CLI" maps to the video folder and any type starting with "PI" maps to the picture
        /// folder, each followed by Sec or Nod. For example, "PI2" on a node gives Picture\Nod.
        /// Other or null types give null.
        /// </summary>
        private static string GetFilePath(string secOrNod, string ommType)
        {
            if (ommType == "CLI")
            {
                return @"Video\" + secOrNod;
            }
            else if (ommType?.StartsWith("PI") == true)
            {
                return @"Picture\" + secOrNod;
            }

            return null;
        }

        /// <summary>
        /// Fills an empty observation ID on the entity with a generated one, so repeated calls
        /// return the same value.
        /// </summary>
        private string GetSectionObsId(SECOBS observation)
        {
            if (string.IsNullOrEmpty(observation.OBS_ID))
            {
                return observation.OBS_ID = GenerateUniqueIdentifier(observation.OBS_PK);
            }
            return observation.OBS_ID;
        }

        private void CreateDataSectionModelForNodes()
        {
            // The node pass runs only for the nodes-only or sections-laterals-and-nodes limits.
            // With only-inspected export, it also needs node observations to be loaded.
            if ((m_config.ConfigInfo.LimitExportedData != LimitExportedData.NodesOnly && m_config.ConfigInfo.LimitExportedData != LimitExportedData.SectionsLateralsAndNodes)
               || m_config.ConfigInfo.ExportOnlyInspectedObjects && m_model.NodeObservations == null)
            {
                return;
            }

            var nodInspections = m_model.NodeInspections;
            // Only the node filter restricts inspections to the filtered nodes. Section filters
            // leave node inspections unfiltered.
            if (m_config.ExportDataFilter == SewerItemType.Node)
            {
                nodInspections = nodInspections.Where(insp => m_model.FilteredNodes.Any(nod => nod.OBJ_PK == insp.INS_Node_FK));
            }
            foreach (var inspection in nodInspections)
            {
                if (m_config.ConfigInfo.ExportOnlyInspectedObjects && !m_model.NodeObservations
                                                                              .Any(t => t.OBS_Inspection_FK == inspection.INS_PK))
                {
                    continue;
                }

                RegenerateIds(inspection);

                // With the marker flag set, the map number filled by RegenerateIds is used.
                // Otherwise GetInspectionObjId returns the same non-empty map number through its
                // first branch.
                var insId = IsDATAVER ? inspection.INS_MapNumber : GetInspectionObjId(inspection);
                var untersuchung = new InspectionData
                {
                    ObjId = insId,
                    Tid = insId,
                    Art = InvestigationType,
                    Participant = GetParticipantName(),
                    Key = inspection.NODE.OBJ_Key,
                    Dauer = GetDuration(inspection),
                    VideoMedia = inspection.INS_VideoMedia,
                    Purpose = inspection.INS_Purpose,
                    Status = inspection.INS_State,
                    MdDatenherr = GetParticipantName(),
                    Method = inspection.INS_Method,
                    Equipment = GetEquipment(inspection.INS_Equipment_REF),
                    Camera = GetEquipment(inspection.INS_Camera_REF),
                    Operator = GetOpertorKeyById(inspection.INS_Operator_REF),
                    Weather = inspection.INS_Weather,
                    AbwasserbauwerkRef = GetAbwasserbauwerkRef(inspection.NODE),
                    InspectedLength = inspection.NODE.OBJ_DepthToInvert,
                    InspectionType = InspectionType.NodeInspection,
                    VideoRef = inspection.INS_VideoRef
                };

                // The medium record is created or reused here. In this pass its path is not set.
                var datentraeger = GetDatentraeger(inspection.INS_VideoRef, inspection.INS_VideoMedia);

                if (inspection.INS_StartDate.HasValue)
                {
                    untersuchung.InspDateTime = inspection.INS_StartDate.Value;
                }

                var inspectionPk = inspection.INS_PK;
                if (m_model.NodeObservations != null)
                {
                    CreateObservationForNodeInspection(untersuchung.Tid, untersuchung.ObjId,
                        m_model.NodeObservations.Where(f => f.OBS_Inspection_FK == inspectionPk),
                        datentraeger);
                }

                InspectionList.Add(untersuchung);
            }
        }

        private string GetNodeObjId(NODINSP inspection)
        {
            Action<string> setId = (string value) => inspection.NODE.OBJ_NodeID = value;
            return GetIdAndRegenerateIfNeeded(inspection.NODE.OBJ_NodeID, setId, inspection.INS_PK);
        }

        private string GetInspectionObjId(NODINSP inspection)
        {
            if (!string.IsNullOrEmpty(inspection.INS_MapNumber))
            {
                return inspection.INS_MapNumber;
            }

            var nodId = GetIdAndRegenerateIfNeeded(null, null, inspection.INS_PK);
            inspection.INS_MapNumber = inspection.NODE.OBJ_NodeID;

            if (InspectionList.Any(insp => insp.Tid.Equals(inspection.INS_MapNumber)))
            {
                inspection.INS_MapNumber = GenerateUniqueIdentifier(inspection.INS_PK);
            }

            return nodId;
        }

        /// <summary>
        /// Node counterpart of the section observation builder. It produces manhole records that
        /// also carry the part type and depth, and attaches media through the node media list.
        /// </summary>
        private void CreateObservationForNodeInspection(string tid, string parentObjid,
            IEnumerable<NODOBS> nodobs,
            MediumData datentraeger)
        {
            foreach (var observation in nodobs)
            {
                var manholeData = new ManholeData
                {
                    Tid = string.IsNullOrEmpty(observation.OBS_O2_Value) ? null : observation.OBS_O2_Value,
                    ObjId = GetManholeObsId(observation),
                    Anmerkung = m_config.ExportObservationText ? observation.OBS_Observation : observation.OBS_Memo,
                    MdDatenherr = GetParticipantName(),
                    UntersuchungRef = new ReferenceNode { Value = parentObjid },
                    Q1Value = observation.OBS_Q1_Value,
                    Q2Value = observation.OBS_Q2_Value,
                    OpCode = observation.OBS_OpCode,
                    ClockPos1 = observation.OBS_ClockPos1,
                    ClockPos2 = observation.OBS_ClockPos2,
                    CdCode1 = observation.OBS_CD_Code1
                };

                manholeData.AtJoint = observation.OBS_AtJoint == true ? TrueText : FalseText;
                manholeData.TimeCtr = GetVideozaehler(observation);
                manholeData.Einzelschadenklasse = observation.OBS_RateValue == null ? null : "EZ" + Convert.ToString(observation.OBS_RateValue);
                manholeData.Schachtbereich = observation.OBS_PartType;

                if (observation.OBS_Depth != null)
                {
                    manholeData.Depth = observation.OBS_Depth.Value;
                }

                var observationPk = observation.OBS_PK;
                if (m_config.ExportingMediaFilesType != ExportingMediaFilesType.DoNotExport
                    && m_model.NodeObservationMedias != null)
                {
                    // Grouping runs over all node media before the observation filter. When
                    // several rows share file name, key and path, only the first row is kept, and
                    // the file is attached here only if that row belongs to this observation.
                    var fileInfos = m_model.NodeObservationMedias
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

                    foreach (var fileInfo in fileInfos)
                    {
                        CreateFileData("Normschachtschaden", manholeData.ObjId, parentObjid, fileInfo, false, datentraeger);
                    }
                }

                ManholeList.Add(manholeData);
            }
        }

        private string GetManholeObsId(NODOBS observation)
        {
            if (string.IsNullOrEmpty(observation.OBS_ID))
            {
                return observation.OBS_ID = GenerateUniqueIdentifier(observation.OBS_PK);
            }
            return observation.OBS_ID;
        }

        /// <summary>
        /// Builds one file record and links it either to the inspection or to the observation,
        /// depending on its kind. It also decides whether a file path is written.
        /// </summary>
        private void CreateFileData(string className, string schadenObjid, string parentObjid, FileProxy fileInfo, bool isSection, MediumData datentraeger)
        {
            var fileData = new FileData
            {
                Tid = fileInfo.InterlisTID,
                ObjId = GetFileObjId(fileInfo.Pk, isSection),
                Kind = GetFileType(fileInfo.FileType),
                FileName = fileInfo.FileName,
                FilePath = fileInfo.FilePath,
                Klasse = className,
                MdDatenherr = GetParticipantName(),

                DatentraegerRef = datentraeger == null ? new ReferenceNode() : datentraeger.ObjId,

                IsSectionFile = isSection
            };

            // The path is dropped for export-and-import with relative paths and for do-not-copy.
            // Export-and-import with absolute paths keeps the folder from GetFilePath.
            if (m_config.ConfigInfo.MediaFilesSettings == MediaFilesOptions.ExportImportMediaFiles)
            {
                if (m_config.ConfigInfo.UseRelativeMediaFilesPath)
                {
                    fileData.FilePath = null;
                }
            }
            else if (m_config.ConfigInfo.MediaFilesSettings == MediaFilesOptions.DoNotCopyMediaFiles)
            {
                fileData.FilePath = null;
            }

            // Videos, panorama films and coordinator files attach to the inspection and take the
            // investigation class. Everything else, such as a "PI1" photo, attaches to the
            // observation and keeps the class passed in.
            if (fileData.Kind == "CLI" || fileData.Kind == "digitalesVideo" || fileData.Kind == "Panoramofilm" ||
                (fileData.Kind == "Andere" && fileInfo.FileType == "CSC")) // Coordinator File
            {
                fileData.Objekt = parentObjid;
                fileData.Klasse = InvestigationType;
            }
            else
            {
                fileData.Objekt = schadenObjid;
            }

            FilesList.Add(fileData);
        }

        /// <summary>
        /// Finds the media row by key in the section or node list and fills its ID on first use, so
        /// a file keeps the same ID if it is written again.
        /// </summary>
        private string GetFileObjId(Guid filePk, bool isSection)
        {
            if (isSection)
            {
                var secobsmm = m_model.SectionObservationMedias
                                      .FirstOrDefault(x => x.OMM_PK == filePk);
                if (string.IsNullOrEmpty(secobsmm.OMM_ID))
                {
                    secobsmm.OMM_ID = GenerateUniqueIdentifier(secobsmm.OMM_PK);
                }
                return secobsmm.OMM_ID;
            }
            else
            {
                var nodobsmm = m_model.NodeObservationMedias
                                      .FirstOrDefault(x => x.OMM_PK == filePk);
                if (string.IsNullOrEmpty(nodobsmm.OMM_ID))
                {
                    nodobsmm.OMM_ID = GenerateUniqueIdentifier(nodobsmm.OMM_PK);
                }
                return nodobsmm.OMM_ID;
            }
        }

        /// <summary>
        /// Fixed header naming the KEK model alias and the four referenced models. Only the
        /// application version in the comment varies.
        /// </summary>
        private static HeaderSection CreateHeaderSection()
        {
            return new HeaderSection
            {
                Comment = "Data generated by ValvaRia VX v" +
                    Application.Version + ", Sample Vendor AG, www.vendor.example",
                AliasModel = new Alias
                {
                    EntriesModel = new Entries[]
                    {
                        new Entries
                        {
                            For = "VSA_KEK"
                        }
                    }
                },
                Version = "2.3",
                Sender = "VSA",
                Models = new ModelItem[]
                {
                    new ModelItem
                    {
                        Name = "VSA_KEK",
                        Version = "15.07.2008",
                        Uri = "http://www.vsa.ch/models"
                    },
                    new ModelItem
                    {
                        Name = "SIA405_Abwasser",
                        Version = "15.07.2008",
                        Uri = "http://www.vsa.ch/models"
                    },
                    new ModelItem
                    {
                        Name = "SIA405_Base",
                        Version = "2008.07.03",
                        Uri = "http://www.interlis.ch/models"
                    },
                    new ModelItem
                    {
                        Name = "Base",
                        Version = "2008.07.03",
                        Uri = "http://www.interlis.ch/models"
                    }
                }
            };
        }

        /// <summary>
        /// The setter is called in both branches, with either the existing ID or a new one. For
        /// example, an empty sewer ID on a section is replaced on the entity and the new value is
        /// returned.
        /// </summary>
        private string GetIdAndRegenerateIfNeeded(string objId, Action<string> setId, Guid objPk)
        {
            string result;
            if (string.IsNullOrEmpty(objId))
            {
                result = this.GenerateUniqueIdentifier(objPk);
                setId(result);
            }
            else
            {
                result = objId;
                setId(objId);
            }

            return result;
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
        /// Duration in whole days, rounded up. For example, from 10:00 on one day to 09:00 two days
        /// later is about 1.96 days, giving 2. Equal times give 0, and a missing start or end gives
        /// 1.
        /// </summary>
        private int CalculateDuration(DateTime? start, DateTime? end)
        {
            if (!end.HasValue || !start.HasValue)
            {
                return 1;
            }

            return (int)Math.Ceiling((end.Value - start.Value).TotalDays);
        }

        /// <summary>
        /// An operator key with no match in the model gives an empty string.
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
        /// Returns an empty string when no equipment list was loaded or the key is not found.
        /// </summary>
        private string GetEquipment(Guid? pk)
        {
            if (m_model.Equipments == null)
            {
                return string.Empty;
            }

            var eq = m_model.Equipments.FirstOrDefault(f => f.EQ_PK == pk);
            if (eq == null)
            {
                return string.Empty;
            }

            return eq.EQ_Key;
        }

        /// <summary>
        /// A missing key, or no matching node, gives an empty string.
        /// </summary>
        private string GetNodeKeyById(Guid? guid)
        {
            if (!guid.HasValue)
            {
                return string.Empty;
            }

            return m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == guid.Value)?.OBJ_Key ?? string.Empty;
        }

        /// <summary>
        /// Uses the first participant of type "CON" and keeps at most 12 characters. For example, a
        /// 15-character name is cut to its first 12. A null name stays null.
        /// </summary>
        private string GetParticipantName()
        {
            if (m_model.Participants == null)
            {
                return string.Empty;
            }

            var participant = m_model.Participants.FirstOrDefault(f => f.P_Type == "CON");
            var name = participant != null ? participant.P_Name1 : string.Empty;
            if (name != null && name.Length > 12)
            {
                name = name.Substring(0, 12);
            }

            return name;
        }

        /// <summary>
        /// "CLI" maps to "digitalesVideo", photo types map to "Foto" and "SCA" maps to
        /// "Panoramofilm". "CSC" and any unknown or null type map to "Andere".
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

        private string CreateMedium()
        {
            var medium = new MediumData
            {
                ObjId = GenerateUniqueIdentifier(Guid.NewGuid()),
                Art = "Festplatte"
            };

            MediumList.Add(medium);
            return medium.ObjId;
        }

        /// <summary>
        /// Copies the collected lists into the output arrays, so records added after this call are
        /// not included. The batch ID also uses one counter step.
        /// </summary>
        private VsaKek GenerateModel()
        {
            var result = new VsaKek
            {
                Bid = GenerateUniqueIdentifier(Guid.NewGuid()),
                InspectionDataModel = InspectionList.ToArray(),
                ObservationDataModel = ObservationsList.ToArray(),
                FileDataModel = FilesList.ToArray(),
                ManholeDataModel = ManholeList.ToArray(),
                MediumDataModel = MediumList.ToArray()
            };

            // удаляем все носители (datentraeger), если отсутствуют видео или фотографии
            if (result.FileDataModel == null || result.FileDataModel.Length == 0)
                result.MediumDataModel = null;

            return result;
        }

        /// <summary>
        /// Takes the first characters of the key's hex digits without dashes (two by default) in
        /// lower case, and appends the counter padded to six digits. For example, a key starting
        /// "3F25" as the counter's first use gives the prefix, then "3f", then "000001". Above
        /// 999999 the suffix simply grows longer.
        /// </summary>
        private string GenerateUniqueIdentifier(Guid Id, int substring = 2)
        {
            const string pref = "ch223nsb";
            var short1 = Id.ToString().Replace("-", "").Substring(0, substring).ToLowerInvariant();
            return pref + short1 + (++m_lngCounter).ToString("000000");
        }

        private string GenerateNewUniqueIdentifier(Guid Id, string oldObjId, int substring = 2)
        {
            string newObjId;
            do
            {
                newObjId = GenerateUniqueIdentifier(Id, substring);
            } while (newObjId.Equals(oldObjId));

            return newObjId;
        }
    }
}
