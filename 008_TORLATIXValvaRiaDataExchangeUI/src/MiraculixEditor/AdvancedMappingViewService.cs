/*
 * Fills a DataGridView with the palette of draggable mapping sources: catalog field, constant
 * string, custom catalog field and internal list value. Each cell holds its label and tooltip, and
 * its Tag holds the AdvancedMappingDragElement that CatalogFieldElementControl reads when the cell
 * is dropped on it. LoadMappingElements takes effect once per instance. It stamps each element
 * with the catalog name and template id that the drop handlers later need to load columns and
 * value lists.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor
{
    internal class AdvancedMappingViewService
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.MiraculixEditor.AdvancedMappingViewService";
        private readonly DataGridView m_gridView;
        private bool m_isGridInilialized;

        /// <summary>
        /// Palette entries in display order. LoadMappingElements changes this list: it may remove
        /// the internal list entry, and it writes catalog and template data into each element.
        /// </summary>
        private readonly List<AdvancedMappingDragElement> m_advancedMappingList = new List<AdvancedMappingDragElement>()
        {
            new AdvancedMappingDragElement(){CatalogFieldElementType=CatalogFieldElementType.CatalogField, Value=Translation.Txt(CLASS_NAME, "CATALOG_FIELD", "Catalog field"), ToolTip=Translation.Txt(CLASS_NAME, "CATALOG_FIELD_ToolTip", "Field name selected from catalog")},
            new AdvancedMappingDragElement(){CatalogFieldElementType=CatalogFieldElementType.String, Value=Translation.Txt(CLASS_NAME, "STRING_FIELD", "String"), ToolTip=Translation.Txt(CLASS_NAME, "STRING_FIELD_ToolTip", "Constant string") },
            new AdvancedMappingDragElement(){CatalogFieldElementType=CatalogFieldElementType.CatalogCustomField, Value=Translation.Txt(CLASS_NAME, "CUSTOM_CATALOG_FIELD", "Custom catalog field"), ToolTip=Translation.Txt(CLASS_NAME, "CUSTOM_CATALOG_FIELD", "Custom catalog field") },
            new AdvancedMappingDragElement(){CatalogFieldElementType=CatalogFieldElementType.InternalListField, Value=Translation.Txt(CLASS_NAME, "INTERNAL_LIST_FIELD", "Internal list value"), ToolTip=Translation.Txt(CLASS_NAME, "INTERNAL_LIST_FIELD_ToolTip", "Get balue based on internal list") }
        };

        public AdvancedMappingViewService(DataGridView gridView)
        {
            m_gridView = gridView;
        }

        public void LoadMappingElements(string catalogName, Guid? templateId)
        {
            // Later calls return here, so a second call with another catalog or template leaves
            // the grid and the stamped elements unchanged.
            if (m_isGridInilialized)
            {
                return;
            }

            // Must run before the loop so that, without a template, the internal list entry is
            // neither shown nor counted in the column layout.
            RemoveInternalListFieldIfTemplateIsNull(templateId);

            int columnCount = m_gridView.ColumnCount;
            int counter = 0;
            int rowCounter = 0;
            foreach (AdvancedMappingDragElement item in m_advancedMappingList)
            {
                // Cells fill row by row: with 3 columns and 4 items, items 0 to 2 take row 0 and
                // item 3 starts row 1 at column 0. A grid with zero columns makes this modulo
                // throw.
                int col = counter % columnCount;
                if (col == 0)
                {
                    // Rows.Add returns the index of the new row, and the following cells of that
                    // row reuse it.
                    rowCounter = m_gridView.Rows.Add();
                }

                if (templateId.HasValue)
                {
                    item.TemplateId = templateId.Value;
                }

                item.CatalogName = catalogName;
                DataGridViewCell cell = m_gridView.Rows[rowCounter].Cells[col];
                cell.Value = item.Value;
                cell.ToolTipText = item.ToolTip;
                cell.Tag = item;

                ++counter;
            }

            m_isGridInilialized = true;
        }

        private void RemoveInternalListFieldIfTemplateIsNull(Guid? templateId)
        {
            if (templateId.HasValue)
            {
                return;
            }

            // Single expects exactly one internal list entry, and the initialization flag keeps
            // this removal from running twice on the same list.
            AdvancedMappingDragElement element = m_advancedMappingList.Single(f => f.CatalogFieldElementType == CatalogFieldElementType.InternalListField);
            m_advancedMappingList.Remove(element);
        }
    }
}
