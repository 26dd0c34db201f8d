/*
 * Turns objects picked on the map into a filter on the grid of the active tab. Each public entry
 * point takes a list of primary keys. When the picked kind differs from the tab, it first maps the
 * keys across by a query: sections to their end nodes, nodes to sections that touch them, and
 * observations to their sections. ApplyFilter then builds a single read-only condition over those
 * keys, names the query by tab, replaces any earlier query with that name in the shared filter and
 * applies it to the active tab. An empty key list or an unknown tab shows a message and changes
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    using Business = TORLATIX.ValvaRia.Business;
    using Data = TORLATIX.ValvaRia.Data.EF;
    using DbFilter = TORLATIX.ValvaRia.Database.Filter;

    internal class VxFilterFromMapHelper
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Filter.VxFilterFromMapHelper";

        public const string MAP_FILTER_SECTION = "MAP_FILTER_SECTION";
        public const string MAP_FILTER_NODE = "MAP_FILTER_NODE";

        private static readonly string mapFilterSectionName = Core.Translation.Txt(CLASS_NAME,
            "FilterFromMapSectionFilterText", "Map Section");

        public static void FilterBySections(List<Guid> ids)
        {
            // Brings the main window forward before the filter is applied.
            Super.TheMainForm.Activate();

            if (WCProject.CurrentProject.ActiveSecLatNod != "NOD")
            {
                ApplyFilter(ids, Business.BaseObjects<Business.Section, Data.SECTION>.TABLE_NAME, "OBJ_PK");
                return;
            }

            // On the manhole tab, the picked sections are matched by OBJ_PK and their from-node
            // and to-node references are collected, so the manholes at both ends of each section
            // get filtered.
            var queryFilter = new DbFilter.VxFilterQuery<Data.SECTION>
                (WCProject.CurrentProject.UserDatabase.Entity.SECTION.AsQueryable(), "");
            queryFilter.SetContainCondition(new List<string>{ "OBJ_PK" },ids);
            ApplyFilter(queryFilter.ExecuteRefKeyQuery(new List<string>
                    {   "OBJ_FromNode_REF",
                        "OBJ_ToNode_REF"
                    }
                ),
                Business.BaseObjects<Business.Node, Data.NODE>.TABLE_NAME,
                "OBJ_PK");
        }

        public static void FilterByNodes(List<Guid> ids)
        {
            if (WCProject.CurrentProject.ActiveSecLatNod == "NOD")
            {
                ApplyFilter(ids, Business.BaseObjects<Business.Node, Data.NODE>.TABLE_NAME, "OBJ_PK");
                return;
            }

            // On the section or lateral tabs, the sections are found through conditions on their
            // two node reference columns and are then filtered by their own keys.
            var queryFilter = new DbFilter.VxFilterQuery<Data.SECTION>
                (WCProject.CurrentProject.UserDatabase.Entity.SECTION.AsQueryable(), "");
            queryFilter.SetContainCondition(new List<string>{   "OBJ_FromNode_REF",
                                                                "OBJ_ToNode_REF"},ids);
            ApplyFilter(queryFilter.ExecuteKeyQuery(),
                Business.BaseObjects<Business.Section, Data.SECTION>.TABLE_NAME,
                "OBJ_PK");
        }

        /// <summary>
        /// The observations picked on the map filter by the sections whose inspections hold them.
        /// </summary>
        public static void FilterBySectionObservations(List<Guid> ids)
        {
            // Goes from each picked observation to its inspection's section key, removing
            // duplicates, so several observations on one section give one key.
            var sectionIds = WCProject.CurrentProject.UserDatabase.Entity.SECOBS
                .Where(o => ids.Contains(o.OBS_PK))
                .Select(o => o.SECINSP.INS_Section_FK)
                .Distinct()
                .ToList();
            FilterBySections(sectionIds);
        }

        private static void ApplyFilter(List<Guid> ids, string table, string column)
        {
            // An empty list can come from a picked set that has no related rows; the message is
            // owned by a temporary topmost form so it shows above other windows, and the form is
            // disposed afterwards.
            if (ids.Count == 0)
            {
                using (var form = new Form {TopMost = true})
                {
                    var message = Core.Translation.Txt(CLASS_NAME,
                        "FilterFromMapNoDataOrInvalid",
                        "No filter data or data is invalid");
                    VXMessageBox.Show(form, message);
                }

                return;
            }

            // The single condition uses OBJ_PK with a value list, and GetDescription shows this as
            // "Multiple objects selected" rather than listing the ids.
            var queryDefinintion = new DbFilter.VXFilterQueryDefinition
            {
                Predefined = true, 
                FilterFromMap = true,
                Conditions = new List<DbFilter.VXFilterQueryCondition>
                {
                    new DbFilter.VXFilterQueryCondition
                    {
                        TableName = table,
                        Column = column,
                        ValueIn = ids.Select(x => x.ToString()).ToList(),
                        Operator = "=",
                        IsOptionReadonly = true
                    }
                }
            };

            // Section and lateral tabs share the MAP_FILTER_SECTION name, so a map filter on one
            // tab replaces the one made on the other; the manhole case sets NodeQuery and leaves
            // FilterType unset.
            switch (WCProject.CurrentProject.ActiveSecLatNod)
            {
                case "LAT":
                    queryDefinintion.Name = MAP_FILTER_SECTION;
                    queryDefinintion.TranslatedName = mapFilterSectionName;
                    queryDefinintion.FilterType = Core.SewerItemType.Lateral;
                    break;
                case "SEC":
                    queryDefinintion.Name = MAP_FILTER_SECTION;
                    queryDefinintion.TranslatedName = mapFilterSectionName;
                    queryDefinintion.FilterType = Core.SewerItemType.Section;
                    break;
                case "NOD":
                    queryDefinintion.Name = MAP_FILTER_NODE;
                    queryDefinintion.TranslatedName = Core.Translation.Txt(CLASS_NAME,
                        "FilterFromMapNodesFilterText", "Map Manholes");
                    queryDefinintion.NodeQuery = true;
                    break;
                // On an unsupported tab the definition is dropped without being added to the
                // filter.
                default:
                    using(var form = new Form{TopMost = true})
                    {
                        var message = Core.Translation.Txt(CLASS_NAME,
                            "FilterFromMapWrongTabSelected",
                            "Can't apply filter from map. Please select section, lateral or manhole tab.");
                        VXMessageBox.Show(form, message);
                    }
                    return;
            }

            var filter = (VxFilter)DbFilter.VxFilterProvider.VxFilter;

            // Removes the first earlier query with the same name, so applying the map again
            // replaces that earlier result.
            var previousQueryy =
                filter.Queries.FirstOrDefault(x => x.Name == queryDefinintion.Name);
            if (previousQueryy != null)
            {
                filter.Queries.Remove(previousQueryy);
            }

            filter.Queries.Add(queryDefinintion);
            DbFilter.VxFilterProvider.VxFilter.ApplyFilterToActiveTab(queryDefinintion);
        }
    }
}
