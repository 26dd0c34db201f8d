/*
 * Converts a 2D graph node and its part list into a 3D node model. Node sizes are clamped to be
 * non-negative, and parts are mapped to NodePart3d in descending sort order with their sizes
 * converted to template units. A node with no height takes the sum of its positive part heights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Core3d.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.GraphDrawing.Model;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.ObjectLists;
using TORLATIX.ValvaRia.Reporting.Model;
using Node = TORLATIX.ValvaRia.GraphDrawing.Model.Node;
using TemplateUnit = TORLATIX.ValvaRia.TemplateUnit;

namespace TORLATIX.App.ValvaRia.VX.ManholeControls
{
    class Node3dHelper
    {
        /// <summary>
        /// All three coordinates are zero and negative sizes become 0; for example, a node Height
        /// of -1 gives Height 0.
        /// </summary>
        public static Node3d ToNode3d(Node node, List<WCNodePart> manholeParts)
        {
            Node3d result = new Node3d
            {
                Height = node.Height > 0 ? node.Height : 0,
                SizeDepth = node.HeightSize > 0 ? node.HeightSize : 0,
                SizeWidth = node.WidthSize > 0 ? node.WidthSize : 0,
                PositionX = 0,
                PositionY = 0,
                PositionZ = 0,
                LongSideRef = node.LongSideRef
            };

            // Select is deferred, so Sum and AddRange each enumerate it anew and build their own
            // NodePart3d objects. Parts receives the second set. A missing clock position becomes
            // 0, and a part is centred on top unless its concentricity or insert type is "CO".
            var converted = manholeParts.OrderByDescending(x => x.NOP_SortOrder).Select(part =>
                new NodePart3d
                {
                    Id = part.NOP_PK,
                    ClockPosition = part.NOP_ClockPosition ?? 0,
                    Height = ConvertToTemplateUnit((double)part.Height, nameof(NODPART.NOP_Height), part.NOP_Type),
                    HoleShape = (TORLATIX.ValvaRia.Core3d.Infrastructure.ShapeType)part.HoleShapeInternal,
                    HoleSizeDepth = ConvertToTemplateUnit((double)(part.NOP_HoleDia ?? 0), nameof(NODPART.NOP_HoleDia), part.NOP_Type),
                    HoleSizeWidth = ConvertToTemplateUnit((double)(part.NOP_HoleWidth ?? 0), nameof(NODPART.NOP_HoleWidth), part.NOP_Type),
                    Shape = (TORLATIX.ValvaRia.Core3d.Infrastructure.ShapeType)part.ShapeInternal,
                    PartType = part.TypePart,
                    IsTopOnCenter = part.Concentricity != "CO" && part.NOP_InsertType != "CO",
                    SizeDepth = ConvertToTemplateUnit((double)(part.NOP_Size1 ?? 0), nameof(NODPART.NOP_Size1), part.NOP_Type),
                    SizeWidth = ConvertToTemplateUnit((double)(part.NOP_Size2 ?? 0), nameof(NODPART.NOP_Size2), part.NOP_Type),
                    SortOrder = part.sortOrder
                });

            // A node Height of 0 is replaced by the summed part heights; parts of 1.2 and 0.8 plus
            // one of 0 give 2.0.
            if (result.Height == 0)
            {
                result.Height = converted.Where(part => part.Height > 0).Sum(part => part.Height);
            }

            result.Parts.AddRange(converted);

            return result;
        }

        /// <summary>
        /// The unit is looked up per field in a table named from the lowercased part type. A value
        /// of zero or less, such as a missing size already turned into 0, is returned unconverted,
        /// and converted values pass through float precision.
        /// </summary>
        protected static double ConvertToTemplateUnit(double val, string field, string type)
        {
            var table = "detail_n_part_" + type.ToLower();

            if (val <= 0)
            {
                return val;
            }

            return (float)TemplateUnit.ToTemplateUnit(val, TemplateUnit.GetFieldUnit(table, field));
        }
    }
}
