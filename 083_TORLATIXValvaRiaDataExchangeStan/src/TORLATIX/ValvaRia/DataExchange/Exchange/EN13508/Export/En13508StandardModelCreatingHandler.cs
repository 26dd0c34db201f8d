/*
 * Turns the inspection data of an export model into an EN 13508 standard model and stores it back
 * in the exchange context. HandleRequestInternal first copies the export config, the export model
 * and the media model from the context into fields, and every other method reads those fields, so
 * they only work after that step. It sets the file format settings, then walks sections and
 * laterals, then nodes, in sort order. Each finished inspection becomes a HeaderData holding
 * three-letter header codes, plus one dictionary per observation keyed by single letters. The
 * inspection is then put into either the shared inspection list or a list for its own item type.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Models;
using TORLATIX.Core;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.EN13508.Export
{
    /// <summary>
    /// Handler for the EN 13508 export step; the successor given to the constructor is passed
    /// straight to the base handler.
    /// </summary>
    public class En13508StandardModelCreatingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Quote character wrapped around free text and media paths in observation rows; the header
        /// fields use the same character written as a literal.
        /// </summary>
        private const char DefaultTextSeroundCharacter = '\"';

        /// <summary>
        /// Set on each call to HandleRequestInternal and read by every helper below, so one
        /// instance holds the state of the request it handled last.
        /// </summary>
        private DataExchangeExportConfig m_config;
        private ValvariaModelExport m_model;
        private MediaModel m_mediaModel;

        private const int ValvariaInspectionDirectionAgainstTheFlow = 2;
        private const int ValvariaInspectionDirectionWithTheFlow = 1;

        public En13508StandardModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "EN13508_STANDARD");

            m_config = context.GetConfig<DataExchangeExportConfig>();
            m_model = context.GetValvariaModel<ValvariaModelExport>();
            // A missing media model is replaced by an empty one, so the renaming lookup in
            // ComputeMediaPath still has an object to read from.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();

            var standardModel = new En13508StandardModel();

            // Format settings are only filled when the model has a project; otherwise the standard
            // model keeps its own defaults.
            FillConfiguration(standardModel);

            // A limit of zero means no limit was chosen, so sections, laterals and nodes are all
            // exported.
            var exportData = m_config.ConfigInfo.LimitExportedData == 0
                ? LimitExportedData.Sections | LimitExportedData.Laterals | LimitExportedData.Nodes
                : m_config.ConfigInfo.LimitExportedData;

            // Sections and laterals share one pass because both come from SECTION rows; they
            // differ only by OBJ_Type.
            if (exportData.HasFlag(LimitExportedData.Sections) ||
                exportData.HasFlag(LimitExportedData.Laterals))
            {
                CreateSectionAndLateralExport(standardModel, exportData);
            }

            if (exportData.HasFlag(LimitExportedData.Nodes))
            {
                CreateNodeExport(standardModel, exportData);
            }

            context.SetStandardModel(standardModel);
        }

        private void CreateSectionAndLateralExport(En13508StandardModel standardModel, LimitExportedData exportData)
        {
            // With a section filter active the prefiltered list is taken as it is; otherwise every
            // section without a deleted mark is a candidate.
            IEnumerable<SECTION> sections = m_config.ExportDataFilter == SewerItemType.Section
                ? m_model.FilteredSections
                : m_model.Sections.Where(sec => !sec.OBJ_Deleted.HasValue);

            // Laterals are SECTION rows of type "LAT". If laterals are off they are removed; if
            // laterals are on but sections are off only laterals remain; if both are on nothing is
            // removed.
            if (!exportData.HasFlag(LimitExportedData.Laterals))
            {
                sections = sections.Where(t => t.OBJ_Type != "LAT");
            }
            else if (!exportData.HasFlag(LimitExportedData.Sections))
            {
                sections = sections.Where(t => t.OBJ_Type == "LAT");
            }

            // Only inspections without a deleted mark that are completed, abandoned or combined
            // are exported. The query runs again for each section in the inner loop.
            var sectionInspections =
                m_model.SectionInspections.Where(f => !f.INS_Deleted.HasValue && (f.V_INS_Completed || f.V_INS_Abandoned || f.V_INS_Combined));

            // Sections are visited by OBJ_SortOrder, which sets the order of inspections in the
            // output; several inspections of one section keep the order of the source collection.
            foreach (var section in sections.OrderBy(sec => sec.OBJ_SortOrder))
            {
                foreach (var insp in sectionInspections.Where(ins => ins.INS_Section_FK == section.OBJ_PK))
                {
                    var inspHeaderData = CreateSectionInspectionHeaderData(insp);

                    CreateObservationsHeadeData(inspHeaderData,
                        insp.SECOBS.Where(f => !f.OBS_Deleted.HasValue));

                    // The item type chosen here decides in AddInspectionToExport which list the
                    // inspection goes to.
                    var sewerItemType = (section.OBJ_Type == "LAT") ? SewerItemType.Lateral : SewerItemType.Section;

                    AddInspectionToExport(standardModel, sewerItemType, inspHeaderData);
                }
            }
        }

        private void CreateNodeExport(En13508StandardModel standardModel, LimitExportedData exportData)
        {

            // Same selection as for sections: a node filter uses the prefiltered nodes, otherwise
            // all nodes without a deleted mark.
            IEnumerable<NODE> nodes = m_config.ExportDataFilter == SewerItemType.Node
                ? m_model.FilteredNodes
                : m_model.Nodes.Where(nod => !nod.OBJ_Deleted.HasValue);

            // Same status rule as for sections: not deleted, and completed, abandoned or combined.
            var nodeInspections =
                m_model.NodeInspections.Where(f => !f.INS_Deleted.HasValue && (f.V_INS_Completed || f.V_INS_Abandoned || f.V_INS_Combined));

            foreach (var node in nodes.OrderBy(nod => nod.OBJ_SortOrder))
            {
                foreach (var insp in nodeInspections.Where(ins => ins.INS_Node_FK == node.OBJ_PK))
                {
                    var inspHeaderData = CreateNodeInspectionHeaderData(insp);

                    // Node observations use their own row builder because their D and E values
                    // depend on the observation code.
                    CreateNodeObservationsHeadeData(inspHeaderData,
                        insp.NODOBS.Where(f => !f.OBS_Deleted.HasValue));

                    AddInspectionToExport(standardModel, SewerItemType.Node, inspHeaderData);
                }
            }
        }

        /// <summary>
        /// Chooses the target list. An inspection goes to the list of its own type only when the
        /// matching separate-data flag is set; otherwise it goes to the shared Inspections list.
        /// Example: a lateral with only ExportSectionsIntoSeparateData set still lands in
        /// Inspections.
        /// </summary>
        private void AddInspectionToExport(En13508StandardModel standardModel, SewerItemType sewerItemType,
            HeaderData inspHeaderData)
        {
            var exportInsps = m_config.ConfigInfo.LimitExportDataIntoSeparateData;
            var insps = standardModel.Inspections;

            if (sewerItemType == SewerItemType.Section && exportInsps.HasFlag(LimitExportDataIntoSeparateData.ExportSectionsIntoSeparateData))
            {
                insps = standardModel.SectionInspections;
            }
            else if (sewerItemType == SewerItemType.Lateral && exportInsps.HasFlag(LimitExportDataIntoSeparateData.ExportLateralsIntoSeparateData))
            {
                insps = standardModel.LateralInspections;
            }
            else if (sewerItemType == SewerItemType.Node && exportInsps.HasFlag(LimitExportDataIntoSeparateData.ExportNodesIntoSeparateData))
            {
                insps = standardModel.NodeInspections;
            }

            insps.Add(inspHeaderData);
        }

        private void CreateObservationsHeadeData(HeaderData inspHeaderData, IEnumerable<SECOBS> observations)
        {
            // Rows are ordered by distance; observations with no distance come first, because a
            // null nullable value sorts before any value.
            foreach (var observation in observations.OrderBy(x => x.OBS_Distance))
            {
                var obs = new Dictionary<string, string>();

                // Splits the observation code: the first three characters go to A, the fourth to B
                // and the fifth to C. For "ABCDE" that gives A "ABC", B "D", C "E"; characters
                // after the fifth are dropped, and a code shorter than three characters adds none
                // of A, B or C.
                if (!string.IsNullOrEmpty(observation.OBS_OpCode) && observation.OBS_OpCode.Length > 2)
                {
                    obs.Add("A", observation.OBS_OpCode.Substring(0, 3));
                    if (observation.OBS_OpCode.Length > 3)
                    {
                        obs.Add("B", observation.OBS_OpCode.Substring(3, 1));
                    }

                    if (observation.OBS_OpCode.Length > 4)
                    {
                        obs.Add("C", observation.OBS_OpCode.Substring(4, 1));
                    }
                }

                // For section observations D and E are always the two raw quantity values,
                // whatever the code.
                obs.Add("D", observation.OBS_Q1_Value);
                obs.Add("E", observation.OBS_Q2_Value);
                obs.Add("F", observation.OBS_Memo.SurroundByChar(DefaultTextSeroundCharacter));

                if (observation.OBS_ClockPos1 != null)
                {
                    obs.Add("G", observation.OBS_ClockPos1.Value.ToString());
                }

                if (observation.OBS_ClockPos2 != null)
                {
                    obs.Add("H", observation.OBS_ClockPos2.Value.ToString());
                }

                if (observation.OBS_Distance != null)
                {
                    // Invariant culture keeps '.' as the decimal separator, which matches the
                    // DecimalPoint set in FillConfiguration.
                    obs.Add("I", observation.OBS_Distance.Value.ToString(CultureInfo.InvariantCulture));
                }

                obs.Add("J", ConvertContinuesDefectsToCorrectFormat(observation));

                obs.Add("K", ObservationAtJoint(observation.OBS_AtJoint));

                // Adds the picture path under M when media export is on and a picture exists.
                CreateMediaEntry(observation, obs);

                // The time counter keeps only its first eight characters.
                obs.Add("N", observation.OBS_TimeCtr.SubstringSafe(0, 8));

                inspHeaderData.ObservationData.Add(obs);
            }
        }

        private void CreateNodeObservationsHeadeData(HeaderData inspHeaderData, IEnumerable<NODOBS> observations)
        {
            foreach (var observation in observations.OrderBy(x => x.OBS_Distance))
            {
                var obs = new Dictionary<string, string>();

                if (!string.IsNullOrEmpty(observation.OBS_OpCode) && observation.OBS_OpCode.Length > 2)
                {
                    obs.Add("A", observation.OBS_OpCode.Substring(0, 3));
                    if (observation.OBS_OpCode.Length > 3)
                    {
                        obs.Add("B", observation.OBS_OpCode.Substring(3, 1));
                    }

                    if (observation.OBS_OpCode.Length > 4)
                    {
                        obs.Add("C", observation.OBS_OpCode.Substring(4, 1));
                    }

                    // The D and E sources depend on the three-letter code prefix.
                    HandleNodeObsDECodes(obs, observation.OBS_OpCode.Substring(0, 3), observation);
                }

                obs.Add("F", observation.OBS_Memo.SurroundByChar(DefaultTextSeroundCharacter));

                if (observation.OBS_ClockPos1 != null)
                {
                    obs.Add("G", observation.OBS_ClockPos1.Value.ToString());
                }

                if (observation.OBS_ClockPos2 != null)
                {
                    obs.Add("H", observation.OBS_ClockPos2.Value.ToString());
                }

                if (observation.OBS_Depth != null)
                {
                    // "0.00##" gives two to four decimals: 1.5 becomes "1.50" and 1.23456 becomes
                    // "1.2346".
                    obs.Add("I", observation.OBS_Depth.Value.ToString("0.00##", CultureInfo.InvariantCulture));
                }

                obs.Add("J", string.Empty);
                obs.Add("K", string.Empty);
                obs.Add("N", string.Empty);

                CreateMediaEntry(observation, obs);

                inspHeaderData.ObservationData.Add(obs);
            }
        }

        /// <summary>
        /// DE field describes which observation remarks are for D and E Quantity.
        /// </summary>
        private void HandleNodeObsDECodes(Dictionary<string, string> obs, string obsCode, NODOBS observation)
        {
            // DCG writes the two quantities in swapped order, DCA takes the O1 and O2 values
            // instead of the quantities, and DDF and every other code write Q1 then Q2.
            switch (obsCode)
            {
                case "DCG":
                    obs.Add("D", observation.OBS_Q2_Value);
                    obs.Add("E", observation.OBS_Q1_Value);
                    break;
                case "DCA":
                    obs.Add("D", observation.OBS_O1_Value);
                    obs.Add("E", observation.OBS_O2_Value);
                    break;
                case "DDF":
                    obs.Add("D", observation.OBS_Q1_Value);
                    obs.Add("E", observation.OBS_Q2_Value);
                    break;
                default:
                    obs.Add("D", observation.OBS_Q1_Value);
                    obs.Add("E", observation.OBS_Q2_Value);
                    break;
            }
        }

        /// <summary>
        /// Builds the continuous-defect field. The first character of code 1 is dropped and leading
        /// zeros are trimmed; code 2 "1" prefixes "A", "9" prefixes "B", and any other value yields
        /// an empty field. Example: code 1 "X012" with code 2 "1" gives "012", then "12", then
        /// "A12"; "X000" with code 2 "9" gives "B".
        /// </summary>
        private static string ConvertContinuesDefectsToCorrectFormat(SECOBS observation)
        {
            var cdGroup = string.IsNullOrEmpty(observation.OBS_CD_Code1) ? string.Empty : observation.OBS_CD_Code1.SubstringSafe(1);
            cdGroup = cdGroup.TrimStart('0');

            switch (observation.OBS_CD_Code2)
            {
                case "1":
                    return $"A{cdGroup}";
                case "9":
                    return $"B{cdGroup}";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only a true value marks the observation as at a joint; null and false both leave K
        /// empty.
        /// </summary>
        private static string ObservationAtJoint(bool? atJoint)
        {
            if (atJoint == null || !atJoint.Value)
            {
                return string.Empty;
            }

            return "A";
        }

        /// <summary>
        /// Finds the picture of an observation in the model's media list for the observation's
        /// object type. The first entry with the observation's key and type "PI1" is used, and M is
        /// added only when that entry has a file name.
        /// </summary>
        private void CreateMediaEntry(IObservation observation, Dictionary<string, string> obs)
        {
            if (m_config.ExportingMediaFilesType == ExportingMediaFilesType.DontExport)
            {
                return;
            }

            IEnumerable<IObservationMedia> medias = observation.Type == ObjectType.SectionOrLateral
                ? m_model.SectionObservationMedias
                : m_model.NodeObservationMedias;

            IObservationMedia media = medias.FirstOrDefault(f =>
                    f.OMM_Observation_FK == observation.OBS_PK && f.OMM_Type == "PI1");


            if (media != null && !string.IsNullOrEmpty(media.OMM_FileName))
            {
                obs.Add("M", ComputeMediaPath(media).SurroundByChar(DefaultTextSeroundCharacter));
            }
        }

        /// <summary>
        /// Builds the path written for a media file. The fallback folder depends on the object type
        /// and on whether the media is a "CLI" video or a picture. Media types other than the two
        /// export modes give an empty string.
        /// </summary>
        private string ComputeMediaPath(IObservationMedia media)
        {
            var mediaFilePath = media.OMM_FilePath;
            var mediaFileName = media.OMM_FileName;

            var folderPath = media.Type == ObjectType.SectionOrLateral
                ? "CLI" == media.OMM_Type ? @"Video\Sec" : @"Picture\Sec"
                : "CLI" == media.OMM_Type ? @"Video\Nod" : @"Picture\Nod";

            var result = string.Empty;

            switch (m_config.ExportingMediaFilesType)
            {
                // In renaming mode only a file name is written, with no folder: the renamed target
                // when renaming is on and a match for the source name exists, else the original
                // name.
                case ExportingMediaFilesType.ExportWithRenaming:
                    var mediaRenaming =
                        m_mediaModel.MediaRenamings.Find(f => f.SourceName == mediaFileName);
                    result = m_config.ExecuteMediaRenaming && mediaRenaming != null ? mediaRenaming.TargetName :
                        mediaFileName;
                    break;
                case ExportingMediaFilesType.ExportWithoutRenaming:
                    if (string.IsNullOrEmpty(mediaFilePath))
                    {
                        result = Path.Combine(m_config.ProjectPath, folderPath, mediaFileName);
                    }
                    else
                    {
                        result = Path.Combine(mediaFilePath, mediaFileName);
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Writes "X:&lt;x&gt; Y:&lt;y&gt;" under the given code with three decimals and invariant
        /// culture, e.g. X 12.3456 gives "X:12.346". The key stays unset when the node or either
        /// coordinate is missing.
        /// </summary>
        private void AddNodeCoordinates(HeaderData inspHeaderData, string code, NODE node, char surroundChar)
        {
            if (node != null)
            {
                if (node.V_OBJ_Shape_WKT_X != null && node != null)
                {
                    if (node.V_OBJ_Shape_WKT_Y != null)
                    {
                        var xAxes =
                            node.V_OBJ_Shape_WKT_X.Value.ToString("0.000",
                                CultureInfo.InvariantCulture);
                        var yAxes =
                            node.V_OBJ_Shape_WKT_Y.Value.ToString("0.000",
                                CultureInfo.InvariantCulture);

                        inspHeaderData[code] =
                            $"X:{xAxes} Y:{yAxes}"
                            .SurroundByChar(surroundChar);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the section header. When the direction is "against the flow" the start node is
        /// the to-node; for any other value, null included, it is the from-node. Start, from and to
        /// nodes each get a key field and a coordinate field.
        /// </summary>
        private HeaderData CreateSectionInspectionHeaderData(SECINSP inspection)
        {
            var inspHeaderData = new HeaderData();

            var fromNode = GetNode(inspection.SECTION.OBJ_FromNode_REF);
            var toNode = GetNode(inspection.SECTION.OBJ_ToNode_REF);
            var startNode =
                inspection.INS_InspectionDir == ValvariaInspectionDirectionAgainstTheFlow ?
                toNode : fromNode;

            inspHeaderData["AAA"] = inspection.SECTION.OBJ_Key.SurroundByChar('"');
            inspHeaderData.SetValue("ABQ", inspection.SECTION.OBJ_Length);

            // A missing node gives an empty key field, so AAB, AAD and AAF are always present,
            // while their coordinate fields may be absent.
            inspHeaderData["AAB"] = (startNode != null ? startNode.OBJ_Key.SurroundByChar('"') : null) ?? string.Empty;
            AddNodeCoordinates(inspHeaderData, "AAC", startNode, '"');
            inspHeaderData["AAD"] = (fromNode != null ? fromNode.OBJ_Key.SurroundByChar('"') : null) ?? string.Empty;
            AddNodeCoordinates(inspHeaderData, "AAE", fromNode, '"');
            inspHeaderData["AAF"] = (toNode != null ? toNode.OBJ_Key.SurroundByChar('"') : null) ?? string.Empty;
            AddNodeCoordinates(inspHeaderData, "AAG", toNode, '"');

            inspHeaderData["AAJ"] = inspection.SECTION.OBJ_Street;
            inspHeaderData["AAK"] = GetFlowDirection(inspection.INS_InspectionDir);
            inspHeaderData["AAL"] = inspection.SECTION.OBJ_Situation;
            inspHeaderData["AAN"] = inspection.SECTION.OBJ_City;
            inspHeaderData["AAO"] = inspection.SECTION.OBJ_District;

            // Only laterals get the connection clock position as two digits (3 becomes "03") and
            // the start manhole.
            if (inspection.SECTION.OBJ_Type == "LAT")
            {
                inspHeaderData["AAI"] = string.Format("{0:00}", inspection.SECTION.OBJ_ClockPos);
                inspHeaderData["AAV"] = inspection.INS_StartManhole.SurroundByChar('"');
            }

            inspHeaderData["AAQ"] = inspection.SECTION.OBJ_Ownership.SurroundByChar('"');
            inspHeaderData["ABA"] = inspection.INS_Standard.SurroundByChar('"');
            inspHeaderData["ABB"] = inspection.INS_OrigStandard.SurroundByChar('"');
            inspHeaderData["ABC"] = inspection.INS_AxialRef;
            inspHeaderData["ABE"] = inspection.INS_Method;
            inspHeaderData.SetValue("ABF", inspection.INS_StartDate, "yyyy-MM-dd");
            inspHeaderData.SetValue("ABG", inspection.INS_StartTime, "HH:mm");
            inspHeaderData["ABH"] = GetOperatorKey(inspection.INS_Operator_REF);
            // ABI is only written when the inspection has a job.
            if (inspection.JOB != null)
            {
                inspHeaderData["ABI"] = inspection.JOB.JOB_Key.SurroundByChar('"');
            }
            inspHeaderData["ABJ"] = inspection.INS_ContractNumber.SurroundByChar('"');
            inspHeaderData["ABK"] = inspection.INS_VideoType;
            inspHeaderData["ABL"] = inspection.INS_PhotoMedia;
            inspHeaderData["ABO"] = inspection.INS_VideoRef;
            inspHeaderData["ABP"] = inspection.INS_Purpose;
            AddVideoFileIfExist(inspHeaderData, inspection);
            // An empty state or "0" leaves ABT out.
            if (!string.IsNullOrEmpty(inspection.INS_State) && inspection.INS_State != "0")
            {
                inspHeaderData["ABT"] = inspection.INS_State;
            }
            inspHeaderData["ACA"] = inspection.SECTION.OBJ_Shape.SurroundByChar('"');
            inspHeaderData.SetValue("ACB", inspection.SECTION.OBJ_Size1.ToInteger());
            inspHeaderData.SetValue("ACC", inspection.SECTION.OBJ_Size2.ToInteger());
            inspHeaderData["ACD"] = inspection.SECTION.OBJ_Material.SurroundByChar('"');
            inspHeaderData["ACE"] = inspection.SECTION.OBJ_LiningType.SurroundByChar('"');
            inspHeaderData["ACF"] = inspection.SECTION.OBJ_LiningMaterial.SurroundByChar('"');
            inspHeaderData.SetValue("ACG", inspection.SECTION.OBJ_PipeLength.ToInteger());
            // Depths follow the inspection direction: ACH holds the depth where the inspection
            // started and ACI the depth where it ended, so the two node depths swap when
            // inspecting against the flow.
            inspHeaderData.SetValue("ACH", inspection.INS_InspectionDir == ValvariaInspectionDirectionAgainstTheFlow ? inspection.SECTION.OBJ_ToNodeDepth : inspection.SECTION.OBJ_FromNodeDepth);
            inspHeaderData.SetValue("ACI", inspection.INS_InspectionDir == ValvariaInspectionDirectionAgainstTheFlow ? inspection.SECTION.OBJ_FromNodeDepth : inspection.SECTION.OBJ_ToNodeDepth);
            inspHeaderData["ACJ"] = inspection.SECTION.OBJ_SectionType.SurroundByChar('"');
            inspHeaderData["ACK"] = inspection.SECTION.OBJ_Usage.SurroundByChar('"');
            inspHeaderData["ACL"] = inspection.SECTION.OBJ_Importance.SurroundByChar('"');
            inspHeaderData["ACM"] = IsInspectionWasCleanedBeforeInspection(inspection.INS_Cleaned).SurroundByChar('"');
            inspHeaderData.SetValue("ACN", inspection.SECTION.OBJ_ConstructionDate, "yyyy");
            inspHeaderData["ADA"] = inspection.INS_Weather.SurroundByChar('"');
            inspHeaderData["ADB"] = inspection.INS_Temperature.SurroundByChar('"');
            inspHeaderData["ADC"] = inspection.INS_Drainage.SurroundByChar('"');
            inspHeaderData["ADE"] = inspection.INS_Memo.SurroundByChar('"');
            return inspHeaderData;
        }

        /// <summary>
        /// Builds the node header, including video path, node part fields and cleaning state. Most
        /// text fields are quoted; CAB joins X, Y and Z with ';' using default formatting, and a
        /// missing value leaves its part empty, e.g. "1.5;2.5;" when Z is null.
        /// </summary>
        private HeaderData CreateNodeInspectionHeaderData(NODINSP inspection)
        {
            var inspHeaderData = new HeaderData();

            inspHeaderData["CAA"] = inspection.NODE.OBJ_Key.SurroundByChar('"');
            inspHeaderData["CAB"] = (inspection.NODE.V_OBJ_Shape_WKT_X + ";" +
                inspection.NODE.V_OBJ_Shape_WKT_Y + ";" +
                inspection.NODE.V_OBJ_Shape_WKT_Z).SurroundByChar('"');
            inspHeaderData["CAJ"] = inspection.NODE.OBJ_Street.SurroundByChar('"');
            inspHeaderData["CAL"] = inspection.NODE.OBJ_Situation.SurroundByChar('"');
            inspHeaderData["CAM"] = inspection.NODE.OBJ_ClientKey.SurroundByChar('"');
            inspHeaderData["CAN"] = inspection.NODE.OBJ_City.SurroundByChar('"');
            inspHeaderData["CAO"] = inspection.NODE.OBJ_District.SurroundByChar('"');
            inspHeaderData["CAQ"] = inspection.NODE.OBJ_Ownership.SurroundByChar('"');
            inspHeaderData["CAR"] = inspection.NODE.OBJ_NodeType.SurroundByChar('"');
            inspHeaderData.SetValue("CAS", inspection.NODE.V_OBJ_Shape_WKT_Z);
            inspHeaderData["CBA"] = inspection.INS_Standard.SurroundByChar('"');
            AddVideoFileIfExist(inspHeaderData, inspection);
            inspHeaderData["CBC"] = inspection.INS_AxialRef.SurroundByChar('"');
            inspHeaderData["CBD"] = inspection.INS_RadialRef.SurroundByChar('"');
            inspHeaderData["CBE"] = inspection.INS_Method.SurroundByChar('"');
            inspHeaderData.SetValue("CBF", inspection.INS_StartDate, "yyyy-MM-dd");
            inspHeaderData.SetValue("CBG", inspection.INS_StartTime, "HH:mm");
            inspHeaderData["CBH"] = GetOperatorKey(inspection.INS_Operator_REF);
            if (inspection.JOB != null)
            {
                inspHeaderData["CBI"] = inspection.JOB.JOB_Key.SurroundByChar('"');
            }
            inspHeaderData["CBK"] = inspection.INS_PhotoMedia.SurroundByChar('"');
            inspHeaderData["CBN"] = inspection.INS_PhotoRef.SurroundByChar('"');
            inspHeaderData["CBP"] = inspection.INS_Purpose.SurroundByChar('"');
            inspHeaderData["TALVAVAN"] = inspection.NODE.OBJ_Shape.SurroundByChar('"');

            // Only parts of type ACC, CHA and COV add fields; other part types are ignored. For
            // keys set through the indexer, a later part of the same type replaces an earlier
            // value.
            foreach (var nodPart in inspection.NODE.NODPART)
            {
                switch (nodPart.NOP_Type)
                {
                    case "ACC":
                        inspHeaderData.SetValue("CCB", nodPart.NOP_Size1);
                        inspHeaderData.SetValue("CCC", nodPart.NOP_Size2);
                        inspHeaderData["CCS"] = nodPart.NOP_System.SurroundByChar('"');
                        inspHeaderData["CCT"] = nodPart.NOP_Material.SurroundByChar('"');
                        break;
                    case "CHA":
                        inspHeaderData.SetValue("CCG", nodPart.NOP_Size1);
                        break;
                    case "COV":
                        inspHeaderData["CCO"] = nodPart.NOP_Shape.SurroundByChar('"');
                        inspHeaderData["CCP"] = nodPart.NOP_Material.SurroundByChar('"');
                        inspHeaderData.SetValue("CCQ", nodPart.NOP_Size1);
                        inspHeaderData.SetValue("CCR", nodPart.NOP_Size2);
                        break;
                }
            }

            inspHeaderData["CCD"] = inspection.NODE.OBJ_Material.SurroundByChar('"');
            inspHeaderData["CCK"] = inspection.NODE.OBJ_Usage.SurroundByChar('"');
            inspHeaderData["CCM"] = IsInspectionWasCleanedBeforeInspection(inspection.INS_Cleaned).SurroundByChar('"');
            inspHeaderData.SetValue("CCN", inspection.NODE.OBJ_ConstructionDate, "yyyy");
            inspHeaderData["CDA"] = inspection.INS_Weather.SurroundByChar('"');
            inspHeaderData["CDB"] = inspection.INS_Temperature.SurroundByChar('"');
            inspHeaderData["CDC"] = inspection.INS_Drainage.SurroundByChar('"');
            inspHeaderData["CDE"] = inspection.INS_Memo.SurroundByChar('"');
            return inspHeaderData;
        }

        /// <summary>
        /// Direction 1 gives "A", direction 2 gives "B", and null or any other value gives "C".
        /// </summary>
        private string GetFlowDirection(int? insInspectionDir)
        {
            if (insInspectionDir.HasValue)
            {
                if (insInspectionDir == ValvariaInspectionDirectionWithTheFlow)
                {
                    return "A";
                }

                if (insInspectionDir == ValvariaInspectionDirectionAgainstTheFlow)
                {
                    return "B";
                }
            }

            return "C";
        }

        /// <summary>
        /// A value of 1 gives "A", any other value gives "B", and null gives an empty string.
        /// </summary>
        private string IsInspectionWasCleanedBeforeInspection(int? insCleaned)
        {
            if (insCleaned.HasValue)
            {
                return insCleaned.Value == 1 ? "A" : "B";
            }

            return string.Empty;
        }

        /// <summary>
        /// Takes the first "CLI" media without a deleted mark across all observations of the
        /// section inspection and writes its path to ABS.
        /// </summary>
        private void AddVideoFileIfExist(HeaderData inspHeaderData, SECINSP insp)
        {
            if (m_config.ExportingMediaFilesType == ExportingMediaFilesType.DontExport)
            {
                return;
            }

            var video =
                insp.SECOBS.SelectMany(f => f.SECOBSMM)
                    .FirstOrDefault(f => f.OMM_Type == "CLI" && f.OMM_Deleted == null);

            if (video != null)
            {
                inspHeaderData["ABS"] = ComputeMediaPath(video).SurroundByChar('"');
            }
        }

        /// <summary>
        /// Node version of the video lookup; the path goes to CBS.
        /// </summary>
        private void AddVideoFileIfExist(HeaderData inspHeaderData, NODINSP insp)
        {
            if (m_config.ExportingMediaFilesType == ExportingMediaFilesType.DontExport)
            {
                return;
            }

            var video =
               insp.NODOBS.SelectMany(f => f.NODOBSMM)
                   .FirstOrDefault(f => f.OMM_Type == "CLI" && f.OMM_Deleted == null);

            if (video != null)
            {
                inspHeaderData["CBS"] = ComputeMediaPath(video).SurroundByChar('"');
            }
        }

        /// <summary>
        /// Looks the node up in the model's full node list by key; a null key gives null without
        /// searching.
        /// </summary>
        private NODE GetNode(Guid? pk)
        {
            if (pk != null)
            {
                return m_model.Nodes.FirstOrDefault(f => f.OBJ_PK == pk.Value);
            }

            return null;
        }

        /// <summary>
        /// Gives the quoted operator key, or an empty string when the key is null or no operator
        /// matches.
        /// </summary>
        private string GetOperatorKey(Guid? pk)
        {
            if (!pk.HasValue)
            {
                return string.Empty;
            }

            var op = m_model.Operators.FirstOrDefault(f => f.OP_PK == pk.Value);
            if (op == null)
            {
                return string.Empty;
            }

            return op.OP_Key.SurroundByChar('"');
        }

        /// <summary>
        /// Only the first project is read. Its language code is matched against the three-letter
        /// Windows language name of all cultures, and the first match supplies an ANSI code page
        /// whose encoding body name, with ":1998" added, becomes the character set. With no
        /// matching culture the character set stays unset.
        /// </summary>
        private void FillConfiguration(En13508StandardModel standardModel)
        {
            var project = m_model.Projects.FirstOrDefault();
            if (project != null)
            {
                standardModel.LanguageCode = project.PRJ_Language;
                var culture = CultureInfo.GetCultures(CultureTypes.AllCultures).FirstOrDefault(f => f.ThreeLetterWindowsLanguageName == project.PRJ_Language);
                if (culture != null)
                {
                    var characterSet = System.Text.Encoding.GetEncoding(culture.TextInfo.ANSICodePage).BodyName;
                    standardModel.CharacterSet = $"{characterSet}:1998";
                }

                // Decimal point, field separator and quote character are set only when a project
                // exists.
                standardModel.DecimalPoint = '.';
                standardModel.FieldSeparator = ';';
                standardModel.TextSeroundCharacter = '"';
            }
        }
    }
}
