using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities;
using System;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    /// <summary>
    /// Wrapper class for the list fields used for the Drag and Drop operation
    /// </summary>
    class AdvancedMappingDragElement
    {
        /// <summary>
        /// The dragged value as text; the remaining properties describe where the catalog field
        /// comes from.
        /// </summary>
        public String Value { get; set; }

        public String ToolTip { get; set; }

        public CatalogFieldElementType CatalogFieldElementType { get; set; }

        public String CatalogName { get; set; }

        public Guid TemplateId { get; set; }
    }
}
