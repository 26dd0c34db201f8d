/*
 * Gives typed, read-only access to one catalog version record. Each property reads a VER_ column
 * of the underlying DataRow, and only Control can also be written. The static SortableFieldName
 * and ITEM_PROPERTY give sorting and listing code the column and the property to use for this row
 * type.
 */
using TORLATIX.Core;
using System;
using System.ComponentModel;
using System.Data;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Catalog row object for the catalog version.
    /// </summary>
    public class CatalogVersion : CatalogRow
    {
        public CatalogVersion(DataRowBuilder builder) : base(builder) { }

        // public overloads for col2row extensions
        public static string SortableFieldName(CatalogSortOrder order)
        {
            {
                // Default and ByCode both map to an empty field name, so ByItem (VER_Version) is
                // the only order that names a column to sort by.
                switch (order)
                {
                    case CatalogSortOrder.Default:
                        {
                            return "";
                        }

                    case CatalogSortOrder.ByCode:
                        {
                            return "";
                        }

                    case CatalogSortOrder.ByItem:
                        {
                            return "VER_Version";
                        }

                    default:
                        {
                            return "";
                        }
                }

            }
        }

        /// <summary>
        /// This is the property name that pairs with VER_Version, the ByItem sort column.
        /// </summary>
        public static string ITEM_PROPERTY = "Version";

        // public overloads of the CatalogRow objects
        public new Type GetType()
        {
            // Because this hides object.GetType rather than overriding it, a call made through a
            // CatalogRow or object reference still gets the runtime type.
            return typeof(CatalogVersion);
        }

        // public overloads for the row object
        [ReadOnly(true)]
        public override Guid Key
        {
            // Field<Guid> has no empty fallback, unlike the CoreLib getters below, so VER_PK must
            // hold a value for Key to be read.
            get { return this.Field<Guid>("VER_PK"); }
        }
        [ReadOnly(true)]
        public string Version
        {
            get
            {
                return CoreLib.ToString(base["VER_Version"]);
            }
        }
        [ReadOnly(true)]
        public DateTime Date
        {
            get
            {
                DateTime? tmp = null;
                // The null default is passed as the fallback, so reading tmp.Value needs VER_Date
                // to convert to a date; a null result makes the getter throw.
                tmp = CoreLib.ToDateTime(base["VER_Date"], tmp);
                return tmp.Value;
            }
        }
        [ReadOnly(true)]
        public string Type
        {
            get
            {
                return CoreLib.ToString(base["VER_Type"]);
            }
        }
        [ReadOnly(true)]
        public string Creator
        {
            get
            {
                return CoreLib.ToString(base["VER_Creator"]);
            }
        }
        [ReadOnly(true)]
        public string Memo
        {
            get
            {
                return CoreLib.ToString(base["VER_Memo"]);
            }
        }

        /// <summary>
        /// Gets/sets the Control column value of this row.
        /// </summary>
        internal override long Control
        {
            get
            {
                return CoreLib.ToLong(base["VER_Control"]);
            }
            set
            {
                // The long goes straight into VER_Control, and the getter reads it back through
                // CoreLib.ToLong.
                base["VER_Control"] = value;
            }
        }
    }
}
