/*
 * Maps a parsed DanDas model into the rows of a ValvaRia import model: manhole reports from
 * Broendrapport2010Group, and main-line and lateral TV inspections from the two TVInspektion
 * groups. HandleRequestInternal reads the standard model, target model, config and media model
 * from the context and adds one project. It then creates the lookup rows (jobs, operators,
 * participants, equipment) before any node, section or lateral, because those later steps resolve
 * their references through the name-to-key dictionaries the first pass fills. Nodes and sections
 * are found or created by searching the target model's lists, so keys repeated across reports
 * share one row. Many per-item mapping methods are virtual, while the loops that call them and the
 * creation of lookup rows are private.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.ImportHandlers
{
    /// <summary>
    /// A concrete subclass supplies DataExchangeStandard; the shared mapping order lives in
    /// HandleRequestInternal.
    /// </summary>
    public abstract class DanDasImportVxModelMappingHandler : VxModelMappingHandler
    {
        #region Fields

        /// <summary>
        /// Equipment keys are built as type + "_" + name, for example "TVV_12". The values are
        /// EQ_PK of rows already added to ValvaRiaModel.Equipments.
        /// </summary>
        private readonly Dictionary<String, Guid> _mapEquipmentNamePk = new Dictionary<String, Guid>();
        /// <summary>
        /// Participant keys use the same type_name form with types CLI, CON and ENG. A name listed
        /// under two roles therefore yields two rows and two keys.
        /// </summary>
        private readonly Dictionary<String, Guid> _mapParticipantNamePk = new Dictionary<String, Guid>();
        /// <summary>
        /// Operators and jobs (next field) are keyed by the bare name. Lookups are case-sensitive
        /// because these dictionaries use the default string comparer.
        /// </summary>
        private readonly Dictionary<String, Guid> _mapOperatorNamePk = new Dictionary<String, Guid>();
        private readonly Dictionary<String, Guid> _mapJobNamePk = new Dictionary<String, Guid>();

        internal Dictionary<string, NODE> _nodesByKey;
        internal Dictionary<string, SECTION> _sectionsByExternalId;

        #endregion


        #region Protected Properties

        /// <summary>
        /// Passed to EnsureStandardIsValid at the start of each request, before any model is read.
        /// </summary>
        public abstract string DataExchangeStandard { get; }

        /// <summary>
        /// These are assigned at the start of HandleRequestInternal and are unset until then. Every
        /// helper below that reads them must therefore run inside a request.
        /// </summary>
        internal DanDasModelCommon StandardModel { get; private set; }
        internal DataExchangeImportConfig ImportConfig { get; private set; }
        internal IExchangeLogger ImportLogger { get; private set; }
        internal ValvariaModelImport ValvaRiaModel { get; private set; }
        internal MediaImportModel MediaModel { get; private set; }
        internal Guid ProjectId { get; private set; }

        #endregion


        #region Constructor

        /// <summary>
        /// Passes the next handler of the chain to the base class; no state is set here.
        /// </summary>
        public DanDasImportVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        #endregion


        #region Request Handler (Public Method)

        /// <summary>
        /// Runs the whole mapping once per request. Context data is stored in the properties first
        /// because every helper reads it from there.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, DataExchangeStandard);

            ImportLogger = context.Logger;

            // The four models are fetched by type from the context. The standard model is the
            // parsed source, and ValvaRiaModel is the target that every Create and Handle method
            // appends rows to.
            StandardModel = context.GetStandardModel<DanDasModelCommon>();
            ValvaRiaModel = context.GetValvariaModel<ValvariaModelImport>();
            ImportConfig = context.GetConfig<DataExchangeImportConfig>();
            MediaModel = context.GetMediaModel<MediaImportModel>();

            // 1) Create a project row, store pk in ProjectId
            var project = CreateProject(context);
            // The project is added before any node or section, since GetOrCreateNode and
            // GetOrCreateSection stamp ProjectId onto each new row.
            ValvaRiaModel.Projects.Add(project);
            ProjectId = project.PRJ_PK;

            // These caches are reset on every request, but the lookups shown search the ValvaRia
            // model lists directly.
            _nodesByKey = new Dictionary<string, NODE>();
            _sectionsByExternalId = new Dictionary<string, SECTION>();

            // The lookup rows must exist before the Handle passes. SetJob, GetOperatorPk,
            // GetEquipmentPk and GetParticipantPk only read the name maps filled here, and they
            // return null for names not registered.
            CreateJobs();
            CreateOperators();
            CreateParticipants();
            CreateEquipments();

            // Sections are handled before laterals because HandleLateralInspection searches
            // ValvaRiaModel.Sections and SectionObservations for the main line and the observation
            // to link the lateral to. Sections and laterals also create nodes on demand.
            HandleNodes();
            HandleSections();
            HandleLaterals();
        }

        #endregion
        #region Create Jobs, Operators, Participants, Equipments

        /// <summary>
        /// Collects Sagsnavn from all three groups. Each group's names are deduplicated, then the
        /// combined list is deduplicated again, so CreateJob sees each non-empty name once; null or
        /// empty names get no job.
        /// </summary>
        private void CreateJobs()
        {
            var jobs = new List<string>();
            // With a missing group or list, null > 0 is false, so the block is skipped rather than
            // throwing.
            if (StandardModel.Broendrapport2010Group?.Broendrapport2010?.Count > 0)
            {
                jobs.AddRange(StandardModel.Broendrapport2010Group.Broendrapport2010.Select(t => t.Sagsnavn).Distinct());
            }
            if (StandardModel.TVInspektionLedningGroup?.TVInspektion?.Count > 0)
            {
                jobs.AddRange(StandardModel.TVInspektionLedningGroup.TVInspektion.Select(t => t.Sagsnavn).Distinct());
            }
            if (StandardModel.TVInspektionStikGroup?.TVInspektion?.Count > 0)
            {
                jobs.AddRange(StandardModel.TVInspektionStikGroup.TVInspektion.Select(t => t.Sagsnavn).Distinct());
            }
            jobs.Where(t => !string.IsNullOrEmpty(t))
                .Distinct().ForEach(t => { CreateJob(t); });
        }

        /// <summary>
        /// Each job gets the model's default templates and catalogs for sections, laterals and
        /// nodes; SetJob later copies the matching pair onto inspections. Dictionary.Add throws on
        /// a key already present, which the distinct list in CreateJobs prevents within one pass.
        /// </summary>
        internal void CreateJob(String jobKey)
        {
            var job = new JOB
            {
                JOB_PK = Guid.NewGuid(),
                JOB_Key = jobKey,
                JOB_Type = "TVI",
                JOB_DefSectionTpl_REF = ValvaRiaModel.DefaultSecTemplateId,
                JOB_DefLateralTpl_REF = ValvaRiaModel.DefaultLatTemplateId,
                JOB_DefNodeTpl_REF = ValvaRiaModel.DefaultNodTemplateId,
                JOB_DefSectionCat_REF = ValvaRiaModel.DefaultSecCatalogId,
                JOB_DefLateralCat_REF = ValvaRiaModel.DefaultLatCatalogId,
                JOB_DefNodeCat_REF = ValvaRiaModel.DefaultNodCatalogId
            };
            _mapJobNamePk.Add(jobKey, job.JOB_PK);
            ValvaRiaModel.Jobs.Add(job);
        }

        /// <summary>
        /// Returns null for an empty name or for a name no job was created for, e.g. a report whose
        /// Sagsnavn is blank.
        /// </summary>
        public Guid? GetJobPk(String jobKey)
        {
            if (String.IsNullOrEmpty(jobKey))
                return null;

            if (_mapJobNamePk.TryGetValue(jobKey, out var pkGuid))
            {
                return pkGuid;
            }
            return null;
        }

        /// <summary>
        /// When no job is found, jobPk is null and FirstOrDefault matches nothing, so the template
        /// and catalog references become null too. Node inspections always take the node template
        /// and catalog.
        /// </summary>
        public virtual void SetJob(Broendrapport2010Type broendrapport, NODINSP inspection)
        {
            var jobPk = GetJobPk(broendrapport.Sagsnavn);
            var job = ValvaRiaModel.Jobs.FirstOrDefault(t => t.JOB_PK == jobPk);
            inspection.INS_Job_FK = jobPk;
            inspection.INS_Template_REF = job?.JOB_DefNodeTpl_REF;
            inspection.INS_Catalog_REF = job?.JOB_DefNodeCat_REF;
        }

        /// <summary>
        /// forLaterals selects the lateral template and catalog; with the default false, the
        /// section ones are used.
        /// </summary>
        public virtual void SetJob(TVInspektionType tvInspektion, SECINSP inspection, Boolean forLaterals = false)
        {
            var jobPk = GetJobPk(tvInspektion.Sagsnavn);
            var job = ValvaRiaModel.Jobs.FirstOrDefault(t => t.JOB_PK == jobPk);
            inspection.INS_Job_FK = jobPk;
            inspection.INS_Template_REF = forLaterals ? job?.JOB_DefLateralTpl_REF : job?.JOB_DefSectionTpl_REF;
            inspection.INS_Catalog_REF = forLaterals ? job?.JOB_DefLateralCat_REF : job?.JOB_DefSectionCat_REF;
        }

        /// <summary>
        /// Equipment rows come from Vognnummer in all three groups, all with type TVV.
        /// GetEquipmentPk must be called with the same TVV type to find them.
        /// </summary>
        private void CreateEquipments()
        {
            var participants = new List<string>();
            if (StandardModel.Broendrapport2010Group?.Broendrapport2010?.Count > 0)
            {
                participants.AddRange(StandardModel.Broendrapport2010Group.Broendrapport2010.Select(t => t.Vognnummer).Distinct());
            }
            if (StandardModel.TVInspektionLedningGroup?.TVInspektion?.Count > 0)
            {
                participants.AddRange(StandardModel.TVInspektionLedningGroup.TVInspektion.Select(t => t.Vognnummer).Distinct());
            }
            if (StandardModel.TVInspektionStikGroup?.TVInspektion?.Count > 0)
            {
                participants.AddRange(StandardModel.TVInspektionStikGroup.TVInspektion.Select(t => t.Vognnummer).Distinct());
            }
            participants.Where(t => !string.IsNullOrEmpty(t))
                .Distinct().ForEach(t => { CreateEquipment(t, "TVV"); });
        }
        /// <summary>
        /// EQ_SortOrder is the map count before adding plus one, so equipment gets 1, 2, 3 in
        /// creation order.
        /// </summary>
        private void CreateEquipment(String eqName, String eqType)
        {
            var pushingGear = new EQUIPMENT
            {
                EQ_PK = Guid.NewGuid(),
                EQ_Key = eqName,
                EQ_Type = eqType,
                EQ_SortOrder = _mapEquipmentNamePk.Count + 1
            };
            // Add throws on a repeated key; CreateEquipments passes each name once.
            _mapEquipmentNamePk.Add(eqType + "_" + eqName, pushingGear.EQ_PK);
            ValvaRiaModel.Equipments.Add(pushingGear);
        }

        /// <summary>
        /// Rebuilds the type_name key used by CreateEquipment. A different type returns null even
        /// when the name exists.
        /// </summary>
        public Guid? GetEquipmentPk(String participantName, String participantType)
        {
            if (String.IsNullOrEmpty(participantName))
                return null;

            if (_mapEquipmentNamePk.TryGetValue(participantType + "_" + participantName, out var pkGuid))
            {
                return pkGuid;
            }
            return null;
        }

        /// <summary>
        /// Three lists are built from each group: Kundenavn created as CLI, Entreprenoer as CON and
        /// Projekterende as ENG, in that order. All three share one map, so P_SortOrder runs on
        /// across roles: two CLI rows get 1 and 2, and the first CON row gets 3.
        /// </summary>
        private void CreateParticipants()
        {
            var contractors = new List<string>();
            var companies = new List<string>();
            var participants = new List<string>();
            if (StandardModel.Broendrapport2010Group?.Broendrapport2010?.Count > 0)
            {
                contractors.AddRange(StandardModel.Broendrapport2010Group.Broendrapport2010.Select(t => t.Kundenavn).Distinct());
                companies.AddRange(StandardModel.Broendrapport2010Group.Broendrapport2010.Select(t => t.Entreprenoer).Distinct());
                participants.AddRange(StandardModel.Broendrapport2010Group.Broendrapport2010.Select(t => t.Projekterende).Distinct());
            }
            if (StandardModel.TVInspektionLedningGroup?.TVInspektion?.Count > 0)
            {
                contractors.AddRange(StandardModel.TVInspektionLedningGroup.TVInspektion.Select(t => t.Kundenavn).Distinct());
                companies.AddRange(StandardModel.TVInspektionLedningGroup.TVInspektion.Select(t => t.Entreprenoer).Distinct());
                participants.AddRange(StandardModel.TVInspektionLedningGroup.TVInspektion.Select(t => t.Projekterende).Distinct());
            }
            if (StandardModel.TVInspektionStikGroup?.TVInspektion?.Count > 0)
            {
                contractors.AddRange(StandardModel.TVInspektionStikGroup.TVInspektion.Select(t => t.Kundenavn).Distinct());
                companies.AddRange(StandardModel.TVInspektionStikGroup.TVInspektion.Select(t => t.Entreprenoer).Distinct());
                participants.AddRange(StandardModel.TVInspektionStikGroup.TVInspektion.Select(t => t.Projekterende).Distinct());
            }
            contractors.Where(t => !string.IsNullOrEmpty(t))
                .Distinct().ForEach(t => { CreateParticipant(t, "CLI"); });
            companies.Where(t => !string.IsNullOrEmpty(t))
                .Distinct().ForEach(t => { CreateParticipant(t, "CON"); });
            participants.Where(t => !string.IsNullOrEmpty(t))
                .Distinct().ForEach(t => { CreateParticipant(t, "ENG"); });
        }

        /// <summary>
        /// P_Key and P_Name1 both take the raw name, while the map key adds the role prefix, e.g. a
        /// CON name is stored under "CON_" plus the name.
        /// </summary>
        private void CreateParticipant(String participantName, String participantType)
        {
            var participant = new PARTICIPANT
            {
                P_PK = Guid.NewGuid(),
                P_Key = participantName,
                P_Type = participantType,
                P_Name1 = participantName,
                P_SortOrder = _mapParticipantNamePk.Count + 1
            };
            // Add throws on a repeated key, which the distinct lists in CreateParticipants prevent
            // within one role.
            _mapParticipantNamePk.Add(participantType + "_" + participantName, participant.P_PK);
            ValvaRiaModel.Participants.Add(participant);
        }

        public Guid? GetParticipantPk(String participantName, String participantType)
        {
            if (String.IsNullOrEmpty(participantName))
                return null;

            if (_mapParticipantNamePk.TryGetValue(participantType + "_" + participantName, out var pkGuid))
            {
                return pkGuid;
            }
            return null;
        }

        /// <summary>
        /// Operators come from Operatoer in all three groups, deduplicated with blanks dropped;
        /// each becomes an OPERATOR of type OPE.
        /// </summary>
        private void CreateOperators()
        {
            var operators = new List<string>();
            if (StandardModel.Broendrapport2010Group?.Broendrapport2010?.Count > 0)
            {
                operators.AddRange(StandardModel.Broendrapport2010Group.Broendrapport2010.Select(t => t.Operatoer).Distinct());
            }
            if (StandardModel.TVInspektionLedningGroup?.TVInspektion?.Count > 0)
            {
                operators.AddRange(StandardModel.TVInspektionLedningGroup.TVInspektion.Select(t => t.Operatoer).Distinct());
            }
            if (StandardModel.TVInspektionStikGroup?.TVInspektion?.Count > 0)
            {
                operators.AddRange(StandardModel.TVInspektionStikGroup.TVInspektion.Select(t => t.Operatoer).Distinct());
            }
            operators.Where(t => !string.IsNullOrEmpty(t))
                .Distinct().ForEach(t => { CreateOperator(t); });
        }

        /// <summary>
        /// Sort order follows creation, starting at 1.
        /// </summary>
        private void CreateOperator(String operatorName)
        {
            var participant = new OPERATOR
            {
                OP_PK = Guid.NewGuid(),
                OP_Type = "OPE",
                OP_Key = operatorName,
                OP_Name1 = operatorName,
                OP_SortOrder = _mapOperatorNamePk.Count + 1,
            };
            _mapOperatorNamePk.Add(operatorName, participant.OP_PK);
            ValvaRiaModel.Operators.Add(participant);
        }

        public Guid? GetOperatorPk(String operatorName)
        {
            if (String.IsNullOrEmpty(operatorName))
                return null;
            if (_mapOperatorNamePk.TryGetValue(operatorName, out var pkGuid))
            {
                return pkGuid;
            }
            return null;
        }

        #endregion

        #region Handling Nodes (Brønde)
        /// <summary>
        /// Only Broendrapport2010Group feeds this pass; a missing or empty group makes it a no-op.
        /// </summary>
        private void HandleNodes()
        {
            var group = StandardModel.Broendrapport2010Group;
            if (group == null || !(group.Broendrapport2010?.Count > 0))
            {
                return;
            }
            foreach (var broendrapport in group.Broendrapport2010)
            {
                HandleNodeInspection(broendrapport);
            }
        }
        /// <summary>
        /// Each report updates one node found or created by Broendnr. Two reports for the same
        /// manhole share a node, and the later one overwrites its attributes, while each report
        /// adds its own NODINSP.
        /// </summary>
        public virtual void HandleNodeInspection(Broendrapport2010Type broendrapport)
        {
            // create or update node
            var node = GetOrCreateNode(broendrapport.Broendnr);
            node.OBJ_Street = broendrapport.Vejnavn.NullIfEmptyString();
            node.OBJ_StreetKey = broendrapport.Adressenr.ToNullableString();
            // Missing coordinates or cover level become 0 through GetValueOrDefault, not null. For
            // example, a report with only X set yields a point with Y 0 and Z 0.
            node.UpdateCoverPoint(new Point3D
            {
                X = (double)broendrapport.XKoordinat.GetValueOrDefault(),
                Y = (double)broendrapport.YKoordinat.GetValueOrDefault(),
                Z = (double)broendrapport.Daekselkote.GetValueOrDefault()
            });
            node.OBJ_NodeInvert = broendrapport.Bundkote;
            node.OBJ_DepthToInvert = broendrapport.NedstikBund;
            node.OBJ_Drainage = broendrapport.TypeAfloebKode.ToNullableString();
            node.OBJ_Situation = broendrapport.BeliggenhedKode.ToNullableString();
            node.OBJ_Shape = broendrapport.BroendformKode.ToNullableString();
            node.OBJ_Size1 = broendrapport.Broenddim.ToDecimal();
            node.OBJ_Material = broendrapport.BroendmatKode.ToNullableString();
            node.OBJ_Access = broendrapport.NedstigningKode.ToNullableString();

            // INS_SortOrder is fixed at 1, so several inspections of one node all carry 1.
            var inspection = new NODINSP
            {
                INS_PK = Guid.NewGuid(),
                INS_Node_FK = node.OBJ_PK,
                INS_Type = "TVI",
                INS_Key = broendrapport.DatoUdfoert.ToString(),
                INS_SortOrder = 1
            };
            ValvaRiaModel.NodeInspections.Add(inspection);

            // SetJob runs before AssignParticipants so that INS_Job_FK is already filled when
            // participants are linked to the job.
            SetJob(broendrapport, inspection);
            inspection.INS_Operator_REF = GetOperatorPk(broendrapport.Operatoer);
            inspection.INS_Equipment_REF = GetEquipmentPk(broendrapport.Vognnummer, "TVV");

            inspection.INS_StartDate = broendrapport.DatoUdfoert;
            inspection.INS_Memo = broendrapport.Bemaerkning;
            inspection.INS_StartDate = broendrapport.DatoRapport;
            inspection.INS_Purpose = broendrapport.Aarsag;
            inspection.INS_Weather = broendrapport.VejrligKode.ToNullableString();
            inspection.INS_Operating = broendrapport.BrugKode.ToNullableString();
            inspection.INS_PhotoMedia = broendrapport.Dokumentation;
            inspection.INS_VideoMedia = broendrapport.Medienr;

            // Links this report's CLI, CON and ENG participants to its job. Of the calls after it,
            // entries must be added before observations, because HandleObservation reads NOE_Drop
            // from this node's entries.
            AssignParticipants(broendrapport, inspection);

            // handle cover data => NodeParts cover
            HandleNodePartCover(broendrapport, node);

            // handle BRTilslutningItems => NodeEntries
            HandleEntries(broendrapport, node);

            // handle BRVurderingItems => NodeObservations for this inspection
            HandleObservations(broendrapport, node, inspection);

            // handle BRDokumentItems => Media
            HandleDocuments(broendrapport, inspection);
        }

        // Non-static virtual methods to handle NodeParts (cover), NodeEntries, etc.
        public virtual void HandleNodePartCover(Broendrapport2010Type broendrapport, NODE node)
        {
            // No cover part is made when shape code, material code and dimension text are all
            // absent. Otherwise each report adds a new COV part, even for a node that already has
            // one.
            if (!broendrapport.DaekselKode.HasValue && !broendrapport.DaekselmatKode.HasValue && string.IsNullOrEmpty(broendrapport.Daekseldim))
            {
                return;
            }
            var nodePart = new NODPART
            {
                NOP_PK = Guid.NewGuid(),
                NOP_Type = "COV",
                NOP_Node_FK = node.OBJ_PK,
                NOP_SortOrder = 1
            };
            ValvaRiaModel.NodeParts.Add(nodePart);
            nodePart.NOP_Shape = broendrapport.DaekselKode.ToNullableString();
            nodePart.NOP_Material = broendrapport.DaekselmatKode.ToNullableString();
            nodePart.NOP_Size1 = broendrapport.Daekseldim.ToDecimal();
        }

        private void HandleEntries(Broendrapport2010Type broendrapport, NODE node)
        {
            if (!(broendrapport.BRTilslutningItems?.Count > 0))
            {
                return;
            }
            foreach (var brTilslutning in broendrapport.BRTilslutningItems)
            {
                HandleNodeEntry(brTilslutning, node);
            }
        }

        /// <summary>
        /// NOE_SortOrder is taken from Stiknr, not from list position. This is the value
        /// HandleObservation matches to find an entry's drop.
        /// </summary>
        public virtual void HandleNodeEntry(BRTilslutning brTilslutning, NODE node)
        {
            var nodeEntry = new NODENTRY
            {
                NOE_PK = Guid.NewGuid(),
                NOE_Node_FK = node.OBJ_PK,
                NOE_Type = "INL"
            };
            ValvaRiaModel.NodeEntries.Add(nodeEntry);
            nodeEntry.NOE_SortOrder = brTilslutning.Stiknr;
            nodeEntry.NOE_SectionType = brTilslutning.TilslutningKode.ToNullableString();
            nodeEntry.NOE_ClockPosition = brTilslutning.Urreference1;
            nodeEntry.NOE_Shape = brTilslutning.Tvaersnit;
            nodeEntry.NOE_Size1 = brTilslutning.Dim.ToDecimal();
            nodeEntry.NOE_SpecialCondition = brTilslutning.DimBST;
            nodeEntry.NOE_Material = brTilslutning.MaterialeKode.ToNullableString();
            nodeEntry.NOE_PipeCondition = brTilslutning.MaterialeBST;
            nodeEntry.NOE_Drop = brTilslutning.Nedstik;
        }

        /// <summary>
        /// The inspection is marked completed only when it has at least one assessment item.
        /// Counters start at 1 and the last flag is true only for the final item, e.g. 3 items give
        /// (1,false), (2,false), (3,true).
        /// </summary>
        private void HandleObservations(Broendrapport2010Type broendrapport, NODE node, NODINSP inspection)
        {
            if (!(broendrapport.BRVurderingItems?.Count > 0))
            {
                return;
            }

            inspection.V_INS_Completed = true;
            for (int i = 0; i < broendrapport.BRVurderingItems.Count; i++)
            {
                var brVurdering = broendrapport.BRVurderingItems[i];
                HandleObservation(brVurdering, node, inspection, i + 1, i + 1 == broendrapport.BRVurderingItems.Count);
            }
        }

        /// <summary>
        /// Observations on a node carry no distance. OBS_Depth comes from the drop of a node entry
        /// instead.
        /// </summary>
        public virtual void HandleObservation(BRVurdering brVurdering, NODE node, NODINSP inspection, int observationCounter, bool isLastObservation)
        {
            // build an OBS row
            var obs = new NODOBS
            {
                OBS_PK = Guid.NewGuid(),
                OBS_Inspection_FK = inspection.INS_PK,
                OBS_SortOrder = observationCounter
            };
            ValvaRiaModel.NodeObservations.Add(obs);

            // e.g. map brVurdering => obs fields
            obs.OBS_ClockPos1 = brVurdering.Urreference1;
            obs.OBS_ClockPos2 = brVurdering.Urreference2;
            obs.OBS_Memo = brVurdering.Bemaerkning;
            obs.OBS_Char1 = HandleElementKode(brVurdering.ElementKode).NullIfEmptyString();
            obs.OBS_Q1_Value = brVurdering.Maaling.ToNullableString();
            obs.OBS_Q2_Value = brVurdering.MaalingBST;
            obs.OBS_OpCode = brVurdering.ObsKategori;
            // With Stiknr set, the first entry of this node with that sort order supplies the
            // depth, searching entries added by every report on the node; no matching entry gives
            // null. Without Stiknr the depth is 0.
            if (brVurdering.Stiknr.HasValue)
            {
                obs.OBS_Depth = ValvaRiaModel.NodeEntries.FirstOrDefault(t => t.NOE_Node_FK == node.OBJ_PK && t.NOE_SortOrder== brVurdering.Stiknr.Value)?.NOE_Drop;
            }
            else
            {
                obs.OBS_Depth = 0;
            }
        }

        // Media for nodes:
        public virtual void HandleDocuments(Broendrapport2010Type broendrapport, NODINSP inspection)
        {
            if (!(broendrapport.BRDokumentItems?.Count > 0))
            {
                return;
            }
            foreach (var brDokument in broendrapport.BRDokumentItems)
            {
                HandleDocument(brDokument, inspection);
            }
        }
        /// <summary>
        /// Maps the element code through the shared ElementKode table, passing the number's own
        /// text as the second argument, the same pattern used for LednFormKode below.
        /// </summary>
        public virtual String HandleElementKode(Int32 elementKode)
        {

            return DanDasMappingCommon.ElementKode.MapImport(elementKode, elementKode.ToString());
        }
        #endregion

        #region Handling Sections (Ledninger)
        /// <summary>
        /// Main-line inspections only; both out values are discarded here, unlike in
        /// HandleLateralInspection.
        /// </summary>
        private void HandleSections()
        {
            var group = StandardModel.TVInspektionLedningGroup;
            if (group == null || !(group.TVInspektion?.Count > 0))
            {
                return;
            }
            foreach (var tvInspektion in group.TVInspektion)
            {
                HandleSectionInspection(tvInspektion, out _, out _);
            }
        }

        /// <summary>
        /// Lateral inspections from TVInspektionStikGroup; these run after all main-line sections
        /// exist.
        /// </summary>
        private void HandleLaterals()
        {
            var group = StandardModel.TVInspektionStikGroup;
            if (group == null || !(group.TVInspektion?.Count > 0))
            {
                return;
            }
            foreach (var tvInspektion in group.TVInspektion)
            {
                HandleLateralInspection(tvInspektion);
            }
        }

        /// <summary>
        /// The lateral row comes from HandleSectionInspection, so it is found or created from
        /// Startpunktnr/Slutpunktnr like a section and gets the same inspection and observations.
        /// It is then retyped to LAT and given its distance and clock position along the main line.
        /// </summary>
        public virtual void HandleLateralInspection(TVInspektionType tvInspektion)
        {
            HandleSectionInspection(tvInspektion, out var lateral, out var sectionInspection);
            lateral.OBJ_Type = "LAT";
            lateral.OBJ_Distance = tvInspektion.Stikafstand;
            // A missing StikUrref leaves the clock position null, which then only matches
            // observations whose ClockPos1 is also null.
            lateral.OBJ_ClockPos = tvInspektion.StikUrref.HasValue ? tvInspektion.StikUrref.Value : (decimal?)null;

            var startNode = string.IsNullOrEmpty(tvInspektion.StikStartpunktnr) ?
                null :
                GetOrCreateNode(tvInspektion.StikStartpunktnr);
            var endNode = string.IsNullOrEmpty(tvInspektion.StikSlutpunktnr) ?
                null :
                GetOrCreateNode(tvInspektion.StikSlutpunktnr);

            // Without both StikStartpunktnr and StikSlutpunktnr, the lateral is kept but linked to
            // no main line.
            if (startNode != null && endNode != null)
            {
                // The main line is the first section joining the two nodes in either direction.
                var mainLine = ValvaRiaModel.Sections.FirstOrDefault(t =>
                    (t.OBJ_FromNode_REF == startNode.OBJ_PK && t.OBJ_ToNode_REF == endNode.OBJ_PK) ||
                    (t.OBJ_ToNode_REF == startNode.OBJ_PK && t.OBJ_FromNode_REF == endNode.OBJ_PK));
                if (mainLine != null)
                {
                    // The section reference is set even when no matching observation is found
                    // below.
                    lateral.OBJ_Section_REF = mainLine.OBJ_PK;
                    // Only the first inspection found for the main line is searched.
                    var mainLineInspection = ValvaRiaModel.SectionInspections.FirstOrDefault(t => t.INS_Section_FK == mainLine.OBJ_PK);
                    if (mainLineInspection != null)
                    {
                        var observationsOnMainLine = ValvaRiaModel.SectionObservations.Where(t => t.OBS_Inspection_FK == mainLineInspection.INS_PK).ToList();
                        // A match needs exact equality of distance and clock position; observation
                        // distances were rounded to 4 decimals when created.
                        var observation = observationsOnMainLine
                            .FirstOrDefault(t => t.OBS_Distance == lateral.OBJ_Distance && t.OBS_ClockPos1 == lateral.OBJ_ClockPos);
                        // Fallback for LRB (some data sources have the distance to/from totally different than what it needs to be
                        // When LRB is populated from the main line's side (which it thinks is opposite) - this is a workaround
                        if (observation == null)
                        {
                            var distance = mainLine.OBJ_Length - lateral.OBJ_Distance;

                            // from the opposite side, the  clock position is the opposite of what we have on the lateral already
                            var tempClockPos = lateral.OBJ_ClockPos.ToInteger() + 12;
                            // Example: clock 3 gives 3 + 12 = 15 and 24 % 15 = 9, while clock 9
                            // gives 21 and 24 % 21 = 3, so 3 and 9 swap.
                            var clockPos = 24 % tempClockPos;

                            observation = observationsOnMainLine
                              .FirstOrDefault(t => t.OBS_Distance == distance && t.OBS_ClockPos1 == clockPos);
                        }
                        if (observation != null)
                        {
                            // At most one observation of that inspection receives the lateral
                            // reference.
                            observation.OBS_LateralSection_REF = lateral.OBJ_PK;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nodes are resolved first so the section can be found by from-node key and both node
        /// references. A new SECINSP is then added, job, operator and participants are resolved
        /// through the name maps, section attributes are written, and observations come last.
        /// Fields such as length, number and street are overwritten by every inspection that
        /// resolves to the same section.
        /// </summary>
        public virtual void HandleSectionInspection(TVInspektionType tvInspektion, out SECTION section, out SECINSP inspection)
        {
            GetFromAndToNodes(tvInspektion, out var fromNode, out var toNode);
            // The section key is the from node's key; with no from node, both the key and the from
            // reference are null.
            section = GetOrCreateSection(fromNode?.OBJ_Key, fromNode?.OBJ_PK, toNode?.OBJ_PK);

            inspection = new SECINSP
            {
                INS_PK = Guid.NewGuid(),
                INS_Section_FK = section.OBJ_PK,
                INS_Type = "TVI",
                INS_Key = tvInspektion.Rapportnr,
                INS_SortOrder = 1
            };
            ValvaRiaModel.SectionInspections.Add(inspection);

            SetJob(tvInspektion, inspection);
            // INS_Key and INS_RapportNumber both hold Rapportnr.
            inspection.INS_RapportNumber = tvInspektion.Rapportnr;
            inspection.INS_StartDate = tvInspektion.DatoUdfoert;
            inspection.INS_Operator_REF = GetOperatorPk(tvInspektion.Operatoer);
            inspection.INS_Weather = tvInspektion.VejrligKode.ToNullableString();
            inspection.INS_Memo = tvInspektion.Bemaerkning;
            inspection.INS_StartDate = tvInspektion.DatoRapport;
            inspection.INS_Purpose = tvInspektion.Aarsag;
            inspection.INS_VideoRef = tvInspektion.MedieNr;

            // Map InspMetodeKode → INS_Method
            inspection.INS_Method = tvInspektion.InspMetodeKode.ToNullableString();

            // Map SystemKode → section
            section.OBJ_System = tvInspektion.SystemKode.ToNullableString();

            // Map Renset → INS_Cleaned
            if (!String.IsNullOrEmpty(tvInspektion.Renset))
            {
                // "J" gives 1 and any other non-empty value gives 0; an empty value leaves
                // INS_Cleaned untouched.
                inspection.INS_Cleaned = tvInspektion.Renset == "J" ? 1 : 0;
            }

            // Map Medstroems → INS_InspectionDir
            inspection.INS_InspectionDir = tvInspektion.Medstroems == "N" ? 1 : 2;

            // Map BrugKode → INS_State
            inspection.INS_State = tvInspektion.BrugKode.ToNullableString();

            // measured length
            section.OBJ_Length = tvInspektion.MaaltLaengde.GetValueOrDefault();

            // e.g. ledningsnr => OBJ_Number
            section.OBJ_Number = tvInspektion.Ledningsnr.ToNullableString();
            // Lokalitet is stored as is, without NullIfEmptyString.
            section.OBJ_Street = tvInspektion.Lokalitet;
            section.OBJ_StreetKey = tvInspektion.Adressenr.ToNullableString();
            inspection.INS_Memo = tvInspektion.GenerelBem;

            AssignParticipants(tvInspektion, inspection);

            // handle TVObsItems
            HandleObservations(tvInspektion, section, inspection);
        }

        /// <summary>
        /// Completed is set before the loop, so an S3 observation, which clears it in
        /// HandleObservation, decides the final state. The FilmFil clip is attached to the first
        /// non-null observation.
        /// </summary>
        private void HandleObservations(TVInspektionType tvInspektion, SECTION section, SECINSP inspection)
        {
            if (!(tvInspektion.TVObsItems?.Count > 0))
            {
                return;
            }
            Boolean isClipAssigned = false;
            inspection.V_INS_Completed = true;
            List<KeyValuePair<Int32, SECOBS>> continuousDefects = new List<KeyValuePair<Int32, SECOBS>>();
            for (int i = 0; i < tvInspektion.TVObsItems.Count; i++)
            {
                var tvObs = tvInspektion.TVObsItems[i];
                var obs = HandleObservation(tvObs, section, inspection, i + 1, i + 1 == tvInspektion.TVObsItems.Count);
                if (obs != null)
                {
                    if (!isClipAssigned)
                    {
                        HandleClip(tvInspektion, obs);
                        isClipAssigned = true;
                    }
                    if (tvObs.Kontinuert != null)
                    {
                        // Observations with a Kontinuert number are collected as (number,
                        // observation) pairs in input order.
                        continuousDefects.Add(new KeyValuePair<Int32, SECOBS>(tvObs.Kontinuert.Value, obs));
                    }
                }
            }
            // Groups keep input order inside each group, e.g. numbers 1, 2, 1 give group 1 with
            // the first and third observations and group 2 with the second.
            foreach (var contGroup in continuousDefects.GroupBy(t => t.Key))
            {
                HandleContinuousDefects(contGroup.Key, contGroup.Select(t => t.Value).ToList());
            }


        }

        // Create an SECOBS row for each TVObs:
        public virtual SECOBS HandleObservation(TVObs tvObs, SECTION section, SECINSP inspection, int observationCounter, bool isLastObservation)
        {
            // create the row
            var obs = new SECOBS
            {
                OBS_PK = Guid.NewGuid(),
                OBS_Inspection_FK = inspection.INS_PK,
                OBS_SortOrder = observationCounter
            };
            ValvaRiaModel.SectionObservations.Add(obs);

            // Only the first observation can become S1, and only the last can become S2 or S3,
            // since the flags come from its position.
            obs.OBS_OpCode = ConstructObservationOpCode(tvObs, observationCounter == 1, isLastObservation);

            // An opcode starting with S3 marks the inspection abandoned and not completed; the
            // ordinal comparison matches exact characters.
            if (obs.OBS_OpCode != null && obs.OBS_OpCode.StartsWith("S3", StringComparison.Ordinal))
            {
                inspection.V_INS_Abandoned = true;
                inspection.V_INS_Completed = false;
            }
            // Distances are rounded to 4 places, e.g. 12.34567 becomes 12.3457, and a missing
            // station becomes 0.
            obs.OBS_Distance = Math.Round(tvObs.MaaltStationStart.GetValueOrDefault(), 4);
            obs.OBS_Char1 = tvObs.Maaling.ToNullableString();
            obs.OBS_Char2 = tvObs.MaalBSTKode;
            // Position becomes three colon-separated pairs of digits via
            // GetVideoTimeCounterFromPosition.
            obs.OBS_TimeCtr = GetVideoTimeCounterFromPosition(tvObs.Position);

            // The first observation describes the pipe itself. Its material, shape, size and their
            // BST codes fill section fields only where these are still null, so values set by an
            // earlier inspection of the same section are kept.
            if (observationCounter == 1)
            {
                // result data => update the section's properties
                // e.g. shape, material, etc.
                if (tvObs.MaterialeKode != null)
                    section.OBJ_Material = section.OBJ_Material ?? tvObs.MaterialeKode.ToNullableString();
                if (!string.IsNullOrEmpty(tvObs.MatBSTKode))
                    section.OBJ_MaterialBST = section.OBJ_MaterialBST ?? tvObs.MatBSTKode;
                if (!string.IsNullOrEmpty(tvObs.LednFormKode))
                    section.OBJ_Shape = section.OBJ_Shape ?? DanDasMappingCommon.LednFormKode.MapImport(tvObs.LednFormKode, tvObs.LednFormKode);
                if (tvObs.LednDimension != null)
                    section.OBJ_Size1 = section.OBJ_Size1 ?? (decimal?)tvObs.LednDimension;
                if (!string.IsNullOrEmpty(tvObs.DimBSTKode))
                    section.OBJ_DimBST = section.OBJ_DimBST ?? tvObs.DimBSTKode;
            }
            else
            {
                // Later observations record the same inputs as changes on the observation; each
                // may be null when nothing is given.
                obs.OBS_MaterialChange = tvObs.MaterialeKode.ToNullableString();
                obs.OBS_O1_Value = tvObs.MatBSTKode.NullIfEmptyString();
                obs.OBS_ShapeChange = DanDasMappingCommon.LednFormKode.MapImport(tvObs.LednFormKode, tvObs.LednFormKode);
                obs.OBS_DimChange = tvObs.LednDimension.ToNullableString();
                obs.OBS_O2_Value = tvObs.DimBSTKode.NullIfEmptyString();
            }

            // Map Ur1/Ur2 => obs.OBS_ClockPos1/2
            obs.OBS_ClockPos1 = tvObs.Ur1;
            obs.OBS_ClockPos2 = tvObs.Ur2;

            // TVBemaerk => obs.OBS_Memo
            obs.OBS_Memo = tvObs.TVBemaerk.NullIfEmptyString();

            // A photo row is added only when FotoFilnavn is set.
            HandlePhoto(tvObs, obs);

            return obs; // return the new observation row
        }

        /// <summary>
        /// Example with number 7 and observations at 2.0, 5.0 and 9.5: the first gets S07/1 and a
        /// length of 7.5, the middle one C07/5 and the last E07/9. A single observation is both
        /// start and end, so only S07/1 is set, the defect stays open and no length is written. The
        /// list must not be empty, since First would throw.
        /// </summary>
        public virtual void HandleContinuousDefects(Int32 contDefectNo, List<SECOBS> observations)
        {
            var start = observations.First();
            var end = observations.Last();

            var thirdObservations = observations.Where(t => t != start && t != end).ToList();

            // assign operation codes
            start.OBS_CD_Code1 = String.Format("S{0:00}", contDefectNo);
            start.OBS_CD_Code2 = "1";
            start.V_OBS_OpenContDefect = true;

            if (observations.Count > 1)
            {
                end.OBS_CD_Code1 = String.Format("E{0:00}", contDefectNo);
                end.OBS_CD_Code2 = "9";
                // Having a distinct end closes the defect again.
                start.V_OBS_OpenContDefect = false;

                // measured length (distance based length, not real lenth measured on a spiral wound pipe!)
                // assigned to the start
                start.OBS_ContDefectLength = end.OBS_Distance - start.OBS_Distance;

            }

            // Start and end are excluded by reference, so only the inner observations get C codes.
            thirdObservations.ForEach(t =>
            {
                t.OBS_CD_Code1 = String.Format("C{0:00}", contDefectNo);
                t.OBS_CD_Code2 = "5";
            });
        }

        // Medias
        public virtual void HandleClip(TVInspektionType tvInspektion, SECOBS observation)
        {
            // e.g. tvInspektion.FilmFil => clip
            HandleMedia(observation, tvInspektion.FilmFil, "CLI");
        }
        /// <summary>
        /// Photos are typed PI1 and carry the Foto number as OMM_FileNo.
        /// </summary>
        public virtual void HandlePhoto(TVObs tvObs, SECOBS observation)
        {
            // e.g. tvObs.FotoFilnavn => photo
            HandleMedia(observation, tvObs.FotoFilnavn, "PI1", tvObs.Foto);
        }
        /// <summary>
        /// Documents without a file name are skipped. The type is DOC_PIC when the name ends,
        /// case-insensitively, in jpg, png, gif, bmp or jpeg, and DOC_CLI otherwise. The DOCU row
        /// points at the node inspection through the NODINSP table id and INS_PK.
        /// </summary>
        public virtual void HandleDocument(BRDokument brDokument, NODINSP inspection)
        {
            if (string.IsNullOrEmpty(brDokument.Filnavn))
            {
                return;
            }
            var docType = "DOC_CLI";
            if (brDokument.Filnavn.EndsWith("jpg", StringComparison.OrdinalIgnoreCase) ||
                brDokument.Filnavn.EndsWith("png", StringComparison.OrdinalIgnoreCase) ||
                brDokument.Filnavn.EndsWith("gif", StringComparison.OrdinalIgnoreCase) ||
                brDokument.Filnavn.EndsWith("bmp", StringComparison.OrdinalIgnoreCase) ||
                brDokument.Filnavn.EndsWith("jpeg", StringComparison.OrdinalIgnoreCase))
            {
                docType = "DOC_PIC";
            }

            var doc = new DOCU
            {
                DOC_PK = Guid.NewGuid(),
                DOC_Type = docType,
                DOC_TableDir_REF = DataDescriptor.Instance.GetTableId("NODINSP"),
                DOC_Record_REF = inspection.INS_PK,
                DOC_FileName = brDokument.Filnavn
            };
            ValvaRiaModel.Documents.Add(doc);

            // The import file's folder is passed along with the row to AddMediaToImport.
            AddMediaToImport(MediaModel, System.IO.Path.GetDirectoryName(ImportConfig.ImportFileName), doc);
        }

        /// <summary>
        /// Empty file names add nothing. Type CLI flags the observation as having a clip, and any
        /// other type flags Picture1.
        /// </summary>
        private void HandleMedia(SECOBS observation, string mediaFile, string mediaType, Int32? mediaFileNo = null)
        {
            if (string.IsNullOrEmpty(mediaFile))
            {
                return;
            }
            var omm = new SECOBSMM
            {
                OMM_PK = Guid.NewGuid(),
                OMM_Type = mediaType,
                OMM_Observation_FK = observation.OBS_PK,
                OMM_FileName = mediaFile,
                OMM_FileNo = mediaFileNo
            };
            ValvaRiaModel.SectionMedias.Add(omm);
            if (mediaType == "CLI")
            {
                observation.V_OBS_Clip = true;
            }
            else
            {
                observation.V_OBS_Picture1 = true;
            }
            AddMediaToImport(_context, System.IO.Path.GetDirectoryName(ImportConfig.ImportFileName), omm);
        }

        /// <summary>
        /// Six characters are used as they are; other values are parsed as an integer and
        /// zero-padded, e.g. "12345" → "012345" → "01:23:45". A value that is not six characters
        /// and not an integer makes Convert.ToInt32 throw FormatException. With more than six
        /// digits, only the first six are used.
        /// </summary>
        public virtual string GetVideoTimeCounterFromPosition(string position)
        {
            if (String.IsNullOrEmpty(position))
            {
                return null;
            }
            position = position.Length == 6 ?  position : Convert.ToInt32(position).ToString("000000");
            return position.Substring(0, 2) + ":"
                + position.Substring(2, 2) + ":"
                + position.Substring(4, 2);
        }

        // -------------- Helpers --------------
        public virtual void GetFromAndToNodes(TVInspektionType tvInspektion, out NODE fromNode, out NODE toNode )
        {
           // When Medstroems is "N", Slutpunktnr becomes the from node and Startpunktnr the to
           // node, and the point codes swap with them. Any other value, including null, keeps the
           // given order.
           var  fromKey = tvInspektion.Medstroems == "N" ?  tvInspektion.Slutpunktnr : tvInspektion.Startpunktnr;
           var toKey = tvInspektion.Medstroems == "N" ? tvInspektion.Startpunktnr : tvInspektion.Slutpunktnr;

            var fromKeyCode = tvInspektion.Medstroems == "N" ? tvInspektion.SlutpunktKode : tvInspektion.StartpunktKode;
            var toKeyCode = tvInspektion.Medstroems == "N" ? tvInspektion.StartpunktKode : tvInspektion.SlutpunktKode;

            fromNode = string.IsNullOrEmpty(fromKey) ? null : GetOrCreateNode(fromKey);
            // Spare1 takes the point code only while it is null, so the first inspection touching
            // a node sets it.
            if (fromNode != null)
                fromNode.OBJ_Spare1 = fromNode.OBJ_Spare1 ?? fromKeyCode.ToNullableString();

            toNode = string.IsNullOrEmpty(toKey) ? null : GetOrCreateNode(toKey);
            if (toNode != null)
                toNode.OBJ_Spare1 = toNode.OBJ_Spare1 ?? toKeyCode.ToNullableString();
        }

        /// <summary>
        /// Builds opcode + class + Type1 + Type2, with "-" for a missing class or type. Example:
        /// code "RB", class 3, Type1 "A" and no Type2 give "RB3A-". VA is renamed by position:
        /// first becomes S1, last becomes S3 if the remark contains "stop" and S2 otherwise, and
        /// any other keeps VA.
        /// </summary>
        public virtual String ConstructObservationOpCode(TVObs tvObs, Boolean isFirstObservation, Boolean isLastObservation)
        {
            string opCode = tvObs.TVObsKode;
            string qCode = null;
            if (tvObs.TVObsKode == "VA")
            {
                if (isFirstObservation)
                {
                    opCode = "S1";
                }
                else if (isLastObservation)
                {
                    opCode = tvObs.TVBemaerk?.ContainsCaseLess("stop") == true ? "S3" : "S2";
                }
                else
                {
                    opCode = "VA";
                }
            }
            // Input codes VA, S1, S2, S3 and BM get no class, so a first VA with no types gives
            // "S1--".
            if (tvObs.TVObsKode != "VA" &&
                tvObs.TVObsKode != "S1" && tvObs.TVObsKode != "S2" && tvObs.TVObsKode != "S3" &&
                tvObs.TVObsKode != "BM")
            {
                qCode = tvObs.TVObsKlasse?.ToString() ?? "-";
            }
            var type1 = string.IsNullOrEmpty(tvObs.Type1) ? "-" : tvObs.Type1;
            var type2 = string.IsNullOrEmpty(tvObs.Type2) ? "-" : tvObs.Type2;
            return $"{opCode}{qCode}{type1}{type2}";
        }

        /// <summary>
        /// Uses the inspection's job, falling back to a lookup by Sagsnavn. Nothing is linked when
        /// there is no job or none of the three roles resolves.
        /// </summary>
        public virtual void AssignParticipants(Broendrapport2010Type broendrapport, NODINSP inspection)
        {
            // find the job
            var jobPk = inspection.INS_Job_FK ?? GetJobPk(broendrapport.Sagsnavn);

            // find participants
            var clientPk = GetParticipantPk(broendrapport.Kundenavn, "CLI");
            var contractorPk = GetParticipantPk(broendrapport.Entreprenoer, "CON");
            var engineerPk = GetParticipantPk(broendrapport.Projekterende, "ENG");

            // create JOBPX relationships
            if (!jobPk.HasValue || (!clientPk.HasValue && !contractorPk.HasValue && !engineerPk.HasValue))
            {
                return;
            }
            AssignParticipant(jobPk.Value, clientPk, "CLI");
            AssignParticipant(jobPk.Value, contractorPk, "CON");
            AssignParticipant(jobPk.Value, engineerPk, "ENG");
        }

        /// <summary>
        /// Same rules as the node overload, applied to a section or lateral inspection.
        /// </summary>
        public virtual void AssignParticipants(TVInspektionType tvInspektion, SECINSP inspection)
        {
            // find the job
            var jobPk = inspection.INS_Job_FK ?? GetJobPk(tvInspektion.Sagsnavn);

            // find participants
            var clientPk = GetParticipantPk(tvInspektion.Kundenavn, "CLI");
            var contractorPk = GetParticipantPk(tvInspektion.Entreprenoer, "CON");
            var engineerPk = GetParticipantPk(tvInspektion.Projekterende, "ENG");

            // create JOBPX relationships
            if (!jobPk.HasValue || (!clientPk.HasValue && !contractorPk.HasValue && !engineerPk.HasValue))
            {
                return;
            }
            AssignParticipant(jobPk.Value, clientPk, "CLI");
            AssignParticipant(jobPk.Value, contractorPk, "CON");
            AssignParticipant(jobPk.Value, engineerPk, "ENG");
        }

        /// <summary>
        /// Any existing link of the same type on the job is removed before adding, so a job keeps
        /// at most one participant per role and the last inspection processed wins. For example,
        /// two reports under one job with CLI names X then Y leave only Y linked.
        /// </summary>
        private void AssignParticipant(Guid jobPk, Guid? participantPk, String participantType)
        {
            if (!participantPk.HasValue)
            {
                return;
            }
            ValvaRiaModel.Jobpxs.RemoveAll(t => t.JPX_Job_FK == jobPk && t.JPX_Type == participantType);
            ValvaRiaModel.Jobpxs.Add(new JOBPX
            {
                JPX_PK = Guid.NewGuid(),
                JPX_Job_FK = jobPk,
                JPX_Participant_REF = participantPk.Value,
                JPX_Type = participantType
            });
        }

        /// <summary>
        /// Linear search of ValvaRiaModel.Nodes by exact key. A new node gets type NOD, the current
        /// project and sort order count + 1, e.g. the third node gets 3.
        /// </summary>
        public virtual NODE GetOrCreateNode(string nodeKey)
        {
            var node = ValvaRiaModel.Nodes.FirstOrDefault(t => t.OBJ_Key == nodeKey);
            if (node == null)
            {
                node = new NODE();
                node.OBJ_PK = Guid.NewGuid();
                node.OBJ_Type = "NOD";
                node.OBJ_Key = nodeKey;
                node.OBJ_Project_FK = ProjectId;
                node.OBJ_SortOrder = ValvaRiaModel.Nodes.Count + 1;

                ValvaRiaModel.Nodes.Add(node);
            }
            return node;
        }

        /// <summary>
        /// A section matches only when key and both node references are equal, so the same nodes in
        /// the opposite direction make a second section. Sort order counts all rows in Sections,
        /// laterals included.
        /// </summary>
        public virtual SECTION GetOrCreateSection(string sectionKey, Guid? fromNodePk, Guid? toNodePk)
        {
            var section = ValvaRiaModel.Sections.FirstOrDefault(t => t.OBJ_Key == sectionKey &&
                t.OBJ_FromNode_REF == fromNodePk && t.OBJ_ToNode_REF == toNodePk);
            if (section == null)
            {
                section = new SECTION();
                section.OBJ_PK = Guid.NewGuid();
                section.OBJ_Type = "SEC";
                section.OBJ_Key = sectionKey;
                section.OBJ_Project_FK = ProjectId;
                section.OBJ_FromNode_REF = fromNodePk;
                section.OBJ_ToNode_REF = toNodePk;
                section.OBJ_SortOrder = ValvaRiaModel.Sections.Count + 1;
                ValvaRiaModel.Sections.Add(section);
            }
            return section;
        }
        /// <summary>
        /// Matches any row in Sections by key alone, whatever its type or nodes. A new row is typed
        /// LAT and has no node references.
        /// </summary>
        public virtual SECTION GetOrCreateLateral(string sectionKey)
        {
            var section = ValvaRiaModel.Sections.FirstOrDefault(t => t.OBJ_Key == sectionKey);
            if (section == null)
            {
                section = new SECTION();
                section.OBJ_PK = Guid.NewGuid();
                section.OBJ_Type = "LAT";
                section.OBJ_Key = sectionKey;
                section.OBJ_Project_FK = ProjectId;
                section.OBJ_SortOrder = ValvaRiaModel.Sections.Count + 1;
                ValvaRiaModel.Sections.Add(section);
            }
            return section;
        }
        #endregion
    }
}
