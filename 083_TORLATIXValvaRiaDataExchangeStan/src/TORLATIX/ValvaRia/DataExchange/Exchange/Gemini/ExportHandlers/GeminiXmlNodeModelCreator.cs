/*
 * Builds the manhole part of a Gemini export from the exported model. It joins node inspections to
 * their nodes, turns each pair into a GeminiManholeInspection numbered in sort order, collects the
 * observations of those inspections with their media file names, and adds each manhole to the XML
 * root. When media export is enabled, it then swaps observation media names for their renamed
 * targets and queues a MediaFileModel for each node observation media record that has a file name.
 * The observation objects are shared between the flat list and the manholes, so renaming them
 * after the manholes are added still changes what gets serialised.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using System.IO;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.ExportHandlers
{
    internal static class GeminiXmlNodeModelCreator
    {
        public static void Create(DataExchangeContext context, GeminiStandardModel geminiModel)
        {
            var model = context.GetValvariaModel<ValvariaModelExport>();
            var config = context.GetConfig<DataExchangeExportConfig>();
            var media = context.GetMediaModel<MediaModel>();

            // Stays null when no filter is given, which the query below treats as including every
            // node; an empty filter list also means all nodes.
            List<Guid> nodePks = null;
            if (model.FilteredNodes is not null && model.FilteredNodes.Count() > 0)
            {
                nodePks = model.FilteredNodes.Select(t => t.OBJ_PK).ToList();
            }

            // Incremented inside Select, so the numbers 1, 2, 3… follow the sorted order.
            // ToDictionary enumerates the query once, so each row gets exactly one number.
            int serialid = 1;
            // Inner join, so inspections whose node is missing from model.Nodes are dropped, and
            // rows with a deletion value on the node or the inspection are skipped. Rows are
            // ordered by node sort order, then start date, and keyed by inspection key;
            // ToDictionary throws if two rows share a key.
            var geminiManholes = model.NodeInspections.Join(model.Nodes, nodeInsp => nodeInsp.INS_Node_FK, node => node.OBJ_PK, (nodeInsp, node) => new { nodeInsp = nodeInsp, node = node })
                .Where(a => !a.node.OBJ_Deleted.HasValue && !a.nodeInsp.INS_Deleted.HasValue && (nodePks is null || nodePks.Contains(a.node.OBJ_PK)))
                .OrderBy(a => a.node.OBJ_SortOrder).ThenBy(a => a.nodeInsp.INS_StartDate)
                .Select(a => new GeminiManholeInspection()
                {
                    NodePk = a.node.OBJ_PK,
                    InspPk = a.nodeInsp.INS_PK,
                    SerialId = serialid++,
                    CoordX = a.node.V_OBJ_Shape_WKT_X,
                    CoordY = a.node.V_OBJ_Shape_WKT_Y,
                    CoordZ = a.node.V_OBJ_Shape_WKT_Z,
                    City = a.node.OBJ_City,
                    DepthToInvert = a.node.OBJ_DepthToInvert,
                    InspectionStartDate = a.nodeInsp.INS_StartDate,
                    InspectionStartTime = a.nodeInsp.INS_StartTime,
                    Name = a.node.OBJ_Key,
                    NodeType = a.node.OBJ_NodeType,
                    Remark = a.nodeInsp.INS_Memo,
                    Street = a.node.OBJ_Street
                })
                .ToDictionary(t => t.InspPk, t => t);

            var inspPks = geminiManholes.Keys.ToList();

            // GroupJoin keeps observations that have no media by giving them an empty group, which
            // leaves every media field null. Each media field takes the file name of the first
            // non-deleted media with that field's type code, and a missing depth or sort order
            // becomes 0.
            var observations = model.NodeObservations
                .GroupJoin(model.NodeObservationMedias, nodeObs => nodeObs.OBS_PK, nodeObsMedia => nodeObsMedia.OMM_Observation_FK, (nodeObs, medias) => new { nodeObs = nodeObs, medias = medias })
                .Where(a => inspPks.Contains(a.nodeObs.OBS_Inspection_FK) && !a.nodeObs.OBS_Deleted.HasValue)
                .OrderBy(a => a.nodeObs.OBS_SortOrder)
                .Select(a => new GeminiManholeObservation()
                {
                    InspPk = a.nodeObs.OBS_Inspection_FK,
                    Depth = a.nodeObs.OBS_Depth.GetValueOrDefault(),
                    OpCode = a.nodeObs.OBS_OpCode,
                    Text = a.nodeObs.OBS_Observation,
                    Remark = a.nodeObs.OBS_Memo,
                    SortOrder = a.nodeObs.OBS_SortOrder.GetValueOrDefault(),
                    Photo1 = a.medias.Where(t => t.OMM_Type == "PI1" && !t.OMM_Deleted.HasValue)
                        .Select(t => t.OMM_FileName).FirstOrDefault(),
                    Photo2 = a.medias.Where(t => t.OMM_Type == "PI2" && !t.OMM_Deleted.HasValue)
                        .Select(t => t.OMM_FileName).FirstOrDefault(),
                    Video = a.medias.Where(t => t.OMM_Type == "CLI" && !t.OMM_Deleted.HasValue)
                        .Select(t => t.OMM_FileName).FirstOrDefault(),
                    Scan = a.medias.Where(t => t.OMM_Type == "SCA" && !t.OMM_Deleted.HasValue)
                        .Select(t => t.OMM_FileName).FirstOrDefault()
                })
            .ToList();

            // Attaches each inspection's observations, already in observation sort order, before
            // putting the manhole into the XML root.
            foreach (var manhole in geminiManholes)
            {
                GeminiManholeInspection inspectionModel = manhole.Value;

                foreach (GeminiManholeObservation observation in observations.Where(guid => guid.InspPk == inspectionModel.InspPk))
                {
                    inspectionModel.Observations.Add(observation);
                }
                geminiModel.GeminiXmlModel.Manholes.Add(inspectionModel);
            }



            // Renaming runs after the manholes are built. Because the manholes hold the same
            // observation objects, the new names still reach the XML.
            if (config.ExportingMediaFilesType != ExportingMediaFilesType.NoMedia)
            {
                foreach (var obs in observations)
                {
                    obs.Photo1 = GetRenamedMediaName(obs.Photo1, media);
                    obs.Photo2 = GetRenamedMediaName(obs.Photo2, media);
                    obs.Video = GetRenamedMediaName(obs.Video, media);
                    obs.Scan = GetRenamedMediaName(obs.Scan, media);
                }

                AttachMediaForNodeObservations(model, media, config);
            }          
                 
        }

        /// <summary>
        /// Finds the first renaming whose SourceName equals the whole stored name; empty or
        /// unmatched names come back unchanged.
        /// </summary>
        private static string GetRenamedMediaName(string name, MediaModel mediaModel)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            var renaming = mediaModel.MediaRenamings.FirstOrDefault(x => x.SourceName == name);
            if (renaming != null)
            {
                return renaming.TargetName;
            }

            return name;
        }

        private static void AttachMediaForNodeObservations(ValvariaModelExport model, MediaModel media, DataExchangeExportConfig config)
        {
            // Goes through each record in model.NodeObservationMedias and skips those without a
            // file name.
            foreach (var nodeObservationMedia in model.NodeObservationMedias)
            {
                string sourceFileName;
                var sourceAbsolutePath = nodeObservationMedia.OMM_FileName;
                if (!string.IsNullOrEmpty(sourceAbsolutePath))
                {
                    var newFileName = string.Empty;

                    sourceFileName = Path.GetFileName(sourceAbsolutePath);
                    // Here the renaming is matched on the file-name part of the path only; for
                    // example, a stored C:\m\a.jpg matches SourceName a.jpg.
                    var m = media.MediaRenamings.FirstOrDefault(r => r.SourceName == sourceFileName);

                    if (m == null || string.IsNullOrEmpty(m.TargetName))
                    {
                        newFileName = sourceAbsolutePath;
                    }
                    else
                    {
                        // Replace swaps every occurrence of the file name in the path: with a.jpg
                        // renamed to b.jpg, C:\m\a.jpg becomes C:\m\b.jpg. With no renaming or an
                        // empty target, the stored path is kept.
                        newFileName = sourceAbsolutePath.Replace(sourceFileName, m.TargetName);
                    }

                    var relativeExportFolder = string.Empty;
                    // Picks the subfolder from the media type; any other type leaves it empty, so
                    // the file goes straight under the base folder.
                    switch (nodeObservationMedia.OMM_Type)
                    {
                        case "PI1":
                        case "PI2":
                            relativeExportFolder = @"Picture\Nod";
                            break;
                        case "CLI":
                            relativeExportFolder = @"Video\Nod";
                            break;
                        case "SCA":
                            relativeExportFolder = @"Module\ScanEx";
                            break;
                    }

                    var exportFolder = Path.GetDirectoryName(config.ExportFileName);

                    // Path.Combine returns a rooted later argument unchanged, so an absolute
                    // stored path replaces the project or export folder prefix, while a relative
                    // one is placed under the base folder and subfolder.
                    MediaFileModel file = new()
                    {
                        InputFile = Path.Combine(config.ProjectPath, relativeExportFolder, sourceAbsolutePath),
                        OutputFile = Path.Combine(exportFolder, relativeExportFolder, newFileName)
                    };
                    media.Files.Add(file);
                }
            }
        }
    }
}
