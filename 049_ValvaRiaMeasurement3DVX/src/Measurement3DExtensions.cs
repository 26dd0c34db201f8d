/*
 * Maps database entity rows for sections, inspections, observations, nodes and 3D measurement
 * records onto the measurement model types, as extension methods on those entities. Each mapper
 * copies fields across, casting nullable numeric columns to double? or turning nulls into 0. Three
 * of the five mappers return null for missing input. ToMeasurement3D also parses the stored point
 * list and replays it into the measurement through Update, reversing it first for backward
 * measurements. The methods share no state and can be called in any order.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System.Linq;
using System;
using ValvaRia.Measurement3D.Models;
using CodeTypeFlag = TORLATIX.ValvaRia.Standards.CodeTypeFlag;

namespace ValvaRia.Measurement3D.VX
{
    public static class Measurement3DExtensions
    {
        /// <summary>
        /// Downstream maps to the section's ToNode reference and upstream to its FromNode
        /// reference, so the model's direction follows the stored From/To order. Depths, offsets
        /// and Size1 stay null when their columns are null.
        /// </summary>
        public static Section ToSection3DMeasurement(this TORLATIX.ValvaRia.Data.EF.SECTION section, TORLATIX.ValvaRia.Data.EF.NODE downstreamNode = null)
        {
            if (section == null)
            {
                return null;
            }

            var section3DMeasurement = new Section
            {
                PK = section.OBJ_PK,
                DownstreamNodeFK = section.OBJ_ToNode_REF,
                UpstreamNodeFK = section.OBJ_FromNode_REF,
                IsLateral = section.V_OBJ_IsLateral,
                Key = section.OBJ_Key,
                Length = section.OBJ_Length,
                FromNodeDepth = (double?)section.OBJ_FromNodeDepth,
                ToNodeDepth = (double?)section.OBJ_ToNodeDepth,
                FromOffset = (double?)section.OBJ_FromOffset,
                ToOffset = (double?)section.OBJ_ToOffset,
                Size1 = (double?)section.OBJ_Size1,
                Shape = section.OBJ_Shape,
                Shape_WKT = section.OBJ_Shape_WKT,
                ParentSectionId = section.OBJ_Section_REF
            };

            return section3DMeasurement;
        }

        public static SectionInspection ToInspection3DMeasurement(this TORLATIX.ValvaRia.Data.EF.SECINSP inspection)
        {
            // A null inspection maps to null rather than throwing.
            if (inspection == null)
            {
                return null;
            }

            var inspection3DMeasurement = new SectionInspection
            {
                PK = inspection.INS_PK,
                InspectionDirection = inspection.INS_InspectionDir,
                StartDate = inspection.INS_StartDate,
                IsAbandoned = inspection.V_INS_Abandoned
            };

            return inspection3DMeasurement;
        }

        public static Observation ToObservation3DMeasurement(this TORLATIX.ValvaRia.Data.EF.SECOBS observation)
        {
            // A row whose key is Guid.Empty is treated like a missing row and gives null, so a
            // list mapped with this method can contain nulls.
            if (observation == null || observation.OBS_PK == Guid.Empty)
            {
                return null;
            }

            // A null flag column becomes 0, meaning no flags are set, so in that case only the
            // lateral section reference can mark the observation as lateral.
            var observationFlags = (CodeTypeFlag)(observation.OBS_CodeTypeFlags ?? 0);
            // An observation counts as lateral when it references a lateral section or carries any
            // one of three lateral or offset flags. Missing distances become 0, so a null distance
            // looks the same as a reading at the start.
            var observation3DMeasurement = new Observation
            {
                PK = observation.OBS_PK,
                InspectionId = observation.OBS_Inspection_FK,
                IsLateralObservation = observation.OBS_LateralSection_REF != null ||
                                       observationFlags.HasFlag(CodeTypeFlag.LateralType) ||
                                       observationFlags.HasFlag(CodeTypeFlag.OffsetLateralLine) ||
                                       observationFlags.HasFlag(CodeTypeFlag.OffsetMainLine),
                Distance = (double)(observation.OBS_Distance ?? 0),
                DistanceToGo = (double)(observation.OBS_DistanceToGo ?? 0),
                ClockPosition = observation.OBS_ClockPos1,
                ShapeWkt = observation.OBS_Shape_WKT,
            };

            return observation3DMeasurement;
        }

        /// <summary>
        /// Unlike the section, inspection and observation mappers there is no null check, so node
        /// must not be null. Only Size1 is converted into the template unit; the depth to invert is
        /// copied unchanged. CoverZ and ChamberZ are null when the matching shape is missing, and
        /// HasShape is true if either shape exists.
        /// </summary>
        public static Node ToNode3DMeasurement(this TORLATIX.ValvaRia.Data.EF.NODE node, ValvaRia.Measurement3D.Interfaces.ITemplateProvider templateProvider, bool isConnectorNode, bool isVirtualNode)
        {
            var node3DMeasurement = new Node
            {
                PK = node.OBJ_PK,
                Key = node.OBJ_Key,
                IsVirtualNode = isVirtualNode,
                IsConnectorNode = isConnectorNode,
                HasShape = node.V_OBJ_Shape_WKT_Chamber != null || node.V_OBJ_Shape_WKT_Cover != null, // not OBJ_Shape_WKT!
                Size1 = node.OBJ_Size1 == null ? null : (double?)templateProvider.ConvertToTemplateUnit((double)node.OBJ_Size1, nameof(node.OBJ_Size1)),
                CoverZ = node.V_OBJ_Shape_WKT_Cover?.Z,
                ChamberZ = node.V_OBJ_Shape_WKT_Chamber?.Z,
                InvertLevel = node.OBJ_DepthToInvert == null ? null : (double?)node.OBJ_DepthToInvert,
                Shape = node.OBJ_Shape_WKT,
                Type = node.OBJ_Type
            };

            return node3DMeasurement;
        }

        internal static TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D ToMeasurement3D(this TORLATIX.ValvaRia.Data.EF.SECMES secmes)
        {
            // The start point is stored as text. A null or unparsable value gives Guid.Empty as
            // the start node. Method text "forward" sets isForward and "combined" sets isCombined;
            // any other text leaves both false.
            var parseResult = Guid.TryParse(secmes.MES_StartPoint ?? "", out var result);

            var measurement3D = new TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D(TORLATIX.Core.Logs.Logger.Get<TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D>(TORLATIX.Core.Logs.VXComponent.Measurement3D), isForward: secmes.MES_Method == "forward", startNodePK: parseResult ? result : Guid.Empty, isCombined: secmes.MES_Method == "combined")
            {
                Date = secmes.MES_Date,
                PK = secmes.MES_PK,
                StartOffset = (double)(secmes.MES_X_Dim ?? 0),
                EndOffset = (double)(secmes.MES_Y_Dim ?? 0),
                InspectionFk = secmes.MES_Inspection_FK ?? Guid.Empty,
                StartNodePK = Guid.TryParse(secmes.MES_StartPoint, out var startNodePK) ? startNodePK : Guid.Empty,
            };

            // If parsing returns null or no points, no Update calls are made and the measurement
            // keeps only the values set in the initializer.
            var points = ShapeWKT.Parse(secmes.MES_TxtValues)?.Points?.ToArray();
            if (points != null && points.Any())
            {
                // For a backward measurement the stored order is reversed before replay. For
                // example, stored points A, B, C are written as C at index 0, B at 1 and A at 2.
                if (measurement3D.IsBackward)
                {
                    points = Enumerable.Reverse(points).ToArray();
                }

                // Each point is written at its position in the array, so with three points index 2
                // is always the last one after any reversal; ignoreOppositeDirection pushes the write through
                // whatever checks Update makes.
                foreach (var point in points.Select((point, index) => (point, index)))
                {
                    measurement3D.Update(point.index, point.point, ignoreOppositeDirection: true);
                }
            }

            return measurement3D;
        }
    }
}
