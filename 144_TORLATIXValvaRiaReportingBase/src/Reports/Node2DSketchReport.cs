/*
 * Builds a report variable that holds a 2D sketch of a node, made from part images stacked into
 * one bitmap. PrepareDataSet loads the node's NODPART rows that are not deleted, along with the
 * header table. HasContent resolves the node type code from the current template and stores it in
 * m_nodeType, and that field is the only input GetManholeImagesList reads for the type.
 * DrawManhole uses Node2DSketchDefinitions to choose a required first image, optional images for
 * parts the node has, and a last image. It stacks them vertically, or side by side and then
 * rotated for interceptors, and falls back to a 1x1 bitmap when no image can be built.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class Node2DSketchReport : NodeReportBase
    {
        /// <summary>
        /// Template-specific node type code as a string; set only by HasContent and parsed into
        /// NodeType when drawing.
        /// </summary>
        private string m_nodeType;
        /// <summary>
        /// Parts recorded for this node; optional sketch parts are drawn only when a matching
        /// NOP_Type is listed here.
        /// </summary>
        private IEnumerable<NODPART> m_nodePartList;

        private string templateName;
        /// <summary>
        /// Caches the current node template's name on first use; if the lookup gives null or empty,
        /// it is looked up again on the next access.
        /// </summary>
        private string TemplateName => 
            string.IsNullOrEmpty(templateName) ? templateName = m_printSettings.GetCurrentNodeTpl()?.Name : templateName;

        public Node2DSketchReport(string reportFile, ReportObjectAndInspection objectAndInspection)
            : base(reportFile, objectAndInspection)
        {
        }

        protected override void PrepareDataSet()
        {
            m_printSettings.NodeTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.NodeInspectionTemplatePK);

            // Keeps parts of this node whose NOP_Deleted is null and materializes them with ToList
            // so later checks don't query again.
            m_nodePartList = m_printSettings.ProjectDatabase.ExecuteFunc(ctx =>
                    ctx.NODPART.Where(part => part.NOP_Node_FK.Equals(m_objectAndInspection.NodeID) && part.NOP_Deleted == null)
                ).ToList();

            PrepareDataSet_tblNodeHeader(m_LLDataBindingDataMember);
            m_dataset.Tables.Add(m_tblNodeHeader);
        }

        protected override void AddVariablesReport()
        {
            var bmp = DrawManhole();
            // A null sketch (no type, no first image, or a drawing exception) becomes a 1x1 bitmap
            // so the variable always exists.
            m_LL.Variables.Add("Drawing.Node2DSketchBitmap", (bmp ?? new clsBMP(1, 1)).bitmap);
        }

        protected override string GetStandardName()
        {
            return m_printSettings.GetStandardName(m_objectAndInspection.NodeInspectionTemplatePK,
                m_objectAndInspection.NodeInspectionCatalogPK);
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewNode2DSketch";
        }

        private string GetNodeType()
        {
            // The checks run in order, and "VSA-2019-FR" must come before "VSA-2019" because that
            // shorter text also matches the FR name.
            if (TemplateName.ContainsCaseLess("VSA-2019-FR"))
            {
                return m_printSettings.GetTemplateInternalValueByKey("NOD", "NODE", "OBJ_NodeType", m_objectAndInspection.m_node.OBJ_NodeType.DataField());
            }
            
            if (TemplateName.ContainsCaseLess("VSA-2019") || TemplateName.ContainsCaseLess("VSA-DSS"))
            {
                return m_printSettings.GetTemplateInternalValueByKey("NOD", "NODE", "OBJ_System", m_objectAndInspection.m_node.OBJ_System.DataField());
            }

            if (TemplateName.ContainsCaseLess("Jalbelor"))
            {
                return m_printSettings.GetTemplateInternalValueByKey("NOD", "NODE", "OBJ_Usage", m_objectAndInspection.m_node.OBJ_Usage.DataField());
            }

            if (TemplateName.ContainsCaseLess("MACP"))
            {
                return m_printSettings.GetTemplateInternalValueByKey("NOD", "NODE", "OBJ_Access", m_objectAndInspection.m_node.OBJ_Access.DataField());
            }
            // For NZPIM the node type field is read first; only when its internal value is "1" is
            // the system field used instead, with "1" as the default for a null OBJ_System;
            // otherwise control falls through to the final node type lookup.
            if (TemplateName.ContainsCaseLess("NZPIM"))
            {
                var type = m_printSettings.GetTemplateInternalValueByKey("NOD", "NODE", "OBJ_NodeType", m_objectAndInspection.m_node.OBJ_NodeType.DataField());
                if (type == "1")
                {
                    var sys = m_objectAndInspection.m_node.OBJ_System ?? "1";
                    return m_printSettings.GetTemplateInternalValueByKey("NOD", "NODE", "OBJ_System", sys);
                }
            }

            return m_printSettings.GetTemplateInternalValueByKey("NOD", "NODE", "OBJ_NodeType", m_objectAndInspection.m_node.OBJ_NodeType.DataField());
        }

        protected override bool HasContent()
        {
            m_nodeType = GetNodeType();
            // Content exists only when the code is an integer defined in NodeType and the node has
            // at least one part; a non-numeric code gives false.
            if (int.TryParse(m_nodeType, out var i))
            {
                return m_nodePartList?.Any() == true && System.Enum.IsDefined(typeof(NodeType), i);
            }

            return false;
        }

        protected clsBMP DrawManhole()
        {
            var images = GetManholeImagesList(out var nodeType);
            if (images == null)
            {
                return null;
            }

            // The drawing runs on a pool thread and is awaited synchronously; any exception inside
            // it yields null, which the caller turns into the fallback bitmap.
            var bitmapTask = Task.Run(() =>
            {
                try
                {
                    return nodeType == NodeType.Interceptor ? 
                        DrawInterceptor(images) :
                        DrawManholeGeneral(images);
                }
                catch
                {
                    return null;
                }
            });
            bitmapTask.Wait();
            return bitmapTask.GetAwaiter().GetResult();
        }

        protected List<Bitmap> GetManholeImagesList(out NodeType nodeType)
        {
            // nodeType must be assigned before the early return; 0 is returned with a null list.
            nodeType = 0;
            if (string.IsNullOrEmpty(m_nodeType))
            {
                return null;
            }

            nodeType = (NodeType)int.Parse(m_nodeType);
            var nodePartCollection = Node2DSketchDefinitions.Node2DSketchByType[nodeType];
            var images = new List<Bitmap>();

            // A null part list makes GetImage accept the first element without checking recorded
            // parts; if it isn't defined at all, the whole sketch is abandoned.
            if (GetImage(nodePartCollection.First, nodeType, null, out var img))
            {
                images.Add(img.Image);
            }
            else
            {
                return null;
            }
            
            // Optional elements are checked against the node's recorded parts, so only present
            // parts are drawn, in the definition's order.
            foreach (var nodePartType in nodePartCollection.Optional)
            {
                if (GetImage(nodePartType, nodeType, m_nodePartList, out var secondaryImg))
                {
                    images.Add(secondaryImg.Image);
                }
            }
            
            // The last element is added when defined; its absence does not cancel the sketch.
            if (GetImage(nodePartCollection.Last, nodeType, null, out var lastImg))
            {
                images.Add(lastImg.Image);
            }

            return images;
        }

        /// <summary>
        /// Images are stacked top to bottom and aligned left: a 100x40 image and an 80x60 image
        /// give a 100x100 canvas with draws at y=0 and y=40.
        /// </summary>
        private static clsBMP DrawManholeGeneral(List<Bitmap> images)
        {
            var maxWidth = images.Max(im => im.Width);
            var maxHeight = images.Sum(im => im.Height);
            clsBMP clb = new clsBMP(maxWidth, maxHeight);
            clb.FillImage(Color.White, clb.Rect);
            using (var canvas = Graphics.FromImage(clb.bitmap))
            {
                canvas.SmoothingMode = SmoothingMode.AntiAlias;
                int x = 0, y = 0;
                foreach (var image in images)
                {
                    // DrawImage(image, x, y) scales by the image's resolution, so fixing it at 96
                    // DPI ties the drawn size to the pixel size used for the canvas; this changes
                    // the input bitmaps themselves.
                    image.SetResolution(96F, 96F);
                    canvas.DrawImage(image, x, y);
                    y += image.Height;
                }
            }

            return clb;
        }

        /// <summary>
        /// Images are placed left to right on a canvas of summed widths and maximum height; the
        /// list is reversed in place first, so after the 270° clockwise rotation the first image
        /// ends up at the top. For widths 50, 60 and 70 with heights 30, 40 and 20, the 180x40
        /// canvas becomes 40x180.
        /// </summary>
        private static clsBMP DrawInterceptor(List<Bitmap> images)
        {
            var maxWidth = images.Sum(x => x.Width);
            var maxHeight = images.Max(im => im.Height);
            clsBMP clb = new clsBMP(maxWidth, maxHeight);
            clb.FillImage(Color.White, clb.Rect);
            using (var canvas = Graphics.FromImage(clb.bitmap))
            {
                canvas.SmoothingMode = SmoothingMode.AntiAlias;
                int x = 0, y = 0;
                images.Reverse();
                foreach (var image in images)
                {
                    image.SetResolution(96F, 96F);
                    canvas.DrawImage(image, x, y);
                    x += image.Width;
                }
            }
            
            clb.bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);

            return clb;
        }
        
        /// <summary>
        /// Looks up the first definition of the requested part type that applies to the node type.
        /// It returns true when no part list is given, or when a recorded part's NOP_Type equals
        /// that definition's type string. A taper is also drawn for node types in
        /// NodeTypesWithTaper unless a part of type "RES" is recorded. No requested element gives
        /// false and a null image.
        /// </summary>
        private bool GetImage(NodePartType? optElement, NodeType nodeType, IEnumerable<NODPART> nodePartList, out NodePartImage outImage)
        {
            if (!optElement.HasValue)
            {
                outImage = null;
                return false;
            }

            var nodePartElement = Node2DSketchDefinitions.NodePartList.FirstOrDefault(el =>
                el.NodePartType == optElement.Value && el.NodeTypes.Contains(nodeType));
            outImage = nodePartElement;
            
            if (nodePartList == null || nodePartList.Any(part => part.NOP_Type == nodePartElement?.NodePartTypeString))
            {
                return true;
            }
            
            if (Node2DSketchDefinitions.NodeTypesWithTaper.Contains(nodeType) 
                && optElement == NodePartType.Taper
                && nodePartList != null
                && !nodePartList.Any(part => part.NOP_Type == "RES"))
            {
                return true;
            }
            
            return false;
        }
    }
}
