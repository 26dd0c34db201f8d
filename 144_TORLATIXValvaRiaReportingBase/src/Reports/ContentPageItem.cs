/*
 * Holds one table-of-contents entry: its entry type, title, page-number prefix, start page and the
 * section, parent and node keys and sort orders. The second constructor copies the keys and sort
 * orders from a ReportObjectAndInspection and turns each sort order into a string with ToString.
 */
using System;
using TORLATIX.ValvaRia.Database;
using combit.Reporting;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class ContentPageItem
    {
        /// <summary>
        /// Holds the TOCType value cast to int by the second constructor, and 0 from the
        /// parameterless one.
        /// </summary>
        public int ContentType { get; set; }
        public int IndentLevel { get; set; }
        public string Title { get; set; }
        public string PageNrPrefix { get; set; }
        public int StartPage { get; set; }
        public string SectionKey { get; set; }
        public string ParentKey { get; set; }
        public string NodeKey { get; set; }
        public string NodeFromKey { get; set; }
        public string NodeToKey { get; set; }
        public string SectionSortOrder { get; set; }
        public string ParentSortOrder { get; set; }
        public string NodeSortOrder { get; set; }
        public string NodeFromSortOrder { get; set; }
        public string NodeToSortOrder { get; set; }
        /// <summary>
        /// Both constructors set this to Guid.Empty; neither takes it from the source object.
        /// </summary>
        public Guid ObjectInspID { get; set; }

        /// <summary>
        /// Sets the text fields to empty strings, but leaves every key and sort-order property
        /// null.
        /// </summary>
        public ContentPageItem()
        {
            this.ContentType = 0;
            this.Title = "";
            this.PageNrPrefix = "";
            this.StartPage = 0;
            this.ObjectInspID = Guid.Empty;
        }

        /// <summary>
        /// objectAndInspection is read directly, so passing null throws a NullReferenceException
        /// before the entry is built.
        /// </summary>
        public ContentPageItem(TOCType type, string title, int page, ReportObjectAndInspection objectAndInspection, string pageNrPrefix)
        {
            this.ContentType = (int)type;
            this.Title = title;
            this.PageNrPrefix = pageNrPrefix;
            this.StartPage = page;
            this.SectionKey = objectAndInspection.SectionKey;
            this.ParentKey = objectAndInspection.ParentKey;
            this.NodeKey = objectAndInspection.NodeKey;
            this.NodeFromKey = objectAndInspection.NodeFromKey;
            this.NodeToKey = objectAndInspection.NodeToKey;
            this.SectionSortOrder = objectAndInspection.SectionSortOrder.ToString();
            this.ParentSortOrder = objectAndInspection.ParentSortOrder.ToString();
            this.NodeSortOrder = objectAndInspection.NodeSortOrder.ToString();
            this.NodeFromSortOrder = objectAndInspection.NodeFromSortOrder.ToString();
            this.NodeToSortOrder = objectAndInspection.NodeToSortOrder.ToString();
            this.ObjectInspID = Guid.Empty;
        }
    }
}
