using System;
using System.ComponentModel;
using System.Data;

using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Represents an interface for export adapter.
    /// </summary>
    public class ExportDef : CatalogRow
    {
        public static string ITEM_PROPERTY = "NameFmt";
        #region Construction

        public ExportDef(DataRowBuilder builder) : base(builder) { }

        #endregion Construction

        #region Interface ICatalogRow

        [ReadOnly(true)]
        public override Guid Key
        {
            // Throws if the ED_PK cell is DBNull, since Field<Guid> cannot convert a null to a
            // non-nullable Guid.
            get { return this.Field<Guid>("ED_PK"); }
        }

        #endregion Interface ICatalogRow

        /// <summary>
        /// Maps a catalogue sort order to a column name; code and item order both sort by
        /// ED_NameFmt, and unknown orders return an empty string.
        /// </summary>
        public static string SortableFieldName(CatalogSortOrder order)
        {
            switch (order)
            {
                case CatalogSortOrder.Default: return ("ED_SortOrder");
                case CatalogSortOrder.ByCode: return ("ED_NameFmt");
                case CatalogSortOrder.ByItem: return ("ED_NameFmt");
                default:
                    return
                        ("");
            }
        }

        /// <summary>
        /// Searches for interface definition by unique identifier.
        /// </summary>
        /// <param name="all">List of available interface definitions to search in.</param>
        /// <param name="key">Search key, i.e. unique identifier of the interface definition.</param>
        /// <returns>Interface definition with specified key or null.</returns>
        public static ExportDef Find(ExportDef[] all, Guid key)
        {
            // Search for export definition with matching key
            foreach (ExportDef exp in all)
            {
                // Linear scan returning the first match, so a duplicate key yields the earliest
                // row in the array; an empty array gives null.
                if (exp.Key.Equals(key)) return exp;
            }

            // Export definition not found.
            return null;
        }

        #region Interface object

        /// <summary>
        /// Hides object.GetType rather than overriding it, so a call through an object reference
        /// still reports the runtime type.
        /// </summary>
        public Type GetType()
        {
            return typeof(ExportDef);
        }

        #endregion Interface object

        #region Properties

        [ReadOnly(true)]
        public Guid Profile_FK
        {
            // A null or unconvertible foreign key reads as Guid.Empty, never throws.
            get { return CoreLib.ToGuid_or_Empty(this["ED_Profile_FK"]); }
        }
        /// <summary>
        /// Gets formatting code for output file name.
        /// Possible format codes are listed in ProfileExport class.
        /// </summary>
        [ReadOnly(true)]
        public string NameFmt
        {
            get { return CoreLib.ToString(this["ED_NameFmt"], -1); }
        }

        /// <summary>
        /// Gets formatting code for output file content.
        /// Possible format codes are listed in ProfileExport class.
        /// </summary>
        [ReadOnly(true)]
        public string TextFmt
        {
            get { return CoreLib.ToString(this["ED_TextFmt"], -1); }
        }

        /// <summary>
        /// Gets order of output in group of interfaces.
        /// </summary>
        [ReadOnly(true)]
        public override int SortOrder
        {
            // A missing sort order reads as 0, so such rows sort before any positive order.
            get { return CoreLib.ToInt(this["ED_SortOrder"], 0); }
        }

        /// <summary>
        /// Gets or sets code of text delimiter.
        /// </summary>
        public override decimal SysData
        {
            // The delimiter code defaults to 0 when the cell is empty.
            get { return CoreLib.ToDecimal(this["ED_SysData"], 4, (decimal)0); }
            set { this["ED_SysData"] = value; }
        }

        /// <summary>
        /// Gets or sets control flag.
        /// </summary>
        internal override long Control
        {
            // A missing control flag reads as 0, the same value ResetControl writes.
            get { return CoreLib.ToLong(this["ED_Control"], 0); }
            set { this["ED_Control"] = value; }
        }

        #endregion Properties
    }
}
