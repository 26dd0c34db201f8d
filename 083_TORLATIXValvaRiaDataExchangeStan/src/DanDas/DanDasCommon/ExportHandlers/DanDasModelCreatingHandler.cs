/*
 * Builds a DanDas export model from the ValvaRia data held in an export context, and leaves the
 * shape of each standard-specific element to subclasses. HandleRequestInternal copies the export
 * config, the ValvaRia model and the media model from the context into properties. It then asks
 * the subclass for the root model and fills its section, lateral and manhole groups according to
 * the config flags. Finally it stores the root and media models back on the context. Each group is
 * built by walking objects in sort order, then their inspections, then their observations, calling
 * an abstract factory for each item and dropping null results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Extension;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Infrastructure;
using EF = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ExportHandlers
{
    /// <summary>
    /// Base for DanDas export handlers: subclasses supply the standard name and one factory per
    /// output element, and this class drives the traversal and offers lookups into the loaded
    /// ValvaRia model.
    /// </summary>
    public abstract class DanDasModelCreatingHandler : ModelCreatingHandler
    {
        /// <summary>
        /// Set at the start of each HandleRequestInternal call; every helper below reads these
        /// three properties, so they are null until a request has been handled.
        /// </summary>
        internal DataExchangeExportConfigDanDas ExportConfig { get; private set; }

        /// <summary>
        /// Source of all lookups: jobs, participants, sections, nodes, inspections, observations
        /// and media are all searched in these in-memory collections with FirstOrDefault or Where.
        /// </summary>
        internal ValvariaModelExport ValvaRiaModel { get; private set; }

        /// <summary>
        /// Never null after HandleRequestInternal: a new empty MediaModel replaces a missing one,
        /// and the same instance is written back to the context.
        /// </summary>
        internal MediaModel MediaModel { get; private set; }

        /// <summary>
        /// Root of the output, created by CreateDanDasModel and filled by GenerateStandardModel
        /// before it is stored on the context.
        /// </summary>
        private DanDasModelCommon _standardModel;

        /// <summary>
        /// Passed to EnsureStandardIsValid at the start of each request, together with the context.
        /// </summary>
        public abstract string DataExchangeStandard { get; }

        /// <summary>
        /// Called once per request; only the groups whose export flag is set are assigned on the
        /// returned object afterwards.
        /// </summary>
        public abstract DanDasModelCommon CreateDanDasModel();

        /// <summary>
        /// Called separately for the section group and for the lateral group, and the returned
        /// group's TVInspektion list is then overwritten with the built items.
        /// </summary>
        public abstract TVInspektionGroupCommon CreateTVInspektionModel();

        /// <summary>
        /// The returned group's Broendrapport2010 list is overwritten with the result of
        /// CreateBroendrapport2010s.
        /// </summary>
        public abstract Broendrapport2010GroupCommon CreateBroendrapport2020Model();

        /// <summary>
        /// Returning null skips this inspection together with all of its observations.
        /// </summary>
        public abstract TVInspektionType CreateSectionTVInspektion(
            EF.SECTION section,
            EF.SECINSP inspection);

        /// <summary>
        /// The mainline arguments are null when the lateral has no OBJ_Section_REF or when no
        /// matching section or inspection exists in the model.
        /// </summary>
        public abstract TVInspektionType CreateLateralTVInspektion(
            EF.SECTION lateral,
            EF.SECINSP inspection,
            EF.SECTION mainline,
            EF.SECINSP mainlineInspection);

        /// <summary>
        /// Called once per observation of an inspection in OBS_SortOrder, after
        /// SetObservationPhotoNumbers has run for that inspection; null is skipped.
        /// </summary>
        public abstract TVObs CreateSectionTVObsType(
            EF.SECTION section,
            EF.SECINSP inspection,
            EF.SECOBS observation);

        public abstract TVObs CreateLateralTVObsType(
            EF.SECTION lateral,
            EF.SECINSP inspection,
            EF.SECOBS observation);

        /// <summary>
        /// Returning null drops the node inspection, so no assessments, documents or connections
        /// are built for it.
        /// </summary>
        public abstract Broendrapport2010Type CreateManholeBroendrapport2010(EF.NODE node, EF.NODINSP inspection);

        /// <summary>
        /// Called for each node observation media row belonging to the inspection's observations,
        /// whatever its type; null is skipped.
        /// </summary>
        public abstract BRDokument CreateBRDokument(EF.NODE node, EF.NODINSP inspection, EF.NODOBSMM observationMedia);

        /// <summary>
        /// Called per node observation in OBS_SortOrder; null results are not added to
        /// BRVurderingItems.
        /// </summary>
        public abstract BRVurdering CreateBRVurdering(EF.NODE node, EF.NODINSP inspection, EF.NODOBS observation);

        /// <summary>
        /// Called for every entry of the node, once for each exported inspection of that node; null
        /// is skipped.
        /// </summary>
        public abstract BRTilslutning CreateBRTilslutning(EF.NODE node, EF.NODENTRY nodeEntry);

        public DanDasModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// The standard is checked before any state is read from the context.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, DataExchangeStandard);

            ExportConfig = context.GetConfig<DataExchangeExportConfigDanDas>();
            ValvaRiaModel = context.GetValvariaModel<ValvariaModelExport>();
            MediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            _standardModel = CreateDanDasModel();
            // GenerateStandardModel needs ExportConfig, ValvaRiaModel and MediaModel, so those
            // three are assigned first.
            GenerateStandardModel();

            // Both models are stored only after generation completes, so an exception during
            // generation leaves the context without them.
            context.SetStandardModel(_standardModel);
            context.SetMediaModel(MediaModel);
        }

        /// <summary>
        /// The three flags are independent; a group whose flag is off keeps whatever
        /// CreateDanDasModel gave it.
        /// </summary>
        private void GenerateStandardModel()
        {
            if (ExportConfig.ExportSections)
            {
                _standardModel.TVInspektionLedningGroup = CreateTVInspektionModel();
                _standardModel.TVInspektionLedningGroup.TVInspektion = CreateSectionTVInspektions();
            }

            if (ExportConfig.ExportLaterals)
            {
                _standardModel.TVInspektionStikGroup = CreateTVInspektionModel();
                _standardModel.TVInspektionStikGroup.TVInspektion = CreateLateralTVInspektions();
            }

            if (ExportConfig.ExportNodes)
            {
                _standardModel.Broendrapport2010Group = CreateBroendrapport2020Model();
                _standardModel.Broendrapport2010Group.Broendrapport2010 = CreateBroendrapport2010s();
            }
        }
        
        /// <summary>
        /// Converts a colon-separated counter into a digit string: each part is parsed with the
        /// invariant culture, truncated to an integer and padded to at least two digits. For
        /// example, "1:02:03.7" gives "01", "02", "03" and so "010203"; a part of 123 stays "123".
        /// A part that is not a number makes Convert.ToDecimal throw.
        /// </summary>
        public virtual string GetPositionFromVideoTimeCounter(string videoTimeCounter)
        {
            // Null and empty input give null instead of an empty string.
            if (string.IsNullOrEmpty(videoTimeCounter))
            {
                return null;
            }

            var ret = string.Concat(videoTimeCounter.Split(':').Select(t =>
            {
                return ((int)Convert.ToDecimal(t, CultureInfo.InvariantCulture)).ToString("00");
            }));

            return ret;
        }

        /// <summary>
        /// Media of a type starting with "PI" goes under Picture\Sec next to the export file, and
        /// everything else, including a null media row or null type, goes under Video\Sec.
        /// PrepareMediaModel reports the name through the callback, and ret stays null if the
        /// callback is never called.
        /// </summary>
        public virtual string GetMediaFilename(EF.SECOBSMM omm)
        {
            var type = omm?.OMM_Type?.StartsWith("PI") == true ? @"Picture\Sec" : @"Video\Sec";
            var folder = Path.Combine(Path.GetDirectoryName(ExportConfig.ExportFileName), type);

            string ret = null;
            PrepareMediaModel(omm, t => ret = t, folder);

            return ret.NullIfEmptyString();
        }

        /// <summary>
        /// Same as the section overload, but uses the Picture\Nod and Video\Nod folders for node
        /// media.
        /// </summary>
        public virtual string GetMediaFilename(EF.NODOBSMM omm)
        {
            var type = omm?.OMM_Type?.StartsWith("PI") == true ? @"Picture\Nod" : @"Video\Nod";
            var folder = Path.Combine(Path.GetDirectoryName(ExportConfig.ExportFileName), type);

            string ret = null;
            PrepareMediaModel(omm, t => ret = t, folder);

            return ret.NullIfEmptyString();
        }

        /// <summary>
        /// Resolves by the inspection's job FK; a null or empty FK falls back to the default TVI
        /// job.
        /// </summary>
        public virtual EF.JOB GetJob(EF.SECINSP inspection)
        {
            return GetJob(inspection.INS_Job_FK);
        }
     
        public virtual EF.JOB GetJob(EF.NODINSP inspection)
        {
            return GetJob(inspection.INS_Job_FK);
        }

        /// <summary>
        /// Guid.Empty selects the fallback branch, so this returns the default TVI job, or else the
        /// first TVI job, or else null.
        /// </summary>
        public virtual EF.JOB GetJob()
        {
            return GetJob(Guid.Empty);
        }

        /// <summary>
        /// Only a null or empty key uses the "TVI" fallback; a non-empty key that matches no job
        /// returns null rather than falling back.
        /// </summary>
        private EF.JOB GetJob(Guid? jobPk)
        {
            if (!jobPk.HasValue || jobPk == Guid.Empty)
            {
                var job = ValvaRiaModel.Jobs.FirstOrDefault(t => t.JOB_IsDefault == true && t.JOB_Type == "TVI");
                if (job == null)
                {
                    job = ValvaRiaModel.Jobs.FirstOrDefault(t => t.JOB_Type == "TVI");
                }
                return job;
            }
            else
            {
                var job = ValvaRiaModel.Jobs.FirstOrDefault(t => t.JOB_PK == jobPk.Value);
                return job;
            }
        }

        /// <summary>
        /// Looks up the participant linked to the job with the given type in Jobpxs; a missing link
        /// or a null JPX_Participant_REF counts as not found.
        /// </summary>
        private bool TryGetParticipantPk(Guid jobPk, string participantType, out Guid participantPk)
        {
            var participantPkObj = ValvaRiaModel.Jobpxs
                .FirstOrDefault(t => t.JPX_Job_FK == jobPk && t.JPX_Type == participantType)?.JPX_Participant_REF;

            // Only the "CON" type falls back to the default participant of that type when the job
            // has no link, so "CLI" and "ENG" lookups simply fail in that case.
            if (!participantPkObj.HasValue && participantType == "CON")
            {
                participantPkObj = ValvaRiaModel.Participants.FirstOrDefault(t => t.P_Type == participantType && t.P_IsDefault == true)?.P_PK;
            }

            if (participantPkObj.HasValue)
            {
                participantPk = participantPkObj.Value;
                return true;
            }

            participantPk = Guid.Empty;
            return false;
        }

        /// <summary>
        /// The six overloads below differ only in the inspection type and the participant code
        /// passed to GetParticipant.
        /// </summary>
        public virtual EF.PARTICIPANT GetClient(EF.SECINSP inspection)
        {
            var ret = GetParticipant(inspection.INS_Job_FK, "CLI");
            return ret;
        }

        public virtual EF.PARTICIPANT GetContractor(EF.SECINSP inspection)
        {
            var ret = GetParticipant(inspection.INS_Job_FK, "CON");
            return ret;
        }

        public virtual EF.PARTICIPANT GetEngineer(EF.SECINSP inspection)
        {
            var ret = GetParticipant(inspection.INS_Job_FK, "ENG");
            return ret;
        }

        public virtual EF.PARTICIPANT GetClient(EF.NODINSP inspection)
        {
            var ret = GetParticipant(inspection.INS_Job_FK, "CLI");
            return ret;
        }

        public virtual EF.PARTICIPANT GetContractor(EF.NODINSP inspection)
        {
            var ret = GetParticipant(inspection.INS_Job_FK, "CON");
            return ret;
        }

        public virtual EF.PARTICIPANT GetEngineer(EF.NODINSP inspection)
        {
            var ret = GetParticipant(inspection.INS_Job_FK, "ENG");
            return ret;
        }

        /// <summary>
        /// Returns null when the job FK is null, when no participant key is found, or when the key
        /// matches no row in Participants.
        /// </summary>
        private EF.PARTICIPANT GetParticipant(Guid? jobPk, string type)
        {
            Guid participantPk;
            if (jobPk.HasValue && TryGetParticipantPk(jobPk.Value, type, out participantPk))
            {
                return ValvaRiaModel.Participants.FirstOrDefault(t => t.P_PK == participantPk);
            }

            return null;
        }

        /// <summary>
        /// Unlike GetContractor(inspection), ignores jobs: takes the default "CON" participant, or
        /// else the first "CON" one, or null.
        /// </summary>
        public virtual EF.PARTICIPANT GetContractor()
        {
            var ret = ValvaRiaModel.Participants.FirstOrDefault(t => t.P_Type == "CON" && t.P_IsDefault == true);
            if (ret == null)
            {
                ret = ValvaRiaModel.Participants.FirstOrDefault(t => t.P_Type == "CON");
            }
            return ret;
        }

        public virtual EF.OPERATOR GetOperator(EF.SECINSP inspection)
        {
            var ret = GetOperator(inspection.INS_Operator_REF);
            return ret;
        }

        public virtual EF.OPERATOR GetOperator(EF.NODINSP inspection)
        {
            var ret = GetOperator(inspection.INS_Operator_REF);
            return ret;
        }

        /// <summary>
        /// A null reference or a key with no matching operator both give null.
        /// </summary>
        private EF.OPERATOR GetOperator(Guid? operatorPk)
        {
            if (!operatorPk.HasValue)
            {
                return null;
            }

            return ValvaRiaModel.Operators.FirstOrDefault(t => t.OP_PK == operatorPk.Value);
        }

        /// <summary>
        /// OBS_Char1 is passed both raw and parsed as an integer; when ToInteger yields null, 1 is
        /// used as the numeric argument to MapExport.
        /// </summary>
        public virtual int GetElementKode(EF.NODOBS observation)
        {
            var ret = DanDasMappingCommon.ElementKode.MapExport(observation.OBS_Char1, observation.OBS_Char1.ToInteger() ?? 1);

            return ret;
        }

        public virtual EF.EQUIPMENT GetTruck(EF.NODINSP inspection)
        {
            var ret = GetEquipment(inspection.INS_Equipment_REF);
            return ret;
        }

        public virtual EF.EQUIPMENT GetCamera(EF.NODINSP inspection)
        {
            var ret = GetEquipment(inspection.INS_Camera_REF);
            return ret;
        }

        /// <summary>
        /// Shared by GetTruck and GetCamera, which differ only in which inspection reference they
        /// pass.
        /// </summary>
        private EF.EQUIPMENT GetEquipment(Guid? eqPk)
        {
            if (!eqPk.HasValue)
            {
                return null;
            }

            return ValvaRiaModel.Equipments.FirstOrDefault(t => t.EQ_PK == eqPk);
        }

        /// <summary>
        /// Returns the first part of the node with type "COV", or null if the node has none.
        /// </summary>
        public virtual EF.NODPART GetCoverPart(EF.NODE node)
        {
            return GetNodePart(node.OBJ_PK, "COV");
        }

        private EF.NODPART GetNodePart(Guid nodePk, string type)
        {
            var ret = ValvaRiaModel.NodeParts.FirstOrDefault(t => t.NOP_Node_FK == nodePk && t.NOP_Type == type);

            return ret;
        }

        /// <summary>
        /// Matches an entry of the node whose drop equals the observation depth and whose clock
        /// position equals OBS_ClockPos1; both comparisons are exact equality, so values that
        /// differ only in rounding do not match.
        /// </summary>
        public virtual EF.NODENTRY GetNodeEntry(EF.NODE node, EF.NODOBS observation)
        {
            var ret = ValvaRiaModel.NodeEntries.FirstOrDefault(t =>
                t.NOE_Node_FK == node.OBJ_PK && 
                t.NOE_Drop == observation.OBS_Depth &&
                t.NOE_ClockPosition == observation.OBS_ClockPos1);

            return ret;
        }

        /// <summary>
        /// Searches the media of all observations of the inspection and returns the first row whose
        /// type is exactly "CLI", or null.
        /// </summary>
        public virtual EF.SECOBSMM GetVideo(EF.SECINSP inspection)
        {
            var obsPks = ValvaRiaModel.SectionObservations.Where(t => t.OBS_Inspection_FK == inspection.INS_PK)
                .Select(t => t.OBS_PK).ToList();
            var ret = ValvaRiaModel.SectionObservationMedias
                .FirstOrDefault(t => obsPks.Contains(t.OMM_Observation_FK) && t.OMM_Type == "CLI");

            return ret;
        }

        /// <summary>
        /// Media rows with a null type are excluded by the null-coalescing check rather than
        /// throwing.
        /// </summary>
        public virtual EF.SECOBSMM GetPhoto(EF.SECOBS observation)
        {
            var ret = ValvaRiaModel.SectionObservationMedias
                .FirstOrDefault(t => 
                    t.OMM_Observation_FK == observation.OBS_PK && 
                    (t.OMM_Type?.StartsWith("PI") ?? false));

            return ret;
        }

        /// <summary>
        /// Matches by the inspection's section, not by the inspection, so all inspections of one
        /// section get the same first statistic row.
        /// </summary>
        public virtual EF.SECSTAT GetStatistic(EF.SECINSP inspection)
        {
            var ret = ValvaRiaModel.SectionStatistics.FirstOrDefault(t => t.STA_Section_REF == inspection.INS_Section_FK);
            return ret;
        }

        public virtual EF.NODE GetInspectionStartNode(EF.SECTION section, EF.SECINSP inspection)
        {
            // INS_InspectionDir 2 means the run starts at the section's to-node; any other value,
            // including null, starts at the from-node.
            var nodePk = inspection.INS_InspectionDir == 2 ? section.OBJ_ToNode_REF : section.OBJ_FromNode_REF;

            if (!nodePk.HasValue)
            {
                return null;
            }

            var ret = ValvaRiaModel.Nodes.FirstOrDefault(t => t.OBJ_PK == nodePk.Value);
            return ret;
        }

        public virtual EF.NODE GetInspectionEndNode(EF.SECTION section, EF.SECINSP inspection)
        {
            // Mirror of GetInspectionStartNode: with direction 2 the end is the from-node,
            // otherwise the to-node.
            var nodePk = inspection.INS_InspectionDir == 2 ? section.OBJ_FromNode_REF : section.OBJ_ToNode_REF;

            if (!nodePk.HasValue)
            {
                return null;
            }

            var ret = ValvaRiaModel.Nodes.FirstOrDefault(t => t.OBJ_PK == nodePk.Value);
            return ret;
        }

        /// <summary>
        /// Given start and end from the two methods above, this returns the from-node in both
        /// directions: with direction 2, start is the to-node and end is the from-node, so end is
        /// returned.
        /// </summary>
        public virtual EF.NODE GetUpstreamNode(EF.SECINSP inspection, EF.NODE startNode, EF.NODE endNode)
        {
            if (inspection.INS_InspectionDir == 2)
            {
                return endNode;
            }

            return startNode;
        }

        /// <summary>
        /// Likewise this always yields the to-node when fed the start and end nodes computed above.
        /// </summary>
        public virtual EF.NODE GetDownstreamNode(EF.SECINSP inspection, EF.NODE startNode, EF.NODE endNode)
        {
            if (inspection.INS_InspectionDir == 2)
            {
                return startNode;
            }

            return endNode;
        }

        /// <summary>
        /// Returns null when the section has no from-node reference or when no node carries that
        /// key.
        /// </summary>
        public virtual EF.NODE GetUpstreamNode(EF.SECTION section)
        {
            if (!section.OBJ_FromNode_REF.HasValue)
            {
                return null;
            }

            return ValvaRiaModel.Nodes.FirstOrDefault(t => t.OBJ_PK == section.OBJ_FromNode_REF.Value);
        }

        public virtual EF.NODE GetDownstreamNode(EF.SECTION section)
        {
            if (!section.OBJ_ToNode_REF.HasValue)
            {
                return null;
            }

            return ValvaRiaModel.Nodes.FirstOrDefault(t => t.OBJ_PK == section.OBJ_ToNode_REF.Value);
        }

        /// <summary>
        /// Uses the default job from GetJob(), not the job of any inspection, so every element
        /// shares one reference system.
        /// </summary>
        public virtual ReferencesysType CreateReferencesysType()
        {
            var job = GetJob();
            var ret = new ReferencesysType()
            {
                KoordinatsysKode = job?.JOB_DefGridSystem.NullIfEmptyString(),
                KotesysKode = job?.JOB_DefStandard.NullIfEmptyString()
            };

            return ret;
        }

        /// <summary>
        /// The list holds at most one entry, the contractor from GetContractor(); it is empty, not
        /// null, when no contractor exists.
        /// </summary>
        public virtual FirmaGroup CreateFirmaGroups()
        {
            var ret = new FirmaGroup();

            var firmaItems = new List<FirmaType>();

            var contractor = GetContractor();
            if (contractor != null)
            {
                firmaItems.Add(new FirmaType()
                {
                    Firmanavn = contractor.P_Name1.NullIfEmptyString(),
                    Adresse = contractor.P_Address1.NullIfEmptyString(),
                    Bynavn = contractor.P_City.NullIfEmptyString(),
                    Postnr = contractor.P_ZipCode.NullIfEmptyString(),
                    Telefon = contractor.P_Phone.NullIfEmptyString()
                });
            }

            ret.Firma = firmaItems;

            return ret;
        }

        /// <summary>
        /// The observation sequence is enumerated here and again by the caller's loop; a deferred
        /// query is evaluated each time.
        /// </summary>
        public void SetObservationPhotoNumbers(IEnumerable<EF.SECOBS> observations)
        {
            // With no media collection there is nothing to number, so the method returns before
            // touching the observations.
            if (ValvaRiaModel.SectionObservationMedias == null)
            {
                return;
            }

            var observationPks = observations.Select(t => t.OBS_PK).ToList();
            // Only observations that have media get a dictionary entry; the full key list is still
            // passed so UpdateOMMPhotoNumbers receives the observation order.
            var dictObsOMMs = ValvaRiaModel.SectionObservationMedias
                .Where(t => observationPks.Contains(t.OMM_Observation_FK))
                .GroupBy(t => t.OMM_Observation_FK)
                .ToDictionary(t => t.Key, t => t.Cast<IObservationMedia>().ToList());

            InspectionPhotoNumberExtensions.UpdateOMMPhotoNumbers(observationPks, dictObsOMMs);
        }

        public void SetObservationPhotoNumbers(IEnumerable<EF.NODOBS> observations)
        {
            if (ValvaRiaModel.NodeObservationMedias == null)
            {
                return;
            }

            var observationPks = observations.Select(t => t.OBS_PK).ToList();
            var dictObsOMMs = ValvaRiaModel.NodeObservationMedias
                .Where(t => observationPks.Contains(t.OMM_Observation_FK))
                .GroupBy(t => t.OMM_Observation_FK)
                .ToDictionary(t => t.Key, t => t.Cast<IObservationMedia>().ToList());

            InspectionPhotoNumberExtensions.UpdateOMMPhotoNumbers(observationPks, dictObsOMMs);
        }

        /// <summary>
        /// Exports every non-"LAT" section in OBJ_SortOrder with each inspection that is completed,
        /// abandoned or combined; other inspections are left out.
        /// </summary>
        public virtual List<TVInspektionType> CreateSectionTVInspektions()
        {
            var sectionElements = new List<TVInspektionType>();

            var sections = ValvaRiaModel.Sections.Where(t => t.OBJ_Type != "LAT").OrderBy(t => t.OBJ_SortOrder).ToList();
            var sectionPks = sections.Select(t => t.OBJ_PK).ToList();
            // Grouping the inspections once avoids a scan of SectionInspections for every section;
            // within a section, inspections keep their order in the model.
            var dictSectionInspections = ValvaRiaModel.SectionInspections
                .Where(t => sectionPks.Contains(t.INS_Section_FK) && (t.V_INS_Completed || t.V_INS_Abandoned || t.V_INS_Combined))
                .GroupBy(t => t.INS_Section_FK)
                .ToDictionary(t => t.Key, t => t.ToList());

            foreach (var section in sections)
            {
                // Sections without a qualifying inspection produce no element.
                if (dictSectionInspections.TryGetValue(section.OBJ_PK, out var sectionInspections) && sectionInspections?.Count > 0)
                {
                    foreach (var sectionInspection in sectionInspections)
                    {
                        var newSectionElement = CreateSectionTVInspektion(section, sectionInspection);
                        if (newSectionElement != null)
                        {
                            sectionElements.Add(newSectionElement);

                            // The factory may leave TVObsItems null, so an empty list is ensured
                            // before observations are added.
                            newSectionElement.TVObsItems = newSectionElement.TVObsItems ?? new List<TVObs>();

                            var observations = ValvaRiaModel.SectionObservations.Where(t => t.OBS_Inspection_FK == sectionInspection.INS_PK).OrderBy(t => t.OBS_SortOrder);
                            // Runs before the observation loop so that any numbering it applies to
                            // the media rows is already in place when each observation element is
                            // created.
                            SetObservationPhotoNumbers(observations);
                            foreach (var observation in observations)
                            {
                                var newObservationElement = CreateSectionTVObsType(section, sectionInspection, observation);
                                if (newObservationElement != null)
                                {
                                    newSectionElement.TVObsItems.Add(newObservationElement);
                                }
                            }
                        }
                    }
                }
            }

            return sectionElements;
        }

        /// <summary>
        /// Same traversal as CreateSectionTVInspektions but for "LAT" sections, with each lateral's
        /// referenced mainline section and an inspection of it passed to the factory.
        /// </summary>
        public virtual List<TVInspektionType> CreateLateralTVInspektions()
        {
            var lateralElements = new List<TVInspektionType>();

            var laterals = ValvaRiaModel.Sections.Where(t => t.OBJ_Type == "LAT").OrderBy(t => t.OBJ_SortOrder).ToList();
            var lateralPks = laterals.Select(t => t.OBJ_PK).ToList();
            var dictLateralInspections = ValvaRiaModel.SectionInspections
                .Where(t => lateralPks.Contains(t.INS_Section_FK) && (t.V_INS_Completed || t.V_INS_Abandoned || t.V_INS_Combined))
                .GroupBy(t => t.INS_Section_FK)
                .ToDictionary(t => t.Key, t => t.ToList());

            var mainlinePks = laterals.Where(t => t.OBJ_Section_REF.HasValue).Select(t => t.OBJ_Section_REF.Value).Distinct().ToList();
            // ToDictionary throws if two sections share an OBJ_PK among the referenced mainlines.
            var dictSections = ValvaRiaModel.Sections.Where(t => mainlinePks.Contains(t.OBJ_PK)).ToDictionary(t => t.OBJ_PK, t => t);
            // For each mainline, the first inspection in the model is taken whatever its status,
            // unlike the status filter applied to the laterals themselves.
            var dictSectionInspections2 = ValvaRiaModel.SectionInspections
                .Where(t => mainlinePks.Contains(t.INS_Section_FK))
                .GroupBy(t => t.INS_Section_FK)
                .ToDictionary(t => t.Key, t => t.First());

            foreach (var section in laterals)
            {
                if (dictLateralInspections.TryGetValue(section.OBJ_PK, out var sectionInspections) && sectionInspections?.Count > 0)
                {
                    foreach (var sectionInspection in sectionInspections)
                    {
                        EF.SECTION mainlineSection = null;
                        EF.SECINSP mainlineInspection = null;
                        // The mainline values are reset to null for each inspection, so a lateral
                        // without a reference never reuses an earlier lateral's mainline.
                        if (section.OBJ_Section_REF.HasValue)
                        {
                            dictSections.TryGetValue(section.OBJ_Section_REF.Value, out mainlineSection);
                            dictSectionInspections2.TryGetValue(section.OBJ_Section_REF.Value, out mainlineInspection);
                        }

                        var newSectionElement = CreateLateralTVInspektion(section, sectionInspection, mainlineSection, mainlineInspection);
                        if (newSectionElement != null)
                        {
                            lateralElements.Add(newSectionElement);

                            newSectionElement.TVObsItems = newSectionElement.TVObsItems ?? new List<TVObs>();

                            var observations = ValvaRiaModel.SectionObservations.Where(t => t.OBS_Inspection_FK == sectionInspection.INS_PK).OrderBy(t => t.OBS_SortOrder);
                            SetObservationPhotoNumbers(observations);
                            foreach (var observation in observations)
                            {
                                var newObservationElement = CreateLateralTVObsType(section, sectionInspection, observation);
                                if (newObservationElement != null)
                                {
                                    newSectionElement.TVObsItems.Add(newObservationElement);
                                }
                            }
                        }
                    }
                }
            }

            return lateralElements;
        }

        /// <summary>
        /// Exports every node in OBJ_SortOrder with all of its inspections; no status filter is
        /// applied here, unlike the section and lateral exports.
        /// </summary>
        public virtual List<Broendrapport2010Type> CreateBroendrapport2010s()
        {
            var ret = new List<Broendrapport2010Type>();

            var nodes = ValvaRiaModel.Nodes.OrderBy(t => t.OBJ_SortOrder).ToList();
            var nodePks = nodes.Select(t => t.OBJ_PK).ToList();
            var dictNodeInspections = ValvaRiaModel.NodeInspections
                .Where(t => nodePks.Contains(t.INS_Node_FK))
                .GroupBy(t => t.INS_Node_FK)
                .ToDictionary(t => t.Key, t => t.ToList());

            foreach (var node in nodes)
            {
                if (dictNodeInspections.TryGetValue(node.OBJ_PK, out var nodeInspections) && nodeInspections?.Count > 0)
                {
                    foreach (var nodeInspection in nodeInspections)
                    {
                        var newManholeElement = CreateManholeBroendrapport2010(node, nodeInspection);
                        if (newManholeElement != null)
                        {
                            ret.Add(newManholeElement);

                            newManholeElement.BRVurderingItems = newManholeElement.BRVurderingItems ?? new List<BRVurdering>();
                            
                            // This ordered query is enumerated three times: for photo numbering,
                            // for the assessment loop and for the document key list.
                            var observations = ValvaRiaModel.NodeObservations.Where(t => t.OBS_Inspection_FK == nodeInspection.INS_PK).OrderBy(t => t.OBS_SortOrder);
                            SetObservationPhotoNumbers(observations);
                            foreach (var observation in observations)
                            {
                                var newObservationElement = CreateBRVurdering(node, nodeInspection, observation);
                                if (newObservationElement != null)
                                {
                                    newManholeElement.BRVurderingItems.Add(newObservationElement);
                                }
                            }

                            newManholeElement.BRDokumentItems = newManholeElement.BRDokumentItems ?? new List<BRDokument>();
                            // Documents come from the media of this inspection's observations, in
                            // the order of NodeObservationMedias, not in observation order.
                            var obsPks = observations.Select(t => t.OBS_PK).ToList();
                            var omms = ValvaRiaModel.NodeObservationMedias.Where(t => obsPks.Contains(t.OMM_Observation_FK));
                            foreach (var omm in omms)
                            {
                                var newBrDokumentElement = CreateBRDokument(node, nodeInspection, omm);
                                if (newBrDokumentElement != null)
                                {
                                    newManholeElement.BRDokumentItems.Add(newBrDokumentElement);
                                }
                            }

                            newManholeElement.BRTilslutningItems = newManholeElement.BRTilslutningItems ?? new List<BRTilslutning>();
                            // Entries belong to the node, not the inspection, so a node with two
                            // exported inspections gets the same connections in both reports.
                            var nodeEntries = ValvaRiaModel.NodeEntries.Where(t => t.NOE_Node_FK == node.OBJ_PK).OrderBy(t => t.NOE_SortOrder);
                            foreach (var nodeEntry in nodeEntries)
                            {
                                var newBrTilslutningElement = CreateBRTilslutning(node, nodeEntry);
                                if (newBrTilslutningElement != null)
                                {
                                    newManholeElement.BRTilslutningItems.Add(newBrTilslutningElement);
                                }
                            }
                        }
                    }
                }
            }

            return ret;
        }
    }
}
