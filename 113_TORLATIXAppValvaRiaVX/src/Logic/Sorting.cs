/*
 * Applies a multi-column sort chosen in a grid by rewriting the persisted OBJ_SortOrder of
 * sections, laterals or nodes in the user database. Sort converts the grid items into
 * VxFilterSorting entries. Entries whose column ends in "_REF" are redirected to the parent table
 * of a table relation. The active tab of the shared VxFilter then picks the node routine or the
 * section/lateral routine. Each routine orders the live rows inside one database action, numbers
 * them 1, 2, 3 and so on, saves them, and then sorting is disabled on the active form.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class Sorting : SearchTemplateBase
    {
        /// <summary>
        /// Read once when the object is created; its ActiveTab decides which table family Sort
        /// renumbers.
        /// </summary>
        private Filter.VxFilter m_filter = (Filter.VxFilter)VxFilterProvider.VxFilter;

        public Sorting()
        {

        }

        private class SectionSortItem
        {
            public SECTION MainObject { get; set; }

            public SECINSP Inspection { get; set; }
        }

        private class NodeSortItem
        {
            public NODE MainObject { get; set; }

            public NODINSP Inspection { get; set; }
        }

        /// <summary>
        /// RefColumn takes the parent column name when one is set and otherwise the column's own
        /// name. An empty input gives an empty list.
        /// </summary>
        public List<VxFilterSorting> PrepareSortingParameters(IEnumerable<SortItem> sortItems)
        {
            return sortItems.Select(sortItem => new VxFilterSorting
            {
                TableName = sortItem.SortFieldColumn.TableName,
                Column = sortItem.Field,
                RefColumn = string.IsNullOrEmpty(sortItem.SortFieldColumn.ParentColumnName)? sortItem.SortFieldColumn.ColumnName : sortItem.SortFieldColumn.ParentColumnName,
                OrderType = sortItem.Order
            }).ToList();
        }

        /// <summary>
        /// The SEC and LAT tabs share the section views, and NOD uses the node views. Any other tab
        /// value throws.
        /// </summary>
        protected override string[] GetCurrentViews()
        {
            if (WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.SEC.ToString() 
                || WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.LAT.ToString())
            {
                return new string[] { SECTION_LATERAL_VIEW, SECTION_LATERAL_INSPECTION_VIEW };
            }
            if (WCProject.CurrentProject.ActiveSecLatNod == ActiveTab.NOD.ToString())
            {
                return new string[] { NODE_VIEW, NODE_INSPECTION_VIEW };
            }

            throw new InvalidOperationException(string.Format("Unsupported tab: {0}", WCProject.CurrentProject.ActiveSecLatNod));
        }

        /// <summary>
        /// Redirects a reference column to its parent table. For example, Column "A.B" becomes
        /// Column "B", and a bare "A" becomes the parent table's property prefix followed by "Key".
        /// TableName and PrimaryKeyColumn are then taken from the relation.
        /// </summary>
        private void UpdateColumnReference(VxFilterSorting sorting, Core.SewerItemType type)
        {
            string[] columns = sorting.Column.Split('.');            

            // The first dotted segment serves as the reference column only when none was supplied.
            if(string.IsNullOrEmpty(sorting.RefColumn))
            {
                sorting.RefColumn = columns[0];
            }

            // RefTableName keeps the grid's original table before TableName is replaced with the
            // parent table. The update routines use it to tell inspection keys from object keys.
            // Any other item type returns here, before the relation lookup.
            switch (type)
            {
                case Core.SewerItemType.Section:
                case Core.SewerItemType.Lateral:
                    sorting.RefTableName = sorting.TableName;
                    break;
                case Core.SewerItemType.Node:
                    sorting.RefTableName = sorting.TableName;
                    break;
                default:
                    return;
            }        

            // The relation is looked up with the reference column; a missing mapping aborts the
            // whole sort.
            TORLATIX.ValvaRia.Template.ReverseCompatibilityHelper.TableRelation relation = TORLATIX.ValvaRia.Template.ReverseCompatibilityHelper.GetTableRelation(sorting.TableName, sorting.RefColumn);
            if (relation == null)
            {
                throw new Exception("Missing mapping to column " + sorting.RefColumn);
            }

            // A column with three or more segments is left unchanged.
            if (columns.Length == 2)
            {
                sorting.Column = columns[1];
            }
            else if(columns.Length == 1)
            {
                sorting.Column = TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.Instance.GetPropertyNamePrefix(relation.ParentTable) + "Key";
            }

            sorting.PrimaryKeyColumn = relation.ParentColumn;
            sorting.TableName = relation.ParentTable;
        }

        /// <summary>
        /// The Node type goes to the node routine. Every other type goes to the section routine,
        /// which filters for laterals only when the type is Lateral.
        /// </summary>
        private void SetAndUpdateSortOrder(List<VxFilterSorting> orderBy, Core.SewerItemType type)
        {
            if(type == Core.SewerItemType.Node)
            {
                UpdateNodSortOrder(orderBy);
            }
            else
            {
                UpdateSecLatSortOrder(orderBy, type == Core.SewerItemType.Lateral);
            }

            FormBase.ActiveForm.DisableSorting();
        }

        /// <summary>
        /// Laterals are the SECTION rows with OBJ_Type "LAT", and sections are all the others. Rows
        /// with a non-null OBJ_Deleted are never renumbered.
        /// </summary>
        private void UpdateSecLatSortOrder(List<VxFilterSorting> orderBy, bool isLateral = false)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction((context) =>
            {
                // Positions start at 1 and rise by one for each distinct row, so the renumbered
                // rows get consecutive values.
                int pos = 1;
                // The join with SECINSP is built only when a sort key comes from inspection data.
                // Sections without any inspection drop out of the inner join and are placed after
                // the sorted ones, in their previous order.
                if (orderBy.Any(t => (t.RefTableName ?? t.TableName) == nameof(context.SECINSP)))
                {
                    IOrderedEnumerable<SectionSortItem> extendedOrder = null;
                    // The join yields one row for each inspection, so a section with several
                    // inspections appears several times in the ordering.
                    var tmp = context.SECTION.Where(s => (isLateral ? s.OBJ_Type == "LAT" : s.OBJ_Type != "LAT") && s.OBJ_Deleted == null)
                                                         .Join(context.SECINSP, itemSec => itemSec.OBJ_PK, itemInsp => itemInsp.INS_Section_FK, (itemSec, itemInsp) => new SectionSortItem { MainObject = itemSec, Inspection = itemInsp });
                    // Each sort entry is appended in list order to the ordering built so far. The
                    // selector reads the value from the inspection or from the section, depending
                    // on which table the key belongs to. A set PrimaryKeyColumn means the value is
                    // fetched through the referenced table using the context.
                    for (int i = 0; i < orderBy.Count; i++)
                    {
                        var orderByItem = orderBy[i];

                        if((orderByItem.RefTableName ?? orderByItem.TableName) == nameof(context.SECINSP))
                        {
                            // The key's data type is looked up by RefColumn when present and
                            // otherwise by Column, and it is passed along with the selector.
                            Type propertyType = Core.PropertyCallAdapterProvider<SECINSP>.GetInstance(orderByItem.RefColumn ?? orderByItem.Column).DataType;                            
                            extendedOrder = DynamicMultiSorting.AppendOrderBy(
                                extendedOrder ?? tmp.AsEnumerable(),
                                orderByItem, 
                                (t =>   (orderByItem.PrimaryKeyColumn == null) ? 
                                            DynamicMultiSorting.GetValueByColumn<SECINSP>(orderByItem.Column, t.Inspection) : 
                                            DynamicMultiSorting.GetValueByRefTableAndColumn<SECINSP>(orderByItem, t.Inspection, context)),
                                propertyType);
                        }
                        else
                        {
                            Type propertyType = Core.PropertyCallAdapterProvider<SECTION>.GetInstance(orderByItem.RefColumn ?? orderByItem.Column).DataType;
                            extendedOrder = DynamicMultiSorting.AppendOrderBy(
                                extendedOrder ?? tmp.AsEnumerable(),
                                orderByItem,
                                (t => (orderByItem.PrimaryKeyColumn == null) ?
                                            DynamicMultiSorting.GetValueByColumn<SECTION>(orderByItem.Column, t.MainObject) :
                                            DynamicMultiSorting.GetValueByRefTableAndColumn<SECTION>(orderByItem, t.MainObject, context)),
                                propertyType);
                        }
                    }

                    // Because of the join duplicates, only the first, highest-ranked occurrence of
                    // each section takes a position. Later occurrences are skipped. extendedOrder
                    // is non-null here because the Any check guarantees at least one entry.
                    HashSet<Guid> guids = new HashSet<Guid>();
                    foreach (var item in extendedOrder)
                    {
                        if(!guids.Contains(item.MainObject.OBJ_PK))
                        {
                            // The property is written only when it differs, so rows that keep
                            // their position are not changed before SaveChanges.
                            if(item.MainObject.OBJ_SortOrder != pos)
                            {
                                item.MainObject.OBJ_SortOrder = pos;
                            }
                            pos++;
                            guids.Add(item.MainObject.OBJ_PK);
                        }
                    }
                    // The query is materialised with ToList before positions are changed inside
                    // the loop. Numbering continues from pos, so these rows follow the last sorted
                    // row without gaps.
                    foreach (SECTION sec in context.SECTION.Where(s => (isLateral ? s.OBJ_Type == "LAT" : s.OBJ_Type != "LAT") && s.OBJ_Deleted == null).OrderBy(s => s.OBJ_SortOrder).ToList())
                    {
                        if (!guids.Contains(sec.OBJ_PK))
                        {
                            if (sec.OBJ_SortOrder != pos)
                            {
                                sec.OBJ_SortOrder = pos;
                            }
                            pos++;
                        }
                    }
                }
                else
                {
                    // Without inspection keys there is no join and no duplicates, so all entries
                    // are handed to MultipleSort together and every live row is numbered directly.
                    IEnumerable<SECTION> orderedSecs = context.SECTION.Where(s => (isLateral ? s.OBJ_Type == "LAT" : s.OBJ_Type != "LAT") && s.OBJ_Deleted == null);
                    orderedSecs = DynamicMultiSorting.MultipleSort(orderedSecs, orderBy, context);
                    foreach (SECTION item in orderedSecs)
                    {
                        if (item.OBJ_SortOrder != pos)
                        {
                            item.OBJ_SortOrder = pos;
                        }
                        pos++;
                    }
                }

                // A single SaveChanges persists all position changes made in this action.
                context.SaveChanges();
            });
        }

        private void UpdateNodSortOrder(List<VxFilterSorting> orderBy)
        {
            // This mirrors the section routine, but with the NODE/NODINSP tables and no OBJ_Type
            // filter.
            WCProject.CurrentProject.UserDatabase.ExecuteAction((context) =>
            {
                int pos = 1;
                // Nodes without any NODINSP row are left out by the inner join and are placed after
                // the sorted ones, in their previous order.
                if (orderBy.Any(t => (t.RefTableName ?? t.TableName) == nameof(context.NODINSP)))
                {
                    IOrderedEnumerable<NodeSortItem> extendedOrder = null;
                    // As with sections, a node appears once for each of its NODINSP rows.
                    var tmp = context.NODE.Where(s => s.OBJ_Deleted == null)
                                                         .Join(context.NODINSP, itemNod => itemNod.OBJ_PK, itemInsp => itemInsp.INS_Node_FK, (itemNod, itemInsp) => new NodeSortItem { MainObject = itemNod, Inspection = itemInsp });
                    // The entries are appended in list order. Each key's value comes from the
                    // inspection or the node, and through the referenced table when
                    // PrimaryKeyColumn is set.
                    for (int i = 0; i < orderBy.Count; i++)
                    {
                        var orderByItem = orderBy[i];

                        if ((orderByItem.RefTableName ?? orderByItem.TableName) == nameof(context.NODINSP))
                        {
                            Type propertyType = Core.PropertyCallAdapterProvider<NODINSP>.GetInstance(orderByItem.RefColumn ?? orderByItem.Column).DataType;
                            extendedOrder = DynamicMultiSorting.AppendOrderBy(
                                extendedOrder ?? tmp.AsEnumerable(),
                                orderByItem,
                                (t => (orderByItem.PrimaryKeyColumn == null) ?
                                            DynamicMultiSorting.GetValueByColumn<NODINSP>(orderByItem.Column, t.Inspection) :
                                            DynamicMultiSorting.GetValueByRefTableAndColumn<NODINSP>(orderByItem, t.Inspection, context)),
                                propertyType);
                        }
                        else
                        {
                            Type propertyType = Core.PropertyCallAdapterProvider<NODE>.GetInstance(orderByItem.RefColumn ?? orderByItem.Column).DataType;
                            extendedOrder = DynamicMultiSorting.AppendOrderBy(
                                extendedOrder ?? tmp.AsEnumerable(),
                                orderByItem,
                                (t => (orderByItem.PrimaryKeyColumn == null) ?
                                            DynamicMultiSorting.GetValueByColumn<NODE>(orderByItem.Column, t.MainObject) :
                                            DynamicMultiSorting.GetValueByRefTableAndColumn<NODE>(orderByItem, t.MainObject, context)),
                                propertyType);
                        }
                    }

                    // Only a node's first occurrence in the join ordering assigns its position.
                    HashSet<Guid> guids = new HashSet<Guid>();
                    foreach (var item in extendedOrder)
                    {
                        if (!guids.Contains(item.MainObject.OBJ_PK))
                        {
                            if (item.MainObject.OBJ_SortOrder != pos)
                            {
                                item.MainObject.OBJ_SortOrder = pos;
                            }
                            pos++;
                            guids.Add(item.MainObject.OBJ_PK);
                        }
                    }
                    // Materialised before numbering, and continued from pos so that the positions
                    // stay consecutive after the sorted nodes.
                    foreach (NODE nod in context.NODE.Where(s => s.OBJ_Deleted == null).OrderBy(s => s.OBJ_SortOrder).ToList())
                    {
                        if (!guids.Contains(nod.OBJ_PK))
                        {
                            if (nod.OBJ_SortOrder != pos)
                            {
                                nod.OBJ_SortOrder = pos;
                            }
                            pos++;
                        }
                    }
                }
                else
                {
                    // With only node keys, MultipleSort orders the live nodes directly.
                    IEnumerable<NODE> orderedNods = context.NODE.Where(s => s.OBJ_Deleted == null);
                    orderedNods = DynamicMultiSorting.MultipleSort(orderedNods, orderBy, context);
                    foreach (NODE item in orderedNods)
                    {
                        if (item.OBJ_SortOrder != pos)
                        {
                            item.OBJ_SortOrder = pos;
                        }
                        pos++;
                    }
                }

                // Persists all node position changes in one save.
                context.SaveChanges();
            });
        }

        /// <summary>
        /// Column references are resolved before any renumbering. If UpdateColumnReference throws
        /// for a missing mapping, no sort order is written.
        /// </summary>
        public void Sort(List<SortItem> sortItemsFromGrid)
        {
            List<VxFilterSorting> sorting = PrepareSortingParameters(sortItemsFromGrid);

            foreach (var item in sorting)
            {
                // Only entries whose column or reference column ends in "_REF" are redirected to a
                // parent table.
                if (item.Column.EndsWith("_REF") || item.RefColumn.EndsWith("_REF"))
                {
                    UpdateColumnReference(item, m_filter.ActiveTab);
                }
            }

            SetAndUpdateSortOrder(sorting, m_filter.ActiveTab);
        }
    }
}
