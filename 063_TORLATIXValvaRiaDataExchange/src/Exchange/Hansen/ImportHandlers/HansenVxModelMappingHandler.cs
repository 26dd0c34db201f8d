/*
 * Converts a parsed Hansen inspection model into the target import model: one job, one project,
 * and for each section and lateral a SECTION record with its end nodes, an inspection, operators,
 * observations and media. HandleRequestInternal validates the input and stores the context and
 * config in fields. MapStandardModelToValvariaModel then walks sections before laterals, calling
 * MapSection for each. Sections and nodes are reused by key across the whole run, while
 * inspections, operators, observations and media are created fresh for each row. Codes such as
 * city, district and area are translated through the model's code tables, and the raw code is kept
 * when no entry matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.ValvaRia;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;


using TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.ImportHandlers
{
    /// <summary>
    /// Handler in the data exchange chain; the constructor passes the successor to the base class.
    /// The two fields are overwritten by each HandleRequestInternal call and read by the mapping
    /// methods.
    /// </summary>
    public class HansenVxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Set in HandleRequestInternal before any mapping; MapSection, MapSectionObservation and
        /// MapMedia read the standard and import models through it instead of taking them as
        /// parameters.
        /// </summary>
        private DataExchangeContext m_context;
        /// <summary>
        /// Read in MapMedia for the import file name, whose directory is passed on with each media
        /// record.
        /// </summary>
        private DataExchangeImportConfig m_config;

        public HansenVxModelMappingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// Order matters: the standard is checked first, and the fields are set before anything
        /// reads them. The data check runs before the country check, so an empty model throws even
        /// for an excluded country.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            base.EnsureStandardIsValid(context, new[] { "HANSEN" });

            m_context = context;
            m_config = context.GetConfig<DataExchangeImportConfig>();

            var standardModel = context.GetStandardModel<HansenStandardModel>();
            EnsureModelHasData(standardModel);

            // AUS and NZ models are skipped silently: the request ends here without error and
            // nothing is added to the import model.
            if (this.CanBeHandled(standardModel) == false)
            {
                return;
            }

            var vModel = context.GetValvariaModel<ValvariaModelImport>();
            this.EnsureValvariaModelNotNull(vModel);

            this.MapStandardModelToValvariaModel();
        }

        /// <summary>
        /// Participant names come from the first section, or from the first lateral when there are
        /// no sections. A null or empty name yields no participant because CreateParticipant
        /// returns early. Example: sections empty, first lateral Company "X" and Contractor null
        /// gives only a "CLI" participant named "X".
        /// </summary>
        protected override JOB CreateProjectJob(DataExchangeContext context, int jobCount = 0)
        {
            var standardModel = context.GetStandardModel<HansenStandardModel>();
            var job = base.CreateProjectJob(context, jobCount);
            job.JOB_DefStandard = "Hansen";
            string customerName = null, contractorName = null;
            if (standardModel.Sections != null && standardModel.Sections.Count > 0)
            {
                customerName = Convert.ToString(standardModel.Sections.Select(x => x.Company).FirstOrDefault());
                contractorName = Convert.ToString(standardModel.Sections.Select(x => x.Contractor).FirstOrDefault());
            }
            else if (standardModel.Laterals != null && standardModel.Laterals.Count > 0)
            {
                customerName = Convert.ToString(standardModel.Laterals.Select(x => x.Company).FirstOrDefault());
                contractorName = Convert.ToString(standardModel.Laterals.Select(x => x.Contractor).FirstOrDefault());
            }
            // The contractor is registered as "CON" and the customer as "CLI"; each call adds both
            // a participant and a job link.
            CreateParticipant(context, job, "CON", contractorName);
            CreateParticipant(context, job, "CLI", customerName);

            return job;
        }

        /// <summary>
        /// Base project plus the Hansen project number; called once per run from
        /// MapStandardModelToValvariaModel.
        /// </summary>
        protected override PROJECT CreateProject(DataExchangeContext context)
        {
            var standardModel = context.GetStandardModel<HansenStandardModel>();
            var project = base.CreateProject(context);
            project.PRJ_Number = standardModel.ProjectNumber;

            return project;
        }

        /// <summary>
        /// Virtual so a derived handler can accept other countries. The comparison is exact, so
        /// "aus" or "NZL" pass through.
        /// </summary>
        internal virtual bool CanBeHandled(HansenStandardModel standardModel)
        {
            return standardModel.Country != "AUS" &&
                    standardModel.Country != "NZ";
        }

        /// <summary>
        /// Runs in MapSection after GetInspection has built the inspection and before the
        /// inspection is linked and added. Extended notes replace the memo only when not null, so a
        /// section without notes keeps the work order comments set in GetInspection.
        /// </summary>
        internal virtual void SetSpecificSectionData(SectionHansen sectionHansen, SECINSP inspection, SECTION section)
        {
            var sectionExtendedHansen = sectionHansen.SectionExtended;
            if (sectionExtendedHansen != null)
            {
                inspection.INS_Memo = sectionExtendedHansen.Notes ?? inspection.INS_Memo;
            }
        }

        /// <summary>
        /// The job and project are created and added before any section, because every section and
        /// node uses the project key. Sections are mapped before laterals, so when both share a
        /// key, the record created by the section is reused and keeps the type "SEC".
        /// </summary>
        private void MapStandardModelToValvariaModel()
        {
            var standardModel = m_context.GetStandardModel<HansenStandardModel>();
            var vModel = m_context.GetValvariaModel<ValvariaModelImport>();

            var job = CreateProjectJob(m_context);
            vModel.Jobs.Add(job);

            var project = CreateProject(m_context);
            vModel.Projects.Add(project);

            if (standardModel.Sections != null)
            {
                foreach (var section in standardModel.Sections)
                {
                    this.MapSection(section, project, false);
                }
            }
            if (standardModel.Laterals != null)
            {
                foreach (var section in standardModel.Laterals)
                {
                    this.MapSection(section, project, true);
                }
            }
        }

        /// <summary>
        /// Key fallback for SCTV records: without CCTVFLEX data the __Upid is used. Otherwise the
        /// key is UnitId when not blank, then Compkey, then Inspkey as text.
        /// </summary>
        private static string GetSectionUniqueKey(SCTV sec)
        {
            if (sec == null)
            {
                return null;
            }

            if (sec.CCTVFLEXData == null)
            {
                return sec.__Upid;
            }

            if (!string.IsNullOrWhiteSpace(sec.CCTVFLEXData.UnitId))
            {
                return sec.CCTVFLEXData.UnitId;
            }
            if (sec.Compkey != null)
            {
                return sec.Compkey.Value.ToString();
            }

            return Convert.ToString(sec.Inspkey);
        }

        /// <summary>
        /// Builds the key that identifies a section across the run: UnitId when not blank, else
        /// Compkey, else Inspkey. Example: UnitId "  " and Compkey 42 give "42".
        /// </summary>
        private static string GetSectionUniqueKey(SectionHansen sec)
        {
            if (sec == null)
            {
                return null;
            }
            if (!string.IsNullOrWhiteSpace(sec.UnitId))
            {
                return sec.UnitId;
            }
            if (sec.Compkey != null)
            {
                return sec.Compkey.Value.ToString();
            }

            return Convert.ToString(sec.Inspkey);
        }

        /// <summary>
        /// Generates a fresh primary key on each call; laterals get type "LAT" and everything else
        /// gets "SEC".
        /// </summary>
        private static SECTION CreateEFSECTION(Guid prjPk, bool isLateral)
        {
            return SECTION.CreateSECTION(Guid.NewGuid(), prjPk, isLateral ? "LAT" : "SEC");
        }

        private static NODE CreateEFNODE(Guid prjPk)
        {
            return NODE.CreateNODE(Guid.NewGuid(), prjPk, "NOD");
        }

        /// <summary>
        /// Returns the existing SECTION with the same key, so a second row with that key reuses it
        /// and MapSection overwrites its fields with the later row's values. isLateral only matters
        /// for a new record. SortOrder is 1-based in creation order: with three sections already
        /// present, the new one gets 4.
        /// </summary>
        private static SECTION GetSectionOrLateral(SectionHansen secHansen, Guid projPk, bool isLateral, ValvariaModelImport model)
        {
            var key = GetSectionUniqueKey(secHansen);
            var existingSection = model.Sections.FirstOrDefault(t => t.OBJ_Key == key);
            if (existingSection != null)
            {
                return existingSection;
            }

            var section = CreateEFSECTION(projPk, isLateral);
            section.OBJ_Key = key;
            section.OBJ_FlowDir = 1;
            section.OBJ_SortOrder = model.Sections.Count + 1;

            model.Sections.Add(section);
            return section;
        }

        /// <summary>
        /// Nodes are shared across sections by Id. The first section that names a node creates it
        /// and sets its depths and address, and later sections get that record unchanged. Zero
        /// values count as missing, so a depth of 0 leaves the field unset.
        /// </summary>
        private static NODE GetNode(SectionNodeInfo hansenNodeInfo, Guid projPk, ValvariaModelImport model, HansenStandardModel hansenModel)
        {
            var key = hansenNodeInfo.Id;
            var existingNode = model.Nodes.FirstOrDefault(t => t.OBJ_Key == key);
            if (existingNode != null)
            {
                return existingNode;
            }

            var newNode = CreateEFNODE(projPk);
            newNode.OBJ_Key = key;
            if (hansenNodeInfo.Depth.Value != null && hansenNodeInfo.Depth.Value != 0)
            {
                newNode.OBJ_DepthToInvert = hansenNodeInfo.Depth.Value;
            }
            if (hansenNodeInfo.GradeToInvert != null && hansenNodeInfo.GradeToInvert != 0)
            {
                newNode.OBJ_GradeToInvert = hansenNodeInfo.GradeToInvert.Value;
            }
            if (hansenNodeInfo.RimToGrade != null && hansenNodeInfo.RimToGrade != 0)
            {
                newNode.OBJ_RimToGrade = hansenNodeInfo.RimToGrade.Value;
            }
            if (hansenNodeInfo.RimToInvert != null && hansenNodeInfo.RimToInvert != 0)
            {
                newNode.OBJ_RimToInvert = hansenNodeInfo.RimToInvert.Value;
            }
            // cityDescr is passed as both the description and the not-found target. An unknown
            // code therefore leaves the key null and stores the raw code as the description.
            // Example: City "ABC" with no CITY entry gives OBJ_CityKey null and OBJ_City "ABC".
            string cityDescr = null, cityKey = null;
            TranslateCodeLookup(hansenModel.CodeTables.GetList("CITY"), hansenNodeInfo.Address.City, ref cityKey, ref cityDescr, ref cityDescr);
            newNode.OBJ_CityKey = cityKey;
            newNode.OBJ_City = cityDescr;
            string districtDescr = null, districthKey = null;
            TranslateCodeLookup(hansenModel.CodeTables.GetList("DISTRICT"), hansenNodeInfo.Address.District, ref districthKey, ref districtDescr, ref districtDescr);
            newNode.OBJ_DistrictKey = districthKey;
            newNode.OBJ_District = districtDescr;
            newNode.OBJ_Street = hansenNodeInfo.Address.GetFullStreetName();

            // 1-based insertion order across all nodes of the run.
            newNode.OBJ_SortOrder = model.Nodes.Count + 1;

            model.Nodes.Add(newNode);

            return newNode;
        }

        /// <summary>
        /// Returns null for a null or empty list; otherwise returns the first entry whose Code
        /// equals the given code exactly.
        /// </summary>
        private static CodeLookup GetCodeLookup(IEnumerable<CodeLookup> lst, string code)
        {
            if (lst == null || lst.Count() < 1)
            {
                return null;
            }
            return lst.FirstOrDefault(t => t.Code == code);
        }

        /// <summary>
        /// On a match both code and description are written. On a miss only resultNotFound is
        /// written, and the other two keep what the caller passed in, which is null at every call
        /// site in this class.
        /// </summary>
        private static void TranslateCodeLookup(IEnumerable<CodeLookup> lst, string code, ref string resultCode, ref string resultDescr,
                                                ref string resultNotFound)
        {
            var res = GetCodeLookup(lst, code);
            if (res != null)
            {
                resultCode = res.Code;
                resultDescr = res.Description;
            }
            else
            {
                resultNotFound = code;
            }
        }

        /// <summary>
        /// Returns the description on a match and the raw code otherwise, so an unmapped value
        /// still reaches the target field.
        /// </summary>
        private static string TranslateCodeLookup(IEnumerable<CodeLookup> lst, string code)
        {
            var res = GetCodeLookup(lst, code);
            return res != null ? res.Description : code;
        }

        /// <summary>
        /// Builds or reuses the section, resolves both end nodes, and copies location, geometry and
        /// pipe data. It then creates one inspection per row with its operators and observations.
        /// The inspection and node links use keys from the section and nodes, so the lookups at the
        /// top must run first.
        /// </summary>
        private void MapSection(SectionHansen hansenCCTVFlex, PROJECT project, bool isLateral)
        {
            var standardModel = this.m_context.GetStandardModel<HansenStandardModel>();
            var vModel = this.m_context.GetValvariaModel<ValvariaModelImport>();

            var sectionKey = GetSectionUniqueKey(hansenCCTVFlex);
            var section = GetSectionOrLateral(hansenCCTVFlex, project.PRJ_PK, isLateral, vModel);

            var startNode = GetNode(hansenCCTVFlex.UpstreamNode, project.PRJ_PK, vModel, standardModel);
            var endNode = GetNode(hansenCCTVFlex.DownstreamNode, project.PRJ_PK, vModel, standardModel);

            // The point from the row's coordinates goes onto the start node when there is one, and
            // onto the section otherwise. It overwrites any shape a shared node already has.
            var shape = GetFromPointShape(hansenCCTVFlex);
            if (shape != null)
            {
                if (startNode != null)
                {
                    startNode.OBJ_Shape_WKT = shape;
                }
                else
                {
                    section.OBJ_Shape_WKT = shape;
                }
            }

            // Rows flagged as from the new SCTV source get no asset number; all others use the
            // Compkey as text.
            section.OBJ_AssetNumber = hansenCCTVFlex.IsFromNewSCTV ? null : Convert.ToString(hansenCCTVFlex.Compkey);

            // Municipality
            string descr = null;
            string key = null;
            // When the section has no city of its own, the upstream node's address supplies the
            // code; the same fallback applies to district and street below.
            if (string.IsNullOrWhiteSpace(hansenCCTVFlex.Address.City))
            {
                TranslateCodeLookup(standardModel.CodeTables.GetList("CITY"), hansenCCTVFlex.UpstreamNode.Address.City, ref key, ref descr, ref descr);
            }
            else
            {
                TranslateCodeLookup(standardModel.CodeTables.GetList("CITY"), hansenCCTVFlex.Address.City, ref key, ref descr, ref descr);
            }
            section.OBJ_CityKey = key;
            section.OBJ_City = descr;

            string descrDist = null;
            string keyDist = null;
            if (string.IsNullOrWhiteSpace(hansenCCTVFlex.Address.District))
            {
                TranslateCodeLookup(standardModel.CodeTables.GetList("DISTRICT"), hansenCCTVFlex.UpstreamNode.Address.District, ref keyDist, ref descrDist, ref descrDist);
            }
            else
            {
                TranslateCodeLookup(standardModel.CodeTables.GetList("DISTRICT"), hansenCCTVFlex.Address.District, ref keyDist, ref descrDist, ref descrDist);
            }
            section.OBJ_DistrictKey = keyDist;
            section.OBJ_District = descrDist;
            section.OBJ_Street = hansenCCTVFlex.Address.GetFullStreetName() ?? hansenCCTVFlex.UpstreamNode.Address.GetFullStreetName();
            string descrSubAr = null;
            string keySubAr = null;
            // A blank subarea skips the lookup, leaving both community fields null.
            if (!string.IsNullOrWhiteSpace(hansenCCTVFlex.Subarea))
            {
                TranslateCodeLookup(standardModel.CodeTables.GetList("SUBAREA"), hansenCCTVFlex.Subarea, ref keySubAr, ref descrSubAr, ref descrSubAr);
            }
            section.OBJ_CommunityKey = keySubAr;
            section.OBJ_Community = descrSubAr;
            section.OBJ_Memo = hansenCCTVFlex.Addloc;
            // Zone uses the single-value lookup, so an unknown area code is stored as given and no
            // key field is kept.
            section.OBJ_Zone = TranslateCodeLookup(standardModel.CodeTables.GetList("AREA"), hansenCCTVFlex.Area);
            section.OBJ_FromMap = hansenCCTVFlex.Drawingno;


            // Height is taken only alongside a nonzero pipe size, so a record with a height but no
            // pipe size gets neither dimension.
            if (hansenCCTVFlex.PipeSize.Value != null && hansenCCTVFlex.PipeSize.Value != 0)
            {
                section.OBJ_Size1 = hansenCCTVFlex.PipeSize.Value;
                if (hansenCCTVFlex.Height.Value != null && hansenCCTVFlex.Height.Value != 0)
                {
                    section.OBJ_Size2 = hansenCCTVFlex.Height.Value;
                }
            }

            section.OBJ_Shape = hansenCCTVFlex.Shape;
            section.OBJ_ConstructionDate = hansenCCTVFlex.Instdate;

            if (hansenCCTVFlex.JointLength.Value != null && hansenCCTVFlex.JointLength.Value != 0)
            {
                section.OBJ_PipeLength = hansenCCTVFlex.JointLength.Value;
            }
            section.OBJ_PipeType = hansenCCTVFlex.Jointtype;
            // Length and tap location are copied as is, zero included, unlike the sizes above.
            section.OBJ_Length = hansenCCTVFlex.Length.Value;
            section.OBJ_Locality = hansenCCTVFlex.Location;
            section.OBJ_Material = hansenCCTVFlex.Material;
            section.OBJ_Surface = hansenCCTVFlex.Surface;
            section.OBJ_TapLocation = hansenCCTVFlex.TapDistance.Value;

            // A blank owner leaves ownership unset. The OWNERSHIP table is preferred, and OWNER is
            // used only when that list is absent.
            if (!string.IsNullOrWhiteSpace(hansenCCTVFlex.Owner))
            {
                if (standardModel.CodeTables.HasList("OWNERSHIP"))
                {
                    section.OBJ_Ownership = TranslateCodeLookup(standardModel.CodeTables.GetList("OWNERSHIP"), hansenCCTVFlex.Owner);
                }
                else
                {
                    section.OBJ_Ownership = TranslateCodeLookup(standardModel.CodeTables.GetList("OWNER"), hansenCCTVFlex.Owner);
                }
            }


            // Each row yields a new inspection even when the section was reused, so two rows with
            // the same key give one section with two inspections.
            var inspection = GetInspection(hansenCCTVFlex, vModel);
            var stOperator = GetOperator(hansenCCTVFlex);
            var stPresent = GetPresent(hansenCCTVFlex);

            this.SetSpecificSectionData(hansenCCTVFlex, inspection, section);
            inspection.INS_Section_FK = section.OBJ_PK;
            if (startNode != null)
            {
                section.OBJ_FromNode_REF = startNode.OBJ_PK;
            }

            if (endNode != null)
            {
                section.OBJ_ToNode_REF = endNode.OBJ_PK;
            }

            // Operator records are built per row and are not matched against ones added earlier.
            if (stOperator != null)
            {
                inspection.INS_Operator_REF = stOperator.OP_PK;
                vModel.Operators.Add(stOperator);
            }

            if (stPresent != null)
            {
                inspection.INS_Present_REF = stPresent.OP_PK;
                vModel.Operators.Add(stPresent);
            }

            vModel.SectionInspections.Add(inspection);

            if (hansenCCTVFlex.SectionObservations != null)
            {
                foreach (var observationHansen in hansenCCTVFlex.SectionObservations)
                {
                    this.MapSectionObservation(observationHansen, inspection);
                }
            }
        }

        /// <summary>
        /// Maps one observation and its media. The media counter starts at 1 for each observation,
        /// so image numbering restarts per observation. Joint "Y" sets the at-joint flag; any other
        /// value leaves it at its default.
        /// </summary>
        private void MapSectionObservation(SectionObservationHansen observationHansen, SECINSP inspection)
        {
            var vModel = this.m_context.GetValvariaModel<ValvariaModelImport>();
            var observationEF = new SECOBS();

            observationEF.OBS_PK = Guid.NewGuid();
            observationEF.OBS_ClockPos1 = observationHansen.Obposfrom.ToInteger();
            observationEF.OBS_ClockPos2 = observationHansen.Obposto.ToInteger();
            observationEF.OBS_Distance = observationHansen.Reldistfr;
            observationEF.OBS_Memo = observationHansen.Comments;
            observationEF.OBS_Observation = observationHansen.ObcodeDescription;
            observationEF.OBS_OpCode = observationHansen.Obcode;
            observationEF.OBS_Inspection_FK = inspection.INS_PK;
            if (observationHansen.Joint == "Y")
            {
                observationEF.OBS_AtJoint = true;
            }

            if (observationHansen.Medias != null)
            {
                int mediaCount = 1;
                foreach (var media in observationHansen.Medias)
                {
                    this.MapMedia(media, observationEF, ref mediaCount);
                }
            }

            // Added after its media are mapped; the media only reference OBS_PK, which is set at
            // creation.
            vModel.SectionObservations.Add(observationEF);
        }

        /// <summary>
        /// Video files, recognised by a name ending in mpeg, mpg, avi or mp4 in any case, get type
        /// "CLI" and do not advance the counter. Every other file gets "PI" plus the counter.
        /// Example: a.jpg, b.MP4, c.png give PI1, CLI, PI2.
        /// </summary>
        private void MapMedia(MediaHansen mediaHansen, SECOBS observation, ref int mediaCount)
        {
            var vModel = this.m_context.GetValvariaModel<ValvariaModelImport>();
            SECOBSMM media = new SECOBSMM();

            media.OMM_PK = Guid.NewGuid();
            media.OMM_FileName = mediaHansen.Imgid;
            media.OMM_Observation_FK = observation.OBS_PK;

            var fileExt = mediaHansen.Imgid.ToLowerInvariant();
            if (fileExt.EndsWith("mpeg") || fileExt.EndsWith("mpg") || fileExt.EndsWith("avi") || fileExt.EndsWith("mp4"))
            {
                media.OMM_Type = "CLI";
            }
            else
            {
                media.OMM_Type = string.Format("PI{0}", mediaCount);
                mediaCount++;
            }

            // The media record is passed with the directory of the configured import file, which
            // relies on m_config having been set in HandleRequestInternal.
            this.AddMediaToImport(m_context, System.IO.Path.GetDirectoryName(this.m_config.ImportFileName), media);

            vModel.SectionMedias.Add(media);
        }

        /// <summary>
        /// Starts from the extended record when present and fills each still-null field from the
        /// main Hansen row with ??, so extended values win. The key depends on the kind: a section
        /// uses __Upid with "X" appended ("MH1" gives "MH1X"), and a lateral uses UnitId. Pipe type
        /// "1" or "2" follows the same split.
        /// </summary>
        private static SECTION GetSection(SectionHansen sectionHansen, PROJECT project, bool isLateral)
        {
            var ef = GetSection(sectionHansen.SectionExtended) ?? new SECTION() { OBJ_PK = Guid.NewGuid() };

            ef.OBJ_AssetNumber = ef.OBJ_AssetNumber ?? sectionHansen.Pllno;
            ef.OBJ_ConstructionDate = ef.OBJ_ConstructionDate ?? sectionHansen.Instdate;
            ef.OBJ_FloodArea = ef.OBJ_FloodArea ?? sectionHansen.Area;
            ef.OBJ_FlowDir = ef.OBJ_FlowDir ?? 1;

            ef.OBJ_ForeignWater = ef.OBJ_ForeignWater ?? sectionHansen.ServiceLineType.ToDecimal();
            ef.OBJ_FromMap = ef.OBJ_FromMap ?? sectionHansen.Drawingno;
            ef.OBJ_Length = ef.OBJ_Length ?? sectionHansen.__Length;
            ef.OBJ_Material = ef.OBJ_Material ?? sectionHansen.Material;
            ef.OBJ_Memo = ef.OBJ_Memo ?? sectionHansen.Clnoutloc;
            ef.OBJ_Ownership = ef.OBJ_Ownership ?? sectionHansen.Addloc.SubstringSafe(0, 50);
            ef.OBJ_PipeLength = ef.OBJ_PipeLength ?? sectionHansen.__Jointspace;
            ef.OBJ_Shape = ef.OBJ_Shape ?? sectionHansen.Shape;
            ef.OBJ_Size1 = ef.OBJ_Size1 ?? sectionHansen.__Pipesize;
            ef.OBJ_Size2 = ef.OBJ_Size2 ?? sectionHansen.__Ht;
            ef.OBJ_Surface = ef.OBJ_Surface ?? sectionHansen.Surface;
            ef.OBJ_ToMap = ef.OBJ_ToMap ?? sectionHansen.Surface;
            ef.OBJ_Project_FK = project.PRJ_PK;

            if (isLateral == false)
            {
                ef.OBJ_Key = sectionHansen.__Upid + "X";
                ef.OBJ_PipeType = "1";
                ef.OBJ_Type = "SEC";
            }
            else
            {
                ef.OBJ_Key = sectionHansen.UnitId;
                ef.OBJ_PipeType = "2";
                ef.OBJ_Type = "LAT";
            }

            return ef;
        }

        /// <summary>
        /// Returns null without extended data, letting the caller fall back to a fresh record.
        /// </summary>
        private static SECTION GetSection(SectionExtendedHansen sectionExtendedHansen)
        {
            if (sectionExtendedHansen == null)
            {
                return null;
            }

            var ef = new SECTION
                     {
                         OBJ_PK = Guid.NewGuid(),
                         OBJ_AssetNumber = sectionExtendedHansen.Pllno,
                         OBJ_FloodArea = sectionExtendedHansen.Area,
                         OBJ_ForeignWater = sectionExtendedHansen.Servtype.ToDecimal(),
                         OBJ_Material = sectionExtendedHansen.Material,
                         OBJ_Ownership = sectionExtendedHansen.Addloc.SubstringSafe(0, 50),
                         OBJ_PipeLength = sectionExtendedHansen.Jointspace,
                         OBJ_Shape = sectionExtendedHansen.Shape,
                         OBJ_Size1 = sectionExtendedHansen.Pipesize,
                         OBJ_Size2 = sectionExtendedHansen.Ht,
                         OBJ_Surface = sectionExtendedHansen.Surface,
             };
            return ef;
        }

        /// <summary>
        /// Extended values take precedence and the main row only fills nulls. Type, catalog and
        /// template are always overwritten with the fixed type and the model's defaults.
        /// </summary>
        private static SECINSP GetInspection(SectionHansen sectionHansen, ValvariaModelImport model)
        {
            var ef = GetInspection(sectionHansen.SectionExtended) ?? new SECINSP() { INS_PK = Guid.NewGuid() };
            ef.INS_InspectionDir = ef.INS_InspectionDir ?? GetInspectionDirection(sectionHansen.TapDistanceMeasuredFrom);
            ef.INS_Key = ef.INS_Key ?? Convert.ToString(sectionHansen.Inspkey);
            ef.INS_Memo = ef.INS_Memo ?? sectionHansen.WorkOrderComments;

            // If this is a scheduled inspection, set the start to the schedule date since that is the important date.
            ef.INS_StartDate = (ef.INS_Control != 0 && ef.INS_StartDate != null) ? ef.INS_StartDate : sectionHansen.ScheduledDate;
            ef.INS_StartTime = (ef.INS_Control != 0 && ef.INS_StartTime != null) ? ef.INS_StartTime : sectionHansen.ScheduledDate;

            ef.INS_Type = "TVI";
            ef.INS_Catalog_REF = model.DefaultSecCatalogId;
            ef.INS_Template_REF = model.DefaultSecTemplateId;

            return ef;
        }

        /// <summary>
        /// Direction comes from Reverse when it is not blank, with "Y" giving 2 and any other value
        /// 1; otherwise Tapfrom decides through GetInspectionDirection. Any non-null Preclean,
        /// whatever its text, marks the inspection as cleaned. Start and end times reuse the date
        /// values.
        /// </summary>
        private static SECINSP GetInspection(SectionExtendedHansen sectionExtendedHansen)
        {
            if (sectionExtendedHansen == null)
            {
                return null;
            }

            int? direction = null;
            if (string.IsNullOrWhiteSpace(sectionExtendedHansen.Reverse) == false)
            {
                direction = sectionExtendedHansen.Reverse == "Y" ? 2 : 1;
            }
            else
            {
                direction = GetInspectionDirection(sectionExtendedHansen.Tapfrom);
            }

            var ef = new SECINSP
                     {
                         INS_PK = Guid.NewGuid(),
                         INS_Cleaned = sectionExtendedHansen.Preclean == null ? 0 : 1,
                         INS_StartDate = sectionExtendedHansen.Startdate,
                         INS_StartTime = sectionExtendedHansen.Startdate,
                         INS_EndDate = sectionExtendedHansen.Compdate,
                         INS_EndTime = sectionExtendedHansen.Compdate,
                         INS_InspectedLength = sectionExtendedHansen.Length,
                         INS_InspectionDir = direction,
                         INS_Weather = sectionExtendedHansen.Weather
             };
            return ef;
        }

        /// <summary>
        /// Returns the extended node unchanged when the main row has no depth, no upstream id and
        /// no upstream type. Otherwise the node gets a new key, keeps an extended key if one is
        /// set, and takes its type from __Uptype with "NOD" as the default. Depth prefers __Updepth
        /// when positive: __Updepth 0 and __Proplinedepth 2.5 give 2.5.
        /// </summary>
        private static NODE GetFromNode(SectionHansen sectionHansen, PROJECT project)
        {
            var ef = GetFromNode(sectionHansen.SectionExtended, project);

            bool hasDepth = (sectionHansen.__Proplinedepth != null && sectionHansen.__Proplinedepth != 0) ||
                            (sectionHansen.__Updepth != null && sectionHansen.__Updepth != 0);

            if (!hasDepth && string.IsNullOrEmpty(sectionHansen.__Upid) && string.IsNullOrEmpty(sectionHansen.__Uptype))
            {
                return ef;
            }

            ef = ef ?? new NODE();
            ef.OBJ_PK = Guid.NewGuid();
            ef.OBJ_Key = ef.OBJ_Key ?? sectionHansen.__Upid;
            ef.OBJ_Type = sectionHansen.__Uptype ?? "NOD";
            ef.OBJ_Project_FK = project.PRJ_PK;

            ef.OBJ_DepthToInvert = ef.OBJ_DepthToInvert
                                   ?? ((sectionHansen.__Updepth ?? 0) > 0 ? sectionHansen.__Updepth : sectionHansen.__Proplinedepth);

            return ef;
        }

        /// <summary>
        /// A node is built only when the extended record has a nonzero depth or an upstream id; the
        /// depth uses the same positive-__Updepth-first rule.
        /// </summary>
        private static NODE GetFromNode(SectionExtendedHansen sectionExtendedHansen, PROJECT project)
        {
            if (sectionExtendedHansen != null &&
                (
                    sectionExtendedHansen.Proplinedepth != null && sectionExtendedHansen.Proplinedepth != 0 ||
                    sectionExtendedHansen.__Updepth != null && sectionExtendedHansen.__Updepth != 0 ||
                    string.IsNullOrEmpty(sectionExtendedHansen.__Upid) == false
                )
               )
            {
                var ef = new NODE
                         {
                             OBJ_PK = Guid.NewGuid(),
                             OBJ_Key = sectionExtendedHansen.__Upid,
                             OBJ_DepthToInvert = (sectionExtendedHansen.__Updepth ?? 0) > 0 ?
                                                 sectionExtendedHansen.__Updepth : sectionExtendedHansen.Proplinedepth,
                             OBJ_Project_FK = project.PRJ_PK,
                             OBJ_Type = "NOD"
                         };
                return ef;
            }

            return null;
        }

        /// <summary>
        /// Same pattern for the downstream end, driven by __Dndepth, __Dnid and __Dntype; an
        /// extended depth and key are kept over the main row's.
        /// </summary>
        private static NODE GetToNode(SectionHansen sectionHansen, PROJECT project)
        {
            var ef = GetToNode(sectionHansen.SectionExtended, project);
            bool hasDepth = sectionHansen.__Dndepth != null && sectionHansen.__Dndepth != 0;

            if (!hasDepth && string.IsNullOrEmpty(sectionHansen.__Dnid) && string.IsNullOrEmpty(sectionHansen.__Dntype))
            {
                return ef;
            }

            ef = ef ?? new NODE();
            ef.OBJ_PK = Guid.NewGuid();
            ef.OBJ_DepthToInvert = ef.OBJ_DepthToInvert ?? sectionHansen.__Dndepth;
            ef.OBJ_Key = ef.OBJ_Key ?? sectionHansen.__Dnid;
            ef.OBJ_Type = sectionHansen.__Dntype ?? "NOD";
            ef.OBJ_Project_FK = project.PRJ_PK;

            return ef;
        }

        /// <summary>
        /// Built when there is a nonzero depth, a downstream id or an asset type; the asset type
        /// goes to OBJ_NodeType.
        /// </summary>
        private static NODE GetToNode(SectionExtendedHansen sectionExtendedHansen, PROJECT project)
        {
            if (sectionExtendedHansen != null &&
                (
                    sectionExtendedHansen.__Dndepth != null && sectionExtendedHansen.__Dndepth != 0 ||
                    string.IsNullOrEmpty(sectionExtendedHansen.__Dnid) == false ||
                    string.IsNullOrEmpty(sectionExtendedHansen.__Dnassetype) == false
                )
               )
            {
                var ef = new NODE
                         {
                             OBJ_PK = Guid.NewGuid(),
                             OBJ_DepthToInvert = sectionExtendedHansen.__Dndepth,
                             OBJ_Key = sectionExtendedHansen.__Dnid,
                             OBJ_NodeType = sectionExtendedHansen.__Dnassetype,
                             OBJ_Project_FK = project.PRJ_PK,
                             OBJ_Type = "NOD"
                         };
                return ef;
            }

            return null;
        }

        /// <summary>
        /// A coordinate counts only when it is not null, not blank and not "0" after trimming. With
        /// a valid Z the point is built even if X or Y is missing; without Z, both X and Y are
        /// needed. Example: x "10", y "0", z null give null; x null, y null, z "5" pass only Z on.
        /// </summary>
        private static string GetFromPointShape(string x, string y, string z)
        {
            bool isX = false;
            bool isY = false;
            bool isZ = false;
            decimal? keyX = null;
            decimal? keyY = null;
            decimal? keyZ = null;

            isX = x != null && x.Trim() != string.Empty && x.Trim() != "0";
            isY = y != null && y.Trim() != string.Empty && y.Trim() != "0";
            isZ = z != null && z.Trim() != string.Empty && z.Trim() != "0";

            if (isZ == false)
            {
                if (isX == false || isY == false)
                {
                    return null;
                }
            }

            if (isX)
            {
                keyX = x.ToDecimal();
            }
            if (isY)
            {
                keyY = y.ToDecimal();
            }
            if (isZ)
            {
                keyZ = z.ToDecimal();
            }

            return ShapeWKTHelper.ToWKTPoint(keyX, keyY, keyZ, null, true);
        }


        /// <summary>
        /// Coordinates from the extended record replace the main row's whenever they form a point;
        /// the main row is used only otherwise.
        /// </summary>
        private static string GetFromPointShape(SectionHansen sectionHansen)
        {
            string keyShapeX = null;
            string keyShapeXFromExt = null;

            keyShapeX = GetFromPointShape(sectionHansen.Xcoord, sectionHansen.Ycoord, sectionHansen.Zcoord);

            if (sectionHansen.SectionExtended != null)
            {
                keyShapeXFromExt = GetFromPointShape(sectionHansen.SectionExtended.Xcoord, sectionHansen.SectionExtended.Ycoord, sectionHansen.SectionExtended.Zcoord);
            }

            if (keyShapeXFromExt != null)
            {
                return keyShapeXFromExt;
            }

            return keyShapeX;
        }

        /// <summary>
        /// Here the order is reversed: the record's own coordinates win, and CCTVFLEX data is read
        /// only when they give no point.
        /// </summary>
        private static string GetFromPointShape(SCTV sectionHansen)
        {
            string keyShapeXFromExt = null;
            string keyShapeXFromFlex = null;

            keyShapeXFromExt = GetFromPointShape(sectionHansen.Xcoord, sectionHansen.Ycoord, sectionHansen.Zcoord);

            if (keyShapeXFromExt == null && sectionHansen.CCTVFLEXData != null)
            {
                keyShapeXFromFlex = GetFromPointShape(sectionHansen.CCTVFLEXData.Xcoord, sectionHansen.CCTVFLEXData.Ycoord, sectionHansen.CCTVFLEXData.Zcoord);
            }

            return keyShapeXFromExt ?? keyShapeXFromFlex;
        }

        /// <summary>
        /// The present person comes only from the extended Crew field and is typed "UKN".
        /// </summary>
        private static OPERATOR GetPresent(SectionHansen sectionHansen)
        {
            return GetPresent(sectionHansen.SectionExtended);
        }

        private static OPERATOR GetPresent(SectionExtendedHansen sectionExtendedHansen)
        {
            if (sectionExtendedHansen == null ||
                string.IsNullOrEmpty(sectionExtendedHansen.Crew))
            {
                return null;
            }

            var ef = new OPERATOR
                     {
                         OP_PK = Guid.NewGuid(),
                         OP_Name1 = sectionExtendedHansen.Crew,
                         OP_Type = "UKN",
                     };

            return ef;
        }

        /// <summary>
        /// The extended video operator is the base. A non-empty Crew on the main row fills the name
        /// only when it is still empty, and also forces a new key, OP_Key equal to the name and
        /// type "OPE". Without Crew, the extended result, possibly null, is returned as is.
        /// </summary>
        private static OPERATOR GetOperator(SectionHansen sectionHansen)
        {
            var ef = GetOperator(sectionHansen.SectionExtended);

            if (string.IsNullOrEmpty(sectionHansen.Crew))
            {
                return ef;
            }

            ef = ef ?? new OPERATOR();
            ef.OP_PK = Guid.NewGuid();
            ef.OP_Name1 = ef.OP_Name1 ?? sectionHansen.Crew;
            ef.OP_Key = ef.OP_Name1;
            ef.OP_Type = "OPE";

            return ef;
        }

        private static OPERATOR GetOperator(SectionExtendedHansen sectionExtendedHansen)
        {
            if (sectionExtendedHansen == null ||
                string.IsNullOrEmpty(sectionExtendedHansen.Vidop))
            {
                return null;
            }

            var ef = new OPERATOR
                     {
                         OP_PK = Guid.NewGuid(),
                         OP_Name1 = sectionExtendedHansen.Vidop,
                         OP_Type = "OPE",
                     };

            return ef;
        }

        /// <summary>
        /// Case-sensitive: "D" gives 1 and "U" gives 2; anything else, including null, gives null.
        /// </summary>
        private static int? GetInspectionDirection(string tapfrom)
        {
            switch (tapfrom)
            {
                case "D":
                    return 1;

                case "U":
                    return 2;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Throws rather than returning, so the request stops when there is no model or when both
        /// sections and laterals are null or empty. One non-empty list is enough to pass.
        /// </summary>
        private static void EnsureModelHasData(HansenStandardModel standardModel)
        {
            if (standardModel == null)
            {
                throw new InvalidOperationException("No data to process. There is no standard model.");
            }

            if ((standardModel.Sections == null || standardModel.Sections.Count == 0) &&
                (standardModel.Laterals == null || standardModel.Laterals.Count == 0))
            {
                throw new InvalidOperationException("No data to process. There is no import section.");
            }
        }

        /// <summary>
        /// Adds a participant with a new key and a JOBPX row linking it to the job under the same
        /// type. Nothing is added for a null or empty name, and equal names in different calls give
        /// separate participants.
        /// </summary>
        private static void CreateParticipant(DataExchangeContext context, JOB job, string participantType, string participantName)
        {
            if (string.IsNullOrEmpty(participantName))
            {
                return;
            }

            var vModel = context.GetValvariaModel<ValvariaModelImport>();

            Guid participantId = Guid.NewGuid();
            vModel.Participants.Add(new PARTICIPANT
                                    {
                                        P_Name1 = participantName,
                                        P_PK = participantId,
                                        P_Type = participantType
                                    });

            vModel.Jobpxs.Add(new JOBPX()
                              {
                                  JPX_PK = Guid.NewGuid(),
                                  JPX_Job_FK = job.JOB_PK,
                                  JPX_Type = participantType,
                                  JPX_Participant_REF = participantId,
                              });
        }
    }
}
