/*
 * Converts a parsed Gemini standard model into the Valvaria import model. Manhole records become
 * nodes with node inspections, node observations and media. Each section inspection record then
 * becomes a job, participant links, a section, a section inspection, section observations with
 * photo media, and an optional score record. Every lookup by key (pipe ID, node key, operator key,
 * order and archive numbers, participant name and type) reuses an entity already in the import
 * model, so records that repeat a key share one entity. HandleRequestInternal must run first: it
 * stores the context that GetOrCreateJob reads and adds the project that node creation depends on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Helpers;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ImportHandlers
{
    /// <summary>
    /// Maps one import run. It keeps state in its two properties and in the import model, so one
    /// instance should not serve two imports at the same time.
    /// </summary>
    public class Gemini2018VxModelMappingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Assigned at the start of each HandleRequestInternal call from the context's import
        /// config.
        /// </summary>
        public DataExchangeImportConfig m_config { get; set; }
        /// <summary>
        /// Read by GetOrCreateJob when it creates a job, so it is only valid once
        /// HandleRequestInternal has assigned it.
        /// </summary>
        public DataExchangeContext m_context { get; set; }

        public Gemini2018VxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {

            // The standard label is checked before any model is read or changed.
            EnsureStandardIsValid(context, "GEMINI 235/2018");

            var standardModel = context.GetStandardModel<GeminiStandardModel>();
            var model = context.GetValvariaModel<ValvariaModelImport>();
            m_config = context.GetConfig<DataExchangeImportConfig>();
            m_context = context;

            // The project is added before the manhole loop because the manhole node lookup calls
            // model.Projects.First(), which throws on an empty list. MapParticipants also writes
            // its memo to the first project.
            var project = CreateProject(context);
            model.Projects.Add(project);

            // Manholes run before sections. A section's FromPointID or ToPointID that equals a
            // manhole name therefore resolves to that manhole's node instead of creating a new
            // one. Manholes are mapped without a job, so their inspections get no job key.
            foreach (var manhole in standardModel.GeminiXmlModel.Manholes)
            {
                var nodeInspection = MapNodeInspection(model, manhole);
                foreach (var observation in manhole.Observations)
                {
                    MapNodeObservations(model, observation, nodeInspection);
                }
            }

            // The steps follow key dependencies. The job comes first because participant links and
            // the inspection need JOB_PK. The section comes before the inspection, which needs
            // OBJ_PK. The inspection comes before its observations, which need INS_PK.
            foreach (var sectionInspectionData in standardModel.SectionInspection)
            {
                var job = GetOrCreateJob(model, sectionInspectionData);
                MapParticipants(job, sectionInspectionData, model);
                var section = MapSection(project, sectionInspectionData, model);
                var inspection = MapInspection(section, job, sectionInspectionData, model);
                // For a reused section, OBJ_Length comes from the first record with that PipeID,
                // so distance-to-go uses that length.
                MapObservations(sectionInspectionData.Observations, section.OBJ_Length, inspection.INS_PK, model);

                // A reused section is already in model.Sections; MapSection returns the
                // existing instance when PipeID repeats, so it is added only once.
                model.SectionInspections.Add(inspection);
                if (!model.Sections.Contains(section))
                {
                    model.Sections.Add(section);
                }
            }
        }

        /// <summary>
        /// Builds a letter-plus-two-digit code from the type column. If the digits parse as 3 for
        /// "S3", the result is "S03"; if they parse as 12 for "E12", it is "E12". A leading 'P'
        /// gives null. Any other leading character, including lowercase letters, gives an empty
        /// string, which differs from null. A value whose digits don't parse gives null.
        /// </summary>
        private string GetCdCode1(string typeColumnFromExport)
        {
            if (string.IsNullOrWhiteSpace(typeColumnFromExport))
            {
                return null;
            }
            if (int.TryParse(GeminiHelpers.RemoveNonDigits(typeColumnFromExport), out var codeNumber))
            {
                var firstChar = typeColumnFromExport[0];
                switch (firstChar)
                {
                    case 'P':
                        return null;
                    case 'S':
                        return $"S{codeNumber:00}";
                    case 'E':
                        return $"E{codeNumber:00}";
                }
                // Reached only for a parsed number with an unrecognised first character.
                return string.Empty;
            }
            return null;
        }

        /// <summary>
        /// Maps only the first character and never checks for a number. A bare "S" gives "1" here
        /// while GetCdCode1 returns null for it. 'P' and blank input give null, and other
        /// characters give an empty string.
        /// </summary>
        private string GetCdCode2(string typeColumnFromExport)
        {
            if (string.IsNullOrWhiteSpace(typeColumnFromExport))
            {
                return null;
            }
            var firstChar = typeColumnFromExport[0];
            switch (firstChar)
            {
                case 'P':
                    return null;
                case 'S':
                    return "1";
                case 'E':
                    return "9";
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads "a-b" clock positions. "3-9" gives 3 and 9, and "12" gives 12 and null. Empty
        /// tokens are dropped, so "3-" and "-3" both give 3 and null, and the minus sign is lost.
        /// Three or more tokens, as in "1-2-3", leave both null. Each token that fails to parse
        /// leaves only its own output null.
        /// </summary>
        protected void ParseClockPositions(string clockPositionsStr, out int? clockPos1, out int? clockPos2)
        {
            // Both outputs are cleared first, so every early return leaves them null.
            clockPos1 = clockPos2 = null;
            if (string.IsNullOrWhiteSpace(clockPositionsStr))
            {
                return;
            }
            var positionTokens = clockPositionsStr.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            if (positionTokens.Length == 1)
            {
                if (int.TryParse(positionTokens[0], out var p1))
                {
                    clockPos1 = p1;
                }
            }
            if (positionTokens.Length == 2)
            {
                if (int.TryParse(positionTokens[0], out var p1))
                {
                    clockPos1 = p1;
                }
                if (int.TryParse(positionTokens[1], out var p2))
                {
                    clockPos2 = p2;
                }
            }
        }

        /// <summary>
        /// Creates one section observation per row, each under the given inspection key.
        /// </summary>
        private void MapObservations(List<ObservationsData> observations, decimal? pipeLength, Guid inspectionPk, ValvariaModelImport model)
        {
            foreach (var observationData in observations)
            {
                var observation = SECOBS.CreateSECOBS(Guid.NewGuid(), inspectionPk);
                var rawTextType = observationData["Type"];
                var distance = observationData["Distance"].ToDecimal();
                observation.OBS_Distance = distance;
                // Distance to go is measured back from the pipe end: pipe length 50.0 and distance
                // 12.5 give 37.5. It stays unset when either value is missing.
                if (pipeLength != null && distance != null)
                {
                    observation.OBS_DistanceToGo = pipeLength - distance;
                }
                // Underscores become hyphens before the opcode is stored and before the "VN"
                // comparison below.
                observation.OBS_OpCode = observationData["Observation"].Replace("_", "-");
                observation.OBS_CD_Code1 = GetCdCode1(rawTextType);
                observation.OBS_CD_Code2 = GetCdCode2(rawTextType);
                observation.OBS_Q2_Value = observationData["MeasuredValue"];
                observation.OBS_O3_Value = observationData["MeasuredAccuracy"];
                ParseClockPositions(observationData["ClockPos"], out var clockPos1, out var clockPos2);
                observation.OBS_ClockPos1 = clockPos1;
                observation.OBS_ClockPos2 = clockPos2;
                // Rank is read two ways: for "VN" it is stored as a decimal water level, for every
                // other opcode as an integer rate value.
                if (observation.OBS_OpCode == "VN")
                {
                    observation.OBS_WaterLevel = observationData["Rank"].ToDecimal();
                }
                else
                {
                    observation.OBS_RateValue = observationData["Rank"].ToInteger();
                }
                observation.OBS_TimeCtr = observationData["VideoPos"];
                observation.OBS_Memo = observationData["Comment"];
                MapMedia(model, observationData, observation.OBS_PK);
                model.SectionObservations.Add(observation);
            }
        }

        /// <summary>
        /// Adds at most one media record, for the Photo column, typed "PI1". Rows with no photo get
        /// none.
        /// </summary>
        private void MapMedia(ValvariaModelImport model, ObservationsData observation, Guid obsPk)
        {
            if (string.IsNullOrEmpty(observation["Photo"]))
            {
                return;
            }
            var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), obsPk, "PI1",
                observation["Photo"]);
            model.SectionMedias.Add(media);
        }

        /// <summary>
        /// Builds a "TVI" section inspection linked to the section and the job. Each call creates a
        /// new inspection, even for a reused section.
        /// </summary>
        private SECINSP MapInspection(SECTION section, JOB job, InspectionData sectionInspectionData, ValvariaModelImport model)
        {
            var inspection = SECINSP.CreateSECINSP(Guid.NewGuid(), section.OBJ_PK, "TVI");
            inspection.INS_Job_FK = job.JOB_PK;
            inspection.INS_Purpose = sectionInspectionData["Purpose"];
            inspection.INS_Method = sectionInspectionData["InspectionMethod"];
            inspection.INS_StandardVersion = sectionInspectionData["CodeSystem"];
            inspection.INS_SortOrder = sectionInspectionData["OrderID"].ToInteger();
            // Only dates in the "yyyy.MM.dd" pattern are read. The conversion is handled by
            // ToDateTimeSafeSql.
            inspection.INS_StartDate =
                sectionInspectionData["InspectedDate"]
                    .ToDateTimeSafeSql("yyyy.MM.dd"); 
            inspection.INS_Weather = sectionInspectionData["Precipitation"];
            inspection.INS_Temperature = sectionInspectionData["Temperature"];
            inspection.INS_OrderNumber = sectionInspectionData["ArchiveRef"];
            inspection.INS_HeightQuality = sectionInspectionData["PipeSlopeMeasuring"];
            inspection.INS_Memo = sectionInspectionData["Comment"];
            inspection.INS_Drainage = sectionInspectionData["FlowControlAction"];
            // When Workorder is non-empty, it replaces the ArchiveRef value set a few lines above.
            if (!string.IsNullOrEmpty(sectionInspectionData["Workorder"]))
            {
                inspection.INS_OrderNumber = sectionInspectionData["Workorder"];
            }
            var damageScore = sectionInspectionData["DamageScore"].ToDecimal();
            // A score record is created only when DamageScore converts to a decimal.
            if (damageScore != null)
            {
                CreateSecStat(inspection, damageScore.Value, model);
            }
            inspection.INS_Catalog_REF = model.DefaultSecCatalogId;
            inspection.INS_Template_REF = model.DefaultSecTemplateId;

            // Any non-empty value other than an exact "N" counts as cleaned (1), including
            // lowercase "n".
            if (!string.IsNullOrEmpty(sectionInspectionData["PreWashed"]))
            {
                inspection.INS_Cleaned = new int?(sectionInspectionData["PreWashed"] == "N" ? 0 : 1);
            }
            inspection.INS_Operator_REF = MapOperator(sectionInspectionData["OperatorName"], model);
            return inspection;
        }

        /// <summary>
        /// Links the job to a client participant ("CLI") from Employer and to a contractor
        /// participant ("CON") from InspectionCompany. Participants are matched by exact name plus
        /// type, so one name can exist once per type. Links are matched by participant, job and
        /// type, so repeated records add no duplicates.
        /// </summary>
        protected void MapParticipants(JOB job, InspectionData sectionInspectionData, ValvariaModelImport importModel)
        {
            var employerName = sectionInspectionData["Employer"];
            if (!string.IsNullOrEmpty(employerName))
            {
                var matchingParticipant = importModel.Participants.FirstOrDefault(p => p.P_Name1 == employerName && p.P_Type == "CLI");
                if (matchingParticipant == null)
                {
                    matchingParticipant = PARTICIPANT.CreatePARTICIPANT(Guid.NewGuid(), "CLI");
                    matchingParticipant.P_Name1 = employerName;
                    importModel.Participants.Add(matchingParticipant);
                }

                var matchingjobpx = importModel.Jobpxs.FirstOrDefault(px => px.JPX_Participant_REF == matchingParticipant.P_PK && px.JPX_Job_FK == job.JOB_PK && px.JPX_Type == "CLI");
                if (matchingjobpx == null)
                {
                    matchingjobpx = JOBPX.CreateJOBPX(Guid.NewGuid(), job.JOB_PK, "CLI");
                    // Sets the job key again after the factory call has already been given JOB_PK.
                    matchingjobpx.JPX_Job_FK = job.JOB_PK;
                    matchingjobpx.JPX_Participant_REF = matchingParticipant.P_PK;
                    importModel.Jobpxs.Add(matchingjobpx);
                }
            }

            var employerComment = sectionInspectionData["EmployerComment"];
            // Every record with a non-empty EmployerComment overwrites the first project's memo,
            // so the last such record in the run wins.
            if (!string.IsNullOrEmpty(employerComment))
            {
                var project = importModel.Projects.FirstOrDefault();
                if (project != null)
                {
                    project.PRJ_Memo = employerComment;
                }
            }

            var company = sectionInspectionData["InspectionCompany"];
            // Whitespace-only company names are skipped here, while the employer check above only
            // skips null or empty.
            if (!string.IsNullOrWhiteSpace(company))
            {
                var matchingParticipant = importModel.Participants.FirstOrDefault(p => p.P_Name1 == company && p.P_Type == "CON");
                if (matchingParticipant == null)
                {
                    matchingParticipant = PARTICIPANT.CreatePARTICIPANT(Guid.NewGuid(), "CON");
                    matchingParticipant.P_Name1 = company;
                    importModel.Participants.Add(matchingParticipant);
                }

                var matchingjobpx = importModel.Jobpxs.FirstOrDefault(px => px.JPX_Participant_REF == matchingParticipant.P_PK && px.JPX_Job_FK == job.JOB_PK && px.JPX_Type == "CON");
                if (matchingjobpx == null)
                {
                    matchingjobpx = JOBPX.CreateJOBPX(Guid.NewGuid(), job.JOB_PK, "CON");
                    matchingjobpx.JPX_Job_FK = job.JOB_PK;
                    matchingjobpx.JPX_Participant_REF = matchingParticipant.P_PK;
                    importModel.Jobpxs.Add(matchingjobpx);
                }
            }
        }
        
        /// <summary>
        /// Stores the damage score as the total score of a new status record for the inspection,
        /// with an empty string as its third factory argument.
        /// </summary>
        private void CreateSecStat(SECINSP inspection, decimal value, ValvariaModelImport model)
        {
            var secStat = SECSTAT.CreateSECSTAT(Guid.NewGuid(), inspection.INS_PK, "");
            secStat.STA_TotalScore = value;
            model.SectionStat.Add(secStat);
        }

        /// <summary>
        /// The greedy pattern takes everything from the first digit to the last digit in the
        /// comment. "length 12.5 m" yields "12.5", which gives 12.5. "from 3 to 7" yields "3 to 7",
        /// which fails to parse and gives null. decimal.TryParse uses the current culture, so the
        /// decimal separator it accepts depends on that culture.
        /// </summary>
        private decimal? GetRealLengthFromComment(string comment)
        {
            if (string.IsNullOrEmpty(comment))
            {
                return null;
            }

            var regex = new Regex("\\d(.*\\d)?");
            if (decimal.TryParse(regex.Match(comment).Value, out var expected))
            {
                return expected;
            }

            return null;
        }

        /// <summary>
        /// Sections are identified by PipeID. A repeated PipeID returns the first section
        /// unchanged, so later records don't update its attributes or node links.
        /// </summary>
        private SECTION MapSection(PROJECT project, InspectionData sectionInspectionData, ValvariaModelImport model)
        {
            var sectionKey = sectionInspectionData["PipeID"];
            var section = model.Sections.FirstOrDefault(s => s.OBJ_Key == sectionKey);
            if (section != null)
            {
                return section;
            }
            section = SECTION.CreateSECTION(Guid.NewGuid(), project.PRJ_PK, "SEC");
            // Every new section gets flow direction 1.
            section.OBJ_FlowDir = 1;
            section.OBJ_Key = sectionKey;
            section.OBJ_Street = sectionInspectionData["Street"];
            section.OBJ_SectionType = sectionInspectionData["PipeFeature"];
            section.OBJ_Material = sectionInspectionData["Material"];
            section.OBJ_Size1 = sectionInspectionData["Dimension"].ToDecimal();
            section.OBJ_Size2 = sectionInspectionData["VerticalDim"].ToDecimal();
            section.OBJ_Length = sectionInspectionData["PipeLength"].ToDecimal();
            section.OBJ_Shape = sectionInspectionData["PipeForm"];
            section.OBJ_Memo = sectionInspectionData["Comment"];
            section.OBJ_State = sectionInspectionData["PipeStatus"];
            section.OBJ_LiningType = sectionInspectionData["RenovateMethod"];
            section.OBJ_Lining = sectionInspectionData["LiningMaterial"];
            // The real length is taken from the comment text, as described at
            // GetRealLengthFromComment, and is null when none is found.
            section.OBJ_RealLength = GetRealLengthFromComment(sectionInspectionData["Comment"]);
            // The key is checked for presence before it is read. Blank IDs leave the node
            // reference unset instead of creating a keyless node.
            if (sectionInspectionData.Data.ContainsKey("FromPointID") && !string.IsNullOrWhiteSpace(sectionInspectionData["FromPointID"]))
            {
                section.OBJ_FromNode_REF = GetOrCreateNode(sectionInspectionData["FromPointID"], model, project.PRJ_PK);
            }
            if (sectionInspectionData.Data.ContainsKey("ToPointID") && !string.IsNullOrWhiteSpace(sectionInspectionData["ToPointID"]))
            {
                section.OBJ_ToNode_REF = GetOrCreateNode(sectionInspectionData["ToPointID"], model, project.PRJ_PK);
            }
            return section;
        }

        /// <summary>
        /// Returns the key of an operator matched by exact OP_Key, creating one with "UKN" and the
        /// name when none exists. Null or empty names give null.
        /// </summary>
        protected Guid? MapOperator(string opName, ValvariaModelImport model)
        {
            if (string.IsNullOrEmpty(opName))
            {
                return null;
            }

            var operator_ = model.Operators.FirstOrDefault(f => f.OP_Key == opName);
            if (operator_ != null)
            {
                return operator_.OP_PK;
            }

            // The new operator is added to the model at once, so later records with the same name
            // reuse it.
            operator_ = OPERATOR.CreateOPERATOR(Guid.NewGuid(), "UKN", opName);
            operator_.OP_Key = opName;
            model.Operators.Add(operator_);
            return operator_.OP_PK;
        }

        /// <summary>
        /// Shares the node pool with the manhole mapping. Lookup is by exact, case-sensitive key.
        /// Callers pass only non-blank keys, since key.Equals would throw on null. New nodes are
        /// created under the given project key.
        /// </summary>
        private Guid? GetOrCreateNode(string key, ValvariaModelImport model, Guid projectPk)
        {
            var existingNode = model.Nodes.FirstOrDefault(f => key.Equals(f.OBJ_Key));
            if (existingNode != null)
            {
                return existingNode.OBJ_PK;
            }
            else
            {
                var node = NODE.CreateNODE(Guid.NewGuid(), projectPk, "NOD");
                node.OBJ_Key = key;
                model.Nodes.Add(node);
                return node.OBJ_PK;
            }
        }


        /// <summary>
        /// Jobs are matched on the pair of order number and archive reference. Empty strings are
        /// turned into null first, so an empty value and a missing one match the same job.
        /// </summary>
        protected virtual JOB GetOrCreateJob(ValvariaModelImport model, InspectionData inspectionData)
        {
            var number = inspectionData["OrderID"] == string.Empty ? null : inspectionData["OrderID"];
            var contractNumber = inspectionData["ArchiveRef"] == string.Empty ? null : inspectionData["ArchiveRef"];
            var job = model.Jobs.FirstOrDefault(f =>
                f.JOB_Number == number && f.JOB_ContractNumber == contractNumber);
            if (job != null)
            {
                return job;
            }
            
            // CreateProjectJob receives the stored context, which requires HandleRequestInternal
            // to have assigned it.
            job = CreateProjectJob(m_context);
            job.JOB_Number = number;
            job.JOB_ContractNumber = contractNumber;
            model.Jobs.Add(job);
            return job;
        }

        /// <summary>
        /// Creates a "TVI" node inspection with inspected length 0 and sort order 1 and adds it to
        /// the model at once.
        /// </summary>
        private NODINSP CreateNodeInspection(NODE node, ValvariaModelImport model)
        {
            var manholeInspection = NODINSP.CreateNODINSP(Guid.NewGuid(), node.OBJ_PK, "TVI");
            manholeInspection.INS_InspectedLength = 0;
            manholeInspection.INS_SortOrder = 1;
            model.NodeInspections.Add(manholeInspection);
            return manholeInspection;
        }

        /// <summary>
        /// Each manhole record creates a new inspection, even when its node already exists. The
        /// node's depth, city, street, type and cover point are overwritten, so the last record
        /// with a given name sets them.
        /// </summary>
        private NODINSP MapNodeInspection(ValvariaModelImport model, GeminiManholeInspection data, JOB job = null )
        {
            var manhole = GetOrCreateNode(data.Name, model);
            var nodeInspection = CreateNodeInspection(manhole, model);
            if (job != null)
            {
                nodeInspection.INS_Job_FK = job.JOB_PK;
            }
            nodeInspection.INS_Catalog_REF = model.DefaultNodCatalogId;
            nodeInspection.INS_Template_REF = model.DefaultNodTemplateId;
            if (data.InspectionStartDate.HasValue)
            {
                nodeInspection.INS_StartDate = data.InspectionStartDate;
            }
            if (data.InspectionStartTime.HasValue)
            {
                nodeInspection.INS_StartTime = data.InspectionStartTime;
            }
            nodeInspection.INS_Memo = data.Remark;
            manhole.OBJ_DepthToInvert = data.DepthToInvert;
            manhole.OBJ_City = data.City;
            manhole.OBJ_Street = data.Street;
            manhole.OBJ_NodeType = data.NodeType;
            // Missing coordinates become 0 on each axis, so a manhole with no coordinates gets the
            // point (0, 0, 0). The lambda ignores the geometry passed to it.
            manhole.UpdateCoverPoint((geometry) => new Point3D
                {X = (double) data.CoordX.GetValueOrDefault(), Y = (double) data.CoordY.GetValueOrDefault(), Z = (double) data.CoordZ.GetValueOrDefault()});
            return nodeInspection;
        }

        /// <summary>
        /// Creates one node observation and up to four media records, typed "PI1", "PI2", "SCA" and
        /// "CLI", one for each non-empty file field.
        /// </summary>
        private void MapNodeObservations(ValvariaModelImport model, GeminiManholeObservation data, NODINSP inspection)
        {
            var observation = NODOBS.CreateNODOBS(Guid.NewGuid(), inspection.INS_PK);
            observation.OBS_Depth = data.Depth;
            observation.OBS_OpCode = data.OpCode;
            observation.OBS_Memo = data.Text;

            if (!string.IsNullOrEmpty(data.Photo1))
            {
                model.NodeObservationMedias.Add(NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), observation.OBS_PK, "PI1", data.Photo1));
            }
            if (!string.IsNullOrEmpty(data.Photo2))
            {
                model.NodeObservationMedias.Add(NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), observation.OBS_PK, "PI2", data.Photo2));
            }
            if (!string.IsNullOrEmpty(data.Scan))
            {
                model.NodeObservationMedias.Add(NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), observation.OBS_PK, "SCA", data.Scan));
            }
            if (!string.IsNullOrEmpty(data.Video))
            {
                model.NodeObservationMedias.Add(NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), observation.OBS_PK, "CLI", data.Video));
            }
            model.NodeObservations.Add(observation);
        }

        /// <summary>
        /// Looks a manhole node up by name. A null name skips the lookup and always creates a new
        /// node with a null key. New nodes go under the first project, so this throws when no
        /// project has been added yet.
        /// </summary>
        private NODE GetOrCreateNode(string key, ValvariaModelImport model)
        {
            if (key != null)
            {
                var node = model.Nodes.FirstOrDefault(f => key.Equals(f.OBJ_Key));
                if (node != null)
                {
                    return node;
                }
            }

            var project = model.Projects.First();
            var createdNode = NODE.CreateNODE(Guid.NewGuid(), project.PRJ_PK, "NOD");
            createdNode.OBJ_Key = key;
            model.Nodes.Add(createdNode);
            return createdNode;
        }

    }
}
