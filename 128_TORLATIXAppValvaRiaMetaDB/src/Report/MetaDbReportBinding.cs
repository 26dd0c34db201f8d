/*
 * Defines the nested object model the meta database report binds to: one binding holds groups,
 * each group holds projects, and each project holds its item rows and its per-position sum rows.
 * Each constructor creates its lists empty, so they are not null unless a caller replaces them.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.EF;
using System.Reflection;

namespace TORLATIX.App.ValvaRia.MetaDB.Report
{
    public class MetaDbReportBinding
    {
        public List<MetaDbReportGroup> Groups { get; set; }
        public MetaDbReportBinding()
        {
            Groups = new List<MetaDbReportGroup>();
        }
    }

    public class MetaDbReportGroup
    {
        public string Group { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public List<MetaDbReportProject> Projects { get; set; }
        public MetaDbReportGroup()
        {
            Projects = new List<MetaDbReportProject>();
        }
    }
    public class MetaDbReportProject
    {
        public string Project { get; set; }
        public List<MetaDbReportItem> Items { get; set; }
        public List<MetaDbReportItem> Sums { get; set; }
        public MetaDbReportProject()
        {
            Items = new List<MetaDbReportItem>();
            Sums = new List<MetaDbReportItem>();
        }
    }

    public class MetaDbReportItem
    {
        public string OBJ_Numer { get; set; }
        public string OBJ_Key { get; set; }
        public string POS_Position { get; set; }
        public string POS_ItemNo { get; set; }
        public string POS_Text1 { get; set; }
        public string POS_Unit { get; set; }
        public string WG_Key { get; set; }
        public string POS_Distance { get; set; }
        public string POS_Price1 { get; set; }
        public string POS_Quantity2 { get; set; }
        public string POS_Total2 { get; set; }
        public string POS_StartDate { get; set; }
        public string MI_Database { get; set; }
        /// <summary>
        /// Used for the sum rows, whose properties are set directly.
        /// </summary>
        public MetaDbReportItem()
        {
            
        }
        /// <summary>
        /// Fills properties by name from the column mappings: for each METACOL, the row's
        /// MC_IndexCol value is stored as a string in the property named MC_Column. A null value or
        /// a name with no matching public property is skipped, leaving that property null; the name
        /// match is case-sensitive.
        /// </summary>
        public MetaDbReportItem(METAIDX idx, List<METACOL> colList)
        {
            foreach (var metacol in colList)

            {
                var value = idx.GetValue(metacol.MC_IndexCol);
                var propertyInfo = GetType().GetProperty(metacol.MC_Column);
                if (value != null && propertyInfo != null)
                {
                    propertyInfo.SetValue(this, value.ToString());
                }

            }
        }
    }
}
