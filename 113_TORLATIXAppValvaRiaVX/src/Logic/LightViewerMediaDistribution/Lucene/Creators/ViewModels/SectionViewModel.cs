/*
 * Supplies a section's template column values as strings. Columns that reference the from-node or
 * to-node are read from that node, and all others from the section itself.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.ViewModels
{
    internal class SectionViewModel
    {
        public SECTION Section { get; private set; }
        public NODE FromNode { get; private set; }
        public NODE ToNode { get; private set; }
        public CreatorContext Context { get; private set; }

        public SectionViewModel(SECTION section, NODE fromNode, NODE toNode, CreatorContext context)
        {
            Section = section;
            FromNode = fromNode;
            ToNode = toNode;
            Context = context;
        }

        /// <summary>
        /// For a reference column, the value is the referenced node's display property named by
        /// RefersTo, not the stored reference. Other columns are read from the section by their own
        /// property name.
        /// </summary>
        public string GetValue(TemplateColumn col)
        {
            if (col.BoundProperty.PropertyName.StartsWith("OBJ_FromNode_REF"))
            {
                return GetFromNodeValue(col.BoundProperty.RefersTo.DisplayPropertyName);
            }
            else if (col.BoundProperty.PropertyName.StartsWith("OBJ_ToNode_REF"))
            {
                return GetToNodeValue(col.BoundProperty.RefersTo.DisplayPropertyName);
            }
            return Convert.ToString(Section.GetValue(col.BoundProperty.PropertyName));
        }

        /// <summary>
        /// A missing from-node or to-node yields an empty string instead of failing.
        /// </summary>
        private string GetFromNodeValue(string columnName)
        {
            if (FromNode == null)
            {
                return string.Empty;
            }

            return Convert.ToString(FromNode.GetValue(columnName));
        }

        private string GetToNodeValue(string columnName)
        {
            if (ToNode == null)
            {
                return string.Empty;
            }

            return Convert.ToString(ToNode.GetValue(columnName));
        }
    }
}
