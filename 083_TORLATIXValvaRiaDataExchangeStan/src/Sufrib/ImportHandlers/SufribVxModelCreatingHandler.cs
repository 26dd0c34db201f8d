/*
 * Turns a parsed SUFRIB standard model into the import model. Each request creates one job and one
 * project, then maps every group's header, sections and nodes onto section, node, inspection,
 * observation, measurement and participant records. Nodes and sections are shared across groups by
 * key, so records named in several places merge into one entity. Observation photo and video
 * references are resolved to files on disk and registered both in the import model and in the
 * media model that carries input file paths. The request's config, standard model, media model and
 * media folders are held in fields set at the start of HandleRequestInternal, and the media
 * helpers read them, so the mapping only works after that setup.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities;
using System;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers
{
    /// <summary>
    /// Chained handler: the successor goes to the base class, and the mapping work happens in
    /// HandleRequestInternal.
    /// </summary>
    public class SufribVxModelCreatingHandler : VxModelMappingHandler
    {
        /// <summary>
        /// Translation scope for the message shown when no standard model is present.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Sufrib.ImportHandlers.SufribVxModelCreatingHandler";
        private DataExchangeContext m_context;
        private DataExchangeImportConfig m_config;
        /// <summary>
        /// Parsed SUFRIB input; its Groups drive the whole mapping.
        /// </summary>
        private SufribStandardModel m_standardModel;
        /// <summary>
        /// Receives the resolved input path of every photo and video media record, keyed by that
        /// media record's primary key.
        /// </summary>
        private MediaImportModel m_mediaModel;

        /// <summary>
        /// Folder searched first for observation photos; it is set for each request from the import
        /// file's location.
        /// </summary>
        private string MediaSourcePathPhotos { get; set; }

        private string MediaSourcePathVideos { get; set; }

        public SufribVxModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// Validates the standard, caches request state in the fields, then maps each group. The
        /// project must be in the model before any group is mapped, because GetOrCreateNode and
        /// GetOrCreateSection take the first project in the model as the owner.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // Checks the context's standard against SUFRIB_21 before any state is cached.
            EnsureStandardIsValid(context, "SUFRIB_21");

            m_context = context;
            m_config = m_context.GetConfig<DataExchangeImportConfig>();

            // Both folders derive from the import file's directory; the helpers below decide
            // whether a subfolder is used.
            MediaSourcePathPhotos = GetMediaSourcePathPhotos(m_config.ImportFileName);
            MediaSourcePathVideos = GetMediaSourcePathVideos(m_config.ImportFileName);

            m_standardModel = context.GetStandardModel<SufribStandardModel>();
            m_mediaModel = context.GetMediaModel<MediaImportModel>();

            // Guards the group loop with a translated message when no standard model was parsed.
            Ensure.Required(m_standardModel, Core.Translation.Txt(CLASS_NAME, "StandardModelIsNull", "There is no data to proceed"));

            var model = context.GetValvariaModel<ValvariaModelImport>();
            var job = CreateProjectJob(context, 0);
            model.Jobs.Add(job);
            var project = CreateProject(context);
            model.Projects.Add(project);

            // Every group writes into the same job and project. Sections are mapped before nodes,
            // so nodes created from a section's start or end reference are reused by MapNodes,
            // which then overwrites their shape and other attributes from the node record.
            foreach (var group in m_standardModel.Groups)
            {
                MapProjectAndJobData(group, model, job, project);
                MapSections(group, model, job.JOB_PK);
                MapNodes(group, model, job.JOB_PK);
            }
        }

        /// <summary>
        /// Returns the import file's directory, or its Picture subfolder when that exists. Example:
        /// for an import file in C:\in with a C:\in\Picture folder, photos are searched in
        /// C:\in\Picture; without that folder, in C:\in.
        /// </summary>
        private static string GetMediaSourcePathPhotos(string importFileName)
        {
            var resultPath = Path.GetDirectoryName(importFileName);
            if (Directory.Exists(Path.Combine(resultPath, "Picture")))
            {
                resultPath = Path.Combine(resultPath, "Picture");
            }
            return resultPath;
        }

        /// <summary>
        /// Same rule as for photos, using a Video subfolder.
        /// </summary>
        private static string GetMediaSourcePathVideos(string importFileName)
        {
            var resultPath = Path.GetDirectoryName(importFileName);
            if (Directory.Exists(Path.Combine(resultPath, "Video")))
            {
                resultPath = Path.Combine(resultPath, "Video");
            }
            return resultPath;
        }

        /// <summary>
        /// Resolves a media reference to a file path by trying, in order, the source folder, its
        /// objType subfolder, the optional folder, and the optional folder's objType subfolder. A
        /// name with an extension is checked as an exact file, and a name without one is matched by
        /// the pattern name.* with the first hit taken. When nothing is found, the cleaned name
        /// itself is returned, so callers only skip a reference that is null or empty.
        /// </summary>
        private string GetRealMediaPath(string sourcePath, string importFilename, string optionalPath, string objType)
        {
            // Null or empty references are returned unchanged, which makes the callers add no
            // media.
            if (string.IsNullOrEmpty(importFilename))
            {
                return importFilename;
            }

            // Media references are looked up inside the media folders only
            if (Path.IsPathRooted(importFilename) || importFilename.Split('/', '\\').Contains(".."))
            {
                // Example: a reference ../x/P1.jpg or an absolute path is cut to P1.jpg; a path
                // ending in a separator leaves an empty name and returns here.
                importFilename = Path.GetFileName(importFilename);
                if (string.IsNullOrEmpty(importFilename))
                {
                    return importFilename;
                }
            }

            var ext = Path.GetExtension(importFilename);
            // With an extension only exact names are tried, e.g. P1.jpg in the source folder, then
            // in its Sec or Nod subfolder.
            if (ext != string.Empty)
            {
                var checkPath = Path.Combine(sourcePath, importFilename);
                if (File.Exists(checkPath))
                {
                    return checkPath;
                }

                checkPath = Path.Combine(sourcePath, objType, importFilename);
                if (File.Exists(checkPath))
                {
                    return checkPath;
                }

                // The optional folder comes from configuration and may be unset or absent, so it
                // is checked before use.
                if (Directory.Exists(optionalPath))
                {
                    checkPath = Path.Combine(optionalPath, importFilename);
                    if (File.Exists(checkPath))
                    {
                        return checkPath;
                    }

                    checkPath = Path.Combine(optionalPath, objType, importFilename);
                    if (File.Exists(checkPath))
                    {
                        return checkPath;
                    }
                }

                // File might be already in final (import) destination
                return importFilename;
            }

            // Without an extension the reference is a base name, so IMG01 matches IMG01.jpg or
            // IMG01.png; Directory.GetFiles gives no order guarantee, so which of several matches
            // wins is not fixed.
            var filenames = Directory.GetFiles(sourcePath, importFilename + ".*");
            var filename = filenames.FirstOrDefault();
            if (!string.IsNullOrEmpty(filename))
            {
                if (File.Exists(filename))
                {
                    return filename;
                }
            }

            // An absent objType subfolder yields no matches. That path is only reached when nothing
            // matched in the source folder itself.
            var sourceTypePath = Path.Combine(sourcePath, objType);
            filenames = Directory.Exists(sourceTypePath) ? Directory.GetFiles(sourceTypePath, importFilename + ".*") : new string[0];
            filename = filenames.FirstOrDefault();
            if (!string.IsNullOrEmpty(filename))
            {
                if (File.Exists(filename))
                {
                    return filename;
                }
            }

            if (Directory.Exists(optionalPath))
            {
                filenames = Directory.GetFiles(optionalPath, importFilename + ".*");
                filename = filenames.FirstOrDefault();
                if (!string.IsNullOrEmpty(filename))
                {
                    if (File.Exists(filename))
                    {
                        return filename;
                    }
                }

                var optionalTypePath = Path.Combine(optionalPath, objType);
                filenames = Directory.Exists(optionalTypePath) ? Directory.GetFiles(optionalTypePath, importFilename + ".*") : new string[0];
                filename = filenames.FirstOrDefault();
                if (!string.IsNullOrEmpty(filename))
                {
                    if (File.Exists(filename))
                    {
                        return filename;
                    }
                }
            }

            // File might be already in final (import) destination
            return importFilename;
        }

        /// <summary>
        /// Maps every node record of the group to a node plus a new node inspection, skipping
        /// records without a node name. Unlike sections, inspections are never reused here, so a
        /// node named twice gets two inspections, two sets of node parts, and the entries from both
        /// records.
        /// </summary>
        private void MapNodes(GroupSufrib group, ValvariaModelImport model, Guid jobPk)
        {
            if (group.Nodes == null)
            {
                return;
            }

            foreach (var putSufrib in group.Nodes)
            {
                var node = GetOrCreateNode(putSufrib.NodeName, model);
                if (node == null)
                {
                    continue;
                }

                // Catalog and template come from the model defaults, and the job is the one
                // created for this request.
                var inspection = CreateNodeInspection(node, model);
                inspection.INS_Catalog_REF = model.DefaultNodCatalogId;
                inspection.INS_Template_REF = model.DefaultNodTemplateId;
                inspection.INS_Job_FK = jobPk;

                // Replaces any shape set while mapping sections; coordinate text that cannot be
                // parsed sets it to null.
                node.OBJ_Shape_WKT = MapShape(putSufrib.NodeCoordinateXy, putSufrib.NodeCoordinateZ);
                node.OBJ_City = group.HeaderInformation.City;
                node.OBJ_Street = putSufrib.StreetName;
                node.OBJ_Situation = putSufrib.Situation;
                node.OBJ_District = putSufrib.Location;
                node.OBJ_AssetNumber = putSufrib.Zone;
                node.OBJ_Ownership = putSufrib.LocationDetails;
                node.OBJ_NodeType = putSufrib.NodeType;
                node.OBJ_Access = putSufrib.AccessAid;
                node.OBJ_Benching = putSufrib.Access;
                node.OBJ_Size1 = putSufrib.ShaftDia;
                node.OBJ_Size2 = putSufrib.ShaftWidth;
                node.OBJ_Material = putSufrib.ChamberMaterial;
                inspection.INS_MapNumber = putSufrib.DrawingNumber;
                inspection.INS_RadialRef = putSufrib.VerticalRef;
                inspection.INS_AxialRef = putSufrib.AxialRef;
                inspection.INS_StartDate = putSufrib.InspectionDate;
                inspection.INS_StartTime = putSufrib.InspectionStartTime;
                inspection.INS_VideoType = putSufrib.TapeLocation;
                inspection.INS_PhotoMedia = putSufrib.MediaLocation;
                // FillFromMediaNumber reads INS_PhotoMedia assigned just above, and
                // FillFromVideoNumber reads the INS_VideoMedia and INS_PhotoRef that
                // FillFromMediaNumber may have written, so these two calls must stay in this order
                // after the media location line.
                FillFromMediaNumber(inspection, putSufrib);
                FillFromVideoNumber(inspection, putSufrib);
                FillNodpart(model, node, putSufrib);
                node.OBJ_Usage = putSufrib.Use;
                node.OBJ_Importance = putSufrib.Strategic;
                // Only the letter A counts as cleaned; any other value, null included, gives 0.
                inspection.INS_Cleaned = putSufrib.Cleaned == "A" ? 1 : 0;
                node.OBJ_ConstructionDate = putSufrib.ConstructionDate;
                inspection.INS_Weather = putSufrib.Weather;
                inspection.INS_Temperature = putSufrib.Temperature;
                inspection.INS_Drainage = putSufrib.WaterDrainage;
                inspection.INS_Atmosphere = putSufrib.Atmosphere;
                inspection.INS_Memo = putSufrib.Comment;

                // Entries and observations are mapped after the node fields are set, because
                // observations read the node's depth.
                MapNodeEntry(putSufrib, node, model);
                MapNodeObservations(model, putSufrib, inspection, node);
            }
        }

        /// <summary>
        /// Creates one node observation per observation record under the given inspection, deriving
        /// the remaining depth, the continuous-defect codes, the operation code and the media
        /// links.
        /// </summary>
        private void MapNodeObservations(ValvariaModelImport model, PutSufrib putSufrib, NODINSP inspection, NODE node)
        {
            // Holds the previous observation's media number, so a clip reference repeated on
            // consecutive observations is linked only once. Example: numbers V1, V1, V2 give clip
            // media on the first and third observations, while V1, V2, V1 give it on all three.
            var lastMediaNumber = string.Empty;
            // The depth of this inspection's node.
            var invert = node.OBJ_DepthToInvert;
            foreach (var waarSufrib in putSufrib.NodeObservations)
            {
                var observation = NODOBS.CreateNODOBS(Guid.NewGuid(), inspection.INS_PK);
                observation.OBS_Depth = waarSufrib.Position;
                if (invert != null && waarSufrib.Position != null)
                {
                    // Remaining depth below the observation: invert 3.0 and position 1.2 give 1.8.
                    // It stays unset when either value is missing.
                    observation.OBS_DepthToGo = invert - waarSufrib.Position;
                }

                if (waarSufrib.ContinousDefect != string.Empty)
                {
                    // The code is upper-cased and the number left-padded to two digits, so a with
                    // 3 gives A03 and b with 12 gives B12; a null number leaves the code alone.
                    // Code2 is 1 for A and 9 for any other code.
                    var code = waarSufrib.ContinousDefect.ToUpper();
                    observation.OBS_CD_Code1 = string.Format("{0}{1}", code, waarSufrib.ContinousDefectNumber?.PadLeft(2, '0'));
                    observation.OBS_CD_Code2 = code == "A" ? "1" : "9";
                }

                // Node observations always take the generic op-code and characteristic mapping,
                // with no special operation codes.
                observation.OBS_OpCode = GetOpCode(waarSufrib.OpCode, waarSufrib.Char1, waarSufrib.Char2, waarSufrib.Char3);
                observation.OBS_Char1 = GetChar1(waarSufrib.Char1);
                observation.OBS_Char2 = GetChar2(waarSufrib.Char2, waarSufrib.Char3);
                observation.OBS_Q1_Value = waarSufrib.Quantification;
                observation.OBS_Q2_Value = waarSufrib.Quantification2;
                observation.OBS_ClockPos1 = waarSufrib.ClockPosition1;
                observation.OBS_ClockPos2 = waarSufrib.ClockPosition2;
                observation.OBS_TimeCtr = waarSufrib.VideoPosition;
                observation.OBS_Memo = waarSufrib.Comments;

                // Photos are linked on every observation that names a photo file; videos only when
                // the media number changes.
                AppendPhotoMedia(waarSufrib, observation, model);
                var mediaNumber = waarSufrib.MediaNumber?.Trim();
                if (!string.IsNullOrEmpty(mediaNumber) && mediaNumber != lastMediaNumber)
                {
                    AppendVideoMedia(waarSufrib, observation, model);
                    lastMediaNumber = mediaNumber;
                }
                
                model.NodeObservations.Add(observation);
            }
        }

        /// <summary>
        /// Adds five node parts (top, shaft, chamber, cover and access aid) on every call, whatever
        /// the record holds, each filled with its share of the record's shaft, chamber, cover and
        /// access values.
        /// </summary>
        private static void FillNodpart(ValvariaModelImport model, NODE node, PutSufrib putSufrib)
        {
            var top = CreateNodpart(node.OBJ_PK, "TOP", model);
            top.NOP_Shape = putSufrib.ShaftShape;
            top.NOP_Size1 = putSufrib.ShaftDia;

            var shaft = CreateNodpart(node.OBJ_PK, "SHA", model);
            shaft.NOP_Size2 = putSufrib.ShaftWidth;
            shaft.NOP_Height = putSufrib.ShaftHeigth;

            var chamber = CreateNodpart(node.OBJ_PK, "CHA", model);
            chamber.NOP_Material = putSufrib.ChamberMaterial;

            var cover = CreateNodpart(node.OBJ_PK, "COV", model);
            cover.NOP_Shape = putSufrib.CoverShape;
            cover.NOP_Material = putSufrib.CoverMaterial;
            cover.NOP_Size2 = putSufrib.CoverWidth;

            var acc = CreateNodpart(node.OBJ_PK, "ACC", model);
            acc.NOP_PartType = putSufrib.AccessAid;
        }

        /// <summary>
        /// Each manhole record can yield up to two node entries: one from its DCA observation with
        /// the fixed type UKN, and one from its DCG observation typed by that observation's Char2.
        /// Both take drop, clock position and memo from their observation; only the DCG entry also
        /// gets shape and sizes.
        /// </summary>
        private static void MapNodeEntry(PutSufrib putSufrib, NODE node, ValvariaModelImport model)
        {
            foreach (var manholeSufrib in putSufrib.Manholes)
            {
                if (manholeSufrib.DcaNodeEntry != null)
                {
                    var entry = NODENTRY.CreateNODENTRY(Guid.NewGuid(), node.OBJ_PK, "UKN");
                    entry.NOE_Drop = manholeSufrib.DcaNodeEntry.Position;
                    entry.NOE_Fixing = manholeSufrib.DcaNodeEntry.Char1;
                    entry.NOE_ClockPosition = manholeSufrib.DcaNodeEntry.ClockPosition1;
                    entry.NOE_Memo = manholeSufrib.DcaNodeEntry.Comments;
                    model.NodeEntries.Add(entry);
                }

                if (manholeSufrib.DcgNodeEntry != null)
                {
                    var entry = NODENTRY.CreateNODENTRY(Guid.NewGuid(), node.OBJ_PK, manholeSufrib.DcgNodeEntry.Char2);
                    entry.NOE_Drop = manholeSufrib.DcgNodeEntry.Position;
                    entry.NOE_Shape = manholeSufrib.DcgNodeEntry.Char1;
                    entry.NOE_Size1 = manholeSufrib.DcgNodeEntry.Quantification.ToDecimal();
                    entry.NOE_Size2 = manholeSufrib.DcgNodeEntry.Quantification2.ToDecimal();
                    entry.NOE_ClockPosition = manholeSufrib.DcgNodeEntry.ClockPosition1;
                    entry.NOE_Memo = manholeSufrib.DcgNodeEntry.Comments;
                    model.NodeEntries.Add(entry);
                }
            }
        }

        /// <summary>
        /// Creates a part with a new key for the node and registers it in the model before
        /// returning it, so callers only fill fields.
        /// </summary>
        private static NODPART CreateNodpart(Guid nodePk, string type, ValvariaModelImport model)
        {
            var entry = NODPART.CreateNODPART(Guid.NewGuid(), nodePk, type);
            model.NodeParts.Add(entry);
            return entry;
        }

        /// <summary>
        /// Stores the record's video number as VideoRef when INS_VideoMedia is A or Z, or B with no
        /// photo reference yet. With B and an existing photo reference it overwrites PhotoRef
        /// instead. At most one branch fires for A, B or Z, and none fires for any other value.
        /// </summary>
        private void FillFromVideoNumber(NODINSP inspection, PutSufrib putSufrib)
        {
            if (inspection.INS_VideoMedia == "A" || inspection.INS_VideoMedia == "Z")
            {
                inspection.INS_VideoRef = putSufrib.VideoNumber;
            }

            if (inspection.INS_VideoMedia == "B" && string.IsNullOrEmpty(inspection.INS_PhotoRef))
            {
                inspection.INS_VideoRef = putSufrib.VideoNumber;
            }

            if (inspection.INS_VideoMedia == "B" && !string.IsNullOrEmpty(inspection.INS_PhotoRef))
            {
                inspection.INS_PhotoRef = putSufrib.VideoNumber;
            }
        }

        /// <summary>
        /// The local insVideoMedia holds INS_PhotoMedia. The media number goes into PhotoRef when
        /// that location is A, B or Z, and otherwise into INS_VideoMedia, which FillFromVideoNumber
        /// then tests.
        /// </summary>
        private static void FillFromMediaNumber(NODINSP inspection, PutSufrib putSufrib)
        {
            var insVideoMedia = inspection.INS_PhotoMedia;

            if (insVideoMedia == "A" || insVideoMedia == "B" || insVideoMedia == "Z")
            {
                inspection.INS_PhotoRef = putSufrib.MediaNumber;
            }
            else
            {
                inspection.INS_VideoMedia = putSufrib.MediaNumber;
            }
        }

        /// <summary>
        /// Maps each section record to a section, an inspection, and its start and end nodes, then
        /// copies the attributes and maps observations and measurements. A record with the same
        /// section, date, start time and direction as an earlier one reuses that inspection, whose
        /// fields the later record overwrites.
        /// </summary>
        private void MapSections(GroupSufrib group, ValvariaModelImport model, Guid jobPk)
        {
            if (group.Sections == null)
            {
                return;
            }

            foreach (var riooSufrib in group.Sections)
            {
                // An empty section name never matches an existing section, so each such record
                // makes a new one.
                var section = GetOrCreateSection(riooSufrib.SectionName, model);
                var inspection = GetOrCreateInspection(riooSufrib, section, model);
                var newNodeFrom = GetOrCreateNode(riooSufrib.StartNode, model);
                if (newNodeFrom != null)
                {
                    section.OBJ_FromNode_REF = newNodeFrom.OBJ_PK;
                    newNodeFrom.OBJ_Shape_WKT = MapShape(riooSufrib.StartNodeCoordinateXy, riooSufrib.PipeStartZ);
                    // Raises the stored node depth only when both values are positive and the new
                    // one is larger: stored 2.1 with StartInvertAlt 2.5 gives 2.5. A stored depth
                    // that is unset or zero is never filled here.
                    if (riooSufrib.StartInvertAlt > 0 && newNodeFrom.OBJ_DepthToInvert > 0 && riooSufrib.StartInvertAlt > newNodeFrom.OBJ_DepthToInvert)
                    {
                        newNodeFrom.OBJ_DepthToInvert = riooSufrib.StartInvertAlt;
                    }
                }

                var newNodeTo = GetOrCreateNode(riooSufrib.EndNode, model);
                if (newNodeTo != null)
                {
                    section.OBJ_ToNode_REF = newNodeTo.OBJ_PK;
                    // Same rule as for the start node, using the end coordinates and altitudes.
                    newNodeTo.OBJ_Shape_WKT = MapShape(riooSufrib.EndNodeCoordinateXy, riooSufrib.PipeEndZ);
                    if (riooSufrib.EndInvertAlt > 0 && newNodeTo.OBJ_DepthToInvert > 0 && riooSufrib.EndInvertAlt > newNodeTo.OBJ_DepthToInvert)
                    {
                        newNodeTo.OBJ_DepthToInvert = riooSufrib.EndInvertAlt;
                    }
                }

                inspection.INS_Purpose = group.HeaderInformation.ReasonOfInspection;
                inspection.INS_Catalog_REF = model.DefaultSecCatalogId;
                inspection.INS_Template_REF = model.DefaultSecTemplateId;
                inspection.INS_Job_FK = jobPk;
                section.OBJ_Street = riooSufrib.StartStreet;
                // A maps to 1, B to 2 and anything else to null, the same conversion
                // GetOrCreateInspection used to match the inspection.
                inspection.INS_InspectionDir = GetInspectionDir(riooSufrib.InspectionDir);
                section.OBJ_Situation = riooSufrib.Situation;
                section.OBJ_District = riooSufrib.Location;
                section.OBJ_DrainageArea = riooSufrib.Zone;
                section.OBJ_Ownership = riooSufrib.LocationDetails;
                inspection.INS_MapNumber = riooSufrib.DrawingNumber;
                inspection.INS_AxialRef = riooSufrib.AxialRef;
                inspection.INS_StartDate = riooSufrib.InspectionDate;
                inspection.INS_StartTime = riooSufrib.InspectionStartTime;
                inspection.INS_VideoType = riooSufrib.TapeLocation;
                inspection.INS_PhotoMedia = riooSufrib.MediaLocation;
                inspection.INS_PhotoRef = riooSufrib.MediaRef;
                inspection.INS_VideoRef = riooSufrib.TapeRef;
                section.OBJ_Length = riooSufrib.SectionLength;
                section.OBJ_Shape = riooSufrib.SectionShape;
                section.OBJ_Size1 = riooSufrib.SectionSize1;
                section.OBJ_Size2 = riooSufrib.SectionSize2;
                section.OBJ_Material = riooSufrib.SectionMaterial;
                section.OBJ_Lining = riooSufrib.Lining;
                section.OBJ_LiningMaterial = riooSufrib.LiningMaterial;
                section.OBJ_PipeLength = riooSufrib.PipeLength;
                section.OBJ_SectionType = riooSufrib.SectionType;
                section.OBJ_Usage = riooSufrib.SectionUse;
                section.OBJ_Importance = riooSufrib.Type;
                // A zero altitude is treated as absent and stored as null; 0 gives null and 1.75
                // stays 1.75.
                section.OBJ_FromNodeDepth = riooSufrib.StartInvertAlt != 0 ? riooSufrib.StartInvertAlt : default(decimal?);
                section.OBJ_ToNodeDepth = riooSufrib.EndInvertAlt != 0 ? riooSufrib.EndInvertAlt : default(decimal?);
                section.OBJ_FromNodeInvert = riooSufrib.PipeStartZ;
                section.OBJ_ToNodeInvert = riooSufrib.PipeEndZ;
                // Section sizes are always recorded in millimetres.
                section.OBJ_Unit = "mm";
                inspection.INS_Cleaned = riooSufrib.Cleaned == "A" ? 1 : 0;
                section.OBJ_ConstructionDate = riooSufrib.ConstructionDate;
                section.OBJ_JointingMethod = riooSufrib.ConnectionType;
                section.OBJ_Surface = riooSufrib.SectionSurface;
                section.OBJ_City = group.HeaderInformation.City;
                inspection.INS_Weather = riooSufrib.Weather;
                inspection.INS_Temperature = riooSufrib.Temperature;
                inspection.INS_Drainage = riooSufrib.Waterdrainage;
                inspection.INS_Memo = riooSufrib.Comment;

                // Observations run before measurements, and both attach to the inspection, which
                // may have been reused.
                MapSectionObservations(model, riooSufrib, inspection, section);
                MapSectionMeasurements(model, riooSufrib, inspection);
            }
        }

        /// <summary>
        /// Groups the record's measurements by type and creates one measurement per type, with its
        /// points in input order. Example: types A, A, D give an INC measurement with points sorted
        /// 1 and 2, and a PRE measurement with point 1.
        /// </summary>
        private void MapSectionMeasurements(ValvariaModelImport model, RiooSufrib riooSufrib, SECINSP inspection)
        {
            if (riooSufrib.Measurements == null || riooSufrib.Measurements.Count == 0)
            {
                return;
            }

            var groupedMeasurements = riooSufrib.Measurements.GroupBy(mrioSufrib => mrioSufrib.MeasurementType);
            foreach (var groupedMeasurement in groupedMeasurements)
            {
                var measurement = new SECMES();
                measurement.MES_PK = Guid.NewGuid();
                measurement.MES_Inspection_FK = inspection.INS_PK;
                // Date and start time come from the first measurement in the whole list, so every
                // type group of one record shares them.
                measurement.MES_Date = riooSufrib.Measurements[0].InspectionDate;
                measurement.MES_TimeStart = riooSufrib.Measurements[0].InspectionStartTime;
                measurement.MES_Method = "VALVARIA";

                model.MeasurementSections.Add(measurement);

                var measurementPointCounter = 0;
                bool first = true;
                foreach (var mrioSufrib in groupedMeasurement)
                {
                    // The type is set from the first item only; all items in a group share one
                    // type, so it would not change later.
                    if (first)
                    {
                        first = false;
                        measurement.MES_Type = GetMeasurement(mrioSufrib.MeasurementType);
                    }

                    var point = new SECMP();
                    point.MP_PK = Guid.NewGuid();
                    point.MP_Measurement_FK = measurement.MES_PK;
                    point.MP_X_Value = mrioSufrib.Position;
                    point.MP_Y_Value = mrioSufrib.Measurement;
                    // Numbering restarts at 1 for each type group because the counter is declared
                    // inside the group loop.
                    point.MP_SortOrder = ++measurementPointCounter;

                    model.MeasurementSectionPoints.Add(point);
                }
            }
        }

        /// <summary>
        /// A gives INC, D gives PRE and E gives TEM; any other code, null included, falls back to
        /// INC.
        /// </summary>
        private string GetMeasurement(string measType)
        {
            switch (measType)
            {
                case "A":
                    return "INC";
                case "D":
                    return "PRE";
                case "E":
                    return "TEM";
                default:
                    return "INC";
            }
        }

        /// <summary>
        /// Creates one section observation per record under the inspection, with distance to go, op
        /// code or rate, continuous-defect codes, joint flag and media. The flow matches node
        /// observations except for the BAB case and the number formatting.
        /// </summary>
        private void MapSectionObservations(ValvariaModelImport model, RiooSufrib riooSufrib, SECINSP inspection, SECTION section)
        {
            // Rate values written for BAB observations, chosen by Char1 A, B or C.
            const int BabKg5 = 2;
            const int BabKg15 = 4;
            const int BabKg50 = 5;

            if (riooSufrib.SectionObservations == null)
            {
                return;
            }

            // Holds the previous observation's media number so repeated clip references on
            // consecutive observations are linked once, as for nodes.
            var lastMediaNumber = string.Empty;
            // The length of this inspection's section.
            var distance = section.OBJ_Length;

            foreach (var waarSufrib in riooSufrib.SectionObservations)
            {
                var observation = SECOBS.CreateSECOBS(Guid.NewGuid(), inspection.INS_PK);
                observation.OBS_Distance = waarSufrib.Position;
                // The section length set just before in MapSections gives the remaining length:
                // length 50 and position 12.5 give 37.5. It stays unset when either value is
                // missing.
                if (distance != null && waarSufrib.Position != null)
                {
                    observation.OBS_DistanceToGo = distance - waarSufrib.Position;
                }

                // BAB observations keep BAB plus Char2 as op code and turn Char1 into a rate: A
                // gives 2, B gives 4, C gives 5, and any other value leaves the rate unset. Their
                // Char1 and Char2 fields are not filled.
                if (waarSufrib.OpCode.StartWithSafe("BAB"))
                {
                    observation.OBS_OpCode = string.Concat("BAB", waarSufrib.Char2);
                    if (waarSufrib.Char1 == "A")
                    {
                        observation.OBS_RateValue = BabKg5;
                    }
                    else if (waarSufrib.Char1 == "B")
                    {
                        observation.OBS_RateValue = BabKg15;
                    }

                    if (waarSufrib.Char1 == "C")
                    {
                        observation.OBS_RateValue = BabKg50;
                    }
                }
                else
                {
                    observation.OBS_OpCode = GetOpCode(waarSufrib.OpCode, waarSufrib.Char1, waarSufrib.Char2, waarSufrib.Char3);
                    observation.OBS_Char1 = GetChar1(waarSufrib.Char1);
                    observation.OBS_Char2 = GetChar2(waarSufrib.Char2, waarSufrib.Char3);
                }

                if (waarSufrib.ContinousDefect != string.Empty)
                {
                    var code = waarSufrib.ContinousDefect.ToUpper();
                    // Convert.ToInt32 turns a null number into 0 and throws on non-numeric text;
                    // the format pads to at least two digits, so a with 3 gives A03 and a with
                    // null gives A00.
                    var number = Convert.ToInt32(waarSufrib.ContinousDefectNumber);
                    observation.OBS_CD_Code1 = string.Format("{0}{1:00}", code, number);
                    observation.OBS_CD_Code2 = code == "A" ? "1" : "9";  // when beginning for code 1, when ending for code 9
                }
                observation.OBS_Q1_Value = waarSufrib.Quantification;
                observation.OBS_Q2_Value = waarSufrib.Quantification2;
                observation.OBS_ClockPos1 = waarSufrib.ClockPosition1;
                observation.OBS_ClockPos2 = waarSufrib.ClockPosition2;
                observation.OBS_TimeCtr = waarSufrib.VideoPosition;
                observation.OBS_Memo = waarSufrib.Comments;
                // Only A marks the observation as at a joint; any other value leaves it null,
                // never false.
                observation.OBS_AtJoint = waarSufrib.Joint == "A" ? (bool?)true : (bool?)null;

                // Photos are linked on every observation, videos only when the media number
                // changes from the previous observation.
                AppendPhotoMedia(waarSufrib, observation, model);
                var mediaNumber = waarSufrib.MediaNumber?.Trim();
                if (!string.IsNullOrEmpty(mediaNumber) && mediaNumber != lastMediaNumber)
                {
                    AppendVideoMedia(waarSufrib, observation, model);
                    lastMediaNumber = mediaNumber;
                }
                model.SectionObservations.Add(observation);
            }
        }

        /// <summary>
        /// Resolves the trimmed photo file name against the photo folder, the configured optional
        /// photo path and their Sec subfolders, then records a PI1 media entry holding only the
        /// file name. The resolved path, or the bare name when no file was found, is registered in
        /// the media model under the new media key.
        /// </summary>
        private void AppendPhotoMedia(WaarSufrib waarSufrib, SECOBS observation, ValvariaModelImport model)
        {
            var realPath = GetRealMediaPath(MediaSourcePathPhotos, waarSufrib.PhotoFileName?.Trim(), m_config.OptionalPhotoPath, "Sec");
            if (!string.IsNullOrEmpty(realPath))
            {
                var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), observation.OBS_PK, "PI1", Path.GetFileName(realPath));
                model.SectionMedias.Add(media);
                m_mediaModel.SectionMedias.Add(media.OMM_PK, new MediaImportFileModel() { InputFile = realPath, Type = media.OMM_Type});
            }
        }

        /// <summary>
        /// Same as the photo case, but resolves the media number against the video folders and
        /// always records type CLI.
        /// </summary>
        private void AppendVideoMedia(WaarSufrib waarSufrib, SECOBS observation, ValvariaModelImport model)
        {
            var realPath = GetRealMediaPath(MediaSourcePathVideos, waarSufrib.MediaNumber?.Trim(), m_config.OptionalVideoPath, "Sec");
            if (!string.IsNullOrEmpty(realPath))
            {
                var media = SECOBSMM.CreateSECOBSMM(Guid.NewGuid(), observation.OBS_PK, "CLI", Path.GetFileName(realPath));
                model.SectionMedias.Add(media);
                m_mediaModel.SectionMedias.Add(media.OMM_PK, new MediaImportFileModel() { InputFile = realPath, Type = media.OMM_Type});
            }
        }

        /// <summary>
        /// Node counterpart of the section photo helper; it searches the Nod subfolders and fills
        /// the node media collections.
        /// </summary>
        private void AppendPhotoMedia(WaarSufrib waarSufrib, NODOBS observation, ValvariaModelImport model)
        {
            var realPath = GetRealMediaPath(MediaSourcePathPhotos, waarSufrib.PhotoFileName?.Trim(), m_config.OptionalPhotoPath, "Nod");
            if (!string.IsNullOrEmpty(realPath))
            {
                var media = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), observation.OBS_PK, "PI1", Path.GetFileName(realPath));
                model.NodeObservationMedias.Add(media);
                m_mediaModel.NodeMedias.Add(media.OMM_PK, new MediaImportFileModel() { InputFile = realPath, Type = media.OMM_Type});
            }
        }

        /// <summary>
        /// Resolves the video for a node observation; a path ending in .ipf in any letter case
        /// becomes an SCA entry, anything else CLI. The file name without extension is stored as
        /// OMM_FilePath and passed to the media model, so C:\in\Video\N12.IPF gives SCA and N12.
        /// </summary>
        private void AppendVideoMedia(WaarSufrib waarSufrib, NODOBS observation, ValvariaModelImport model)
        {
            var realPath = GetRealMediaPath(MediaSourcePathVideos, waarSufrib.MediaNumber?.Trim(), m_config.OptionalVideoPath, "Nod");
            if (!string.IsNullOrEmpty(realPath))
            {
                var sca = realPath.ToLower().EndsWith(".ipf") ? "SCA" : "CLI";
                var filePath = Path.GetFileNameWithoutExtension(realPath);
                var media = NODOBSMM.CreateNODOBSMM(Guid.NewGuid(), observation.OBS_PK, sca, Path.GetFileName(realPath));
                media.OMM_FilePath = filePath;
                model.NodeObservationMedias.Add(media);
                m_mediaModel.NodeMedias.Add(media.OMM_PK, new MediaImportFileModel() { FilePath = filePath, InputFile = realPath, Type = media.OMM_Type});
            }
        }

        /// <summary>
        /// Joins the op code with three characteristics, writing - for an empty one, then trims
        /// dashes from both ends so only inner gaps stay marked. Example: BAF, A, empty, empty
        /// gives BAFA; BAF, empty, B, empty gives BAF-B. Null characteristics are not replaced and
        /// concatenate as nothing.
        /// </summary>
        private string GetOpCode(string opCode, string char1, string char2, string char3)
        {
            char1 = char1 == "" ? "-" : char1;
            char2 = char2 == "" ? "-" : char2;
            char3 = char3 == "" ? "-" : char3;

            return (opCode + char1 + char2 + char3).Trim('-');
        }

        /// <summary>
        /// Null or empty becomes -.
        /// </summary>
        private string GetChar1(string char1)
        {
            return string.IsNullOrEmpty(char1) ? "-" : char1;
        }

        /// <summary>
        /// Char3 wins whenever it is present, otherwise Char2, with - when both are empty: B and C
        /// give C, and B and empty give B.
        /// </summary>
        private string GetChar2(string char2, string char3)
        {
            if (!string.IsNullOrEmpty(char3))
            {
                return char3;
            }

            return string.IsNullOrEmpty(char2) ? "-" : char2;
        }

        /// <summary>
        /// Section inspection matching and the inspection field both use this conversion.
        /// </summary>
        private int? GetInspectionDir(string inspectionDir)
        {
            switch (inspectionDir)
            {
                case "A":
                    return 1;
                case "B":
                    return 2;
            }

            return null;
        }

        /// <summary>
        /// Parses X/Y text with the invariant culture into a WKT point carrying the given Z. Text
        /// that is empty, does not split into exactly two parts on /, or holds an unparseable
        /// number gives null. NumberStyles.Any also accepts signs, surrounding spaces and comma
        /// thousands separators. Example: 120.5/480.25 yields x 120.5 and y 480.25.
        /// </summary>
        private string MapShape(string xy, decimal? z)
        {
            if (string.IsNullOrEmpty(xy))
            {
                return null;
            }

            var coors = xy.Split('/');
            if (coors.Length == 2)
            {
                if (decimal.TryParse(coors[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var x))
                {
                    if (decimal.TryParse(coors[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var y))
                    {
                        return ShapeWKTHelper.ToWKTPoint(x, y, z, default(decimal?), true);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Links client (CLI) and contractor (CON) participants to the job and copies project
        /// references. Since every group writes the same project, the last group's header values
        /// remain, even when they are null.
        /// </summary>
        private void MapProjectAndJobData(GroupSufrib group, ValvariaModelImport model, JOB job, PROJECT project)
        {
            MapParticipant(group.HeaderInformation.ClientName, "CLI", model, job);
            MapParticipant(group.HeaderInformation.ContractorName, "CON", model, job);

            project.PRJ_ID = group.HeaderInformation.ProjectRef1;
            project.PRJ_OfficeId = group.HeaderInformation.ProjectRef2;
            project.PRJ_Memo = group.HeaderInformation.Comment;
        }

        /// <summary>
        /// Looks nodes up by exact, case-sensitive key; an empty key returns null and callers skip
        /// the node. New nodes belong to the first project in the model, which
        /// HandleRequestInternal adds before any mapping.
        /// </summary>
        private NODE GetOrCreateNode(string key, ValvariaModelImport model)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            var item = model.Nodes.FirstOrDefault(f => f.OBJ_Key.Equals(key));
            if (item != null)
            {
                return item;
            }

            var project = model.Projects.First();

            var newNode = NODE.CreateNODE(Guid.NewGuid(), project.PRJ_PK, "NOD");
            newNode.OBJ_Key = key;
            model.Nodes.Add(newNode);
            return newNode;
        }

        /// <summary>
        /// Always creates a new TVI inspection for the node; node inspections are never looked up.
        /// </summary>
        private NODINSP CreateNodeInspection(NODE node, ValvariaModelImport model)
        {
            var newInspection = NODINSP.CreateNODINSP(Guid.NewGuid(), node.OBJ_PK, "TVI");
            model.NodeInspections.Add(newInspection);
            return newInspection;
        }

        /// <summary>
        /// Reuses a section inspection only when section, start date, start time and converted
        /// direction all match the record; otherwise a new TVI inspection is added.
        /// </summary>
        private SECINSP GetOrCreateInspection(RiooSufrib riooSufrib, SECTION section, ValvariaModelImport model)
        {
            var item = model.SectionInspections.FirstOrDefault(x => x.INS_Section_FK.Equals(section.OBJ_PK) &&
                                       x.INS_StartDate.Equals(riooSufrib.InspectionDate) &&
                                       x.INS_StartTime.Equals(riooSufrib.InspectionStartTime) &&
                                       x.INS_InspectionDir.Equals(GetInspectionDir(riooSufrib.InspectionDir)));
            if (item != null)
            {
                return item;
            }

            var newInspection = SECINSP.CreateSECINSP(Guid.NewGuid(), section.OBJ_PK, "TVI");
            model.SectionInspections.Add(newInspection);
            return newInspection;
        }

        /// <summary>
        /// Matches sections by key; a null or empty key skips the lookup and always yields a new
        /// section that keeps that key.
        /// </summary>
        private SECTION GetOrCreateSection(string key, ValvariaModelImport model)
        {
            if (!string.IsNullOrEmpty(key))
            {
                var section = model.Sections.FirstOrDefault(f => key.Equals(f.OBJ_Key));
                if (section != null)
                {
                    return section;
                }
            }

            var project = model.Projects.First();
            var newSection = SECTION.CreateSECTION(Guid.NewGuid(), project.PRJ_PK, "SEC");
            newSection.OBJ_Key = key;
            model.Sections.Add(newSection);
            return newSection;
        }

        /// <summary>
        /// Finds or creates a participant by type and name, then adds a job link only if none
        /// exists for that participant and job. Example: the same client name in two groups yields
        /// one participant and one link; an empty name adds neither.
        /// </summary>
        private void MapParticipant(string key, string type, ValvariaModelImport model, JOB job)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            var participant = model.Participants.FirstOrDefault(x => x.P_Type == type && x.P_Name1 == key);
            if (participant == null)
            {
                participant = PARTICIPANT.CreatePARTICIPANT(Guid.NewGuid(), type);
                participant.P_Name1 = key;
                model.Participants.Add(participant);
            }

            var jobpx = model.Jobpxs.FirstOrDefault(x =>
                x.JPX_Participant_REF == participant.P_PK && x.JPX_Job_FK == job.JOB_PK);
            if (jobpx == null)
            {
                jobpx = new JOBPX();
                jobpx.JPX_PK = Guid.NewGuid();
                jobpx.JPX_Participant_REF = participant.P_PK;
                jobpx.JPX_Job_FK = job.JOB_PK;
                jobpx.JPX_Type = type;

                model.Jobpxs.Add(jobpx);
            }
        }
    }
}
