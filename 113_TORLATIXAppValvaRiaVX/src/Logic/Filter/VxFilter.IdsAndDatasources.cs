#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;

#endregion

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    public partial class VxFilter : IVxFilter
    {
        /// <summary>
        /// Gets the list of sections (sectionIds) and returns the list of nodes that
        /// belong to those sections through OBJ_FromNode_REF and OBJ_ToNode_REF.
        /// </summary>
        /// <param name="sectionIds"></param>
        /// <param name="entities"></param>
        private List<Guid> GetNodeIdsBaseOnSectionLateralIds(List<Guid> sectionIds, WCUSEREntities entities)
        {
            var totalCount = sectionIds.Count;
            var result = new List<Guid>();
            var startIndex = 0;

            var sections = entities.SECTION.AsQueryable();
            // The loop uses <= and not <. When the count is an exact multiple of the limit it runs
            // one extra time with an empty chunk. With an empty id list it runs once with nothing
            // to match.
            while (startIndex <= totalCount)
            {
                // Ids go in chunks of _partialLoadLimit. Each chunk becomes an IN list in the
                // generated SQL, so the size of one statement stays bounded.
                var partialGuids = sectionIds.Skip(startIndex).Take(_partialLoadLimit);
                startIndex += _partialLoadLimit;

                // From-nodes and to-nodes are read in two queries, and each skips sections with a
                // null reference. A node shared by several sections appears many times until
                // Distinct removes the repeats.
                result.AddRange(sections
                    .Where(x => x.OBJ_FromNode_REF.HasValue && partialGuids.Contains(x.OBJ_PK))
                    .Select(x => x.OBJ_FromNode_REF.Value));

                result.AddRange(sections
                    .Where(x => x.OBJ_ToNode_REF.HasValue && partialGuids.Contains(x.OBJ_PK))
                    .Select(x => x.OBJ_ToNode_REF.Value));
            }
            return result.Distinct().ToList();
        }
        
        /// <summary>
        /// Prepares <see cref="VxFilterQuery{TDoc}" /> for a node tab. It contains predicates defined in
        /// <see cref="_sectionPredicate" /> or <see cref="_lateralPredicate" /> and additional conditions. Primary key column name is OBJ_PK. The query has conditions based on containing the node list:
        /// OBJ_FromNode_REF IN @param OR OBJ_ToNode_REF IN @param
        /// </summary>
        private VxFilterQuery<SECTION> PrepareNodeSectionQuery(List<Guid> nodeIds, bool section)
        {
            var doc = new VxFilterQuery<SECTION>(UserEntity.SECTION.Where(section ? _sectionPredicate : _lateralPredicate), nameof(TORLATIX.ValvaRia.Data.EF.SECTION.OBJ_PK));
            // One id list is matched against both columns, so a section is included when either of
            // its end nodes is in nodeIds.
            doc.SetContainCondition(new List<string>(){ nameof(TORLATIX.ValvaRia.Data.EF.SECTION.OBJ_FromNode_REF), nameof(TORLATIX.ValvaRia.Data.EF.SECTION.OBJ_ToNode_REF)}, nodeIds);
            return doc;
        }

        /// <summary>
        /// Prepares <see cref="VxFilterQuery{TDoc}" /> for a lateral table. It contains
        /// predicates defined in <see cref="_lateralPredicate" /> and additional conditions.
        /// Primary key column name is LATERAL.OBJ_PK. The query has one condition:
        /// LATERAL.OBJ_Section_REF IN @param
        /// </summary>
        private VxFilterQuery<SECTION> PrepareSectionLateralQuery(List<Guid> secIds)
        {
            var doc = new VxFilterQuery<SECTION>(UserEntity.SECTION.Where(_lateralPredicate), nameof(TORLATIX.ValvaRia.Data.EF.SECTION.OBJ_PK));
            doc.SetContainCondition(new List<string>() { nameof(TORLATIX.ValvaRia.Data.EF.SECTION.OBJ_Section_REF) }, secIds);
            return doc;
        }
        
        /// <summary>
        /// Prepares <see cref="VxFilterQuery{TDoc}" /> for visible nodes with the given ids. It contains
        /// a not-deleted predicate and additional conditions. Primary key column name is NODE.OBJ_PK The query has one condition:
        /// NODE.OBJ_PK IN @param
        /// </summary>
        private VxFilterQuery<NODE> PrepareNodesByIdQuery(List<Guid> nodeIds)
        {
            // Nodes use only a not-deleted check, with no shared section or lateral predicate.
            var doc = new VxFilterQuery<NODE>(UserEntity.NODE.Where(t => t.OBJ_Deleted == null), nameof(TORLATIX.ValvaRia.Data.EF.NODE.OBJ_PK));
            doc.SetContainCondition(new List<string>() { nameof(TORLATIX.ValvaRia.Data.EF.NODE.OBJ_PK) }, nodeIds);
            return doc;
        }


        /// <summary>
        /// Prepares <see cref="VxFilterQuery{TDoc}" /> for visible sections with the given ids. It contains
        /// predicates defined in <see cref="_sectionPredicate" /> and additional conditions. Primary key column name is SECTION.OBJ_PK. The query has one condition:
        /// SECTION.OBJ_PK IN @param
        /// </summary>
        private VxFilterQuery<SECTION> PrepareSectionByIdQuery(List<Guid> secIds)
        {
            var doc = new VxFilterQuery<SECTION>(UserEntity.SECTION.Where(_sectionPredicate), nameof(TORLATIX.ValvaRia.Data.EF.SECTION.OBJ_PK));
            doc.SetContainCondition(new List<string>() { nameof(TORLATIX.ValvaRia.Data.EF.SECTION.OBJ_PK) }, secIds);
            return doc;
        }
        
        /// <summary>
        /// Prepares <see cref="VxFilterQuery{TDoc}" /> for visible laterals with the given ids. It contains
        /// predicates defined in <see cref="_lateralPredicate" /> and additional conditions. Primary key column name is LATERAL.OBJ_PK The query has one condition:
        /// LATERAL.OBJ_PK IN @param
        /// </summary>
        private VxFilterQuery<SECTION> PrepareLateralByIdQuery(List<Guid> secIds)
        {
            var doc = new VxFilterQuery<SECTION>(UserEntity.SECTION.Where(_lateralPredicate), nameof(TORLATIX.ValvaRia.Data.EF.SECTION.OBJ_PK));
            doc.SetContainCondition(new List<string>() { nameof(TORLATIX.ValvaRia.Data.EF.SECTION.OBJ_PK) }, secIds);
            return doc;
        }

        /// <summary>
        /// Prepares mapping between column name and its possible values (from USRLIST)
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> PrepareColumnsMap(IEnumerable<string> columns)
        {
            var mapColumnDataSource = new Dictionary<string, Dictionary<string, string>>();

            foreach (var item in columns)
            {
                // The inspection-control column has no template value list. It uses a virtual data
                // source under a fixed key prefix.
                if (item == INSPECTION_CONTROL)
                {
                    mapColumnDataSource.Add(item, GetVirtualDataSource("VIRTUAL_DS_" + INSPECTION_CONTROL));
                }
                else
                {
                    var columnDataSource = GetDataSourceOptionsForColumn(item);
                    // A column with no project, no matching template column or no value list is
                    // left out of the map, so callers must not expect every requested column to be
                    // a key.
                    if (columnDataSource != null)
                    {
                        mapColumnDataSource.Add(item, columnDataSource);
                    }
                }
            }

            return mapColumnDataSource;
        }

        /// <summary>
        /// Gets datasource options for a given column based on  database and given columns template
        /// </summary>
        /// <param name="col">Column we want to find datasource options for</param>
        private Dictionary<string, string> GetDataSourceOptionsForColumn(string col)
        {
            // Without an open project there is neither a template nor a CurrentProject to read in
            // GetCurrentTemplate.
            if (WCProject.CurrentProject == null)
            {
                return null;
            }

            var template = TemplateCatalogProvider.GetWCTemplate(GetCurrentTemplate(), null);
            // The first view column bound to col wins, even if later views bind the same column to
            // another list.
            var match = template.Views.SelectMany(x => x.Columns)
                .FirstOrDefault(x => x.GetBoundColumn() == col);

            if (match?.ValueListName == null)
            {
                return null;
            }

            return GetColumnDatasource(match.GetValueList(template), match.ValueListName);
        }

        /// <summary>
        /// Get all possible items for a given datasource (database table column)
        /// </summary>
        /// <returns>Dictionary of string names and string values to be viewed on a few places(Legend...), Key - DataValue in the table, Value - DisplayText</returns>
        private Dictionary<string, string> GetColumnDatasource(ValueList valueList, string listName)
        {
            var values = new Dictionary<string, string>();
            // A null value list yields an empty map, not null, unlike the misses in
            // GetDataSourceOptionsForColumn.
            if (valueList == null)
            {
                return values;
            }

            bool invalid = false;
            bool duplicate = false;

            var dataValueList = new List<string>();
            var displayTextList = new List<string>();

            // Each value collides first on data value, then on display text. A repeated data value
            // whose texts contain one another (case-insensitive) keeps the longer text and is
            // skipped. A repeated data value with unrelated texts marks the list invalid.
            foreach (var item in valueList.ValueListItems)
            {
                // Null data values and null display texts both become empty strings, so they
                // compare equal to genuine empty entries.
                string dataValueStr = item.DataValue == null ? string.Empty : item.DataValue.ToString();
                string displayText = item.DisplayText ?? string.Empty;
                int existingItemIndex = dataValueList.IndexOf(dataValueStr);
                if (existingItemIndex >= 0)
                {
                    string existingDisplayText = displayTextList[existingItemIndex];
                    if (displayText != null && existingDisplayText != null)
                    {
                        if (displayText.ContainsCaseLess(existingDisplayText) || existingDisplayText.ContainsCaseLess(displayText))
                        {
                            displayTextList[existingItemIndex] = displayText.Length > existingDisplayText.Length ? displayText : existingDisplayText;
                            continue;
                        }
                    }

                    invalid = true;
                }
                else
                {
                    dataValueList.Add(dataValueStr);
                }

                // A display text seen before marks the list duplicate, and the item still adds its
                // entry so the text stays paired with its data value. Example: items (1,"Pipe"),
                // (1,"Pipe joint") keep only "Pipe joint"; items (1,"A"), (1,"B") make it invalid.
                if (displayTextList.Contains(displayText))
                {
                    duplicate = true;
                    displayTextList.Add(displayText);
                }
                else
                {
                    displayTextList.Add(displayText);
                }

            }

            // Only both flags together are fatal. Invalid alone falls back to a text-to-text map.
            // Duplicate alone keeps the data values as keys.
            if (invalid && duplicate)
            {
                throw new Exception(string.Format("Vx filter: defined list '{0}' cannot be used because it does not contain distinct values. Check USRLIST table.", listName));
            }

            // With conflicting data values, keys become the display texts, so each display text
            // maps to itself. Each text was added only once, so the keys stay unique.
            if (invalid)
            {
                foreach (var displayText in displayTextList)
                {
                    values.Add(displayText, displayText);
                }
            }
            else
            {
                // Without a conflict, every data value added got a matching display text in the
                // same step, so the two lists have the same length here.
                for (int i = 0; i < dataValueList.Count; i++)
                {
                    values.Add(dataValueList[i], displayTextList[i]);
                }
            }

            return values;
        }

        private Guid GetCurrentTemplate()
        {
            var templateId = Guid.Empty;
            // Any other tab, or a missing template for the active tab, leaves Guid.Empty, which is
            // then passed to the template catalog.
            switch (ActiveTab)
            {
                case SewerItemType.Section:
                    templateId = WCProject.CurrentProject.CurrentTemplateSection != null
                        ? WCProject.CurrentProject.CurrentTemplateSection.Id()
                        : Guid.Empty;
                    break;
                case SewerItemType.Lateral:
                    templateId = WCProject.CurrentProject.CurrentTemplateLateral != null
                        ? WCProject.CurrentProject.CurrentTemplateLateral.Id()
                        : Guid.Empty;
                    break;
                case SewerItemType.Node:
                    templateId = WCProject.CurrentProject.CurrentTemplateNode != null
                        ? WCProject.CurrentProject.CurrentTemplateNode.Id()
                        : Guid.Empty;
                    break;
            }

            return templateId;
        }
    }
}
