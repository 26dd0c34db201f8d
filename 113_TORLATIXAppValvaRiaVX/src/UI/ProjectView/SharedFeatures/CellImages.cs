/*
 * Caches the 16 by 16 icons shown in project grid cells, keyed by CellImage, and chooses the
 * status icon for an inspection. The dictionary is filled on the first request and reused
 * afterwards.
 */
using static TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Enums;
using TORLATIX.ValvaRia.Data.Interfaces;
using System.Collections.Generic;
using System.Drawing;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.SharedFeatures
{
    internal class CellImages
    {
        private static Dictionary<CellImage, Image> _cellImages;

        public static Image GetCellImage(CellImage cellImage)
        {
            LoadCellImages();

            // A CellImage member without an entry returns null instead of throwing.
            return _cellImages.TryGetValue(cellImage, out var img) ? img : null;
        }

        private static void LoadCellImages()
        {
            // Later calls return at once and keep the images loaded the first time.
            if (_cellImages != null)
                return;

            // Each icon is fetched by the enum member's name, so renaming a member changes which
            // resource is requested.
            _cellImages = new Dictionary<CellImage, Image>
            {
                [CellImage.InspCombined] = global::ValvaRia.SharedResources.Resources.MultimediaIcon16x16(CellImage.InspCombined.ToString()),
                [CellImage.InspAbandoned] = global::ValvaRia.SharedResources.Resources.MultimediaIcon16x16(CellImage.InspAbandoned.ToString()),
                [CellImage.InspCompleted] = global::ValvaRia.SharedResources.Resources.MultimediaIcon16x16(CellImage.InspCompleted.ToString()),
                [CellImage.MultiInspections] = global::ValvaRia.SharedResources.Resources.MultimediaIcon16x16(CellImage.MultiInspections.ToString()),
                [CellImage.FlowDir1] = global::ValvaRia.SharedResources.Resources.MultimediaIcon16x16(CellImage.FlowDir1.ToString()),
                [CellImage.FlowDir2] = global::ValvaRia.SharedResources.Resources.MultimediaIcon16x16(CellImage.FlowDir2.ToString()),
                [CellImage.MultiDocuments] = global::ValvaRia.SharedResources.Resources.MultimediaIcon16x16(CellImage.MultiDocuments.ToString()),
            };
        }

        /// <summary>
        /// Combined takes priority over abandoned, and abandoned over completed; an inspection with
        /// none of the three flags gets no image.
        /// </summary>
        public static Image GetInspectionCombinedAbandonedCompletedImage(IObjectInspection inspection)
        {
            if (inspection.V_INS_Combined) return GetCellImage(CellImage.InspCombined);
            if (inspection.V_INS_Abandoned) return GetCellImage(CellImage.InspAbandoned);
            return inspection.V_INS_Completed ? GetCellImage(CellImage.InspCompleted) : null;
        }
    }
}
